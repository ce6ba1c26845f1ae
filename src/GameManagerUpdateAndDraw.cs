/*
 * Runs the per-frame game logic and rendering for the game manager. Update counts elapsed time
 * every frame but does a logic step only once fGameUpdateDelay passes fGameUpdateInterval. While
 * in game, that step syncs mouse control with the players, grants kill and gold achievements, and
 * advances the timers. It then updates spawn zones, powerups, bullets, the shared occluder/enemy
 * pool with its explosions, blood, players, the level objects, the cameras and the particles, in
 * that order. After that it runs the arcade world script through ArcadeGameWorlds and finishes
 * with the end-game and screen effects. Draw paints the back background first, then world objects
 * in either a fixed layer order or a row-by-row depth sort, then the front background and the
 * overlays.
 */
#region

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
    public partial class GameManager
    {
        #region Declaration

        /// <summary>
        /// Size of the powerup pool walked by both Update and Draw; the powerups array must hold at
        /// least this many entries.
        /// </summary>
        private static int iMaxPowerups = 2;

        /// <summary>
        /// Count of raindrop slots; GouttesImpacts and GouttesTombantes are indexed in step with
        /// each other, so both arrays need at least this length.
        /// </summary>
        private static int MaxGouttes = 100;
        /// <summary>
        /// Number of enemy bullet slots scanned by both draw paths; enemyBullets must be at least
        /// this long.
        /// </summary>
        public static int iMaxEnemyBullets = 12;

        /// <summary>
        /// Number of speed-effect particle slots updated and drawn each step.
        /// </summary>
        private static int MaxSpeedParticles = 32;

        /// <summary>
        /// Shared bound for the occludersAndEnemies pool and the Explosions pool, which Update and
        /// Draw index with the same i, so both arrays need at least this many entries.
        /// </summary>
        public static int MaxOccludersAndEnemies = 180;
        #endregion


        /// <summary>
        /// Spawns enemies on each call from the flags of the two spawn zones: zone 0 spawns at its
        /// X heading 1, and zone 1 at its X heading -1. Enemy types are added as SecondsTimer
        /// rises: bats above 20 s, crawlers above 40, strong zombies above 60, shield zombies above
        /// 80, spitters above 100 and bat spitters above 120. Each threshold is a strict &gt;, so
        /// at exactly 20.0 s no bats spawn yet.
        /// </summary>
        public void World99Script(float WorldScriptElapsedTime)
        {
            stopCameraCondition();
            // A fast-spawning zone adds one basic zombie on its own side per call.
            if (spawnZone[0].IsSpawningFast)
            {
                GenerateBasicZombies(spawnZone[0].X, 0, 1);
            }
            if (spawnZone[1].IsSpawningFast)
            {
                GenerateBasicZombies(spawnZone[1].X, 0, -1);
            }
            // A very slow tick on zone 0 also spawns zombies behind the camera; zone 1 does the
            // same in front of the camera.
            if (spawnZone[0].IsSpawningVerySlow)
            {
                GenerateZombiesInRearOfCamera();
                GenerateBasicZombies(spawnZone[0].X, 0, 1);
            }
            if (spawnZone[1].IsSpawningVerySlow)
            {
                GenerateZombiesInFrontOfCamera();
                GenerateBasicZombies(spawnZone[1].X, 0, -1);

            }
            // A second check on zone 0's very slow flag places a pair of shield zombies.
            // rndGen.Next(2) returns 0 or 1, so either side is picked about half the time, and the
            // pair can appear at zone 1 even though the trigger came from zone 0.
            if (spawnZone[0].IsSpawningVerySlow)
            {
                if (rndGen.Next(2) == 1)
                {
                    GenerateShieldZombiesX2(spawnZone[0].X, 0, 1);
                }
                else
                {
                    GenerateShieldZombiesX2(spawnZone[1].X, 0, -1);
                }
            }
            if (SecondsTimer > 20)
            {
                if (spawnZone[0].IsSpawningSlow)
                {
                    // Bats take a random X in 0..639 rather than the zone's X; only their heading
                    // depends on which zone fired.
                    GenerateBat((rndGen.Next(640)), 0, 1);
                }
                if (spawnZone[1].IsSpawningSlow)
                {
                    GenerateBat((rndGen.Next(640)), 0, -1);
                }
            }
            if (SecondsTimer > 40)
            {
                if (spawnZone[0].IsSpawningSlow)
                {
                    GenerateCrawlerZombies(spawnZone[0].X, 0, 1);
                }
                if (spawnZone[1].IsSpawningSlow)
                {
                    GenerateCrawlerZombies(spawnZone[1].X, 0, -1);
                }
            }
            if (SecondsTimer > 60)
            {
                if (spawnZone[0].IsSpawningVerySlow)
                {
                    GenerateStrongZombies(spawnZone[0].X, 0, 1);
                }
                if (spawnZone[1].IsSpawningVerySlow)
                {
                    GenerateStrongZombies(spawnZone[1].X, 0, -1);
                }
            }
            if (SecondsTimer > 80)
            {
                if (spawnZone[0].IsSpawningVerySlow)
                {
                    GenerateShieldZombies(spawnZone[0].X, 0, 1);
                }
                if (spawnZone[1].IsSpawningVerySlow)
                {
                    GenerateShieldZombies(spawnZone[1].X, 0, -1);
                }
            }
            if (SecondsTimer > 100)
            {
                if (spawnZone[0].IsSpawningVerySlow)
                {
                    GenerateZombie_Spitter(spawnZone[0].X, 0, 1);
                }
                if (spawnZone[1].IsSpawningVerySlow)
                {
                    GenerateZombie_Spitter(spawnZone[1].X, 0, -1);
                }
            }
            if (SecondsTimer > 120)
            {
                if (spawnZone[0].IsSpawningVerySlow)
                {
                    // Bat spitters also use a random X in 0..639, like the plain bats.
                    GenerateBat_Spitter((rndGen.Next(640)), 0, 1);
                }
                if (spawnZone[1].IsSpawningVerySlow)
                {
                    GenerateBat_Spitter((rndGen.Next(640)), 0, -1);
                }
            }

        }
        /// <summary>
        /// Picks the timeline script from World. Any value other than 1 to 9 or 99 falls through
        /// every branch, so no script runs and nothing spawns.
        /// </summary>
        public void ArcadeGameWorlds(float WorldScriptElapsedTime)
        {

            if (World == 1)
            {
                World1Script(WorldScriptElapsedTime);
            }
            else if (World == 2)
            {
                World2Script(WorldScriptElapsedTime);
            }
            else if (World == 3)
            {
                World3Script(WorldScriptElapsedTime);
            }
            else if (World == 4)
            {
                World4Script(WorldScriptElapsedTime);
            }
            else if (World == 5)
            {
                World5Script(WorldScriptElapsedTime);
            }
            else if (World == 6)
            {
                World6Script(WorldScriptElapsedTime);
            }
            else if (World == 7)
            {
                World7Script(WorldScriptElapsedTime);
            }
            else if (World == 8)
            {
                World8Script(WorldScriptElapsedTime);
            }
            else if (World == 9)
            {
                World9Script(WorldScriptElapsedTime);
            }
            else if (World == 99)
            {
                World99Script(WorldScriptElapsedTime);
            }
        }

        /// <summary>
        /// Runs once per frame. Vibration and the delay counter advance every frame, but everything
        /// else waits for the throttled step.
        /// </summary>
        public void Update(GameTime gameTime)
        {

            // elapsed holds this frame's length in seconds; the timers inside the throttled block
            // use it rather than the accumulated delay.
            elapsed = (float)gameTime.ElapsedGameTime.TotalSeconds;
            MilliSecondsElapsed = gameTime.ElapsedGameTime.Milliseconds;
            PlayerControllerVibration();
            // With an interval of 0.02 s and 0.016 s frames, the first frame leaves the delay at
            // 0.016, so no step runs. The second frame raises it to 0.032, so the step runs and
            // the delay resets to 0.
            fGameUpdateDelay += elapsed;
            if (fGameUpdateDelay > fGameUpdateInterval)
            {
                // The UI updates in every throttled step whatever the game state, so menus and
                // popups keep working outside In_Game.
                gameUI.Update(this, gameTime);
                if (gameState.State == gameState.In_Game)
                {
                    // Only players 1 and 2 are checked; slot 0 of the player array is never used
                    // by this loop.
                    for (int j = 1; j < 3; j++)
                    {
                        if (GameMode == 1)
                        {
                            // Only an active player whose gamePad equals 5 takes mouse control.
                            if (player[j].IsActive && player[j].gamePad == 5)
                            {
                                // The mouse mode is written only when it differs from the wanted
                                // value.
                                if (ctrlMgr.MouseMode != CtrlMgr.Human)
                                {
                                    ctrlMgr.MouseMode = CtrlMgr.Human;
                                }
                                ctrlMgr.MouseCoeff = 1;
                                // X is made relative to the camera. This differs from the
                                // versus-mode branch below, which uses world space.
                                ctrlMgr.MousePlayerCoordX = (int)player[j].X - camera.X;
                                ctrlMgr.MousePlayerCoordY = (int)player[j].Y;

                            }
                        }
                        else
                        {
                            // In versus mode, the mouse behaviour depends on whether the mouse
                            // player is currently a zombie.
                            if (GameMode == 2)
                            {
                                if (player[j].IsActive && player[j].gamePad == 5)
                                {
                                    if (player[j].isZombie)
                                    {
                                        if (ctrlMgr.MouseMode != CtrlMgr.Zombie)
                                        {
                                            ctrlMgr.MouseMode = CtrlMgr.Zombie;
                                        }
                                        // The mouse coefficient is 1 when DefaultBackBufferWidth
                                        // is 1280 or more, otherwise 2.
                                        if (GraphicsDeviceManager.DefaultBackBufferWidth >= 1280)
                                        {
                                            ctrlMgr.MouseCoeff = 1;
                                        }
                                        else
                                        {
                                            ctrlMgr.MouseCoeff = 2;
                                        }

                                        // A zombie player is moved straight to the last mouse
                                        // position on every step, so its position follows the
                                        // cursor rather than movement input.
                                        player[j].X = ctrlMgr.MouseLastX;
                                        player[j].Y = ctrlMgr.MouseLastY;

                                    }
                                    else
                                    {
                                        if (ctrlMgr.MouseMode != CtrlMgr.Human)
                                        {
                                            ctrlMgr.MouseMode = CtrlMgr.Human;
                                        }
                                        if (GraphicsDeviceManager.DefaultBackBufferWidth >= 1280)
                                        {
                                            ctrlMgr.MouseCoeff = 1;
                                        }
                                        else
                                        {
                                            ctrlMgr.MouseCoeff = 2;
                                        }
                                        ctrlMgr.MousePlayerCoordX = (int)player[j].X;
                                        // A human player in versus mode reports Y shifted down by
                                        // 180.
                                        ctrlMgr.MousePlayerCoordY = 180 + (int)player[j].Y;
                                    }

                                }
                            }
                        }
                    }
                    // Each achievement is flagged before its popup is activated, so every popup
                    // fires only once. The 10000-kill check sits inside the 5000-kill branch,
                    // which is safe because any count of 10000 or more also passes 5000.
                    if (savesAndAchievements.TotalZombiesKilled >= 5000)
                    {
                        if (savesAndAchievements.Achievements[5] == false)
                        {
                            savesAndAchievements.Achievements[5] = true;
                            gameUI.achievementPopUp.Activate(savesAndAchievements.AchievementTitle[5]);
                        }
                        if (savesAndAchievements.TotalZombiesKilled >= 10000)
                        {
                            if (savesAndAchievements.Achievements[6] == false)
                            {
                                savesAndAchievements.Achievements[6] = true;
                                gameUI.achievementPopUp.Activate(savesAndAchievements.AchievementTitle[6]);
                            }
                        }
                    }
                    if (savesAndAchievements.Gold >= 1000000)
                    {
                        if (savesAndAchievements.Achievements[10] == false)
                        {
                            savesAndAchievements.Achievements[10] = true;
                            gameUI.achievementPopUp.Activate(savesAndAchievements.AchievementTitle[10]);
                        }
                    }
                    // Runs before the ambient zombie sound check near the end of the step, which
                    // reads ActiveEnemiesCounter.
                    setActiveEnemiesCount();
                    // TimeSpan.Milliseconds is only the 0 to 999 component, so a frame of 16 ms
                    // gives 0.016, while a frame of 1.2 s would give only 0.2.
                    ElapsedSeconds = gameTime.ElapsedGameTime.Milliseconds / 1000f;
                    // In countdown mode the timer can go slightly negative for one step and is
                    // clamped to 0 on the next one. For example, 0.01 s left minus 0.016 gives
                    // -0.006, and the following step sets it to 0.
                    if (countDownGame)
                    {
                        if (SecondsTimer > 0)
                        {
                            SecondsTimer -= elapsed;
                        }
                        else
                        {
                            SecondsTimer = 0;
                        }
                    }
                    else
                    {
                        // Otherwise SecondsTimer counts up, which is what the World99Script
                        // thresholds compare against.
                        SecondsTimer += elapsed;
                    }
                    if (RushMode)
                    {
                        SecondsTimerRush += elapsed;
                    }

                    // The display string truncates the timer, so 12.9 s shows as "12".
                    sSecondsTimer = (int)SecondsTimer + "";

                    // Bounces the menu bar alpha in steps of 10. Starting from a multiple of ten,
                    // it climbs to 260, turns at 260 because that is at least 255, then falls back
                    // to 20 and turns again.
                    if (MenuBarAlpha <= 20)
                    {
                        iMenuBarSens = 10;
                    }
                    else if (MenuBarAlpha >= 255)
                    {
                        iMenuBarSens = -10;
                    }
                    MenuBarAlpha += iMenuBarSens;
                    // The spawn zones are updated here, earlier in the step than the world script,
                    // so the script reads the flags from this step.
                    spawnZone[0].Update(gameTime, PlayerCounter, ExtremeDifficulty);
                    spawnZone[1].Update(gameTime, PlayerCounter, ExtremeDifficulty);
                    for (int i = 0; i < iMaxPowerups; i++)
                    {
                        powerups[i].Update(gameTime, backgroundManager.CurrentBackground.IsScrolling);
                    }

                    //List of enemy bullets
                    UpdateEnemyBullets(gameTime);
                    #region For Occlusion Culling (List of all occluders and enemies
                    //List of all occluders and enemies
                    for (int i = 0; i < MaxOccludersAndEnemies; i++)
                    {
                        // The IsActive test covers only the objective hit check and gravity; the
                        // target-based Update further down runs for every slot, active or not.
                        if (occludersAndEnemies[i].IsActive)
                        {

                            EnemtHitsObjectToDefense(i);
                            // Breaking out of the loop once the objective's life reaches 0 skips
                            // every later slot for this step, including its enemy update and its
                            // explosion.
                            if (objToDefense.Life <= 0)
                            {
                                break;
                            }

                            // Gravity is applied only while the background is not scrolling.
                            if (!backgroundManager.CurrentBackground.IsScrolling)
                            {
                                //Gravity on occluders and enemies
                                occludersAndEnemies[i].applyGravity(fGravity, isOccluderOrEnemyOnFloor(i), soundManager, camera, camera, GameMode, backgroundManager.CurrentBackground.IsScrolling);
                            }

                            if (!occludersAndEnemies[i].IsOccluder && !occludersAndEnemies[i].IsOnFloor && !backgroundManager.CurrentBackground.IsScrolling)
                            {
                                // An airborne enemy scaled below 1 has gravity applied in a loop
                                // until IsOnFloor is set, which drops it to the floor within a
                                // single step. The loop ends only when applyGravity eventually
                                // reports the enemy on the floor.
                                if (occludersAndEnemies[i].fScale < 1)
                                {
                                    while (!occludersAndEnemies[i].IsOnFloor)
                                    {
                                        occludersAndEnemies[i].applyGravity(fGravity, isOccluderOrEnemyOnFloor(i), soundManager, camera, camera, GameMode, backgroundManager.CurrentBackground.IsScrolling);

                                    }
                                }

                            }
                        }

                        // The target chosen for each slot follows a fixed priority: the active
                        // objective, then a vital occluder, then player 1, then player 2. If none
                        // of these qualifies, the slot is not updated and does not fire.
                        if (objToDefense.IsActive)
                        {

                            // Arcade mode bounds enemies by the camera's X and Width; other modes
                            // pass 0 and the full background width instead.
                            if (GameMode == 1)
                            {
                                occludersAndEnemies[i].Update(gameTime, soundManager, (int)objToDefense.X, (int)objToDefense.Y, this, backgroundManager.CurrentBackground.IsScrolling, camera.X, camera.Width, backgroundManager.CurrentBackground.speed);
                            }
                            else
                            {
                                occludersAndEnemies[i].Update(gameTime, soundManager, (int)objToDefense.X, (int)objToDefense.Y, this, backgroundManager.CurrentBackground.IsScrolling, 0, backgroundManager.CurrentBackground.Width, backgroundManager.CurrentBackground.speed);
                            }

                            EnmiesFiring(i, (int)objToDefense.X, (int)objToDefense.Y);

                        }
                        else if (ThereIsAVitalOccluder)
                        {
                            if (GameMode == 1)
                            {
                                // The aim point is the vital occluder's horizontal centre, raised
                                // by its collision height minus 4. For example, X 100, FrameWidth
                                // 64, Y 400 and box height 50 give the point (132, 354).
                                occludersAndEnemies[i].Update(gameTime, soundManager, (int)occludersAndEnemies[VitalOccluderIndex].X + occludersAndEnemies[VitalOccluderIndex].FrameWidth / 2, (int)occludersAndEnemies[VitalOccluderIndex].Y - occludersAndEnemies[VitalOccluderIndex].CollisionBox().Height + 4, this, backgroundManager.CurrentBackground.IsScrolling, camera.X, camera.Width, backgroundManager.CurrentBackground.speed);
                            }
                            else
                            {
                                occludersAndEnemies[i].Update(gameTime, soundManager, (int)occludersAndEnemies[VitalOccluderIndex].X + occludersAndEnemies[VitalOccluderIndex].FrameWidth / 2, (int)occludersAndEnemies[VitalOccluderIndex].Y - occludersAndEnemies[VitalOccluderIndex].CollisionBox().Height + 4, this, backgroundManager.CurrentBackground.IsScrolling, 0, backgroundManager.CurrentBackground.Width, backgroundManager.CurrentBackground.speed);

                            }
                            EnmiesFiring(i, (int)occludersAndEnemies[VitalOccluderIndex].X + occludersAndEnemies[VitalOccluderIndex].FrameWidth / 2, (int)occludersAndEnemies[VitalOccluderIndex].Y - occludersAndEnemies[VitalOccluderIndex].CollisionBox().Height + 4);

                        }
                        else if (player[1].IsActive && !player[1].IsDead && !player[1].isZombie)
                        {
                            occludersAndEnemies[i].Update(gameTime, soundManager, (int)player[1].X, (int)player[1].Y, this, backgroundManager.CurrentBackground.IsScrolling, camera.X, camera.Width, backgroundManager.CurrentBackground.speed);
                            EnmiesFiring(i, (int)player[1].X, (int)player[1].Y);
                        }
                        else if (player[2].IsActive && !player[2].IsDead && !player[2].isZombie)
                        {
                            occludersAndEnemies[i].Update(gameTime, soundManager, (int)player[2].X, (int)player[2].Y, this, backgroundManager.CurrentBackground.IsScrolling, camera.X, camera.Width, backgroundManager.CurrentBackground.speed);
                            EnmiesFiring(i, (int)player[2].X, (int)player[2].Y);
                        }
                        //Manage explosions
                        if (Explosions[i].IsActive)
                        {
                            // Explosions share the pool index i, so they are skipped for this step
                            // whenever the objective break above fires early.
                            Explosions[i].Update(gameTime, backgroundManager.CurrentBackground.IsScrolling);
                            Explosions[i].applyGravity(fGravity);
                        }


                    }
                    #endregion
                    for (int i = 0; i < bloodOnGround.Length; i++)
                    {
                        // Blood stains receive the scroll state and speed, presumably so they move
                        // with a scrolling background.
                        if (bloodOnGround[i].isActive == true)
                        {
                            bloodOnGround[i].Update(backgroundManager.CurrentBackground.IsScrolling, backgroundManager.CurrentBackground.speed);
                        }
                    }
                    #region Update players
                    //Update players
                    for (int i = 1; i < player.Length; i++)
                    {
                        if (i != 0)
                        {
                            // Movement and action input are applied before gravity and collision,
                            // so the floor checks see this step's input.
                            if (player[i].IsActive)
                            {
                                //Update player's movements
                                CheckMovement(ctrlMgr.keystate, i);
                                //Update player's actions
                                CheckKeysAndButtons(ctrlMgr.keystate, i, elapsed);

                            }
                        }

                        if (player[i].IsActive && !player[i].isZombie)
                        {

                            // Gravity is skipped when ScrollingType is 2, and also for players in
                            // a car or chair.
                            if (backgroundManager.CurrentBackground.ScrollingType != 2)
                            {
                                if (!player[i].IsCar && !player[i].IsChair)
                                {
                                    player[i].applyGravity(fGravity, isPlayerOnFloor(i));
                                }

                            }
                            isPlayerTouchingOccluder(i);

                            // The turret and landMine arrays are walked in lockstep up to
                            // TurretsAndMines, so both must hold at least that many entries.
                            for (int j = 0; j < player[i].TurretsAndMines; j++)
                            {
                                player[i].turret[j].applyGravity(fGravity, isTurretOnFloor(i, j));
                                player[i].landMine[j].applyGravity(fGravity, isLandmineOnFloor(i, j));
                            }
                        }
                        if (player[i].isZombie)
                        {
                            player[i].UpdateZombieEnergy(ActiveTombs);
                            // A zombie player is marked NoSpawn when its box overlaps the other
                            // human player's no-spawn box, the active objective's, or the vital
                            // occluder's. Player 1 is checked against player 2, and player 2
                            // against player 1.
                            if ((UserUtilities.Intersects(player[i].CollisionBox(), player[2].NoSpawnBox()) && i == 1) || (UserUtilities.Intersects(player[i].CollisionBox(), player[1].NoSpawnBox()) && i == 2) || (objToDefense.IsActive && UserUtilities.Intersects(player[i].CollisionBox(), objToDefense.NoSpawnBox())) || (ThereIsAVitalOccluder && UserUtilities.Intersects(player[i].CollisionBox(), occludersAndEnemies[VitalOccluderIndex].NoSpawnBox())))
                            {
                                player[i].NoSpawn = true;
                            }
                            else
                            {
                                player[i].NoSpawn = false;
                            }

                        }
                        // Player Update and the hit checks run for every slot, including inactive
                        // players.
                        player[i].Update(gameTime, soundManager, camera.Width, camera.Height, backgroundManager.CurrentBackground.Width, camera.X);

                        player[i].TimerHit += elapsed;

                        CheckBulletHits(i);
                        CheckPlayerHits(i);
                        if (i != 0)
                        {
                            IfDisconnected(i);
                        }

                    }
                    #endregion
                    //Manage the sign exit point if level has one
                    if (Exit.IsActive)
                    {
                        // The exit sign is updated only while active.
                        Exit.Update(gameTime);
                    }
                    //manage Go Arrow if any
                    if (goArrow.IsActive)
                    {
                        goArrow.Update(gameTime);
                    }

                    //Manage the object to defend if any
                    if (objToDefense.IsActive)
                    {
                        objToDefense.Update(gameTime);
                        // The objective falls only while it is off the floor; once IsOnFloor is
                        // set, gravity is no longer applied to it.
                        if (!objToDefense.IsOnFloor)
                        {
                            objToDefense.applyGravity(fGravity, isObjectToDefenseOnFloor());
                        }

                    }

                    // The cameras update after every object has moved, so the view follows this
                    // step's positions.
                    UpdateCameras();

                    //Manage particules
                    //raindrops
                    for (int i = 0; i < MaxGouttes; i++)
                    {
                        // Impact and falling drops share the index i and are updated whether or
                        // not they are active.
                        GouttesImpacts[i].Update(gameTime, backgroundManager.CurrentBackground.IsScrolling, backgroundManager.CurrentBackground.speed);
                        GouttesTombantes[i].Update(gameTime, backgroundManager.CurrentBackground.IsScrolling, backgroundManager.CurrentBackground.speed);
                    }
                    //Speed Effect particles
                    for (int i = 0; i < MaxSpeedParticles; i++)
                    {
                        SpeedParticles[i].Update(gameTime, backgroundManager.CurrentBackground.IsScrolling, backgroundManager.CurrentBackground.speed);
                    }

                    //Timers to fire bonus zombies etc..
                    Elapsed2 += MilliSecondsElapsed;
                    // The counter wraps on reaching 1000, losing any overshoot. For example, 990 +
                    // 16 = 1006 resets to 0 rather than 6, so the value passed to the world script
                    // lies between 0 and 999.
                    if (Elapsed2 >= 1000) //every sec
                    {
                        Elapsed2 = 0;
                    }
                    //Script for the arcade worlds each with its own timeline
                    if (GameMode == 1)
                    {
                        // Only arcade mode (GameMode 1) runs the world timeline scripts.
                        ArcadeGameWorlds(Elapsed2);
                    }

                    backgroundManager.Update(gameTime);

                    if (ActiveEnemiesCounter != 0)
                    {
                        // Next(0, 10) yields 0 to 9, so values of 7 or more play the zombie sound
                        // on about 3 steps in 10. This happens only while enemies are active and
                        // zone 0 is spawning fast.
                        PlayZombieSound = rndGen.Next(0, 10);
                        if (spawnZone[0].IsSpawningFast)
                        {
                            if (PlayZombieSound >= 7)
                            {
                                soundManager.PlaySound(soundManager.ZombieSound);
                            }
                        }
                    }

                    EndGameManager();


                    ScreenShake();

                    UpdateAlphaBloody();

                    Rain();

                    SpeedEffect();
                }

                // Resetting to 0 rather than subtracting the interval discards the overshoot, so
                // steps happen at most once per frame.
                fGameUpdateDelay = 0;
            }
        }//end of Update()

        /// <summary>
        /// Draws the world in the in-game, game-over, pause and end-game states. Every world object
        /// is offset by -camera.X, and outside these states nothing here is drawn.
        /// </summary>
        public void Draw(Game game, SpriteBatch spriteBatch, GameTime gameTime)
        {
            if (gameState.State == gameState.In_Game || gameState.State == gameState.Game_Over || gameState.State == gameState.Pause || gameState.State == gameState.End_Game)
            {

                //Takes care of Drawing the backgrounds in the correct order
                backgroundManager.DrawBack(spriteBatch, this);

                // This is a fixed painter's order: exit, spawn zones, blood, rain impacts,
                // thunder, powerups, occluders, enemies, objective, enemy bullets, turrets and
                // mines, players, other pool objects, then explosions. Anything drawn later
                // appears on top.
                if (!MultiPlansGame)
                {
                    //draw exit stop point
                    Exit.Draw(spriteBatch, -camera.X);
                    spawnZone[0].Draw(spriteBatch, -camera.X);
                    spawnZone[1].Draw(spriteBatch, -camera.X);

                    for (int i = 0; i < bloodOnGround.Length; i++)
                    {
                        if (bloodOnGround[i].isActive == true)
                        {
                            bloodOnGround[i].Draw(spriteBatch, - camera.X);
                        }
                    }

                    for (int i = 0; i < MaxGouttes; i++)
                    {
                        if (GouttesImpacts[i].IsActive)
                        {
                            GouttesImpacts[i].Draw(spriteBatch, t2dGoutteImpact, - camera.X);
                        }
                    }
                    if (FlashBackgroundFX.IsActive)
                    {
                        FlashBackgroundFX.DrawThunder(spriteBatch, backgroundManager.CurrentBackground.Width, backgroundManager.CurrentBackground.Height);

                    }

                    for (int i = 0; i < iMaxPowerups; i++)
                    {
                        if (powerups[i].IsActive)
                        {
                            powerups[i].Draw(spriteBatch, gameTime, - camera.X);
                        }
                    }
                    for (int i = 0; i < MaxOccludersAndEnemies; i++)
                    {
                        if (occludersAndEnemies[i].IsActive)
                        {
                            // Occluders get their own pass before the enemy pass, so enemies
                            // always appear over occluders.
                            if (occludersAndEnemies[i].IsOccluder)
                            {
                                occludersAndEnemies[i].Draw(spriteBatch, - camera.X);
                                if (occludersAndEnemies[i].IsVital)
                                {
                                    // Vital objects draw their status using the objective's life
                                    // meter, arrow and bar textures.
                                    occludersAndEnemies[i].DrawIsVitalInfos(spriteBatch, objToDefense.LifeMeter, objToDefense.ArrowDown, objToDefense.LifeBar, gameUI.spriteFontBlue, - camera.X);
                                }
                            }
                        }

                    }

                    for (int i = 0; i < MaxOccludersAndEnemies; i++)
                    {
                        if (occludersAndEnemies[i].IsActive)
                        {
                            if (occludersAndEnemies[i].IsEnemy)
                            {
                                occludersAndEnemies[i].Draw(spriteBatch, - camera.X);
                                if (occludersAndEnemies[i].IsVital)
                                {
                                    occludersAndEnemies[i].DrawIsVitalInfos(spriteBatch, objToDefense.LifeMeter, objToDefense.ArrowDown, objToDefense.LifeBar, gameUI.spriteFontBlue, - camera.X);
                                }
                            }
                        }
                    }

                    // The objective's Draw is called without an IsActive check in this path.
                    objToDefense.Draw(spriteBatch, gameTime, - camera.X);

                    for (int i = 0; i < iMaxEnemyBullets; i++)
                    {
                        if (enemyBullets[i].IsActive)
                        {
                            // Bullets of type 2 use the t2dNatBullet texture; every other type
                            // uses t2dEnemyBullets.
                            if (enemyBullets[i].bulletType != 2)
                            {
                                enemyBullets[i].Draw(spriteBatch, t2dEnemyBullets, t2dBulletLight, - camera.X);
                            }
                            else
                            {
                                enemyBullets[i].Draw(spriteBatch, t2dNatBullet, t2dBulletLight,- camera.X);
                            }
                        }
                    }

                    for (int i = 1; i < player.Length; i++)
                    {
                        for (int j = 0; j < player[i].TurretsAndMines; j++)
                        {
                            player[i].turret[j].Draw(spriteBatch, - camera.X);
                            player[i].landMine[j].Draw(spriteBatch, - camera.X);


                        }
                    }

                    if (backgroundManager.CurrentBackground.IsScrolling)
                    {
                        // On a scrolling background, the player with the larger Y is drawn last,
                        // so it appears in front. For example, player 1 at Y 300 and player 2 at Y
                        // 250 draws player 2 first. When the two are equal, player 1 is drawn
                        // first.
                        if (player[1].Y > player[2].Y)
                        {
                            if (player[2].IsActive && !player[2].IsDead)
                            {
                                player[2].PlainDraw(spriteBatch, gameTime, this, - camera.X);
                            }
                            if (player[1].IsActive && !player[1].IsDead)
                            {
                                player[1].PlainDraw(spriteBatch, gameTime, this, - camera.X);
                            }
                        }
                        else
                        {
                            if (player[1].IsActive && !player[1].IsDead)
                            {
                                player[1].PlainDraw(spriteBatch, gameTime, this, - camera.X);
                            }
                            if (player[2].IsActive && !player[2].IsDead)
                            {
                                player[2].PlainDraw(spriteBatch, gameTime, this, - camera.X);
                            }
                        }
                    }
                    else
                    {
                        // On a static background the order is fixed: player 2 first, then player
                        // 1.
                        if (player[2].IsActive && !player[2].IsDead)
                        {
                            player[2].PlainDraw(spriteBatch, gameTime, this, - camera.X);
                        }
                        if (player[1].IsActive && !player[1].IsDead)
                        {
                            player[1].PlainDraw(spriteBatch, gameTime, this, - camera.X);
                        }
                    }
                    for (int i = 0; i < MaxOccludersAndEnemies; i++)
                    {
                        // This pass draws active pool entries that are neither enemy nor occluder.
                        // It also redraws occluders whose top edge (Y minus half the texture
                        // height) is below mid-screen while scrolling, so those occluders cover
                        // the players as foreground.
                        if ((occludersAndEnemies[i].IsActive && !occludersAndEnemies[i].IsEnemy && !occludersAndEnemies[i].IsOccluder) || (occludersAndEnemies[i].IsOccluder && occludersAndEnemies[i].Y - occludersAndEnemies[i].texture.Height / 2 > GameHeight / 2 && backgroundManager.CurrentBackground.IsScrolling))
                        {
                            occludersAndEnemies[i].Draw(spriteBatch, - camera.X);
                        }
                    }
                    for (int i = 0; i < MaxOccludersAndEnemies; i++)
                    {
                        if (Explosions[i].IsActive)
                        {
                            Explosions[i].Draw(spriteBatch, - camera.X);
                        }
                    }


                }
                else
                //Multiple plans background, no possibility to interpose sprite between plans due to the Y values from foreground to the back
                {
                    // The multi-plane path draws thunder, blood and rain impacts first, then sorts
                    // the rest by depth.
                    if (FlashBackgroundFX.IsActive)
                    {
                        FlashBackgroundFX.DrawThunder(spriteBatch, backgroundManager.CurrentBackground.Width, backgroundManager.CurrentBackground.Height);

                    }
                    for (int i = 0; i < bloodOnGround.Length; i++)
                    {
                        if (bloodOnGround[i].isActive == true)
                        {
                            bloodOnGround[i].Draw(spriteBatch, - camera.X);
                        }
                    }

                    for (int i = 0; i < MaxGouttes; i++)
                    {
                        if (GouttesImpacts[i].IsActive)
                        {
                            GouttesImpacts[i].Draw(spriteBatch, t2dGoutteImpact, - camera.X);
                        }
                    }

                    // Rows 0 to GameHeight inclusive are scanned, and each object is drawn in the
                    // row equal to its Y, so lower rows paint on top. An object whose Y is not an
                    // integer inside that range never matches a row and is not drawn. The cost is
                    // one pass over every pool per row.
                    for (int j = 0; j <= GameHeight; j++)
                    {
                        //draw exit stop point
                        if (Exit.Y == j)
                        {
                            Exit.Draw(spriteBatch, - camera.X);
                        }
                        if (spawnZone[0].Y == j)
                        {
                            spawnZone[0].Draw(spriteBatch, - camera.X);
                        }
                        if (spawnZone[1].Y == j)
                        {

                            spawnZone[1].Draw(spriteBatch, - camera.X);
                        }

                        for (int i = 0; i < iMaxPowerups; i++)
                        {
                            if (powerups[i].Y == j && powerups[i].IsActive)
                            {
                                powerups[i].Draw(spriteBatch, gameTime, - camera.X);
                            }
                        }

                        for (int i = 0; i < MaxOccludersAndEnemies; i++)
                        {
                            if (occludersAndEnemies[i].IsActive)
                            {
                                if (occludersAndEnemies[i].IsOccluder)
                                {
                                    // Occluders are sorted by their top edge, Y minus half the
                                    // FrameHeight, while all other entries are sorted by Y itself.
                                    if (occludersAndEnemies[i].Y - occludersAndEnemies[i].FrameHeight / 2 == j)
                                    {
                                        occludersAndEnemies[i].Draw(spriteBatch, - camera.X);
                                        if (occludersAndEnemies[i].IsVital)
                                        {
                                            occludersAndEnemies[i].DrawIsVitalInfos(spriteBatch, objToDefense.LifeMeter, objToDefense.ArrowDown, objToDefense.LifeBar, gameUI.spriteFontBlue, - camera.X);
                                        }
                                    }
                                }
                                else
                                {
                                    if (occludersAndEnemies[i].Y == j)
                                    {
                                        occludersAndEnemies[i].Draw(spriteBatch, - camera.X);
                                        if (occludersAndEnemies[i].IsVital)
                                        {
                                            occludersAndEnemies[i].DrawIsVitalInfos(spriteBatch, objToDefense.LifeMeter, objToDefense.ArrowDown, objToDefense.LifeBar, gameUI.spriteFontBlue, - camera.X);
                                        }
                                    }
                                }
                            }
                        }
                        if (objToDefense.Y == j)
                        {
                            objToDefense.Draw(spriteBatch, gameTime, - camera.X);
                        }
                        for (int i = 0; i < iMaxEnemyBullets; i++)
                        {
                            if (enemyBullets[i].IsActive)
                            {
                                if (enemyBullets[i].Y == j)
                                {
                                    if (enemyBullets[i].bulletType != 2)
                                    {
                                        enemyBullets[i].Draw(spriteBatch, t2dEnemyBullets, t2dBulletLight,- camera.X);
                                    }
                                    else
                                    {
                                        enemyBullets[i].Draw(spriteBatch, t2dNatBullet, t2dBulletLight, - camera.X);
                                    }
                                }
                            }
                        }

                        for (int i = 1; i < player.Length; i++)
                        {
                            for (int k = 0; k < player[i].TurretsAndMines; k++)
                            {
                                if (player[i].turret[k].Y == j)
                                {
                                    player[i].turret[k].Draw(spriteBatch, - camera.X);
                                }
                                if (player[i].landMine[k].Y == j)
                                {
                                    player[i].landMine[k].Draw(spriteBatch, - camera.X);
                                }
                            }

                        }
                        // Within the same row, player 2 is drawn before player 1, so player 1 ends
                        // up on top.
                        if (player[2].IsActive && !player[2].IsDead && player[2].Y == j)
                        {
                            player[2].PlainDraw(spriteBatch, gameTime, this, - camera.X);
                        }
                        if (player[1].IsActive && !player[1].IsDead && player[1].Y == j)
                        {
                            player[1].PlainDraw(spriteBatch, gameTime, this, - camera.X);
                        }
                        for (int i = 0; i < MaxOccludersAndEnemies; i++)
                        {
                            if (Explosions[i].IsActive)
                            {
                                if (Explosions[i].Y == j)
                                {
                                    Explosions[i].Draw(spriteBatch, - camera.X);
                                }
                            }
                        }
                    }
                }

                //Takes care of Drawing the backgrounds in the correct order
                backgroundManager.DrawFront(spriteBatch, this);
                // Falling raindrops and speed particles are drawn after the front background, so
                // they overlay every plane.
                for (int i = 0; i < MaxGouttes; i++)
                {
                    if (GouttesTombantes[i].IsActive)
                    {
                        GouttesTombantes[i].Draw(spriteBatch, - camera.X);
                    }
                }
                for (int i = 0; i < MaxSpeedParticles; i++)
                {
                    if (SpeedParticles[i].IsActive)
                    {
                        SpeedParticles[i].Draw(spriteBatch, - camera.X);
                    }
                }
                if (FlashBackgroundFX.IsActive)
                {
                    // The flash draws its thunder behind the world objects earlier and its
                    // fade-to-black here, over everything except the go arrow.
                    FlashBackgroundFX.DrawFadeToBlack(spriteBatch, backgroundManager.CurrentBackground.Width, backgroundManager.CurrentBackground.Height);
                }
                // The go arrow's Draw is called on every frame in these states with no IsActive
                // check here, and it is painted last.
                goArrow.Draw(spriteBatch, - camera.X);

            }
        }
    }
}
