/*
 * Runs the wave cycle of a level. Each world script spawns zombies while fewer than
 * ZombiesToKillInWave have spawned, and otherwise hands over to MustChangeWaveCheck. That check
 * marks the wave finished once enough kills are counted, resets the spawn zones and releases the
 * stopped camera. It then runs a countdown whose end advances waveNbr, sets the new kill target,
 * prints a banner and calls SpawnEnemiesBetweenWaves for the new wave's scripted burst. Once
 * waveNbr reaches maxWaveNbr, the same check plays EndWave01 and places the level exit for worlds
 * 1, 2, 3, 5, 6, 7 and 9. Spawn timing and sides come from shared GameManager state: spawnZone
 * flags, rndGen draws and the camera or background width.
 */
namespace JimmyVsZombies
{
    public partial class GameManager
    {
        /// <summary>
        /// Adds the fixed burst for a wave that has just started. MustChangeWaveCheck calls it
        /// right after waveNbr++, so waveNbr already holds the new wave. Each case is keyed on
        /// World and waveNbr, and any pair not listed spawns nothing. In worlds 1, 3 and 6, spawns
        /// placed on the right side pass -1 as the third argument and spawns on the left pass 1.
        /// </summary>
        public void SpawnEnemiesBetweenWaves()
        {
            if (World == 1)
            {
                if (waveNbr == 2)
                {
                    // Two crawlers just past the camera's right edge, the second 128 px further
                    // out, both with direction -1.
                    GenerateCrawlerZombies(camera.X + camera.Width, 0, -1);
                    GenerateCrawlerZombies(camera.X + camera.Width + 128, 0, -1);
                }
                if (waveNbr == 4)
                {
                    GenerateShieldZombies(camera.X + camera.Width + 20, 0, -1);
                }
                // Every wave except 5 returns here. Wave 5 adds one crawler at the camera's left
                // edge with direction 1, but not in RushMode.
                if (waveNbr != 5 || RushMode)
                {
                    return;
                }
                GenerateCrawlerZombies(camera.X, 0, 1);
                return;
            }
            if (World == 3)
            {
                if (waveNbr == 2)
                {
                    GenerateShieldZombies(camera.X + camera.Width, 0, -1);
                    GenerateCrawlerZombies(camera.X + camera.Width + 128, 0, -1);
                }
                if (waveNbr == 3)
                {
                    GenerateStrongZombies(camera.X + camera.Width + 128, 0, -1);
                }
                if (waveNbr == 4)
                {
                    // Width - Next(20, 120) puts each spawn 20 to 119 px inside the background's
                    // right edge. For example, a 2000 px background gives X from 1881 to 1980.
                    // Nine basics and one GenerateShieldZombiesX2 make ten spawns, each with its
                    // own draw.
                    GenerateBasicZombies(backgroundManager.CurrentBackground.Width - rndGen.Next(20, 120), 0, -1);
                    GenerateBasicZombies(backgroundManager.CurrentBackground.Width - rndGen.Next(20, 120), 0, -1);
                    GenerateBasicZombies(backgroundManager.CurrentBackground.Width - rndGen.Next(20, 120), 0, -1);
                    GenerateBasicZombies(backgroundManager.CurrentBackground.Width - rndGen.Next(20, 120), 0, -1);
                    GenerateBasicZombies(backgroundManager.CurrentBackground.Width - rndGen.Next(20, 120), 0, -1);
                    GenerateBasicZombies(backgroundManager.CurrentBackground.Width - rndGen.Next(20, 120), 0, -1);
                    GenerateBasicZombies(backgroundManager.CurrentBackground.Width - rndGen.Next(20, 120), 0, -1);
                    GenerateBasicZombies(backgroundManager.CurrentBackground.Width - rndGen.Next(20, 120), 0, -1);
                    GenerateBasicZombies(backgroundManager.CurrentBackground.Width - rndGen.Next(20, 120), 0, -1);
                    GenerateShieldZombiesX2(backgroundManager.CurrentBackground.Width - rndGen.Next(20, 120), 0, -1);
                }
                if (waveNbr != 5 || RushMode)
                {
                    return;
                }
                // Unless RushMode is set, wave 5 adds a single strong zombie in the same 20 to 119
                // px band at the right edge.
                GenerateStrongZombies(backgroundManager.CurrentBackground.Width - rndGen.Next(20, 120), 0, -1);
                return;
            }
            if (World == 5)
            {
                if (waveNbr == 2)
                {
                    // Wave 2 puts a strong zombie at spawnZone[1].X with direction 1, then adds
                    // nine GenerateZombiesInFrontOfCamera calls.
                    GenerateStrongZombies(spawnZone[1].X, 0, 1);
                    GenerateZombiesInFrontOfCamera();
                    GenerateZombiesInFrontOfCamera();
                    GenerateZombiesInFrontOfCamera();
                    GenerateZombiesInFrontOfCamera();
                    GenerateZombiesInFrontOfCamera();
                    GenerateZombiesInFrontOfCamera();
                    GenerateZombiesInFrontOfCamera();
                    GenerateZombiesInFrontOfCamera();
                    GenerateZombiesInFrontOfCamera();
                    return;
                }
                if (waveNbr == 3)
                {
                    // Waves 3 and 4 share one burst: eight GenerateZombiesInFrontOfCamera calls
                    // and two spitters 20 to 119 px left of the camera's right edge. It also adds
                    // two GenerateShieldZombiesX2 groups 64 px apart near that edge, both with
                    // direction 1.
                    GenerateZombiesInFrontOfCamera();
                    GenerateZombiesInFrontOfCamera();
                    GenerateZombiesInFrontOfCamera();
                    GenerateZombie_Spitter(camera.X + camera.Width - rndGen.Next(20, 120), 0, -1);
                    GenerateZombiesInFrontOfCamera();
                    GenerateZombiesInFrontOfCamera();
                    GenerateZombiesInFrontOfCamera();
                    GenerateZombie_Spitter(camera.X + camera.Width - rndGen.Next(20, 120), 0, -1);
                    GenerateZombiesInFrontOfCamera();
                    GenerateZombiesInFrontOfCamera();
                    GenerateShieldZombiesX2(camera.X + camera.Width - 20, 0, 1);
                    GenerateShieldZombiesX2(camera.X + camera.Width - 20 + 64, 0, 1);
                    return;
                }
                if (waveNbr == 4)
                {
                    GenerateZombiesInFrontOfCamera();
                    GenerateZombiesInFrontOfCamera();
                    GenerateZombiesInFrontOfCamera();
                    GenerateZombie_Spitter(camera.X + camera.Width - rndGen.Next(20, 120), 0, -1);
                    GenerateZombiesInFrontOfCamera();
                    GenerateZombiesInFrontOfCamera();
                    GenerateZombiesInFrontOfCamera();
                    GenerateZombie_Spitter(camera.X + camera.Width - rndGen.Next(20, 120), 0, -1);
                    GenerateZombiesInFrontOfCamera();
                    GenerateZombiesInFrontOfCamera();
                    GenerateShieldZombiesX2(camera.X + camera.Width - 20, 0, 1);
                    GenerateShieldZombiesX2(camera.X + camera.Width - 20 + 64, 0, 1);
                    return;
                }
            }
            else if (World == 6)
            {
                if (waveNbr == 1)
                {
                    // Width - 20 - Next(0, 100) gives the same 20 to 119 px band inside the right
                    // edge. Wave 1 fills it with eight basics and two spitters, all with direction
                    // -1.
                    GenerateBasicZombies(backgroundManager.CurrentBackground.Width - 20 - rndGen.Next(0, 100), 0, -1);
                    GenerateBasicZombies(backgroundManager.CurrentBackground.Width - 20 - rndGen.Next(0, 100), 0, -1);
                    GenerateBasicZombies(backgroundManager.CurrentBackground.Width - 20 - rndGen.Next(0, 100), 0, -1);
                    GenerateZombie_Spitter(backgroundManager.CurrentBackground.Width - 20 - rndGen.Next(0, 100), 0, -1);
                    GenerateBasicZombies(backgroundManager.CurrentBackground.Width - 20 - rndGen.Next(0, 100), 0, -1);
                    GenerateBasicZombies(backgroundManager.CurrentBackground.Width - 20 - rndGen.Next(0, 100), 0, -1);
                    GenerateBasicZombies(backgroundManager.CurrentBackground.Width - 20 - rndGen.Next(0, 100), 0, -1);
                    GenerateZombie_Spitter(backgroundManager.CurrentBackground.Width - 20 - rndGen.Next(0, 100), 0, -1);
                    GenerateBasicZombies(backgroundManager.CurrentBackground.Width - 20 - rndGen.Next(0, 100), 0, -1);
                    GenerateBasicZombies(backgroundManager.CurrentBackground.Width - 20 - rndGen.Next(0, 100), 0, -1);
                    return;
                }
                if (waveNbr == 2)
                {
                    GenerateBasicZombies(backgroundManager.CurrentBackground.Width - 20 - rndGen.Next(0, 100), 0, -1);
                    GenerateBasicZombies(backgroundManager.CurrentBackground.Width - 20 - rndGen.Next(0, 100), 0, -1);
                    GenerateBasicZombies(backgroundManager.CurrentBackground.Width - 20 - rndGen.Next(0, 100), 0, -1);
                    GenerateZombie_Spitter(backgroundManager.CurrentBackground.Width - 20 - rndGen.Next(0, 100), 0, -1);
                    GenerateBasicZombies(backgroundManager.CurrentBackground.Width - 20 - rndGen.Next(0, 100), 0, -1);
                    GenerateBasicZombies(backgroundManager.CurrentBackground.Width - 20 - rndGen.Next(0, 100), 0, -1);
                    GenerateBasicZombies(backgroundManager.CurrentBackground.Width - 20 - rndGen.Next(0, 100), 0, -1);
                    GenerateZombie_Spitter(backgroundManager.CurrentBackground.Width - 20 - rndGen.Next(0, 100), 0, -1);
                    GenerateBasicZombies(backgroundManager.CurrentBackground.Width - 20 - rndGen.Next(0, 100), 0, -1);
                    GenerateBasicZombies(backgroundManager.CurrentBackground.Width - 20 - rndGen.Next(0, 100), 0, -1);
                    // Wave 2 repeats the right-side ten and mirrors them at X 20 to 119 from the
                    // left edge with direction 1, twenty spawns in all.
                    GenerateBasicZombies(20 + rndGen.Next(0, 100), 0, 1);
                    GenerateBasicZombies(20 + rndGen.Next(0, 100), 0, 1);
                    GenerateBasicZombies(20 + rndGen.Next(0, 100), 0, 1);
                    GenerateZombie_Spitter(20 + rndGen.Next(0, 100), 0, 1);
                    GenerateBasicZombies(20 + rndGen.Next(0, 100), 0, 1);
                    GenerateBasicZombies(20 + rndGen.Next(0, 100), 0, 1);
                    GenerateBasicZombies(20 + rndGen.Next(0, 100), 0, 1);
                    GenerateZombie_Spitter(20 + rndGen.Next(0, 100), 0, 1);
                    GenerateBasicZombies(20 + rndGen.Next(0, 100), 0, 1);
                    GenerateBasicZombies(20 + rndGen.Next(0, 100), 0, 1);
                    return;
                }
            }
            else if (World == 8 && waveNbr == 3)
            {
                // World 8's only case is wave 3, and it calls ActivateNatGun rather than spawning
                // anything.
                ActivateNatGun();
            }
        }

