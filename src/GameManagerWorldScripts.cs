/*
 * Holds the per-world enemy spawn scripts of GameManager; each is called with an elapsed-time
 * value and, on each call, decides which enemies to create from waveNbr, ExtremeDifficulty, the
 * spawn-zone timing flags and draws from rndGen. World3, World5, World6, World7 and World9 spawn
 * only while ZombiesSpawn is below ZombiesToKillInWave and the wave lies between 1 and maxWaveNbr
 * - 1. Otherwise they hand over to MustChangeWaveCheck. World4 is driven by SecondsTimer instead
 * and ends by activating Exit, while World8 stops once NatIsDefeated is set. World4 and World9
 * also step the scroll speed of the current background, and both share the carplace field for lane
 * choice.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace JimmyVsZombies
{
    public partial class GameManager
    {
        #region World3

        /// <summary>
        /// Spawns world 3 enemies on each call, choosing a fixed burst for wave 1,
        /// camera-stop-gated trickles for waves 2 to 4 and an escalating mix from wave 5 on; the
        /// WorldScriptElapsedTime argument is not read, and MustChangeWaveCheck receives
        /// MilliSecondsElapsed instead.
        /// </summary>
        public void World3Script(float WorldScriptElapsedTime)
        {
            // Runs before the guard on every call, so any StopCamera update it makes is in place
            // before waves 2 to 4 test that flag.
            stopCameraCondition();
            // Spawning needs three things: the wave quota must not be filled, the wave must not be
            // 0 and the wave must be below maxWaveNbr. Any failed condition sends control to
            // MustChangeWaveCheck in the else branch instead.
            if (ZombiesSpawn < ZombiesToKillInWave && waveNbr != 0 && waveNbr < maxWaveNbr)
            {
                // The wave 1 burst runs on every call in which the guard holds, so it repeats
                // until ZombiesSpawn reaches ZombiesToKillInWave.
                if (waveNbr == 1)
                {
                    // One basic zombie comes from the left zone facing 1. The rest appear 20 to
                    // 119 pixels inside the camera's right edge facing -1. With camera.X 1000 and
                    // Width 800, that gives x from 1681 to 1780.
                    GenerateBasicZombies(spawnZone[0].X, 0, 1);

                    GenerateZombie_Spitter(camera.X + camera.Width - rndGen.Next(20, 120),
                        0, -1);
                    GenerateCrawlerZombies(camera.X + camera.Width - rndGen.Next(20, 120),
                        0, -1);
                    GenerateZombie_Spitter(camera.X + camera.Width - rndGen.Next(20, 120),
                        0, -1);
                    GenerateBasicZombies(camera.X + camera.Width - rndGen.Next(20, 120),
                        0, -1);
                    GenerateBasicZombies(camera.X + camera.Width - rndGen.Next(20, 120),
                        0, -1);
                    GenerateBasicZombies(camera.X + camera.Width - rndGen.Next(20, 120),
                        0, -1);
                    GenerateCrawlerZombies(camera.X + camera.Width - rndGen.Next(20, 120),
                        0, -1);
                    // On extreme difficulty this single slot becomes a shielded spitter; the rest
                    // of the burst is the same on both difficulties.
                    if (ExtremeDifficulty)
                        GenerateShieldZombies_Spitter(camera.X + camera.Width - rndGen.Next(20, 120),
                            0, -1);
                    else
                        GenerateZombie_Spitter(camera.X + camera.Width - rndGen.Next(20, 120),
                            0, -1);
                    GenerateCrawlerZombies(camera.X + camera.Width - rndGen.Next(20, 120),
                        0, -1);
                    // Returning here keeps the wave-specific and wave 5+ branches below from
                    // adding to the burst.
                    return;
                }

                if (waveNbr == 2)
                {
                    // Waves 2 to 4 spawn nothing until StopCamera is true, so these waves only
                    // start once the camera is held.
                    if (StopCamera)
                    {
                        if (spawnZone[1].IsSpawningNormal)
                        {
                            // Taking rndGen as System.Random, Next(1, 10) yields 1 to 9. A result
                            // of 7 or more (three of nine) gives a spitter, and the other six give
                            // a crawler.
                            if (rndGen.Next(1, 10) >= 7)
                                GenerateZombie_Spitter(spawnZone[1].X, 0, -1);
                            else
                                GenerateCrawlerZombies(spawnZone[1].X, 0, -1);
                        }
                        if (spawnZone[0].IsSpawningSlow)
                        {
                            // Bats get an x anywhere in the visible span, from camera.X up to
                            // camera.X + Width - 1, and direction 0, unlike the ground enemies.
                            GenerateBat(camera.X + rndGen.Next(0, camera.Width), 0, 0);
                        }
                        // Each zone flag is tested on its own, so one call can produce a bat and
                        // zombies from both zones together.
                        if (spawnZone[0].IsSpawningNormal)
                        {
                            if (rndGen.Next(1, 10) >= 7)
                                GenerateBasicZombies(spawnZone[0].X, 0, 1);
                            else
                                GenerateCrawlerZombies(spawnZone[0].X, 0, 1);
                        }
                    }
                }
                else if (waveNbr == 3)
                {
                    if (StopCamera)
                    {
                        if (spawnZone[0].IsSpawningNormal)
                        {
                            // Two separate draws are made. Shield wins 1 in 9, basic wins 8/9 ×
                            // 3/9 ≈ 30%, and crawler takes the remaining ≈ 59%.
                            if (rndGen.Next(1, 10) == 1)
                                GenerateShieldZombies(spawnZone[0].X, 0, 1);
                            else if (rndGen.Next(1, 10) >= 7)
                                GenerateBasicZombies(spawnZone[0].X, 0, 1);
                            else
                                GenerateCrawlerZombies(spawnZone[0].X, 0, 1);
                        }
                        if (spawnZone[1].IsSpawningNormal)
                        {
                            if (rndGen.Next(1, 10) == 1)
                                GenerateShieldZombies(spawnZone[1].X, 0, -1);
                            else if (rndGen.Next(1, 10) >= 7)
                                GenerateBasicZombies(spawnZone[1].X, 0, -1);
                            else
                                GenerateCrawlerZombies(spawnZone[1].X, 0, -1);

                            // This bat is tied to zone 1's normal tick, so it comes alongside each
                            // right-side zombie in wave 3.
                            GenerateBat(camera.X + rndGen.Next(0, camera.Width), 0, 0);
                        }

                        if (ExtremeDifficulty)
                        {
                            // On extreme difficulty only, a shielded spitter is placed at the
                            // background's full width, past the right zone, together with an extra
                            // bat.
                            if (spawnZone[0].IsSpawningUltraSlow)
                            {
                                GenerateShieldZombies_Spitter(backgroundManager.CurrentBackground.Width,
                                    0, -1);
                                GenerateBat(camera.X + rndGen.Next(0, camera.Width), 0, 0);
                            }
                        }
                    }
                }
                else if (waveNbr == 4)
                {
                    if (StopCamera)
                    {
                        // The ultra-slow, slow and normal flags of the same zone are separate ifs,
                        // so several can fire in the same call.
                        if (spawnZone[1].IsSpawningUltraSlow)
                            GenerateShieldZombies(spawnZone[1].X, 0, -1);

                        if (spawnZone[1].IsSpawningSlow)
                            GenerateBasicZombies(spawnZone[1].X, 0, -1);

                        if (spawnZone[0].IsSpawningNormal)
                        {
                            // Next(0, 10) == 1 is a 1 in 10 chance of a spitter; the other nine
                            // results give a basic zombie from the left zone.
                            if (rndGen.Next(0, 10) == 1)
                                GenerateZombie_Spitter(spawnZone[0].X, 0, 1);
                            else
                                GenerateBasicZombies(spawnZone[0].X, 0, 1);
                        }
                        if (spawnZone[1].IsSpawningNormal)
                            GenerateCrawlerZombies(spawnZone[0].X, 0, 1);

                        // Zone 1's ultra-slow tick also adds a spitting bat and its slow tick a
                        // plain bat, both placed inside the camera span.
                        if (spawnZone[1].IsSpawningUltraSlow)
                            GenerateBat_Spitter(camera.X + rndGen.Next(0, camera.Width), 0, 0);
                        if (spawnZone[1].IsSpawningSlow)
                            GenerateBat(camera.X + rndGen.Next(0, camera.Width), 0, 0);
                    }
                }

                // Wave 5 and above is not gated by StopCamera and places enemies by background
                // coordinates rather than spawn-zone X.
                if (waveNbr >= 5)
                {
                    // x 0 is the background's left edge, paired with direction 1.
                    if (spawnZone[0].IsSpawningSlow)
                        GenerateCrawlerZombies(0, 0, 1);

                    if (spawnZone[1].IsSpawningNormal)
                    {
                        // Crawlers appear 20 to 119 pixels inside the right end of the background,
                        // while the basic zombie below starts 20 pixels beyond it.
                        GenerateCrawlerZombies(backgroundManager.CurrentBackground.Width -
                            rndGen.Next(20, 120),
                            0, -1);
                    }
                    if (spawnZone[1].IsSpawningNormal)
                    {
                        GenerateBasicZombies(backgroundManager.CurrentBackground.Width + 20,
                            0, -1);
                    }
                    if (spawnZone[0].IsSpawningNormal)
                    {
                        GenerateBasicZombies(20, 0, 1);
                    }

                    // Both ultra-slow flags add a heavier enemy: shields from beyond the right
                    // end, spitters from x 20 on the left.
                    if (spawnZone[1].IsSpawningUltraSlow)
                    {
                        GenerateShieldZombies(backgroundManager.CurrentBackground.Width + 20,
                            0, -1);
                    }
                    if (spawnZone[0].IsSpawningUltraSlow)
                    {
                        GenerateZombie_Spitter(20, 0, 1);
                    }

                    if (spawnZone[1].IsSpawningUltraSlow)
                        GenerateBat(camera.X + rndGen.Next(0, camera.Width), 0, 0);

                    // Extreme difficulty adds one spitting bat per zone 0 ultra-slow tick; from
                    // wave 7 the block below adds another on the same tick.
                    if (ExtremeDifficulty)
                    {
                        if (spawnZone[0].IsSpawningUltraSlow)
                        {
                            GenerateBat_Spitter(camera.X + rndGen.Next(0, camera.Width), 0, 0);
                        }
                    }
                    // Later thresholds stack on top of the wave 5 mix, so wave 8 runs every block
                    // from here down.
                    if (waveNbr >= 7)
                    {
                        if (spawnZone[0].IsSpawningUltraSlow)
                            GenerateBat_Spitter(camera.X + rndGen.Next(0, camera.Width), 0, 0);
                    }
                    if (waveNbr >= 8)
                    {
                        if (spawnZone[0].IsSpawningSlow)
                        {
                            // Next(0, 2) is 0 or 1, so each side gets half. The zombie starts 20
                            // pixels outside that camera edge facing inward.
                            if (rndGen.Next(0, 2) == 1)
                                GenerateBasicZombies(camera.X - 20, 0, 1);
                            else
                                GenerateBasicZombies(camera.X + camera.Width + 20, 0, -1);
                        }
                    }
                    // Zone 1's very-slow tick adds one more bat across the camera span, on top of
                    // the ultra-slow bat above.
                    if (spawnZone[1].IsSpawningVerySlow)
                        GenerateBat(camera.X + rndGen.Next(0, camera.Width), 0, 0);

                    if (spawnZone[1].IsSpawningUltraSlow)
                    {
                        // The strong zombie's side depends on the wave. Wave 5 uses the right end
                        // facing -1, wave 6 uses x 0 facing 1, and wave 7 onward picks either side
                        // with a coin flip.
                        if (waveNbr == 5)
                        {
                            GenerateStrongZombies(backgroundManager.CurrentBackground.Width, 0, -1);
                        }
                        else if (waveNbr == 6)
                        {
                            GenerateStrongZombies(0, 0, 1);
                        }
                        else if (waveNbr >= 7)
                        {
                            if (rndGen.Next(0, 2) == 1)
                                GenerateStrongZombies(backgroundManager.CurrentBackground.Width, 0, -1);
                            else
                                GenerateStrongZombies(0, 0, 1);
                        }
                    }
                }
            }
            else
                MustChangeWaveCheck(MilliSecondsElapsed);
        }

        #endregion World3

        #region World4

        /// <summary>
        /// Runs world 4 as a countdown rather than a wave quota. The background speeds up as
        /// SecondsTimer falls, enemies and cars arrive from the right while time remains, and the
        /// level exit opens once time is up.
        /// </summary>
        public void World4Script(float WorldScriptElapsedTime)
        {
            // The speed is stepped by the remaining time. Above 40 it is 4, from 21 to 40 it is 8,
            // and from 1 to 20 it is 12. A timer of 30 therefore gives speed 8, and a timer at or
            // below 0 leaves the speed unchanged.
            if (SecondsTimer > 40)
            {
                // Comparing before setSpeed means the setter is only called when the band changes,
                // not on every frame.
                if (backgroundManager.CurrentBackground.speed != 4)
                    backgroundManager.CurrentBackground.setSpeed(4);
            }
            else if (SecondsTimer > 20)
            {
                if (backgroundManager.CurrentBackground.speed != 8)
                    backgroundManager.CurrentBackground.setSpeed(8);
            }
            else if (SecondsTimer > 0)
            {
                if (backgroundManager.CurrentBackground.speed != 12)
                    backgroundManager.CurrentBackground.setSpeed(12);
            }


            // At zero or below, no more spawning happens and the ending sequence runs.
            if (SecondsTimer <= 0)
            {
                // The Exit.IsActive check makes the ending sequence run just once, on the first
                // call after time is up.
                if (Exit.IsActive == false)
                {
                    // Achievement 2 is granted when ACarWasExplosed is still false at the end.
                    // Checking the stored flag first keeps the pop-up from showing again if the
                    // achievement is already owned.
                    if (ACarWasExplosed == false)
                    {
                        if (savesAndAchievements.Achievements[2] == false)
                        {
                            savesAndAchievements.Achievements[2] = true;
                            gameUI.achievementPopUp.Activate(savesAndAchievements.AchievementTitle[2]);
                        }
                    }
                    soundManager.StopBackgroundMusic();
                    soundManager.PlaySound(soundManager.EndWave01);
                    // The exit is placed at the background's width with y 200; the ending sound is
                    // played right after the music is stopped.
                    Exit.Activate(backgroundManager.CurrentBackground.Width, 200, 2);
                }

            }
            else
            {
                #region stage1
                // Extreme difficulty uses a wider car window and adds shield zombies during the
                // last 20 seconds.
                if (ExtremeDifficulty)
                {
                    // Inside this branch SecondsTimer is above 0, so this covers 0 < SecondsTimer
                    // < 20.
                    if (SecondsTimer < 20)
                    {
                        if (spawnZone[0].IsSpawningSlow)
                        {
                            // Ground enemies start 160 pixels past the right end of the
                            // background, with y drawn from 150 to 299, facing -1.
                            GenerateShieldZombies(backgroundManager.CurrentBackground.Width + 160, 150 + rndGen.Next(0, 150), -1);
                        }
                    }
                    if (spawnZone[1].IsSpawningFast)
                    {
                        // carplace is a GameManager field, also written by World9Script. Here 8 or
                        // 9 sends a car in lane 310, 1 or 2 sends one in lane 210, and 3 to 7
                        // (five of nine) gives a basic zombie instead.
                        carplace = rndGen.Next(1, 10);
                        if (carplace >= 8)
                            GenerateCar(310);
                        else if (carplace <= 2)
                            GenerateCar(210);
                        else
                            GenerateBasicZombies(backgroundManager.CurrentBackground.Width + 160, 150 + rndGen.Next(0, 150), -1);

                    }
                }
                else
                {
                    if (spawnZone[1].IsSpawningFast)
                    {
                        // On normal difficulty only 8 gives lane 310 and only 7 gives lane 210, so
                        // seven of nine fast ticks produce a basic zombie.
                        carplace = rndGen.Next(1, 10);
                        if (carplace == 8)
                            GenerateCar(310);
                        else if (carplace == 7)
                            GenerateCar(210);
                        else
                            GenerateBasicZombies(backgroundManager.CurrentBackground.Width + 160, 150 + rndGen.Next(0, 150), -1);
                    }
                }
                #endregion stage1
            }
        }

        #endregion World4

        #region World5

        /// <summary>
        /// Spawns world 5 enemies with the same wave framework as World3Script: a wave 1 burst,
        /// waves 2 to 4 held back by StopCamera, and a wave 5+ mix. It uses double-shield zombies
        /// and adds further bats.
        /// </summary>
        public void World5Script(float WorldScriptElapsedTime)
        {
            // Called before any StopCamera test, as in World3Script.
            stopCameraCondition();
            // The guard matches World3Script, so a filled quota, wave 0 or a wave at maxWaveNbr
            // all go to MustChangeWaveCheck.
            if (ZombiesSpawn < ZombiesToKillInWave && waveNbr != 0 && waveNbr < maxWaveNbr)
            {
                // Ten front-of-camera spawns per call while the guard holds, then an early return
                // keeps the rest of the script from running.
                if (waveNbr == 1)
                {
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
                    if (StopCamera)
                    {
                        if (spawnZone[1].IsSpawningSlow)
                        {
                            GenerateBat(camera.X + rndGen.Next(0, camera.Width), 0, 0);
                        }
                        if (spawnZone[0].IsSpawningVerySlow)
                        {
                            // Results of 8 or 9 (two of nine) give a double-shield zombie on zone
                            // 0's very-slow tick; anything else gives a basic zombie.
                            if (rndGen.Next(1, 10) >= 8)
                                GenerateShieldZombiesX2(spawnZone[0].X, 0, 1);

                            else
                                GenerateBasicZombies(spawnZone[0].X, 0, 1);
                        }
                        if (spawnZone[0].IsSpawningSlow)
                        {
                            // A result of 1 gives a crawler, so eight of nine slow ticks on either
                            // zone produce basic zombies.
                            if (rndGen.Next(1, 10) == 1)
                                GenerateCrawlerZombies(spawnZone[0].X, 0, 1);

                            else
                                GenerateBasicZombies(spawnZone[0].X, 0, 1);
                        }
                        if (spawnZone[1].IsSpawningSlow)
                        {
                            if (rndGen.Next(1, 10) == 1)
                                GenerateCrawlerZombies(spawnZone[1].X, 0, -1);

                            else
                                GenerateBasicZombies(spawnZone[1].X, 0, -1);
                        }
                        if (spawnZone[1].IsSpawningUltraSlow)
                        {
                            // Results of 1 or 2 (two of nine) give a double-shield zombie from the
                            // right zone on its ultra-slow tick.
                            if (rndGen.Next(1, 10) <= 2)
                                GenerateShieldZombiesX2(spawnZone[1].X, 0, -1);

                            else
                                GenerateBasicZombies(spawnZone[1].X, 0, -1);
                        }

                    }
                }
                else if (waveNbr == 3)
                {
                    if (StopCamera)
                    {
                        if (spawnZone[1].IsSpawningNormal)
                        {
                            // Results of 5 to 9 (five of nine) give a basic zombie from the right,
                            // and 1 to 4 give a crawler; the left zone below uses the narrower
                            // three-of-nine split.
                            if (rndGen.Next(1, 10) >= 5)
                                GenerateBasicZombies(spawnZone[1].X, 0, -1);

                            else
                                GenerateCrawlerZombies(spawnZone[1].X, 0, -1);
                        }
                        if (spawnZone[1].IsSpawningUltraSlow)
                        {
                            GenerateShieldZombiesX2(spawnZone[1].X, 0, -1);
                        }
                        if (spawnZone[0].IsSpawningNormal)
                        {
                            if (rndGen.Next(1, 10) >= 7)
                                GenerateBasicZombies(spawnZone[0].X, 0, 1);
                            else
                                GenerateCrawlerZombies(spawnZone[0].X, 0, 1);
                        }
                        if (spawnZone[1].IsSpawningVerySlow)
                        {
                            GenerateBat(camera.X + rndGen.Next(0, camera.Width), 0, 0);
                        }
                        if (spawnZone[0].IsSpawningVerySlow)
                        {
                            GenerateBat(camera.X + rndGen.Next(0, camera.Width), 0, 0);
                        }


                        // Extreme difficulty adds a third bat source on zone 0's ultra-slow tick,
                        // next to the two very-slow bat sources above.
                        if (ExtremeDifficulty)
                        {
                            if (spawnZone[0].IsSpawningUltraSlow)
                            {
                                GenerateBat(camera.X + rndGen.Next(0, camera.Width), 0, 0);
                            }
                        }
                    }
                }
                else if (waveNbr == 4)
                {
                    if (StopCamera)
                    {
                        if (spawnZone[1].IsSpawningVerySlow)
                        {
                            if (rndGen.Next(1, 10) >= 7)
                                GenerateBasicZombies(spawnZone[1].X, 0, -1);

                            else
                                GenerateCrawlerZombies(spawnZone[1].X, 0, -1);
                        }
                        if (spawnZone[0].IsSpawningUltraSlow)
                            GenerateShieldZombiesX2(spawnZone[0].X, 0, 1);

                        if (spawnZone[0].IsSpawningNormal)
                        {
                            if (rndGen.Next(1, 10) >= 7)
                                GenerateBasicZombies(spawnZone[0].X, 0, 1);

                            else
                                GenerateCrawlerZombies(spawnZone[0].X, 0, 1);
                        }
                        if (spawnZone[1].IsSpawningSlow)
                            GenerateBasicZombies(spawnZone[1].X, 0, -1);

                        // Zone 0's ultra-slow tick yields a shielded spitter on extreme difficulty
                        // and a plain spitter otherwise, in addition to the double-shield zombie
                        // from the same tick above.
                        if (spawnZone[0].IsSpawningUltraSlow)
                        {
                            if (ExtremeDifficulty)
                                GenerateShieldZombies_Spitter(spawnZone[0].X, 0, 1);
                            else
                                GenerateZombie_Spitter(spawnZone[0].X, 0, 1);
                        }
                        if (spawnZone[0].IsSpawningSlow)
                            GenerateBat(camera.X + rndGen.Next(0, camera.Width), 0, 0);
                    }
                }

                // As in World3Script, wave 5+ ignores StopCamera and places enemies by background
                // coordinates.
                if (waveNbr >= 5)
                {
                    if (spawnZone[0].IsSpawningSlow)
                        GenerateCrawlerZombies(0, 0, 1);

                    if (spawnZone[1].IsSpawningNormal)
                    {
                        GenerateCrawlerZombies(backgroundManager.CurrentBackground.Width - 
                            rndGen.Next(20, 120),
                            0, -1);
                    }
                    if (spawnZone[1].IsSpawningNormal)
                    {
                        GenerateBasicZombies(backgroundManager.CurrentBackground.Width + 20,
                            0, -1);
                    }
                    if (spawnZone[0].IsSpawningNormal)
                    {
                        GenerateBasicZombies(20,
                            0, 1);
                    }

                    // Each ultra-slow tick places one double-shield zombie 20 pixels past the
                    // right end, then may add one more through the chain below.
                    if (spawnZone[1].IsSpawningUltraSlow)
                    {
                        GenerateShieldZombiesX2(backgroundManager.CurrentBackground.Width + 20,
                            0, -1);

                        // Each condition takes a fresh draw, giving 1/9 for a left double shield,
                        // 8/9 × 1/9 ≈ 10% for a right one and ≈ 8.8% for the third branch. That
                        // third branch only spawns on extreme difficulty.
                        if (rndGen.Next(1, 10) == 1)
                            GenerateShieldZombiesX2(spawnZone[0].X, 0, 1);

                        else if (rndGen.Next(1, 10) == 2)
                            GenerateShieldZombiesX2(spawnZone[1].X, 0, -1);

                        else if (rndGen.Next(1, 10) == 3)
                        {
                            if (ExtremeDifficulty)
                                GenerateShieldZombies_Spitter(spawnZone[1].X, 0, -1);
                        }
                    }
                    // Zone 0's very-slow tick places a spitter at x 20 facing 1 from wave 5 on.
                    if (spawnZone[0].IsSpawningVerySlow)
                    {
                        GenerateZombie_Spitter(20,
                            0, 1);
                    }

                    if (spawnZone[1].IsSpawningVerySlow)
                        GenerateBat(camera.X + rndGen.Next(0, camera.Width), 0, 0);

                    if (spawnZone[0].IsSpawningUltraSlow)
                    {
                        GenerateBat_Spitter(camera.X + rndGen.Next(0, camera.Width), 0, 0);
                    }


                    // From wave 7, each zone 0 very-slow tick adds a spitting bat plus a basic
                    // zombie 20 pixels outside a randomly chosen camera edge.
                    if (waveNbr >= 7)
                    {
                        if (spawnZone[0].IsSpawningVerySlow)
                        {
                            GenerateBat_Spitter(camera.X + rndGen.Next(0, camera.Width), 0, 0);

                            if (rndGen.Next(0, 2) == 1)
                                GenerateBasicZombies(camera.X - 20, 0, 1);

                            else
                                GenerateBasicZombies(camera.X + camera.Width + 20,
                                    0, -1);
                        }

                    }

                    // The strong zombie side follows the same wave 5 / wave 6 / wave 7+ pattern as
                    // World3Script.
                    if (spawnZone[1].IsSpawningUltraSlow)
                    {
                        if (waveNbr == 5)
                        {
                            GenerateStrongZombies(backgroundManager.CurrentBackground.Width, 0, -1);
                        }
                        else if (waveNbr == 6)
                        {
                            GenerateStrongZombies(0, 0, 1);
                        }
                        else if (waveNbr >= 7)
                        {
                            if (rndGen.Next(0, 2) == 1)
                                GenerateStrongZombies(backgroundManager.CurrentBackground.Width, 0, -1);

                            else
                                GenerateStrongZombies(0, 0, 1);
                        }
                    }
                }
            }
            else
                MustChangeWaveCheck(MilliSecondsElapsed);
        }

        #endregion World5

        #region World6

        /// <summary>
        /// Spawns world 6 enemies across the whole background from both ends, with no camera stop.
        /// Enemy types unlock cumulatively as waveNbr rises, and only zone 0's timing flags are
        /// read.
        /// </summary>
        public void World6Script(float WorldScriptElapsedTime)
        {
            // The guard matches World3Script; the else branch hands over to MustChangeWaveCheck.
            if (ZombiesSpawn < ZombiesToKillInWave && waveNbr != 0 && waveNbr < maxWaveNbr)
            {
                if (spawnZone[0].IsSpawningFast)
                {
                    // Five of nine fast ticks place a basic zombie 20 to 119 pixels from the left
                    // end facing 1. The rest place it the same distance from the right end facing
                    // -1.
                    if (rndGen.Next(1, 10) >= 5)
                        GenerateBasicZombies(rndGen.Next(20, 120),
                            0, 1);
                    else
                        GenerateBasicZombies(backgroundManager.CurrentBackground.Width - rndGen.Next(20, 120),
                            0, -1);
                }
                if (spawnZone[0].IsSpawningUltraSlow)
                {
                    // The bat x is drawn between 20 and Width - 21. With System.Random this needs
                    // a background at least 40 pixels wide, since a lower bound above the upper
                    // one throws.
                    if (waveNbr >= 2)
                        GenerateBat(rndGen.Next(20, backgroundManager.CurrentBackground.Width - 20), 0, 0);

                    // From wave 3, only a draw of 9 on an ultra-slow tick adds a strong zombie
                    // near the right end.
                    if (waveNbr >= 3)
                    {
                        if (rndGen.Next(1, 10) >= 9)
                            GenerateStrongZombies(backgroundManager.CurrentBackground.Width - rndGen.Next(20, 120),
                                0, -1);
                    }
                }
                // Crawlers join from wave 3 on normal ticks, split five of nine to the right end
                // and four of nine to the left.
                if (waveNbr >= 3 && spawnZone[0].IsSpawningNormal)
                {
                    if (rndGen.Next(1, 10) >= 5)
                        GenerateCrawlerZombies(backgroundManager.CurrentBackground.Width - rndGen.Next(20, 120),
                            0, -1);
                    else
                        GenerateCrawlerZombies(rndGen.Next(20, 120),
                            0, 1);
                }
                if (waveNbr >= 4 && spawnZone[0].IsSpawningVerySlow)
                {
                    // From wave 5, a draw of 9 replaces this tick's basic zombie with a
                    // double-shield one; waves 4 and below always take the basic branch.
                    if (waveNbr >= 5 && rndGen.Next(1, 10) >= 9)
                    {
                        if (rndGen.Next(1, 10) >= 5)
                            GenerateShieldZombiesX2(backgroundManager.CurrentBackground.Width - rndGen.Next(20, 120),
                                0, -1);
                        else
                            GenerateShieldZombiesX2(rndGen.Next(20, 120), 0, 1);
                    }
                    else
                    {
                        if (rndGen.Next(1, 10) >= 5)
                            GenerateBasicZombies(backgroundManager.CurrentBackground.Width - rndGen.Next(20, 120),
                                0, -1);
                        else
                            GenerateBasicZombies(rndGen.Next(20, 120), 0, 1);
                    }
                    // An independent draw of 9 adds a strong zombie near the left end on top of
                    // whatever the branch above produced.
                    if (rndGen.Next(1, 10) >= 9)
                        GenerateStrongZombies(rndGen.Next(20, 120),
                            0, 1);
                }
                // From wave 5, each ultra-slow tick also adds a guaranteed double-shield zombie;
                // from wave 6 it adds a spitter as well, each with its own side draw.
                if (waveNbr >= 5 && spawnZone[0].IsSpawningUltraSlow)
                {
                    if (rndGen.Next(1, 10) >= 5)
                        GenerateShieldZombiesX2(backgroundManager.CurrentBackground.Width - rndGen.Next(20, 120),
                            0, -1);
                    else
                        GenerateShieldZombiesX2(rndGen.Next(20, 120), 0, 1);
                }
                if (waveNbr >= 6 && spawnZone[0].IsSpawningUltraSlow)
                {
                    if (rndGen.Next(1, 10) >= 5)
                        GenerateZombie_Spitter(backgroundManager.CurrentBackground.Width - rndGen.Next(20, 120),
                            0, -1);
                    else
                        GenerateZombie_Spitter(rndGen.Next(20, 120), 0, 1);
                }
            }
            else
                MustChangeWaveCheck(MilliSecondsElapsed);
        }

        #endregion World6

        #region World7

        /// <summary>
        /// Spawns world 7 enemies close to the camera for waves 1 to 3 and near both ends of the
        /// background in wave 4. Waves above 4 spawn nothing here while the guard holds.
        /// </summary>
        public void World7Script(float WorldScriptElapsedTime)
        {
            // Unlike the other worlds, the else branch only calls MustChangeWaveCheck while
            // waveNbr is below maxWaveNbr, so at the last wave neither path runs.
            if (ZombiesSpawn < ZombiesToKillInWave && waveNbr != 0 && waveNbr < maxWaveNbr)
            {
                #region stage2level1

                // The same ten-spawn front-of-camera burst as World5Script, repeated each call
                // until the quota is reached, with an early return.
                if (waveNbr == 1)
                {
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
                    if (spawnZone[1].IsSpawningFast)
                    {
                        // Wave 2 spawns just inside the camera's left edge, at camera.X plus 20 to
                        // 119, facing 1.
                        GenerateBasicZombies(camera.X + rndGen.Next(20, 120),
                            0, 1);
                    }
                    if (spawnZone[0].IsSpawningSlow)
                    {
                        GenerateBasicZombies(camera.X + rndGen.Next(20, 120),
                            0, 1);
                    }
                    if (ExtremeDifficulty)
                    {
                        if (spawnZone[1].IsSpawningUltraSlow)
                        {
                            GenerateShieldZombies(camera.X + rndGen.Next(20, 120),
                                0, 1);
                        }
                        if (spawnZone[0].IsSpawningVerySlow)
                        {
                            GenerateBasicZombies(camera.X + rndGen.Next(20, 120),
                                0, 1);
                        }
                    }
                }
                else if (waveNbr == 3)
                {
                    if (spawnZone[1].IsSpawningFast)
                    {
                        // Both wave 3 spawns share zone 1's fast tick, so each tick gives two
                        // basic zombies. One sits at camera.X facing -1, and the other is 0 to 19
                        // pixels right of it facing 1.
                        GenerateBasicZombies(camera.X,
                            0, -1);
                    }
                    if (spawnZone[1].IsSpawningFast)
                    {
                        GenerateBasicZombies(camera.X + rndGen.Next(20),
                            0, 1);
                    }
                    if (ExtremeDifficulty)
                    {
                        if (spawnZone[1].IsSpawningUltraSlow)
                        {
                            GenerateShieldZombies(camera.X + rndGen.Next(20, 120),
                                0, 1);
                        }
                    }
                }
                else if (waveNbr == 4)
                {
                    if (spawnZone[0].IsSpawningNormal)
                    {
                        // Wave 4 places basic zombies within 20 pixels of either end of the
                        // background, five of nine on the left facing 1.
                        if (rndGen.Next(1, 10) >= 5)
                            GenerateBasicZombies(rndGen.Next(20),
                                0, 1);
                        else
                            GenerateBasicZombies(backgroundManager.CurrentBackground.Width - 
                                rndGen.Next(20),
                                0, -1);
                    }
                    if (spawnZone[0].IsSpawningUltraSlow)
                    {
                        // Bats are drawn from 20 pixels left of the camera to 19 pixels past its
                        // right edge, and only on five of nine ultra-slow ticks.
                        if (rndGen.Next(1, 10) >= 5)
                            GenerateBat(rndGen.Next(camera.X - 20,
                                camera.X + camera.Width + 20), 0, 0);
                    }
                    if (spawnZone[0].IsSpawningFast)
                    {
                        if (rndGen.Next(1, 10) >= 5)
                            GenerateCrawlerZombies(backgroundManager.CurrentBackground.Width - rndGen.Next(20),
                                0, -1);
                        else
                            GenerateCrawlerZombies(rndGen.Next(20), 
                                0, 1);
                    }
                    // The extreme-only spitters use the same end-of-background placement as the
                    // basic zombies above.
                    if (ExtremeDifficulty)
                    {
                        if (spawnZone[0].IsSpawningVerySlow)
                        {
                            if (rndGen.Next(1, 10) >= 5)
                                GenerateZombie_Spitter(backgroundManager.CurrentBackground.Width - rndGen.Next(20),
                                    0, -1);
                            else
                                GenerateZombie_Spitter(rndGen.Next(20), 
                                    0, 1);
                        }
                    }
                    // Each ultra-slow tick gives a shield zombie at one end, on either difficulty.
                    if (spawnZone[0].IsSpawningUltraSlow)
                    {
                        if (rndGen.Next(1, 10) >= 5)
                            GenerateShieldZombies(backgroundManager.CurrentBackground.Width - rndGen.Next(20),
                                0, -1);
                        else
                            GenerateShieldZombies(rndGen.Next(20),
                                0, 1);
                    }
                }

                #endregion stage2level1
            }
            else if (waveNbr < maxWaveNbr)
                MustChangeWaveCheck(MilliSecondsElapsed);
        }

        #endregion World7

        #region World8

        /// <summary>
        /// Spawns world 8 enemies until NatIsDefeated is set. It uses a wave 1 burst and then a
        /// BossStopSpawn-gated mix keyed to the two zones' X positions. Once NatIsDefeated is set,
        /// it resets any active spawn zones instead of calling MustChangeWaveCheck.
        /// </summary>
        public void World8Script(float WorldScriptElapsedTime)
        {
            // Instead of maxWaveNbr, this guard ends spawning on NatIsDefeated, so the wave count
            // does not limit the mix below.
            if (ZombiesSpawn < ZombiesToKillInWave && waveNbr != 0 && !NatIsDefeated)
            {
                #region stage2level1

                // The burst mixes seven front-of-camera spawns with two spitters and two
                // double-shield zombies, and returns before the BossStopSpawn section.
                if (waveNbr == 1)
                {
                    GenerateZombiesInFrontOfCamera();

                    GenerateZombiesInFrontOfCamera();

                    GenerateZombiesInFrontOfCamera();

                    GenerateZombie_Spitter(camera.X + camera.Width - rndGen.Next(20, 120),
                        0, -1);

                    GenerateZombiesInFrontOfCamera();

                    GenerateZombiesInFrontOfCamera();

                    GenerateZombiesInFrontOfCamera();

                    GenerateZombiesInFrontOfCamera();

                    // The two double-shield zombies sit 64 pixels apart, starting 20 pixels inside
                    // the camera's right edge, and both face 1.
                    GenerateShieldZombiesX2(camera.X + camera.Width - 20,
                        0, 1);
                    GenerateShieldZombiesX2(camera.X + camera.Width - 20 + 64,
                        0, 1);

                    GenerateZombie_Spitter(camera.X + camera.Width - rndGen.Next(20, 120),
                        0, -1);
                    return;
                }

                // From wave 2 on, BossStopSpawn suspends every regular spawn while the outer guard
                // still holds.
                if (!BossStopSpawn)
                {
                    if (spawnZone[0].IsSpawningFast)
                    {
                        // Five of nine fast ticks spawn at zone 0 facing 1, and the rest at zone 1
                        // facing -1.
                        if (rndGen.Next(1, 10) >= 5)
                            GenerateBasicZombies(spawnZone[0].X,
                                0, 1);
                        else
                            GenerateBasicZombies(spawnZone[1].X,
                                0, -1);


                    }
                    if (spawnZone[0].IsSpawningNormal)
                    {
                        // Bats get an x from 0 to Width - 1 anywhere on the background, starting
                        // in wave 2.
                        if (waveNbr >= 2)
                            GenerateBat(rndGen.Next(backgroundManager.CurrentBackground.Width),
                                0, 0);
                    }
                    if (waveNbr >= 3)
                    {
                        if (spawnZone[0].IsSpawningFast)
                        {
                            if (rndGen.Next(1, 10) >= 5)
                                GenerateCrawlerZombies(spawnZone[1].X,
                                    0, -1);
                            else
                                GenerateCrawlerZombies(spawnZone[0].X,
                                    0, 1);
                        }
                    }
                    if (waveNbr >= 2)
                    {
                        if (spawnZone[0].IsSpawningVerySlow)
                        {
                            // From wave 5, a draw of 9 gives double-shield zombies instead of
                            // basic ones on the very-slow tick.
                            if (waveNbr >= 5 && rndGen.Next(1, 10) >= 9)
                            {
                                if (rndGen.Next(1, 10) >= 5)
                                    GenerateShieldZombiesX2(spawnZone[1].X,
                                        0, -1);
                                else
                                    GenerateShieldZombiesX2(spawnZone[0].X,
                                        0, 1);
                            }
                            else
                            {
                                if (rndGen.Next(1, 10) >= 5)
                                    GenerateBasicZombies(spawnZone[1].X,
                                        0, -1);
                                else
                                    GenerateBasicZombies(spawnZone[0].X,
                                        0, 1);
                            }
                            // Next(20) yields 0 to 19, so the extreme-only strong zombie appears
                            // on one of twenty very-slow ticks from wave 3.
                            if (waveNbr >= 3 && ExtremeDifficulty && rndGen.Next(20) == 10)
                            {
                                GenerateStrongZombies(spawnZone[1].X,
                                    0, -1);
                            }
                            // Independently, a draw of 9 adds a strong zombie at zone 0 on any
                            // very-slow tick from wave 2.
                            if (rndGen.Next(1, 10) >= 9)
                            {
                                GenerateStrongZombies(spawnZone[0].X,
                                    0, 1);
                            }
                        }
                    }
                    // From wave 5 the ultra-slow tick adds double-shield zombies, and from wave 6
                    // it adds spitters as well, each with a five-of-nine right-side chance.
                    if (waveNbr >= 5)
                    {
                        if (spawnZone[0].IsSpawningUltraSlow)
                        {
                            if (rndGen.Next(1, 10) >= 5)
                                GenerateShieldZombiesX2(spawnZone[1].X,
                                     0, -1);
                            else
                                GenerateShieldZombiesX2(spawnZone[0].X,
                                    0, 1);
                        }
                    }
                    if (waveNbr >= 6)
                    {
                        if (spawnZone[0].IsSpawningUltraSlow)
                        {
                            if (rndGen.Next(1, 10) >= 5)
                                GenerateZombie_Spitter(spawnZone[1].X,
                                    0, -1);
                            else
                                GenerateZombie_Spitter(spawnZone[0].X,
                                    0, 1);
                        }
                    }
                }

                #endregion stage2level1
            }
            else if (NatIsDefeated)
            {
                // After the defeat, Reset is only called on zones whose isActive is set, and this
                // repeats on each later call while NatIsDefeated stays true.
                if (spawnZone[0].isActive)
                    spawnZone[0].Reset();
                if (spawnZone[1].isActive)
                    spawnZone[1].Reset();
            }
            else
                MustChangeWaveCheck(MilliSecondsElapsed);
        }

        #endregion World8

        #region World9

        /// <summary>
        /// Runs world 9 as a scrolling stage. The background speed is raised with each pair of
        /// waves, ground enemies come from beyond the right end, and Vieux is spawned on lanes from
        /// wave 5.
        /// </summary>
        public void World9Script(float WorldScriptElapsedTime)
        {
            // The speed bands are 2 for waves below 3, 4 for waves 3 and 4, 6 for waves 5 and 6,
            // and 8 for waves 7 and 8. From wave 9 the speed is not touched and keeps its last
            // value. This runs before the spawn guard, so it applies even between waves.
            if (waveNbr < 3)
            {
                if (backgroundManager.CurrentBackground.speed != 2)
                    backgroundManager.CurrentBackground.setSpeed(2);
            }
            else if (waveNbr < 5)
            {
                if (backgroundManager.CurrentBackground.speed != 4)
                    backgroundManager.CurrentBackground.setSpeed(4);
            }
            else if (waveNbr < 7)
            {
                if (backgroundManager.CurrentBackground.speed != 6)
                    backgroundManager.CurrentBackground.setSpeed(6);
            }
            else if (waveNbr < 9)
            {
                if (backgroundManager.CurrentBackground.speed != 8)
                    backgroundManager.CurrentBackground.setSpeed(8);
            }

            // The guard matches World3Script; the else branch hands over to MustChangeWaveCheck.
            if (ZombiesSpawn < ZombiesToKillInWave && waveNbr != 0 && waveNbr < maxWaveNbr)
            {
                #region stage2level1

                // Waves 1 to 4 get basic zombies on zone 0's fast tick, placed like World4's: 160
                // pixels past the right end with y from 150 to 299.
                if (waveNbr < 5)
                {
                    if (spawnZone[0].IsSpawningFast)
                    {
                        GenerateBasicZombies(backgroundManager.CurrentBackground.Width + 160, 150 + rndGen.Next(0, 150), -1);

                    }
                }
                // Wave 8 and above read the normal flag and waves 5 to 7 the slow flag, so Vieux
                // come at a different pace at wave 8.
                if (waveNbr >= 8)
                {
                    if (spawnZone[1].IsSpawningNormal)
                    {
                        carplace = rndGen.Next(1, 10);
                        // carplace values 1 to 4 (four of nine) use lane 280, and 5 to 9 use lane
                        // 210.
                        if (carplace < 5)
                            GenerateVieux(280);
                        else
                            GenerateVieux(210);
                    }
                }
                else if (waveNbr >= 5)
                {
                    if (spawnZone[1].IsSpawningSlow)
                    {
                        carplace = rndGen.Next(1, 10);
                        if (carplace < 5)
                            GenerateVieux(280);
                        else
                            GenerateVieux(210);
                    }
                }
                // Crawlers start in wave 2 and spitters in wave 3, both on zone 0's normal tick,
                // so both can appear in the same call.
                if (spawnZone[0].IsSpawningNormal && waveNbr >= 2)
                    GenerateCrawlerZombies(backgroundManager.CurrentBackground.Width + 160, 150 + rndGen.Next(0, 150), -1);
                if (spawnZone[0].IsSpawningNormal && waveNbr >= 3)
                    GenerateZombie_Spitter(backgroundManager.CurrentBackground.Width + 160, 150 + rndGen.Next(0, 150), -1);
                // From wave 4, slow ticks give basic zombies. From wave 5 a draw of 9 swaps in a
                // shield zombie.
                if (spawnZone[0].IsSpawningSlow && waveNbr >= 4)
                {
                    if (waveNbr >= 5 && rndGen.Next(1, 10) >= 9)
                    {
                        GenerateShieldZombies(backgroundManager.CurrentBackground.Width + 160, 150 + rndGen.Next(0, 150), -1);
                    }
                    else
                    {
                        GenerateBasicZombies(backgroundManager.CurrentBackground.Width + 160, 150 + rndGen.Next(0, 150), -1);
                    }
                }
                // From wave 6, a draw of 9 adds a second spitter on the same normal tick as the
                // wave 3 spitter above.
                if (spawnZone[0].IsSpawningNormal && waveNbr >= 6 && rndGen.Next(1, 10) >= 9)
                    GenerateZombie_Spitter(backgroundManager.CurrentBackground.Width + 160, 150 + rndGen.Next(0, 150), -1);

                #endregion stage2level1
            }
            else
                MustChangeWaveCheck(MilliSecondsElapsed);
        }

        #endregion World9
    }
}
