/*
 * Checks that the intro, restarted with its timer at 0, is still playing after 200 frames (about
 * 3.3 s) and has reached the title by 260 frames, and that Enter, pad One's Start, skips straight
 * to the title.
 */
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace JimmyVsZombies.Tests
{
    [Collection("Game")]
    public class IntroTests
    {
        GameFixture f;

        public IntroTests(GameFixture fixture)
        {
            f = fixture;
        }

        [Fact]
        public void TheIntroPlaysToTheTitleAndStartSkipsIt()
        {
            IntroAnimation intro = f.Get<IntroAnimation>("introAnimation");
            f.GameState.State = f.GameState.Intro;
            intro.Timer = 0;
            f.Frames(200);
            Assert.Equal(f.GameState.Intro, f.GameState.State);
            f.Frames(60);
            Assert.Equal(f.GameState.Main_Title, f.GameState.State);
            f.GameState.State = f.GameState.Intro;
            intro.Timer = 0;
            f.Press(Keys.Enter);
            Assert.Equal(f.GameState.Main_Title, f.GameState.State);
        }
    }
}
