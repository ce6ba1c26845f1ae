/*
 * Models the object the player must protect, which has life that enemies reduce. Construction
 * stores the shared HUD textures and fonts. Activate sets the sprite, position and frame layout,
 * and Reset restores life and flags for reuse. Each frame, Update moves the bobbing arrow, fades
 * the "Protect Me !" label and flashes a tint after damage, and Draw renders the sprite, the life
 * bar and these cues.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace JimmyVsZombies
{
    public class ObjectToDefense
    {
        float elapsed;
        public float X;
        public float Y;

        public float MaxLife = 800;
        /// <summary>
        /// Life is not clamped when getDamage subtracts from it.
        /// </summary>
        public float Life = 800;
        public float Speed;
        public int FrameCount = 1;
        public int ArrowMoving = 1;

        public bool IsOnFloor;
        public bool IsOnOccluder;
        public bool IsTouchingOccluder;
        public bool IsActive = false;
        public bool IsMorfling;
        public float Alpha = 255f;

        /// <summary>
        /// Accumulated in Update but not read by anything shown here.
        /// </summary>
        float fAnimationTimer = 0.01f;
        public Color cTinting = Color.White;

        public int CurrentFrame;
        public int FrameWidth;
        public int FrameHeight;

        public int Type;
        public int ArrowMover;

        public Texture2D texture;
        public Texture2D colTexture;
        public Texture2D LifeBar;
        public Texture2D LifeMeter;
        public Texture2D ArrowDown;

        SpriteFont spriteFontBlack;
        SpriteFont spriteFontBlue;
        SpriteFont spriteFontWhite;

        /// <summary>
        /// Only shared HUD assets are stored here. The object's own sprite and collision map come
        /// from Activate, which must run before Draw or CollisionBox.
        /// </summary>
        public ObjectToDefense(Texture2D t2dLifeBar, Texture2D t2dLifeMeter, Texture2D t2dArrowDown, SpriteFont sfBlue, SpriteFont sfBlack, SpriteFont sfWhite)
        {
            LifeBar = t2dLifeBar;
            LifeMeter = t2dLifeMeter;
            ArrowDown = t2dArrowDown;
            spriteFontBlue = sfBlue;
            spriteFontBlack = sfBlack;
            spriteFontWhite = sfWhite;
        }

        public void Activate(Texture2D ObjectTexture,Texture2D ObjectColMap, int X, int Y, int Type, int iFrameCount)
        {
            IsActive = true;
            IsMorfling = false;
            IsOnOccluder = false;
            IsTouchingOccluder = false;
            IsOnFloor = false;

            texture = ObjectTexture;
            colTexture = ObjectColMap;
            Alpha = 255f;

            this.X = X;
            this.Y = Y;
            this.Type = Type;

            FrameCount = iFrameCount;

            CurrentFrame = 0;
            // Frames sit side by side in one horizontal strip. For example, a 256-wide texture
            // with 2 frames gives FrameWidth 128.
            FrameWidth = texture.Width / FrameCount;
            FrameHeight = texture.Height;
            ArrowMover = 0;
            ArrowMoving = 1;
        }

        /// <summary>
        /// Sets IsMorfling so that the next Update shows the damage frame and tint. Alpha is also
        /// restored to 255, so the fading label reappears after every hit.
        /// </summary>
        public void getDamage(float fDamage)
        {
            Life -= fDamage;
            IsMorfling = true;

            Alpha = 255f;
        }

        public void Reset()
        {
            IsActive = false;
            IsMorfling = false;
            IsOnFloor = false;
            IsOnOccluder = false;
            IsTouchingOccluder = false;
            ArrowMover = 0;
            ArrowMoving = 1;

            // Life is restored to MaxLife, but texture and position are left as they were until
            // the next Activate.
            Life = MaxLife;
            Alpha = 255f;
        }

        public Rectangle NoSpawnBox()
        {
            // The box is 400×720 and centred on the object. For example, X=1000 and Y=300 give a
            // rectangle at (800, -60).
            return new Rectangle((int)this.X - 200, (int)Y - 360, 400, 720);
        }

        public Rectangle GetSourceRect()
        {
            return new Rectangle(FrameWidth * CurrentFrame, 0, FrameWidth, FrameHeight);
        }

        public Rectangle CollisionBox()
        {
            // Uses a single frame's width of the collision map, centred on X and Y. For example,
            // width 256 with 2 frames gives a box from X-64 that is 128 wide. Integer division
            // truncates odd sizes.
            return new Rectangle((int)X - colTexture.Width / 2 / FrameCount, (int)Y - colTexture.Height / 2, colTexture.Width / FrameCount, colTexture.Height);
        }

        public void Draw(SpriteBatch spriteBatch, GameTime gameTime, int CameraPositionX)
        {
            if (IsActive)
            {
                if (Type == 1)
                {
                    // Milliseconds is the 0–999 part of the total time, so the "Z" steps through
                    // three positions each second: the base position, then 10 px up and right,
                    // then 20 px. It also sways with ArrowMover.
                    if (gameTime.TotalGameTime.Milliseconds % 1000 < 333)
                    {
                        spriteBatch.DrawString(spriteFontWhite, "Z", new Vector2((int)X + CameraPositionX + 18 - ArrowMover, (int)Y - 60), Color.White);
                    }
                    else if (gameTime.TotalGameTime.Milliseconds % 1000 < 666)
                    {
                        spriteBatch.DrawString(spriteFontWhite, "Z", new Vector2((int)X + CameraPositionX + 18 + 10 - ArrowMover, (int)Y - 60 - 10), Color.White);
                    }
                    else
                    {
                        spriteBatch.DrawString(spriteFontWhite, "Z", new Vector2((int)X + CameraPositionX + 18 + 20 - ArrowMover, (int)Y - 60 - 20), Color.White);
                    }
                }

                // The origin is the frame centre, so X and Y give the sprite's centre rather than
                // its top-left corner.
                spriteBatch.Draw(texture, new Vector2((int)X + CameraPositionX, (int)Y), GetSourceRect(), cTinting, MathHelper.ToRadians(0), new Vector2(FrameWidth / 2, FrameHeight / 2), 1f, SpriteEffects.None, 0f);
                spriteBatch.Draw(LifeMeter, new Rectangle((int)X + CameraPositionX - LifeMeter.Width / 2, (int)Y - (texture.Height / 2) - (LifeMeter.Height * 2), LifeMeter.Width, LifeMeter.Height), Color.White);
                // The bar width is LifeMeter.Width × Life / MaxLife in integer maths. For example,
                // a 100-wide meter at life 400 of 800 gives 50.
                spriteBatch.Draw(LifeBar, new Rectangle((int)X + CameraPositionX - LifeMeter.Width / 2, (int)Y - (texture.Height / 2) - (LifeMeter.Height * 2), (LifeMeter.Width * (int)Life) / (int)MaxLife, LifeMeter.Height), Color.White);
                if (Alpha > 0)
                {
                    spriteBatch.Draw(ArrowDown, new Vector2((int)X + CameraPositionX, (int)Y - ArrowDown.Height - ArrowMover), new Rectangle(0, 0, ArrowDown.Width, ArrowDown.Height), new Color(160, 160, 160, 80), MathHelper.ToRadians(0), new Vector2(ArrowDown.Width / 2, ArrowDown.Height / 2), 0.75f, SpriteEffects.None, 0f);
                    // As Alpha falls, the scale 1 - Alpha/255 grows from 0 towards 1 while the
                    // colour fades. The text grows in as it disappears. It is centred using the
                    // black font's measurement.
                    spriteBatch.DrawString(spriteFontBlue, "Protect Me !", new Vector2(X + CameraPositionX, Y - (ArrowMover / 2) - GetSourceRect().Height * 2), new Color((int)Alpha, (int)Alpha, (int)Alpha, (int)Alpha), 0f, new Vector2(spriteFontBlack.MeasureString("Protect Me !").X / 2, 0f), 1f - (Alpha / 255f), SpriteEffects.None, 0f);
                }
            }
        }

        public void applyGravity(float fGravity, Boolean IsOnFloor)
        {
            // Only the IsOnFloor parameter is checked here, not the field. Objects of Type 2 never
            // move.
            if (!IsOnFloor && Type != 2)
            {
                Y -= fGravity;
            }
        }

        public void Update(GameTime gameTime)
        {
            if (IsActive)
            {
                elapsed = (float)gameTime.ElapsedGameTime.TotalSeconds;
                fAnimationTimer += elapsed;

                if (Alpha > 0)
                {
                    // Falls by 0.5 each update, so a full fade from 255 takes 510 updates.
                    Alpha -= 0.5f;
                }
                // ArrowMover runs 0 to 5, down to -5 and back up in steps of 1. A full cycle takes
                // 20 updates. It starts at 0 after Activate or Reset.
                if (ArrowMover == 5)
                {
                    ArrowMoving = -1;
                }
                else if (ArrowMover == -5)
                {
                    ArrowMoving = 1;
                }
                ArrowMover += ArrowMoving;

                if (IsMorfling)
                {
                    CurrentFrame = 1;
                    // The tint advances one step (White, Red, Orange, Gray, then White) only on
                    // updates that follow damage. Because IsMorfling is then cleared and the else
                    // branch resets the tint to White, a single hit flashes Red for one update.
                    // Only damage on consecutive updates moves further through the cycle.
                    if (cTinting == Color.White)
                    {
                        cTinting = Color.Red;
                    }
                    else if (cTinting == Color.Red)
                    {
                        cTinting = Color.Orange;
                    }
                    else if (cTinting == Color.Orange)
                    {
                        cTinting = Color.Gray;
                    }
                    else
                    {
                        cTinting = Color.White;
                    }
                    IsMorfling = false;
                }
                else
                {
                    CurrentFrame = 0;
                    cTinting = Color.White;
                }
            }
        }
    }
}
