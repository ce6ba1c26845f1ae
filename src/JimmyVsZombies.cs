/*
 * Runs the game. The constructor sizes the back buffer to the desktop display mode, and Initialize
 * creates the content managers, the render targets and the loading-screen assets. Update then runs
 * one loading step per frame until seven steps have built the sound, flash, intro, game and menu
 * managers. Once loading is done, Update drives every manager while the window is active and the
 * guide is hidden. Draw shows the loading text or the intro directly on the back buffer. Otherwise
 * it renders gameplay into a 1280×360 target, combines it with the HUD and menus in a 1280×720
 * target, and scales that onto the window.
 */
#region Using Statements
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;
#endregion
namespace JimmyVsZombies
{
    public class JimmyVsZombies : Microsoft.Xna.Framework.Game
    {
        public GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;
        SpriteFont LoadingSF;
        public Texture2D t2dFloppyDisk;
        public Texture2D HumanMouseSight;
        /// <summary>
        /// Virtual UI size: the HUD and menus are laid out in this space, and FinalScreen scales it
        /// to the window.
        /// </summary>
        int UIWidth = 1280;
        int UIHeight = 720;
        SavesAndAchievements savesAndAchievements;
        SoundManager soundManager;
        FlashEffect FlashBackgroundFX;
        public GameManager gameManager;
        /// <summary>
        /// Draw reads its State to choose between the intro and the render-target path; the same
        /// object is passed to the intro, game and menu managers.
        /// </summary>
        GameState gameState;
        IntroAnimation introAnimation;
        MenuManager menuManager;

        /// <summary>
        /// Gameplay is drawn here at 1280×360 and then copied into FinalRenderTarget.
        /// </summary>
        RenderTarget2D RenderTargetGame;
        RenderTarget2D FinalRenderTarget;

        /// <summary>
        /// Input manager shared with the game and menu managers; it is built in Initialize, so it
        /// exists before loading step 4 needs it.
        /// </summary>
        public CtrlMgr ctrlMgr;
        public ContentManager SongContent;

        /// <summary>
        /// Until this is true, Update only advances LoadGame and Draw only shows the loading text.
        /// </summary>
        bool IsLoaded = false;
        /// <summary>
        /// Copied from Guide.IsTrialMode on each active frame and passed on to the menu and game
        /// managers.
        /// </summary>
        public bool DemoMode;

        /// <summary>
        /// Fits the UI aspect ratio to the viewport width and centres the result vertically.
        /// Example: a 1920×1200 viewport gives a height of 720*1920/1280 = 1080 and a top of
        /// (1200-1080)/2 = 60. On a viewport wider than 16:9, the height is larger than the
        /// viewport and the top becomes negative, which crops the top and bottom.
        /// </summary>
        public Rectangle FinalScreen()
        {
            return new Rectangle(0, (GraphicsDevice.Viewport.Height - (UIHeight * GraphicsDevice.Viewport.Width / UIWidth)) / 2, GraphicsDevice.Viewport.Width, (UIHeight * GraphicsDevice.Viewport.Width / UIWidth)); 
        }

        /// <summary>
        /// Same calculation as FinalScreen, but with fixed 1280×720 numbers, so it gives the same
        /// result only while UIWidth and UIHeight keep those values.
        /// </summary>
        public Rectangle HDFinalScreen()
        {
            return new Rectangle(0, (GraphicsDevice.Viewport.Height - (720 * GraphicsDevice.Viewport.Width / 1280)) / 2, GraphicsDevice.Viewport.Width, (720 * GraphicsDevice.Viewport.Width / 1280));
        }

        public Rectangle SingleScreen()
        {
            return new Rectangle(0, 0, 1280, 720);
        }

        /// <summary>
        /// When the background is narrower than 1280, the destination is moved right by half the
        /// difference. Example: a width of 1000 gives x = 140. The size is 1280×360 in both cases.
        /// </summary>
        public Rectangle SplitScreenTop(int Width)
        {
            if(Width < 1280)
                return new Rectangle((1280 - Width) / 2, 0, 1280, 360);
            else
                return new Rectangle(0, 0, 1280, 360);
        }
        /// <summary>
        /// Same horizontal offset as SplitScreenTop, but the band starts 180 pixels down, which
        /// centres 360 rows in the 720-row target.
        /// </summary>
        public Rectangle SplitScreenBottom(int Width)
        {
            if(Width < 1280)
                return new Rectangle((1280 - Width) / 2, 180, 1280, 360);
            else
                return new Rectangle(0, 180, 1280, 360);
        }

