/*
 * Builds the game's menu screens: the constructor loads every font and UI texture the menus draw
 * and seeds some random positions, and SetNewMenuScreen fills the shared Lines array with labels
 * and colours for whichever screen gameState.State names. MaxChoice is set by most screens next to
 * those labels as a count that several of them use to colour entries 1 to MaxChoice.
 * SetNewMenuScreen reads StoryIntroState, MissionChoice and DemoMode from this object and settings
 * from the manager objects passed in. The constructor must run first, because it creates the
 * MenuButton objects that SetNewMenuScreen writes to.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace JimmyVsZombies
{
    public partial class MenuManager
    {
        /// <summary>
        /// Set from the constructor's argument and kept for the life of the menu manager.
        /// </summary>
        CtrlMgr ctrlMgr;
        /// <summary>
        /// One generator per menu manager; the constructor draws from it to scatter the
        /// GreenPixPlace values.
        /// </summary>
        System.Random rndGen = new System.Random();

        public int InputIndexMin = 1;
        public int InputIndexMax = 5;

        public int EndGameVersusTimer = 0;

        public static int DefaultEndTextsY = 720; // end texts and credits start just below the 720-high frame
        /// <summary>
        /// DefaultEndTextsY is static so it can serve as this instance field's initializer; an
        /// initializer cannot read another instance field.
        /// </summary>
        public int YEndTexts = DefaultEndTextsY;


        public float SessionStartTimer = 0;
        public int GameOverAndPauseAplha = 0;
        public int ZombiesMenuBackgroundAplha = 0;
        int MenuBarAlpha = 0;

        int iPage = 1;

        /// <summary>
        /// Count set per screen in SetNewMenuScreen, e.g. 4 for Pause and 16 for
        /// Screen_Resolutions. The Arcade, Granny Unleashed and Bonus Mission branches do not
        /// assign it, so on those screens it keeps whatever the previous screen left.
        /// </summary>
        int MaxChoice = 0;
        int MenuBarSens = 1;

        public int WorldChoice = 1;
        /// <summary>
        /// One-based index into MissionName for the Versus screen; MissionName has four entries, so
        /// only 1 to 3 yield a mission name, and any value above 3 or below 0 makes
        /// SetNewMenuScreen throw IndexOutOfRangeException.
        /// </summary>
        public int MissionChoice = 1;

        /// <summary>
        /// Set once in the constructor from Guide.IsTrialMode; on the main menu it adds a "Buy"
        /// entry and raises MaxChoice from 6 to 7.
        /// </summary>
        public bool DemoMode = false;

        public bool GoExit = false;

        public bool ShowUnloggedProfile = false;


        private int LastState;
        string HighscoreTitle = "";
        public int YMenuTombPosition = 0;

        public float fBoardUpdateIntervalKB = 0.25f;
        public float fBoardUpdateDelayKB = 0f;

        /// <summary>
        /// Six random positions picked in the constructor; the three ranges differ per slot, and
        /// slots 3 to 5 are always negative.
        /// </summary>
        public int[] GreenPixPlace = new int[6];

        /// <summary>
        /// Has room for six players; the constructor zeroes one entry per player, so more than six
        /// players would throw.
        /// </summary>
        public float[] fBoardUpdateDelay = new float[6];

        public float fBoardUpdateInterval = 0.2f;

        public int VersusGameMode = 1;

        public float[] fBoardUpdateDelayBar = new float[6];

        public float fBoardUpdateIntervalBar = 0.25f;

        /// <summary>
        /// Both image arrays hold 13 entries filled by the constructor; slot 12 loads the Locked
        /// image here and the EmptyUpgrade image in shopUpgradeImages.
        /// </summary>
        public Texture2D[] achievementsImages = new Texture2D[13];
        public Texture2D[] shopUpgradeImages = new Texture2D[13];


        SpriteFont spriteFont, LittleSpriteFont;

        /// <summary>
        /// 21 reusable label slots shared by every screen; the highest index any screen writes is
        /// 16, on Screen_Resolutions.
        /// </summary>
        MenuButton[] Lines = new MenuButton[21];

        // in-game sprites
        public Texture2D t2dLogo;
        public Texture2D t2dGameOver;
        public Texture2D t2dMenuBackground;

        public Texture2D Button_Unselected_Gray;
        public Texture2D Button_Unselected;
        public Texture2D Button_Selected;
        public Texture2D Button_Selected_Red;
        public Texture2D Button_Mini_Unselected;
        public Texture2D Button_Mini_Selected;
        public Texture2D Button_Mini_Unselected_Gray;
        public Texture2D Button_Mini_Selected_Gray;

        public Texture2D t2dGreenPixel, t2dGrid;

        public Texture2D t2dBoyChoice;
        public Texture2D t2dGirlChoice;
        public Texture2D t2dZombieChoice;
        public Texture2D t2dNatChoice;
        public Texture2D t2dGrannyChoice;
        public Texture2D t2dGrandPaChoice;

        public Texture2D t2dController;
        public Texture2D t2dControllerZ;



        public Texture2D t2dSquare32;
        public Texture2D t2dSquare32Unselected;

        public Texture2D t2dUnlockedContour;

        public Texture2D t2dPlayerSelectionArrow;
        public Texture2D t2dPlayerSelectionArrowBig;



        public Texture2D t2dBoyChoiceUnselected;
        public Texture2D t2dGirlChoiceUnselected;
        public Texture2D t2dZombieChoiceUnselected;

        public Texture2D t2dNatChoiceUnselected;

        public Texture2D t2dGrannyChoiceUnselected;
        public Texture2D t2dGrandPaChoiceUnselected;




        public Texture2D t2dAwardsAndUpgradesLeft;
        public Texture2D t2dAwardsAndUpgradesRight;
        public Texture2D t2dUISlotContainer;
        public Texture2D t2dUISlotLittleContainer;
        public Texture2D t2dArcadeAndVersusPageContainers;


        /// <summary>
        /// Selects the caption in SetNewMenuScreen: values 1 to 7 on Story_Intro and 1 to 3 on
        /// Granny_Story_Intro; any other value leaves every line blank.
        /// </summary>
        public int StoryIntroState = 1;
        public Texture2D[] StoryImage = new Texture2D[6];
        public Texture2D[] GrannyStoryImage = new Texture2D[3];

        /// <summary>
        /// Both copied from the sound manager's volume choices each time the Options screen is
        /// built.
        /// </summary>
        public int MusicVolumeState = 0;
        public int SoundVolumeState = 0;

        /// <summary>
        /// Index 0 is blank so that MissionChoice can count from 1.
        /// </summary>
        public string[] MissionName = new string[] { "", "2 Minutes to die", "Granny Defense", "Protect The Box" };

        public float IntroTimer = 0;

        /// <summary>
        /// Zeroes the per-player delays, sets DemoMode, scatters the random positions, creates one
        /// MenuButton per Lines slot and then loads all content through game.Content. Content.Load
        /// throws ContentLoadException if an asset is missing, so every listed asset, including the
        /// DLC1 ones, must be present for construction to finish.
        /// </summary>
        public MenuManager(Game game, CtrlMgr CtrlMgrArg, GameManager gameManager)
        {
            // Runs only to the player count, so it relies on gameManager.player having at most six
            // entries, the size of both delay arrays.
            for (int i = 0; i < gameManager.player.Length; i++)
            {
                fBoardUpdateDelay[i] = 0;
                fBoardUpdateDelayBar[i] = 0;
            }

            ctrlMgr = CtrlMgrArg;
            // Guide.IsTrialMode is the XNA Gamer Services flag that is true while the game runs as
            // a trial.
            if (Guide.IsTrialMode)
            {
                DemoMode = true;
            }
            else DemoMode = false;

            // Random.Next excludes its upper bound, so slot 0 lands in -100 to 1279, and slots 3
            // to 5 land in -400 to -1, to the left of x = 0.
            GreenPixPlace[0] = rndGen.Next(-100, 1280);
            GreenPixPlace[1] = rndGen.Next(-700, 1880);
            GreenPixPlace[2] = rndGen.Next(-400, 2800);
            GreenPixPlace[3] = rndGen.Next(-400, 0);
            GreenPixPlace[4] = rndGen.Next(-400, 0);
            GreenPixPlace[5] = rndGen.Next(-400, 0);

            // Load Texts

            for (int i = 0; i < Lines.Length; i++)
            {
                // Every slot needs its own instance because SetNewMenuScreen writes Str and the
                // colours without null checks.
                Lines[i] = new MenuButton();
            }

            // The game's ContentManager caches loaded assets, so these textures stay owned by it
            // and are shared with any other code loading the same names.
            ContentManager Content = game.Content;
            LittleSpriteFont = Content.Load<SpriteFont>("Fonts/LittleWhite");
            spriteFont = Content.Load<SpriteFont>("Fonts/BigWhite");
            t2dGreenPixel = Content.Load<Texture2D>("Textures/UI/GreenPixel");

            t2dLogo = Content.Load<Texture2D>("Textures/UI/JimmyVsZombiesLogo");
            t2dMenuBackground = Content.Load<Texture2D>("Textures/UI/BackgroundMenu");
            t2dController = Content.Load<Texture2D>("Textures/UI/JimmyVsZombiesControls");
            t2dControllerZ = Content.Load<Texture2D>("Textures/UI/JimmyVsZombiesControlsZ");

            t2dPlayerSelectionArrow = Content.Load<Texture2D>("Textures/UI/PlayerSelectionArrow");

            t2dPlayerSelectionArrowBig = Content.Load<Texture2D>("Textures/UI/PlayerSelectionArrowBig");



            Button_Unselected = Content.Load<Texture2D>("Textures/UI/UISlot");
            Button_Selected = Content.Load<Texture2D>("Textures/UI/UISlot_Selected");

            Button_Unselected_Gray = Content.Load<Texture2D>("Textures/UI/UISlot_Unselected_NotOK");
            Button_Selected_Red = Content.Load<Texture2D>("Textures/UI/UISlot_Selected_NotOK");

            t2dUISlotContainer = Content.Load<Texture2D>("Textures/UI/UISlotContainer");
            t2dUISlotLittleContainer = Content.Load<Texture2D>("Textures/UI/UISlotLittleContainer");
            t2dArcadeAndVersusPageContainers = Content.Load<Texture2D>("Textures/UI/ArcadeAndVersusPageContainers");


            Button_Mini_Unselected = Content.Load<Texture2D>("Textures/UI/UISlot_Little");
            Button_Mini_Selected = Content.Load<Texture2D>("Textures/UI/UISlot_Selected_Little");
            Button_Mini_Unselected_Gray = Content.Load<Texture2D>("Textures/UI/UISlot_Little_Gray");
            Button_Mini_Selected_Gray = Content.Load<Texture2D>("Textures/UI/UISlot_Selected_Little_Gray");


            t2dGameOver = Content.Load<Texture2D>("Textures/UI/GameOverScreen");
            t2dBoyChoice = Content.Load<Texture2D>("Textures/UI/BoyChoice");
            t2dGirlChoice = Content.Load<Texture2D>("Textures/UI/GirlChoice");
            t2dZombieChoice = Content.Load<Texture2D>("Textures/UI/ZombieChoice");
            t2dNatChoice = Content.Load<Texture2D>("Textures/UI/NatChoice");
            // The DLC1 assets load unconditionally alongside the base ones, with no check that the
            // content is installed.
            t2dGrannyChoice = Content.Load<Texture2D>("DLC1/Textures/UI/GrannyChoice");
            t2dGrandPaChoice = Content.Load<Texture2D>("DLC1/Textures/UI/GrandPaChoice");




            t2dBoyChoiceUnselected = Content.Load<Texture2D>("Textures/UI/BoyChoiceUnselected");
            t2dGirlChoiceUnselected = Content.Load<Texture2D>("Textures/UI/GirlChoiceUnselected");
            t2dZombieChoiceUnselected = Content.Load<Texture2D>("Textures/UI/ZombieChoiceUnselected");
            t2dNatChoiceUnselected = Content.Load<Texture2D>("Textures/UI/NatChoiceUnselected");
            t2dGrannyChoiceUnselected = Content.Load<Texture2D>("DLC1/Textures/UI/GrannyChoiceUnselected");
            t2dGrandPaChoiceUnselected = Content.Load<Texture2D>("DLC1/Textures/UI/GrandPaChoiceUnselected");

            t2dSquare32 = Content.Load<Texture2D>("Textures/UI/UISlot_Square32");

            t2dSquare32Unselected = Content.Load<Texture2D>("Textures/UI/UISlot_Square32Unselected");

            t2dGrid = Content.Load<Texture2D>("Textures/UI/Grid");

            StoryImage[0] = Content.Load<Texture2D>("Textures/UI/StoryImage01");
            StoryImage[1] = Content.Load<Texture2D>("Textures/UI/StoryImage02");
            StoryImage[2] = Content.Load<Texture2D>("Textures/UI/StoryImage03");
            StoryImage[3] = Content.Load<Texture2D>("Textures/UI/StoryImage04");
            StoryImage[4] = Content.Load<Texture2D>("Textures/UI/StoryImage05");
            StoryImage[5] = Content.Load<Texture2D>("Textures/UI/StoryImage06");

            // Only the first two Granny story images are loaded here.
            GrannyStoryImage[0] = Content.Load<Texture2D>("DLC1/Textures/UI/GrannyStoryImage01");
            GrannyStoryImage[1] = Content.Load<Texture2D>("DLC1/Textures/UI/GrannyStoryImage02");



            achievementsImages[0] = Content.Load<Texture2D>("Textures/UI/Achievements/the end");
            achievementsImages[1] = Content.Load<Texture2D>("Textures/UI/Achievements/Granny");
            achievementsImages[2] = Content.Load<Texture2D>("Textures/UI/Achievements/pilot");
            achievementsImages[3] = Content.Load<Texture2D>("Textures/UI/Achievements/Angie");
            achievementsImages[4] = Content.Load<Texture2D>("Textures/UI/Achievements/MeVsYou");
            achievementsImages[5] = Content.Load<Texture2D>("Textures/UI/Achievements/x5000");
            achievementsImages[6] = Content.Load<Texture2D>("Textures/UI/Achievements/x10000");
            achievementsImages[7] = Content.Load<Texture2D>("Textures/UI/Achievements/Fury");
            achievementsImages[8] = Content.Load<Texture2D>("Textures/UI/Achievements/destruction");
            achievementsImages[9] = Content.Load<Texture2D>("Textures/UI/Achievements/annihilator");
            achievementsImages[10] = Content.Load<Texture2D>("Textures/UI/Achievements/gold");
            achievementsImages[11] = Content.Load<Texture2D>("Textures/UI/Achievements/EX");
            achievementsImages[12] = Content.Load<Texture2D>("Textures/UI/Achievements/Locked");

            t2dUnlockedContour = Content.Load<Texture2D>("Textures/UI/Achievements/UnlockedContour");




            // Slots 0 to 11 hold the upgrade images and slot 12 the empty-upgrade image, matching
            // the 13 entries the Shop screen labels.
            shopUpgradeImages[0] = Content.Load<Texture2D>("Textures/UI/Achievements/tryagain");
            shopUpgradeImages[1] = Content.Load<Texture2D>("Textures/UI/Achievements/tryagainx2");
            shopUpgradeImages[2] = Content.Load<Texture2D>("Textures/UI/Achievements/jimmy1life");
            shopUpgradeImages[3] = Content.Load<Texture2D>("Textures/UI/Achievements/jimmy2life");
            shopUpgradeImages[4] = Content.Load<Texture2D>("Textures/UI/Achievements/angela1life");
            shopUpgradeImages[5] = Content.Load<Texture2D>("Textures/UI/Achievements/angela2life");
            shopUpgradeImages[6] = Content.Load<Texture2D>("Textures/UI/Achievements/fastfirejimmy");
            shopUpgradeImages[7] = Content.Load<Texture2D>("Textures/UI/Achievements/fastfireangela");
            shopUpgradeImages[8] = Content.Load<Texture2D>("Textures/UI/Achievements/nat");
            shopUpgradeImages[9] = Content.Load<Texture2D>("Textures/UI/Achievements/jimmycat");
            shopUpgradeImages[10] = Content.Load<Texture2D>("Textures/UI/Achievements/angelanurse");
            shopUpgradeImages[11] = Content.Load<Texture2D>("Textures/UI/Achievements/minute");
            shopUpgradeImages[12] = Content.Load<Texture2D>("Textures/UI/Achievements/EmptyUpgrade");

            t2dAwardsAndUpgradesLeft = Content.Load<Texture2D>("Textures/UI/AwardsAndUpgradesLeft");
            t2dAwardsAndUpgradesRight = Content.Load<Texture2D>("Textures/UI/AwardsAndUpgradesRight");






        }

        /// <summary>
        /// Rebuilds the labels for the current screen: it first blanks the text of all 21 lines,
        /// then runs the single branch that matches gameState.State, if any. Only text is cleared
        /// up front; colours are reset just by branches that set them, so a screen that sets none
        /// inherits the colours of the one before it. A state with no branch leaves every line
        /// blank and MaxChoice unchanged.
        /// </summary>
        public void SetNewMenuScreen(Game game, GameTime gameTime, SoundManager soundManager, SavesAndAchievements savesAndAchievements, GameState gameState, GameManager gameManager, FlashEffect FlashBackgroundFX, GraphicsDeviceManager graphics)
        {
            // Blanking all slots stops labels leaking between screens; going from
            // Screen_Resolutions (16 labels) to Pause (4) would otherwise still show entries 5 to
            // 16.
            for (int i = 0; i < Lines.Length; i++)
            {
                Lines[i].Str = "";
            }

            if (gameState.State == gameState.Versus_Game_Menu)
            {
                // Only Lines[0] (the title) and Lines[3] (the mission name) carry text on this
                // screen.
                MaxChoice = 2;

                Lines[0].Str = "Versus";
                Lines[1].Str = "";

                Lines[2].Str = "";

                // With MissionChoice = 2 this shows "Granny Defense".
                Lines[3].Str = MissionName[MissionChoice];

                Lines[4].Str = "";
                Lines[5].Str = "";
                Lines[6].Str = "";
            }
            else if (gameState.State == gameState.Arcade_Game_Menu)
            {

                // The title comes from two flags: RushMode alone gives "Rush", both give "Extreme
                // Rush", ExtremeDifficulty alone gives "Extreme Arcade", and neither gives
                // "Arcade".
                if (gameManager.RushMode && !gameManager.ExtremeDifficulty)
                {
                    Lines[0].Str = "Rush";
                }
                else if (gameManager.RushMode && gameManager.ExtremeDifficulty)
                {
                    Lines[0].Str = "Extreme Rush";
                }
                else if (gameManager.ExtremeDifficulty && !gameManager.RushMode)
                {
                    Lines[0].Str = "Extreme Arcade";
                }
                else
                {
                    Lines[0].Str = "Arcade";
                }

                Lines[1].Str = "";

                Lines[2].Str = "";

                Lines[3].Str = "";
                Lines[4].Str = "";
            }
            else if (gameState.State == gameState.Granny_Unleashed_Menu)
            {
                Lines[0].Str = "Granny Unleashed";

                Lines[1].Str = "";

                Lines[2].Str = "";

                Lines[3].Str = "";
                Lines[4].Str = "";
            }
            else if (gameState.State == gameState.Bonus_Mission_Menu)
            {
                Lines[0].Str = "Survive Mission";

                Lines[1].Str = "";

                Lines[2].Str = "";

                Lines[3].Str = "";
                Lines[4].Str = "";
            }

            else if (gameState.State == gameState.Story_Intro)
            {
                // Each story step shows its caption on Lines[5], with a second line on Lines[6]
                // for step 5; step 7 swaps the caption for a "Controls" title on Lines[0].
                MaxChoice = 6;

                if (this.StoryIntroState == 1)
                {
                    Lines[5].Str = "It all began in a small town";
                }
                else if (this.StoryIntroState == 2)
                {
                    Lines[5].Str = "Nathan has been evil since he was a child";
                }
                else if (this.StoryIntroState == 3)
                {
                    Lines[5].Str = "He is Jealous of Jimmy's rock band.";
                }
                else if (this.StoryIntroState == 4)
                {
                    Lines[5].Str = "Tonight, he casted an evil spell";
                }
                else if (this.StoryIntroState == 5)
                {
                    Lines[5].Str = "To wake up zombies";
                    Lines[6].Str = "who would steal Jimmy's guitar";
                }
                else if (this.StoryIntroState == 6)
                {
                    Lines[5].Str = "This made Jimmy angry !";
                }
                else if (this.StoryIntroState == 7)
                {
                    Lines[0].Str = "Controls";
                }
            }
            else if (gameState.State == gameState.Granny_Story_Intro)
            {
                // Step 3 is the last Granny story step and shows the "Controls" title, like step 7
                // of the main story.
                MaxChoice = 6;

                for (int i = 0; i < Lines.Length; i++)
                {
                    Lines[i].Str = "";
                }

                if (this.StoryIntroState == 1)
                {
                    Lines[5].Str = "10:10 PM, The retirement home is";
                    Lines[6].Str = "surrounded by the horde.";
                }
                else if (this.StoryIntroState == 2)
                {
                    Lines[5].Str = "But there are granny, grandpa,";
                    Lines[6].Str = "and some weapons ...";
                }
                else if (this.StoryIntroState == 3)
                {
                    Lines[0].Str = "Controls";
                }
            }
            else if (gameState.State == gameState.Pause)
            {
                // Entries 1 to 4 draw black when unselected and white when selected; Lines[0]
                // stays blank with no title.
                MaxChoice = 4;
                for (int i = 1; i <= MaxChoice; i++)
                {
                    Lines[i].Unselected = Color.Black;
                    Lines[i].Selected = Color.White;
                }

                Lines[0].Str = "";
                Lines[1].Str = "Resume";
                Lines[2].Str = "Upgrade Shop";
                Lines[3].Str = "Options";
                Lines[4].Str = "Quit To Menu";


            }
            else if (gameState.State == gameState.End_Game_Versus)
            {
                // MaxChoice of 0 means the colour loop below never runs, yet Lines[1] still gets
                // the winner text; with sVersusWinnerPlayer "2" it reads "Player 2 Win !".
                MaxChoice = 0;
                for (int i = 1; i <= MaxChoice; i++)
                {
                    Lines[i].Unselected = Color.Black;
                    Lines[i].Selected = Color.White;
                }

                Lines[0].Str = "";
                Lines[1].Str = "Player " + gameManager.sVersusWinnerPlayer + " Win !";


            }
            else if (gameState.State == gameState.Options)
            {

                // Seven entries: the defaults toggle, scanlines, the two volumes, then Controls,
                // Credits and Change Resolution.
                MaxChoice = 7;
                for (int i = 1; i <= MaxChoice; i++)
                {
                    Lines[i].Unselected = Color.White;
                    Lines[i].Selected = Color.White;
                }

                // DefaultConfig is worked out before Lines[1] is labelled from it.
                if (!gameManager.EnableInterlace && soundManager.SoundVolume == soundManager.DefaultSoundVolume && soundManager.MusicVolume == soundManager.DefaultMusicVolume)
                {
                    // True only while scanlines are off and both volumes equal their defaults;
                    // moving either volume off its default makes the label read OFF.
                    gameManager.DefaultConfig = true;

                }
                else gameManager.DefaultConfig = false;

                Lines[0].Str = "";
                if (gameManager.DefaultConfig)
                {
                    Lines[1].Str = "Default Settings : ON";
                    Lines[1].Unselected = Color.White;
                }
                else if (!gameManager.DefaultConfig)
                {
                    Lines[1].Str = "Default Settings : OFF";
                    Lines[1].Unselected = Color.White;
                }

                // The label follows EnableInterlace; either way the unselected colour ends up
                // white.
                if (!gameManager.EnableInterlace)
                {
                    Lines[2].Str = "Scanlines : OFF";
                    if (gameManager.EnableInterlace)
                    {
                        Lines[2].Unselected = Color.White;
                    }
                    else if (!gameManager.EnableInterlace)
                    {
                        Lines[2].Unselected = Color.White;
                    }
                }
                else
                {
                    Lines[2].Str = "Scanlines : On";
                    if (gameManager.EnableInterlace)
                    {
                        Lines[2].Unselected = Color.White;
                    }
                    else if (!gameManager.EnableInterlace)
                    {
                        Lines[2].Unselected = Color.White;
                    }
                }

                // The label carries trailing spaces and no number; the level itself goes into
                // MusicVolumeState and SoundVolumeState below.
                Lines[3].Str = "Music Vol :              ";
                Lines[3].Unselected = Color.White;
                Lines[4].Str = "SFX Vol :            ";
                Lines[4].Unselected = Color.White;
                Lines[5].Str = "Controls";
                Lines[6].Str = "Credits";
                Lines[7].Str = "Change Resolution";
                // Refreshed on every rebuild so the Options screen reflects the sound manager's
                // current choices.
                MusicVolumeState = soundManager.MusicVolumeChoice;
                SoundVolumeState = soundManager.SoundVolumeChoice;
            }
            else if (gameState.State == gameState.Screen_Resolutions)
            {
                // Entries 1 to 12 are fixed resolutions, 13 is the default, and 14 to 16 are
                // toggles. The colour loop starts at 0, so Lines[0] is coloured too but keeps a
                // blank label.
                MaxChoice = 16;

                for (int i = 0; i <= MaxChoice; i++)
                {
                    Lines[i].Unselected = Color.White;
                    Lines[i].Selected = Color.White;
                }

                Lines[1].Str = "[640*480]";
                Lines[2].Str = "[800*600]";
                Lines[3].Str = "[1024*600]";
                Lines[4].Str = "[1024*768]";
                Lines[5].Str = "[1280*720]";
                Lines[6].Str = "[1280*800]";
                Lines[7].Str = "[1280*1024]";
                Lines[8].Str = "[1366*768]";
                Lines[9].Str = "[1440*900]";
                Lines[10].Str = "[1600*1200]";
                Lines[11].Str = "[1680*1050]";
                Lines[12].Str = "[1920*1080]";
                Lines[13].Str = "[Default]";


                // GraphicsDeviceManager.IsFullScreen picks the label; both cases keep a white
                // unselected colour.
                if (graphics.IsFullScreen)
                {
                    Lines[14].Str = "FullScreen";
                    Lines[14].Unselected = Color.White;

                }
                else
                {
                    Lines[14].Str = "Windowed";
                    Lines[14].Unselected = Color.White;
                }

                // When VSync is off the unselected colour turns gray, so the off state looks
                // dimmer than the on state.
                if (graphics.SynchronizeWithVerticalRetrace)
                {
                    Lines[15].Str = "VSync : On";
                    Lines[15].Unselected = Color.White;

                }
                else
                {
                    Lines[15].Str = "VSync : Off";
                    Lines[15].Unselected = Color.Gray;

                }




                // The blur flag is read from savesAndAchievements, not from the graphics settings,
                // and uses the same gray-when-off rule as VSync.
                if (savesAndAchievements.Blur)
                {
                    Lines[16].Str = "Blur:On";
                    Lines[16].Unselected = Color.White;

                }
                else
                {
                    Lines[16].Str = "Blur:Off";
                    Lines[16].Unselected = Color.Gray;
                }
            }
            else if (gameState.State == gameState.Game_Over)
            {
                // Resets colour and text on all 21 slots, since the shorter menu below must not
                // inherit another screen's entries.
                for (int i = 0; i < Lines.Length; i++)
                {
                    Lines[i].Unselected = Color.Black;
                    Lines[i].Selected = Color.White;

                    Lines[i].Str = "";
                }

                // With continues left there are two choices, e.g. Continues = 3 gives "Continue
                // (3)" then "Quit To Main Menu".
                if (gameManager.Continues >= 1)
                {
                    MaxChoice = 2;

                    Lines[1].Str = "Continue (" + gameManager.Continues + ")";

                    Lines[2].Str = "Quit To Main Menu";
                }
                else
                {
                    MaxChoice = 1;

                    Lines[1].Str = "Quit To Main Menu";

                    // When World is 99 two information lines are added; they lie past MaxChoice =
                    // 1, so only the quit entry counts as a choice.
                    if (gameManager.World == 99)
                    {
                        Lines[2].Str = "You Stay " + gameManager.sSecondsTimer + " seconds alive";
                        Lines[3].Str = "Max Alive Time : " + savesAndAchievements.sMaxTimeAlive + " seconds";
                    }
                }






            }
            else if (gameState.State == gameState.Main_Menu)
            {
                // Trial mode inserts "Buy" at entry 6 and moves "Exit" to entry 7, so MaxChoice is
                // 7 instead of 6.
                if (DemoMode)
                {
                    MaxChoice = 7;
                }
                else
                {
                    MaxChoice = 6;
                }
                // Resets text and colours only up to MaxChoice; higher slots keep the text cleared
                // at the start.
                for (int i = 0; i <= MaxChoice; i++)
                {
                    Lines[i].Unselected = Color.Black;
                    Lines[i].Selected = Color.White;
                    Lines[i].Str = "";
                }

                Lines[1].Str = "Play";
                Lines[2].Str = "Upgrades Shop";
                Lines[3].Str = "Highscores";
                Lines[4].Str = "Awards";
                Lines[5].Str = "Options";
                if (DemoMode)
                {
                    Lines[6].Str = "Buy";
                    Lines[7].Str = "Exit";
                }
                else
                {
                    Lines[6].Str = "Exit";
                }
            }
            else if (gameState.State == gameState.Play_Menu)
            {
                // One entry per game mode, in the order Rush, Arcade, Extreme Rush, Extreme
                // Arcade, Versus, Survive Mission and Granny Unleashed.
                MaxChoice = 7;

                for (int i = 0; i <= MaxChoice; i++)
                {
                    Lines[i].Unselected = Color.Black;
                    Lines[i].Selected = Color.White;
                    Lines[i].Str = "";
                }
                Lines[1].Str = "Rush";
                Lines[2].Str = "Arcade";
                Lines[3].Str = "Extreme Rush";
                Lines[4].Str = "Extreme Arcade";
                Lines[5].Str = "Versus";
                Lines[6].Str = "Survive Mission";
                Lines[7].Str = "Granny Unleashed";
            }
            else if (gameState.State == gameState.Shop)
            {
                // Entries 0 to 12 come straight from ShopUpgradeTitle, so that array needs at
                // least 13 entries and its entry 0 becomes Lines[0]'s text.
                MaxChoice = 12;

                for (int i = 0; i <= MaxChoice; i++)
                {
                    Lines[i].Unselected = Color.Black;
                    Lines[i].Selected = Color.White;
                    Lines[i].Str = savesAndAchievements.ShopUpgradeTitle[i];
                }
            }
            else if (gameState.State == gameState.Awards)
            {
                // Entries 0 to 12 come from AchievementTitle in the same way, so that array also
                // needs at least 13 entries.
                MaxChoice = 12;

                for (int i = 0; i <= MaxChoice; i++)
                {
                    Lines[i].Unselected = Color.Black;
                    Lines[i].Selected = Color.White;
                    Lines[i].Str = savesAndAchievements.AchievementTitle[i];
                }
            }
        }
    }
}
