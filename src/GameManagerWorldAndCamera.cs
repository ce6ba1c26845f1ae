/*
 * Spawns enemies and obstacles into a fixed-size shared pool, drives screen shake, scrolls the
 * story-mode camera with the players, counts owned mines and turrets, and builds each world's
 * layout when a game starts. Every spawner claims the first inactive slot in occludersAndEnemies,
 * calls Generate, then SetType with a type code, and returns; when every slot is busy the request
 * is dropped without notice. StartNewGame resets the camera, entities and players, then hands off
 * to setWorld, which sets the per-world flags, wave limit, box layout and music. During play,
 * UpdateCameras moves camera.X and records the farthest X reached in MaxOffsetShown.
 * setOffsetToReach picks the current wave's target, and stopCameraCondition halts scrolling and
 * opens spawn zones at both screen edges once that target is reached.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace JimmyVsZombies
{
    public partial class GameManager{
        /// <summary>
        /// rndGen.Next(0, 2) returns 0 or 1 because its upper bound is exclusive, so each call is
        /// an even coin flip between the Vieux2 and Vieux3 textures. Both share the basic enemy
        /// collision texture.
        /// </summary>
        public void GenerateVieux(int X, int Y){
            if (rndGen.Next (0, 2) == 1) {
                GenerateVieuxMain (X, Y, Vieux2, Enemy_Basic_Col);
            } else {
                GenerateVieuxMain (X, Y, Vieux3, Enemy_Basic_Col);
            }
        }
        /// <summary>
        /// A coin flip picks the blue or red car. GenerateMovingOccluders uses sens to decide which
        /// edge the car enters from and which way it travels.
        /// </summary>
        public void GenerateMovingCar(int Y, int sens){
            if (rndGen.Next (0, 2) == 1) {
                GenerateMovingOccluders (Y, Car_Blue, Car_Col, sens);
            } else {
                GenerateMovingOccluders (Y, Car_Red, Car_Col, sens);
            }
        }
        /// <summary>
        /// A coin flip picks between the two strong-enemy textures. The runner goes through the
        /// animated mover path, which assigns type 10.
        /// </summary>
        public void GenerateRunnerFront(int Y, int sens){
            if (rndGen.Next (0, 2) == 1) {
                GenerateMovingOccludersAnimated (Y, Enemy_Strong_A, Enemy_Strong_Col, sens);
            } else {
                GenerateMovingOccludersAnimated (Y, Enemy_Strong_B, Enemy_Strong_Col, sens);
            }
        }
        /// <summary>
        /// Spawns a RunnerWithHead through the animated mover path (type 10), using the
        /// strong-enemy collision texture.
        /// </summary>
        public void GenerateRunnerFrontWithHead(int Y, int sens){
            if (rndGen.Next (0, 2) == 1) {
                GenerateMovingOccludersAnimated (Y, RunnerWithHead, Enemy_Strong_Col, sens);
            } else {
                GenerateMovingOccludersAnimated (Y, RunnerWithHead, Enemy_Strong_Col, sens);
            }
        }
        /// <summary>
        /// Spawns a RunnerWithoutHead through the animated mover path (type 10), using the
        /// strong-enemy collision texture.
        /// </summary>
        public void GenerateRunnerFrontWithoutHead(int Y, int sens){
            if (rndGen.Next (0, 2) == 1) {
                GenerateMovingOccludersAnimated (Y, RunnerWithoutHead, Enemy_Strong_Col, sens);
            } else {
                GenerateMovingOccludersAnimated (Y, RunnerWithoutHead, Enemy_Strong_Col, sens);
            }
        }
        /// <summary>
        /// Spawns a rolling head through GenerateMovingOccludersHead, which assigns type 8.
        /// </summary>
        public void GenerateRollingHead(int Y, int sens){
            GenerateMovingOccludersHead (Y, Enemy_Rolling_Head, Enemy_Rolling_Head_Col, sens);
        }

        /// <summary>
        /// When both players are active living humans, one zombie spawns ahead of whichever has the
        /// larger X. Otherwise each active non-zombie player gets one, so a call spawns 0, 1 or 2.
        /// The spawn X is drawn from [X + 396, X + 1840); for example, a lead player at X 300 gives
        /// a range of 696 to 2139. Y is 0 and the direction is -1. Every spawn adds to
        /// ZombiesSpawn, which stopCameraCondition clears when a wave stops the camera.
        /// </summary>
        public void GenerateZombiesInFrontOfPlayers(){

            if (player [1].IsActive && !player [1].isZombie &&
                player [2].IsActive && !player [2].isZombie) {
                if (player [1].X > player [2].X) {
                    // Casting the float X to int truncates it before the offsets are added.
                    GenerateBasicZombies (rndGen.Next ((int)player [1].X + 396, (int)player [1].X + 1840), 0, -1);
                    ZombiesSpawn++;
                } else {
                    GenerateBasicZombies (rndGen.Next ((int)player [2].X + 396, (int)player [2].X + 1840), 0, -1);
                    ZombiesSpawn++;
                }
            }else{
                if (player [1].IsActive && !player [1].isZombie) {
                    GenerateBasicZombies (rndGen.Next ((int)player [1].X + 396, (int)player [1].X + 1840), 0, -1);
                    ZombiesSpawn++;
                }
                if (player [2].IsActive && !player [2].isZombie) {
                    GenerateBasicZombies (rndGen.Next ((int)player [2].X + 396, (int)player [2].X + 1840), 0, -1);
                    ZombiesSpawn++;
                }
            }
        }
        /// <summary>
        /// Spawns zombies just inside the right edge of the view, facing left (-1), with the same
        /// player-count rule as GenerateZombiesInFrontOfPlayers. The X range is [camera.X + Width -
        /// 120, camera.X + Width - 20); for example, camera.X 500 and Width 800 give 1180 to 1279.
        /// </summary>
        public void GenerateZombiesInFrontOfCamera(){
            if (player [1].IsActive && !player [1].isZombie &&
                player [2].IsActive && !player [2].isZombie) {
                if (player [1].X > player [2].X) {
                    GenerateBasicZombies (rndGen.Next (camera.X  + camera.Width - 120, camera.X  + camera.Width - 20), 0, -1);
                    ZombiesSpawn++;
                } else {
                    GenerateBasicZombies (rndGen.Next (camera.X  + camera.Width - 120, camera.X  + camera.Width - 20), 0, -1);
                    ZombiesSpawn++;
                }
            }else{
                if (player [1].IsActive && !player [1].isZombie) {
                    GenerateBasicZombies (rndGen.Next (camera.X + camera.Width - 120, camera.X + camera.Width - 20), 0, -1);
                    ZombiesSpawn++;
                }
                if (player [2].IsActive && !player [2].isZombie) {
                    GenerateBasicZombies (rndGen.Next (camera.X + camera.Width - 120, camera.X + camera.Width - 20), 0, -1);
                    ZombiesSpawn++;
                }
            }
        }
        /// <summary>
        /// Mirror of the front spawner. Zombies appear near the left edge of the view, in [camera.X
        /// + 20, camera.X + 120), and move right (direction 1). The same player-count rule applies.
        /// </summary>
        public void GenerateZombiesInRearOfCamera(){
            if (player [1].IsActive && !player [1].isZombie &&
                player [2].IsActive && !player [2].isZombie) {
                if (player [1].X > player [2].X) {
                    GenerateBasicZombies (rndGen.Next (camera.X + 20, camera.X + 120), 0, 1);
                    ZombiesSpawn++;
                } else {
                    GenerateBasicZombies (rndGen.Next (camera.X + 20, camera.X + 120), 0, 1);
                    ZombiesSpawn++;
                }
            }else{
                if (player [1].IsActive && !player [1].isZombie) {
                    GenerateBasicZombies (rndGen.Next (camera.X + 20, camera.X + 120), 0, 1);
                    ZombiesSpawn++;
                }
                if (player [2].IsActive && !player [2].isZombie) {
                    GenerateBasicZombies (rndGen.Next (camera.X + 20, camera.X + 120), 0, 1);
                    ZombiesSpawn++;
                }
            }
        }
        /// <summary>
        /// Static obstacle with type 0 and direction 1. The two textures are passed straight to
        /// Generate, in the same order as every other spawner here.
        /// </summary>
        public void GenerateOccluders(int X, int Y, Texture2D texture1, Texture2D texture2){
            for (int o = 0; o < MaxOccludersAndEnemies; o++) {
                if (!occludersAndEnemies [o].IsActive) {
                    occludersAndEnemies [o].Generate (X , Y, texture1, texture2, 1);
                    occludersAndEnemies [o].SetType (0,PlayerCounter, ExtremeDifficulty);
                    return;
                }
            }
        }
        /// <summary>
        /// Same first-free-slot claim as the other spawners, using the tomb textures and type code
        /// 12.
        /// </summary>
        public void GenerateTomb(int X, int Y){
            for (int o = 0; o < MaxOccludersAndEnemies; o++) {
                if (!occludersAndEnemies [o].IsActive) {
                    occludersAndEnemies [o].Generate (X , Y, Enemy_Tomb, Enemy_Tomb_Col, 1);
                    occludersAndEnemies [o].SetType (12,PlayerCounter, ExtremeDifficulty);
                    return;
                }
            }
        }
        /// <summary>
        /// Life and Solid are assigned after SetType, so they override whatever SetType set. Moving
        /// them above SetType could let it reset them. A life of 100000 makes the obstacle
        /// effectively unbreakable.
        /// </summary>
        public void GenerateStrongOccluders(int X, int Y, Texture2D texture1, Texture2D texture2){
            for (int o = 0; o < MaxOccludersAndEnemies; o++) {
                if (!occludersAndEnemies [o].IsActive) {
                    occludersAndEnemies [o].Generate (X , Y, texture1, texture2, 1);
                    occludersAndEnemies [o].SetType (0,PlayerCounter, ExtremeDifficulty);
                    occludersAndEnemies [o].Life = 100000;
                    occludersAndEnemies [o].Solid = true;
                    return;
                }
            }
        }
        /// <summary>
        /// Life and MaxLife are fixed at 1000 after SetType, for the same ordering reason as
        /// GenerateStrongOccluders. ThereIsAVitalOccluder and VitalOccluderIndex let other code
        /// locate this slot. Only one index is stored, so a second vital occluder overwrites the
        /// first one's index.
        /// </summary>
        public void GenerateVitalOccluder(int X, int Y, Texture2D texture1, Texture2D texture2){
            for (int o = 0; o < MaxOccludersAndEnemies; o++) {
                if (!occludersAndEnemies [o].IsActive) {
                    occludersAndEnemies [o].Generate (X , Y, texture1, texture2, 1);
                    occludersAndEnemies [o].SetType (0, PlayerCounter,ExtremeDifficulty);
                    occludersAndEnemies [o].Life = 1000;
                    occludersAndEnemies [o].MaxLife = 1000;
                    occludersAndEnemies [o].IsVital = true;
                    ThereIsAVitalOccluder = true;
                    VitalOccluderIndex = o;

                    return;
                }
            }
        }
        /// <summary>
        /// Spawns just off a background edge so the mover slides into view. With sens -1 it starts
        /// half a texture width past the right edge. Any other sens starts it half a texture width
        /// before X 0. For example, a 2000-wide background and a 120-wide texture give X 2060 or X
        /// -60. Type 9 is assigned in both branches.
        /// </summary>
        public void GenerateMovingOccluders(int Y, Texture2D texture1, Texture2D texture2, int sens){
            for (int o = 0; o < MaxOccludersAndEnemies; o++) {
                if (!occludersAndEnemies [o].IsActive) {
                    if (sens == -1) {
                        occludersAndEnemies [o].Generate (backgroundManager.CurrentBackground.Width + texture1.Width / 2 , Y, texture1, texture2, sens);
                        occludersAndEnemies [o].SetType (9,PlayerCounter, ExtremeDifficulty);
                    } else {
                        occludersAndEnemies [o].Generate (- texture1.Width / 2 , Y, texture1, texture2, sens);
                        occludersAndEnemies [o].SetType (9,PlayerCounter, ExtremeDifficulty);
                    }
                    return;
                }
            }
        }
        /// <summary>
        /// Same edge placement as GenerateMovingOccluders, but with type code 10. The runner
        /// spawners use this path.
        /// </summary>
        public void GenerateMovingOccludersAnimated(int Y, Texture2D texture1, Texture2D texture2, int sens){
            for (int o = 0; o < MaxOccludersAndEnemies; o++) {
                if (!occludersAndEnemies [o].IsActive) {
                    if (sens == -1) {
                        occludersAndEnemies [o].Generate (backgroundManager.CurrentBackground.Width + texture1.Width / 2 , Y, texture1, texture2, sens);
                        occludersAndEnemies [o].SetType (10,PlayerCounter, ExtremeDifficulty);
                    } else {
                        occludersAndEnemies [o].Generate (- texture1.Width / 2 , Y, texture1, texture2, sens);
                        occludersAndEnemies [o].SetType (10,PlayerCounter, ExtremeDifficulty);
                    }
                    return;
                }
            }
        }
        /// <summary>
        /// Same edge placement again, with type code 8, used for the rolling head.
        /// </summary>
        public void GenerateMovingOccludersHead(int Y, Texture2D texture1, Texture2D texture2, int sens){
            for (int o = 0; o < MaxOccludersAndEnemies; o++) {
                if (!occludersAndEnemies [o].IsActive) {
                    if (sens == -1) {
                        occludersAndEnemies [o].Generate (backgroundManager.CurrentBackground.Width + texture1.Width / 2 , Y, texture1, texture2, sens);
                        occludersAndEnemies [o].SetType (8,PlayerCounter, ExtremeDifficulty);
                    } else {
                        occludersAndEnemies [o].Generate (- texture1.Width / 2 , Y, texture1, texture2, sens);
                        occludersAndEnemies [o].SetType (8,PlayerCounter, ExtremeDifficulty);
                    }
                    return;
                }
            }
        }

        /// <summary>
        /// The counter is measured in ScreenShake calls: 40 calls of jitter before shaking stops.
        /// </summary>
        public void ActivateScreenShake(){
            ScreenShaking = true;
            ScreenShakeCounter = 40;
        }
        /// <summary>
        /// Sets the same 40-call shake as ActivateScreenShake.
        /// </summary>
        public void ActivateScreenShakeMuted(){
            ScreenShaking = true;
            ScreenShakeCounter = 40;
        }
        /// <summary>
        /// A short shake of 10 calls.
        /// </summary>
        public void ActivateLittleScreenShake(){
            ScreenShaking = true;
            ScreenShakeCounter = 10;
        }
        /// <summary>
        /// rndGen.Next(-6, 6) yields -6 to 5, so each offset stays within that range. Tracing a
        /// counter of 40: calls 1 to 40 jitter both offsets, call 41 clears ScreenShaking, and call
        /// 42 resets the offsets to 0. The last random offset therefore stays on screen for one
        /// extra call. Calling an Activate method mid-shake simply restarts the counter.
        /// </summary>
        public void ScreenShake(){
            if (ScreenShaking) {
                if (ScreenShakeCounter > 0) {
                    ScreenY = rndGen.Next (-6, 6);
                    ScreenX = rndGen.Next (-6, 6);
                    ScreenShakeCounter--;
                } else {
                    ScreenShaking = false;
                }
            } else {
                ScreenY = 0;
                ScreenX = 0;
            }
        }
        /// <summary>
        /// The camera scrolls only in GameMode 1 while GrannyUnleashed is false. MaxOffsetShown
        /// only ever grows, recording the farthest camera.X reached, and stopCameraCondition
        /// compares it with OffsetToReach. Scrolling is skipped while StopCamera is set or camera.X
        /// is outside 0 to MaxX.
        /// </summary>
        public void UpdateCameras(){

            if (GameMode == 1 && !GrannyUnleashed) {//Activate cameras only if game mode is story
                if (camera.X > MaxOffsetShown) {
                    MaxOffsetShown = camera.X;
                }
                if (StopCamera == false && camera.X >= 0 && camera.X <= backgroundManager.MaxX) {

                    //Cameras update
                    if (player [1].IsActive && !player [1].IsDead) {
                        // Player 1 moving right past the centre of the view pushes the camera
                        // right by its speed. This happens only if player 2 is clear of the left
                        // edge (X beyond camera.X plus its collision width) or is dead or
                        // inactive, so a living partner is not pushed off screen. The int cast
                        // means a speed below 1 moves nothing.
                        if (player [1].directionX == 1 && player [1].X > (camera.X + (camera.Width / 2)) && camera.X < backgroundManager.MaxX) {
                            if ((player [2].X > camera.X + player [2].CollisionBox ().Width && player [2].IsActive) || player [2].IsDead || !player [2].IsActive) {
                                camera.X += (int)player [1].Speed;
                            }
                        }
                        // Moving left past the centre pulls the camera back by the player's speed.
                        // The camera.X > Speed test keeps the result above 0. The partner check
                        // mirrors the one above, keeping player 2 clear of the right edge.
                        if (player [1].directionX == -1 && player [1].X < (camera.X + (camera.Width / 2)) && camera.X > player [1].Speed) {
                            if ((player [2].X < camera.X + camera.Width - player [2].CollisionBox ().Width && player [2].IsActive) || player [2].IsDead || !player [2].IsActive) {
                                camera.X -= (int)player [1].Speed;
                            }
                        }
                    }
                    // Same rules as for player 1, with the roles swapped. When both players
                    // qualify in one frame, both speeds are applied in sequence.
                    if (player [2].IsActive && !player [2].IsDead) {
                        if (player [2].directionX == 1 && player [2].X > (camera.X + (camera.Width / 2)) && camera.X < backgroundManager.MaxX) {
                            if ((player [1].X > camera.X + player [1].CollisionBox ().Width && player [1].IsActive) || player [1].IsDead || !player [1].IsActive) {
                                camera.X += (int)player [2].Speed;
                            }
                        }
                        if (player [2].directionX == -1 && player [2].X < (camera.X + (camera.Width / 2)) && camera.X > player [2].Speed) {
                            if ((player [1].X < camera.X + camera.Width - player [1].CollisionBox ().Width && player [1].IsActive) || player [1].IsDead || !player [1].IsActive) {
                                camera.X -= (int)player [2].Speed;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Counts the two mine slots of each active living player, so the result is 0 to 4. Dead or
        /// inactive players' mines are ignored. The total is stored in totalMinesCounter and also
        /// returned.
        /// </summary>
        public int TotalMinesCount(){
            totalMinesCounter = 0;
            if (player [1].IsActive && !player [1].IsDead) {
                if (player [1].landMine [0].IsOwned)
                    totalMinesCounter++;
                if (player [1].landMine [1].IsOwned)
                    totalMinesCounter++;
            }
            if (player [2].IsActive && !player [2].IsDead) {
                if (player [2].landMine [0].IsOwned)
                    totalMinesCounter++;
                if (player [2].landMine [1].IsOwned)
                    totalMinesCounter++;
            }
            return totalMinesCounter;
        }
        /// <summary>
        /// Same counting as TotalMinesCount, for turret slots 0 and 1. The result is 0 to 4 and is
        /// also stored in totalTurretsCounter.
        /// </summary>
        public int TotalTurretsCount(){
            totalTurretsCounter = 0;
            if (player [1].IsActive && !player [1].IsDead) {
                if (player [1].turret [0].IsOwned)
                    totalTurretsCounter++;
                if (player [1].turret [1].IsOwned)
                    totalTurretsCounter++;
            }
            if (player [2].IsActive && !player [2].IsDead) {
                if (player [2].turret [0].IsOwned)
                    totalTurretsCounter++;
                if (player [2].turret [1].IsOwned)
                    totalTurretsCounter++;
            }
            return totalTurretsCounter;
        }
        /// <summary>
        /// IsNext chooses the lighter reset pair (DeactivateAllToNext and NextWorldReset) when
        /// moving on to the next world, and the full reset pair otherwise. Either way, life, death
        /// and hit count are forced afterwards, so those values hold no matter what the reset
        /// methods did.
        /// </summary>
        public void StartNewGame(int WorldNbr, bool IsNext){
            World = WorldNbr;
            ResetPlayersPlaces();

            camera.Reset();

            camera.Reset();

            // The player loops start at 1, matching the player[1] and player[2] indexing used
            // throughout.
            for (int p = 1; p < player.Length; p++) {
                player [p].ButtonTimer = 0;
            }

            if (IsNext) {
                DeactivateAllToNext ();
            } else {
                DeactivateAll();
            }

            for (int p = 1; p < player.Length; p++) {
                if (IsNext) {
                    player [p].NextWorldReset ();
                } else {
                    player [p].Reset ();
                }
                player [p].Life = player[p].MaxLife;
                player [p].IsDead = false;
                player [p].HitsCounter = 0;

                if (player [p].IsActive) {
                    player [p].ActivateSpawnArrow ();
                }
            }

            // setWorld runs after the player resets, so the lane Y positions, car and chair flags,
            // and weapon removal it applies are not overwritten by them. The game state is
            // switched to In_Game only if it is not already.
            Elapsed2 = 0;
            setWorld (World);
            if (gameState.State != gameState.In_Game) {
                gameState.State = gameState.In_Game;
            }
        }
        /// <summary>
        /// Clears ShowTimer and the car and chair flags first, so only the worlds that need them
        /// turn them back on. Rain and speed effects are activated from the background manager's
        /// flags as they stand before activateBackground is called.
        /// </summary>
        public void setWorld(int WorldNbr){

            ShowTimer = false;
            if (backgroundManager.IsRaining) {
                ActivateRain ();
            }
            if (backgroundManager.IsSpeed) {
                ActivateSpeedEffect ();
            }
            World = WorldNbr;
            backgroundManager.activateBackground (WorldNbr, camera.Width);
            player [1].IsCar = false;
            player [2].IsCar = false;
            player [1].IsChair = false;
            player [2].IsChair = false;

            // This pattern repeats for most worlds: countDownGame is true only in GameMode 2, and
            // maxWaveNbr is 9, or 5 in RushMode. Boxes sit in 35-pixel columns on rows Y 0, 100
            // and 200. The extra stacks appear only in GameMode 1.
            if (WorldNbr == 1) {
                countDownGame = false;
                if (GameMode == 2) {
                    countDownGame = true;
                }
                MultiPlansGame = false;
                maxWaveNbr = 9;
                if (RushMode)
                    maxWaveNbr = 5;
                objToDefense.Reset ();
                if (GameMode == 1) {
                    GenerateBoxes (1115, 100);
                }
                GenerateBoxes (1150, 200);
                if (GameMode == 1) {
                    GenerateBoxes (1150, 100);
                }
                GenerateBoxes (1185, 200);
                if (GameMode == 1) {
                    GenerateBoxes (1185, 100);
                    GenerateBoxes (1185, 0);
                }
                GenerateBoxes (1220, 200);
                if (GameMode == 1) {
                    GenerateBoxes (1220, 100);
                    GenerateBoxes (1220, 0);
                }
                GenerateBoxes (0, 200);
                if (GameMode == 1) {
                    GenerateBoxes (0, 100);
                    GenerateBoxes (0, 0);
                }
            }else if(WorldNbr == 2){
                countDownGame = false;
                if (GameMode == 2) {
                    countDownGame = true;
                }
                MultiPlansGame = false;
                maxWaveNbr = 9;
                if (RushMode)
                    maxWaveNbr = 5;
                // World 2 is the only world that activates objToDefense, placing OldLady at the
                // horizontal centre of the background. Every other branch resets it.
                objToDefense.Activate (OldLady, OldLady, backgroundManager.CurrentBackground.Width / 2, 0, 1,2);
                GenerateBoxes (525, 0);
                GenerateBoxes (400, 0);
            }else if(WorldNbr == 3){
                countDownGame = false;
                if (GameMode == 2) {
                    countDownGame = true;
                }
                MultiPlansGame = false;
                maxWaveNbr = 9;
                if (RushMode)
                    maxWaveNbr = 5;
                objToDefense.Reset ();
                GenerateBoxes (256, 100);
                GenerateBoxes (768, 100);
                GenerateBoxes (840, 100);
            }else if(WorldNbr == 4){
                // World 4 always counts down, whatever the GameMode, shows the timer and has 0
                // waves. Both players become cars on lanes Y 220 and 280 and lose their tactical
                // weapons.
                countDownGame = true;
                if (GameMode == 2) {
                    countDownGame = true;
                }
                MultiPlansGame = true;
                ShowTimer = true;
                maxWaveNbr = 0;
                objToDefense.Reset ();
                player [1].IsCar = true;
                player [2].IsCar = true;
                player [1].Y = 220;
                player [2].Y = 280;
                player [1].NoTacticalWeapons ();
                player [2].NoTacticalWeapons ();
            }else if(WorldNbr == 5){
                countDownGame = false;
                if (GameMode == 2) {
                    countDownGame = true;
                }
                MultiPlansGame = false;
                maxWaveNbr = 9;
                if (RushMode)
                    maxWaveNbr = 5;
                objToDefense.Reset ();
                // Three boxes stack at Width - 70. A row of 13 boxes runs along Y 230 from X 0 to
                // 420 in 35-pixel steps, with one more above at (420, 150). A small cluster sits
                // at X 920 to 990, and hard boxes fill the column at Width - 35.
                GenerateBoxes (backgroundManager.CurrentBackground.Width - 70, 200);
                GenerateBoxes (backgroundManager.CurrentBackground.Width - 70, 100);
                GenerateBoxes (backgroundManager.CurrentBackground.Width - 70, 0);

                GenerateBoxes (0, 230);
                GenerateBoxes (35, 230);
                GenerateBoxes (70, 230);
                GenerateBoxes (105, 230);
                GenerateBoxes (140, 230);
                GenerateBoxes (175, 230);
                GenerateBoxes (210, 230);
                GenerateBoxes (245, 230);
                GenerateBoxes (280, 230);
                GenerateBoxes (315, 230);
                GenerateBoxes (350, 230);
                GenerateBoxes (385, 230);
                GenerateBoxes (420, 230);
                GenerateBoxes (420, 150);

                GenerateBoxes (920, 0);
                GenerateBoxes (955, 100);
                GenerateBoxes (955, 0);
                GenerateBoxes (990, 100);
                GenerateBoxes (990, 0);

                GenerateHardBoxes (backgroundManager.CurrentBackground.Width-35, 200);
                GenerateHardBoxes (backgroundManager.CurrentBackground.Width-35, 100);
                GenerateHardBoxes (backgroundManager.CurrentBackground.Width-35, 0);
            }else if(WorldNbr == 6){
                countDownGame = false;
                if (GameMode == 2) {
                    countDownGame = true;
                }
                MultiPlansGame = false;
                maxWaveNbr = 9;
                if (RushMode)
                    maxWaveNbr = 5;
                objToDefense.Reset ();
                // In GameMode 1 a pile of boxes surrounds the centre. Outside that mode, only the
                // box at Width/2 - 35 on row 100 and the first-aid box on top of it at row 0
                // remain.
                if (GameMode == 1) {
                    GenerateBoxes (backgroundManager.CurrentBackground.Width / 2 - 105, 100);
                    GenerateBoxes (backgroundManager.CurrentBackground.Width / 2 - 70, 200);
                    GenerateBoxes (backgroundManager.CurrentBackground.Width / 2 - 70, 100);
                    GenerateBoxes (backgroundManager.CurrentBackground.Width / 2 - 35, 200);
                }
                GenerateBoxes (backgroundManager.CurrentBackground.Width / 2 - 35, 100);
                GenerateFirstAidBoxes (backgroundManager.CurrentBackground.Width / 2 - 35, 0);
                if (GameMode == 1) {
                    GenerateBoxes (backgroundManager.CurrentBackground.Width / 2, 200);
                    GenerateBoxes (backgroundManager.CurrentBackground.Width / 2, 100);
                    GenerateBoxes (backgroundManager.CurrentBackground.Width / 2 + 35, 100);
                }
            }else if(WorldNbr == 7){
                countDownGame = false;
                if (GameMode == 2) {
                    countDownGame = true;
                }
                MultiPlansGame = false;
                // World 7 has 5 waves with or without RushMode. The left side has a staircase of
                // box columns 4, 3, 2, 2, 2 and 1 high. A block five columns wide and five high
                // starts at the centre of the background.
                maxWaveNbr = 5;
                if (RushMode)
                    maxWaveNbr = 5;
                objToDefense.Reset ();
                GenerateBoxes (0, 280);
                GenerateBoxes (0, 240);
                GenerateBoxes (0, 200);
                GenerateBoxes (0, 160);

                GenerateBoxes (35, 280);
                GenerateBoxes (35, 240);
                GenerateBoxes (35, 200);

                GenerateBoxes (70, 280);
                GenerateBoxes (70, 240);

                GenerateBoxes (105, 280);
                GenerateBoxes (105, 240);

                GenerateBoxes (140, 280);
                GenerateBoxes (140, 240);

                GenerateBoxes (175, 280);

                GenerateBoxes (backgroundManager.CurrentBackground.Width / 2, 280);
                GenerateBoxes (backgroundManager.CurrentBackground.Width / 2, 240);
                GenerateBoxes (backgroundManager.CurrentBackground.Width / 2, 200);
                GenerateBoxes (backgroundManager.CurrentBackground.Width / 2, 160);
                GenerateBoxes (backgroundManager.CurrentBackground.Width / 2, 120);

                GenerateBoxes (backgroundManager.CurrentBackground.Width / 2 + 35, 280);
                GenerateBoxes (backgroundManager.CurrentBackground.Width / 2 + 35, 240);
                GenerateBoxes (backgroundManager.CurrentBackground.Width / 2 + 35, 200);
                GenerateBoxes (backgroundManager.CurrentBackground.Width / 2 + 35, 160);
                GenerateBoxes (backgroundManager.CurrentBackground.Width / 2 + 35, 120);

                GenerateBoxes (backgroundManager.CurrentBackground.Width / 2 + 70, 280);
                GenerateBoxes (backgroundManager.CurrentBackground.Width / 2 + 70, 240);
                GenerateBoxes (backgroundManager.CurrentBackground.Width / 2 + 70, 200);
                GenerateBoxes (backgroundManager.CurrentBackground.Width / 2 + 70, 160);
                GenerateBoxes (backgroundManager.CurrentBackground.Width / 2 + 70, 120);

                GenerateBoxes (backgroundManager.CurrentBackground.Width / 2 + 105, 280);
                GenerateBoxes (backgroundManager.CurrentBackground.Width / 2 + 105, 240);
                GenerateBoxes (backgroundManager.CurrentBackground.Width / 2 + 105, 200);
                GenerateBoxes (backgroundManager.CurrentBackground.Width / 2 + 105, 160);
                GenerateBoxes (backgroundManager.CurrentBackground.Width / 2 + 105, 120);

                GenerateBoxes (backgroundManager.CurrentBackground.Width / 2 + 140, 280);
                GenerateBoxes (backgroundManager.CurrentBackground.Width / 2 + 140, 240);
                GenerateBoxes (backgroundManager.CurrentBackground.Width / 2 + 140, 200);
                GenerateBoxes (backgroundManager.CurrentBackground.Width / 2 + 140, 160);
                GenerateBoxes (backgroundManager.CurrentBackground.Width / 2 + 140, 120);
            }else if(WorldNbr == 8){
                countDownGame = false;
                if (GameMode == 2) {
                    countDownGame = true;
                }
                MultiPlansGame = false;
                // World 8 has 14 waves and does not apply RushMode. It lays hard boxes near the
                // right edge, places two NatGuitar spawns facing opposite ways, and starts a
                // 40-call screen shake the moment the world begins.
                maxWaveNbr = 14;
                GenerateHardBoxes (backgroundManager.CurrentBackground.Width - 175, 120);
                GenerateHardBoxes (backgroundManager.CurrentBackground.Width - 140, 200);
                GenerateHardBoxes (backgroundManager.CurrentBackground.Width - 140, 120);
                GenerateHardBoxes (backgroundManager.CurrentBackground.Width - 105, 200);
                GenerateHardBoxes (backgroundManager.CurrentBackground.Width - 105, 120);
                GenerateHardBoxes (backgroundManager.CurrentBackground.Width - 70, 200);
                GenerateHardBoxes (backgroundManager.CurrentBackground.Width - 70, 120);
                GenerateHardBoxes (backgroundManager.CurrentBackground.Width - 35, 200);
                GenerateHardBoxes (backgroundManager.CurrentBackground.Width - 35, 120);
                GenerateHardBoxes (backgroundManager.CurrentBackground.Width - 35, 20);

                GenerateNatGuitarRun (250, 180, 1);
                GenerateNatGuitar (backgroundManager.CurrentBackground.Width - 120, 0, -1);
                ActivateScreenShake ();
                objToDefense.Reset ();
            }else if(WorldNbr == 9){
                countDownGame = false;
                if (GameMode == 2) {
                    countDownGame = true;
                }
                // Worlds 9 and 10 share the same setup: the chair flag, lanes Y 220 and 280, no
                // tactical weapons, and 9 waves regardless of RushMode.
                MultiPlansGame = true;
                maxWaveNbr = 9;
                objToDefense.Reset ();
                player [1].IsChair = true;
                player [2].IsChair = true;
                player [1].Y = 220;
                player [2].Y = 280;
                player [1].NoTacticalWeapons ();
                player [2].NoTacticalWeapons ();
            }else if(WorldNbr == 10){
                countDownGame = false;
                if (GameMode == 2) {
                    countDownGame = true;
                }
                MultiPlansGame = true;
                maxWaveNbr = 9;
                objToDefense.Reset ();
                player [1].IsChair = true;
                player [2].IsChair = true;
                player [1].Y = 220;
                player [2].Y = 280;
                player [1].NoTacticalWeapons ();
                player [2].NoTacticalWeapons ();
            } else if (WorldNbr == 99) {//Grandma
                MultiPlansGame = false;
                OffsetToReach = 0;
                ShowTimer = true;
                countDownGame = false;
                SecondsTimer = 0;
                maxWaveNbr = 5;
                objToDefense.Reset ();
                player [1].Y = 220;
                player [2].Y = 280;
            }


            // Worlds below 9 play the track matching their number, world 9 plays track 1, and
            // world 99 plays track 7. World 10 matches none of these branches, so no music is
            // started here.
            if (World < 9) {
                soundManager.playMusic (World);
            } else if (World == 9) {
                soundManager.playMusic (1);
            } else if (World == 99) {
                soundManager.playMusic (7);
            }
        }

        /// <summary>
        /// Worlds 1, 3 and 5 share the same scroll targets: wave 2 stops at 620, wave 3 at 1060,
        /// and wave 4 at the last full screen (background width minus camera width). For example, a
        /// 2400-wide background and an 800-wide camera give 1600. Any other world or wave leaves
        /// OffsetToReach unchanged.
        /// </summary>
        public void setOffsetToReach(){
            if (World == 1) {
                if (waveNbr == 2) {
                    OffsetToReach = 620;
                } else if (waveNbr == 3) {
                    OffsetToReach = 1060;
                } else if (waveNbr == 4) {
                    OffsetToReach = backgroundManager.CurrentBackground.Width - camera.Width;
                }
            } else if (World == 3) {
                if (waveNbr == 2) {
                    OffsetToReach = 620;
                } else if (waveNbr == 3) {
                    OffsetToReach = 1060;
                } else if (waveNbr == 4) {
                    OffsetToReach = backgroundManager.CurrentBackground.Width - camera.Width;
                }
            }else if(World == 5){
                if (waveNbr == 2) {
                    OffsetToReach = 620;
                } else if (waveNbr == 3) {
                    OffsetToReach = 1060;
                } else if (waveNbr == 4) {
                    OffsetToReach = backgroundManager.CurrentBackground.Width - camera.Width;
                }
            }
        }
        /// <summary>
        /// Freezes scrolling unconditionally and activates the two spawn zones at the left and
        /// right edges of the current view, at the background's Y.
        /// </summary>
        public void StopScrollWithSpawnZone(){
            StopCamera = true;
            spawnZone [0].Activate (camera.X, backgroundManager.CurrentBackground.Y, 1);
            spawnZone [1].Activate (camera.X + camera.Width, backgroundManager.CurrentBackground.Y, 1);
        }
        /// <summary>
        /// Stops the camera at the wave's target and opens the spawn zones in the same way as
        /// StopScrollWithSpawnZone.
        /// </summary>
        public void stopCameraCondition(){
            //Stop camera if the camera hit the offset
            if (MaxOffsetShown == OffsetToReach && LastOffsetShown != MaxOffsetShown) {
                StopCamera = true;
                ZombiesKilledInWave = 0;
                ZombiesSpawn = 0;
                spawnZone [0].Activate (camera.X, backgroundManager.CurrentBackground.Y, 1);
                spawnZone [1].Activate (camera.X + camera.Width, backgroundManager.CurrentBackground.Y, 1);
                LastOffsetShown = MaxOffsetShown;
                // When world 1's wave 3 target is reached, thunder is triggered and every active
                // occluder whose collision box overlaps the camera view is destroyed at its own
                // position.
                if (World == 1 && waveNbr == 3) {
                    ActivateThunder ();
                    for (int o = 0; o < occludersAndEnemies.Length; o++) {
                        if (occludersAndEnemies [o].IsActive && occludersAndEnemies [o].IsOccluder) {
                            if (UserUtilities.Intersects (camera.ViewBox (), occludersAndEnemies [o].CollisionBox ())) {
                                DestroyEnemy (o, 0, (int)occludersAndEnemies [o].X, (int)occludersAndEnemies [o].Y);
                            }
                        }
                    }
                }
            }
        }
    }
}
