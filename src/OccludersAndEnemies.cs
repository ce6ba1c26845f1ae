/*
 * Holds the state of one reusable world object (bonus box, occluder, enemy, car, boss, exit or
 * vital ally) and runs its per-frame behaviour. Generate places the object, gives it its textures
 * and leaves it active in a neutral state; SetType then picks the kind, setting life, frame strip,
 * movement pattern, firing type and whether it grows in from scale 0. Each frame, Update advances
 * timers, animation, hit tint, rotation, the IsFiring flag, vertical and knock-back motion and the
 * pattern movement, while applyGravity and Draw handle falling and rendering. Reset clears
 * everything back to inactive so the same instance can be generated again, and Update calls it
 * when the object leaves the level.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace JimmyVsZombies
{
    public class OccludersAndEnemies
    {
        /// <summary>
        /// Shared by every instance; SetType uses it to pick a random starting frame and a
        /// per-instance speed multiplier.
        /// </summary>
        private static Random rndGen = new Random();

        /// <summary>
        /// Width of one frame in the horizontal sprite strip; SetType sets it to texture.Width /
        /// FrameCount, so a 280-pixel strip with 7 frames gives 40.
        /// </summary>
        public int FrameWidth;
        public int FrameHeight;
        public int FrameCount;

        /// <summary>
        /// Facing and movement direction, 1 for right and -1 for left; movement patterns multiply
        /// Speed by it and Update maps it to Side.
        /// </summary>
        public int sens = 1;

        /// <summary>
        /// Horizontal flip applied when drawing, recomputed from sens at the start of each active
        /// Update.
        /// </summary>
        private SpriteEffects Side;
        

        public int CurrentMoving;

        /// <summary>
        /// Fade value for the vital object's "Protect Me !" label; Update lowers it by 0.5 per
        /// frame, so it takes 510 updates to go from 255 to 0.
        /// </summary>
        public float Alpha = 255f;
        
        /// <summary>
        /// Vertical offset of the bobbing arrow above a vital object; Update steps it by
        /// ArrowMoving (1 or -1) and reverses at exactly 5 and -5.
        /// </summary>
        public int ArrowMover = 0;
        public int ArrowMoving = 1;

        
        public int Xorigine;
        public int spawnerEnemyType; // 0 : no spawner, 1 : regular, 2 : falling
        public float X;
        public float Y;
        public Vector2 pointToReach;
        /// <summary>
        /// Upward speed: Update subtracts it from Y and decays it by 0.2 per frame until it is
        /// zero.
        /// </summary>
        public float YSpeed;
        /// <summary>
        /// Horizontal knock-back magnitude, multiplied by EjectSens in Update and decayed by 0.2
        /// per frame like YSpeed.
        /// </summary>
        public float EjectSpeed;
        public int EjectSens = 1;
        public int DestX;
        public int DestY;
        /// <summary>
        /// Also multiplies the life of boss types 11, 14 and 15 in SetType.
        /// </summary>
        public int PlayerCoeff = 1; //1 or 2 depending on how many players are playing
        public int DifficultyCoeff = 1; //1 or 2 depending on normal mode or extreme mode
        public int ChosenPlayer = 1;
        public bool IsStopped;
        /// <summary>
        /// Set by applyGravity once the spawn effect has been triggered, so it plays only once per
        /// spawn; cleared by SetType, Generate and Reset.
        /// </summary>
        public bool SpawnerPlayed;

        
        public int MovingDestX = 128;
        public int MovingDestY = 128;
        public int MovingInitX = 0;
        public int MovingInitY = 0;
        public int XDirection = 1;
        public int YDirection = -1;
        /// <summary>
        /// Rewritten by the movement pattern in each Update; the scrolling move runs before the
        /// pattern, so it uses the value left from the previous frame.
        /// </summary>
        public float Speed;
        
        /// <summary>
        /// Update and Draw do nothing for inactive objects, apart from the bullet timers, which
        /// keep counting.
        /// </summary>
        public bool IsActive;
        public bool IsVital;
        /// <summary>
        /// Hit flag set by GetDamage; Update advances the tint one step and clears it in the same
        /// frame.
        /// </summary>
        public bool IsMorfling;
        public bool IsAnimating;
        public bool IsEnemy;
        public bool IsFiring;
        public bool IsFocusing;
        /// <summary>
        /// Changes the anchor: occluders use X,Y as bottom-left corner for their collision box and
        /// drawing, others use X,Y as centre.
        /// </summary>
        public bool IsOccluder;
        /// <summary>
        /// When true, GetDamage ignores all damage.
        /// </summary>
        public bool Solid;
        public bool IsRotating;
        /// <summary>
        /// Kinds that SetType gives scale 0 grow by 0.05 per frame once on the floor (or in
        /// scrolling mode), so they reach full size after 20 updates; damage and scrolling movement
        /// wait until it reaches 1.
        /// </summary>
        public float fScale = 1;
        /// <summary>
        /// Rotation in degrees; Draw converts it to radians.
        /// </summary>
        public float fRotation;
        
        /// <summary>
        /// Seconds since the last animation frame change, compared with fAnimationTimerDelay.
        /// </summary>
        private float fAnimationTimer;
        /// <summary>
        /// Both bullet timers grow every Update: fBulletDelayTimer counts seconds for boss and exit
        /// firing, fBulletDelayTimer2 counts milliseconds for the two-second single shot.
        /// </summary>
        public float fBulletDelayTimer;
        public float fBulletDelayTimer2;
        private float fAnimationTimerDelay = 0.125f;
        /// <summary>
        /// Rerolled by SetType to 0.8, 0.9, 1.0 or 1.1; only movement pattern 1 uses it.
        /// </summary>
        private float randomSpeedMultiplier = 1.1f;
        public float BulletAngle;
        /// <summary>
        /// Seconds into the boss firing cycle, which runs four 5-second weapon phases and then
        /// restarts from zero.
        /// </summary>
        public float fLazerTimer;

        
        /// <summary>
        /// Divisor of the life bar width in DrawIsVitalInfos, truncated to int there, so it has to
        /// stay at least 1.
        /// </summary>
        public float MaxLife = 100f; 
        
        public Texture2D texture;
        /// <summary>
        /// Only the size of this texture is used, to build the collision boxes.
        /// </summary>
        public Texture2D colTexture;

        public int SpriteSheetWidth;
        /// <summary>
        /// Each instance owns its spawn effect, activated by applyGravity on landing and drawn
        /// around the sprite.
        /// </summary>
        public SpawnEffect spawner;
        /// <summary>
        /// Chooses the settings in SetType; Update also tests it: 0 uses life-based frames and
        /// never fires, 11 and 14 skip vertical and knock-back motion, 15 is removed near the right
        /// edge, and Reset frees the car flag for 9.
        /// </summary>
        public int EnemyType;
        /// <summary>
        /// Firing mode read by Update: 1 fires every 2 seconds, 2 runs the boss cycle, 3 fires
        /// every second; 0 and other values never fire.
        /// </summary>
        public int BulletsType;
        private float elapsed;
        private float elapsedMilliseconds;

        /// <summary>
        /// Boss weapon phase 1 to 4, following the 5-second slices of fLazerTimer; set to 0 in the
        /// frame the cycle restarts.
        /// </summary>
        public int WeaponPhase = 1;
        /// <summary>
        /// Counts finished boss cycles; wraps back to 1 during phase 4 once it has passed 4.
        /// </summary>
        public int BossPhase = 1;

        /// <summary>
        /// Movement pattern run by Update: 1, 2, 3, 5, 6, 7 and 8 have code; 0 and other values add
        /// no pattern movement.
        /// </summary>
        public int Trajectoire;
       
        /// <summary>
        /// Cleared by Generate and Reset; the movement patterns read them to decide whether the
        /// object can walk.
        /// </summary>
        public bool IsOnFloor;
        public bool IsOnOccluder;
        public bool IsTouchingOccluder;

        /// <summary>
        /// Index into the sprite strip, kept between 0 and FrameCount - 1 by the animation step in
        /// Update.
        /// </summary>
        public int CurrentFrame;
        public int Life =  100;
        public Color Tint = Color.White;

        /// <summary>
        /// Each object gets its own SpawnEffect built from the game instance.
        /// </summary>
        public OccludersAndEnemies(Game game)
        {
            spawner = new SpawnEffect(game);
            
        }

        /// <summary>
        /// Picks frame CurrentFrame from the strip: with 40-pixel frames, frame 3 starts at x =
        /// 120.
        /// </summary>
        public Rectangle GetSourceRect()
        {
            return new Rectangle(FrameWidth * CurrentFrame, 0, FrameWidth, FrameHeight);
        }

        /// <summary>
        /// Damage is ignored while the object is still growing in (fScale below 1) or is Solid;
        /// otherwise it lowers Life and starts the hit tint, without deactivating the object even
        /// when Life drops to zero or below.
        /// </summary>
        public void GetDamage(int iDamage)
        {
            if (this.fScale >= 1 && !Solid )
            {
                this.Life -= iDamage;
                this.IsMorfling = true; 
            }
            
        }

        /// <summary>
        /// Turns a generated object into one kind: it first restores the shared defaults, then sets
        /// the player and difficulty factors, then the per-kind block, and finally frame geometry
        /// and speed multiplier; texture must already be set, because FrameWidth divides its width
        /// by FrameCount.
        /// </summary>
        public void SetType(int i, int ActivePlayers, bool ExtremeDifficulty)
        {
            this.WeaponPhase = 1;
            this.BossPhase = 1;
            this.Alpha = 255f;
            this.ArrowMover = 0;
            this.ArrowMoving = 1;
            IsVital = false;
            IsEnemy = true;
            IsAnimating = true;
            Trajectoire = 0;
            BulletsType = 0;
            MaxLife = 100; //basic life
            IsFocusing = false;
            IsOccluder = false;
            this.IsRotating = false;
            this.SpawnerPlayed = false;
            this.Solid = false;
            this.fScale = 1;
            EnemyType = i;
            fAnimationTimerDelay = 0.125f;

            // Any count of two or more players counts as 2, which doubles boss life.
            if(ActivePlayers >= 2)
            {
                this.PlayerCoeff = 2;
            }
            else
            {
                this.PlayerCoeff = 1;
            }
            if (ExtremeDifficulty)
            {
                this.DifficultyCoeff = 2;
            }
            else
            {
                this.DifficultyCoeff = 1;
            }

            // Kinds given fScale 0 below grow in after landing and can trigger the spawn effect;
            // kinds with fScale 1 appear at full size.
            if (EnemyType == 0) //bonus
            {
                Life = 100;
                FrameCount = 1;
                Trajectoire = 0;
                IsOccluder = true;
                IsEnemy = false;
                IsAnimating = false;
                fScale = 1;
                spawnerEnemyType = 0;
            }
            else if (EnemyType == 1) //Jaune tank slow
            {
                // Gives 15 life in normal mode and 30 in extreme mode.
                Life = 15 * DifficultyCoeff;
                FrameCount = 7;
                Trajectoire = 1;
                fAnimationTimerDelay = 0.12f;
                fScale = 0;
                spawnerEnemyType = 1;
            }
            else if (EnemyType == 2) //zombie fly
            {
                // Kinds 2 and 7 fly: applyGravity never pulls them down.
                Life = 10;
                FrameCount = 3;
                Trajectoire = 2;
                fAnimationTimerDelay = 0.07f;
                fScale = 1;
                spawnerEnemyType = 0;
            }
            else if (EnemyType == 3) //tank falling
            {
                Life = 10 * DifficultyCoeff;
                FrameCount = 4;
                Trajectoire = 3;
                fAnimationTimerDelay = 0.5f;
                fScale = 0;
                spawnerEnemyType = 2;
            }
            else if (EnemyType == 4) //tank falling bullets
            {
                Life = 30;
                FrameCount = 7;
                Trajectoire = 1;
                BulletsType = 1;
                fAnimationTimerDelay = 0.12f;
                fScale = 0;
                spawnerEnemyType = 2;
            }
            else if (EnemyType == 5) //gros tank
            {
                Life = 150;
                FrameCount = 7;
                Trajectoire = 5;
                fAnimationTimerDelay = 0.15f;
                fScale = 0;
                spawnerEnemyType = 1;
            }
            else if (EnemyType == 6) //dragon
            {
                Life = 80;
                FrameCount = 4;
                Trajectoire = 6;
                fAnimationTimerDelay = 0.12f;
                fScale = 0;
                spawnerEnemyType = 1;
            }
            else if (EnemyType == 7) //zombie fly bullets
            {
                Life = 10;
                FrameCount = 3;
                Trajectoire = 7;
                BulletsType = 1;
                fAnimationTimerDelay = 0.07f;
                fScale = 1;
                spawnerEnemyType = 0;
            }
            else if (EnemyType == 8) //voiture qui vas en live
            {
                Life = 100;
                FrameCount = 1;
                Trajectoire = 8;
                IsOccluder = false;
                IsEnemy = false;
                spawnerEnemyType = 0;
                IsRotating = true;
            }
            else if (EnemyType == 9) //voiture qui vas en live
            {
                Life = 100;
                FrameCount = 1;
                Trajectoire = 8;
                IsOccluder = false;
                IsEnemy = false;
                IsAnimating = false;
                fScale = 1;
                spawnerEnemyType = 0;
            }
            else if (EnemyType == 10) //voiture qui vas en live moving
            {
                Life = 100;
                FrameCount = 4;
                Trajectoire = 8;
                IsOccluder = false;
                IsEnemy = false;
                IsAnimating = true;
                fScale = 1;
                spawnerEnemyType = 0;
            }
            else if (EnemyType == 11) //Boss
            {
                // Boss life scales with both factors: 1000 in normal single-player, up to 1000 × 2
                // × 2 = 4000 in extreme mode with two players; MaxLife matches so the life bar
                // starts full.
                MaxLife = 1000 * DifficultyCoeff * PlayerCoeff;
                Life = 1000 * DifficultyCoeff * PlayerCoeff;
                FrameCount = 3;
                BulletsType = 2;
                Trajectoire = 0;
                fAnimationTimerDelay = 0.12f;
                fScale = 0;
                spawnerEnemyType = 0;
            }
            else if (EnemyType == 12) //exit
            {
                MaxLife = 320;
                Life = 320;
                FrameCount = 1;
                // Fires every second through the BulletsType 3 branch of Update, with no movement
                // pattern.
                BulletsType = 3;
                Trajectoire = 0;
                IsOccluder = true;
                IsEnemy = false;
                IsAnimating = false;
                fScale = 1;
                spawnerEnemyType = 0;
            }
            else if (EnemyType == 13) //gros tank
            {
                Life = 170;
                FrameCount = 7;
                Trajectoire = 5;
                fAnimationTimerDelay = 0.15f;
                fScale = 0;
                spawnerEnemyType = 1;
            }
            else if (EnemyType == 14) //Boss with speed
            {
                MaxLife = 1000 * DifficultyCoeff * PlayerCoeff;
                Life = 1000 * DifficultyCoeff * PlayerCoeff;
                FrameCount = 3;
                BulletsType = 0;
                Trajectoire = 0;
                fAnimationTimerDelay = 0.12f;
                fScale = 0;
                spawnerEnemyType = 0;
            }
            else if (EnemyType == 15) //big dragon
            {
                // Big dragon: 5000 base life scaled by both factors, using the dragon pattern, and
                // Update resets it once it passes 250 pixels from the right edge of the
                // background.
                MaxLife = 5000 * DifficultyCoeff * PlayerCoeff;
                Life = 5000 * DifficultyCoeff * PlayerCoeff;
                FrameCount = 8;
                BulletsType = 0;
                Trajectoire = 6;
                fAnimationTimerDelay = 0.12f;
                fScale = 0;
                spawnerEnemyType = 0;
            }
            else if (EnemyType == 16) //orange chicken
            {
                // The only kind marked vital here, so only it gets the life bar and "Protect Me !"
                // label from DrawIsVitalInfos.
                IsVital = true;
                MaxLife = 120;
                Life = 120;
                FrameCount = 6;
                BulletsType = 0;
                Trajectoire = 1;
                fAnimationTimerDelay = 0.12f;
                fScale = 0;
                spawnerEnemyType = 0;
            }

            if (FrameCount > 1)
            {
                // The upper bound is exclusive, so the start frame is 0 to FrameCount - 1, which
                // keeps enemies of the same kind out of step.
                this.CurrentFrame = rndGen.Next(0, FrameCount);
            }
            else
            {
                this.CurrentFrame = 0;
            }
            
            // Integer division: a strip whose width is not a multiple of FrameCount leaves its
            // last few pixels unused.
            FrameWidth = (texture.Width / FrameCount);
            FrameHeight = texture.Height;
            SpriteSheetWidth = FrameWidth;

            MovingInitX = 0;
            MovingDestX = 128;
            this.XDirection = 1;
            // Next(0, 4) returns 0 to 3, giving multipliers 0.8, 0.9, 1.0 or 1.1.
            randomSpeedMultiplier = 0.8f + (rndGen.Next(0, 4) / 10f);
        }

        /// <summary>
        /// Places the object at X,Y with its textures and leaves it active as a plain object of
        /// kind 0; the parameters hide the X and Y fields, hence this.X and this.Y, and because it
        /// sets EnemyType back to 0, SetType must come after it.
        /// </summary>
        public void Generate(int X, int Y, Texture2D texture1, Texture2D colTexture1, int iSens)
        {
            this.WeaponPhase = 1;
            this.BossPhase = 1;
            this.Alpha = 255f;
            IsVital = false;
            sens = iSens;
            IsOnFloor = false;
            IsOnOccluder = false;
            IsTouchingOccluder = false;
            // IsActive is set false here and true again further down, so the object ends active.
            IsActive = false;
            this.X = X;
            this.Y = Y;
            this.texture = texture1;
            this.colTexture = colTexture1;
            this.EnemyType = 0;
            this.IsEnemy = false;
            this.IsAnimating = false;
            this.IsOccluder = false; //basically means it shouldnt spawn on the floor, just like occluders
            this.IsStopped = false;
            this.IsRotating = false;
            this.SpawnerPlayed = false;
            this.Solid = false;
            this.Life = 1000;
            this.IsActive = true;
            this.CurrentFrame = 0;
            this.BulletAngle = 0;
            this.BulletsType = 1;
            this.fLazerTimer = 0;
            this.fBulletDelayTimer = 0;
            this.fBulletDelayTimer2 = 0;
            XDirection = 1;
        }

        public void ResetMoves()
        {
            
        }

        /// <summary>
        /// Returns the object to an inactive, empty state and drops its texture reference, so a
        /// later Generate is needed before it is used again.
        /// </summary>
        public void Reset(GameManager gameManager)
        {
            this.WeaponPhase = 1;
            this.BossPhase = 1;
            this.Alpha = 255f;
            // Must run before EnemyType is set to 0 below, otherwise the car flag on the game
            // manager would never be cleared for kind 9.
            if (this.EnemyType == 9)
            {
                gameManager.IsThereAnActiveCar = false;
            }
            IsVital = false;
            this.IsMorfling = false;
            this.IsOnFloor = false;
            this.IsOnOccluder = false;
            this.IsActive = false;
            this.IsEnemy = false;
            this.IsAnimating = false;
            this.IsFocusing = false;
            this.IsOccluder = false;
            this.IsStopped = false;
            this.IsFiring = false;
            this.IsRotating = false;
            this.SpawnerPlayed = false;
            this.Solid = false;
            this.X = 0;
            this.Y = 0;
            this.EnemyType = 0;
            this.YSpeed = 0;
            this.EjectSpeed = 0;
            this.EjectSens = 1;
            this.Life = 1000;
            this.CurrentFrame = 0;
            this.fBulletDelayTimer = 0;
            this.fBulletDelayTimer2 = 0;
            this.BulletAngle = 0;
            this.BulletsType = 1;
            this.fLazerTimer = 0;
            this.texture = null;
            MovingInitX = 0;
            MovingDestX = 128;
            this.XDirection = 1;
            this.fScale = 1;
            ChosenPlayer = 0;
            // Also stops the object's spawn effect.
            spawner.Reset();
        }

        /// <summary>
        /// A 400 × 720 box centred on the object: at X = 1000, Y = 500 it covers x 800 to 1200 and
        /// y 140 to 860.
        /// </summary>
        public Rectangle NoSpawnBox()
        {
            return new Rectangle(((int) this.X) - 200, ((int) this.Y) - 360, 400, 720);
        }

        /// <summary>
        /// Sized from colTexture; centred on X,Y for normal objects, or with X,Y as the bottom-left
        /// corner for occluders, matching how Draw anchors each case.
        /// </summary>
        public Rectangle CollisionBox()
        {
            if (!this.IsOccluder)
            {
                return new Rectangle(((int)this.X) - this.colTexture.Width / 2, ((int)this.Y) -this.colTexture.Height / 2, this.colTexture.Width, this.colTexture.Height);
            }
            else
                return new Rectangle(((int)this.X), ((int)this.Y) -this.colTexture.Height, this.colTexture.Width, this.colTexture.Height);
        }

        /// <summary>
        /// The box's left edge is at X and its top is one full sprite height (texture, not
        /// colTexture) above Y, with the size of colTexture.
        /// </summary>
        public Rectangle CarCollisionBoxUp()
        {
            return new Rectangle((int) X, ((int) Y) - this.texture.Height, this.colTexture.Width, this.colTexture.Height);
        }

        /// <summary>
        /// Same left edge, with its top one colTexture height above Y so its bottom edge sits on Y.
        /// </summary>
        public Rectangle CarCollisionBoxDown()
        {
            return new Rectangle((int)this.X, ((int)Y) - this.colTexture.Height, this.colTexture.Width, this.colTexture.Height);
        }

        /// <summary>
        /// Only the horizontal position is shifted by the camera; Y is drawn as stored.
        /// </summary>
        public void Draw(SpriteBatch spriteBatch, int CameraPositionX)
        {
            if (this.IsActive)
            {
                if (!IsOccluder)
                {
                    // The spawn effect is drawn behind the sprite and its semi-transparent layer
                    // in front, except for falling spawns once the object stands on an occluder.
                    if(!IsOnOccluder || spawnerEnemyType != 2)
                        spawner.Draw(spriteBatch,CameraPositionX);
                    // While growing in, the fractional scale is used; at full size the scale is
                    // cast to int, so a value that overshoots to 1.05 after 0.05 steps still draws
                    // at exactly 1.
                    if (this.fScale < 1)
                    {
                        
                        spriteBatch.Draw(this.texture, new Vector2((int)X + CameraPositionX, (int)Y),
                                         GetSourceRect() , this.Tint,
                                         MathHelper.ToRadians(this.fRotation), new Vector2(FrameWidth / 2, FrameHeight / 2), this.fScale, this.Side, 0);
                        
                    }
                    else 
                    {
                        
                        spriteBatch.Draw(this.texture, new Vector2((int)X + CameraPositionX, (int)Y),
                                         GetSourceRect(), this.Tint,
                                         MathHelper.ToRadians(fRotation), new Vector2(FrameWidth / 2, FrameHeight / 2), (int) this.fScale, this.Side, 0);
                    }
                    spawner.DrawSemiAlpha(spriteBatch,CameraPositionX);
                }
                else
                {
                    // Origin (0, FrameHeight) makes X,Y the bottom-left corner of the sprite, as
                    // in the occluder collision box.
                    spriteBatch.Draw(texture, new Vector2((int)X + CameraPositionX, (int)Y),
                                           GetSourceRect(), Tint,
                                           MathHelper.ToRadians(fRotation), new Vector2(0, FrameHeight), (int) this.fScale, this.Side, 0);
                    
                }    
            }
        }

        /// <summary>
        /// Draws the life bar, the bobbing arrow and the fading "Protect Me !" label for active
        /// vital objects; the fill width is LifeMeter.Width * Life / MaxLife, multiplied first so
        /// integer division does not round it to zero, e.g. a 100-pixel meter at Life 60 of 120
        /// gives 50 pixels.
        /// </summary>
        public void DrawIsVitalInfos(SpriteBatch spriteBatch, Texture2D LifeMeter, Texture2D ArrowDown, Texture2D LifeBar, SpriteFont spriteFontBlue, int CameraPositionX)
        {
            if (this.IsActive && this.IsVital )
            {
                if (IsOccluder)
                {
                    // For occluders X is the left edge, so half the texture width is added to
                    // centre the meter over the sprite; the meter sits two meter heights above the
                    // sprite top.
                    spriteBatch.Draw(LifeMeter, new Rectangle((int)X + CameraPositionX - (LifeMeter.Width/2) + (texture.Width/2), (int)Y - texture.Height - LifeMeter.Height * 2, LifeMeter.Width, LifeMeter.Height), Color.White);
                    spriteBatch.Draw(LifeBar, new Rectangle((int)X + CameraPositionX - (LifeMeter.Width / 2) + (texture.Width / 2), (int)Y - texture.Height - LifeMeter.Height * 2, LifeMeter.Width * Life/((int)MaxLife), LifeMeter.Height), Color.White);
                
                    if (Alpha > 0)
                    {
                        spriteBatch.Draw(ArrowDown, new Vector2(((int)X) + CameraPositionX + (texture.Width / 2), ((int)Y) - ArrowDown.Height - ArrowMover),
                                        new Rectangle(0, 0, ArrowDown.Width, ArrowDown.Height), new Color(160, 160, 160, 80),
                                        MathHelper.ToRadians(0), new Vector2(ArrowDown.Width / 2, ArrowDown.Height / 2), 0.75f, SpriteEffects.None, 0);
                        
                        // As Alpha falls from 255 to 0, the label colour fades out while its scale
                        // 1 - Alpha/255 grows from 0 to 1; at Alpha 127.5 it draws at half size
                        // and half opacity.
                        spriteBatch.DrawString(spriteFontBlue, "Protect Me !", new Vector2((X) + CameraPositionX + (texture.Width /2), (Y) - ArrowMover/2 - ArrowDown.Height), new Color((int)Alpha,(int)Alpha,(int)Alpha,(int)Alpha), 0f,
                            new Vector2((spriteFontBlue.MeasureString("Protect Me !").X) / 2, 0), 1f - Alpha / 255f, SpriteEffects.None, 0);
                    }

                }
                else
                {
                    
                    // Non-occluders are drawn centred on X,Y, so the meter is centred on X and its
                    // top is half a texture height above Y, less two meter heights.
                    spriteBatch.Draw(LifeMeter, new Rectangle((int)X + CameraPositionX - (LifeMeter.Width/2) , (int)Y - (texture.Height / 2) - LifeMeter.Height * 2, LifeMeter.Width, LifeMeter.Height), Color.White);
                    spriteBatch.Draw(LifeBar, new Rectangle((int)X + CameraPositionX - (LifeMeter.Width / 2) , (int)Y - (texture.Height / 2) - LifeMeter.Height * 2, LifeMeter.Width * Life / ((int)MaxLife), LifeMeter.Height), Color.White);
                    
                    if (Alpha > 0)
                    {
                        spriteBatch.Draw(ArrowDown, new Vector2(((int)X) + CameraPositionX, ((int)Y) - ArrowDown.Height - ArrowMover),
                                       new Rectangle(0, 0, ArrowDown.Width, ArrowDown.Height), new Color(160, 160, 160, 80),
                                       MathHelper.ToRadians(0), new Vector2(ArrowDown.Width / 2, ArrowDown.Height / 2), 0.75f, SpriteEffects.None, 0);
                        
                        spriteBatch.DrawString(spriteFontBlue, "Protect Me !", new Vector2((X) + CameraPositionX, (Y) - ArrowMover / 2 - ArrowDown.Height), new Color((int)Alpha, (int)Alpha, (int)Alpha, (int)Alpha), 0f,
                            new Vector2((spriteFontBlue.MeasureString("Protect Me !").X) / 2, 0), 1f - Alpha / 255f, SpriteEffects.None, 0);
                    }
                }

            }
        }

        /// <summary>
        /// With the 0.2 per-frame decay in Update, a jump speed of 10 lasts 50 frames and lifts the
        /// object about 255 pixels before gravity is counted.
        /// </summary>
        public void jump()
        {
            YSpeed = 10;
        }

        /// <summary>
        /// Strong knock-back: starts equal upward and sideways speeds in direction sens, both
        /// decayed by Update.
        /// </summary>
        public void Eject(int sens)
        {
            YSpeed = (float)(5.0);
            EjectSpeed = (float)(5.0);
            EjectSens = sens;
        }

        /// <summary>
        /// Knock-back at 3.5, between Eject and smallEject.
        /// </summary>
        public void mediumEject(int sens)
        {
            YSpeed = (float)(3.5);
            EjectSpeed = (float)(3.5);
            EjectSens = sens;
        }

        /// <summary>
        /// Weakest knock-back, starting both speeds at 2.
        /// </summary>
        public void smallEject(int sens)
        {
            YSpeed = (float)(2.0);
            EjectSpeed = (float)(2.0);
            EjectSens = sens;
        }

        /// <summary>
        /// The IsOnFloor parameter hides the field; Y is reduced by fGravity, so the sign the
        /// caller passes decides the direction, and flying kinds, cars and scrolling mode are left
        /// alone.
        /// </summary>
        public void applyGravity(float fGravity, bool IsOnFloor, SoundManager soundManager, Camera camera1, Camera camera2, int GameMode, bool ScrollingGame)
        {
            if (!IsOnFloor && EnemyType != 2 && EnemyType != 7 && EnemyType != 8 && EnemyType != 9 && EnemyType != 10 && !ScrollingGame)
            {
                Y -= fGravity;
            }
            // The spawn effect starts once, on the first frame the object is on the floor while
            // still growing in, placed half a frame height below Y.
            if (IsOnFloor && fScale < 1 && spawnerEnemyType != 0 && !ScrollingGame && !spawner.isActive && !SpawnerPlayed)
            {
                spawner.Activate((int)X,(int)Y + FrameHeight/2, spawnerEnemyType);
                SpawnerPlayed = true;
            }
        }
        
       

        public void Update(GameTime gameTime, SoundManager soundManager, int inputX, int inputY, GameManager gameManager, bool ScrollingGame, int CameraX, int CameraWidth, int ScrollingSpeed)
        { 
            // The timers are advanced before the IsActive check, so they keep counting while the
            // object is inactive.
            elapsed = (float)gameTime.ElapsedGameTime.TotalSeconds;
            elapsedMilliseconds = (float)gameTime.ElapsedGameTime.TotalMilliseconds;
            fBulletDelayTimer += elapsed;
            fBulletDelayTimer2 += elapsedMilliseconds;

            if(this.IsActive)
            {

                if (IsVital)
                {
                    // The label fades only while Alpha is above zero; once it reaches zero,
                    // DrawIsVitalInfos stops drawing the arrow and label.
                    if(this.Alpha > 0)
                        this.Alpha -= 0.5f;
                    // Starting from 0 in steps of 1, ArrowMover always lands exactly on 5 and -5,
                    // so one bounce takes 20 updates.
                    if(ArrowMover == 5)
                    {
                        ArrowMoving = -1;
                    }else if(ArrowMover == -5)
                    {
                        ArrowMoving = 1;
                    }
                    ArrowMover += ArrowMoving;
                }

                spawner.Update(gameTime);

                if (this.sens == 1)
                {
                    Side = SpriteEffects.None;
                }
                if (this.sens == -1)
                {
                    Side = SpriteEffects.FlipHorizontally;
                }

                if (IsOnFloor || ScrollingGame)
                {
                    if (fScale < 1)
                        fScale += 0.05f;
                }

                // Cleared every frame, so IsFiring is true only in the frame a shot is due.
                IsFiring = false;

                if (IsAnimating)
                {
                    if (EnemyType == 0) //Bonus box
                    {
                        // Frame chosen by remaining life: 1000 shows frame 0, 500 frame 1, 100
                        // frame 2; negative life leaves the frame unchanged.
                        if (Life >= 666)
                        {
                            CurrentFrame = 0;
                        }
                        else if (Life >= 333)
                        {
                            CurrentFrame = 1;
                        }
                        else if (Life >= 0)
                        {
                            CurrentFrame = 2;
                        }
                    }
                    else
                    {
                        // Advances one frame each time the delay passes and wraps at FrameCount:
                        // with 3 frames it shows 0, 1, 2, 0.
                        fAnimationTimer += elapsed;
                        if (fAnimationTimer > fAnimationTimerDelay)
                        {
                            if(CurrentFrame < FrameCount)
                            {
                                CurrentFrame += 1;
                                fAnimationTimer = 0;
                            }

                            if (CurrentFrame == FrameCount)
                            {
                                CurrentFrame = 0;
                                fAnimationTimer = 0;
                            }
                        }
                    }
                }

               // Each frame that has a hit moves the tint one step along White, Red, Orange, Gray;
               // the next frame without a hit returns it to White, so a single hit flashes red for
               // one frame.
               if(IsMorfling)
               {
                   if(Tint == Color.White)
                   {
                       Tint = Color.Red;
                   }
                   else if(Tint == Color.Red)
                   {
                       Tint = Color.Orange;
                   }
                   else if (Tint == Color.Orange)
                   {
                       Tint = Color.Gray;
                   }
                   else
                   {
                       Tint = Color.White;
                   }
                   IsMorfling = false;
                   
               }
               else
               {
                   Tint = Color.White;
               }

               if(IsRotating)
               {
                   // Adds 8 degrees per frame until the angle passes 360 (at 368), then restarts
                   // from 0.
                   if(fRotation <= 360)
                   {
                    fRotation += 8.0f;
                   }
                   else
                   {
                       fRotation = 0;
                   }
               }
               else
               {
                   fRotation = 0;
               }

               if (EnemyType != 0)
               {

                   // Uses the millisecond timer, so 2000 means two seconds between shots.
                   if (BulletsType == 1) //single shot every 2sec
                   {
                       if (fBulletDelayTimer2 >= 2000)
                       {
                           this.IsFiring = true;
                           fBulletDelayTimer2 = 0;
                       }
                   }
                   else if (BulletsType == 2) //alternate bullets paterns
                   {
                       // The boss cycle is 20 seconds in four slices with shot intervals of 2,
                       // 0.5, 1 and 0.5 seconds while waveNbr is at most 8, and 0.25 seconds in
                       // every slice above 8; all slices share fBulletDelayTimer.
                       this.fLazerTimer += elapsed;
                       if (this.fLazerTimer < 5)
                       {
                           this.WeaponPhase = 1;
                           if (gameManager.waveNbr <= 8)
                           {
                               if (fBulletDelayTimer >= 2f)
                               {
                                   this.IsFiring = true;
                                   fBulletDelayTimer = 0;
                               }
                           }
                           else
                           {
                               if (fBulletDelayTimer >= 0.25f)
                               {
                                   this.IsFiring = true;
                                   fBulletDelayTimer = 0;
                               }
                           }
                       }
                       else if (this.fLazerTimer < 10)
                       {
                           this.WeaponPhase = 2;
                           if (gameManager.waveNbr <= 8)
                           {
                               if (fBulletDelayTimer >= 0.5f)
                               {
                                   this.IsFiring = true;
                                   fBulletDelayTimer = 0;
                               }
                           }
                           else
                           {
                               if (fBulletDelayTimer >= 0.25f)
                               {
                                   this.IsFiring = true;
                                   fBulletDelayTimer = 0;
                               }
                           }
                       }
                       else if (this.fLazerTimer < 15)
                       {
                           this.WeaponPhase = 3;
                           if (gameManager.waveNbr <= 8)
                           {
                               if (fBulletDelayTimer >= 1f)
                               {
                                   this.IsFiring = true;
                                   fBulletDelayTimer = 0;
                               }
                           }
                           else
                           {
                               if (fBulletDelayTimer >= 0.25f)
                               {
                                   this.IsFiring = true;
                                   fBulletDelayTimer = 0;
                               }
                           }
                       }
                       else if (this.fLazerTimer < 20)
                       {
                           this.WeaponPhase = 4;
                           if (gameManager.waveNbr <= 8)
                           {
                               if (fBulletDelayTimer >= 0.5f)
                               {
                                   this.IsFiring = true;
                                   fBulletDelayTimer = 0;
                               }
                           }
                           else
                           {
                               if (fBulletDelayTimer >= 0.25f)
                               {
                                   this.IsFiring = true;
                                   fBulletDelayTimer = 0;
                               }
                           }
                           if (this.BossPhase > 4)
                               this.BossPhase = 1;
                       }

                       else
                       {
                           // End of a cycle: counts the phase, raises the game manager's waveNbr
                           // by one unless it is already 8 or more, and restarts the cycle timer.
                           this.BossPhase += 1;
                           if (gameManager.waveNbr < 8)
                               gameManager.waveNbr += 1;
                           this.WeaponPhase = 0;
                           this.fLazerTimer = 0;
                       }
                   }
                   else if (BulletsType == 3) //fast simple shot for exit
                   {
                       if (fBulletDelayTimer >= 1f)
                       {
                           this.IsFiring = true;
                           fBulletDelayTimer = 0;
                       }
                   }
               }

               // Bosses 11 and 14 ignore YSpeed and knock-back.
               if (this.EnemyType != 11 && this.EnemyType != 14)
               {
                   this.Y -= YSpeed;
                   if (YSpeed > 0)
                   {
                       YSpeed -= 0.2f;
                   }
                   else if (YSpeed < 0)
                   {
                       YSpeed = 0;
                   }
                   if (EjectSpeed > 0)
                   {
                       EjectSpeed -= 0.2f;
                   }
                   else if (EjectSpeed < 0)
                   {
                       EjectSpeed = 0;
                   }
                   // Knock-back moves the object only while it stays one collision box width
                   // inside the camera view; with CameraX 0, width 1280 and a 64-pixel box, X must
                   // be between 64 and 1216, otherwise the knock-back stops.
                   if (X > CameraX + CollisionBox().Width && X < CameraX + CameraWidth - CollisionBox().Width)
                   {
                       X += (EjectSpeed * EjectSens);
                   }
                   else
                   {
                       EjectSpeed = 0;
                   }
                }
              

               // In scrolling mode a full-size object moves at its own speed against the scroll:
               // at Speed 0.5 with sens 1 and ScrollingSpeed 2, X changes by -1.5 per frame.
               if (ScrollingGame)
               {
                   if (fScale >= 1)
                   {
                       X += (Speed * sens - ScrollingSpeed);
                   }
               }

               #region Pattern Moves

               // Walks toward inputX only when standing and not in scrolling mode; the 10-pixel
               // dead zone stops it jittering under the target, and touching an occluder undoes
               // the step.
               if (Trajectoire == 1)//Noob
               {
                   Speed = 0.5f * randomSpeedMultiplier ;
                   if (!ScrollingGame && (IsOnFloor || IsOnOccluder))
                   {
                       if (inputX < X)
                       {
                           this.sens = -1;
                       }
                       else
                       {
                           this.sens = 1;
                       }
                       if (inputX < X - 10 || inputX > X + 10)
                       {
                           X += Speed * sens;
                       }
                       if (IsTouchingOccluder)
                       {
                           X -= Speed * sens;
                       }
                   }
               }
                   
               else if (Trajectoire == 2) //Le plouf méchant
               {
                   Speed = 0.25f;
                   if (inputX < X)
                   {
                       this.sens = -1;
                   }
                   else
                   {
                       this.sens = 1;
                   }
                   if (inputX < X - 10 || inputX > X + 10)
                   {
                       X += Speed * sens;
                       if (IsTouchingOccluder)
                       {
                           X -= Speed * sens;
                       }
                       if (inputY - 80 < Y)
                       {
                           Y -= Speed * 1;
                       }
                       else
                       {
                           Y += Speed * 1;
                       }
                   }
                   else
                   {
                       if (inputY < Y)
                       {
                           Y -= Speed * 4;
                       }
                       else
                       {
                           Y += Speed * 4;
                       }
                   }
               }

               else if (Trajectoire == 3) //tank falling
               {
                   // Same walk as pattern 1 but at a fixed speed of 0.25 with no random
                   // multiplier, and it also moves in scrolling mode.
                   Speed = 0.25f;
                   if (IsOnFloor || IsOnOccluder)
                   {
                       if (inputX < X)
                       {
                           this.sens = -1;
                       }
                       else
                       {
                           this.sens = 1;
                       }
                       if (inputX < X - 10 || inputX > X + 10)
                       {
                           X += Speed * sens;
                       }
                       if (IsTouchingOccluder)
                       {
                           X -= Speed * sens;
                       }
                   }
               }

               else if (Trajectoire == 5) //gros tank qui tremble
               {
                   // Same walk again at a fixed speed of 0.3.
                   Speed = 0.3f;
                   if (IsOnFloor || IsOnOccluder)
                   {
                       if (inputX < X)
                       {
                           this.sens = -1;
                       }
                       else
                       {
                           this.sens = 1;
                       }
                       if (inputX < X - 10 || inputX > X + 10)
                       {
                           X += Speed * sens;
                       }
                       if (IsTouchingOccluder)
                       {
                           X -= Speed * sens;
                       }
                   }
               }

               else if (Trajectoire == 6) //le dragon
               {
                   // Reverses at either edge of the current background and when it hits an
                   // occluder, moving 2 pixels per frame while standing.
                   if (X > gameManager.backgroundManager.CurrentBackground.Width || X < 0)
                   {
                       sens = -sens;
                   }
                   Speed = 2;
                   if ( IsOnFloor || IsOnOccluder)
                   {
                       X += Speed * sens;
                       if (IsTouchingOccluder)
                       {
                           X -= Speed * sens;
                           sens = -sens;
                       }
                   }
                   // The big dragon is removed 250 pixels before the right edge, so it never
                   // reaches the bounce there.
                   if (EnemyType == 15 && X > gameManager.backgroundManager.CurrentBackground.Width - 250)
                   {
                       this.Reset(gameManager);
                   }
               }
               else if (Trajectoire == 7) //le plouf méchant
               {
                   // Hovers 64 pixels above inputY, always tracking vertically, and chases
                   // horizontally with the 10-pixel dead zone.
                   Speed = 0.25f;
                   if (inputX < X)
                   {
                       this.sens = -1;
                   }
                   else
                   {
                       this.sens = 1;
                   }
                   if (inputY - 64 < Y)
                   {
                       Y -= Speed;
                   }
                   else
                   {
                       Y += Speed;
                   }

                   if (inputX < X - 10 || inputX > X + 10)
                   {
                       X += Speed * sens;
                   }
                   if (IsTouchingOccluder)
                   {
                       X -= Speed * sens;
                   }
               }
               else if (Trajectoire == 8) //voiture qui fonce
               {
                   // Cars drive straight at 3 pixels per frame in their sens direction without
                   // turning.
                   Speed = 3; 
                   X += Speed * sens;
               }

               #endregion

               // Anything more than 512 pixels beyond either side of the background is reset and
               // goes back to being inactive.
               if (X < -512 || X > gameManager.backgroundManager.CurrentBackground.Width + 512)
               {
                   this.Reset(gameManager);
               }

            }
        }

    }
}
