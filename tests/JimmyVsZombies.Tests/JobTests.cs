using Microsoft.Xna.Framework.Input;
using Xunit;

namespace JimmyVsZombies.Tests
{
    [Collection("Game")]
    public class JobTests
    {
        GameFixture f;

        public JobTests(GameFixture fixture)
        {
            f = fixture;
        }

        [Fact]
        public void StartsThroughLoadingAndIntroToTitle()
        {
            Assert.Equal(f.GameState.Intro, f.GameState.State);
            f.Frames(400);
            Assert.Equal(f.GameState.Main_Title, f.GameState.State);
        }
    }
}
