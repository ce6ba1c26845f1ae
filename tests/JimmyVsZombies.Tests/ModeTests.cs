/*
 * Plays the rush, versus, survive and Granny modes from the menus to their end screens, and calls
 * GameManager's spawning and score-table methods directly with modes and players set by hand.
 * Start joins the pads (Space for pad One, NumPad0 for pad Two) and starts a play-menu entry;
 * ClearTable empties a score table. Tests that skip the menus set the flags they need first.
 */
using System;
using System.Linq;
using System.Threading;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace JimmyVsZombies.Tests
{
    [Collection("Game")]
    public class ModeTests : IDisposable
    {
        GameFixture f;
        GameState s;
        GameManager g;

        public ModeTests(GameFixture fixture)
        {
            f = fixture;
            s = f.GameState;
            g = f.GameManager;
        }

        // The fixture never runs FrameworkDispatcher.Update, so the sounds of these long games hold their sources until freed here
        public void Dispose()
        {
            Thread.Sleep(600);
            FrameworkDispatcher.Update();
        }

        // From the title to the play menu's entry n (0 to 6), joined with pad One (and Two when asked)
        void Start(int entry, bool skipIntro, params Keys[] joins)
        {
            f.ToMainMenu();
            f.Press(Keys.Space);
            for (int i = 0; i < entry; i++)
                f.Press(Keys.Down);
            f.Press(Keys.Space);
            if (skipIntro)
                f.Press(Keys.X);
            foreach (Keys k in joins)
                f.Press(k);
            f.Press(Keys.Space);
        }

        string Line(int i)
        {
            return f.Private<MenuButton[]>(f.MenuManager, "Lines")[i].Str;
        }

        void ClearTable(WorldScore[] table)
        {
            foreach (WorldScore w in table)
            {
                w.BestScore = 0;
                w.BestPlayer = "";
            }
        }

        [Fact]
        public void RushAndExtremeRushHaveFourWavesAndRecordTheTimeInTheirTableOnTheWin()
        {
            foreach (bool extreme in new[] { false, true })
            {
                WorldScore[] table = extreme ? f.Saves.EXRushWorldScores : f.Saves.RushWorldScores;
                ClearTable(table);
                Start(extreme ? 2 : 0, true, Keys.Space);
                Assert.Equal(s.In_Game, s.State);
                Assert.True(g.RushMode);
                Assert.Equal(extreme, g.ExtremeDifficulty);
                Assert.Equal(5, g.maxWaveNbr);
                // 150 frames of 1/60 s are 2.5 s, so the rush timer is between 2 and 3 s.
                f.Frames(150);
                Assert.InRange(g.SecondsTimerRush, 2f, 3f);
                g.GenerateGuitar((int)g.player[1].X, (int)g.player[1].Y);
                f.Frames(2);
                Assert.Equal(s.End_Game, s.State);
                // The table keeps whole seconds: the cast drops the fraction, so a time of 2.6 s
                // is stored as 2.
                Assert.Equal((int)g.SecondsTimerRush, table[0].BestScore);
                Assert.Equal(g.player[1].Name, table[0].BestPlayer);
            }
        }

        [Fact]
        public void VersusPadTwoSpendsZombieEnergyAndTheTimeoutGivesPlayerOneTheWin()
        {
            Start(4, false, Keys.Space, Keys.NumPad0);
            Assert.Equal(s.In_Game, s.State);
            Assert.Equal(2, g.GameMode);
            Assert.True(g.player[2].isZombie);
            // 240 frames, 4 s, give pad Two about 21.5 energy, roughly 5.4 per second.
            f.Frames(240);
            float energy = g.player[2].fZombieEnergy;
            Assert.InRange(energy, 21f, 22f);
            int enemies = g.ActiveEnemiesCounter;
            // NumPad0, pad Two's A, spawns choice 0 at price 5; at the rate above, the press's 20
            // frames bring back about 1.8, so the drop lies between 3 and 5.
            f.Press(Keys.NumPad0);
            Assert.Equal(enemies + 1, g.ActiveEnemiesCounter);
            Assert.InRange(g.player[2].fZombieEnergy, energy - 5f, energy - 3f);
            for (int i = 0; i < 4; i++)
                f.Press(Keys.NumPad9);
            Assert.Equal(4, g.player[2].ZombieChoice);
            g.GenerateTomb((int)g.player[1].X + 300, 0);
            f.Frames(1);
            Assert.Equal(1, g.ActiveTombs);
            energy = g.player[2].fZombieEnergy;
            f.Frames(60);
            // With one tomb, 60 frames bring 7 to 8 energy, more than the 5.4 or so that comes
            // back without one.
            Assert.InRange(g.player[2].fZombieEnergy - energy, 7f, 8f);
            int wins = g.PlayerVictories[0];
            // The versus timer runs out within the next 10 frames, and player one is given the
            // win.
            g.SecondsTimer = 0.1f;
            f.Frames(10);
            Assert.Equal(s.End_Game_Versus, s.State);
            Assert.Equal(wins + 1, g.PlayerVictories[0]);
            Assert.Equal("Player 1 Win !", Line(1));
            f.Frames(400);
            Assert.Equal(s.Versus_Game_Menu, s.State);
        }

        [Fact]
        public void SurviveMissionRecordsTheTimeAliveWhenThePlayerDies()
        {
            f.Saves.MaxTimeAlive = 0;
            Start(5, false, Keys.Space);
            Assert.Equal(s.In_Game, s.State);
            Assert.Equal(99, g.World);
            f.Frames(200);
            // After 200 frames (about 3.3 s) this damage ends the game, so the recorded time alive
            // is 3 or 4 seconds.
            g.player[1].IsRepoping = false;
            g.player[1].GetDamage(-10);
            f.Frames(20);
            Assert.Equal(s.Game_Over, s.State);
            Assert.InRange(f.Saves.MaxTimeAlive, 3, 4);
            Assert.Equal(f.Saves.MaxTimeAlive.ToString(), f.Saves.sMaxTimeAlive);
            Assert.Equal("Max Alive Time : " + f.Saves.MaxTimeAlive + " seconds", Line(3));
            f.Press(Keys.Space);
            Assert.Equal(s.Main_Menu, s.State);
        }

        [Fact]
        public void GrannyUnleashedRidesTheChairsThroughTheWavesToTheExitAndWins()
        {
            ClearTable(f.Saves.GrannyWorldScores);
            Start(6, true, Keys.Space);
            Assert.Equal(s.In_Game, s.State);
            Assert.Equal(9, g.World);
            Assert.True(g.player[1].IsChair);
            float y = g.player[1].Y;
            f.Press(Keys.Up);
            Assert.True(g.player[1].Y < y);
            g.player[1].Score = 500;
            g.player[1].Life = 1000;
            // Each pass jumps to a wave and marks all its zombies as spawned; 90 frames later the
            // next wave has begun, and the step from 8 to 9 opens the exit.
            foreach (int wave in new[] { 4, 8 })
            {
                f.Frames(200);
                g.waveNbr = wave;
                g.ZombiesSpawn = g.ZombiesToKillInWave;
                f.Frames(90);
                Assert.Equal(wave + 1, g.waveNbr);
            }
            Assert.True(g.Exit.IsActive);
            GamePad.PressedKeys = new[] { Keys.Right };
            for (int i = 0; i < 400 && s.State == s.In_Game; i++)
                f.Frames(1);
            GamePad.PressedKeys = new Keys[0];
            Assert.Equal(s.End_Game, s.State);
            Assert.Equal(500, f.Saves.GrannyWorldScores[0].BestScore);
        }

        [Fact]
        public void VersusChoicesCostTheirPriceAreRefusedWhenShortAndMapsTwoAndSixCountDown()
        {
            int[] prices = { 5, 12, 8, 10, 40, 20, 25, 30, 50, 20 };
            s.State = s.Main_Menu;
            g.GameMode = 2;
            g.RushMode = g.ExtremeDifficulty = g.GrannyUnleashed = false;
            g.camera.setDouble();
            g.player[1].IsActive = g.player[2].IsActive = true;
            g.player[1].gamePad = 1;
            g.player[2].gamePad = 2;
            g.player[1].isZombie = false;
            g.player[2].isZombie = true;
            foreach (int map in new[] { 2, 6 })
            {
                // On maps 2 and 6, 30 frames (0.5 s) take the timer from 120 to between 119 and
                // 119.6, so it counts down.
                g.StartNewGame(map, false);
                g.SecondsTimer = 120f;
                f.Frames(30);
                Assert.InRange(g.SecondsTimer, 119f, 119.6f);
            }
            // Choice 0 is spent from the pad in the versus game above.
            for (int c = 1; c < 10; c++)
            {
                int active = g.occludersAndEnemies.Count(o => o.IsActive);
                g.ActiveTombs = 0;
                // Half a point short, the spawn is refused and no enemy appears; one point over,
                // exactly the price is spent, leaving 1, and enemies appear.
                g.player[2].fZombieEnergy = prices[c] - 0.5f;
                g.SpawnPlayersZombies(1000, 100, c, 2);
                Assert.Equal(active, g.occludersAndEnemies.Count(o => o.IsActive));
                g.player[2].fZombieEnergy = prices[c] + 1f;
                g.SpawnPlayersZombies(1000, 100, c, 2);
                Assert.Equal(1f, g.player[2].fZombieEnergy);
                Assert.True(g.occludersAndEnemies.Count(o => o.IsActive) > active);
            }
            // Both calls are refused and energy stays at 100: choice 4 with three tombs already
            // active, and choice 0 with NoSpawn set.
            g.player[2].fZombieEnergy = 100f;
            g.ActiveTombs = 3;
            g.SpawnPlayersZombies(1000, 100, 4, 2);
            g.player[2].NoSpawn = true;
            g.SpawnPlayersZombies(1000, 100, 0, 2);
            Assert.Equal(100f, g.player[2].fZombieEnergy);
            g.player[2].NoSpawn = false;
        }

        [Fact]
        public void RushTimesRankLowToHigh()
        {
            s.State = s.Main_Menu;
            g.RushMode = true;
            g.ExtremeDifficulty = false;
            g.player[1].IsActive = true;
            g.player[2].IsActive = false;
            ClearTable(f.Saves.RushWorldScores);
            // Times go into the table as whole seconds, lowest first: 10.9 and 10 both become 10,
            // and b, entered first, stays ahead of d, giving b d c a with 10, 10, 20, 30; the
            // fifth entry is still cleared.
            float[] times = { 30.5f, 10.9f, 20f, 10f };
            for (int i = 0; i < times.Length; i++)
            {
                g.SecondsTimerRush = times[i];
                g.player[1].Name = "abcd".Substring(i, 1);
                g.RushScoreManager(g.player[1]);
            }
            Assert.Equal(new[] { 10, 10, 20, 30, 0 }, f.Saves.RushWorldScores.Take(5).Select(w => w.BestScore));
            Assert.Equal("bdca", string.Concat(f.Saves.RushWorldScores.Select(w => w.BestPlayer)));
        }

        [Fact]
        public void ScoresAreInsertedInOrderIntoTheTableOfTheirModeAndNotInRush()
        {
            WorldScore[][] tables = { f.Saves.worldScores, f.Saves.EXworldScores, f.Saves.GrannyWorldScores };
            foreach (WorldScore[] table in tables)
                ClearTable(table);
            g.RushMode = false;
            for (int mode = 0; mode < 3; mode++)
            {
                g.ExtremeDifficulty = mode >= 1;
                g.GrannyUnleashed = mode == 2;
                // Eleven scores go into a table of eight kept in falling order: the second 50 (x)
                // goes after the first (5), and 20, 10 and 5 fall off, giving 9 8 7 6 5 x 4 3.
                int[] scores = { 10, 20, 30, 40, 50, 60, 70, 80, 90, 50, 5 };
                for (int i = 0; i < scores.Length; i++)
                {
                    g.player[1].Score = scores[i];
                    g.player[1].Name = "123456789xz".Substring(i, 1);
                    g.ScoreManager(g.player[1]);
                }
                Assert.Equal("98765x43", string.Concat(tables[mode].Select(w => w.BestPlayer)));
                Assert.Equal(new[] { 90, 80, 70, 60, 50, 50, 40, 30 }, tables[mode].Select(w => w.BestScore));
                // The tables of later modes are still empty, so each score went only to its own
                // mode's table.
                for (int other = mode + 1; other < 3; other++)
                    Assert.Equal("", string.Concat(tables[other].Select(w => w.BestPlayer)));
            }
            // In rush the score table is left alone: 1000 points would top the Granny table, whose
            // flags are still set, yet its best stays 90.
            g.RushMode = true;
            g.player[1].Score = 1000;
            g.ScoreManager(g.player[1]);
            Assert.Equal(90, f.Saves.GrannyWorldScores[0].BestScore);
        }
    }
}
