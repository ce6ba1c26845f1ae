/*
 * A ground blood splat that grows in, then slowly shrinks and deactivates itself. Activate places
 * it, zeroes both scales and picks one of four textures at random. Update scrolls it with the
 * level and changes its scale by fixed steps on each call, not by elapsed time. Draw centres the
 * chosen texture on X,Y at renderedScale. Setting SpeedUp makes the shrinking phase much faster.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Media;

namespace JimmyVsZombies
{
    public class Blood
    {
        /// <summary>
        /// Static, so every splat draws its texture choice from one shared generator.
        /// </summary>
        static Random rndGen = new Random();
        Texture2D[] texture = new Texture2D[4];

        public int iCurrentFrame;
        public int iFrameCount;
        public int X;
        public int Y;
        public float fScale1;
        public float fScale2;
        public float renderedScale;
        public int Type;
        public bool isActive;
        public bool IsImpacting;
        public bool SpeedUp;
        /// <summary>
        /// Each instance loads all four textures through the game's ContentManager, which caches by
        /// asset name, so repeated loads share the same texture objects.
        /// </summary>
        public Blood(Game game)
        {
            ContentManager content = game.Content;
            X = 0;
            Y = 0;
            isActive = false;
            SpeedUp = false;
            texture[0] = content.Load<Texture2D>("Textures\\Effects\\bloodground01");
            texture[1] = content.Load<Texture2D>("Textures\\Effects\\bloodground02");
            texture[2] = content.Load<Texture2D>("Textures\\Effects\\bloodground03");
            texture[3] = content.Load<Texture2D>("Textures\\Effects\\bloodground04"); 
        }
        public void Reset()
        {
            X = 0;
            Y = 0;
            isActive = false;
            SpeedUp = false;
            fScale1 = 0;
            fScale2 = 0;
        }

        public void Activate(int iX, int iY)
        {
            isActive = true;
            SpeedUp = false;
            X = iX;
            Y = iY;
            fScale1 = 0;
            fScale2 = 0;
            // Next(0, 4) yields 0 to 3, one index for each of the four loaded textures.
            Type = rndGen.Next(0, 4);
        }

        public void Update(bool IsScrolling, int ScrollingSpeed)
        {
            if (isActive == true)
            {
                if (IsScrolling == true)
                {
                // While the level scrolls, the splat moves left by the scroll speed on each call
                // so it stays fixed to the ground.
                X -= ScrollingSpeed;
                }
                

                // fScale1 grows by 0.0125 per call and reaches 0.5 after 40 calls. After that
                // fScale2 grows by 0.0005 per call, or 0.0505 with SpeedUp, so the difference
                // falls to zero after about 1000 more calls, or about 10 with SpeedUp.
                if (fScale1 < 0.5f)
                {
                    fScale1 += 0.0125f;
                }
                else
                {
                    if (fScale2 <= 0.75)
                    {
                        fScale2 += 0.0005f;
                        if (SpeedUp == true)
                        {
                            fScale2 += 0.05f;
                        }
                    }
                }
                renderedScale = fScale1 - fScale2;

                // On the first call renderedScale is already 0.0125, so only the shrink phase can
                // bring it to zero or below, which returns the splat to its inactive state.
                if (renderedScale <= 0)
                {
                    Reset();
                }
            }
        }
        public void Draw(SpriteBatch spriteBatch, int CameraPositionX)
        {
            if (isActive == true)
            {
                spriteBatch.Draw(texture[Type], new Vector2(X + CameraPositionX, Y), new Rectangle(0, 0, texture[Type].Width, texture[Type].Height), Color.White, 0f, new Vector2(texture[Type].Width / 2, texture[Type].Height / 2), renderedScale, SpriteEffects.None, 0);
            }
        }
    }
}
