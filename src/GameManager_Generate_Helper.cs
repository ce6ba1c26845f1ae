/*
 * Turns one player's controller input into movement, jumps, shots, mine and turret placement and a
 * zombie-spawn choice, and spends zombie energy to spawn units. Also drives enemy firing and boss
 * spawn-zone phases, and settles floor and occluder contact for players, land mines, turrets,
 * enemies and the defended object. The contact checks share one rule: overlapping the background's
 * GameAreaBox snaps an object to the floor. Overlapping an active occluder means standing on it
 * when the object's bottom is less than six pixels below the occluder's top, and a side hit when
 * it is deeper.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.GamerServices;

namespace JimmyVsZombies
{
    public partial class GameManager
    {
        /// <summary>
        /// Spawns the unit set picked by Choice at (X, Y) for player P, who must be 1 or 2. Energy
        /// is checked once, up front, against EnergyPrice(World)[Choice], so that table needs an
        /// entry for each choice from 0 to 9. A branch subtracts the price only when it actually
        /// spawns. A Choice that passes the check but matches no branch spawns nothing and costs
        /// nothing.
        /// </summary>
        public void SpawnPlayersZombies(int X, int Y, int Choice, int P)
        {
            // NoSpawn blocks every choice. Because the energy test is >=, fZombieEnergy cannot go
            // below zero here. For example, with 30 energy and a price of 30, the spawn happens
            // and leaves 0.
            if (!player[P].NoSpawn && player[P].fZombieEnergy >= EnergyPrice(World)[Choice])
            {
                // player[3 - P] maps P = 1 to player 2 and P = 2 to player 1. Any other P indexes
                // a different slot.
                int iSens = X > player[3 - P].X ? -1 : 1; // faces the human player, as choice 8 does
                // Ground units (choices 0, 1, 2, 4, 5, 8, 9) are passed Y = 0. Flying and shield
                // units (3, 6, 7) keep the player's Y.
                if (Choice == 0)
                {
                    GenerateBasicZombies(X, 0, iSens);
                    player[P].fZombieEnergy -= EnergyPrice(World)[Choice];
                }
                else if (Choice == 1)
                {
                    // Three basic zombies spaced 20 apart. With X = 300 they appear at 280, 300
                    // and 320, but the price is charged only once.
                    GenerateBasicZombies(X, 0, iSens);
                    GenerateBasicZombies(X+20, 0, iSens);
                    GenerateBasicZombies(X-20, 0, iSens);
                    player[P].fZombieEnergy -= EnergyPrice(World)[Choice];
                }
                else if (Choice == 2)
                {
                    GenerateCrawlerZombies(X, 0, iSens);
                    player[P].fZombieEnergy -= EnergyPrice(World)[Choice];
                }
                else if (Choice == 3)
                {
                    GenerateBat(X, Y, iSens);
                    player[P].fZombieEnergy -= EnergyPrice(World)[Choice];
                }
                else if (Choice == 4)
                {
                    // Tombs are capped at three. ActiveTombs is recounted only by
                    // setActiveEnemiesCount, so a stale count lets an extra tomb through. When the
                    // cap is reached, no energy is taken.
                    if (ActiveTombs < 3)
                    {
                        GenerateTomb(X, 0);
                        player[P].fZombieEnergy -= EnergyPrice(World)[Choice];
                    }
                }
                else if (Choice == 5)
                {
                    // Five basic zombies spaced 20 apart. With X = 300 they appear at 260, 280,
                    // 300, 320 and 340, all for one price.
                    GenerateBasicZombies(X, 0, iSens);
                    GenerateBasicZombies(X + 20, 0, iSens);
                    GenerateBasicZombies(X + 40, 0, iSens);
                    GenerateBasicZombies(X - 20, 0, iSens);
                    GenerateBasicZombies(X - 40, 0, iSens);
                    player[P].fZombieEnergy -= EnergyPrice(World)[Choice];
                }
                else if (Choice == 6)
                {
                    GenerateShieldZombies(X, Y, iSens);
                    player[P].fZombieEnergy -= EnergyPrice(World)[Choice];
                }
                else if (Choice == 7)
                {
                    GenerateBat_Spitter(X, Y, iSens);
                    player[P].fZombieEnergy -= EnergyPrice(World)[Choice];
                }
                else if (Choice == 8)
                {
                    if (P == 1)
                    {
                        if (X > player[2].X)
                        {
                            GenerateStrongZombies(X, 0, -1);
                        }
                        else
                        {
                            GenerateStrongZombies(X, 0, 1);
                        }
                    }
                    else
                    {
                        if (X > player[1].X)
                        {
                            GenerateStrongZombies(X, 0, -1);
                        }
                        else
                        {
                            GenerateStrongZombies(X, 0, 1);
                        }
                    }
                    player[P].fZombieEnergy -= EnergyPrice(World)[Choice];
                }
                else if (Choice == 9)
                {
                    GenerateZombie_Spitter(X, 0, iSens);
                    player[P].fZombieEnergy -= EnergyPrice(World)[Choice];
                }
            }
        }

        /// <summary>
        /// Pauses the game when player i's pad is no longer connected. This applies only while that
        /// player is active and alive, i is neither 0 nor 5, the pad number is neither 0 nor 5, and
        /// PlayerCounter is exactly 1.
        /// </summary>
        public void IfDisconnected(int i)
        {
            if (player[i].gamePad != 0 && player[i].gamePad != 5 && player[i].IsActive && !player[i].IsDead && !ctrlMgr.GamePadIsConnected(player[i].gamePad) && i != 0 && i != 5 && PlayerCounter == 1)
            {
                gameState.State = gameState.Pause;
            }
        }

        /// <summary>
        /// Reads directional input for player P and changes X, Y, directionX, directionY and
        /// IsMoving. Humans change horizontal position directly. Vertical input only sets
        /// directionY, except in cars, chairs and scrolling-type-2 backgrounds, where Y moves
        /// directly. Zombie players move freely in both axes within the camera and level bounds.
        /// </summary>
        public void CheckMovement(KeyboardState ksKeys, int P)
        {
            // While a human is being knocked back (EjectSpeed is not zero), left and right input
            // is ignored entirely, so IsMoving keeps its last value. Zombie players are never
            // blocked by this.
            if (player[P].EjectSpeed == 0f || player[P].isZombie)
            {
                if (ctrlMgr.RightButton_IsPressed(player[P].gamePad))
                {
                    player[P].directionX = 1;
                    if (player[P].isZombie)
                    {
                        // A zombie moving right stays at least one collision-box width inside both
                        // the level's right edge and the camera's right edge. A zombie on pad 5
                        // does not move horizontally at all.
                        if (player[P].X < backgroundManager.CurrentBackground.Width - player[P].CollisionBox().Width
                            && player[P].X < camera.X + camera.Width - player[P].CollisionBox().Width && player[P].gamePad != 5)
                        {
                            player[P].X += player[P].Speed;
                        }
                    }
                    else
                    {
                        // Blocks walking only while directionY is -1 and the player is on the
                        // floor. In the air, down plus sideways still moves.
                        if (player[P].directionY != -1 || player[P].directionY == -1 && !player[P].IsOnFloor)
                        {
                            player[P].IsMoving = true;
                            if (player[P].X < backgroundManager.CurrentBackground.Width - player[P].CollisionBox().Width
                                && player[P].X < camera.X + camera.Width - player[P].CollisionBox().Width)
                            {
                                player[P].X += player[P].Speed;
                                // Steps first, then steps back if the new position pushes into an
                                // occluder's side. The player is never left overlapping a wall,
                                // and the check uses isPlayerTouchingOccluder's six-pixel rule.
                                if (isPlayerTouchingOccluder(P))
                                {
                                    player[P].X -= player[P].Speed;
                                }
                            }
                        }
                    }
                }
                else if (ctrlMgr.LeftButton_IsPressed(player[P].gamePad))
                {
                    // Cars and chairs keep facing right when moving left, since only the right
                    // branch sets directionX for them.
                    if (!player[P].IsCar && !player[P].IsChair)
                    {
                        player[P].directionX = -1;
                    }
                    if (player[P].isZombie)
                    {
                        // The left bound mirrors the right one. With a box width of 40 and
                        // camera.X of 1000, the player only moves while X is greater than 1040 and
                        // greater than 40.
                        if (player[P].X > player[P].CollisionBox().Width
                            && player[P].X > camera.X + player[P].CollisionBox().Width && player[P].gamePad != 5)
                        {
                            player[P].X -= player[P].Speed;
                        }
                    }
                    else
                    {
                        if (player[P].directionY != -1 || player[P].directionY == -1 && !player[P].IsOnFloor)
                        {
                            player[P].IsMoving = true;
                            if (player[P].X > player[P].CollisionBox().Width
                                && player[P].X > camera.X + player[P].CollisionBox().Width)
                            {
                                player[P].X -= player[P].Speed;
                                if (isPlayerTouchingOccluder(P))
                                {
                                    player[P].X += player[P].Speed;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // With no horizontal input, IsMoving is cleared even for zombies and vehicles.
                    player[P].IsMoving = false;
                }
            }
            if (ctrlMgr.UpButton_IsPressed(player[P].gamePad))
            {
                if (player[P].isZombie)
                {
                    // A zombie can rise until Y reaches 0, so the last step may take it up to
                    // Speed above 0. Pad 5 does not move.
                    if (player[P].Y > 0f && player[P].gamePad != 5)
                    {
                        player[P].Y -= player[P].Speed;
                    }
                }
                else if (player[P].IsCar || player[P].IsChair)
                {
                    // Cars and chairs are kept between Y = 150 and Y = 290. The check happens
                    // before the step, so one step may overshoot by up to Speed.
                    if (player[P].Y > 150f)
                    {
                        player[P].Y -= player[P].Speed;
                    }
                }
                else
                {
                    player[P].directionY = 1;
                }
                // On backgrounds with ScrollingType 2 this extra step applies to every kind of
                // player, on top of the branch above. A zombie, car or chair there moves by twice
                // Speed, and a walking human moves vertically at Speed.
                if (backgroundManager.CurrentBackground.ScrollingType == 2 && player[P].Y > player[P].CollisionBox().Height)
                {
                    player[P].Y -= player[P].Speed;
                }
            }
            else
            {
                if (ctrlMgr.DownButton_IsPressed(player[P].gamePad))
                {
                    if (player[P].isZombie)
                    {
                        if (player[P].Y < GameHeight && player[P].gamePad != 5)
                        {
                            player[P].Y += player[P].Speed;
                        }
                    }
                    else if (player[P].IsCar || player[P].IsChair)
                    {
                        if (player[P].Y < 290f)
                        {
                            player[P].Y += player[P].Speed;
                        }
                    }
                    else
                    {                    
                        // On foot, holding down only records directionY = -1. The horizontal
                        // branches above then stop walking while grounded, and a jump resets it.
                        player[P].directionY = -1; 
                    }
                    if (backgroundManager.CurrentBackground.ScrollingType == 2 && player[P].Y < (float)GameHeight - player[P].CollisionBox().Height)
                    {
                        player[P].Y += player[P].Speed;
                    }
                }
                else
                {
                    // directionY returns to 0 only when neither up nor down is held.
                    player[P].directionY = 0;
                }
            }
        }

        /// <summary>
        /// Handles the action buttons for player P. The pause, mine, turret, previous and next
        /// buttons share one ButtonTimer, so any of them firing delays all the others. Jump and
        /// shot each keep their own timer. For zombie players, jump and shot both spawn the
        /// ZombieChoice unit through SpawnPlayersZombies, and the mine, turret, previous and next
        /// buttons cycle ZombieChoice through 0 to 9.
        /// </summary>
        public void CheckKeysAndButtons(KeyboardState ksKeys, int P, float elapsed)
        {
            // Pause, previous and next need ButtonTimer to be strictly greater than the delay.
            // Mine and turret accept equality.
            if (ctrlMgr.PauseButton_IsPressed(player[P].gamePad) && player[P].ButtonTimer > player[P].ButtonTimerDelay)
            {
                gameState.State = gameState.Pause;
                player[P].ButtonTimer = 0;
                gameState.Choice = 1;
            }
            if (ctrlMgr.JumpButton_IsPressed(player[P].gamePad))
            {
                if (!player[P].isZombie)
                {
                    if (!player[P].IsCar && !player[P].IsChair)
                    {
                        if (player[P].IsOnFloor)
                        {
                            // JumpDelayTimer grows only while jump is released, at the else below.
                            // Holding jump after landing does not re-trigger until the button is
                            // released long enough for the timer to pass JumpDelay.
                            if (player[P].JumpDelayTimer > player[P].JumpDelay)
                            {
                                player[P].jump();
                                player[P].JumpDelayTimer = 0;
                                // A jump cancels a held-down state, so the player is not left in
                                // the grounded down pose when landing.
                                if (player[P].directionY == -1)
                                {
                                    player[P].directionY = 0;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Zombie players reuse the jump timer as a spawn cooldown measured against
                    // FireDelay. The timer resets even if SpawnPlayersZombies spent nothing
                    // because energy was too low.
                    if (player[P].JumpDelayTimer >= player[P].FireDelay)
                    {
                        SpawnPlayersZombies((int)player[P].X, (int)player[P].Y, player[P].ZombieChoice, P);
                        player[P].JumpDelayTimer = 0;
                    }
                }
            }
            else
            {
                // Both jump paths depend on this. The cooldown only runs down while the button is
                // up.
                player[P].JumpDelayTimer += elapsed;
            }

            if (ctrlMgr.ShotButton_IsPressed(player[P].gamePad))
            {
                // BulletDelayTimer advances only while shot is released, so a held button fires
                // again only when AutomaticShotTimer (advanced elsewhere) reaches
                // AutomaticShotDelay. That path is open to humans only, so zombies must release
                // between spawns.
                if (player[P].BulletDelayTimer >= player[P].FireDelay || 
                    (player[P].AutomaticShotTimer >= player[P].AutomaticShotDelay && !player[P].isZombie))
                {
                    if (player[P].isZombie)
                    {
                        SpawnPlayersZombies((int)player[P].X, (int)player[P].Y, player[P].ZombieChoice, P);

                    }
                    else
                    {
                        player[P].isShooting = true;
                    }
                    // Both timers reset on every accepted press, so a tap and a held shot share
                    // one cadence.
                    player[P].BulletDelayTimer = 0;
                    player[P].AutomaticShotTimer = 0f;
                }

            }
            else
            {
                player[P].BulletDelayTimer += elapsed;
            }

            if (ctrlMgr.MineButton_IsPressed(player[P].gamePad) && player[P].ButtonTimer >= player[P].ButtonTimerDelay)
            {
                if (!player[P].isZombie)
                {
                    // Places the first land mine slot, among the first TurretsAndMines entries,
                    // that is owned but not yet active. ButtonTimer resets only when a mine is
                    // actually placed, so a failed press costs no delay.
                    for (int i = 0; i < player[P].TurretsAndMines; i++)
                    {
                        if (!player[P].landMine[i].IsActive && player[P].landMine[i].IsOwned)
                        {
                            player[P].landMine[i].Activate((int)player[P].X, (int)player[P].Y);
                            player[P].ButtonTimer = 0;
                            break;
                        }
                    }
                }
                else 
                {
                    // Cycles ZombieChoice forward with wraparound: 9 becomes 0. This keeps it
                    // within the ten choices that SpawnPlayersZombies handles.
                    if (player[P].ZombieChoice >= 9)
                    {
                        player[P].ZombieChoice = 0;
                    }
                    else
                    {
                        player[P].ZombieChoice++;
                    }
                    player[P].ButtonTimer = 0;
                }
            }
            if (ctrlMgr.TurretButton_IsPressed(player[P].gamePad) && player[P].ButtonTimer >= player[P].ButtonTimerDelay)
            {
                if (!player[P].isZombie)
                {
                    // Same slot search as for mines. The turret also takes the player's current
                    // facing, directionX.
                    for (int i = 0; i < player[P].TurretsAndMines; i++)
                    {
                        if (!player[P].turret[i].IsActive && player[P].turret[i].IsOwned)
                        {
                            player[P].turret[i].Activate((int)player[P].X, (int)player[P].Y, player[P].directionX);
                            player[P].ButtonTimer = 0;
                            break;
                        }
                    }
                }
                else
                {
                    // Cycles backward with wraparound: 0 becomes 9. The turret button therefore
                    // undoes the mine button for zombie players.
                    if (player[P].ZombieChoice <= 0)
                    {
                        player[P].ZombieChoice = 9;
                    }
                    else
                    {
                        player[P].ZombieChoice--;
                    }
                    player[P].ButtonTimer = 0;
                }
            }
            if (ctrlMgr.PreviousButton_IsPressed(player[P].gamePad) && player[P].ButtonTimer > player[P].ButtonTimerDelay)
            {
                if (player[P].isZombie)
                {
                    if (player[P].ZombieChoice <= 0)
                    {
                        player[P].ZombieChoice = 9;
                    }
                    else
                    {
                        player[P].ZombieChoice--;
                    }
                }
                // ButtonTimer resets on any accepted press, even for a human, for whom the button
                // otherwise does nothing.
                player[P].ButtonTimer = 0;
            }

            if (ctrlMgr.NextButton_IsPressed(player[P].gamePad) && player[P].ButtonTimer > player[P].ButtonTimerDelay)
            {
                if (player[P].isZombie)
                {
                    if (player[P].ZombieChoice >= 9)
                    {
                        player[P].ZombieChoice = 0;
                    }
                    else
                    {
                        player[P].ZombieChoice++;
                    }
                }
                player[P].ButtonTimer = 0;
            }

        }

        public void PlayerControllerVibration()
        {
            if (gameState.State == gameState.In_Game)
            {
                if (player[1].IsMorfling || player[1].DurationTimer > 0f)
                {
                    if (!player[1].IsDead)
                    {
                        return;
                    }
                }
                if (player[2].IsMorfling || player[2].DurationTimer > 0f)
                {
                    if (!player[2].IsDead)
                    {
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Starts the screen flash effect and plays the storm sound together as one thunder event.
        /// </summary>
        public void ActivateThunder()
        {
            FlashBackgroundFX.Activate();
            soundManager.PlaySound(soundManager.StormSound);
        }

        public void UpdateAlphaBloody()
        {
            if (AlphaMoveBloody <= 0)
            {
                AlphaMoveBloody = 1;
            }
            else
            {
                if (AlphaMoveBloody >= 255)
                {
                    AlphaMoveBloody = -1;
                }
            }
            AlphaMoveBloody += AlphaMoveBloody;
        }

        /// <summary>
        /// Runs one enemy's attack logic toward the target point (X, Y). A pending shot is consumed
        /// through IsFiring, and its form depends on BulletsType: 1 fires a bullet, 2 runs the boss
        /// phase machine over spawnZone 0 and 1 and BossStopSpawn, and 3 spawns a basic zombie.
        /// </summary>
        public void EnmiesFiring(int iEnemy, int X, int Y)
        {
            // && binds tighter than ||, so types 11, 12 and 14 always act, while any other enemy
            // acts only when its X is strictly within 512 of X. With X = 1000, an enemy at 489 is
            // skipped and one at 1511 is also skipped.
            if (occludersAndEnemies[iEnemy].EnemyType == 11 || occludersAndEnemies[iEnemy].EnemyType == 12 || occludersAndEnemies[iEnemy].EnemyType == 14 ||
                occludersAndEnemies[iEnemy].X > X - 512 && occludersAndEnemies[iEnemy].X < X + 512)
            {
                // A type-14 enemy with BulletsType 0 keeps spawnZone 1 active 80 pixels left of
                // itself on every call, not only when firing.
                if (occludersAndEnemies[iEnemy].BulletsType == 0 && occludersAndEnemies[iEnemy].EnemyType == 14 && !spawnZone[1].isActive)
                {
                    spawnZone[1].ActivateByNat((int)occludersAndEnemies[iEnemy].X - 80, backgroundManager.CurrentBackground.Y, 2);
                }
                // All BulletsType handling below runs once per firing event. IsFiring is cleared
                // at the end whatever the type, so a type with no branch simply drops the shot.
                if (occludersAndEnemies[iEnemy].IsFiring)
                {
                    if (occludersAndEnemies[iEnemy].BulletsType == 1)
                    {
                        FireEnemyBullet(iEnemy, X, Y);
                    }
                    else
                        if (occludersAndEnemies[iEnemy].BulletsType == 2)
                        {
                            // Before any phase runs, both boss spawn zones are made active. Zone 1
                            // starts 80 left of the boss and zone 0 at X = 20, both at the
                            // background's Y.
                            if (!spawnZone[1].isActive)
                            {
                                spawnZone[1].ActivateByNat((int)occludersAndEnemies[iEnemy].X - 80, backgroundManager.CurrentBackground.Y, 2);
                            }
                            if (!spawnZone[0].isActive)
                            {
                                spawnZone[0].ActivateByNat(20, backgroundManager.CurrentBackground.Y, 2);
                            }

                            // Phases 1 and 3 shoot. Phase 1 lets the zones keep spawning, while
                            // phase 3 stops them through BossStopSpawn.
                            if (occludersAndEnemies[iEnemy].WeaponPhase == 1)
                            {
                                FireEnemyBullet(iEnemy, X, Y);
                                BossStopSpawn = false;
                            }
                            else if (occludersAndEnemies[iEnemy].WeaponPhase == 2)
                            {
                                // Phase 2 spreads the zones 20 pixels per firing event. Zone 0
                                // moves left until its X is 20 or less, and zone 1 moves right
                                // without a limit. With the boss at 600, zone 1 goes 520, 540, 560
                                // over three events.
                                if (spawnZone[0].isActive && spawnZone[0].X > 20)
                                {
                                    spawnZone[0].X -= 20;
                                }
                                if (spawnZone[1].isActive)
                                {
                                    spawnZone[1].X += 20;
                                }
                                BossStopSpawn = true;
                            }
                            else if (occludersAndEnemies[iEnemy].WeaponPhase == 3)
                            {
                                FireEnemyBullet(iEnemy, X, Y);
                                BossStopSpawn = true;
                            }
                            else if (occludersAndEnemies[iEnemy].WeaponPhase == 4)
                            {
                                // Phase 4 pulls the zones back. Zone 0 moves right without a
                                // limit, and zone 1 moves left only while it is still right of
                                // boss X minus 80, for example 560, 540, 520, then it stops.
                                if (spawnZone[0].isActive)
                                {
                                    spawnZone[0].X += 20;
                                }
                                if (spawnZone[1].isActive && spawnZone[1].X > (int)occludersAndEnemies[iEnemy].X - 80)
                                {
                                    spawnZone[1].X -= 20;
                                }
                                BossStopSpawn = false;
                            }

                        }
                        else
                            if (occludersAndEnemies[iEnemy].BulletsType == 3)
                            {
                                // Spawns one basic zombie at the enemy's X on the ground, facing
                                // the target. It faces right (+1) when X is greater than the
                                // enemy's X, and left otherwise, including when they are equal.
                                GenerateBasicZombies((int)occludersAndEnemies[iEnemy].X, 0, X > occludersAndEnemies[iEnemy].X ? 1 : -1);
                            }
                    occludersAndEnemies[iEnemy].IsFiring = false;
                }
            }
        }
        
        /// <summary>
        /// Activates the spawner of the first slot whose spawner is idle, at (X, Y) with a fixed 3.
        /// If every slot's spawner is busy, nothing happens.
        /// </summary>
        public void ShotSpawner(int X, int Y, int Type)
        {
            for (int i = 0; i < MaxOccludersAndEnemies; i++)
            {
                if (!occludersAndEnemies[i].spawner.isActive)
                {
                    occludersAndEnemies[i].spawner.Activate(X, Y, 3);
                    break;
                }
            }
        }

        /// <summary>
        /// Recounts from scratch each call. ActiveEnemiesCounter counts active non-occluders, and
        /// ActiveTombs counts active occluders of EnemyType 12, which SpawnPlayersZombies caps at
        /// three.
        /// </summary>
        public void setActiveEnemiesCount()
        {
            ActiveEnemiesCounter = 0;
            ActiveTombs = 0;
            for (int i = 0; i < MaxOccludersAndEnemies; i++)
            {
                if (occludersAndEnemies[i].IsActive && !occludersAndEnemies[i].IsOccluder)
                {
                    ActiveEnemiesCounter++;
                }
                if (occludersAndEnemies[i].IsActive && occludersAndEnemies[i].IsOccluder && occludersAndEnemies[i].EnemyType == 12)
                {
                    ActiveTombs++;
                }
            }
        }

        /// <summary>
        /// Unlike the player version, this never snaps the object's Y to the floor. It only sets
        /// IsOnFloor. The ground test comes first, then occluder support.
        /// </summary>
        public bool isObjectToDefenseOnFloor()
        {
            if (objToDefense.IsActive && UserUtilities.Intersects(objToDefense.CollisionBox(), backgroundManager.CurrentBackground.GameAreaBox()))
            {
                objToDefense.IsOnFloor = true;
                return true;
            }
            if (isObjectToDefenseOnOccluder())
            {
                return true;
            }
            objToDefense.IsOnFloor = false;
            return false;
        }

        public bool isObjectToDefenseOnOccluder()
        {
            if (objToDefense.IsActive)
            {
                for (int i = 0; i < occludersAndEnemies.Length; i++)
                {
                    if (occludersAndEnemies[i].IsActive && occludersAndEnemies[i].IsOccluder && UserUtilities.Intersects(objToDefense.CollisionBox(), occludersAndEnemies[i].CollisionBox()))
                    {
                        // With an occluder top at 300, an object bottom of 304 counts as resting
                        // on it, while 306 or more does not. Any intersecting occluder that passes
                        // is accepted, and the scan continues past ones that fail.
                        if (objToDefense.CollisionBox().Bottom < occludersAndEnemies[i].CollisionBox().Top + 6)
                        {
                            objToDefense.IsOnOccluder = true;
                            objToDefense.IsOnFloor = true;
                            return true;
                        }
                    }
                }
            }
            // IsOnOccluder is never cleared here, so it can stay true after the object leaves an
            // occluder.
            objToDefense.IsOnFloor = false;
            return false;
        }

        /// <summary>
        /// Each call while an active enemy overlaps the active defended object deals 0.5 damage, so
        /// the loss scales with frames of contact. Once Life is 0 or below, GameMode 1 ends the
        /// game. GameMode 2 passes the index of the zombie-side player to GameOverVersus, checking
        /// player 1 first.
        /// </summary>
        public void EnemtHitsObjectToDefense(int x)
        {
            if (objToDefense.IsActive  && occludersAndEnemies[x].IsActive && occludersAndEnemies[x].IsEnemy &&
                UserUtilities.Intersects(objToDefense.CollisionBox(), occludersAndEnemies[x].CollisionBox()))
            {
                objToDefense.getDamage(0.5f);
                if (objToDefense.Life <= 0f)
                {                   
                    if (GameMode == 1)
                    {
                        GameOver();
                    }
                    else if (GameMode == 2)
                    {
                        if (player[1].isZombie)
                            GameOverVersus(1);
                        else if (player[2].isZombie)
                            GameOverVersus(2);
                    }
                } 
            }
        }

        /// <summary>
        /// The ground test comes first. Overlapping the game area snaps the player onto the floor
        /// and clears the occluder flags. If that fails, the player may rest on an occluder.
        /// Otherwise all three contact flags are cleared, so the player is treated as airborne.
        /// </summary>
        public bool isPlayerOnFloor(int i)
        {
            if (UserUtilities.Intersects(player[i].CollisionBox(), backgroundManager.CurrentBackground.GameAreaBox()))
            {
                // The step sound plays only on the transition to grounded, so standing still on
                // the floor does not repeat it every frame.
                if (!player[i].IsOnFloor)
                {
                    soundManager.PlaySound(soundManager.PlayerStepSound);
                }
                player[i].IsOnFloor = true;
                player[i].IsOnOccluder = false;
                // Centers the box so its bottom sits one pixel into the floor, which keeps the
                // overlap, and with it the grounded state, on the next check. With a floor Y of
                // 400 and a box height of 60, Y becomes 400 - 30 + 1 = 371.
                player[i].Y = backgroundManager.CurrentBackground.Y - player[i].CollisionBox().Height / 2 + 1f;
                return true;
            }
            else if (isPlayerOnOccluder(i))
            {
                return true;
            }
            else
            {
                player[i].IsOnFloor = false;
                player[i].IsOnOccluder = false;
                player[i].IsTouchingOccluder = false;
                return false;
            }
        }

        /// <summary>
        /// Reports a side hit: an overlap whose bottom is more than six pixels below the occluder's
        /// top. With a top of 300, a bottom of 310 is a side hit and 304 is not. CheckMovement
        /// relies on this to undo a step.
        /// </summary>
        public bool isPlayerTouchingOccluder(int i)
        {
            player[i].IsTouchingOccluder = false;
            for (int x = 0; x < occludersAndEnemies.Length; x++)
            {
                if (occludersAndEnemies[x].IsActive && occludersAndEnemies[x].IsOccluder && !player[i].IsTouchingOccluder && UserUtilities.Intersects(player[i].CollisionBox(), occludersAndEnemies[x].CollisionBox()))
                {
                    if (player[i].CollisionBox().Bottom > occludersAndEnemies[x].CollisionBox().Top + 6)
                    {
                        player[i].IsTouchingOccluder = true;
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Only the first active occluder that overlaps the player decides the result. If the
        /// player's bottom is not less than six pixels below that occluder's top, the scan ends
        /// with false and later occluders are not checked. A landing plays the step sound only when
        /// the player was not already grounded.
        /// </summary>
        public bool isPlayerOnOccluder(int i)
        {
            for (int x = 0; x < occludersAndEnemies.Length; x++)
            {
                if (occludersAndEnemies[x].IsActive && occludersAndEnemies[x].IsOccluder && UserUtilities.Intersects(player[i].CollisionBox(), occludersAndEnemies[x].CollisionBox()))
                {
                    if (player[i].CollisionBox().Bottom < occludersAndEnemies[x].CollisionBox().Top + 6)
                    {
                        if (!player[i].IsOnFloor)
                        {
                            soundManager.PlaySound(soundManager.PlayerStepSound);
                        }
                        player[i].IsOnOccluder = true;
                        player[i].IsOnFloor = true;
                        return true;
                    }
                    else
                    {
                        player[i].IsOnOccluder = false;
                        return false;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Same floor-then-occluder rule as the player, but it uses the mine's physics box, and
        /// landing plays no sound. With a floor Y of 400 and a physics box height of 20, Y becomes
        /// 400 - 10 + 1 = 391.
        /// </summary>
        public bool isLandmineOnFloor(int i, int j)
        {
            if (UserUtilities.Intersects(player[i].landMine[j].CollisionBoxPhysic(), backgroundManager.CurrentBackground.GameAreaBox()))
            {
                player[i].landMine[j].IsOnFloor = true;
                player[i].landMine[j].Y = backgroundManager.CurrentBackground.Y - player[i].landMine[j].CollisionBoxPhysic().Height / 2 + 1f;
                return true;
            }
            else if (isLandMineOnOccluder(i, j))
            {
                return true;
            }
            else
            {
                player[i].landMine[j].IsOnFloor = false;
                return false;
            }
        }

        /// <summary>
        /// Any supporting occluder is accepted, with the scan continuing past failures.
        /// IsOnOccluder is set but never cleared here.
        /// </summary>
        public bool isLandMineOnOccluder(int i, int j)
        {
            for (int x = 0; x < occludersAndEnemies.Length; x++)
            {
                if (occludersAndEnemies[x].IsActive && occludersAndEnemies[x].IsOccluder && UserUtilities.Intersects(player[i].landMine[j].CollisionBoxPhysic(), occludersAndEnemies[x].CollisionBox()))
                {
                    if (player[i].landMine[j].CollisionBoxPhysic().Bottom < occludersAndEnemies[x].CollisionBox().Top + 6)
                    {
                        player[i].landMine[j].IsOnOccluder = true;
                        player[i].landMine[j].IsOnFloor = true;
                        return true;
                    }
                }
            }
            player[i].landMine[j].IsOnFloor = false;
            return false;
        }

        /// <summary>
        /// Same floor-then-occluder rule, applied to turret j of player i through its regular
        /// collision box.
        /// </summary>
        public bool isTurretOnFloor(int i, int j)
        {
            if (UserUtilities.Intersects(player[i].turret[j].CollisionBox(), backgroundManager.CurrentBackground.GameAreaBox()))
            {
                player[i].turret[j].IsOnFloor = true;
                player[i].turret[j].Y = backgroundManager.CurrentBackground.Y - player[i].turret[j].CollisionBox().Height / 2 + 1f;
                return true;
            }
            else if (isTurretOnOccluder(i, j))
            {
                return true;
            }
            else
            {
                player[i].turret[j].IsOnFloor = false;
                return false;
            }
        }

        public bool isTurretOnOccluder(int i, int j)
        {
            for (int x = 0; x < occludersAndEnemies.Length; x++)
            {
                if (occludersAndEnemies[x].IsActive && occludersAndEnemies[x].IsOccluder && UserUtilities.Intersects(player[i].turret[j].CollisionBox(), occludersAndEnemies[x].CollisionBox()))
                {
                    if (player[i].turret[j].CollisionBox().Bottom < occludersAndEnemies[x].CollisionBox().Top + 6)
                    {
                        player[i].turret[j].IsOnOccluder = true;
                        player[i].turret[j].IsOnFloor = true;
                        return true;
                    }
                }
            }
            player[i].turret[j].IsOnFloor = false;
            return false;
        }

        /// <summary>
        /// Enemies first get a side-collision pass, which can damage occluders and knock the enemy
        /// back. Types 2, 7, 8, 9 and 10 are then never grounded and always end airborne. Other
        /// types check occluder support before the floor, so standing on an occluder takes priority
        /// over the floor snap.
        /// </summary>
        public bool isOccluderOrEnemyOnFloor(int i)
        {
            isOccluderOrEnemyTouchingOccluder(i);
            if (occludersAndEnemies[i].EnemyType != 2 && occludersAndEnemies[i].EnemyType != 7 && occludersAndEnemies[i].EnemyType != 8 &&
                occludersAndEnemies[i].EnemyType != 9 && occludersAndEnemies[i].EnemyType != 10)
            {
                if (isOccluderOrEnemyOnOccluder(i))
                {
                    return true;
                }
                if (UserUtilities.Intersects(occludersAndEnemies[i].CollisionBox(), backgroundManager.CurrentBackground.GameAreaBox()))
                {
                    occludersAndEnemies[i].IsOnFloor = true;
                    occludersAndEnemies[i].IsOnOccluder = false;
                    // Types 0 and 12 are placed with Y one pixel below the floor line instead of
                    // being centered on it. With a floor Y of 400 they get Y = 401, whereas a
                    // 60-high box of another type gets 371.
                    if (occludersAndEnemies[i].EnemyType != 0 && occludersAndEnemies[i].EnemyType != 12)
                    {
                        occludersAndEnemies[i].Y = backgroundManager.CurrentBackground.Y - occludersAndEnemies[i].CollisionBox().Height / 2 + 1f;
                    }
                    else
                    {
                        occludersAndEnemies[i].Y = backgroundManager.CurrentBackground.Y + 1f;
                    }
                    return true;
                }
            }
            occludersAndEnemies[i].IsOnFloor = false;
            occludersAndEnemies[i].IsOnOccluder = false;
            return false;
        }

        /// <summary>
        /// Only enemies are checked, and tombs (occluder type 12) are ignored as obstacles. On the
        /// first occluder hit deeper than six pixels, the enemy is pushed away from the occluder's
        /// center, left when its X is smaller and right when larger. It gets a medium eject for
        /// Trajectoire 6 and a small eject otherwise, and the method returns.
        /// </summary>
        public void isOccluderOrEnemyTouchingOccluder(int i)
        {
            occludersAndEnemies[i].IsTouchingOccluder = false;
            if (occludersAndEnemies[i].IsEnemy)
            {
                for (int x = 0; x < occludersAndEnemies.Length; x++)
                {
                    if (occludersAndEnemies[x].IsActive && occludersAndEnemies[x].IsOccluder && occludersAndEnemies[x].EnemyType != 12 && UserUtilities.Intersects(occludersAndEnemies[i].CollisionBox(), occludersAndEnemies[x].CollisionBox()))
                    {
                        if (occludersAndEnemies[i].CollisionBox().Bottom > occludersAndEnemies[x].CollisionBox().Top + 6)
                        {
                            occludersAndEnemies[i].IsTouchingOccluder = true;
                            if (occludersAndEnemies[i].X < occludersAndEnemies[x].X)
                            {
                                // The occluder takes 5 damage only when the enemy was not already
                                // being ejected. A knocked-back enemy bouncing into it again does
                                // no further damage, and an occluder at 0 life or below is
                                // destroyed.
                                if (occludersAndEnemies[i].EjectSpeed == 0)
                                {
                                    occludersAndEnemies[x].GetDamage(5);
                                    if (occludersAndEnemies[x].Life <= 0)
                                    {
                                        DestroyEnemy(x, 0, (int)occludersAndEnemies[x].X, (int)occludersAndEnemies[x].Y);
                                    }
                                }

                                if (occludersAndEnemies[i].Trajectoire != 6)
                                {
                                    occludersAndEnemies[i].smallEject(-1);
                                    return;
                                }
                                occludersAndEnemies[i].mediumEject(-1);
                                return;
                            }
                            else if (occludersAndEnemies[i].X > occludersAndEnemies[x].X)
                            {
                                if (occludersAndEnemies[i].EjectSpeed == 0)
                                {
                                    occludersAndEnemies[x].GetDamage(5);
                                    if (occludersAndEnemies[x].Life <= 0)
                                    {
                                        DestroyEnemy(x, 0, (int)occludersAndEnemies[x].X, (int)occludersAndEnemies[x].Y);
                                        occludersAndEnemies[x].GetDamage(5);
                                    }
                                }

                                if (occludersAndEnemies[i].Trajectoire != 6)
                                {
                                    occludersAndEnemies[i].smallEject(1);
                                    return;
                                }
                                occludersAndEnemies[i].mediumEject(1);
                                return;
                            }
                            else
                            {
                                // When the X values are equal there is no direction to push, so
                                // the scan stops with IsTouchingOccluder set but with no damage or
                                // eject.
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same six-pixel support rule as the other objects. It skips index i so an occluder never
        /// counts as standing on itself.
        /// </summary>
        public bool isOccluderOrEnemyOnOccluder(int i)
        {
            for (int x = 0; x < occludersAndEnemies.Length; x++)
            {
                if (x != i && occludersAndEnemies[x].IsActive && occludersAndEnemies[x].IsOccluder && UserUtilities.Intersects(occludersAndEnemies[i].CollisionBox(), occludersAndEnemies[x].CollisionBox()))
                {
                    if (occludersAndEnemies[i].CollisionBox().Bottom < occludersAndEnemies[x].CollisionBox().Top + 6)
                    {
                        occludersAndEnemies[i].IsOnOccluder = true;
                        occludersAndEnemies[i].IsOnFloor = true;
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Clears room for a respawning player by destroying every active enemy inside player p's
        /// NoSpawnBox. Types 11, 14 and 15, vital enemies and occluders are spared.
        /// </summary>
        public void RespawnContinueExplosion(int p)
        {
            for (int i = 0; i < occludersAndEnemies.Length; i++)
            {
                if (occludersAndEnemies[i].IsActive && occludersAndEnemies[i].IsEnemy && occludersAndEnemies[i].EnemyType != 11 &&
                    occludersAndEnemies[i].EnemyType != 14 && occludersAndEnemies[i].EnemyType != 15 && !occludersAndEnemies[i].IsVital 
                    && !occludersAndEnemies[i].IsOccluder && UserUtilities.Intersects(player[p].NoSpawnBox(), occludersAndEnemies[i].CollisionBox()))
                {
                    DestroyEnemy(i, 0, (int)occludersAndEnemies[i].X, (int)occludersAndEnemies[i].Y);
                }
            }
        }

        /// <summary>
        /// Plays the explosion sound before looking for a slot, so it plays even when every
        /// explosion slot is busy. In that case no blast appears and nothing is destroyed.
        /// </summary>
        public void BazookaExplosionKills(float X, float Y)
        {
            soundManager.PlaySound(soundManager.ExplosionSound);
            for (int i = 0; i < Explosions.Length; i++)
            {
                if (!Explosions[i].IsActive)
                {
                    Explosions[i].ActivateSingle((int)X, (int)Y, 0, t2dExplosionLandMine, 0);
                    ActivateScreenShake();
                    for (int j = 0; j < occludersAndEnemies.Length; j++)
                    {
                        // This filter does not exclude occluders, so any active non-vital object
                        // inside the burst rectangle is destroyed, including occluders. Types 11,
                        // 14 and 15 are the exceptions.
                        if (occludersAndEnemies[j].IsActive && occludersAndEnemies[j].EnemyType != 11 && occludersAndEnemies[j].EnemyType != 14 
                            && occludersAndEnemies[j].EnemyType != 15 && !occludersAndEnemies[j].IsVital && UserUtilities.Intersects(Explosions[i].BurstRect(), occludersAndEnemies[j].CollisionBox()))
                        {
                            DestroyEnemy(j, 0, (int)occludersAndEnemies[j].X, (int)occludersAndEnemies[j].Y);
                        }
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// The visual and screen-shake part of BazookaExplosionKills without the sound or the
        /// kills. It uses the first idle explosion slot and does nothing if none is free.
        /// </summary>
        public void Explode(float X, float Y)
        {
            for (int i = 0; i < Explosions.Length; i++)
            {
                if (!Explosions[i].IsActive)
                {
                    Explosions[i].ActivateSingle((int)X, (int)Y, 0, t2dExplosionLandMine, 0);
                    ActivateScreenShake();
                    break;
                }
            }
        }
	}
}
