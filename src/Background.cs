/*
 * Holds up to three texture layers for a level backdrop and draws them, optionally scrolling. A
 * constructor or SetTextures fills the far backdrop, the second plan and the first plan, either by
 * content name or from loaded textures, and takes the layer size from the second plan. Activate
 * picks a scrolling mode from a world number, Update shifts the two tile offsets each call
 * according to that mode, and DrawBack and DrawFront read those offsets. DrawBack covers the
 * backdrop and second plan and DrawFront the first plan, so a caller can draw other sprites
 * between the two passes.
 */
using System;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework;

namespace JimmyVsZombies
{
    public class Background
    {
        /// <summary>
        /// Far backdrop; in every mode it is drawn at the origin at its own size, and skipped when
        /// null.
        /// </summary>
        public Texture2D t2dBack;
        public Texture2D t2d2ndPlan;
        public Texture2D t2d1stPlan;
        /// <summary>
        /// Positions of the two copies of a tiled layer: x offsets in mode 1, y offsets in mode 2.
        /// In mode 1 they stay 640 apart, so the second copy fills the gap the first one leaves as
        /// it slides left.
        /// </summary>
        public int offSet1;
        public int offSet2;
        /// <summary>
        /// Set to true by Activate only for worlds 4, 9 and 10; Update and the draw methods do not
        /// read it and branch on ScrollingType alone.
        /// </summary>
        public Boolean IsScrolling;
        /// <summary>
        /// Stored draw y, read only by GameAreaBox; the draw methods place layers at y 0 or at the
        /// offsets instead.
        /// </summary>
        public int Y;
        public Boolean bActive;
        public int ScrollingType; //1- horizontal smooth, 2- vertical
        public int Width, Height;
        public int speed = 2;
        
        
        public bool IsActive
        {
            get { return bActive; }
            set { bActive = value; }
        }

        public void setSpeed(int i)
        {
            speed = i;
        }

        /// <summary>
        /// Resets to mode 0, then selects horizontal mode 1 for worlds 4, 9, 10 and 99 and restarts
        /// the offsets at 0 and 640. World 99 gets mode 1 but keeps IsScrolling false. Activate
        /// never selects mode 2; that has to be assigned to ScrollingType directly.
        /// </summary>
        public void Activate(int World)
        {
            bActive = true;
            IsScrolling = false;
            ScrollingType = 0;
            switch (World)
            {
                case 4:
                case 9:
                case 10:
                case 99:
                    if (World != 99)
                    {
                        IsScrolling = true;
                    }
                    ScrollingType = 1;
                    offSet1 = 0;
                    offSet2 = 640;
                    break;
            }
        }

        /// <summary>
        /// Rectangle at x 0 and the stored Y, sized to the second plan.
        /// </summary>
        public Rectangle GameAreaBox()
        {
            return new Rectangle(0,Y,Width,Height);
        }

        /// <summary>
        /// ScrollingType is left unchanged, so Update keeps moving the offsets after this.
        /// </summary>
        public void Deactivate()
        {
            bActive = false;
            IsScrolling = false;
        }

        //Here all background elements are moving, if they are scrolling
        public void Update()
        {
            //smooth scrolling horizontally
            if (ScrollingType == 1)
            {
                // With speed 2, after 320 calls offSet1 is -640 and offSet2 is 0, and the pair
                // snaps back to 0 and 640, which looks seamless for a 640-wide layer. With speed
                // 3, offSet1 goes from -639 to -642 and then snaps to 0, so that step moves only 1
                // pixel.
                offSet1 -= speed;
                offSet2 -= speed;
                if (offSet1 <= -640)
                {
                    offSet1 = 0;
                    offSet2 = 640;
                }
            }
            else if (ScrollingType == 2)
            {
                // Each offset wraps on its own from below -360 to 360. For example, with speed 2
                // starting from 0 and 360, offSet1 reaches -362 and jumps to 360 while offSet2 is
                // at -2.
                offSet1 -= speed;
                offSet2 -= speed;
                if (offSet1 < -360)
                {
                    offSet1 = 360;
                }
                if (offSet2 < -360)
                {
                    offSet2 = 360;
                }
            }
        }

        /// <summary>
        /// Replaces all three layers by content name; a null name clears that layer. Width and
        /// Height are read from the second plan, so a null s2ndPlan makes the call throw after the
        /// other layers have been set.
        /// </summary>
        public void SetTextures(ContentManager content, string sBack, string s2ndPlan, string s1stplan, int Y)
        {
            if (sBack != null)
            {
                t2dBack = content.Load<Texture2D>(sBack);
            }
            else
            {
                t2dBack = null;
            }
            if (s2ndPlan != null)
            {
                t2d2ndPlan = content.Load<Texture2D>(s2ndPlan);
            }
            else
            {
                t2d2ndPlan = null;
            }
            if (s1stplan != null)
            {
                t2d1stPlan = content.Load<Texture2D>(s1stplan);
            }
            else
            {
                t2d1stPlan = null;
            }

            //Y cordinate for draw
            this.Y = Y;
            Width = t2d2ndPlan.Width;
            Height = t2d2ndPlan.Height;
        }