        /// <summary>
        /// Index of the next LoadGame step. It is incremented again after step 6, but LoadGame is
        /// no longer called once IsLoaded is set.
        /// </summary>
        int LoadingState = 0;
        string strdots = "";
        /// <summary>
        /// Adds the gamer services component, which the Guide calls in Update rely on, and sizes
        /// the back buffer to the current desktop resolution with a 24-bit depth buffer.
        /// </summary>
        public JimmyVsZombies()
            : base()
        {
            graphics = new GraphicsDeviceManager(this);
            Components.Add(new Microsoft.Xna.Framework.GamerServices.GamerServicesComponent(this));
            Window.AllowUserResizing = true;
            Window.Title = "JimmyVsZombies";
            graphics.PreferMultiSampling = false;
            graphics.PreferredDepthStencilFormat = DepthFormat.Depth24;
            graphics.PreferredBackBufferFormat = SurfaceFormat.Color;

            gameState = new GameState();
            savesAndAchievements = new SavesAndAchievements();

            graphics.PreferredBackBufferWidth = GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width;
            graphics.PreferredBackBufferHeight = GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height;
            graphics.ApplyChanges();
        }

        protected override void Initialize()
        {
            // Replaces the default content manager with one that reads a pak file; the last
            // loading step releases that pak file.
            Content = new PakContentManager(base.Services, "Content/Content.pak");
            // Songs come from a separate folder through their own manager, which is handed to
            // SoundManager.
            SongContent = new ContentManager(base.Services, "Content/Songs");
            spriteBatch = new SpriteBatch(graphics.GraphicsDevice);

            RenderTargetGame = new RenderTarget2D(graphics.GraphicsDevice,1280,360);
            FinalRenderTarget = new RenderTarget2D(graphics.GraphicsDevice, 1280, 720);

            // Loaded here, before any loading step, because Draw needs LoadingSF for the loading
            // screen from the first frame.
            LoadingSF = Content.Load<SpriteFont>(@"Fonts\Little");
            t2dFloppyDisk = Content.Load<Texture2D>(@"Textures\UI\Floppy");
            HumanMouseSight = Content.Load<Texture2D>(@"Textures\Players\MouseHumanPlayerSight");
            ctrlMgr = new CtrlMgr(this);
            base.Initialize();
        }
        /// <summary>
        /// Runs one step per call, so each frame does only part of the work and the loading screen
        /// is redrawn between steps. The order matters: GameManager takes soundManager and
        /// FlashBackgroundFX from earlier steps, and MenuManager takes gameManager.
        /// </summary>
        protected void LoadGame()
        {
            // Loading
            if (LoadingState == 0)
            {
                // Step 0 creates nothing, so the loading screen is drawn at least once before the
                // first manager is built.
                strdots = "";
            }
            else if (LoadingState == 1)
            {
                soundManager = new SoundManager(this, SongContent);
                strdots = "";
            }
            else if (LoadingState == 2)
            {
                FlashBackgroundFX = new FlashEffect(this);
            }
            else if (LoadingState == 3)
            {
                introAnimation = new IntroAnimation(this);
            }
            else if (LoadingState == 4)
            {
                gameManager = new GameManager(this, ctrlMgr, gameState, soundManager, savesAndAchievements, FlashBackgroundFX, spriteBatch);
            }
            else if (LoadingState == 5)
            {
                menuManager = new MenuManager(this, ctrlMgr, gameManager);
            }
            else if (LoadingState == 6)
            {
                // Final step: marks loading as done, releases the pak file and lays out the UI for
                // the virtual 1280×720 size.
                strdots = ".Ready.";
                IsLoaded = true;
                (Content as PakContentManager).ReleasePakFile();
                gameManager.gameUI.InitlializeUI(UIWidth, UIHeight);
            }
            LoadingState++;
        }
        protected override void Update(GameTime gameTime)
        {

            if (!IsLoaded) 
            {
                LoadGame();
            }
            else if (IsLoaded && this.IsActive)
            {
                // The floppy animation updates whenever the window is active, even while the guide
                // overlay is shown.
                savesAndAchievements.floppyDiskAnim.Update();
                // While the guide overlay is visible, input, game logic, menus and music are all
                // paused.
                if (!Guide.IsVisible)
                {
                    // Trial status is read every frame, so if it changes during play, demo mode
                    // follows on the next update.
                    DemoMode = Guide.IsTrialMode;
                    // Input is updated first, before the managers that read ctrlMgr.
                    ctrlMgr.Update();
                    gameManager.Update(gameTime);
                    introAnimation.Update(this, gameTime, savesAndAchievements, ctrlMgr, gameState, soundManager);
                    soundManager.MusicUpdate(gameState, menuManager, gameManager);
                    menuManager.Update(this, gameTime, soundManager, savesAndAchievements, gameState, gameManager, FlashBackgroundFX, graphics);
                    FlashBackgroundFX.Update();
                    soundManager.ResetAllBool();

                    // In Demo mode automatically activate demo mode
                    if (DemoMode)
                    {
                        menuManager.DemoMode = true;
                        gameManager.DemoMode = true;
                    }
                    else
                    {
                        menuManager.DemoMode = false;
                        gameManager.DemoMode = false;
                    }
                }

            }

            base.Update(gameTime);
        }
        protected override void Draw(GameTime gameTime)
        {
            // Loading
            if (!IsLoaded)
            {
                // Draws "Loading" centred in the viewport and strdots 20 pixels below it at half
                // scale, straight to the back buffer.
                graphics.GraphicsDevice.SetRenderTarget(null);
                graphics.GraphicsDevice.Clear(Color.Black);
                spriteBatch.Begin();
                spriteBatch.DrawString(LoadingSF, "Loading", new Vector2(GraphicsDevice.Viewport.Width / 2, GraphicsDevice.Viewport.Height / 2), Color.White,
                    0.0f, new Vector2(LoadingSF.MeasureString("Loading").X / 2, LoadingSF.MeasureString("Loading").Y / 2), 1.0f, SpriteEffects.None, 0);
                spriteBatch.DrawString(LoadingSF, strdots, new Vector2(GraphicsDevice.Viewport.Width / 2, GraphicsDevice.Viewport.Height / 2 + 20), Color.White,
                    0.0f, new Vector2(LoadingSF.MeasureString(strdots).X / 2, LoadingSF.MeasureString(strdots).Y / 2), 0.5f, SpriteEffects.None, 0);
                spriteBatch.End();
            }
            // Fin de Loading
            else if (gameState.State == gameState.Intro) 
            {
                // The intro skips both render targets and is drawn into FinalScreen's rectangle on
                // the back buffer.
                graphics.GraphicsDevice.SetRenderTarget(null);
                graphics.GraphicsDevice.Clear(Color.Black);
                spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend, SamplerState.PointClamp, DepthStencilState.Default, RasterizerState.CullCounterClockwise);
                introAnimation.Draw(spriteBatch, gameState, FinalScreen());
                spriteBatch.End();
            }
            else if (IsLoaded)
            {
                // Set the Target of the draw on our RenderTarget
                graphics.GraphicsDevice.SetRenderTarget(RenderTargetGame);
                graphics.GraphicsDevice.Clear(Color.Black);
                // Point sampling keeps the low-resolution gameplay pixels sharp when they are
                // scaled up later.
                spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend, SamplerState.PointClamp, DepthStencilState.Default, RasterizerState.CullCounterClockwise);
                gameManager.Draw(this, spriteBatch, gameTime);
                spriteBatch.End();

