using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace JimmyVsZombies
{
    /// <summary>
    /// A player slot: Jimmy (1), Angela (2), Nat (3), Granny (4) or Grandpa (5) on foot, in a car
    /// or in a wheelchair, or in versus the zombie player's cursor. Owns its bullets, turrets, land
    /// mines and spawn arrow; GameManager moves it, tests its hits and reads its score.
    /// </summary>
    public class Player
    {
        private Texture2D texture1;
        private Texture2D t2dJimmy;
        private Texture2D t2dJimmyCat;
        private Texture2D t2dAngela;
        private Texture2D t2dAngelaNurse;
        private Texture2D t2dNat;
        private Texture2D t2dGranny;
        private Texture2D t2dGrandPa;
        private Texture2D t2dCar;
        private Texture2D t2dWheelChair;
        private Texture2D t2dZombieSight;
        private SpawnArrow spawnArrow;
        private SpriteEffects spriteEffect;
        private JimmyVsZombies game;

        public float X;
        public float Y;
        public float Speed = 4f;
        public int directionX = 1;
        public int directionY;
        public float EjectSpeed;
        private int EjectSens = 1;
        private float YSpeed;

        public bool IsActive;
        public bool IsDead;
        public bool isZombie;
        public bool IsCar;
        public bool IsChair;
        public bool IsRepoping;
        public bool IsMorfling;
        public bool IsMoving;
        public bool IsOnFloor;
        public bool IsOnOccluder;
        public bool IsTouchingOccluder;
        public bool NoSpawn;
        public bool isShooting;

        // 0 keyboard, 1 to 4 pads, 5 mouse, -1 none
        public int gamePad = -1;
        public int playerType = 1;
        public string Name = "";

        public int Life = 3;
        public int MaxLife = 3;
        public int Score;
        public string sScore = "0";
        public int TotalZombiesKilled;
        public int HitsCounter;
        public float TimerHit;

        // 1 normal, 2 yellow, 3 green, 4 bazooka
        public int iWeaponType = 1;
        public int HyperBullets;
        public int MaxHyperBulletsYellow = 300;
        public int MaxHyperBulletsGreen = 300;
        public int MaxHyperBulletsBazooka = 30;

        public int TurretsAndMines = 2;
        public Turret[] turret;
        public LandMine[] landMine;
        public Bullet[] bullets;

        public float ButtonTimer;
        public float ButtonTimerDelay = 0.3f;
        public float JumpDelayTimer;
        public float JumpDelay = 0.1f;
        public float BulletDelayTimer;
        public float FireDelay = 0.1f;
        public float AutomaticShotTimer;
        public float AutomaticShotDelay = 0.25f;
        // Hit flash time left
        public float DurationTimer;

        public float fZombieEnergy;
        public int ZombieChoice;

        private float elapsed;
        private float fAnimationTimer;
        private float fRepopTimer;
        private float fRepopDelay = 2f;
        private float fHitTimeLimit = 2f;
        private float fMaxZombieEnergy = 100f;
        private int CurrentFrame;
        // Character sheet: 0 to 3 walk (0 standing), 4 jump, 5 crouch
        private int FrameCount = 6;
        private int FrameWidth;
        private int FrameHeight;
        // Car and wheelchair sheets have 2 frames
        private int VehicleFrame;

        public Player(JimmyVsZombies game)
        {
            this.game = game;
            ContentManager content = game.Content;
            this.t2dJimmy = content.Load<Texture2D>(@"Textures\Players\Jimmy");
            this.t2dJimmyCat = content.Load<Texture2D>(@"Textures\Players\JimmyCat");
            this.t2dAngela = content.Load<Texture2D>(@"Textures\Players\Angela");
            this.t2dAngelaNurse = content.Load<Texture2D>(@"Textures\Players\AngelaNurse");
            this.t2dNat = content.Load<Texture2D>(@"Textures\Players\Nat");
            this.t2dGranny = content.Load<Texture2D>(@"DLC1\Textures\Players\Granny");
            this.t2dGrandPa = content.Load<Texture2D>(@"DLC1\Textures\Players\GrandPa");
            this.t2dCar = content.Load<Texture2D>(@"Textures\Players\PlayerCar");
            this.t2dWheelChair = content.Load<Texture2D>(@"DLC1\Textures\Players\WheelChair");
            this.t2dZombieSight = content.Load<Texture2D>(@"Textures\Players\ZombiePlayerSight");
            Texture2D t2dTurret = content.Load<Texture2D>(@"Textures\Players\Turret");
            Texture2D t2dTurretCol = content.Load<Texture2D>(@"Textures\Players\Turret_Col");
            Texture2D t2dLifeBar = content.Load<Texture2D>(@"Textures\UI\LifeBar");
            Texture2D t2dLifeMeter = content.Load<Texture2D>(@"Textures\UI\LifeMeter");
            Texture2D t2dLandMine = content.Load<Texture2D>(@"Textures\Players\LandMine");
            this.spawnArrow = new SpawnArrow(content.Load<Texture2D>(@"Textures\Players\SpawnArrow"));

            this.bullets = new Bullet[20];
            for (int i = 0; i < this.bullets.Length; i++)
            {
                this.bullets[i] = new Bullet(game);
            }
            this.turret = new Turret[this.TurretsAndMines];
            this.landMine = new LandMine[this.TurretsAndMines];
            for (int i = 0; i < this.TurretsAndMines; i++)
            {
                this.turret[i] = new Turret(t2dTurret, t2dTurretCol, t2dLifeBar, t2dLifeMeter);
                this.landMine[i] = new LandMine(t2dLandMine);
            }

            this.texture1 = this.t2dJimmy;
            this.FrameWidth = this.texture1.Width / this.FrameCount;
            this.FrameHeight = this.texture1.Height;
        }

        /// <summary>
        /// Chooses the character and applies the shop upgrades: costumes (9 cat Jimmy, 10 nurse
        /// Angela), one more life each (2, 3 Jimmy; 4, 5 Angela), fast fire (6 Jimmy, 7 Angela)
        /// and the 50-rocket bazooka (11).
        /// </summary>
        public void SetPlayerTexture(int playerType, SavesAndAchievements savesAndAchievements)
        {
            this.playerType = playerType;
            bool[] upgrade = savesAndAchievements.ShopUpgradeIsActivated;
            this.MaxLife = 3;
            this.AutomaticShotDelay = 0.25f;
            if (playerType == 1)
            {
                this.texture1 = upgrade[9] ? this.t2dJimmyCat : this.t2dJimmy;
                if (upgrade[2]) this.MaxLife++;
                if (upgrade[3]) this.MaxLife++;
                if (upgrade[6]) this.AutomaticShotDelay = 0.15f;
            }
            else if (playerType == 2)
            {
                this.texture1 = upgrade[10] ? this.t2dAngelaNurse : this.t2dAngela;
                if (upgrade[4]) this.MaxLife++;
                if (upgrade[5]) this.MaxLife++;
                if (upgrade[7]) this.AutomaticShotDelay = 0.15f;
            }
            else if (playerType == 3)
            {
                this.texture1 = this.t2dNat;
            }
            else if (playerType == 4)
            {
                this.texture1 = this.t2dGranny;
            }
            else if (playerType == 5)
            {
                this.texture1 = this.t2dGrandPa;
            }
            this.MaxHyperBulletsBazooka = upgrade[11] ? 50 : 30;
            this.Life = this.MaxLife;
            this.FrameWidth = this.texture1.Width / this.FrameCount;
            this.FrameHeight = this.texture1.Height;
        }

        /// <summary>
        /// Full reset for a new game. Position, slot, pad, name, character and Score are kept (the
        /// menus zero Score themselves; a continue keeps it).
        /// </summary>
        public void Reset()
        {
            this.NextWorldReset();
            this.IsDead = false;
            this.Life = this.MaxLife;
            this.iWeaponType = 1;
            this.HyperBullets = 0;
            this.HitsCounter = 0;
            this.TimerHit = 0f;
            this.TotalZombiesKilled = 0;
            this.UpdateScoreAndHitsCounter();
            this.NoTacticalWeapons();
            this.fZombieEnergy = 0f;
            this.ZombieChoice = 0;
        }

        /// <summary>
        /// Between worlds: the weapon, its ammo, the unplaced turrets and mines and the score are
        /// carried over; bullets in flight and placed turrets and mines are lost.
        /// </summary>
        public void NextWorldReset()
        {
            for (int i = 0; i < this.bullets.Length; i++)
            {
                this.bullets[i].Reset();
            }
            for (int i = 0; i < this.TurretsAndMines; i++)
            {
                if (this.turret[i].IsActive)
                {
                    this.turret[i].Reset();
                }
                if (this.landMine[i].IsActive)
                {
                    this.landMine[i].Reset();
                }
            }
            this.spawnArrow.Reset();
            this.directionX = 1;
            this.directionY = 0;
            this.EjectSpeed = 0f;
            this.YSpeed = 0f;
            this.IsRepoping = false;
            this.IsMorfling = false;
            this.DurationTimer = 0f;
            this.IsMoving = false;
            this.IsOnFloor = false;
            this.IsOnOccluder = false;
            this.IsTouchingOccluder = false;
            this.NoSpawn = false;
            this.isShooting = false;
            this.ButtonTimer = 0f;
            this.JumpDelayTimer = 0f;
            this.BulletDelayTimer = 0f;
            this.AutomaticShotTimer = 0f;
            this.CurrentFrame = 0;
        }

        /// <summary>
        /// Car and wheelchair worlds: no turrets or mines, placed or owned.
        /// </summary>
        public void NoTacticalWeapons()
        {
            for (int i = 0; i < this.TurretsAndMines; i++)
            {
                this.turret[i].Reset();
                this.landMine[i].Reset();
            }
        }

        public void ActivateSpawnArrow()
        {
            this.spawnArrow.Activate((int)this.X, (int)this.Y - this.FrameHeight / 2);
        }

        /// <summary>
        /// Adds iDamage to Life (-1 a hit, +1 a burger), at most MaxLife. A hit is ignored while
        /// repoping; a hit that leaves a life makes the player repop (blinking, untouchable for
        /// fRepopDelay seconds) and clears the enemies around it; the last one kills.
        /// </summary>
        public void GetDamage(int iDamage)
        {
            if (iDamage < 0 && (this.IsRepoping || this.IsDead))
            {
                return;
            }
            this.Life += iDamage;
            if (this.Life > this.MaxLife)
            {
                this.Life = this.MaxLife;
            }
            if (iDamage < 0)
            {
                this.IsMorfling = true;
                if (this.Life <= 0)
                {
                    this.Life = 0;
                    this.IsDead = true;
                    for (int i = 0; i < this.bullets.Length; i++)
                    {
                        this.bullets[i].Reset();
                    }
                    this.NoTacticalWeapons();
                }
                else
                {
                    this.IsRepoping = true;
                    this.fRepopTimer = 0f;
                    this.ActivateSpawnArrow();
                    this.game.gameManager.RespawnContinueExplosion(Array.IndexOf(this.game.gameManager.player, this));
                }
            }
        }

        /// <summary>
        /// Knock-back away from the hit: sens -1 left, 1 right. Steering is off until EjectSpeed is
        /// back to 0.
        /// </summary>
        public void Eject(int sens)
        {
            this.EjectSpeed = 5f;
            this.EjectSens = sens;
        }

        public void jump()
        {
            this.YSpeed = 8f;
        }

        /// <summary>
        /// While a jump lasts its own upward speed replaces gravity (about 84 pixels high); then
        /// the player falls by -fGravity per update like the turrets.
        /// </summary>
        public void applyGravity(float fGravity, bool IsOnFloor)
        {
            if (this.YSpeed > 0f)
            {
                this.Y -= this.YSpeed;
                this.YSpeed -= 0.4f;
            }
            else if (!IsOnFloor)
            {
                this.Y -= fGravity;
            }
        }

        /// <summary>
        /// Body box: half a frame wide, a full frame high, so its bottom is the sprite's feet.
        /// </summary>
        public Rectangle CollisionBox()
        {
            Texture2D vehicle = this.Vehicle();
            if (vehicle != null)
            {
                return new Rectangle((int)this.X - vehicle.Width / 4, (int)this.Y - vehicle.Height / 2, vehicle.Width / 2, vehicle.Height);
            }
            return new Rectangle((int)this.X - this.FrameWidth / 4, (int)this.Y - this.FrameHeight / 2, this.FrameWidth / 2, this.FrameHeight);
        }

        /// <summary>
        /// Whole frame, the same in every mode: picks up power-ups and reaches the exit.
        /// </summary>
        public Rectangle CommonCollisionBox()
        {
            return new Rectangle((int)this.X - this.FrameWidth / 2, (int)this.Y - this.FrameHeight / 2, this.FrameWidth, this.FrameHeight);
        }

        /// <summary>
        /// Lower half of the car, its lane on the road.
        /// </summary>
        public Rectangle CarCollisionBox()
        {
            return new Rectangle((int)this.X - this.t2dCar.Width / 4, (int)this.Y, this.t2dCar.Width / 2, this.t2dCar.Height / 2);
        }

        /// <summary>
        /// 400 x 720 centred on the player, like ObjectToDefense: the zombie player may not spawn
        /// there.
        /// </summary>
        public Rectangle NoSpawnBox()
        {
            return new Rectangle((int)this.X - 200, (int)this.Y - 360, 400, 720);
        }

        public void removeBullet(int i)
        {
            this.bullets[i].Reset();
        }

        public void setHyperBullets(int n)
        {
            this.HyperBullets = n;
        }

        /// <summary>
        /// The combo ends when no enemy was hit for fHitTimeLimit seconds.
        /// </summary>
        public void UpdateHitsCounter()
        {
            if (this.HitsCounter != 0 && this.TimerHit > this.fHitTimeLimit)
            {
                this.HitsCounter = 0;
                this.UpdateScoreAndHitsCounter();
            }
        }

        public void UpdateScoreAndHitsCounter()
        {
            this.sScore = this.Score.ToString();
        }

        /// <summary>
        /// Versus zombie player: energy grows 5 a second plus 2.5 per active tomb, up to 100. Uses
        /// the time of the last Update.
        /// </summary>
        public void UpdateZombieEnergy(int ActiveTombs)
        {
            this.fZombieEnergy += (5f + 2.5f * ActiveTombs) * this.elapsed;
            if (this.fZombieEnergy > this.fMaxZombieEnergy)
            {
                this.fZombieEnergy = this.fMaxZombieEnergy;
            }
        }

        /// <summary>
        /// Fires the current weapon from the first free bullet. Special weapons use HyperBullets
        /// and fall back to the normal bullet when it runs out.
        /// </summary>
        private void Shoot(SoundManager soundManager)
        {
            for (int i = 0; i < this.bullets.Length; i++)
            {
                if (!this.bullets[i].IsActive)
                {
                    int bulletY = (int)this.Y - 6;
                    // Crouching shoots low.
                    if (this.directionY == -1 && this.IsOnFloor && !this.IsCar && !this.IsChair)
                    {
                        bulletY = (int)this.Y + 10;
                    }
                    this.bullets[i].Fire((int)this.X + this.directionX * this.CollisionBox().Width / 2, bulletY, this.iWeaponType, this.directionX, this.playerType);
                    soundManager.PlaySound(soundManager.LazerShootSound);
                    if (this.iWeaponType != 1)
                    {
                        this.HyperBullets--;
                        if (this.HyperBullets <= 0)
                        {
                            this.HyperBullets = 0;
                            this.iWeaponType = 1;
                        }
                    }
                    break;
                }
            }
        }

        public void Update(GameTime gameTime, SoundManager soundManager, int cameraWidth, int cameraHeight, int backgroundWidth, int cameraX)
        {
            this.elapsed = (float)gameTime.ElapsedGameTime.TotalSeconds;
            this.ButtonTimer += this.elapsed;
            this.AutomaticShotTimer += this.elapsed;

            if (this.IsActive && !this.IsDead)
            {
                if (this.isShooting)
                {
                    this.isShooting = false;
                    if (!this.isZombie)
                    {
                        this.Shoot(soundManager);
                    }
                }

                // Knock-back, stopped at the edges of the view like the player's own moves.
                if (this.EjectSpeed > 0f)
                {
                    float newX = this.X + this.EjectSpeed * this.EjectSens;
                    if (newX > cameraX + this.CollisionBox().Width && newX < cameraX + cameraWidth - this.CollisionBox().Width && newX < backgroundWidth - this.CollisionBox().Width)
                    {
                        this.X = newX;
                        this.EjectSpeed -= 0.25f;
                    }
                    else
                    {
                        this.EjectSpeed = 0f;
                    }
                }
                if (this.EjectSpeed < 0f)
                {
                    this.EjectSpeed = 0f;
                }

                if (this.IsRepoping)
                {
                    this.fRepopTimer += this.elapsed;
                    if (this.fRepopTimer > this.fRepopDelay)
                    {
                        this.IsRepoping = false;
                    }
                }

                // A new hit restarts the flash.
                if (this.IsMorfling)
                {
                    this.DurationTimer = 0.3f;
                    this.IsMorfling = false;
                }
                else if (this.DurationTimer > 0f)
                {
                    this.DurationTimer -= this.elapsed;
                }

                if (this.directionX == -1)
                {
                    this.spriteEffect = SpriteEffects.FlipHorizontally;
                }
                else
                {
                    this.spriteEffect = SpriteEffects.None;
                }

                // Walk frames 0 to 3 change every 0.1 s; the vehicles alternate their 2 frames.
                this.fAnimationTimer += this.elapsed;
                if (this.fAnimationTimer > 0.1f)
                {
                    this.fAnimationTimer = 0f;
                    this.VehicleFrame = 1 - this.VehicleFrame;
                    if (this.IsMoving && this.CurrentFrame < 4)
                    {
                        this.CurrentFrame = (this.CurrentFrame + 1) % 4;
                    }
                }
                if (!this.IsOnFloor)
                {
                    this.CurrentFrame = 4;
                }
                else if (this.directionY == -1)
                {
                    this.CurrentFrame = 5;
                }
                else if (!this.IsMoving || this.CurrentFrame > 3)
                {
                    this.CurrentFrame = 0;
                }
            }

            // Bullets leaving the view or the level are dropped.
            for (int i = 0; i < this.bullets.Length; i++)
            {
                if (this.bullets[i].IsActive)
                {
                    this.bullets[i].Update();
                    if (this.bullets[i].X < cameraX || this.bullets[i].X > cameraX + cameraWidth || this.bullets[i].X > backgroundWidth
                        || this.bullets[i].Y < 0 || this.bullets[i].Y > cameraHeight)
                    {
                        this.bullets[i].Reset();
                    }
                }
            }

            for (int i = 0; i < this.TurretsAndMines; i++)
            {
                this.turret[i].Update(gameTime, this, soundManager);
            }

            this.spawnArrow.Update(gameTime, (int)this.X, (int)this.Y - this.FrameHeight / 2);
        }

        /// <summary>
        /// The car or the wheelchair the player rides, null on foot.
        /// </summary>
        private Texture2D Vehicle()
        {
            return this.IsCar ? this.t2dCar : this.IsChair ? this.t2dWheelChair : null;
        }

        private Rectangle GetSourceRect()
        {
            return new Rectangle(this.FrameWidth * this.CurrentFrame, 0, this.FrameWidth, this.FrameHeight);
        }

        /// <summary>
        /// Draws the player (blinking while repoping, red just after a hit), its bullets and its
        /// spawn arrow. The zombie player is a sight, red where it may not spawn.
        /// </summary>
        public void PlainDraw(SpriteBatch spriteBatch, GameTime gameTime, GameManager gameManager, int CameraPositionX)
        {
            Vector2 position = new Vector2(this.X + CameraPositionX, this.Y);
            if (this.isZombie)
            {
                spriteBatch.Draw(this.t2dZombieSight, position, null, this.NoSpawn ? Color.Red : Color.White, 0f, new Vector2(this.t2dZombieSight.Width / 2, this.t2dZombieSight.Height / 2), 1f, SpriteEffects.None, 0f);
                return;
            }

            Color cTinting = Color.White;
            if (this.DurationTimer > 0f)
            {
                cTinting = Color.Red;
            }
            if (this.IsRepoping && gameTime.TotalGameTime.Milliseconds % 200 < 100)
            {
                cTinting = new Color(60, 60, 60, 60);
            }

            Vector2 origin = new Vector2(this.FrameWidth / 2, this.FrameHeight / 2);
            Texture2D vehicle = this.Vehicle();
            if (vehicle != null)
            {
                // The character sits in the vehicle: its head above the car's roof, lower in the chair.
                int vehicleFrameWidth = vehicle.Width / 2;
                int seat = this.IsCar ? vehicle.Height / 2 : vehicle.Height / 4;
                spriteBatch.Draw(this.texture1, new Vector2(position.X, position.Y - seat), new Rectangle(0, 0, this.FrameWidth, this.FrameHeight), cTinting, 0f, origin, 1f, this.spriteEffect, 0f);
                spriteBatch.Draw(vehicle, position, new Rectangle(vehicleFrameWidth * this.VehicleFrame, 0, vehicleFrameWidth, vehicle.Height), cTinting, 0f, new Vector2(vehicleFrameWidth / 2, vehicle.Height / 2), 1f, this.spriteEffect, 0f);
            }
            else
            {
                spriteBatch.Draw(this.texture1, position, this.GetSourceRect(), cTinting, 0f, origin, 1f, this.spriteEffect, 0f);
            }

            for (int i = 0; i < this.bullets.Length; i++)
            {
                this.bullets[i].Draw(spriteBatch, CameraPositionX);
            }
            this.spawnArrow.Draw(spriteBatch, CameraPositionX);
        }
    }
}