        /// <summary>
        /// The world scripts call this whenever they are not spawning. It decides whether the
        /// current wave is finished, advances the countdown and, when the countdown expires, starts
        /// the next wave. MilliSecondsElapsed is taken in milliseconds, while CountDown is kept in
        /// seconds.
        /// </summary>
        public void MustChangeWaveCheck(float MilliSecondsElapsed)
        {
            // && binds tighter than ||, so the wave ends when kills reach the target, or when as
            // many zombies have spawned as the target and GrannyUnleashed is set. For example,
            // with a target of 50, 50 spawned and 40 killed, the wave ends only if GrannyUnleashed
            // is true.
            if (ZombiesKilledInWave >= ZombiesToKillInWave || ZombiesSpawn >= ZombiesToKillInWave && GrannyUnleashed)
            {
                // Wave is finished
                IsWaveFinished = true;

                // Spawn zones are reset only outside World 8, and only when active, so the next
                // wave starts them from the state Reset leaves.
                if (World != 8)
                {
                    if (spawnZone[0].isActive)
                    {
                        spawnZone[0].Reset();
                    }
                    if (spawnZone[1].isActive)
                    {
                        spawnZone[1].Reset();
                    }
                }

                // StopCamera is cleared inside this block, so the release runs once per finished
                // wave, recording MaxOffsetShown as LastOffsetShown. The GO arrow is skipped in
                // World 8 and when the camera is within 128 px of the background's right edge.
                if (StopCamera)
                {
                    if (camera.X < backgroundManager.CurrentBackground.Width - camera.Width - 128 && World != 8)
                    {
                        goArrow.Activate("GO ! ", camera.X + camera.Width, 180, 2);
                    }

                    LastOffsetShown = MaxOffsetShown;
                    StopCamera = false;
                }
            }
            else
            {
                // The flag is recomputed on every call, so it falls back to false as soon as the
                // finish condition no longer holds.
                IsWaveFinished = false;
            }

            // The countdown runs between waves and also while waveNbr is 0, so the first wave
            // begins when the initial CountDown runs out.
            if (IsWaveFinished || waveNbr == 0) // Countdown began
            {
                // Converts the frame's milliseconds to seconds: 16 ms removes 0.016 from
                // CountDown.
                CountDown -= MilliSecondsElapsed / 1000f;

                // LastCountDown holds the last whole second seen, so this block runs once per
                // second boundary. After a wave change CountDown is 1 and LastCountDown is 2. The
                // first tick of the next countdown therefore gives (int)0.98 = 0 and drops
                // LastCountDown to 0 at once. Later ticks stay at 0, because the cast truncates
                // small negatives toward zero.
                if (LastCountDown > (int)CountDown)
                {
                    LastCountDown = (int)CountDown;

                    // As traced above, World 1's moving car is generated on the first tick of the
                    // countdown that follows wave 1, and only once.
                    if (LastCountDown == 0 && World == 1 && waveNbr == 1)
                    {
                        GenerateMovingCar(310, -1);
                    }
                }

                // The counters are reset and waveNbr is advanced before the kill target is chosen,
                // so every test below sees the new wave number.
                if (CountDown <= 0f)
                {
                    // Change waves
                    ZombiesKilledInWave = 0;
                    ZombiesSpawn = 0;
                    waveNbr++;
                    // One second of countdown once the new wave is finished. LastCountDown starts
                    // at 2 so that the first tick counts as a new second.
                    CountDown = 1f;
                    LastCountDown = 2;
                    IsWaveFinished = false;
                    setOffsetToReach();

                    // Kill targets grow with the wave and depend on PlayerCounter and
                    // ExtremeDifficulty. Wave 1 needs 10. Wave 2 needs 50 for one player or 80 for
                    // two, and 80 or 100 in extreme. Wave 5 and later need 200 or 300, and 280 or
                    // 400 in extreme.
                    if (waveNbr == 1)
                    {
                        ZombiesToKillInWave = 10;
                    }
                    else if (waveNbr == 2)
                    {
                        if (!ExtremeDifficulty)
                        {
                            if (PlayerCounter == 2)
                            {
                                ZombiesToKillInWave = 80;
                            }
                            else
                            {
                                ZombiesToKillInWave = 50;
                            }
                        }
                        else if (PlayerCounter == 2)
                        {
                            ZombiesToKillInWave = 100;
                        }
                        else
                        {
                            ZombiesToKillInWave = 80;
                        }
                    }
                    else if (waveNbr == 3)
                    {
                        // Without ExtremeDifficulty, wave 3 gives 120 for two players and 75
                        // otherwise; with it, 150 and 100.
                        if (!ExtremeDifficulty)
                        {
                            if (PlayerCounter == 2 || ExtremeDifficulty)
                            {
                                ZombiesToKillInWave = 120;
                            }
                            else
                            {
                                ZombiesToKillInWave = 75;
                            }
                        }
                        else if (PlayerCounter == 2)
                        {
                            ZombiesToKillInWave = 150;
                        }
                        else
                        {
                            ZombiesToKillInWave = 100;
                        }
                    }
                    else if (waveNbr == 4)
                    {
                        // Wave 4 gives 180 for two players and 150 otherwise, or 225 and 180 under
                        // ExtremeDifficulty.
                        if (!ExtremeDifficulty)
                        {
                            if (PlayerCounter == 2 || ExtremeDifficulty)
                            {
                                ZombiesToKillInWave = 180;
                            }
                            else
                            {
                                ZombiesToKillInWave = 150;
                            }
                        }
                        else if (PlayerCounter == 2)
                        {
                            ZombiesToKillInWave = 225;
                        }
                        else
                        {
                            ZombiesToKillInWave = 180;
                        }
                    }
                    else if (waveNbr >= 5)
                    {
                        if (!ExtremeDifficulty)
                        {
                            if (PlayerCounter == 2)
                            {
                                ZombiesToKillInWave = 300;
                            }
                            else
                            {
                                ZombiesToKillInWave = 200;
                            }
                        }
                        else if (PlayerCounter == 2)
                        {
                            ZombiesToKillInWave = 400;
                        }
                        else
                        {
                            ZombiesToKillInWave = 280;
                        }
                    }

                    // Reaching maxWaveNbr ends World 8 through GameOver. Every other world prints
                    // Stage Clear, checks two achievements and may show the GO arrow. This chain
                    // prints exactly one banner per wave change.
                    if (waveNbr == maxWaveNbr)
                    {
                        if (World == 8)
                        {
                            GameOver();
                        }
                        else
                        {
                            gameUI.BigZoomingText.PrintSmallText("Stage Clear");

                            // Achievement 1 requires World 2 with objToDefense at full life. The
                            // flag test keeps the pop-up from showing again once the achievement
                            // is set.
                            if (World == 2 && objToDefense.Life >= objToDefense.MaxLife && !savesAndAchievements.Achievements[1])
                            {
                                savesAndAchievements.Achievements[1] = true;
                                gameUI.achievementPopUp.Activate(savesAndAchievements.AchievementTitle[1]);
                            }
                            // Achievement 3 is granted when player[1] or player[2] is active with
                            // playerType 2, also at most once.
                            if ((player[1].playerType == 2 && player[1].IsActive) || (player[2].playerType == 2 && player[2].IsActive))
                            {
                                if (!savesAndAchievements.Achievements[3])
                                {
                                    savesAndAchievements.Achievements[3] = true;
                                    gameUI.achievementPopUp.Activate(savesAndAchievements.AchievementTitle[3]);
                                }
                            }
                            // Same 128 px rule as on wave end: no GO arrow when the camera is
                            // already near the background's right edge.
                            if (camera.X < backgroundManager.CurrentBackground.Width - camera.Width - 128)
                            {
                                goArrow.Activate("GO ! ", camera.X + camera.Width, 180, 2);
                            }
                        }
                    }
                    else if (World == 8 && waveNbr == 9)
                    {
                        gameUI.BigZoomingText.PrintSmallText("Berserk !");
                    }
                    else if (World == 9 && waveNbr == 5)
                    {
                        // Along with its banner, World 9 wave 5 switches the background through
                        // activateBackground(10, 360) and triggers screen shake and thunder.
                        gameUI.BigZoomingText.PrintSmallText("Don't Kill the old men !");
                        backgroundManager.activateBackground(10, 360);
                        ActivateScreenShake();
                        ActivateThunder();
                    }
                    else
                    {
                        gameUI.BigZoomingText.PrintSmallText("Wave " + waveNbr);
                    }
                    // World 1 adds vehicle-style enemies at the start of waves 2 and 3.
                    // IsThereAnActiveCar stops either from being created while it is set.
                    if (World == 1)
                    {
                        if (waveNbr == 2)
                        {
                            if (!IsThereAnActiveCar)
                            {
                                GenerateRunnerFrontWithHead(304, -1);
                                IsThereAnActiveCar = true;
                            }
                        }
                        else if (waveNbr == 3 && !IsThereAnActiveCar)
                        {
                            GenerateRollingHead(340, 1);
                            GenerateRunnerFrontWithoutHead(304, 1);
                            IsThereAnActiveCar = true;
                        }
                    }
                    // Called after waveNbr++ and the banner, so the burst matches the wave now
                    // starting.
                    SpawnEnemiesBetweenWaves();
                }
                // This sits inside the countdown block, so it runs in the same call that raises
                // waveNbr to maxWaveNbr. That matters because World1Script stops calling this
                // method at that point. Exit.IsActive prevents re-placing the exit on later calls,
                // and worlds not listed, such as 4 and 8, get no exit here.
                if (waveNbr >= maxWaveNbr && !Exit.IsActive)
                {
                    if (World == 1)
                    {
                        soundManager.StopBackgroundMusic();
                        soundManager.PlaySound(soundManager.EndWave01);
                        Exit.Activate(backgroundManager.CurrentBackground.Width - 176, 298, 1);
                    }
                    else if (World == 2)
                    {
                        soundManager.StopBackgroundMusic();
                        soundManager.PlaySound(soundManager.EndWave01);
                        Exit.Activate(backgroundManager.CurrentBackground.Width, 176, 2);
                    }
                    else if (World == 3)
                    {
                        soundManager.StopBackgroundMusic();
                        soundManager.PlaySound(soundManager.EndWave01);
                        Exit.Activate(backgroundManager.CurrentBackground.Width, 220, 2);
                    }
                    else if (World == 5)
                    {
                        soundManager.StopBackgroundMusic();
                        soundManager.PlaySound(soundManager.EndWave01);
                        // World 5 places the exit at half the background width plus 200 rather
                        // than at the right edge.
                        Exit.Activate(backgroundManager.CurrentBackground.Width / 2 + 200, 200, 1);
                    }
                    else if (World == 6)
                    {
                        soundManager.StopBackgroundMusic();
                        soundManager.PlaySound(soundManager.EndWave01);
                        Exit.Activate(backgroundManager.CurrentBackground.Width, 240, 2);
                    }
                    else if (World == 7)
                    {
                        soundManager.StopBackgroundMusic();
                        soundManager.PlaySound(soundManager.EndWave01);
                        Exit.Activate(backgroundManager.CurrentBackground.Width, 240, 2);
                    }
                    else if (World == 9)
                    {
                        soundManager.StopBackgroundMusic();
                        soundManager.PlaySound(soundManager.EndWave01);
                        Exit.Activate(backgroundManager.CurrentBackground.Width, 240, 2);
                    }
                }
            }
        }

