/*
 * Resolves the collisions for one frame in the partial GameManager class: what a player touches,
 * what each player bullet hits and what each enemy bullet hits. It also holds the helpers that
 * spawn impact effects and remove killed enemies or cars. Each check method takes one player or
 * bullet index and walks the shared pooled arrays (occludersAndEnemies, powerups, Explosions,
 * RewardsText, bloodOnGround, spawnZone), testing overlap with UserUtilities.Intersects and
 * usually stopping at the first hit with break. Effect helpers never allocate; they take the first
 * inactive pool slot and place nothing when the pool is full. Kills go through DestroyEnemy or
 * DestroyCar, which play the feedback and end with Reset(this) on the slot so it can be reused.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;


namespace JimmyVsZombies
{
    public partial class GameManager
    {
		/// <summary>
		/// Handles everything player i can touch, in a fixed order: powerups, the level exit,
		/// spawners and enemies (including the player's mines and turrets against those enemies),
		/// occluders when driving a car, and hostile spawn zones. The enemy pass ends at the first
		/// spawner or body contact, so one call gives at most one knockback from that pass.
		/// </summary>
		public void CheckPlayerHits(int i)
        {
            // A pickup is only consumed when a free RewardsText slot exists to show its label;
            // with every slot busy the powerup stays active for a later call.
            for (int p = 0; p < iMaxPowerups; p++)
            {
				if (player[i].IsActive && !player[i].IsDead && powerups[p].IsActive && UserUtilities.Intersects(player[i].CommonCollisionBox(), powerups[p].BoundingBox()))
                {
                    for (int j = 0; j < gameUI.RewardsText.Length; j++)
                    {
                        if (!gameUI.RewardsText[j].IsActive)
                        {
                            // GameMode 1 doubles the camera-relative position; otherwise the label
                            // is shifted down by GameHeight once for each player after the first,
                            // e.g. player 2 gets +GameHeight and player 1 gets +0.
                            if (GameMode == 1)
                                gameUI.RewardsText[j].Print((int)(powerups[p].X - camera.X) * 2, (int)(powerups[p].Y) * 2, powerups[p].Str);
                            else
                                gameUI.RewardsText[j].Print((int)(powerups[p].X - camera.X), (int)(powerups[p].Y) + (GameHeight * (i - 1)), powerups[p].Str);
                            powerups[p].Reset();

                            // Type picks the effect: 0 wins the game, 1 deals damage, 2 and 3 give
                            // weapon types 2 and 3, 4 a land mine, 5 a turret, 6 ammo for weapon
                            // type 4. Each branch ends in break, which also leaves the RewardsText
                            // search so only one label is printed.
                            if (powerups[p].Type == 0)
                            {
                                WinGame();
                                powerups[p].Reset();
                                break;
                            }
                            if (powerups[p].Type == 1)
                            {
                                player[i].GetDamage(1);
                                powerups[p].Reset();
                                break;
                            }
                            if (powerups[p].Type == 2)
                            {
                                // Picking up a different weapon replaces the current one with
                                // exactly 100 shots. Picking up the weapon already held adds 100,
                                // capped at MaxHyperBulletsYellow; with a cap of 250 and 200 left,
                                // 200 + 100 = 300 is cut back to 250.
                                if (player[i].iWeaponType != 2)
                                {
                                    player[i].iWeaponType = 2;
                                    player[i].setHyperBullets(100);
                                }
                                else if (player[i].HyperBullets < player[i].MaxHyperBulletsYellow)
                                {
                                    player[i].HyperBullets += 100;
                                    if (player[i].HyperBullets > player[i].MaxHyperBulletsYellow)
                                        player[i].HyperBullets = player[i].MaxHyperBulletsYellow;
                                }
                                break;
                            }
                            if (powerups[p].Type == 3)
                            {
                                // Same rule as the yellow pickup, capped at MaxHyperBulletsGreen.
                                if (player[i].iWeaponType != 3)
                                {
                                    player[i].iWeaponType = 3;
                                    player[i].setHyperBullets(100);
                                }
                                else if (player[i].HyperBullets < player[i].MaxHyperBulletsGreen)
                                {
                                    player[i].HyperBullets += 100;
                                    if (player[i].HyperBullets > player[i].MaxHyperBulletsGreen)
                                        player[i].HyperBullets = player[i].MaxHyperBulletsGreen; 
                                }
                                break;
                            }
                            if (powerups[p].Type == 4)
                            {
                                // Marks the first unowned land mine slot as owned; with all
                                // TurretsAndMines slots already owned, the pickup is used up with
                                // no effect.
                                for (int k = 0; k < player[i].TurretsAndMines; k++)
                                {
                                    if (!player[i].landMine[k].IsOwned)
                                    {
                                        player[i].landMine[k].IsOwned = true;
                                        break;
                                    }
                                }
                                break;
                            }
                            if (powerups[p].Type == 5)
                            {
                                // Same as the land mine pickup, applied to the turret slots.
                                for (int k = 0; k < player[i].TurretsAndMines; k++)
                                {
                                    if (!player[i].turret[k].IsOwned)
                                    {
                                        player[i].turret[k].IsOwned = true;
                                        break;
                                    }
                                }
                                break;
                            }
                            if (powerups[p].Type == 6)
                            {
                                if (player[i].iWeaponType != 4)
                                {
                                    player[i].iWeaponType = 4;
                                    // Shop upgrade 11 raises the bazooka load: switching to weapon
                                    // type 4 gives 50 shots instead of 10.
                                    if (savesAndAchievements.ShopUpgradeIsActivated[11])
                                        player[i].setHyperBullets(50);
                                    else
                                        player[i].setHyperBullets(10);
                                }
                                else if (player[i].HyperBullets < player[i].MaxHyperBulletsBazooka)
                                {
                                    // With the upgrade a refill sets the ammo to 50 rather than
                                    // adding, so 30 becomes 50; without it 10 is added. Either
                                    // result is then capped at MaxHyperBulletsBazooka.
                                    if (savesAndAchievements.ShopUpgradeIsActivated[11])
                                        player[i].HyperBullets = 50;
                                    else
                                        player[i].HyperBullets += 10;
                                    if (player[i].HyperBullets > player[i].MaxHyperBulletsBazooka)
                                        player[i].HyperBullets = player[i].MaxHyperBulletsBazooka;
                                }
                                break;
                            }
                            // Reached for any other Type: the label is shown and the powerup
                            // reset, with no further effect.
                            break;
                        }
                    }
                }
            }

			// Touching the exit advances worlds below 9 by one, ends world 9 with a win only once
			// GrannyUnleashed is set, and gives the end bonus in world 99. The black flash fires
			// in every case, including world 9 before GrannyUnleashed is set.
			if (player[i].IsActive && !player[i].IsDead && Exit.IsActive && UserUtilities.Intersects(player[i].CommonCollisionBox(), Exit.CollisionBox()))
			{
				if (World < 9) NextWorld (World + 1);
                else if (World == 9 && GrannyUnleashed) WinGame();
                else if (World == 99) EndGameBonus();
				FlashBackgroundFX.ActivateBlack();
			}


            // One pass over every enemy/occluder slot handles spawners, mines, turrets, body
            // contact and car crashes for this player.
            for (int j = 0; j < GameManager.MaxOccludersAndEnemies; j++)
            {                
				// A spawner hurts the player and pushes them away from its X: a spawner to the
				// right ejects with -1, otherwise with +1.
				if (occludersAndEnemies[j].spawner.isActive && !player[i].IsRepoping && !player[i].IsDead && player[i].IsActive && !player[i].isZombie && UserUtilities.Intersects(player[i].CollisionBox(), occludersAndEnemies[j].spawner.CollisionBox()))
                {
                    if (!player[i].isZombie)
                    {
                        player[i].GetDamage(-1);
                        // Hurt sound by playerType: 1 and 3 share the boy voice, 2 the girl, 4 the
                        // old girl and 5 the old boy; any other value stays silent. The same chain
                        // repeats in the other damage paths.
                        if (player[i].playerType == 1 || player[i].playerType == 3) soundManager.PlaySound(soundManager.BoyOuchSound);
                        else if (player[i].playerType == 2) soundManager.PlaySound(soundManager.GirlOuchSound);
						else if (player[i].playerType == 4) soundManager.PlaySound(soundManager.OldGirlOuchSound);
						else if (player[i].playerType == 5) soundManager.PlaySound(soundManager.OldBoyOuchSound);
                    }
					
                    if (occludersAndEnemies[j].spawner.X > player[i].X)
                        player[i].Eject(-1);
                    else
                        player[i].Eject(1);
                    break;
                }
				
                // Type 11 and vital objects are left out of mine, turret and body-contact
                // handling.
                if (occludersAndEnemies[j].IsActive && occludersAndEnemies[j].IsEnemy && occludersAndEnemies[j].EnemyType != 11 && !occludersAndEnemies[j].IsVital)
                {					
					// landMine and turret share the index k and the TurretsAndMines bound, so both
					// arrays need at least that many slots.
					for (int k = 0; k < player[i].TurretsAndMines; k++)
					{
						// Enemy j only triggers the mine. The blast then scans all slots again and
						// destroys every eligible enemy inside CollisionBoxForExplosion, j
						// included, with bulletSens 0.
						if (player[i].landMine[k].IsActive && UserUtilities.Intersects(player[i].landMine[k].CollisionBoxPhysic(), occludersAndEnemies[j].CollisionBox()))
						{
							for (int p = 0; p < MaxOccludersAndEnemies; p++)
							{
								if (occludersAndEnemies[p].IsActive && occludersAndEnemies[p].IsEnemy && occludersAndEnemies[p].EnemyType != 11 && !occludersAndEnemies[p].IsVital && UserUtilities.Intersects(player[i].landMine[k].CollisionBoxForExplosion(), occludersAndEnemies[p].CollisionBox()))
								{
									DestroyEnemy(p, 0, (int)occludersAndEnemies[p].X, (int)occludersAndEnemies[p].Y);
								}	
							}
							
							// The mine is spent after one blast, which shows an explosion effect
							// and plays a sound at the mine's position.
							player[i].landMine[k].Reset();
						    Explode(player[i].landMine[k].X, player[i].landMine[k].Y);
						    soundManager.PlaySound(soundManager.ExplosionSound);							
						}
						
						// A turret loses 1 life for each call in which enemy j overlaps it, so
						// contact wears it down over several frames. At zero or below it explodes
						// and its slot is reset.
						if (player[i].turret[k].IsActive && UserUtilities.Intersects(player[i].turret[k].CollisionBox(), occludersAndEnemies[j].CollisionBox()))
						{
							player[i].turret[k].getDamage(1);
							if (player[i].turret[k].Life <= 0)
							{
							    Explode(player[i].turret[k].X, player[i].turret[k].Y);
								player[i].turret[k].Reset();
							}
						}
					}
					
					// Body contact with enemy j counts only while the player is vulnerable:
					// active, not dead, not respawning and not a zombie.
					if (!player[i].IsRepoping && !player[i].IsDead && player[i].IsActive && !player[i].isZombie && UserUtilities.Intersects(player[i].CollisionBox(), occludersAndEnemies[j].CollisionBox()))
					{						
						// && binds tighter than ||, so a car crushes any enemy while a chair
						// crushes only EnemyType 3. A crush counts as a kill for the player and
						// for the saved lifetime total, which stops growing at 99999999.
						if (player[i].IsCar || player[i].IsChair && occludersAndEnemies[j].EnemyType == 3)
						{							
							DestroyEnemy(j, 1, (int)occludersAndEnemies[j].X, (int)occludersAndEnemies[j].Y);	

                            player[i].TotalZombiesKilled++;
                            if (savesAndAchievements.TotalZombiesKilled < 99999999)
                                savesAndAchievements.TotalZombiesKilled++;							
							break;
						}	
								
						// Otherwise the player is hurt and pushed away from the enemy (-1 when the
						// enemy is to the right), except that a player in the chair is not
						// ejected.
						if (occludersAndEnemies[j].X > player[i].X)
						{
							if (!player[i].isZombie)
							{
								player[i].GetDamage(-1);
								if (!player[i].IsChair) player[i].Eject(-1);
								if (player[i].playerType == 1 || player[i].playerType == 3) soundManager.PlaySound(soundManager.BoyOuchSound);
								else if (player[i].playerType == 2) soundManager.PlaySound(soundManager.GirlOuchSound);
								else if (player[i].playerType == 4) soundManager.PlaySound(soundManager.OldGirlOuchSound);
								else if (player[i].playerType == 5) soundManager.PlaySound(soundManager.OldBoyOuchSound);
							}
						}
						else
						{
							if (!player[i].isZombie)
							{
								player[i].GetDamage(-1);
							    if (!player[i].IsChair) player[i].Eject(1);
							    if (player[i].playerType == 1 || player[i].playerType == 3) soundManager.PlaySound(soundManager.BoyOuchSound);						
							    else if (player[i].playerType == 2) soundManager.PlaySound(soundManager.GirlOuchSound);
							    else if (player[i].playerType == 4) soundManager.PlaySound(soundManager.OldGirlOuchSound);
								else if (player[i].playerType == 5) soundManager.PlaySound(soundManager.OldBoyOuchSound);
							}
						}
						// Only the first enemy touched in a call hurts the player.
						break;
					}
                }
                else if (occludersAndEnemies[j].IsActive && occludersAndEnemies[j].IsOccluder && player[i].IsCar && !player[i].IsRepoping && !player[i].IsDead && player[i].IsActive && !player[i].isZombie)
                {
                    // A player whose Y is greater than the occluder's Y minus half its texture
                    // height is tested against the upper car box, otherwise against the lower one.
                    // Either crash destroys the occluder and damages the player; only the first
                    // branch sets ACarWasExplosed.
                    if (player[i].Y > occludersAndEnemies[j].Y - occludersAndEnemies[j].texture.Height / 2)
                    {
                        if (UserUtilities.Intersects(player[i].CarCollisionBox(), occludersAndEnemies[j].CarCollisionBoxUp()))
                        {
							// bulletSens 1 orients the car explosions the same way in both
							// branches.
							DestroyCar(j, 1, (int)occludersAndEnemies[j].X, (int)occludersAndEnemies[j].Y);
							player[i].GetDamage(-1);
							ACarWasExplosed = true;
                            break;
                        }
                    }
                    else
                    {
                        if (UserUtilities.Intersects(player[i].CarCollisionBox(), occludersAndEnemies[j].CarCollisionBoxDown()))
                        {
							DestroyCar(j, 1, (int)occludersAndEnemies[j].X, (int)occludersAndEnemies[j].Y);
							player[i].GetDamage(-1);
                            break;
                        }
                    }
                }
            }
			
			// Hostile spawn zones (IsFromNat) hurt the player and push them away from the zone's
			// X; the loop stops at the first zone touched.
			if (player[i].IsActive && !player[i].IsDead && !player[i].isZombie)
			{
				for (int j = 0; j < spawnZone.Length; j++)
				{
					if (spawnZone[j].IsFromNat && spawnZone[j].isActive && UserUtilities.Intersects(player[i].CollisionBox(), spawnZone[j].CollisionBox()))
					{
						player[i].GetDamage(-1);
						if (!player[i].isZombie)
						{
							if (player[i].playerType == 1 || player[i].playerType == 3) soundManager.PlaySound(soundManager.BoyOuchSound);
							else if (player[i].playerType == 2) soundManager.PlaySound(soundManager.GirlOuchSound);
						    else if (player[i].playerType == 4) soundManager.PlaySound(soundManager.OldGirlOuchSound);
							else if (player[i].playerType == 5) soundManager.PlaySound(soundManager.OldBoyOuchSound);
						}
					
						if(spawnZone[j].X > player[i].X)
						{
							player[i].Eject(-1);
							break;
						}
						else
						{
							player[i].Eject(1);
							break;
						}
					}				
				}
			}
        }
		
		
        /// <summary>
        /// Resolves every active bullet of player p in three stages: against enemies and occluders,
        /// against hostile spawn zones, and against the defended object in extreme difficulty. A
        /// bullet is removed at its first hit in a stage. The later stages test IsActive again, so
        /// a bullet that is no longer active is skipped. The hit streak is updated once, after all
        /// bullets are done.
        /// </summary>
        public void CheckBulletHits(int p)
        {            
            for (int i = 0; i < player[p].bullets.Length; i++)
            {
                if (player[p].bullets[i].IsActive)
                {
                    for (int j = 0; j < MaxOccludersAndEnemies; j++)
                    {
                        if (occludersAndEnemies[j].IsActive && UserUtilities.Intersects(player[p].bullets[i].CollisionBox(), occludersAndEnemies[j].CollisionBox()))
                        {
                            // Only enemies feed the streak; occluders do not.
                            if (occludersAndEnemies[j].IsEnemy)
                            {
                                // Each enemy hit resets TimerHit and raises the streak, which is
                                // capped at 999.
                                player[p].TimerHit = 0;
                                player[p].HitsCounter++;
                                if (player[p].HitsCounter > 999) player[p].HitsCounter = 999;
                                player[p].UpdateScoreAndHitsCounter();
                                // The milestones use ==, so each fires only on the hit that
                                // reaches exactly 50, 100 or 150. The matching achievement (7, 8
                                // or 9) is granted once and never announced again.
                                if (player[p].HitsCounter == 50)
                                {
                                    soundManager.PlaySound(soundManager.FurySound);
                                    gameUI.BigZoomingText.PrintText("Fury !");
                                    if (!savesAndAchievements.Achievements[7])
                                    {
                                        savesAndAchievements.Achievements[7] = true;
                                        gameUI.achievementPopUp.Activate(savesAndAchievements.AchievementTitle[7]);
                                    }
                                }
                                else if (player[p].HitsCounter == 100)
                                {
                                    soundManager.PlaySound(soundManager.DestructionSound);
                                    gameUI.BigZoomingText.PrintText("Destruction !");
                                    if (!savesAndAchievements.Achievements[8])
                                    {
                                        savesAndAchievements.Achievements[8] = true;
                                        gameUI.achievementPopUp.Activate(savesAndAchievements.AchievementTitle[8]);
                                    }
                                }
                                else if (player[p].HitsCounter == 150)
                                {
                                    soundManager.PlaySound(soundManager.AnnihilatorZSound);
                                    gameUI.BigZoomingText.PrintText("Annihilator Z !");
                                    if (!savesAndAchievements.Achievements[9])
                                    {
                                        savesAndAchievements.Achievements[9] = true;
                                        gameUI.achievementPopUp.Activate(savesAndAchievements.AchievementTitle[9]);
                                    }
                                }
                            }

                            // Enemies and occluders take the bullet's BulletPower. A type 3 bullet
                            // that is moving also knocks an enemy back in its direction of travel.
                            if (occludersAndEnemies[j].IsEnemy || occludersAndEnemies[j].IsOccluder)
                            {
                                occludersAndEnemies[j].GetDamage(player[p].bullets[i].BulletPower);

								if (occludersAndEnemies[j].IsEnemy && player[p].bullets[i].bulletType == 3 && player[p].bullets[i].speedX != 0)
								{
									if (player[p].bullets[i].speedX > 0) occludersAndEnemies[j].Eject(1);
									else if (player[p].bullets[i].speedX < 0) occludersAndEnemies[j].Eject(-1);

								}
						                    }

                            if (occludersAndEnemies[j].Life <= 0)
                            {								                           
								// EnemyType 0 objects drop pickups by texture instead of scoring;
								// every other type goes through scoring.
								if(occludersAndEnemies[j].EnemyType != 0)
								{
									// Killing the vital type 16 while GrannyUnleashed is set costs
									// 5000 points, floored at 0, and also hurts the shooter.
									if (occludersAndEnemies[j].IsVital && occludersAndEnemies[j].EnemyType == 16 && GrannyUnleashed)
									{
										if (player[p].IsActive)
										{
											player[p].Score -= 5000;
											if (player[p].Score < 0) player[p].Score = 0;
											player[p].GetDamage(-1);
										}                                       
									}
									else
									{
										// A kill is worth 10 times the current streak, e.g. a
										// streak of 7 gives 70 points, and at most 9990 because
										// the streak caps at 999. Gold gets the same amount, but
										// only outside demo mode and in GameMode 1.
										player[p].Score += 10 * player[p].HitsCounter;
										player[p].TotalZombiesKilled++;
                                    // The saved lifetime total stops counting at 99999999.
                                    if (savesAndAchievements.TotalZombiesKilled < 99999999) savesAndAchievements.TotalZombiesKilled++;
                                    if (!DemoMode && GameMode == 1)
                                    {
                                        savesAndAchievements.Gold += 10 * player[p].HitsCounter;
                                        savesAndAchievements.UpdateGoldText();
                                    }
									}
									player[p].UpdateScoreAndHitsCounter();

                                    // The label shows the streak value and is placed with the same
                                    // single-screen or per-player rule as pickup labels.
                                    for (int k = 0; k < gameUI.RewardsText.Length; k++)
                                    {
                                        if (!gameUI.RewardsText[k].IsActive)
                                        {
                                            if (GameMode == 1)
                                                gameUI.RewardsText[k].Print((int)(occludersAndEnemies[j].X - camera.X) * 2, (int)occludersAndEnemies[j].Y * 2, player[p].HitsCounter);
                                            else
                                                gameUI.RewardsText[k].Print((int)occludersAndEnemies[j].X - camera.X, (int)occludersAndEnemies[j].Y + (GameHeight * (p - 1)), player[p].HitsCounter);
                                            break;
                                        }
                                    }

                                    // Next(0, 100) returns 0 to 99, so > 82 passes on 17 of the
                                    // 100 values. That gives a 17% drop chance for enemies on the
                                    // floor, or for any enemy once GrannyUnleashed is set.
                                    if ((occludersAndEnemies[j].IsOnFloor || GrannyUnleashed) && rndGen.Next(0, 100) > 82)
                                    {
                                        GeneratePowerUps((int)occludersAndEnemies[j].X, (int)occludersAndEnemies[j].Y);
                                    }
								}
								else if(occludersAndEnemies[j].EnemyType == 0)
								{						
									// The drop matches the texture and is centred on the frame
									// horizontally, raised by half the collision texture height;
									// any other texture drops nothing.
									if(occludersAndEnemies[j].texture == WoodBox)
									{
											GeneratePowerUps((int)occludersAndEnemies[j].X + occludersAndEnemies[j].FrameWidth / 2, (int)occludersAndEnemies[j].Y - occludersAndEnemies[j].colTexture.Height / 2);
									}
									else if(occludersAndEnemies[j].texture == WoodBoxLandMine)
									{
										GenerateLandMinePowerUpsFromBoxes((int)occludersAndEnemies[j].X + occludersAndEnemies[j].FrameWidth / 2, (int)occludersAndEnemies[j].Y - occludersAndEnemies[j].colTexture.Height / 2);									
									}	
									else if(occludersAndEnemies[j].texture == WoodBoxTurret)
									{
										GenerateTurretPowerUpsFromBoxes((int)occludersAndEnemies[j].X + occludersAndEnemies[j].FrameWidth / 2, (int)occludersAndEnemies[j].Y - occludersAndEnemies[j].colTexture.Height / 2);
									}
								}									                                

                                // A destroyed occluder on a scrolling background blows up as a
                                // car; everything else goes through DestroyEnemy. Both use the
                                // negated bullet speed as bulletSens and an X shifted right by
                                // half the collision width.
                                if (occludersAndEnemies[j].IsOccluder && backgroundManager.CurrentBackground.IsScrolling)
                                    DestroyCar(j, -player[p].bullets[i].speedX, (int)occludersAndEnemies[j].X + occludersAndEnemies[j].CollisionBox().Width / 2, (int)occludersAndEnemies[j].Y);
                                else
                                {
									if (occludersAndEnemies[j].EnemyType == 11)
									{
										// Killing type 11 stops the background music and plays the
										// end-of-wave sound.
										soundManager.StopBackgroundMusic();
										soundManager.PlaySound(soundManager.EndWave01);

										// Defeating type 11 wipes out every other active
										// non-occluder before type 11 itself is destroyed below.
										for (int k = 0; k < occludersAndEnemies.Length; k++)
										{
											if (k != j && occludersAndEnemies[k].IsActive && !occludersAndEnemies[k].IsOccluder)
											{
												DestroyEnemy(k, 0, (int)occludersAndEnemies[k].X, (int)occludersAndEnemies[k].Y);
											}
										}
									}
                                    // For type 11, DestroyEnemy also drops the guitar and sets
                                    // NatIsDefeated.
                                    DestroyEnemy(j, -player[p].bullets[i].speedX, (int)occludersAndEnemies[j].X + occludersAndEnemies[j].CollisionBox().Width / 2, (int)occludersAndEnemies[j].Y);
                                }
                            }

                            // Only EnemyType 5 and 11 show an impact flash, coloured by bullet
                            // type. Type 1 shots are orange for player types 4 and 5, pink for
                            // type 3 and blue otherwise.
                            if (occludersAndEnemies[j].EnemyType == 5 || occludersAndEnemies[j].EnemyType == 11)
                            {
                                if (player[p].bullets[i].bulletType == 1)
								{									
									if(player[p].playerType == 4 || player[p].playerType == 5)
									{
										ActivateBulletImpactOrange((int)occludersAndEnemies[j].X, player[p].bullets[i].Y, -player[p].bullets[i].speedX);
									}
									else if(player[p].playerType == 3)
									{
										ActivateBulletImpactPink((int)occludersAndEnemies[j].X, player[p].bullets[i].Y, -player[p].bullets[i].speedX);
									}
									else
									{
										ActivateBulletImpactBlue((int)occludersAndEnemies[j].X, player[p].bullets[i].Y, -player[p].bullets[i].speedX);										
									}									
								}	
                                else if (player[p].bullets[i].bulletType == 2) ActivateBulletImpactYellow((int)occludersAndEnemies[j].X, player[p].bullets[i].Y, -player[p].bullets[i].speedX);
								else if (player[p].bullets[i].bulletType == 3) ActivateBulletImpactGreen((int)occludersAndEnemies[j].X, player[p].bullets[i].Y, -player[p].bullets[i].speedX);
                            }
                            
                            // A type 4 bullet triggers BazookaExplosionKills at its own position,
                            // whatever it hit.
                            if (player[p].bullets[i].bulletType == 4) BazookaExplosionKills(player[p].bullets[i].X, player[p].bullets[i].Y);

                            // The break leaves the enemy scan, so one bullet damages at most one
                            // object per call.
                            player[p].removeBullet(i);							
                            break;
                        }
                    }
					
					// Hostile spawn zones absorb bullets with an impact flash but take no damage.
					for (int j = 0; j < spawnZone.Length; j++)
					{
						if (player[p].bullets[i].IsActive && spawnZone[j].IsFromNat && UserUtilities.Intersects(player[p].bullets[i].CollisionBox(), spawnZone[j].CollisionBox()))
						{
							if(player[p].bullets[i].bulletType == 1)
							{
								if(player[p].playerType == 4 || player[p].playerType == 5)
								{
										ActivateBulletImpactOrange(player[p].bullets[i].X, player[p].bullets[i].Y, -player[p].bullets[i].speedX);
								}
								else if(player[p].playerType == 3)
								{
										ActivateBulletImpactPink(player[p].bullets[i].X, player[p].bullets[i].Y, -player[p].bullets[i].speedX);
								}
								else
								{
										ActivateBulletImpactBlue(player[p].bullets[i].X, player[p].bullets[i].Y, -player[p].bullets[i].speedX);
								}								
							}

							else if(player[p].bullets[i].bulletType == 2) ActivateBulletImpactYellow(player[p].bullets[i].X, player[p].bullets[i].Y, -player[p].bullets[i].speedX);
							
							else if (player[p].bullets[i].bulletType == 3) ActivateBulletImpactGreen(player[p].bullets[i].X, player[p].bullets[i].Y, -player[p].bullets[i].speedX);
							
                            player[p].removeBullet(i);
							break;
						}
					}

                    // In ExtremeDifficulty, bullets also hurt the defended object at double power,
                    // and its destruction ends the game. continue moves on to the next bullet.
                    if (player[p].bullets[i].IsActive && ExtremeDifficulty && objToDefense.IsActive && UserUtilities.Intersects(player[p].bullets[i].CollisionBox(), objToDefense.CollisionBox()))
                    {
                        objToDefense.getDamage(player[p].bullets[i].BulletPower * 2);
                        if (objToDefense.Life <= 0) GameOver();
						
						if (player[p].bullets[i].bulletType == 1)
						{
							if(player[p].playerType == 4 || player[p].playerType == 5)
								{
									ActivateBulletImpactOrange(player[p].bullets[i].X, player[p].bullets[i].Y, -player[p].bullets[i].speedX);
							    }
							    else if(player[p].playerType == 3)
							    {
									ActivateBulletImpactPink(player[p].bullets[i].X, player[p].bullets[i].Y, -player[p].bullets[i].speedX);
							    }
							    else
							    {
									ActivateBulletImpactBlue(player[p].bullets[i].X, player[p].bullets[i].Y, -player[p].bullets[i].speedX);
							    }							
						}

                        else if (player[p].bullets[i].bulletType == 2) ActivateBulletImpactYellow(player[p].bullets[i].X, player[p].bullets[i].Y, -player[p].bullets[i].speedX);
						
						else if (player[p].bullets[i].bulletType == 3) ActivateBulletImpactGreen(player[p].bullets[i].X, player[p].bullets[i].Y, -player[p].bullets[i].speedX);

                        player[p].removeBullet(i);
                        continue;
                    }
                }
            }

            // Runs once per call, after all bullets, whether or not anything was hit.
            player[p].UpdateHitsCounter();
        }
		
		
        /// <summary>
        /// Each impact flash takes the first inactive slot among the first MaxOccludersAndEnemies
        /// Explosions; with none free, no flash appears. The last argument is 2 for blue, yellow,
        /// orange and green, and 0 for pink and slime.
        /// </summary>
        public void ActivateBulletImpactBlue(int X, int Y, int bulletSens)
        {
            for (int i = 0; i < MaxOccludersAndEnemies; i++)
            {
                if (!Explosions[i].IsActive)
                {
                    Explosions[i].ActivateSingle(X, Y, bulletSens, t2dBulletExplosionBlue, 2);
                    break;
                }
            }
        }
		
		
        public void ActivateBulletImpactYellow(int X, int Y, int bulletSens)
        {
            for (int i = 0; i < MaxOccludersAndEnemies; i++)
            {
                if (!Explosions[i].IsActive)
                {
                    Explosions[i].ActivateSingle(X, Y, bulletSens, t2dBulletExplosionYellow, 2);
                    break;
                }
            }
        }
		
		public void ActivateBulletImpactOrange(int X, int Y, int bulletSens)
        {
            for (int i = 0; i < MaxOccludersAndEnemies; i++)
            {
                if (!Explosions[i].IsActive)
                {
                    Explosions[i].ActivateSingle(X, Y, bulletSens, t2dBulletExplosionYellow, 2);
                    break;
                }
            }
        }		
		
		/// <summary>
		/// Slime splashes use the same slot search as the impact flashes.
		/// </summary>
		public void ActivateSlimeExplosion(int X, int Y, int bulletSens)
        {
            for (int i = 0; i < MaxOccludersAndEnemies; i++)
            {
                if (!Explosions[i].IsActive)
                {
                    Explosions[i].ActivateSingle(X, Y, bulletSens, t2dBulletExplosionSlime, 0);
                    break;
                }
            }
        }
		
		public void ActivateBulletImpactPink(int X, int Y, int bulletSens)
        {
            for (int i = 0; i < MaxOccludersAndEnemies; i++)
            {
                if (!Explosions[i].IsActive)
                {
                    Explosions[i].ActivateSingle(X, Y, bulletSens, t2dBulletExplosionPink, 0);
                    break;
                }
            }
        }
		
        public void ActivateBulletImpactGreen(int X, int Y, int bulletSens)
        {
            for (int i = 0; i < MaxOccludersAndEnemies; i++)
            {
                if (!Explosions[i].IsActive)
                {
                    Explosions[i].ActivateSingle(X, Y, bulletSens, t2dBulletExplosionGreen, 2);
                    break;
                }
            }
        }
		

        /// <summary>
        /// Resolves enemy bullet i: a player bullet cancels it, turrets and mines absorb it, and a
        /// player it hits is hurt. It is also removed on touching the background's GameAreaBox or
        /// an occluder.
        /// </summary>
        public void CheckEnemyBulletsHits(int i)
        {
            if (enemyBullets[i].IsActive)
            {
				// The player loop starts at 1, so player[0] is never tested.
				for (int p = 1; p < player.Length; p++)
				{
					for (int j = 0; j < player[p].bullets.Length; j++)
					{
						// Shots cancel each other: the first overlapping player bullet is reset
						// together with the enemy bullet.
						if (player[p].bullets[j].IsActive && UserUtilities.Intersects(enemyBullets[i].BoundingBox(), player[p].bullets[j].CollisionBox()))
						{
							player[p].bullets[j].Reset();
							RemoveEnemyBullet(i, 0);
							break;
						}
					}					

					// Turrets and mines absorb the bullet without taking damage.
					for (int k = 0; k < player[p].TurretsAndMines; k++)
					{
                        if (player[p].turret[k].IsActive && UserUtilities.Intersects(enemyBullets[i].BoundingBox(), player[p].turret[k].CollisionBox()))
						{
							RemoveEnemyBullet(i, 0);
							break;
						}
						
						if (player[p].landMine[k].IsActive && UserUtilities.Intersects(enemyBullets[i].BoundingBox(), player[p].landMine[k].CollisionBoxPhysic()))
						{
							RemoveEnemyBullet(i, 0);
							break;
						}
					}
			
					// A hit damages the player, sets IsMorfling and pushes them away from the
					// bullet's X. The bullet is then removed and the player loop ends.
					if (player[p].IsActive && !player[p].IsDead && !player[p].IsRepoping && !player[p].isZombie && UserUtilities.Intersects(enemyBullets[i].BoundingBox(), player[p].CollisionBox()))
					{
						player[p].GetDamage(-1);
						player[p].IsMorfling = true;

						if (enemyBullets[i].X > player[p].X)
						{
							player[p].Eject(-1);
							if (!player[p].isZombie)
							{
								if (player[p].playerType == 1 || player[p].playerType == 3) soundManager.PlaySound(soundManager.BoyOuchSound);
								else if (player[p].playerType == 2) soundManager.PlaySound(soundManager.GirlOuchSound);
								else if (player[p].playerType == 4) soundManager.PlaySound(soundManager.OldGirlOuchSound);
								else if (player[p].playerType == 5) soundManager.PlaySound(soundManager.OldBoyOuchSound);
							}
						}
						else
						{
							player[p].Eject(1);
							if (!player[p].isZombie)
							{
								if (player[p].playerType == 1 || player[p].playerType == 3) soundManager.PlaySound(soundManager.BoyOuchSound);
								else if (player[p].playerType == 2) soundManager.PlaySound(soundManager.GirlOuchSound);
								else if (player[p].playerType == 4) soundManager.PlaySound(soundManager.OldGirlOuchSound);
								else if (player[p].playerType == 5) soundManager.PlaySound(soundManager.OldBoyOuchSound);
							}
						}
						RemoveEnemyBullet(i, 0);
						break;
					}
				}

                // Touching the current background's GameAreaBox removes the bullet.
                if(UserUtilities.Intersects(enemyBullets[i].BoundingBox(), backgroundManager.CurrentBackground.GameAreaBox()))
                {
                    RemoveEnemyBullet(i, 0);
                }

                for (int j = 0; j < occludersAndEnemies.Length; j++)
                {
                    // An occluder takes a fixed 5 damage per enemy bullet and goes through
                    // DestroyEnemy once its life reaches zero; only the first occluder hit is
                    // damaged.
                    if (occludersAndEnemies[j].IsActive && occludersAndEnemies[j].IsOccluder && UserUtilities.Intersects(enemyBullets[i].BoundingBox(), occludersAndEnemies[j].CollisionBox()))
                    {
                        occludersAndEnemies[j].GetDamage(5);
                        if (occludersAndEnemies[j].Life <= 0)
                        {
                            DestroyEnemy(j, 0, (int)occludersAndEnemies[j].X, (int)occludersAndEnemies[j].Y);
                        }
                        RemoveEnemyBullet(i, 0);
                        break;
                    }
                }                
            }
        }
		
		
        /// <summary>
        /// The last-index test runs before that slot's free test, so a full pool triggers the
        /// speed-up; otherwise the first inactive slot gets the splat.
        /// </summary>
        public void ActivateBloodOnGround(int X, int Y)
        {
            for (int i = 0; i < bloodOnGround.Length; i++)
            {
                // When every splat is active, they all fade faster to make room; no new splat is
                // placed this time.
                if (i == bloodOnGround.Length - 1 && bloodOnGround[i].isActive) 
                    SpeedDeactivateBloodOnGround();

                if (!bloodOnGround[i].isActive)
                {
                    bloodOnGround[i].Activate(X, Y);
                    break;
                }
            }
        }


        /// <summary>
        /// Sets SpeedUp on every splat, active or not.
        /// </summary>
        public void SpeedDeactivateBloodOnGround()
        {
            for (int i = 0; i < bloodOnGround.Length; i++)
            {
                bloodOnGround[i].SpeedUp = true;
            }
        }


		/// <summary>
		/// Removes slot i with its effects and bookkeeping. Non-occluders burst in blood, leave a
		/// ground splat unless standing on an occluder, and add one to ZombiesKilledInWave.
		/// Occluders shake the screen and explode, and a vital occluder ends the game. X, Y and
		/// bulletSens only place and orient the effects; the slot is reset last so every step above
		/// still reads its live state.
		/// </summary>
		public void DestroyEnemy(int i, int bulletSens, int X, int Y)		
		{       
			if (!occludersAndEnemies[i].IsOccluder)
			{				
				// Defeating type 11 drops a guitar 35 units in from the background's right edge at
				// height 80, sets NatIsDefeated and activates the enemy's spawner at the enemy's
				// position.
				if (occludersAndEnemies[i].EnemyType == 11)
				{					
					GenerateGuitar(backgroundManager.CurrentBackground.Width - 35, 80);
                    NatIsDefeated = true;
				    occludersAndEnemies[i].spawner.Activate((int)occludersAndEnemies[i].X, (int)occludersAndEnemies[i].Y, 1);					
				}

                for (int e = 0; e < Explosions.Length; e++)
                {
                    if (!Explosions[e].IsActive)
                    {
						// Type 13 gets the large blood burst. The burst sound plays only when an
						// Explosions slot was free.
						if(occludersAndEnemies[i].EnemyType == 13)
						    Explosions[e].ActivateBig(X, Y, bulletSens, t2dBloodExplosion, 1);
						else
						    Explosions[e].ActivateSingle(X, Y, bulletSens, t2dBloodExplosion, 1);
                        soundManager.PlaySound(soundManager.BodyBurstSound);
                        break;
                    }
                }
			}
			else
			{
				ActivateLittleScreenShake();
				soundManager.PlaySound(soundManager.ExplosionSound);			
				
				// Losing a vital occluder ends a GameMode 1 game. In GameMode 2 the versus result
				// goes to player 1 if that player is a zombie, else to player 2 if that player is
				// a zombie, else nothing happens.
				if (occludersAndEnemies[i].IsVital)
				{
					if (GameMode == 1) GameOver();
					else if (GameMode == 2)
					{
						if (player[1].isZombie) GameOverVersus(1);
						else if (player[2].isZombie) GameOverVersus(2);
					}
				}

				for (int j = 0; j < GameManager.MaxOccludersAndEnemies; j++)
				{
					int qX = (int)occludersAndEnemies[i].X + rndGen.Next(0, occludersAndEnemies[i].FrameWidth / 2);
					int qY = (int)occludersAndEnemies[i].Y - rndGen.Next(0, occludersAndEnemies[i].FrameHeight / 2);
					if (!Explosions[j].IsActive)
					{
						// Only one explosion is spawned, at the given X and Y.
						Explosions[j].ActivateSingle(X, Y, bulletSens, t2dExplosion, 0);
						break;
					}
				}			
			}	
						
			if (!occludersAndEnemies[i].IsOccluder)
            {
				if(!occludersAndEnemies[i].IsOnOccluder)
				{
                    // On scrolling backgrounds outside world 99 the splat sits at the enemy's foot
                    // (its Y plus half the texture height); otherwise it goes at the background's
                    // Y.
                    if (backgroundManager.CurrentBackground.IsScrolling && World != 99)
                    {
                        ActivateBloodOnGround(X, (int)occludersAndEnemies[i].Y + occludersAndEnemies[i].texture.Height / 2);
                    }
                    else
                    {
                        ActivateBloodOnGround(X, backgroundManager.CurrentBackground.Y);                        
                    }

				}

				// Non-occluders count toward the wave here, whatever killed them.
				ZombiesKilledInWave++;
            }

            occludersAndEnemies[i].Reset(this);
        }


		/// <summary>
		/// Blows up occluder slot i as a car: a full screen shake, the explosion sound, up to eight
		/// large explosions scattered over the car's frame, then a reset of the slot.
		/// </summary>
		public void DestroyCar(int i, int bulletSens, int X, int Y)		
		{
			ActivateScreenShake();
			soundManager.PlaySound(soundManager.ExplosionSound);
			int e = 0;
			// Loops until eight explosion slots have been filled, or no free slot is left.
			while (e < 8)
			{
				// Each pass fills at most one slot. If a pass finds none, e is unchanged and the
				// loop ends early, e.g. with three free slots it stops after three explosions.
				int filled = e;
                for (int j = 0; j < GameManager.MaxOccludersAndEnemies; j++)
                {
                    // Offsets reach up to FrameWidth - 1 to the right and up to FrameHeight - 1
                    // upward from X, Y. New random values are drawn for every slot examined, busy
                    // ones included.
                    int qX = X + rndGen.Next(0, occludersAndEnemies[i].FrameWidth);
                    int qY = Y - rndGen.Next(0, occludersAndEnemies[i].FrameHeight);
                    if (!Explosions[j].IsActive)
                    {
                        Explosions[j].ActivateBig(qX, qY, bulletSens, t2dExplosion, 0);
						e++;
                        break;
                    }
                }				
				if (e == filled)
					break;
			}
			
            // Reset comes after the explosions because their offsets read the slot's frame size.
            occludersAndEnemies[i].Reset(this);	
		}
    }
}