                // Let's change Target
                graphics.GraphicsDevice.SetRenderTarget(FinalRenderTarget);
                // Second pass: combines gameplay, HUD and menus in the fixed 1280×720 UI space.
                graphics.GraphicsDevice.Clear(Color.Black);
                spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend, SamplerState.PointClamp, DepthStencilState.Default, RasterizerState.CullCounterClockwise);

                // The gameplay image and HUD appear only in these four states; in other states
                // only the menus and overlays reach this target.
                if (gameState.State == gameState.In_Game || gameState.State == gameState.Game_Over || gameState.State == gameState.Pause || gameState.State == gameState.End_Game)
                {
                    // Mode 1 takes the top-left 640×360 of the gameplay target and doubles it to
                    // fill 1280×720, offset by ScreenX and ScreenY.
                    if (gameManager.GameMode == 1)
                        spriteBatch.Draw(RenderTargetGame, new Rectangle(gameManager.ScreenX, gameManager.ScreenY, 1280, 720), new Rectangle(0, 0, 640, 360), Color.White);
                    else
                    {
                        // Other modes copy the camera's view box into the 1280×360 band that
                        // starts 180 pixels down.
                        spriteBatch.Draw(RenderTargetGame, SplitScreenBottom(gameManager.backgroundManager.CurrentBackground.Width), gameManager.camera.ViewBox(), Color.White);
                        // A background narrower than 1280 leaves gaps at the sides, which two
                        // black bars cover. Example: a width of 1000 gives 140-pixel bars at x = 0
                        // and x = 1140.
                        if (gameManager.backgroundManager.CurrentBackground.Width < 1280)
                        {
                            spriteBatch.Draw(gameManager.FlashBackgroundFX.t2dBlackPixel, new Rectangle(0, 0, (1280 - gameManager.backgroundManager.CurrentBackground.Width) / 2, 720), Color.Black);
                            spriteBatch.Draw(gameManager.FlashBackgroundFX.t2dBlackPixel, new Rectangle(1280 - (1280 - gameManager.backgroundManager.CurrentBackground.Width) / 2, 0, (1280 - gameManager.backgroundManager.CurrentBackground.Width) / 2, 720), Color.Black);
                        }
                    }
                    gameManager.gameUI.Draw(savesAndAchievements, gameManager, gameTime, ctrlMgr, UIWidth, UIHeight, gameManager.sSecondsTimer);
                }
                // Menus are drawn in every loaded state, on top of the gameplay image when both
                // are shown.
                menuManager.DrawMenus(this, spriteBatch, gameTime, gameState, savesAndAchievements, gameManager, soundManager, graphics, FlashBackgroundFX, UIWidth, UIHeight);
                savesAndAchievements.floppyDiskAnim.Draw(spriteBatch, t2dFloppyDisk, UIWidth, UIHeight);
                // Over every screen, so an award won as a game ends is seen on the result screen too.
                gameManager.gameUI.achievementPopUp.Draw(spriteBatch, gameManager.gameUI.UIZeroPlace[0], UIHeight - gameManager.gameUI.YplaceUI[0]);