        /// <summary>
        /// Spawns World 1's zombies while fewer than ZombiesToKillInWave have spawned and a wave
        /// from 1 to maxWaveNbr - 1 is running. Otherwise, while waveNbr is below maxWaveNbr, it
        /// defers to MustChangeWaveCheck. The spawnZone rate flags gate each enemy kind, so a
        /// single call can add several zombies or none.
        /// </summary>
        public void World1Script(float WorldScriptElapsedTime)
        {
            // stopCameraCondition runs first on every call, before any spawn or wave check.
            stopCameraCondition();
            if (ZombiesSpawn < ZombiesToKillInWave && waveNbr != 0 && waveNbr < maxWaveNbr)
            {
                if (waveNbr == 1)
                {
                    // Wave 1 spawns through ten GenerateZombiesInFrontOfCamera calls per call of
                    // this method, with no spawnZone gate.
                    GenerateZombiesInFrontOfCamera();
                    GenerateZombiesInFrontOfCamera();
                    GenerateZombiesInFrontOfCamera();
                    GenerateZombiesInFrontOfCamera();
                    GenerateZombiesInFrontOfCamera();
                    GenerateZombiesInFrontOfCamera();
                    GenerateZombiesInFrontOfCamera();
                    GenerateZombiesInFrontOfCamera();
                    GenerateZombiesInFrontOfCamera();
                    GenerateZombiesInFrontOfCamera();
                    return;
                }
                if (waveNbr == 2)
                {
                    // Waves 2 to 4 spawn only while StopCamera is set.
                    if (StopCamera && spawnZone[1].IsSpawningFast)
                    {
                        // Next(1, 10) yields 1 to 9 because of the exclusive upper bound, so >= 5
                        // holds for 5 of the 9 values. The left zone, spawnZone[0] with direction
                        // 1, therefore wins 5/9, and the right zone, spawnZone[1] with direction
                        // -1, wins 4/9.
                        if (rndGen.Next(1, 10) >= 5)
                        {
                            GenerateBasicZombies(spawnZone[0].X, 0, 1);
                            return;
                        }
                        GenerateBasicZombies(spawnZone[1].X, 0, -1);
                        return;
                    }
                }
                else if (waveNbr == 3)
                {
                    if (StopCamera)
                    {
                        if (spawnZone[1].IsSpawningFast)
                        {
                            if (rndGen.Next(1, 10) >= 5)
                            {
                                GenerateBasicZombies(spawnZone[0].X, 0, 1);
                            }
                            else
                            {
                                GenerateBasicZombies(spawnZone[1].X, 0, -1);
                            }
                        }
                        if (spawnZone[1].IsSpawningSlow)
                        {
                            // Bats get an X from camera.X - 20 to camera.X + camera.Width + 19 and
                            // direction 0.
                            GenerateBat(rndGen.Next(camera.X - 20, camera.X + camera.Width + 20), 0, 0);
                            return;
                        }
                    }
                }
                else if (waveNbr == 4)
                {
                    if (StopCamera)
                    {
                        // Wave 4 reads only zone 0's rate flags, but still places basics at either
                        // zone's X.
                        if (spawnZone[0].IsSpawningNormal)
                        {
                            if (rndGen.Next(1, 10) >= 5)
                            {
                                GenerateBasicZombies(spawnZone[0].X, 0, 1);
                            }
                            else
                            {
                                GenerateBasicZombies(spawnZone[1].X, 0, -1);
                            }
                        }
                        // A separate 5/9 draw adds a bat on zone 0's normal beat, independent of
                        // the basic spawned just above.
                        if (spawnZone[0].IsSpawningNormal && rndGen.Next(1, 10) >= 5)
                        {
                            GenerateBat(rndGen.Next(camera.X - 20, camera.X + camera.Width + 20), 0, 0);
                        }
                        if (spawnZone[0].IsSpawningSlow)
                        {
                            if (rndGen.Next(1, 10) >= 5)
                            {
                                GenerateCrawlerZombies(camera.X + camera.Width, 0, -1);
                            }
                            else
                            {
                                GenerateCrawlerZombies(camera.X, 0, 1);
                            }
                        }
                        // Spitters at a camera edge appear only under ExtremeDifficulty, while
                        // shields on the ultra-slow beat appear in every difficulty.
                        if (ExtremeDifficulty && spawnZone[0].IsSpawningUltraSlow)
                        {
                            if (rndGen.Next(1, 10) >= 5)
                            {
                                GenerateZombie_Spitter(camera.X + camera.Width, 0, -1);
                            }
                            else
                            {
                                GenerateZombie_Spitter(camera.X, 0, 1);
                            }
                        }
                        if (spawnZone[0].IsSpawningUltraSlow)
                        {
                            if (rndGen.Next(1, 10) >= 5)
                            {
                                GenerateShieldZombies(camera.X + camera.Width, 0, -1);
                                return;
                            }
                            GenerateShieldZombies(camera.X, 0, 1);
                            return;
                        }
                    }
                }
                else if (waveNbr == 5 || waveNbr == 6)
                {
                    // Waves 5 and 6 spawn regardless of StopCamera. Basics and crawlers are placed
                    // near the background's ends rather than around the camera.
                    if (spawnZone[0].IsSpawningFast)
                    {
                        if (rndGen.Next(1, 10) >= 5)
                        {
                            // Each basic lands within 20 px of the left or right background edge,
                            // on the left with chance 5/9.
                            GenerateBasicZombies(rndGen.Next(0, 20), 0, 1);
                        }
                        else
                        {
                            GenerateBasicZombies(backgroundManager.CurrentBackground.Width - rndGen.Next(0, 20), 0, -1);
                        }
                    }
                    if (spawnZone[1].IsSpawningSlow)
                    {
                        if (waveNbr == 2)
                        {
                            if (rndGen.Next(1, 10) >= 5)
                            {
                                GenerateBat(rndGen.Next(camera.X - 20, camera.X + camera.Width + 20), 0, 0);
                            }
                        }
                        else if (waveNbr > 2 && rndGen.Next(1, 10) >= 5)
                        {
                            // From wave 3 on, bats may appear anywhere from 20 px inside either
                            // background edge, with chance 5/9 on zone 1's slow beat.
                            GenerateBat(rndGen.Next(20, backgroundManager.CurrentBackground.Width - 20), 0, 0);
                        }
                    }
                    if (spawnZone[1].IsSpawningSlow)
                    {
                        if (rndGen.Next(1, 10) >= 5)
                        {
                            GenerateCrawlerZombies(backgroundManager.CurrentBackground.Width - rndGen.Next(20, 40), 0, -1);
                        }
                        else
                        {
                            GenerateCrawlerZombies(rndGen.Next(20, 40), 0, 1);
                        }
                    }
                    if (spawnZone[0].IsSpawningNormal)
                    {
                        // A 1/9 draw picks a shield, placed on the right with chance 5/9.
                        // Otherwise a fresh draw places a basic, giving shield 1/9, right-side
                        // basic 8/9 × 5/9 = 40/81 and left-side basic 32/81.
                        if (rndGen.Next(1, 10) >= 9)
                        {
                            if (rndGen.Next(1, 10) >= 5)
                            {
                                GenerateShieldZombies(backgroundManager.CurrentBackground.Width - rndGen.Next(20, 40), 0, -1);
                            }
                            else
                            {
                                GenerateShieldZombies(rndGen.Next(20, 40), 0, 1);
                            }
                        }
                        else if (rndGen.Next(1, 10) >= 5)
                        {
                            GenerateBasicZombies(backgroundManager.CurrentBackground.Width - rndGen.Next(20, 40), 0, -1);
                        }
                        else
                        {
                            GenerateBasicZombies(rndGen.Next(20, 40), 0, 1);
                        }
                    }
                    if (ExtremeDifficulty && spawnZone[0].IsSpawningUltraSlow)
                    {
                        if (rndGen.Next(1, 10) >= 5)
                        {
                            GenerateZombie_Spitter(camera.X + camera.Width, 0, -1);
                            return;
                        }
                        GenerateZombie_Spitter(camera.X, 0, 1);
                        return;
                    }
                }
                else
                {
                    // Waves from 7 up to maxWaveNbr - 1 land here, also without a StopCamera gate.
                    // Crawlers now come on the fast beat, and spitters come on the very-slow beat
                    // in any difficulty.
                    if (spawnZone[0].IsSpawningNormal)
                    {
                        if (rndGen.Next(1, 10) >= 5)
                        {
                            GenerateBasicZombies(rndGen.Next(0, 20), 0, 1);
                        }
                        else
                        {
                            GenerateBasicZombies(backgroundManager.CurrentBackground.Width - rndGen.Next(0, 20), 0, -1);
                        }
                    }
                    if (spawnZone[0].IsSpawningNormal)
                    {
                        if (waveNbr == 2)
                        {
                            if (rndGen.Next(1, 10) >= 5)
                            {
                                GenerateBat(rndGen.Next(camera.X - 20, camera.X + camera.Width + 20), 0, 0);
                            }
                        }
                        else if (waveNbr > 2 && rndGen.Next(1, 10) >= 5)
                        {
                            GenerateBat(rndGen.Next(20, backgroundManager.CurrentBackground.Width - 20), 0, 0);
                        }
                    }
                    if (spawnZone[0].IsSpawningFast)
                    {
                        if (rndGen.Next(1, 10) >= 5)
                        {
                            GenerateCrawlerZombies(backgroundManager.CurrentBackground.Width - rndGen.Next(20, 40), 0, -1);
                        }
                        else
                        {
                            GenerateCrawlerZombies(rndGen.Next(20, 40), 0, 1);
                        }
                    }
                    if (spawnZone[0].IsSpawningNormal && waveNbr >= 4)
                    {
                        // Same 1/9 shield versus basic split as in waves 5 and 6, applied to the
                        // normal beat.
                        if (waveNbr >= 5 && rndGen.Next(1, 10) >= 9)
                        {
                            if (rndGen.Next(1, 10) >= 5)
                            {
                                GenerateShieldZombies(backgroundManager.CurrentBackground.Width - rndGen.Next(20, 40), 0, -1);
                            }
                            else
                            {
                                GenerateShieldZombies(rndGen.Next(20, 40), 0, 1);
                            }
                        }
                        else if (rndGen.Next(1, 10) >= 5)
                        {
                            GenerateBasicZombies(backgroundManager.CurrentBackground.Width - rndGen.Next(20, 40), 0, -1);
                        }
                        else
                        {
                            GenerateBasicZombies(rndGen.Next(20, 40), 0, 1);
                        }
                    }
                    // A spitter at the camera's right edge with chance 5/9, otherwise at its left
                    // edge.
                    if (spawnZone[0].IsSpawningVerySlow)
                    {
                        if (rndGen.Next(1, 10) >= 5)
                        {
                            GenerateZombie_Spitter(camera.X + camera.Width, 0, -1);
                            return;
                        }
                        GenerateZombie_Spitter(camera.X, 0, 1);
                        return;
                    }
                }
            }
            else if (waveNbr < maxWaveNbr)
            {
                // World 1 stops calling the wave check once waveNbr reaches maxWaveNbr; the exit
                // has already been placed by that last call.
                MustChangeWaveCheck(MilliSecondsElapsed);
            }
        }

