/*
 * Walks the menus of the shared game with pad One's keys (Space is A, X is B, Enter is Start,
 * arrows the d-pad). It covers the main menu's exit, each play-menu mode and the flags it sets,
 * story intro paging, highscore and award pages, the options line by line, the trial buy path and
 * option saving. The game carries over between tests, so each test starts with ToMainMenu.
 */
using System;
using System.IO;
using System.Reflection;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace JimmyVsZombies.Tests
{
    [Collection("Game")]
    public class MenuTests
    {
        GameFixture f;
        GameState s;

        public MenuTests(GameFixture fixture)
        {
            f = fixture;
            s = f.GameState;
        }

        /// <summary>
        /// Moves down downs entries and presses key (pad One's A by default); entries count from
        /// the top, so this relies on each menu showing its cursor on the first entry when it opens
        /// or is returned to.
        /// </summary>
        void Open(int downs, Keys key = Keys.Space)
        {
            for (int i = 0; i < downs; i++)
                f.Press(Keys.Down);
            f.Press(key);
        }

        [Fact]
        public void TitleStartChoosesTheSaveDeviceAndOpensTheMainMenuWhoseExitQuits()
        {
            FieldInfo shouldExit = typeof(Microsoft.Xna.Framework.Game).GetField("_shouldExit", BindingFlags.NonPublic | BindingFlags.Instance);
            // With the device cleared, the assertion below shows that Start on the title picks a
            // save device again.
            f.Saves.SaveDevice = null;
            f.ToMainMenu();
            Assert.Equal(s.Main_Menu, s.State);
            Assert.True(f.Saves.SaveDevice.IsReady);
            try
            {
                // One Up from where the main menu opens lands on its exit entry, and A sets the
                // game's private exit flag.
                f.Press(Keys.Up);
                f.Press(Keys.Space);
                Assert.True((bool)shouldExit.GetValue(f.Game));
            }
            finally
            {
                // Only the flags are set; Platform.Exit runs in Tick, which the fixture never calls.
                shouldExit.SetValue(f.Game, false);
                typeof(Microsoft.Xna.Framework.Game).GetField("_suppressDraw", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(f.Game, false);
            }
        }

        [Fact]
        public void PlayMenuModesOpenTheirScreens()
        {
            int[] screens = { s.Story_Intro, s.Story_Intro, s.Story_Intro, s.Story_Intro, s.Versus_Game_Menu, s.Bonus_Mission_Menu, s.Granny_Story_Intro };
            bool[] rush = { true, false, true, false, false, false, false };
            bool[] extreme = { false, false, true, true, false, false, false };
            f.ToMainMenu();
            f.Press(Keys.Space);
            for (int i = 0; i < 7; i++)
            {
                Open(i);
                Assert.Equal(screens[i], s.State);
                Assert.Equal(rush[i], f.GameManager.RushMode);
                Assert.Equal(extreme[i], f.GameManager.ExtremeDifficulty);
                Assert.Equal(i == 6, f.GameManager.GrannyUnleashed);
                // Story entries need B twice, once to skip the intro and once to leave the menu
                // after it, while the others need one; the loop stops as soon as the play menu is
                // back.
                for (int b = 0; b < 2 && s.State != s.Play_Menu; b++)
                    f.Press(Keys.X);
                Assert.Equal(s.Play_Menu, s.State);
            }
        }

        [Fact]
        public void StoryAndGrannyIntroPagesGoOnWithAAndSkipWithB()
        {
            f.ToMainMenu();
            f.Press(Keys.Space);
            // Story (entry 0) has 7 intro pages ending in the arcade menu; Granny (entry 6) has 3
            // ending in its own menu.
            int[] modes = { 0, 6 };
            int[] pages = { 7, 3 };
            int[] intros = { s.Story_Intro, s.Granny_Story_Intro };
            int[] menus = { s.Arcade_Game_Menu, s.Granny_Unleashed_Menu };
            for (int m = 0; m < 2; m++)
            {
                Open(modes[m]);
                for (int page = 1; page <= pages[m]; page++)
                {
                    Assert.Equal(intros[m], s.State);
                    Assert.Equal(page, f.MenuManager.StoryIntroState);
                    f.Press(Keys.Space);
                }
                Assert.Equal(menus[m], s.State);
                f.Press(Keys.X);
                // Second pass: A turns to page 2, then B skips the rest, and the page count is
                // back at 1 for the next time.
                Open(modes[m]);
                f.Press(Keys.Space);
                f.Press(Keys.X);
                Assert.Equal(menus[m], s.State);
                Assert.Equal(1, f.MenuManager.StoryIntroState);
                f.Press(Keys.X);
            }
        }

        [Fact]
        public void HighscoresTurnFivePagesAndAwardsShowTwoColumns()
        {
            f.ToMainMenu();
            Open(2);
            Assert.Equal(s.Highscores, s.State);
            // Right steps through five pages and wraps from 5 to 1; Left from 1 wraps back to 5.
            foreach (int page in new[] { 2, 3, 4, 5, 1 })
            {
                f.Press(Keys.Right);
                Assert.Equal(page, f.Private<int>(f.MenuManager, "iPage"));
            }
            f.Press(Keys.Left);
            Assert.Equal(5, f.Private<int>(f.MenuManager, "iPage"));
            f.Press(Keys.X);
            Open(3);
            Assert.Equal(s.Awards, s.State);
            f.Press(Keys.Right);
            Assert.Equal(7, s.Choice);
            f.Press(Keys.Left);
            Assert.Equal(1, s.Choice);
            f.Press(Keys.X);
            Assert.Equal(s.Main_Menu, s.State);
        }

        [Fact]
        public void OptionsSetDefaultsScanlinesVolumesThatWrapAndOpenControlsCreditsAndResolutions()
        {
            SoundManager sound = f.Get<SoundManager>("soundManager");
            MenuButton[] lines = f.Private<MenuButton[]>(f.MenuManager, "Lines");
            f.ToMainMenu();
            Open(4);
            // The first option sets the defaults; the next one, scanlines, turns EnableInterlace
            // on and shows the defaults as off.
            f.Press(Keys.Space);
            Assert.Equal("Default Settings : ON", lines[1].Str);
            Open(1);
            Assert.True(f.GameManager.EnableInterlace);
            Assert.Equal("Default Settings : OFF", lines[1].Str);
            Open(1, Keys.Right);
            f.Press(Keys.Right);
            f.Press(Keys.Right);
            // Volumes wrap: the Rights on the music line end on choice 0, which is silence, and
            // Left from there wraps to volume 0.6; the sound line does the same, with Left giving
            // 0.9.
            Assert.Equal(new object[] { 0, 0f }, new object[] { sound.MusicVolumeChoice, sound.MusicVolume });
            f.Press(Keys.Left);
            Assert.Equal(0.6f, sound.MusicVolume);
            Open(1, Keys.Right);
            f.Press(Keys.Right);
            Assert.Equal(0f, sound.SoundVolume);
            f.Press(Keys.Left);
            Assert.Equal(0.9f, sound.SoundVolume);
            // Three Ups go back from the sound line to the defaults line, which turns scanlines
            // off and sets the volume choices to 4 and 5.
            for (int i = 0; i < 3; i++)
                f.Press(Keys.Up);
            f.Press(Keys.Space);
            Assert.False(f.GameManager.EnableInterlace);
            Assert.Equal(new[] { 4, 5 }, new[] { sound.MusicVolumeChoice, sound.SoundVolumeChoice });
            Open(4);
            Assert.Equal(s.Controller, s.State);
            f.Press(Keys.Right);
            Assert.Equal(2, f.Private<int>(f.MenuManager, "iPage"));
            f.Press(Keys.X);
            Open(5);
            Assert.Equal(s.Credits, s.State);
            f.Press(Keys.X);
            Assert.Equal(s.Options, s.State);
            Open(6);
            Assert.Equal(s.Screen_Resolutions, s.State);
            f.Press(Keys.X);
            Assert.Equal(s.Options, s.State);
        }

        [Fact]
        public void BuyInTrialWithNobodySignedInShowsUnlogged()
        {
            // Two Ups from the top reach the buy entry; in trial with no signed-in gamer it opens
            // the Unlogged screen.
            Guide.SimulateTrialMode = true;
            f.ToMainMenu();
            f.Press(Keys.Up);
            f.Press(Keys.Up);
            f.Press(Keys.Space);
            Assert.Equal(s.Unlogged, s.State);
            f.Press(Keys.Space);
            Assert.Equal(s.Main_Menu, s.State);
        }

        [Fact]
        public void LeavingOptionsSavesTheParametersOutsideTrialOnly()
        {
            string file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), f.Saves.containerName, f.Saves.fileName_parameters);
            try
            {
                foreach (bool trial in new[] { true, false })
                {
                    Guide.SimulateTrialMode = trial;
                    f.ToMainMenu();
                    if (File.Exists(file))
                        File.Delete(file);
                    Open(4);
                    Open(1);
                    Open(1, Keys.Right);
                    f.Press(Keys.X);
                    Assert.Equal(s.Main_Menu, s.State);
                    Assert.Equal(!trial, File.Exists(file));
                }
                string[] saved = File.ReadAllLines(file);
                Assert.Equal(f.GameManager.EnableInterlace.ToString(), saved[3]);
                Assert.Equal(f.Get<SoundManager>("soundManager").MusicVolumeChoice.ToString(), saved[4]);
            }
            finally
            {
                // Puts back trial mode, scanlines off and music choice 4, the default seen in the
                // options test, so later tests start from the same settings.
                Guide.SimulateTrialMode = true;
                f.GameManager.EnableInterlace = false;
                f.Get<SoundManager>("soundManager").setMusicVolume(4);
            }
        }
    }
}
