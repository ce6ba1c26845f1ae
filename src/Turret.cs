/*
 * Runs a turret that fires a bullet every 0.6 s in its facing direction, draws a life bar above
 * itself, and cycles its tint after taking damage. Update takes the first inactive slot in
 * player.bullets, so turret shots share the player's bullet pool and the player's type. getDamage
 * lowers Life and sets IsMorfling, which the next Update consumes to step the tint. Activate and
 * Reset both refill Life. Draw shows frame 1 of texture1 on the update that fires and frame 0
 * otherwise, while CollisionBox uses the size of textureCol, centred on X, Y.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace JimmyVsZombies
{
    public class Turret
    {
        private Texture2D texture1;
        private Texture2D textureCol;
        private Texture2D LifeBar;
        private Texture2D LifeMeter;
        private SpriteEffects spriteEffect;
        public float X;
        public float Y;
        public int directionX = 1;
        public float fSpeed;
        public float MaxLife = 650f;
        public float Life = 650f;
        private float elapsed;
        /// <summary>
        /// Accumulates seconds and returns to 0 after each shot. Activate does not reset it, so its
        /// value carries over between activations.
        /// </summary>
        private float fShootTimer = 0.01f;
        private float fShootTimerDelay = 0.6f;
        public bool IsOnFloor;
        public bool IsActive;
        public bool IsOwned;
        /// <summary>
        /// Set by getDamage and cleared by the next Update after one tint step.
        /// </summary>
        public bool IsMorfling;
        public bool isShooting;
        public bool IsOnOccluder;
        public bool IsTouchingOccluder;
        public int CurrentFrame;
        public int FrameCount = 2;
        public int FrameWidth;
        public int FrameHeight;
        public Color cTinting = Color.White;

        public Turret(Texture2D tex1, Texture2D tex2, Texture2D lifeBar, Texture2D lifeMeter)
        {
            this.texture1 = tex1;
            this.textureCol = tex2;
            this.LifeBar = lifeBar;
            this.LifeMeter = lifeMeter;
            this.FrameCount = 2;
            this.CurrentFrame = 0;
            // texture1 holds FrameCount frames of equal width side by side.
            this.FrameWidth = this.texture1.Width / this.FrameCount;
            this.FrameHeight = this.texture1.Height;
        }
        public void Activate(int X, int Y, int dirX)
        {
            this.Life = this.MaxLife;
            this.IsActive = true;
            this.IsMorfling = false;
            this.IsOnFloor = false;
            this.isShooting = false;
            this.IsOnOccluder = false;
            this.IsTouchingOccluder = false;
            this.X = X;
            this.Y = Y;
            this.directionX = dirX;
            // A dirX of -1 draws the texture unflipped, and any other value flips it horizontally.
            if (this.directionX == -1)
            {
                this.spriteEffect = SpriteEffects.None;
            }
            else
            {
                this.spriteEffect = SpriteEffects.FlipHorizontally;
            }
        }
        public void getDamage(float fDamage)
        {
            this.Life -= fDamage;
            this.IsMorfling = true;
        }
        public void Reset()
        {
            this.IsActive = false;
            this.IsMorfling = false;
            this.isShooting = false;
            this.IsOwned = false;
            this.IsOnOccluder = false;
            this.IsTouchingOccluder = false;
            // Reset leaves X, Y and cTinting unchanged.
            this.Life = this.MaxLife;
        }
        public Rectangle GetSourceRect()
        {
            return new Rectangle(this.FrameWidth * this.CurrentFrame, 0, this.FrameWidth, this.FrameHeight);
        }
        public Rectangle CollisionBox()
        {
            return new Rectangle((int)this.X - this.textureCol.Width / 2, (int)this.Y - this.textureCol.Height / 2, this.textureCol.Width, this.textureCol.Height);
        }
        public void Draw(SpriteBatch spriteBatch, int CameraPositionX)
        {
            if (this.IsActive)
            {
                spriteBatch.Draw(this.texture1, new Vector2(this.X + CameraPositionX, this.Y), this.GetSourceRect(), this.cTinting, MathHelper.ToRadians(0f), new Vector2(this.FrameWidth / 2, this.FrameHeight / 2), 1f, this.spriteEffect, 0f);
                // The meter sits two meter-heights above the top of the turret sprite.
                spriteBatch.Draw(this.LifeMeter, new Rectangle((int)this.X + CameraPositionX - this.LifeMeter.Width / 2, (int)this.Y - this.texture1.Height / 2 - this.LifeMeter.Height * 2, this.LifeMeter.Width, this.LifeMeter.Height), Color.White);
                // The width scales by Life over MaxLife in integer arithmetic, multiplying first.
                // For example, a 50 px meter at Life 325 of 650 gives 50*325/650 = 25 px.
                spriteBatch.Draw(this.LifeBar, new Rectangle((int)this.X + CameraPositionX - this.LifeMeter.Width / 2, (int)this.Y - this.texture1.Height / 2 - this.LifeMeter.Height * 2, this.LifeMeter.Width * (int)this.Life / (int)this.MaxLife, this.LifeMeter.Height), Color.White);
            }
        }
        public void applyGravity(float fGravity, bool IsOnFloor)
        {
            if (!IsOnFloor)
            {
                // The parameter hides the IsOnFloor field, so only the caller's value decides
                // whether Y moves by -fGravity.
                this.Y -= fGravity;
            }
        }
        public void Update(GameTime gameTime, Player player, SoundManager soundManager)
        {
            if (this.IsActive)
            {
                this.elapsed = (float)gameTime.ElapsedGameTime.TotalSeconds;
                this.fShootTimer += this.elapsed;
                if (this.fShootTimer > this.fShootTimerDelay)
                {
                    // Frame 1 shows only on the update that fires; the next Update sets frame 0
                    // again.
                    this.CurrentFrame = 1;
                    this.fShootTimer = 0f;
                    for (int i = 0; i < player.bullets.Length; i++)
                    {
                        if (!player.bullets[i].IsActive)
                        {
                            // The bullet starts 16 px ahead in the facing direction and 16 px up.
                            // If every slot is active, no shot fires and no sound plays, but the
                            // timer has already been reset.
                            player.bullets[i].FireTurret((int)this.X + this.directionX * 16, (int)this.Y - 16, 1, this.directionX, player.playerType);
                            soundManager.PlaySound(soundManager.LazerShootSound);
                            break;
                        }
                    }
                }
                else
                {
                    this.CurrentFrame = 0;
                }
                if (this.IsMorfling)
                {
                    // The tint cycles White, Red, Orange, Gray, then back to White, one step per
                    // damaged update. Any other tint goes to White.
                    if (this.cTinting == Color.White)
                    {
                        this.cTinting = Color.Red;
                    }
                    else if (this.cTinting == Color.Red)
                    {
                        this.cTinting = Color.Orange;
                    }
                    else if (this.cTinting == Color.Orange)
                    {
                        this.cTinting = Color.Gray;
                    }
                    else
                    {
                        this.cTinting = Color.White;
                    }
                    this.IsMorfling = false;
                    // Returning early skips the reset to White below, so the tint holds until an
                    // Update that follows no new damage.
                    return;
                }
                this.cTinting = Color.White;
            }
        }
    }
}
