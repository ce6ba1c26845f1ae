using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace JimmyVsZombies
{
    public partial class GameManager
    {
        #region Declaration

        // Managers handed over by the game
        public GameState gameState;
        public CtrlMgr ctrlMgr;
        public SoundManager soundManager;
        public SavesAndAchievements savesAndAchievements;
        public FlashEffect FlashBackgroundFX;

        // Players (slots 1 and 2 play), HUD, view and scenery
        public Player[] player;
        public GameUI gameUI;
        public Camera camera;
        public BackgroundManager backgroundManager;
        public Random rndGen = new Random();

        // Pools
        public OccludersAndEnemies[] occludersAndEnemies;
        public Explosion[] Explosions;
        public EnemyBullet[] enemyBullets;
        public PowerUp[] powerups;
        public SpawnZone[] spawnZone;
        public Blood[] bloodOnGround;
        public SpeedParticle[] GouttesTombantes;
        public GoutteImpact[] GouttesImpacts;
        public SpeedParticle[] SpeedParticles;
        public ObjectToDefense objToDefense;
        public ExitPoint Exit;
        public GoArrow goArrow;

        // Game settings (set by the menus)
        public int World = 1;
        public int GameMode = 1;
        public int Continues;
        public bool ExtremeDifficulty;
        public bool RushMode;
        public bool GrannyUnleashed;
        public bool DemoMode;
        public bool EnableInterlace;
        public bool DefaultConfig;

        // Waves
        public int waveNbr;
        public int maxWaveNbr;
        public int ZombiesSpawn;
        // Wave 1's target, so wave 0 does not count as already won
        public int ZombiesToKillInWave = 10;
        public int ZombiesKilledInWave;
        public bool IsWaveFinished;
        // Length of the pre-game countdown before wave 1
        public float CountDown = 3f;
        public int LastCountDown = 4;

        // Timers
        public float SecondsTimer = 60f;
        public float SecondsTimerRush;
        public string sSecondsTimer = "0";
        public float Elapsed2;
        public float MilliSecondsElapsed;
        public float ElapsedSeconds;
        public float elapsed;
        public float fGameUpdateDelay;
        // 0: the game logic runs every frame
        public float fGameUpdateInterval = 0f;
        public bool ShowTimer;
        public bool countDownGame;

        // Physics and view. Every applyGravity does Y -= fGravity, so it is negative: 3 px down per update.
        public float fGravity = -3f;
        public int GameHeight = 360;
        public bool MultiPlansGame;
        public int ScreenX;
        public int ScreenY;
        public bool ScreenShaking;
        public int ScreenShakeCounter;

        // Camera checkpoints. LastOffsetShown starts off 0, so a checkpoint at 0 stops the camera at once.
        public bool StopCamera;
        public int OffsetToReach;
        public int MaxOffsetShown;
        public int LastOffsetShown = -1;

        // Level state
        public bool ThereIsAVitalOccluder;
        public int VitalOccluderIndex;
        public bool IsThereAnActiveCar;
        public bool ACarWasExplosed;
        public bool NatIsDefeated;
        public bool BossIsActive;
        public int BossIndex;
        public bool BossStopSpawn;
        public int ActiveEnemiesCounter;
        public int ActiveTombs;

        // HUD blinking
        public int AlphaMoveBloody;
        public int MenuBarAlpha;
        public int iMenuBarSens;

        // Versus results
        public int VersusWinnerPlayer;
        public string sVersusWinnerPlayer = "";
        public int[] PlayerVictories = new int[2];
        public string[] sPlayerVictories = new string[] { "0", "0" };

        // Scratch values
        public int RainX;
        public int RainY;
        public int PowerUpsType;
        public int RandomGen;
        public int carplace;
        public int PlayZombieSound;
        public int TmpNbr;
        public int totalMinesCounter;
        public int totalTurretsCounter;

        // Versus zombie spawn prices for the choices 0 to 9 of SpawnPlayersZombies
        private int[] ZombiesPrices = new int[] { 5, 12, 8, 10, 40, 20, 25, 30, 50, 20 };

        // Enemies (horizontal strips) and their collision maps
        public Texture2D Enemy_Basic_A, Enemy_Basic_B, Enemy_Basic_C, Enemy_Basic_D, Enemy_Basic_E, Enemy_Basic_F, Enemy_Basic_Col, Enemy_Basic_Col_x2;
        public Texture2D Enemy_Crawler_A, Enemy_Crawler_B, Enemy_Crawler_Col;
        public Texture2D Enemy_Bat_A, Enemy_Bat_Spitter_A, Enemy_Bat_Col;
        public Texture2D Enemy_Shield_Cop, Enemy_Shield_Cop2, Enemy_Shield_B, Enemy_Shield_C;
        public Texture2D Enemy_Spitter, Enemy_Strong_A, Enemy_Strong_B, Enemy_Strong_Col;
        public Texture2D Enemy_Tomb, Enemy_Tomb_Col, Enemy_Rolling_Head, Enemy_Rolling_Head_Col;
        public Texture2D Enemy_NatGuitar, Enemy_NatGun, Enemy_Nat_Col, Enemy_NatGuitarRun, Enemy_NatRun_Col;
        public Texture2D RunnerWithHead, RunnerWithoutHead, Vieux2, Vieux3;
        // Objects
        public Texture2D WoodBox, WoodBoxLandMine, WoodBoxTurret, WoodBox_Col, HardBox, FirstAidBox;
        public Texture2D Car_Blue, Car_Red, Car_Col, OldLady;
        // Effects
        public Texture2D t2dExplosion, t2dExplosionLandMine, t2dBloodExplosion;
        public Texture2D t2dBulletExplosionBlue, t2dBulletExplosionGreen, t2dBulletExplosionPink, t2dBulletExplosionYellow, t2dBulletExplosionSlime;
        public Texture2D t2dEnemyBullets, t2dNatBullet, t2dBulletLight, t2dGoutteImpact;

        #endregion

        /// <summary>
        /// Loads everything the game needs now: the pak is released two loading steps later.
        /// </summary>
        public GameManager(JimmyVsZombies game, CtrlMgr ctrlMgr, GameState gameState, SoundManager soundManager, SavesAndAchievements savesAndAchievements, FlashEffect FlashBackgroundFX, SpriteBatch spriteBatch)
        {
            this.ctrlMgr = ctrlMgr;
            this.gameState = gameState;
            this.soundManager = soundManager;
            this.savesAndAchievements = savesAndAchievements;
            this.FlashBackgroundFX = FlashBackgroundFX;
            ContentManager content = game.Content;

            Enemy_Basic_A = content.Load<Texture2D>(@"Textures\Enemies\Enemy_Basic_A");
            Enemy_Basic_B = content.Load<Texture2D>(@"Textures\Enemies\Enemy_Basic_B");
            Enemy_Basic_C = content.Load<Texture2D>(@"Textures\Enemies\Enemy_Basic_C");
            Enemy_Basic_D = content.Load<Texture2D>(@"Textures\Enemies\Enemy_Basic_D");
            Enemy_Basic_E = content.Load<Texture2D>(@"Textures\Enemies\Enemy_Basic_E");
            Enemy_Basic_F = content.Load<Texture2D>(@"Textures\Enemies\Enemy_Basic_F");
            Enemy_Basic_Col = content.Load<Texture2D>(@"Textures\Enemies\Enemy_Basic_Col");
            Enemy_Basic_Col_x2 = content.Load<Texture2D>(@"Textures\Enemies\Enemy_Basic_Col_x2");
            Enemy_Crawler_A = content.Load<Texture2D>(@"Textures\Enemies\Enemy_Crawler_A");
            Enemy_Crawler_B = content.Load<Texture2D>(@"Textures\Enemies\Enemy_Crawler_B");
            Enemy_Crawler_Col = content.Load<Texture2D>(@"Textures\Enemies\Enemy_Crawler_Col");
            Enemy_Bat_A = content.Load<Texture2D>(@"Textures\Enemies\Enemy_Bat_A");
            Enemy_Bat_Spitter_A = content.Load<Texture2D>(@"Textures\Enemies\Enemy_Bat_Spitter_A");
            Enemy_Bat_Col = content.Load<Texture2D>(@"Textures\Enemies\Enemy_Bat_Col");
            Enemy_Shield_Cop = content.Load<Texture2D>(@"Textures\Enemies\Enemy_Shield_Cop");
            Enemy_Shield_Cop2 = content.Load<Texture2D>(@"Textures\Enemies\Enemy_Shield_Cop2");
            Enemy_Shield_B = content.Load<Texture2D>(@"Textures\Enemies\Enemy_Shield_B");
            Enemy_Shield_C = content.Load<Texture2D>(@"Textures\Enemies\Enemy_Shield_C");
            Enemy_Spitter = content.Load<Texture2D>(@"Textures\Enemies\Enemy_Spitter");
            Enemy_Strong_A = content.Load<Texture2D>(@"Textures\Enemies\Enemy_Strong_A");
            Enemy_Strong_B = content.Load<Texture2D>(@"Textures\Enemies\Enemy_Strong_B");
            Enemy_Strong_Col = content.Load<Texture2D>(@"Textures\Enemies\Enemy_Strong_Col");
            Enemy_Tomb = content.Load<Texture2D>(@"Textures\Enemies\Enemy_Tomb");
            Enemy_Tomb_Col = content.Load<Texture2D>(@"Textures\Enemies\Enemy_Tomb_Col");
            Enemy_Rolling_Head = content.Load<Texture2D>(@"Textures\Enemies\Enemy_Rolling_Head");
            Enemy_Rolling_Head_Col = content.Load<Texture2D>(@"Textures\Enemies\Enemy_Rolling_Head_Col");
            Enemy_NatGuitar = content.Load<Texture2D>(@"Textures\Enemies\Enemy_NatGuitar");
            Enemy_NatGun = content.Load<Texture2D>(@"Textures\Enemies\Enemy_NatGun");
            Enemy_Nat_Col = content.Load<Texture2D>(@"Textures\Enemies\Enemy_Nat_Col");
            Enemy_NatGuitarRun = content.Load<Texture2D>(@"Textures\Enemies\Enemy_NatGuitarRun");
            Enemy_NatRun_Col = content.Load<Texture2D>(@"Textures\Enemies\Enemy_NatRun_Col");
            RunnerWithHead = content.Load<Texture2D>(@"Textures\Enemies\RunnerWithHead");
            RunnerWithoutHead = content.Load<Texture2D>(@"Textures\Enemies\RunnerWithoutHead");
            Vieux2 = content.Load<Texture2D>(@"DLC1\Textures\Enemies\Vieux2");
            Vieux3 = content.Load<Texture2D>(@"DLC1\Textures\Enemies\Vieux3");

            WoodBox = content.Load<Texture2D>(@"Textures\Objects\WoodBox");
            WoodBoxLandMine = content.Load<Texture2D>(@"Textures\Objects\WoodBoxLandMine");
            WoodBoxTurret = content.Load<Texture2D>(@"Textures\Objects\WoodBoxTurret");
            WoodBox_Col = content.Load<Texture2D>(@"Textures\Objects\WoodBox_Col");
            HardBox = content.Load<Texture2D>(@"Textures\Objects\HardBox");
            FirstAidBox = content.Load<Texture2D>(@"Textures\Objects\FirstAidBox");
            Car_Blue = content.Load<Texture2D>(@"Textures\Objects\Car_Blue");
            Car_Red = content.Load<Texture2D>(@"Textures\Objects\Car_Red");
            Car_Col = content.Load<Texture2D>(@"Textures\Objects\Car_Col");
            OldLady = content.Load<Texture2D>(@"Textures\Objects\OldLady");

            t2dExplosion = content.Load<Texture2D>(@"Textures\Effects\Explosion");
            t2dExplosionLandMine = content.Load<Texture2D>(@"Textures\Effects\ExplosionLandMine");
            t2dBloodExplosion = content.Load<Texture2D>(@"Textures\Effects\BloodExplosion");
            t2dBulletExplosionBlue = content.Load<Texture2D>(@"Textures\Effects\BulletExplosionBlue");
            t2dBulletExplosionGreen = content.Load<Texture2D>(@"Textures\Effects\BulletExplosionGreen");
            t2dBulletExplosionPink = content.Load<Texture2D>(@"Textures\Effects\BulletExplosionPink");
            t2dBulletExplosionYellow = content.Load<Texture2D>(@"Textures\Effects\BulletExplosionYellow");
            t2dBulletExplosionSlime = content.Load<Texture2D>(@"Textures\Effects\BulletExplosionSlime");
            t2dEnemyBullets = content.Load<Texture2D>(@"Textures\Enemies\EnemyBullets");
            t2dNatBullet = content.Load<Texture2D>(@"Textures\Enemies\NatBullet");
            t2dBulletLight = content.Load<Texture2D>(@"Textures\Effects\BulletLight");
            t2dGoutteImpact = content.Load<Texture2D>(@"Textures\Effects\GoutteImpact");

            // Textures and fonts of the objects built below
            Texture2D t2dGoutte = content.Load<Texture2D>(@"Textures\Effects\Goutte");
            Texture2D t2dSpeedParticle = content.Load<Texture2D>(@"Textures\Effects\SpeedParticle");
            Texture2D t2dArrowDown = content.Load<Texture2D>(@"Textures\UI\ArrowDown");
            Texture2D t2dGoArrow = content.Load<Texture2D>(@"Textures\UI\GoArrow");
            Texture2D t2dLifeBar = content.Load<Texture2D>(@"Textures\UI\LifeBar");
            Texture2D t2dLifeMeter = content.Load<Texture2D>(@"Textures\UI\LifeMeter");
            SpriteFont sfBlue = content.Load<SpriteFont>("Fonts/LittleBlue");
            SpriteFont sfBlack = content.Load<SpriteFont>(@"Fonts\Little");
            SpriteFont sfWhite = content.Load<SpriteFont>("Fonts/LittleWhite");
            SpriteFont sfBigWhite = content.Load<SpriteFont>("Fonts/BigWhite");

            // The story view; the menus switch to setSingle/setDouble before each game.
            camera = new Camera(640, GameHeight);
            backgroundManager = new BackgroundManager(game);

            occludersAndEnemies = new OccludersAndEnemies[MaxOccludersAndEnemies];
            // Explosions are searched with the same index range as the enemies.
            Explosions = new Explosion[MaxOccludersAndEnemies];
            for (int i = 0; i < MaxOccludersAndEnemies; i++)
            {
                occludersAndEnemies[i] = new OccludersAndEnemies(game);
                Explosions[i] = new Explosion();
            }
            enemyBullets = new EnemyBullet[iMaxEnemyBullets];
            for (int i = 0; i < iMaxEnemyBullets; i++)
            {
                enemyBullets[i] = new EnemyBullet();
            }
            powerups = new PowerUp[iMaxPowerups];
            for (int i = 0; i < iMaxPowerups; i++)
            {
                powerups[i] = new PowerUp(game);
            }
            // [0] left, [1] right
            spawnZone = new SpawnZone[2];
            spawnZone[0] = new SpawnZone(game);
            spawnZone[1] = new SpawnZone(game);
            bloodOnGround = new Blood[40];
            for (int i = 0; i < bloodOnGround.Length; i++)
            {
                bloodOnGround[i] = new Blood(game);
            }
            GouttesTombantes = new SpeedParticle[MaxGouttes];
            GouttesImpacts = new GoutteImpact[MaxGouttes];
            for (int i = 0; i < MaxGouttes; i++)
            {
                GouttesTombantes[i] = new SpeedParticle(t2dGoutte);
                GouttesImpacts[i] = new GoutteImpact();
            }
            SpeedParticles = new SpeedParticle[MaxSpeedParticles];
            for (int i = 0; i < MaxSpeedParticles; i++)
            {
                SpeedParticles[i] = new SpeedParticle(t2dSpeedParticle);
            }
            Exit = new ExitPoint(t2dArrowDown);
            goArrow = new GoArrow(t2dGoArrow, sfBigWhite);
            objToDefense = new ObjectToDefense(t2dLifeBar, t2dLifeMeter, t2dArrowDown, sfBlue, sfBlack, sfWhite);

            // Slot 0 is never played; the menus read every slot.
            player = new Player[3];
            for (int i = 0; i < player.Length; i++)
            {
                player[i] = new Player(game);
            }
            gameUI = new GameUI(game, spriteBatch);
        }

        /// <summary>
        /// Full reset, for a new game and on the way back to the menu; the settings chosen in the
        /// menus are kept.
        /// </summary>
        public void DeactivateAll()
        {
            DeactivateAllToNext();
            DeactivateRain();
            DeactivateSpeedEffect();
            backgroundManager.ResetAll();
        }

        /// <summary>
        /// Clears the level for the next world: pools, zones, signs, and the wave, camera and boss
        /// state. The players, the settings and the rush time are kept.
        /// </summary>
        public void DeactivateAllToNext()
        {
            for (int i = 0; i < MaxOccludersAndEnemies; i++)
            {
                occludersAndEnemies[i].Reset(this);
                Explosions[i].Reset();
            }
            for (int i = 0; i < iMaxEnemyBullets; i++)
            {
                enemyBullets[i].Reset();
            }
            for (int i = 0; i < iMaxPowerups; i++)
            {
                powerups[i].Reset();
            }
            for (int i = 0; i < bloodOnGround.Length; i++)
            {
                bloodOnGround[i].Reset();
            }
            spawnZone[0].Reset();
            spawnZone[1].Reset();
            Exit.Reset();
            goArrow.Reset();
            objToDefense.Reset();

            waveNbr = 0;
            ZombiesSpawn = 0;
            ZombiesKilledInWave = 0;
            ZombiesToKillInWave = 10;
            IsWaveFinished = false;
            CountDown = 3f;
            LastCountDown = 4;
            // World 4's countdown: 20 s for each of its three road speeds
            SecondsTimer = 60f;

            StopCamera = false;
            OffsetToReach = 0;
            MaxOffsetShown = 0;
            LastOffsetShown = -1;

            ThereIsAVitalOccluder = false;
            VitalOccluderIndex = 0;
            IsThereAnActiveCar = false;
            ACarWasExplosed = false;
            NatIsDefeated = false;
            BossIsActive = false;
            BossIndex = 0;
            BossStopSpawn = false;
            ScreenShaking = false;
            ScreenShakeCounter = 0;
            ScreenX = 0;
            ScreenY = 0;
        }

        /// <summary>
        /// Start places: side by side on the left in story mode, a quarter of the view in from each
        /// side in versus. Gravity brings them down to the ground.
        /// </summary>
        public void ResetPlayersPlaces()
        {
            if (GameMode == 2)
            {
                player[1].X = camera.Width / 4;
                player[2].X = camera.Width * 3 / 4;
            }
            else
            {
                player[1].X = 100;
                player[2].X = 150;
            }
            player[1].Y = 100;
            player[2].Y = 100;
        }

        /// <summary>
        /// The exit was reached: the next stage is unlocked (StageIsUnlocked is indexed by world,
        /// 1 to 7; later worlds have no lock) and the game goes on there. The save comes with the
        /// end of the game.
        /// </summary>
        public void NextWorld(int WorldNbr)
        {
            if (WorldNbr < savesAndAchievements.StageIsUnlocked.Length)
            {
                savesAndAchievements.StageIsUnlocked[WorldNbr] = true;
            }
            StartNewGame(WorldNbr, true);
        }

        /// <summary>
        /// Enemy iEnemy shoots at (X, Y) from a free slot; with every slot in flight the shot is
        /// dropped.
        /// </summary>
        public void FireEnemyBullet(int iEnemy, int X, int Y)
        {
            for (int i = 0; i < iMaxEnemyBullets; i++)
            {
                if (!enemyBullets[i].IsActive)
                {
                    enemyBullets[i].Fire((int)occludersAndEnemies[iEnemy].X, (int)occludersAndEnemies[iEnemy].Y, X, Y, occludersAndEnemies[iEnemy].BulletsType);
                    soundManager.PlaySound(soundManager.EnemyLazerSound);
                    break;
                }
            }
        }

        /// <summary>
        /// Ends enemy bullet i with a slime splash. The hit checks may call this more than once
        /// for one bullet, so only a flying bullet splashes.
        /// </summary>
        public void RemoveEnemyBullet(int i, int bulletSens)
        {
            if (enemyBullets[i].IsActive)
            {
                enemyBullets[i].Reset();
                ActivateSlimeExplosion(enemyBullets[i].X, enemyBullets[i].Y, bulletSens);
            }
        }

        /// <summary>
        /// Moves the enemy bullets, drops those leaving the view or the screen, and checks the
        /// others for hits (the ground is one of them).
        /// </summary>
        public void UpdateEnemyBullets(GameTime gameTime)
        {
            for (int i = 0; i < iMaxEnemyBullets; i++)
            {
                if (enemyBullets[i].IsActive)
                {
                    enemyBullets[i].Update();
                    // A bullet fired from outside the view may still fly into it.
                    if ((enemyBullets[i].X < camera.X && enemyBullets[i].speedX < 0) || (enemyBullets[i].X > camera.X + camera.Width && enemyBullets[i].speedX > 0)
                        || (enemyBullets[i].Y < 0 && enemyBullets[i].speedY < 0) || enemyBullets[i].Y > GameHeight)
                    {
                        enemyBullets[i].Reset();
                    }
                    else
                    {
                        CheckEnemyBulletsHits(i);
                    }
                }
            }
        }

        /// <summary>
        /// Versus: zombie energy each spawn choice costs (same in every world). Choices: 0 basic,
        /// 1 three basics, 2 crawler, 3 bat, 4 tomb, 5 five basics, 6 shield, 7 spitting bat,
        /// 8 strong, 9 spitter. Energy refills at about 5 a second, up to 100.
        /// </summary>
        public int[] EnergyPrice(int World)
        {
            return ZombiesPrices;
        }
    }
}