        /// <summary>
        /// Spawns World 2's zombies on zone 0's beats while fewer than ZombiesToKillInWave have
        /// spawned, with the mix growing as waveNbr rises. Unlike World1Script, it never checks
        /// StopCamera. It calls MustChangeWaveCheck whenever it is not spawning, including at or
        /// past maxWaveNbr, where the Exit.IsActive guard keeps the exit from being placed again.
        /// </summary>
        public void World2Script(float WorldScriptElapsedTime)
        {
            if (ZombiesSpawn < ZombiesToKillInWave && waveNbr != 0 && waveNbr < maxWaveNbr)
            {
                // Both branches do the same thing: on the fast beat, a basic 20 to 119 px in from
                // the left edge (5/9) or the right edge (4/9).
                if (waveNbr < 5)
                {
                    if (spawnZone[0].IsSpawningFast)
                    {
                        if (rndGen.Next(1, 10) >= 5)
                        {
                            GenerateBasicZombies(rndGen.Next(20, 120), 0, 1);
                        }
                        else
                        {
                            GenerateBasicZombies(backgroundManager.CurrentBackground.Width - rndGen.Next(20, 120), 0, -1);
                        }
                    }
                }
                else if (spawnZone[0].IsSpawningFast)
                {
                    if (rndGen.Next(1, 10) >= 5)
                    {
                        GenerateBasicZombies(rndGen.Next(20, 120), 0, 1);
                    }
                    else
                    {
                        GenerateBasicZombies(backgroundManager.CurrentBackground.Width - rndGen.Next(20, 120), 0, -1);
                    }
                }
                // From wave 2, crawlers join on the normal beat, in the same 20 to 119 px bands.
                if (spawnZone[0].IsSpawningNormal && waveNbr >= 2)
                {
                    if (rndGen.Next(1, 10) >= 5)
                    {
                        GenerateCrawlerZombies(backgroundManager.CurrentBackground.Width - rndGen.Next(20, 120), 0, -1);
                    }
                    else
                    {
                        GenerateCrawlerZombies(rndGen.Next(20, 120), 0, 1);
                    }
                }
                if (spawnZone[0].IsSpawningNormal && waveNbr >= 3)
                {
                    // Two separate draws decide the spitter. A draw of 1 (1/9) gives a right-side
                    // spitter; otherwise a second draw of 8 or 9 (2/9) gives a left-side one. Left
                    // is therefore 8/9 × 2/9 = 16/81, and no spitter 56/81.
                    if (rndGen.Next(1, 10) <= 1)
                    {
                        GenerateZombie_Spitter(backgroundManager.CurrentBackground.Width - rndGen.Next(20, 40), 0, -1);
                    }
                    else if (rndGen.Next(1, 10) >= 8)
                    {
                        GenerateZombie_Spitter(rndGen.Next(20, 40), 0, 1);
                    }
                }
                // From wave 4 the slow beat adds a basic, or from wave 5 a shield with chance 1/9.
                if (spawnZone[0].IsSpawningSlow && waveNbr >= 4)
                {
                    if (waveNbr >= 5 && rndGen.Next(1, 10) >= 9)
                    {
                        if (rndGen.Next(1, 10) >= 5)
                        {
                            GenerateShieldZombies(backgroundManager.CurrentBackground.Width - rndGen.Next(20, 120), 0, -1);
                        }
                        else
                        {
                            GenerateShieldZombies(rndGen.Next(20, 120), 0, 1);
                        }
                    }
                    else if (rndGen.Next(1, 10) >= 5)
                    {
                        GenerateBasicZombies(backgroundManager.CurrentBackground.Width - rndGen.Next(20, 120), 0, -1);
                    }
                    else
                    {
                        GenerateBasicZombies(rndGen.Next(20, 120), 0, 1);
                    }
                }
                // From wave 6, a 1/9 draw adds a spitter on the normal beat, then a 5/9 draw puts
                // it on the right.
                if (spawnZone[0].IsSpawningNormal && waveNbr >= 6 && rndGen.Next(1, 10) >= 9)
                {
                    if (rndGen.Next(1, 10) >= 5)
                    {
                        GenerateZombie_Spitter(backgroundManager.CurrentBackground.Width - rndGen.Next(20, 120), 0, -1);
                    }
                    else
                    {
                        GenerateZombie_Spitter(rndGen.Next(20, 120), 0, 1);
                    }
                }
                // Strong zombies appear only under ExtremeDifficulty, from wave 7, on the
                // ultra-slow beat.
                if (ExtremeDifficulty && spawnZone[0].IsSpawningUltraSlow && waveNbr >= 7)
                {
                    if (rndGen.Next(1, 10) >= 5)
                    {
                        GenerateStrongZombies(backgroundManager.CurrentBackground.Width - rndGen.Next(20, 120), 0, -1);
                        return;
                    }
                    GenerateStrongZombies(rndGen.Next(20, 120), 0, 1);
                    return;
                }
            }
            else
            {
                // Reached when the wave's quota has spawned, while waveNbr is 0, or when waveNbr
                // is at or past maxWaveNbr.
                MustChangeWaveCheck(MilliSecondsElapsed);
            }
        }
    }
}
