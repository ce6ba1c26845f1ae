/*
 * Handles a collectible pickup of one of seven kinds that sits in the level, bobs up and down,
 * scrolls with the world and expires. The constructor loads all seven textures, so Type must stay
 * within 0 to 6. Generate places an item, picks its kind and label, and restarts its timer and
 * bob. Update then advances the timer, bob offset and scroll each frame, and Draw renders the item
 * centred on its position, blinking in the last quarter of its life. Kind 0 never expires on its
 * own.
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
    public class PowerUp
    {
        float elapsed;
        /// <summary>
        /// Indexed by Type, in the order the constructor loads them.
        /// </summary>
        Texture2D[] textures = new Texture2D[7];
        /// <summary>
        /// ArrowMover is the vertical bob offset in pixels, subtracted from Y when drawing; timer
        /// counts seconds since Generate.
        /// </summary>
        public float X, Y, timer, ArrowMover;
        /// <summary>
        /// Step added to ArrowMover on each active Update.
        /// </summary>
        public float ArrowMoving = 1;
        public bool IsActive;
        public int CurrentFrame, Type;
        public string Str = "";
        /// <summary>
        /// Seconds an item of any kind but 0 lasts before Update resets it.
        /// </summary>
        public float lifeTime = 20;

        /// <summary>
        /// Full texture size centred on (X, Y), matching the centre origin Draw uses; CollisionBox
        /// computes the same rectangle.
        /// </summary>
        public Rectangle BoundingBox()
        {
            return new Rectangle((int)X - textures[Type].Width / 2, (int)Y - textures[Type].Height / 2, textures[Type].Width, textures[Type].Height);
        }

        public Rectangle CollisionBox
        {
            get
            {
                return new Rectangle((int)X - textures[Type].Width / 2, (int)Y - textures[Type].Height / 2, textures[Type].Width, textures[Type].Height);
            }
        }

        public PowerUp(Game game)
        {
            var content = game.Content;
            textures[0] = content.Load<Texture2D>(@"Textures\Powerups\Guitar"); //Game Complete Guitar
            textures[1] = content.Load<Texture2D>(@"Textures\Powerups\Burger"); //Extra Life Burger
            textures[2] = content.Load<Texture2D>(@"Textures\Powerups\FireGun"); //Fire Gun
            textures[3] = content.Load<Texture2D>(@"Textures\Powerups\PlasmaCanon"); //Plasma Canon
            textures[4] = content.Load<Texture2D>(@"Textures\Powerups\LandMine"); //Land Mine
            textures[5] = content.Load<Texture2D>(@"Textures\Powerups\Turret"); //Turret
            textures[6] = content.Load<Texture2D>(@"DLC1\Textures\Powerups\Bazooka"); //Bazooka DLC1
            ArrowMover = 0;
            timer = 0f;
            ArrowMoving = 1;
        }

        /// <summary>
        /// An iType outside 0 to 6 keeps the previous Str and would index past the texture array.
        /// </summary>
        public void Generate(int X, int Y, int iType)
        {
            Type = iType;
            if (iType == 0)
            {
                Str = "Congratulations !";
            }
            else if (iType == 1)
            {
                Str = "Life";
            }
            else if (iType == 2)
            {
                Str = "Fire Gun";
            }
            else if (iType == 3)
            {
                Str = "Plasma Canon";
            }
            else if (iType == 4)
            {
                Str = "Land Mine";
            }
            else if (iType == 5)
            {
                Str = "Turret";
            }
            else if (iType == 6)
            {
                Str = "Bazooka";
            }
            // The parameters shadow the fields, so this. is needed.
            this.X = X;
            this.Y = Y;
            IsActive = true;
            timer = 0f;
            ArrowMover = 0;
            ArrowMoving = 1;
        }

        public void Reset()
        {
            IsActive = false;
            timer = 0f;
            ArrowMover = 0;
            ArrowMoving = 1;
        }

        /// <summary>
        /// Frames are taken one texture width apart, so CurrentFrame 0, its default, selects the
        /// whole texture.
        /// </summary>
        public Rectangle GetSourceRect()
        {
            return new Rectangle(textures[Type].Width * CurrentFrame, 0, textures[Type].Width, textures[Type].Height);
        }
        
        public void Update(GameTime gameTime, bool IsScrolling)
        {
            elapsed = (float)gameTime.ElapsedGameTime.TotalSeconds;
            if (IsActive)
            {
                timer += elapsed;
                // ArrowMover starts at 0, climbs by 1 to 5, then moves by 0.5 between 5 and -5.
                // Exact equality works because these steps are exact in float.
                if (ArrowMover == 5)
                {
                    ArrowMoving = -.5f;
                }
                else if (ArrowMover == -5)
                {
                    ArrowMoving = .5f;
                }
                if (IsScrolling)
                {
                    // Moves 8 pixels per update while scrolling, regardless of frame time.
                    X -= 8;
                }
                ArrowMover += ArrowMoving;
            }
            // Reset only clears state, so running this on an inactive item changes nothing
            // visible; kind 0 stays until something calls Reset.
            if (Type != 0 && timer > lifeTime)
            {
                Reset();
            }
        }

        public void Draw(SpriteBatch sb, GameTime gameTime, int CameraPositionX)
        {
            if (IsActive)
            {
                // After 75% of lifeTime (15 s at the default 20), alternate 50 ms halves of every
                // 100 ms draw with a faint dark tint, making the item blink.
                if (timer > lifeTime * .75 && Type != 0)
                {
                    if (gameTime.TotalGameTime.Milliseconds % 100 < 50)
                    {
                        // The centre origin makes (X + camera, Y - bob) the sprite's centre.
                        sb.Draw(textures[Type], new Vector2(X + CameraPositionX, Y - ArrowMover),
                                     GetSourceRect(), new Color(20, 20, 20, 20), MathHelper.ToRadians(0),
                                     new Vector2(textures[Type].Width / 2, textures[Type].Height / 2), 1f, SpriteEffects.None, 0);
                    }
                    else
                    {
                        sb.Draw(textures[Type], new Vector2(X + CameraPositionX, Y - ArrowMover),
                                    GetSourceRect(), Color.White, MathHelper.ToRadians(0),
                                    new Vector2(textures[Type].Width / 2, textures[Type].Height / 2), 1f, SpriteEffects.None, 0);
                    }
                }
                else
                {
                    sb.Draw(textures[Type], new Vector2(X + CameraPositionX, Y - ArrowMover),
                               GetSourceRect(), Color.White, MathHelper.ToRadians(0),
                               new Vector2(textures[Type].Width / 2, textures[Type].Height / 2), 1f, SpriteEffects.None, 0);
                }
            }
        }
    }
}