        /// <summary>
        /// Same as the name-based overload, but takes textures that are already loaded, so no
        /// ContentManager is needed.
        /// </summary>
        public void SetTextures(Texture2D sBack, Texture2D s2ndPlan, Texture2D s1stplan, int Y)
        {
            if (sBack != null)
            {
                t2dBack = sBack;
            }
            else
            {
                t2dBack = null;
            }
            if (s2ndPlan != null)
            {
                t2d2ndPlan = s2ndPlan;
            }
            else
            {
                t2d2ndPlan = null;
            }
            if (s1stplan != null)
            {
                t2d1stPlan = s1stplan;
            }
            else
            {
                t2d1stPlan = null;
            }

            //Y cordinate for draw
            this.Y = Y;
            Width = t2d2ndPlan.Width;
            Height = t2d2ndPlan.Height;
        }
        /// <summary>
        /// Loads the layers the same way SetTextures does. Scrolling starts in mode 0 with speed 2
        /// until Activate is called.
        /// </summary>
        public Background(ContentManager content,string sBack, string s2ndPlan, string s1stplan, int Y)
        {

            if (sBack != null)
            {
                t2dBack = content.Load<Texture2D>(sBack);
            }
            else
            {
                t2dBack = null;
            }
            if (s2ndPlan != null)
            {
                t2d2ndPlan = content.Load<Texture2D>(s2ndPlan);
            }
            else
            {
                t2d2ndPlan = null;
            }
            if (s1stplan != null)
            {
                t2d1stPlan = content.Load<Texture2D>(s1stplan);
            }
            else
            {
                t2d1stPlan = null;
            }

            //Y cordinate for draw
            this.Y = Y;
            Width = t2d2ndPlan.Width;
            Height = t2d2ndPlan.Height;

        }

        public Background(Texture2D sBack, Texture2D s2ndPlan, Texture2D s1stplan, int Y)
        {

            if (sBack != null)
            {
                t2dBack = sBack;
            }
            else
            {
                t2dBack = null;
            }
            if (s2ndPlan != null)
            {
                t2d2ndPlan = s2ndPlan;
            }
            else
            {
                t2d2ndPlan = null;
            }
            if (s1stplan != null)
            {
                t2d1stPlan = s1stplan;
            }
            else
            {
                t2d1stPlan = null;
            }

            //Y cordinate for draw
            this.Y = Y;
            Width = t2d2ndPlan.Width;
            Height = t2d2ndPlan.Height;

        }

        /// <summary>
        /// Mode 1 tiles the second plan at both x offsets and ignores CameraPositionX. Mode 2
        /// stacks it at both y offsets at the camera x. Any other mode draws it once at the camera
        /// x.
        /// </summary>
        public void DrawBack(SpriteBatch spriteBatch, int CameraPositionX)
        {
            
            if (ScrollingType == 1)
            {
                    if (t2dBack != null)
                    {
                        spriteBatch.Draw(t2dBack, new Rectangle(0, 0, t2dBack.Width, t2dBack.Height), Color.White);
                    }
                    if (t2d2ndPlan != null)
                    {
                        spriteBatch.Draw(t2d2ndPlan, new Rectangle(offSet1, 0, t2d2ndPlan.Width, t2d2ndPlan.Height), Color.White);
                        spriteBatch.Draw(t2d2ndPlan, new Rectangle(offSet2, 0, t2d2ndPlan.Width, t2d2ndPlan.Height), Color.White);
                    }
            }
            else if (ScrollingType == 2)
            {
                    if (t2dBack != null)
                    {
                        spriteBatch.Draw(t2dBack, new Rectangle(0, 0, t2dBack.Width, t2dBack.Height), Color.White);
                    }
                    if (t2d2ndPlan != null)
                    {
                        spriteBatch.Draw(t2d2ndPlan, new Rectangle(CameraPositionX, offSet1, t2d2ndPlan.Width, t2d2ndPlan.Height), Color.White);
                        spriteBatch.Draw(t2d2ndPlan, new Rectangle(CameraPositionX, offSet2, t2d2ndPlan.Width, t2d2ndPlan.Height), Color.White);
                    }
            }
            else 
            {
                    if (t2dBack != null)
                    {
                        spriteBatch.Draw(t2dBack, new Rectangle(0, 0, t2dBack.Width, t2dBack.Height), Color.White);
                    }
                    if (t2d2ndPlan != null)
                    {
                        spriteBatch.Draw(t2d2ndPlan, new Rectangle(CameraPositionX, 0, t2d2ndPlan.Width, t2d2ndPlan.Height), Color.White);
                    }
            }
        }

        /// <summary>
        /// Uses the same placement per mode as DrawBack, so the first and second plans move
        /// together; nothing is drawn when the first plan is null.
        /// </summary>
        public void DrawFront(SpriteBatch spriteBatch, int CameraPositionX)
        {
            
            if (ScrollingType == 1)
            {
                    if (t2d1stPlan != null)
                    {
                        spriteBatch.Draw(t2d1stPlan, new Rectangle(offSet1, 0, t2d1stPlan.Width, t2d1stPlan.Height), Color.White);
                        spriteBatch.Draw(t2d1stPlan, new Rectangle(offSet2, 0, t2d1stPlan.Width, t2d1stPlan.Height), Color.White);
                    }
            }
            else if (ScrollingType == 2)
            {
                    if (t2d1stPlan != null)
                    {
                        spriteBatch.Draw(t2d1stPlan, new Rectangle(CameraPositionX, offSet1, t2d1stPlan.Width, t2d1stPlan.Height), Color.White);
                        spriteBatch.Draw(t2d1stPlan, new Rectangle(CameraPositionX, offSet2, t2d1stPlan.Width, t2d1stPlan.Height), Color.White);
                    }
            }
            else 
            {
                    if (t2d1stPlan != null)
                    {
                        spriteBatch.Draw(t2d1stPlan, new Rectangle(CameraPositionX, 0, t2d1stPlan.Width, t2d1stPlan.Height), Color.White);
                    }
            }
        }
    }
}
