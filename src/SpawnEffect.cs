/*
 * Plays a one-shot spawn animation. For type 2 this is a ground hole centred on a point; other
 * types draw a vertical beam from the screen top down to that point. Activate sets the frame count
 * and frame delay by type. Update advances one frame each time the timer passes the delay, and
 * calls Reset after the last frame, which clears isActive. GetSourceRect, CollisionBox and the
 * draw methods all slice the texture chosen by Type into iFrameCount equal-width frames laid side
 * by side.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;


namespace JimmyVsZombies
{
    public class SpawnEffect
    {
        private float fAnimationTimer;
        private float fAnimationTimerDelay = 0.005f;
        /// <summary>
        /// The constructor fills slots 1 to 4, and the other members index them directly by Type.
        /// </summary>
        private Texture2D[] texture = new Texture2D[5];
        public int iCurrentFrame;
        public int iFrameCount;
        public int X;
        public int Y;
        /// <summary>
        /// These grow in steps of 0.0125 only while Type is 6.
        /// </summary>
        public float fScale1;
        public float fScale2;
        public int Type;
        public bool isActive;
        public bool IsImpacting;

        public SpawnEffect(Game game)
        {
            ContentManager content = game.Content;
            this.X = 0;
            this.Y = 0;
            this.isActive = false;
            this.texture[1] = content.Load<Texture2D>("Textures\\Effects\\SpawnerBeam");
            this.texture[2] = content.Load<Texture2D>("Textures\\Effects\\GroundHole");
            this.texture[3] = content.Load<Texture2D>("Textures\\Effects\\NatBeam");
            this.texture[4] = content.Load<Texture2D>("Textures\\Effects\\SpawnerBeamBlue");
        }

        public void Reset()
        {
            this.X = 0;
            this.Y = 0;
            this.isActive = false;
            this.fScale1 = 0;
            this.fScale2 = 0;

        }

        public void Activate(int iX, int iY, int Type)
        {
            this.isActive = true;
            this.X = iX;
            this.Y = iY;
            this.Type = Type;
            this.fScale1 = 0;
            this.fScale2 = 0;
            
            if (Type == 2)
            {
                // The ground hole runs 6 frames at 0.1 s each; every other type runs 8 frames at
                // 0.02 s each.
                iFrameCount = 6;
                fAnimationTimerDelay = 0.1f;
            }
            else
            {
                iFrameCount = 8;
                fAnimationTimerDelay = 0.02f;
            }
        }

        public Rectangle GetSourceRect(int Type)
        {
            // A beam's height is Y, so its source is cropped to reach from the screen top down to
            // the spawn point; the centred ground hole (type 2) keeps its whole height.
            return new Rectangle(texture[Type].Width / iFrameCount * iCurrentFrame, 0, texture[Type].Width / iFrameCount, Type == 2 ? texture[Type].Height : this.Y);
        }

        public Rectangle CollisionBox()
        {
            // The box is one frame wide, centred on X, and spans from screen row 0 down to Y. For
            // example, an 800 px texture with 8 frames gives a 100 px box starting at X-50.
            return new Rectangle(this.X - texture[Type].Width / iFrameCount / 2, 0, texture[Type].Width / iFrameCount, Y);
        }

        public void Update(GameTime gameTime)
        {
            if (isActive == true)
            {
                float elapsed = (float)gameTime.ElapsedGameTime.TotalSeconds;
                fAnimationTimer += elapsed;
                // At most one frame advances per Update, because the timer resets to 0 instead of
                // subtracting the delay. At about 0.0167 s per update, a 0.02 s delay advances on
                // every second call.
                if (fAnimationTimer > fAnimationTimerDelay)
                {
                    if (iCurrentFrame < iFrameCount)
                    {
                        iCurrentFrame += 1;
                    }
                    // Reaching iFrameCount resets the frame to 0 before Reset, so the out-of-range
                    // frame is never drawn and the next Activate starts from frame 0.
                    if (iCurrentFrame == iFrameCount)
                    {
                        iCurrentFrame = 0;
                        Reset();
                    }
                    fAnimationTimer = 0;
                }
                // fScale1 reaches 0.5 after 40 updates and fScale2 after 40 more, then the effect
                // resets, unless the frame animation has already ended it.
                if (Type == 6)
                {
                    if (fScale1 < 0.5f)
                    {
                        fScale1 += 0.0125f;
                    }
                    else if (fScale2 < 0.5f)
                    {
                        fScale2 += 0.0125f;
                    }
                    else
                    {
                        Reset();
                    }
                }
            }
        }

        public void Draw(SpriteBatch spriteBatch, int CameraPositionX)
        {
            if (isActive)
            {
                if (Type == 2)
                {
                    // The origin is the middle of one frame, so the hole is centred on (X, Y).
                    spriteBatch.Draw(texture[Type], new Vector2(this.X + CameraPositionX, this.Y), GetSourceRect(Type), Color.White, 0f, new Vector2(texture[Type].Width / iFrameCount / 2, texture[Type].Height / 2), 1, SpriteEffects.None, 0f);
                }
                else
                {
                    // The left edge moves back half a frame so the beam is centred on X, with its
                    // top at screen row 0.
                    spriteBatch.Draw(texture[Type], new Vector2(this.X + CameraPositionX - texture[Type].Width / iFrameCount / 2, 0), GetSourceRect(Type), Color.White);
                }
            }
        }

        public void DrawSemiAlpha(SpriteBatch spriteBatch, int CameraPositionX)
        {
            if (isActive && Type == 1)
            {
                // Only type 1 gets this pass. An equal 120 in every channel gives a dimmed,
                // part-transparent copy of the beam.
                spriteBatch.Draw(texture[Type], new Vector2(this.X + CameraPositionX - texture[Type].Width / iFrameCount / 2, 0), GetSourceRect(Type), new Color(120, 120, 120, 120));
            }
        }
    }
}
