/*
 * Creates pickups, weather and speed particles from fixed-size pools, and ends a run by recording
 * results and switching the game state. Each spawner rolls rndGen and then claims the first pool
 * slot whose IsActive is false; it does nothing when every slot is busy. Rain and SpeedEffect add
 * a few particles per call and do nothing unless their flag on backgroundManager is set. They
 * share the scratch fields RainX and RainY, and the Deactivate methods clear the flag and reset
 * the matching pools. EndGameManager watches player state and ends the match through GameOver or
 * GameOverVersus. Every ending method flashes the background, stops the music, updates saved
 * records or achievements before calling Save, and sets gameState.State.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;


namespace JimmyVsZombies
{
    public partial class GameManager
    {
        // Power-ups functions
        public void GeneratePowerUps(int Xplace, int Yplace)
        {
            // Rolls 0–99 once per call and walks the chain below in order, so a roll whose branch
            // is refused drops to the next test. For example, a roll of 5 while a mine is already
            // out fails the first test, skips the turret band and lands on type 1. In GameMode 2
            // the granny band 60–69 is skipped and those rolls fall into the type 2 band. When
            // GrannyUnleashed is true, mines, turrets and type 2 are refused, and any roll from 70
            // up (60 up in mode 2) reaches the branch that breaks without generating anything.
            PowerUpsType = rndGen.Next(0, 100);

            // Only the first inactive slot is considered, since every branch breaks. With no
            // inactive slot the roll is spent and no power-up appears.
            for (int i = 0; i < iMaxPowerups; i++)
            {
                if (powerups[i].IsActive == false)
                {
                    if (PowerUpsType < 10 && TotalMinesCount() == 0 && GrannyUnleashed == false)// 10% chance of obtaining a mine
                    {
                        powerups[i].Generate(Xplace, Yplace, 4);
                        break;
                    }
                    
                    else if (PowerUpsType >= 10 && PowerUpsType < 20 && TotalTurretsCount() == 0 && GrannyUnleashed == false) // 10% chance
                    {
                        powerups[i].Generate(Xplace, Yplace, 5);
                        break;
                    }

                    else if (PowerUpsType < 60) // 40% chance
                    {
                        powerups[i].Generate(Xplace, Yplace, 1);
                        break;
                    }                   
                    
                    else if (PowerUpsType < 70 && GameMode != 2) // 10% chance of getting a granny
                    {
                        powerups[i].Generate(Xplace, Yplace, 6);
                        break;
                    }
                    else if (PowerUpsType < 85 && GrannyUnleashed == false) // the other 15% chance of getting a guitar, if granny is unleashed no other granny can be found
                    {
                        powerups[i].Generate(Xplace, Yplace, 2);
                        break;
                    }
                    else if (GrannyUnleashed == true)
                    {
                        break;
                    }
                    else
                    {
                        powerups[i].Generate(Xplace, Yplace, 3);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Resets every pool slot first, so any power-ups lying on the field are cleared before the
        /// type 0 power-up is placed in the first slot left inactive.
        /// </summary>
        public void GenerateGuitar(int Xplace, int Yplace)
        {
            for (int i = 0; i < iMaxPowerups; i++)
            {
                powerups[i].Reset();
            }
            PowerUpsType = rndGen.Next(0, 100);

            for (int i = 0; i < iMaxPowerups; i++)
            {
                if (powerups[i].IsActive == false)
                {
                    powerups[i].Generate(Xplace, Yplace, 0);
                    break;
                }
            }
        }
        /// <summary>
        /// Even split with no cap on existing mines or turrets, unlike GeneratePowerUps. Rolls
        /// 50–99 give type 4 and rolls 0–49 give type 5. Together the two tests cover every value
        /// Next(0, 100) can return.
        /// </summary>
        public void GenerateRandomPowerUpsFromBoxes(int Xplace, int Yplace)
        {
            PowerUpsType = rndGen.Next(0, 100);

            for (int i = 0; i < iMaxPowerups; i++)
            {
                if (powerups[i].IsActive == false)
                {
                    if (PowerUpsType >= 50 && PowerUpsType <= 99) // land mine
                    {
                        powerups[i].Generate(Xplace, Yplace, 4);
                        break;
                    }
                    else if (PowerUpsType >= 0 && PowerUpsType < 50) // turret
                    {
                        powerups[i].Generate(Xplace, Yplace, 5);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Places a type 5 power-up directly, with no roll, in the first inactive slot, or nothing
        /// if the pool is full.
        /// </summary>
        public void GenerateTurretPowerUpsFromBoxes(int Xplace, int Yplace)
        {
            for (int i = 0; i < iMaxPowerups; i++)
            {
                if (powerups[i].IsActive == false)
                {                   
                       powerups[i].Generate(Xplace, Yplace, 5);
                        break;
                }
            }
        }
        /// <summary>
        /// Same as the turret version, but with type 4.
        /// </summary>
        public void GenerateLandMinePowerUpsFromBoxes(int Xplace, int Yplace)
        {
            for (int i = 0; i < iMaxPowerups; i++)
            {
                if (powerups[i].IsActive == false)
                {
                    powerups[i].Generate(Xplace, Yplace, 4);
                    break;
                }
            }
        }
        
        //Items adding functions
        public void ActivateRain()
        {
            // Only raises the flag; drops appear as Rain is called while the flag stays set.
            backgroundManager.IsRaining = true;
        }

        /// <summary>
        /// Clearing the flag stops Rain from adding drops, and resetting both pools removes drops
        /// and splashes still on screen. Both arrays are walked up to MaxGouttes, so each must hold
        /// at least that many entries.
        /// </summary>
        public void DeactivateRain()
        {
            backgroundManager.IsRaining = false;
            for (int i = 0; i < MaxGouttes; i++)
            {
                GouttesImpacts[i].Reset();
                GouttesTombantes[i].Reset();
            }        
        }

        /// <summary>
        /// Does nothing unless IsRaining is set. Otherwise each call tries to start six falling
        /// drops at random points, with X in [0, background width) and Y in [0, 360), and then
        /// turns finished drops into splashes. A drop that finds no inactive slot is simply lost
        /// for this call.
        /// </summary>
        public void Rain()
        {
            if (backgroundManager.IsRaining == true)
            {
                //Les gouttes
                RainX = rndGen.Next(0, backgroundManager.CurrentBackground.Width);
                RainY = rndGen.Next(0, 360);

                // Only the first drop's X is tested, so thunder fires with odds of 3 in Width per
                // call. With a 1280-wide background that is 3 in 1280.
                if (RainX == 100 || RainX == 200 || RainX == 300)
                {
                    ActivateThunder();
                }


                for (int i = 0; i < MaxGouttes; i++)
                {
                    if(GouttesTombantes[i].IsActive == false)
                    {
                        GouttesTombantes[i].Activate(RainX, RainY);
                        break;
                    }
                }

                //Les gouttes
                RainX = rndGen.Next(0, backgroundManager.CurrentBackground.Width);
                RainY = rndGen.Next(0, 360);

                for (int i = 0; i < MaxGouttes; i++)
                {
                    if (GouttesTombantes[i].IsActive == false)
                    {
                        GouttesTombantes[i].Activate(RainX, RainY);
                        break;
                    }
                }
                //Les gouttes
                RainX = rndGen.Next(0, backgroundManager.CurrentBackground.Width);
                RainY = rndGen.Next(0, 360);

                for (int i = 0; i < MaxGouttes; i++)
                {
                    if (GouttesTombantes[i].IsActive == false)
                    {
                        GouttesTombantes[i].Activate(RainX, RainY);
                        break;
                    }
                }
                //Les gouttes
                RainX = rndGen.Next(0, backgroundManager.CurrentBackground.Width);
                RainY = rndGen.Next(0, 360);

                for (int i = 0; i < MaxGouttes; i++)
                {
                    if (GouttesTombantes[i].IsActive == false)
                    {
                        GouttesTombantes[i].Activate(RainX, RainY);
                        break;
                    }
                }
                //Les gouttes
                RainX = rndGen.Next(0, backgroundManager.CurrentBackground.Width);
                RainY = rndGen.Next(0, 360);

                for (int i = 0; i < MaxGouttes; i++)
                {
                    if (GouttesTombantes[i].IsActive == false)
                    {
                        GouttesTombantes[i].Activate(RainX, RainY);
                        break;
                    }
                }
                //Les gouttes
                RainX = rndGen.Next(0, backgroundManager.CurrentBackground.Width);
                RainY = rndGen.Next(0, 360);

                for (int i = 0; i < MaxGouttes; i++)
                {
                    if (GouttesTombantes[i].IsActive == false)
                    {
                        GouttesTombantes[i].Activate(RainX, RainY);
                        break;
                    }
                }

                //Les gouttes éclaboussées
                for (int i = 0; i < MaxGouttes; i++)
                {
                    // A drop at frame 7 whose Y is greater than RainLimit gets a splash at its own
                    // position, in the first inactive impact slot. Drops above the limit or on
                    // other frames make none, and when the impact pool is full the splash is
                    // dropped.
                    if (GouttesTombantes[i].CurrentFrame == 7 && GouttesTombantes[i].Y > backgroundManager.RainLimit)
                    {
                        for (int j = 0; j < MaxGouttes; j++)
                        {
                            if(GouttesImpacts[j].IsActive == false)
                            {
                                GouttesImpacts[j].Activate(GouttesTombantes[i].X, GouttesTombantes[i].Y);
                                break;
                            }
                        }
                    }
                }
            }
           
        }

        //Item adding functions
        public void ActivateSpeedEffect()
        {
            // Only raises the flag; particles appear as SpeedEffect is called while the flag is
            // set.
            backgroundManager.IsSpeed = true;
        }

        public void DeactivateSpeedEffect()
        {
            // Besides clearing IsSpeed, resets every speed particle so none stay visible after the
            // effect ends.
            backgroundManager.IsSpeed = false;
            for (int i = 0; i < MaxSpeedParticles; i++)
            {
                SpeedParticles[i].Reset();
            }
        }

        /// <summary>
        /// The number of particles per call follows the current background speed: two always, two
        /// more at speed 8 or above, and two more at 12 or above. So speed 5 gives 2, speed 10
        /// gives 4 and speed 12 gives 6. Positions reuse RainX and RainY and the same random area
        /// as rain. Particles beyond the pool's free slots are skipped.
        /// </summary>
        public void SpeedEffect()
        {
            if (backgroundManager.IsSpeed == true)
            {
                if (backgroundManager.CurrentBackground.speed >= 8)
                {
                    RainX = rndGen.Next(0, backgroundManager.CurrentBackground.Width);
                    RainY = rndGen.Next(0, 360);

                    for (int i = 0; i < MaxSpeedParticles; i++)
                    {
                        if (SpeedParticles[i].IsActive == false)
                        {
                            SpeedParticles[i].Activate(RainX, RainY);
                            break;
                        }
                    }
                    
                    RainX = rndGen.Next(0, backgroundManager.CurrentBackground.Width);
                    RainY = rndGen.Next(0, 360);

                    for (int i = 0; i < MaxSpeedParticles; i++)
                    {
                        if (SpeedParticles[i].IsActive == false)
                        {
                            SpeedParticles[i].Activate(RainX, RainY);
                            break;
                        }
                    }
                }
                
                if (backgroundManager.CurrentBackground.speed >= 12)
                {
                    RainX = rndGen.Next(0, backgroundManager.CurrentBackground.Width);
                    RainY = rndGen.Next(0, 360);

                    for (int i = 0; i < MaxSpeedParticles; i++)
                    {
                        if (SpeedParticles[i].IsActive == false)
                        {
                            SpeedParticles[i].Activate(RainX, RainY);
                            break;
                        }
                    }

                    RainX = rndGen.Next(0, backgroundManager.CurrentBackground.Width);
                    RainY = rndGen.Next(0, 360);

                    for (int i = 0; i < MaxSpeedParticles; i++)
                    {
                        if (SpeedParticles[i].IsActive == false)
                        {
                            SpeedParticles[i].Activate(RainX, RainY);
                            break;
                        }
                    }
                }

                RainX = rndGen.Next(0, backgroundManager.CurrentBackground.Width);
                RainY = rndGen.Next(0, 360);

                for (int i = 0; i < MaxSpeedParticles; i++)
                {
                    if (SpeedParticles[i].IsActive == false)
                    {
                        SpeedParticles[i].Activate(RainX, RainY);
                        break;
                    }
                }

                RainX = rndGen.Next(0, backgroundManager.CurrentBackground.Width);
                RainY = rndGen.Next(0, 360);

                for (int i = 0; i < MaxSpeedParticles; i++)
                {
                    if (SpeedParticles[i].IsActive == false)
                    {
                        SpeedParticles[i].Activate(RainX, RainY);
                        break;
                    }
                }
            }
        }

        // Game ending functions
        public void ScoreManager(Player player)
        {
            // Skipped in rush mode; WinGame ranks rush runs through RushScoreManager instead, and
            // a rush game over records no score here. Only one table is touched: the granny table
            // if GrannyUnleashed, else the extreme table if ExtremeDifficulty, else the normal
            // one. So a granny run on extreme difficulty ranks with the granny runs.
            if (RushMode == false)
            {

                if (GrannyUnleashed == true)
                {
                    for (int i = 0; i < savesAndAchievements.GrannyWorldScores.Length; i++)
                    {
                        // Tables are kept highest first, and the first entry the score strictly
                        // beats becomes its slot. Entries from there down move one place and the
                        // last one falls off. With scores 500, 300, 100 and a new 300, the new
                        // entry goes third and 100 is lost, because a tie ranks after the entry it
                        // matches. A new score of 50 enters nothing.
                        if (player.Score > savesAndAchievements.GrannyWorldScores[i].BestScore)
                        {
                            // Copying from the bottom up moves each entry before its source is
                            // overwritten. Running top-down would copy one entry over all the
                            // slots below it.
                            for (int j = savesAndAchievements.GrannyWorldScores.Length - 1; j > i; j--)
                            {
                                savesAndAchievements.GrannyWorldScores[j].BestScore = savesAndAchievements.GrannyWorldScores[j - 1].BestScore;
                                savesAndAchievements.GrannyWorldScores[j].BestPlayer = savesAndAchievements.GrannyWorldScores[j - 1].BestPlayer;
                                savesAndAchievements.GrannyWorldScores[j].TotalZombiesKilled = savesAndAchievements.GrannyWorldScores[j - 1].TotalZombiesKilled;
                            }
                            savesAndAchievements.GrannyWorldScores[i].BestScore = player.Score;
                            savesAndAchievements.GrannyWorldScores[i].BestPlayer = player.Name;
                            savesAndAchievements.GrannyWorldScores[i].TotalZombiesKilled = player.TotalZombiesKilled;                           
                            break;
                        }
                    }
                }
                else if (ExtremeDifficulty == true)
                {
                    for (int i = 0; i < savesAndAchievements.EXworldScores.Length; i++)
                    {
                        if (player.Score > savesAndAchievements.EXworldScores[i].BestScore)
                        {
                            for (int j = savesAndAchievements.EXworldScores.Length - 1; j > i; j--)
                            {
                                savesAndAchievements.EXworldScores[j].BestScore = savesAndAchievements.EXworldScores[j - 1].BestScore;
                                savesAndAchievements.EXworldScores[j].BestPlayer = savesAndAchievements.EXworldScores[j - 1].BestPlayer;
                                savesAndAchievements.EXworldScores[j].TotalZombiesKilled = savesAndAchievements.EXworldScores[j - 1].TotalZombiesKilled;
                            }
                            savesAndAchievements.EXworldScores[i].BestScore = player.Score;
                            savesAndAchievements.EXworldScores[i].BestPlayer = player.Name;
                            savesAndAchievements.EXworldScores[i].TotalZombiesKilled = player.TotalZombiesKilled;   
                            break;
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < savesAndAchievements.worldScores.Length; i++)
                    {
                        if (player.Score > savesAndAchievements.worldScores[i].BestScore)
                        {
                            for (int j = savesAndAchievements.worldScores.Length - 1; j > i; j--)
                            {
                                savesAndAchievements.worldScores[j].BestScore = savesAndAchievements.worldScores[j - 1].BestScore;
                                savesAndAchievements.worldScores[j].BestPlayer = savesAndAchievements.worldScores[j - 1].BestPlayer;
                                savesAndAchievements.worldScores[j].TotalZombiesKilled = savesAndAchievements.worldScores[j - 1].TotalZombiesKilled;
                            }
                            savesAndAchievements.worldScores[i].BestScore = player.Score;
                            savesAndAchievements.worldScores[i].BestPlayer = player.Name;
                            savesAndAchievements.worldScores[i].TotalZombiesKilled = player.TotalZombiesKilled;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rush tables rank by time, lowest first, and record SecondsTimerRush rather than any
        /// value held by the player. In co-op both calls therefore insert the same time, once under
        /// each name. A BestScore of 0 marks an empty slot that any time can fill.
        /// </summary>
        public void RushScoreManager(Player player)
        {
            if (ExtremeDifficulty == true)
            {
                for (int i = 0; i < savesAndAchievements.EXRushWorldScores.Length; i++)
                {
                    // Example: with times 40, 55, 0, a run of 50 beats 55, which moves down into
                    // the empty slot, giving 40, 50, 55. A run of 60 fills the empty slot instead.
                    // The comparison uses the unrounded timer, but the stored value is truncated
                    // by the int cast.
                    if (SecondsTimerRush < savesAndAchievements.EXRushWorldScores[i].BestScore || savesAndAchievements.EXRushWorldScores[i].BestScore == 0)
                    {
                        for (int j = savesAndAchievements.EXRushWorldScores.Length - 1; j > i; j--)
                        {
                            savesAndAchievements.EXRushWorldScores[j].BestScore = savesAndAchievements.EXRushWorldScores[j - 1].BestScore;
                            savesAndAchievements.EXRushWorldScores[j].BestPlayer = savesAndAchievements.EXRushWorldScores[j - 1].BestPlayer;
                            savesAndAchievements.EXRushWorldScores[j].TotalZombiesKilled = savesAndAchievements.EXRushWorldScores[j - 1].TotalZombiesKilled;
                        }
                        savesAndAchievements.EXRushWorldScores[i].BestScore = (int)SecondsTimerRush;
                        savesAndAchievements.EXRushWorldScores[i].BestPlayer = player.Name;
                        savesAndAchievements.EXRushWorldScores[i].TotalZombiesKilled = player.TotalZombiesKilled;
                        break;
                    }
                }
            }
            else
            {
                for (int i = 0; i < savesAndAchievements.RushWorldScores.Length; i++)
                {
                    if (SecondsTimerRush < savesAndAchievements.RushWorldScores[i].BestScore || savesAndAchievements.RushWorldScores[i].BestScore == 0)
                    {
                        for (int j = savesAndAchievements.RushWorldScores.Length - 1; j > i; j--)
                        {
                            savesAndAchievements.RushWorldScores[j].BestScore = savesAndAchievements.RushWorldScores[j - 1].BestScore;
                            savesAndAchievements.RushWorldScores[j].BestPlayer = savesAndAchievements.RushWorldScores[j - 1].BestPlayer;
                            savesAndAchievements.RushWorldScores[j].TotalZombiesKilled = savesAndAchievements.RushWorldScores[j - 1].TotalZombiesKilled;
                        }
                        savesAndAchievements.RushWorldScores[i].BestScore = (int)SecondsTimerRush;
                        savesAndAchievements.RushWorldScores[i].BestPlayer = player.Name;
                        savesAndAchievements.RushWorldScores[i].TotalZombiesKilled = player.TotalZombiesKilled;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Ends a normal run. Each active player's score goes into the tables, then the world 99
        /// survival record is checked, and Save runs only after both are updated.
        /// </summary>
        public void GameOver()
        {
            FlashBackgroundFX.Activate();
            soundManager.StopMusic();

            if (player[1].IsActive == true)
            {
                ScoreManager(player[1]);
            }
            if (player[2].IsActive == true)
            {
                ScoreManager(player[2]);
            }

            // The survival record is replaced when SecondsTimer ties or beats MaxTimeAlive. The
            // label names both gamertags for co-op or one for solo. If neither player is active,
            // the time still changes while the old label stays.
            if (World == 99 && SecondsTimer >= savesAndAchievements.MaxTimeAlive)
            {
                savesAndAchievements.MaxTimeAlive = (int)SecondsTimer;
                savesAndAchievements.sMaxTimeAlive = sSecondsTimer;

                if (player[1].IsActive == true && player[2].IsActive == true)
                {
                    savesAndAchievements.sMaxTimePlayer = savesAndAchievements.GetGamerTagInt(player[1].gamePad) + " and "
                                                        + savesAndAchievements.GetGamerTagInt(player[2].gamePad) + " (coop)";
                }
                else if (player[1].IsActive == true)
                {
                    savesAndAchievements.sMaxTimePlayer = savesAndAchievements.GetGamerTagInt(player[1].gamePad) + " (Solo)";
                }
                else if (player[2].IsActive == true)
                {
                    savesAndAchievements.sMaxTimePlayer = savesAndAchievements.GetGamerTagInt(player[2].gamePad) + " (Solo)";
                }
            }

            soundManager.playSoundEffectInstance(soundManager.GameOver);
            savesAndAchievements.Save(this, gameState, soundManager);
            gameState.Choice = 1;
            gameState.State = gameState.Game_Over;
        }

        /// <summary>
        /// Achievement popups show only on the first unlock: index 0 for any win and index 11 for a
        /// win on extreme difficulty, and both can fire in the same call. Results then go to the
        /// rush time table or the score table depending on RushMode, before Save and the switch to
        /// End_Game.
        /// </summary>
        public void WinGame()
        {
            FlashBackgroundFX.Activate();
            soundManager.StopMusic();

            if (savesAndAchievements.Achievements[0] == false)
            {
                savesAndAchievements.Achievements[0] = true;
                gameUI.achievementPopUp.Activate(savesAndAchievements.AchievementTitle[0]);
            }
            if (ExtremeDifficulty == true && savesAndAchievements.Achievements[11] == false)
            {
                savesAndAchievements.Achievements[11] = true;
                gameUI.achievementPopUp.Activate(savesAndAchievements.AchievementTitle[11]);
            }

            if (RushMode == true)
            {
                if (player[1].IsActive == true)
                {
                    RushScoreManager(player[1]);
                }
                if (player[2].IsActive == true)
                {
                    RushScoreManager(player[2]);
                }
            }

            else
            {
                if (player[1].IsActive == true)
                {
                    ScoreManager(player[1]);
                }
                if (player[2].IsActive == true)
                {
                    ScoreManager(player[2]);
                }
            }

            savesAndAchievements.Save(this, gameState, soundManager);
            gameState.Choice = 1;
            gameState.State = gameState.End_Game;
            soundManager.playSoundEffectInstance(soundManager.Victory);
        }

        /// <summary>
        /// WinnerPlayer must be 1 or 2; it indexes PlayerVictories from zero, so a win for player 2
        /// updates PlayerVictories[1]. Achievement 4 unlocks on the first finished versus match.
        /// The win count is raised after Save, and sPlayerVictories is rebuilt from every count so
        /// the text matches the new totals.
        /// </summary>
        public void GameOverVersus(int WinnerPlayer)
        {
            FlashBackgroundFX.Activate();
            soundManager.StopMusic();
            VersusWinnerPlayer = WinnerPlayer;
            sVersusWinnerPlayer = WinnerPlayer.ToString();

            if (savesAndAchievements.Achievements[4] == false)
            {
                savesAndAchievements.Achievements[4] = true;
                gameUI.achievementPopUp.Activate(savesAndAchievements.AchievementTitle[4]);
            }
            savesAndAchievements.Save(this, gameState, soundManager);
            gameState.Choice = 1;
            gameState.State = gameState.End_Game_Versus;

            PlayerVictories[VersusWinnerPlayer - 1]++;

            for (int i = 0; i < PlayerVictories.Length; i++)
            {
                sPlayerVictories[i] = PlayerVictories[i].ToString();
            }
        }

        /// <summary>
        /// Closes a bonus mission the way GameOver closes a normal run, but without the
        /// survival-time record, and moves to End_Game_Bonus_Mission. ScoreManager still records
        /// nothing when RushMode is set.
        /// </summary>
        public void EndGameBonus()
        {
            FlashBackgroundFX.Activate();
            soundManager.StopMusic();

            if (player[1].IsActive == true)
            {
                ScoreManager(player[1]);
            }
            if (player[2].IsActive == true)
            {
                ScoreManager(player[2]);
            }
            savesAndAchievements.Save(this, gameState, soundManager);
            gameState.Choice = 1;
            gameState.State = gameState.End_Game_Bonus_Mission;
            soundManager.PlaySound(soundManager.EndWave01);

        }

        /// <summary>
        /// GameMode values other than 1 and 2 never end the game here. In mode 1 a player who is
        /// dead or was never active counts as out, so a solo game ends as soon as its one active
        /// player dies.
        /// </summary>
        public void EndGameManager()
        {
            if (GameMode == 1)
            {
                if ((player[1].IsDead == true || player[1].IsActive == false) && (player[2].IsDead == true || player[2].IsActive == false))
                {
                    GameOver();
                }             
            }
            else if (GameMode == 2) //Versus mode
            {
                // On timeout, the win goes to the player who is not the zombie, with player 1
                // checked first. If the clock ran out but neither player is a zombie, the death
                // checks decide. If both players died, player 1 is tested first, so player 2 wins.
                // If the clock ran out and nobody is a zombie or dead, nothing ends.
                if (SecondsTimer <= 0 || player[1].IsDead == true || player[2].IsDead == true)
                {
                    if (SecondsTimer <= 0 && player[1].isZombie == true)
                    {
                        GameOverVersus(2);
                    }
                    else if (SecondsTimer <= 0 && player[2].isZombie == true)
                    {
                        GameOverVersus(1); 
                    }
                    // A timeout is judged first; either way GameOverVersus runs only once.
                    else if (player[1].IsDead == true)
                    {
                        GameOverVersus(2);
                    }
                    else if (player[2].IsDead == true)
                    {
                        GameOverVersus(1);
                    }
                }
            }         
        }

        /// <summary>
        /// Counts how many of player[1] and player[2] are active, giving 0 to 2; index 0 is never
        /// looked at. TmpNbr is a shared field reused as the counter, and the value is rebuilt on
        /// every read.
        /// </summary>
        public int PlayerCounter
        {
            get
            {
                TmpNbr = 0;
                if (player[1].IsActive == true)
                {
                    TmpNbr++;
                }
                if (player[2].IsActive == true)
                {
                    TmpNbr++;
                }
                return TmpNbr;
            }
        }
    }
}
