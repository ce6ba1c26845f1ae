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
    /* ClassName : GoArrow
     * Attribute : X coordinate for the arrow
     * Attribute : Y coordinate for the arrow
     * Attribute : Number for mving the animation
     * Attribut : bool flag IsActive
     * Attribut : Width for the Frame
     * Attribut : Height for the frame
     * Attribut : Type of arrow
     * Attribut : Moving of the arrow
     * Attribut : Sens of the arrow
     * Description : Class to manage the arrow 'Go' 
     */
    public class GoArrow
    {
        /* Attrubute : Coordinates X */
        public float X;

        /* Attribute : Coordinates Y */
        public float Y;

        /* Attribute : Number of the frame */
        public int MoveCounter = 0;

        /* Attribute : Activity of the arrow */
        public bool IsActive = false;

        /* Attribute : Width */
        public int FrameWidth;

        /* Attribute : Height */
        public int FrameHeight;

        /* Attribute : Type of arrow */
        public int Type;

        /* Attribute : Draw arrow */
        public int ArrowMover = 0;

        /* Attribute : Sens of the Arrow */
        public int sens = 1;

        private float elapsed;
        private string Str = "";
        private SpriteFont spriteFont;
        private Texture2D ArrowDown;
        // Sens du mouvement de la fleche
        public int ArrowMoving = 1;

        private float fAnimationTimer = 0.01f;

        public Color cTinting = Color.White;

        /* Method : GoArrow
         * Params : ArrowDown texture for 'Go Arrow'
         * Params : spriteFont font for the text
         * Desc   : Class Constructor
         */
        public GoArrow(
                       Texture2D t2dArrowDown,
                       SpriteFont spriteFont)
        {
            // Initialization
            this.spriteFont = spriteFont;
            ArrowDown = t2dArrowDown;
            MoveCounter = 0;
        }

        /* Method : Activate 
         * Params : str to Print
         * Params : X position
         * Params : Y position
         * Params : sens
         * Desc   : Activate the arrow
         */
        public void Activate(string str,int X, int Y, int sens)
        {
            IsActive = true;
            // Restarts the bounce count and motion, so activating an arrow that is already active
            // extends its lifetime.
            MoveCounter = 0;
            Str = str;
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
            MoveCounter = 0;
        }

        /* Method : Draw
         * Params : None
         * Desc   : Draw the 'Arrow Go'
         */
        public void Draw(SpriteBatch spriteBatch,int CameraPositionX)
        {
            if (IsActive)
            {
                // sens 1 draws the arrow one texture height above Y, bouncing vertically. sens 2
                // draws it half a texture height left of X, bouncing horizontally. Other values
                // draw no arrow, but the text is still drawn.
                if (sens == 1)
                {
                    // X is shifted by CameraPositionX while Y is used as is, so only horizontal
                    // scrolling applies. The origin is the texture centre.
                    spriteBatch.Draw(
                            ArrowDown,
                            new Vector2((int)X + CameraPositionX,(int)Y - ArrowDown.Height - ArrowMover),
                            new Rectangle(0, 0, ArrowDown.Width, ArrowDown.Height),
                            Color.White,
                            MathHelper.ToRadians(0),
                            new Vector2(ArrowDown.Width / 2, ArrowDown.Height / 2),
                            1,
                            SpriteEffects.None,
                            0f);
                }
                else if (sens == 2)
                {
                    spriteBatch.Draw(
                       ArrowDown,
                       new Vector2((int)X + CameraPositionX - ArrowDown.Height / 2 - ArrowMover, (int)Y),
                       new Rectangle(0, 0, ArrowDown.Width, ArrowDown.Height),
                       Color.White,
                       MathHelper.ToRadians(0),
                       new Vector2(ArrowDown.Width / 2, ArrowDown.Height / 2),
                       1,
                       SpriteEffects.None,
                       0f);
                }
                // Draw Ingame text
                spriteBatch.DrawString(spriteFont,
                                 Str,
                                 new Vector2(2 + (int)X + CameraPositionX - ArrowDown.Height / 2 - ArrowMover - spriteFont.MeasureString(Str).X ,2 + (int)Y - spriteFont.MeasureString(Str).Y / 2f),
                                 Color.Black);
                // Drawn after the black copy, which sits 2 pixels right and down and shows as a
                // shadow. The text ends at the arrow's left position and is centred on Y.
                spriteBatch.DrawString(spriteFont,
                                Str,
                                new Vector2((int)X + CameraPositionX - ArrowDown.Height / 2 - ArrowMover - spriteFont.MeasureString(Str).X, (int)Y - spriteFont.MeasureString(Str).Y / 2f),
                                Color.White);
            }
        }

        /* Method : Update
         * Params : GameTime 
         * Desc   : Update everything in the Go Arrow
         */
        public void Update(GameTime gameTime)
        {
            if (IsActive)
            {
                elapsed = (float)gameTime.ElapsedGameTime.TotalSeconds;
                fAnimationTimer += elapsed;
                // ArrowMover moves by 1 on each call, between -5 and 5, so the speed depends on
                // how often Update runs, not on elapsed time. Each arrival at 5 counts one bounce.
                if (ArrowMover == 5)
                {
                    ArrowMoving = -1;
                    MoveCounter++;
                }
                else if (ArrowMover == -5)
                {
                    ArrowMoving = 1;
                }
                ArrowMover += ArrowMoving;
                // The arrow hides itself after the eighth bounce. From 0 the first bounce comes on
                // update 6 and each later one 20 updates apart, so Reset runs on update 146, about
                // 2.4 s at 60 updates per second.
                if (MoveCounter == 8)
                    Reset();
            }
        }
    }
}
