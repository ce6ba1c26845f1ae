/*
 * Drives the menus, shop, saving and sound of the shared game by simulated key presses and frames.
 * Device makes sure a save device is ready by going through the title once, and StartSolo enters a
 * solo arcade game from the arcade menu. Tests that change gold, achievements, upgrades, volumes
 * or trial mode put them back in finally blocks. Restore also writes the save files again, because
 * all tests use one game and one save folder. Tables and Rows flatten the five score tables into
 * text lines so that two save objects can be compared in one assert.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Xunit;

namespace JimmyVsZombies.Tests
{
    [Collection("Game")]
    public class SaveAndShopTests
    {
        GameFixture f;
        GameState gs;
        GameManager gm;
        SoundManager sm;

        public SaveAndShopTests(GameFixture fixture)
        {
            f = fixture;
            gs = f.GameState;
            gm = f.GameManager;
            // The sound manager is taken by name through the fixture and is used both to set
            // volumes and to save them.
            sm = f.Get<SoundManager>("soundManager");
        }

        // Title -> Start chooses the save device, as the game does, if none is ready yet.
        void Device()
        {
            // Going back to the title is skipped once the device is ready, so calling this again
            // costs nothing.
            if (f.Saves.SaveDevice == null || !f.Saves.SaveDevice.IsReady)
                f.ToMainMenu();
        }

        // A solo arcade game joined and started with pad One.
        void StartSolo()
        {
            gm.RushMode = gm.ExtremeDifficulty = gm.GrannyUnleashed = false;
            // Both players start inactive, so the first Space joins pad One and the second starts
            // the game.
            gm.player[1].IsActive = gm.player[2].IsActive = false;
            gs.State = gs.Arcade_Game_Menu;
            f.Frames(15);
            f.Press(Keys.Space);
            f.Press(Keys.Space);
            Assert.Equal(gs.In_Game, gs.State);
        }

        // Puts back the values a test changed and writes the files again from them.
        void Restore(int gold, bool[] achievements)
        {
            f.Saves.Gold = gold;
            // The values are copied into the existing array, so every holder of that array sees
            // them, not just a new one.
            Array.Copy(achievements, f.Saves.Achievements, achievements.Length);
            // Writing again keeps the save folder matching the restored values for later tests.
            f.Saves.Save(gm, gs, sm);
        }

        static WorldScore[][] Tables(SavesAndAchievements s)
        {
            // The tables are in a fixed order, so Rows from two save objects line up entry by
            // entry.
            return new[] { s.worldScores, s.RushWorldScores, s.EXworldScores, s.EXRushWorldScores, s.GrannyWorldScores };
        }

        static string[] Rows(SavesAndAchievements s)
        {
            // Each entry becomes "score|player|kills", so one array compare covers all three
            // values of every table.
            return Tables(s).SelectMany(t => t.Select(w => w.BestScore + "|" + w.BestPlayer + "|" + w.TotalZombiesKilled)).ToArray();
        }

        [Fact]
        public void PauseResumesOpensShopAndOptionsAndQuitsToMenuWithScoresSaved()
        {
            Device();
            StartSolo();
            f.Press(Keys.Enter);
            Assert.Equal(gs.Pause, gs.State);
            f.Press(Keys.Space);
            Assert.Equal(gs.In_Game, gs.State);
            f.Frames(20);
            f.Press(Keys.Enter);
            f.Press(Keys.Down);
            f.Press(Keys.Space);
            Assert.Equal(gs.Shop, gs.State);
            f.Press(Keys.X);
            Assert.Equal(gs.Pause, gs.State);
            f.Press(Keys.Down);
            f.Press(Keys.Down);
            f.Press(Keys.Space);
            Assert.Equal(gs.Options, gs.State);
            f.Press(Keys.X);
            Assert.Equal(gs.Pause, gs.State);

            // One more than the stored best, so quitting from pause must record a new best. The
            // first line of the scores file, under XDG_DATA_HOME, the container name and the
            // scores file name, must hold it as text.
            int score = f.Saves.worldScores[0].BestScore + 1;
            gm.player[1].Score = score;
            f.Press(Keys.Down);
            f.Press(Keys.Down);
            f.Press(Keys.Down);
            f.Press(Keys.Space);
            Assert.Equal(gs.Main_Menu, gs.State);
            Assert.Equal(score, f.Saves.worldScores[0].BestScore);
            string scores = Path.Combine(Environment.GetEnvironmentVariable("XDG_DATA_HOME"), f.Saves.containerName, f.Saves.fileName_scores);
            Assert.Equal(score.ToString(), File.ReadLines(scores).First());
        }

        [Fact]
        public void ShopFromTheMainMenuBuysAnUpgradeWhenTrialIsOff()
        {
            Device();
            // Outside trial mode the shop sells, and the finally block puts trial mode back on for
            // the other tests.
            Guide.SimulateTrialMode = false;
            try
            {
                gs.State = gs.Main_Menu;
                gs.Choice = 1;
                f.Frames(15);
                f.Press(Keys.Down);
                f.Press(Keys.Space);
                Assert.Equal(gs.Shop, gs.State);
                // Upgrade 6 is cleared so that the purchase can happen, and 800000 gold dropping
                // to 50000 means it costs 750000.
                f.Saves.ShopUpgrade[6] = f.Saves.ShopUpgradeIsActivated[6] = false;
                f.Saves.Gold = 800000;
                f.Press(Keys.Right);
                f.Press(Keys.Space);
                Assert.True(f.Saves.ShopUpgrade[6] && f.Saves.ShopUpgradeIsActivated[6]);
                Assert.Equal(50000, f.Saves.Gold);
                // GoldText follows the gold value in the form "Gold : N".
                Assert.Equal("Gold : 50000", f.Saves.GoldText);
                f.Press(Keys.X);
                Assert.Equal(gs.Main_Menu, gs.State);
            }
            finally
            {
                f.Saves.ShopUpgrade[6] = f.Saves.ShopUpgradeIsActivated[6] = false;
                Guide.SimulateTrialMode = true;
            }
        }

        [Fact]
        public void GameOverSavesEveryFileAndTheNextStartLoadsItBack()
        {
            Device();
            SavesAndAchievements saves = f.Saves;
            // These hold the live arrays, so setting them changes the saves directly, while before
            // keeps clones for the finally block.
            bool[][] flags = { saves.StageIsUnlocked, saves.Achievements, saves.ShopUpgrade, saves.ShopUpgradeIsActivated };
            bool[][] before = Array.ConvertAll(flags, a => (bool[])a.Clone());
            int gold = saves.Gold, music = sm.MusicVolumeChoice, sound = sm.SoundVolumeChoice;
            bool interlace = gm.EnableInterlace;
            // The game's private save object is swapped for a new one, so the loaded values can
            // only come from the files.
            FieldInfo field = typeof(JimmyVsZombies).GetField("savesAndAchievements", BindingFlags.NonPublic | BindingFlags.Instance);
            SavesAndAchievements next = new SavesAndAchievements();
            try
            {
                StartSolo();
                for (int k = 0; k < flags.Length; k++)
                    for (int i = 2; i < flags[k].Length; i++)
                        flags[k][i] = (i + k) % 3 == 0;
                saves.Gold = 4242;
                saves.MaxTimeAlive = 77;
                saves.sMaxTimeAlive = "77 Seconds";
                saves.sMaxTimePlayer = "Controller 2 (Solo)";
                saves.TotalZombiesKilled = 6543;
                WorldScore[][] tables = Tables(saves);
                for (int t = 0; t < tables.Length; t++)
                    for (int i = 0; i < tables[t].Length; i++)
                    {
                        // Every entry gets its own values, for example table 0, entry 0 gets 5000
                        // and table 4, entry 2 gets 998, so a swapped or lost row shows up in
                        // Rows.
                        tables[t][i].BestScore = 1000 * (5 - t) - i;
                        tables[t][i].BestPlayer = "Player " + t + i;
                        tables[t][i].TotalZombiesKilled = 100 * t + i;
                    }
                gm.EnableInterlace = true;
                sm.setMusicVolume(2);
                sm.setSoundVolume(3);
                // Table 0, entry 0 was just set to 5000, so this score is 5001 and the game over
                // must save it as the new best.
                int score = saves.worldScores[0].BestScore + 1;
                gm.player[1].Score = score;
                gm.player[1].GetDamage(-1000);
                f.Frames(5);
                Assert.Equal(gs.Game_Over, gs.State);

                // Interlace and the volumes are changed after the save, so the asserts below pass
                // only if loading puts back the saved 2 and 3.
                gm.EnableInterlace = false;
                sm.setMusicVolume(6);
                sm.setSoundVolume(6);
                field.SetValue(f.Game, next);
                f.ToMainMenu();
                f.Press(Keys.Space);
                Assert.True(next.LoadedOnce);
                Assert.Equal(flags, new[] { next.StageIsUnlocked, next.Achievements, next.ShopUpgrade, next.ShopUpgradeIsActivated });
                Assert.Equal(new object[] { 4242, "Gold : 4242", 77, "77 Seconds", "Controller 2 (Solo)" }, new object[] { next.Gold, next.GoldText, next.MaxTimeAlive, next.sMaxTimeAlive, next.sMaxTimePlayer });
                Assert.Equal(saves.TotalZombiesKilled, next.TotalZombiesKilled);
                Assert.Equal(score, next.worldScores[0].BestScore);
                Assert.Equal(Rows(saves), Rows(next));
                Assert.True(gm.EnableInterlace);
                // Music choice 2 loads as volume 0.2 and sound choice 3 as 0.45.
                Assert.Equal(new object[] { 2, 0.2f, 3, 0.45f }, new object[] { sm.MusicVolumeChoice, sm.MusicVolume, sm.SoundVolumeChoice, sm.SoundVolume });
            }
            finally
            {
                // The original save object goes back first, so Restore writes the files from it.
                field.SetValue(f.Game, saves);
                for (int k = 0; k < flags.Length; k++)
                    Array.Copy(before[k], flags[k], flags[k].Length);
                gm.EnableInterlace = interlace;
                sm.setMusicVolume(music);
                sm.setSoundVolume(sound);
                Restore(gold, before[1]);
            }
        }

        /// <summary>
        /// World 1 plays track 1 and world 2 plays track 2. The rain sound pauses and resumes
        /// together with the music, and at game over the music stops while the game over sound
        /// plays.
        /// </summary>
        [Fact]
        public void MusicFollowsTheWorldAndPauseAndSoundEffectsPlay()
        {
            StartSolo();
            Assert.Equal(MediaState.Playing, MediaPlayer.State);
            Assert.Same(sm.Tracks[1], MediaPlayer.Queue.ActiveSong);
            Assert.Equal(SoundState.Playing, sm.Rain.State);
            f.Press(Keys.Enter);
            Assert.Equal(MediaState.Paused, MediaPlayer.State);
            Assert.Equal(SoundState.Paused, sm.Rain.State);
            f.Press(Keys.Space);
            Assert.Equal(MediaState.Playing, MediaPlayer.State);
            Assert.Equal(SoundState.Playing, sm.Rain.State);

            gm.StartNewGame(2, true);
            f.Frames(1);
            Assert.Same(sm.Tracks[2], MediaPlayer.Queue.ActiveSong);
            gm.player[1].GetDamage(-1000);
            f.Frames(5);
            Assert.Equal(MediaState.Stopped, MediaPlayer.State);
            Assert.Equal(SoundState.Playing, sm.GameOver.State);
        }

        [Fact]
        public void APadDisconnectingPausesASoloGame()
        {
            StartSolo();
            // Player 1 is moved to pad 3, and two frames later the solo game is expected to be
            // paused.
            gm.player[1].gamePad = 3;
            f.Frames(2);
            Assert.Equal(gs.Pause, gs.State);
        }

        /// <summary>
        /// While trial mode is on, pressing Space on the first upgrade buys nothing even with
        /// 750000 gold. Outside trial, 749999 is refused. Once the upgrade is owned, each Space
        /// turns it off and then on again, and the gold is never touched.
        /// </summary>
        [Fact]
        public void ShopRefusesInTrialOrWithTooLittleGoldAndTogglesWhatIsOwned()
        {
            SavesAndAchievements s = f.Saves;
            int gold = s.Gold;
            gs.State = gs.Shop;
            gs.Choice = 1;
            s.ShopUpgrade[0] = s.ShopUpgradeIsActivated[0] = false;
            s.Gold = 750000;
            f.Frames(15);
            f.Press(Keys.Space);
            Assert.False(s.ShopUpgrade[0]);
            Assert.Equal(750000, s.Gold);

            Guide.SimulateTrialMode = false;
            try
            {
                s.Gold = 749999;
                f.Press(Keys.Space);
                Assert.False(s.ShopUpgrade[0] || s.ShopUpgradeIsActivated[0]);
                Assert.Equal(749999, s.Gold);
                s.ShopUpgrade[0] = s.ShopUpgradeIsActivated[0] = true;
                f.Press(Keys.Space);
                Assert.True(s.ShopUpgrade[0]);
                Assert.False(s.ShopUpgradeIsActivated[0]);
                f.Press(Keys.Space);
                Assert.True(s.ShopUpgradeIsActivated[0]);
                Assert.Equal(749999, s.Gold);
            }
            finally
            {
                Guide.SimulateTrialMode = true;
                s.ShopUpgrade[0] = s.ShopUpgradeIsActivated[0] = false;
                s.Gold = gold;
            }
        }

        /// <summary>
        /// With achievements 5 and 6 set, 10 clear and a million gold, award 10 unlocks within two
        /// frames and shows "Businessman". After the pop-up is reset it does not show again, since
        /// the award is already set.
        /// </summary>
        [Fact]
        public void AnAwardUnlocksOnceWithAPopUp()
        {
            Device();
            SavesAndAchievements s = f.Saves;
            bool[] achievements = (bool[])s.Achievements.Clone();
            int gold = s.Gold;
            AchievementPopUp popUp = gm.gameUI.achievementPopUp;
            try
            {
                StartSolo();
                s.Achievements[5] = s.Achievements[6] = true;
                s.Achievements[10] = false;
                s.Gold = 1000000;
                popUp.Reset();
                f.Frames(2);
                Assert.True(s.Achievements[10]);
                Assert.True(popUp.IsActive);
                Assert.Equal("Businessman", popUp.Title);
                popUp.Reset();
                f.Frames(2);
                Assert.False(popUp.IsActive);
            }
            finally
            {
                Restore(gold, achievements);
            }
        }
    }
}