                spriteBatch.End();

                // Go Back Target to nil
                graphics.GraphicsDevice.SetRenderTarget(null);
                // Third pass: scales the 1280×720 image onto the window through FinalScreen; the
                // black clear fills any letterbox area.
                graphics.GraphicsDevice.Clear(Color.Black);
                spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend, SamplerState.PointClamp, DepthStencilState.Default, RasterizerState.CullCounterClockwise);
                spriteBatch.Draw(FinalRenderTarget, FinalScreen(), new Rectangle(0, 0, FinalRenderTarget.Width, FinalRenderTarget.Height), Color.White);
                // Scanline effect: a 1-pixel black line at alpha 70 darkens every second row.
                // Because j starts at 1 with bDraw false, the lines fall on rows 2, 4, 6 and so
                // on.
                if (gameManager.EnableInterlace)
                {
                    bool bDraw = false;
                    for (int j = 1; j <= GraphicsDevice.Viewport.Height; j++)
                    {
                        if (bDraw)
                        {
                            spriteBatch.Draw(FlashBackgroundFX.t2dWhitePixel, new Rectangle(0, j, GraphicsDevice.Viewport.Width, 1), new Color(0, 0, 0, 70));
                            bDraw = false;
                        }
                        else
                        {
                            bDraw = true;
                        }
                    }
                }
                spriteBatch.End();
            }
            base.Draw(gameTime);
        }
    }
}
