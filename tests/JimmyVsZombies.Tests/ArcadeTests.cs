using System;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace JimmyVsZombies.Tests
{
    [Collection("Game")]
    public class ArcadeTests
    {
        GameFixture f;
        GameState s;

        public ArcadeTests(GameFixture fixture)
        {
            f = fixture;
            s = f.GameState;
        }

        // Title -> main menu -> Play -> Arcade -> story intro skipped with B.
        void ToArcadeMenu()
        {
            f.Saves.ShopUpgradeIsActivated[8] = false;
            f.ToMainMenu();
            f.Press(Keys.Space);
            f.Press(Keys.Down);
            f.Press(Keys.Space);
            f.Press(Keys.X);
        }

        /// <summary>
        /// Unlike Press, keeps the keys down across frames until the condition holds or 3000 frames
        /// (50 s) pass, refilling player 1's life so the walk can't end in death; it releases with
        /// an empty array rather than null, so the real keyboard is never read.
        /// </summary>
        void Hold(Func<bool> until, params Keys[] keys)
        {
            GamePad.PressedKeys = keys;
            for (int i = 0; i < 3000 && !until(); i++)
            {
                f.GameManager.player[1].Life = f.GameManager.player[1].MaxLife;
                f.Frames(1);
            }
            GamePad.PressedKeys = new Keys[0];
        }

        [Fact]
        public void PadsOneAndTwoJoinWithAAndPadOneSwapsItsCharacterBeforeTheStart()
        {
            ToArcadeMenu();
            Assert.Equal(s.Arcade_Game_Menu, s.State);
            Player[] p = f.GameManager.player;
            f.Press(Keys.Space);
            f.Press(Keys.Right);
            f.Press(Keys.NumPad0);
            Assert.True(p[1].IsActive && p[2].IsActive);
            Assert.Equal(new[] { 1, 2 }, new[] { p[1].gamePad, p[2].gamePad });
            Assert.Equal(new[] { 2, 1 }, new[] { p[1].playerType, p[2].playerType });
            f.Press(Keys.Space);
            Assert.Equal(s.In_Game, s.State);
            Assert.Equal(1, f.GameManager.World);
            Assert.Equal(2, p[1].playerType);
        }

        [Fact]
        public void ArcadeGoesFromWorldOneThroughTheExitToWorldTwoAndEndsOnTheWinScreen()
        {
            ToArcadeMenu();
            f.Press(Keys.Space);
            f.Press(Keys.Space);
            GameManager g = f.GameManager;
            Player p = g.player[1];
            f.Saves.StageIsUnlocked[2] = false;
            // Puts the game on its last wave, shown as Wave 8 / 8; once waveNbr reaches maxWaveNbr
            // the exit opens and the wave text empties.
            g.waveNbr = g.maxWaveNbr - 1;
            f.Frames(10);
            Assert.Equal("Wave 8 / 8", g.gameUI.WaveText);
            g.ZombiesSpawn = g.ZombiesKilledInWave = g.ZombiesToKillInWave;
            f.Frames(200);
            Assert.Equal(g.maxWaveNbr, g.waveNbr);
            Assert.True(g.Exit.IsActive);
            Assert.Equal("", g.gameUI.WaveText);
            p.Score = 700;
            Hold(() => g.World != 1, Keys.Right, Keys.S);
            Assert.Equal(2, g.World);
            Assert.True(f.Saves.StageIsUnlocked[2]);
            Assert.Equal(s.In_Game, s.State);
            // Crossing the exit resets waveNbr to 0 but keeps the 700 points set before the walk.
            Assert.Equal(new[] { 0, 700 }, new[] { g.waveNbr, p.Score });

            g.StartNewGame(8, false);
            g.GenerateNatGun((int)p.X + 150, 0, -1);
            f.Frames(30);
            g.occludersAndEnemies[g.BossIndex].Life = 1;
            Hold(() => g.NatIsDefeated, Keys.S);
            PowerUp guitar = Array.Find(g.powerups, u => u.IsActive && u.Type == 0);
            p.X = guitar.X;
            p.Y = guitar.Y;
            f.Frames(2);
            Assert.Equal(s.End_Game, s.State);
            f.Frames(150);
            f.Press(Keys.Space);
            Assert.Equal(s.Main_Menu, s.State);
        }
    }
}
