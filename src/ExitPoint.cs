/*
 * A marker arrow that bobs at a level exit point. Activate places it and turns it on, Update moves
 * it one step per call, Draw renders it shifted by the camera, and Reset turns it off. The sens
 * field chooses the layout: 1 draws the arrow above the point, and 2 draws it rotated -90 degrees
 * to the left of the point. Other values draw nothing. CollisionBox is a fixed 64 by 64 square
 * whose bottom edge is centred on (X, Y).
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace JimmyVsZombies
{
    /* Class        : Exit Point
     * Description  : Class for the Different Exit Point in the game
     */ 
    public class ExitPoint
    {
        // Position X
        public float X;
        // Position Y
        public float Y;

        // Is active flag
        public bool IsActive = false;

        // Frame Width
        public int FrameWidth;
        // Frame height
        public int FrameHeight;

        // Type of the arrow
        public int Type;

        // Animation control of the arrow
        public int ArrowMover = 0;

        // Sens of the arrow
        public int sens = 1;

        private float elapsed;
        private Texture2D ArrowDown;
        // Sens du mouvement de la fleche
        public int ArrowMoving = 1;

        private float fAnimationTimer = 0.01f;

        public Color cTinting = Color.White;
        // Constructor
        public ExitPoint(
                       Texture2D t2dArrowDown)
        {
            // Initialization
            ArrowDown = t2dArrowDown;
        }

        /// <summary>
        /// Resets the bob so each activation starts at offset 0 and moves up first. The frame size
        /// set here is not read by CollisionBox, which uses its own fixed 64s.
        /// </summary>
        public void Activate(int X, int Y, int sens)
        {
            IsActive = true;
            this.X = X;
            this.Y = Y;
            this.sens = sens;
            FrameWidth = 64;
            FrameHeight = 64;
            ArrowMover = 0;
            ArrowMoving = 1;
        }

        public void Reset()
        {
            IsActive = false;
            ArrowMover = 0;
            ArrowMoving = 1;
        }

        // Return the CollisionBox
        public Rectangle CollisionBox()
        {
            return new Rectangle((int)X - 32, (int)Y - 64, 64, 64);
        }
        public void Draw(SpriteBatch spriteBatch,int CameraPositionX)
        {
            if (IsActive)
            {
                if (sens == 1)
                {
                    // Origin is the texture centre and the scale is 0.75, so the sprite is centred
                    // one texture height above Y. A larger ArrowMover lifts it higher.
                    spriteBatch.Draw(
                            ArrowDown,
                            new Vector2((int)X + CameraPositionX,(int)Y - ArrowDown.Height - ArrowMover),
                            new Rectangle(0, 0, ArrowDown.Width, ArrowDown.Height),
                            Color.White,
                            MathHelper.ToRadians(0),
                            new Vector2(ArrowDown.Width / 2, ArrowDown.Height / 2),
                            0.75f,
                            SpriteEffects.None,
                            0f);
                }
                else if (sens == 2)
                {
                    // Rotated -90 degrees and moved left by half the texture height plus
                    // ArrowMover, so in this layout the bob runs sideways.
                    spriteBatch.Draw(
                       ArrowDown,
                       new Vector2((int)X + CameraPositionX - ArrowDown.Height / 2 - ArrowMover, (int)Y),
                       new Rectangle(0, 0, ArrowDown.Width, ArrowDown.Height),
                       Color.White,
                       MathHelper.ToRadians(-90),
                       new Vector2(ArrowDown.Width / 2, ArrowDown.Height / 2),
                       0.75f,
                       SpriteEffects.None,
                       0f);
                }
            }
        }

        public void applyGravity(float fGravity,bool IsOnFloor)
        {
            // A Type 2 arrow never moves here. Any other type subtracts fGravity from Y on each
            // call while IsOnFloor is false.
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
                // ArrowMover swings between -5 and 5 by one unit per Update, so a full cycle takes
                // 20 calls and its speed follows the call rate, not elapsed time. Example: at 5
                // the step becomes -1 and the value drops to 4 in the same call.
                if (ArrowMover == 5)
                {
                    ArrowMoving = -1;
                }
                else if (ArrowMover == -5)
                {
                    ArrowMoving = 1;
                }
                ArrowMover += ArrowMoving;
            }
        }
    }
}
