/*
 * A beam-shaped spawn point that animates a sprite sheet and, on each Update, raises timed signals
 * telling the caller when to spawn at six different rates. Activate and ActivateByNat both clear
 * all timers and flags, place the zone, pick its texture through Type and set an 8-frame
 * animation; the two differ only in the IsFromNat flag. Update clears every IsSpawning flag, adds
 * the elapsed time to each timer, and raises a flag for a single call once its timer passes a
 * threshold chosen by difficulty and player count. Draw and DrawSemiAlpha render the current frame
 * from the top of the screen down to Y.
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
    public class SpawnZone
    {
        /// <summary>
        /// The constructor loads slots 1 and 2. Type selects which slot is drawn and measured.
        /// </summary>
        Texture2D[] texture = new Texture2D[4];

        public int iCurrentFrame;
        public int iFrameCount;
        public int X;
        public int Y;
        public float fScale1;
        public float fScale2;
        public int Type;
        public bool isActive;
        public bool IsImpacting;
        public bool IsFromNat;
        float elapsed;
        float fAnimationTimer;
        /// <summary>
        /// 0.5 s per frame until Activate or ActivateByNat sets it to 0.025 s.
        /// </summary>
        float fAnimationTimerDelay = 0.5f;

        /// <summary>
        /// Each IsSpawning flag pairs with the timer on the line below it. A flag is true only for
        /// the Update call in which its timer crossed its threshold.
        /// </summary>
        public bool IsSpawningSuperFast;
        float SpawnTimerSuperFast;
        public bool IsSpawningFast;
        float SpawnTimerFast;
        public bool IsSpawningSlow;
        float SpawnTimerSlow;
        public bool IsSpawningNormal;
        float SpawnTimerNormal;
        public bool IsSpawningVerySlow;
        float SpawnTimerVerySlow;
        public bool IsSpawningUltraSlow;
        float SpawnTimerUltraSlow;
        public SpawnZone(Game game)
        {
            ContentManager content = game.Content;
            X = 0;
            Y = 0;
            isActive = false;
            // Both beams load through the game's shared ContentManager, so every SpawnZone uses
            // the same cached textures.
            texture[1] = content.Load<Texture2D>("Textures\\Effects\\BigSpawnerBeam");
            texture[2] = content.Load<Texture2D>("Textures\\Effects\\NatBeam");
            SpawnTimerSuperFast = 0;
            SpawnTimerFast = 0;
            SpawnTimerSlow = 0;
            SpawnTimerNormal = 0;
            SpawnTimerVerySlow = 0;
            SpawnTimerUltraSlow = 0; 
        }
        public void Reset()
        {
            // Clears the position, the flags, the timers and the scales. Type, iFrameCount and
            // iCurrentFrame keep their values.
            X = 0;
            Y = 0;
            isActive = false;
            IsSpawningSuperFast = false;
            IsSpawningFast = false;
            IsSpawningNormal = false;
            IsSpawningSlow = false;
            IsSpawningVerySlow = false;
            IsSpawningUltraSlow = false;
            IsFromNat = false;
            SpawnTimerSlow = 0;
            SpawnTimerNormal = 0;
            SpawnTimerSuperFast = 0;
            SpawnTimerFast = 0;
            SpawnTimerVerySlow = 0;
            SpawnTimerUltraSlow = 0;
            fScale1 = 0;
            fScale2 = 0;
            SpawnTimerSuperFast = 0;
            SpawnTimerFast = 0;
            SpawnTimerSlow = 0;
            SpawnTimerNormal = 0;
            SpawnTimerVerySlow = 0;
            SpawnTimerUltraSlow = 0;
        }
        public Rectangle CollisionBox()
        {
            // Spans one frame width centred on X, from y 0 down to Y, so the box height equals Y.
            // A 512-wide sheet with 8 frames gives width 64 and left edge X-32. It uses world X
            // without the camera offset, and it needs iFrameCount to be non-zero, which only
            // activation sets.
            return new Rectangle(
                this.X - texture[this.Type].Width / iFrameCount / 2, //center origin
                    0, // top of texture scaled correctly
                    texture[this.Type].Width / iFrameCount, // width
                    this.Y); // bottom        
        }
        public void Activate(int iX, int iY, int Type)
        {
            IsSpawningSuperFast = false;
            IsSpawningFast = false;
            IsSpawningNormal = false;
            IsSpawningSlow = false;
            IsSpawningVerySlow = false;
            IsSpawningUltraSlow = false;
            IsFromNat = false;
            // Zeroing every timer means the first spawn signal of each rate arrives a full
            // interval after activation.
            SpawnTimerSlow = 0;
            SpawnTimerNormal = 0;
            SpawnTimerSuperFast = 0;
            SpawnTimerFast = 0;
            SpawnTimerVerySlow = 0;
            SpawnTimerUltraSlow = 0;
            isActive = true;
            X = iX;
            Y = iY;
            this.Type = Type;
            fScale1 = 0;
            fScale2 = 0;
            // With a 0.025 s delay the frame steps on the first update whose accumulated time
            // exceeds it. At 60 updates per second that takes two updates, so each frame shows for
            // about 0.033 s.
            iFrameCount = 8; //animation frame count
            fAnimationTimerDelay = 0.025f;
        }
        public void ActivateByNat(int iX, int iY, int Type)
        {
            IsSpawningSuperFast = false;
            IsSpawningFast = false;
            IsSpawningNormal = false;
            IsSpawningSlow = false;
            IsSpawningVerySlow = false;
            IsSpawningUltraSlow = false;
            // Identical to Activate except for this flag, which tells callers which kind of
            // activation placed the zone.
            IsFromNat = true;
            SpawnTimerSlow = 0;
            SpawnTimerNormal = 0;
            SpawnTimerSuperFast = 0;
            SpawnTimerFast = 0;
            SpawnTimerVerySlow = 0;
            SpawnTimerUltraSlow = 0;
            isActive = true;
            X = iX;
            Y = iY;
            this.Type = Type;
            fScale1 = 0;
            fScale2 = 0;
            iFrameCount = 8; //animation frame count 8
            fAnimationTimerDelay = 0.025f;
        }
        public Rectangle GetSourceRect(int Type)
        {
            // The frame height is Y, not the texture height. The drawn beam therefore takes its
            // top Y pixels from the sheet, matching the collision box. The Type parameter shadows
            // the field, and both draw methods pass the field.
            return new Rectangle(texture[Type].Width / iFrameCount * this.iCurrentFrame,
                0,
                texture[Type].Width / iFrameCount,
                this.Y);
        }


        public void Update(GameTime gameTime, int ActivePlayers, bool ExtremeDifficulty)
        {

            // Because the flags are cleared at the start of every call, a caller must read them
            // after this Update and before the next one, or the signal is lost.
            IsSpawningSuperFast = false;
            IsSpawningFast = false;
            IsSpawningNormal = false;
            IsSpawningSlow = false;
            IsSpawningVerySlow = false;
            IsSpawningUltraSlow = false;

            elapsed = (float)gameTime.ElapsedGameTime.TotalSeconds;
            fAnimationTimer += elapsed;

            SpawnTimerSlow += elapsed;
            SpawnTimerNormal += elapsed;
            SpawnTimerSuperFast += elapsed;
            SpawnTimerFast += elapsed;
            SpawnTimerVerySlow += elapsed;
            SpawnTimerUltraSlow += elapsed;


            // Steps and wraps frames the same way BackgroundAnimation does. With 8 frames it shows
            // 0 to 7 and then 0 again.
            if (fAnimationTimer > fAnimationTimerDelay)
            {
                if (iCurrentFrame < iFrameCount)
                {
                    iCurrentFrame++;
                }

                if (iCurrentFrame == iFrameCount)
                {
                    iCurrentFrame = 0;
                }
                fAnimationTimer = 0;
            }

            // Thresholds are in seconds. For the same player count, ExtremeDifficulty uses shorter
            // intervals than normal play. For the same difficulty, more than one active player
            // uses shorter intervals than one.
            if (ExtremeDifficulty == false)
            {

                // An ActivePlayers value of 0 or 1 both take the single-player intervals.
                if (ActivePlayers <= 1)
                {
                    // Each timer is reset to 0 rather than reduced by its threshold, so overshoot
                    // is lost. At 30 updates per second, the 0.35 s timer passes on the 11th
                    // update, at about 0.367 s, and the extra 0.017 s is dropped.
                    if (SpawnTimerSuperFast >= 0.35f)
                    {
                        IsSpawningSuperFast = true;
                        SpawnTimerSuperFast = 0;
                    }
                    if (SpawnTimerFast >= 0.6f)
                    {
                        IsSpawningFast = true;
                        SpawnTimerFast = 0;
                    }
                    if (SpawnTimerNormal >= 1f)
                    {
                        IsSpawningNormal = true;
                        SpawnTimerNormal = 0;
                    }
                    if (SpawnTimerSlow >= 2.1f)
                    {
                        IsSpawningSlow = true;
                        SpawnTimerSlow = 0;
                    }
                    if (SpawnTimerVerySlow >= 4.25f)
                    {
                        IsSpawningVerySlow = true;
                        SpawnTimerVerySlow = 0;
                    }
                    // The ultra-slow signal fires every 20 s here, against 10 s with more players.
                    if (SpawnTimerUltraSlow >= 20f)
                    {
                        IsSpawningUltraSlow = true;
                        SpawnTimerUltraSlow = 0;
                    }
                }
                else
                {
                    if (SpawnTimerSuperFast >= 0.22f)
                    {
                        IsSpawningSuperFast = true;
                        SpawnTimerSuperFast = 0;
                    }
                    if (SpawnTimerFast >= 0.35f)
                    {
                        IsSpawningFast = true;
                        SpawnTimerFast = 0;
                    }
                    if (SpawnTimerNormal >= 0.65f)
                    {
                        IsSpawningNormal = true;
                        SpawnTimerNormal = 0;
                    }
                    if (SpawnTimerSlow >= 1.5f)
                    {
                        IsSpawningSlow = true;
                        SpawnTimerSlow = 0;
                    }
                    if (SpawnTimerVerySlow >= 3.2f)
                    {
                        IsSpawningVerySlow = true;
                        SpawnTimerVerySlow = 0;
                    }
                    if (SpawnTimerUltraSlow >= 10f)
                    {
                        IsSpawningUltraSlow = true;
                        SpawnTimerUltraSlow = 0;
                    }
                }
            }
            else
            {
                // Extreme single-player intervals: 0.25, 0.5, 0.8, 1.8, 3.8 and 10 seconds from
                // the fastest rate to the slowest.
                if (ActivePlayers <= 1)
                {
                    if (SpawnTimerSuperFast >= 0.25f)
                    {
                        IsSpawningSuperFast = true;
                        SpawnTimerSuperFast = 0;
                    }
                    if (SpawnTimerFast >= 0.5f)
                    {
                        IsSpawningFast = true;
                        SpawnTimerFast = 0;
                    }
                    if (SpawnTimerNormal >= 0.8f)
                    {
                        IsSpawningNormal = true;
                        SpawnTimerNormal = 0;
                    }
                    if (SpawnTimerSlow >= 1.8f)
                    {
                        IsSpawningSlow = true;
                        SpawnTimerSlow = 0;
                    }
                    if (SpawnTimerVerySlow >= 3.8f)
                    {
                        IsSpawningVerySlow = true;
                        SpawnTimerVerySlow = 0;
                    }
                    if (SpawnTimerUltraSlow >= 10f)
                    {
                        IsSpawningUltraSlow = true;
                        SpawnTimerUltraSlow = 0;
                    }
                }
                else
                {
                    // The shortest intervals of all four cases, from 0.2 s up to 7.5 s.
                    if (SpawnTimerSuperFast >= 0.2f)
                    {
                        IsSpawningSuperFast = true;
                        SpawnTimerSuperFast = 0;
                    }
                    if (SpawnTimerFast >= 0.3f)
                    {
                        IsSpawningFast = true;
                        SpawnTimerFast = 0;
                    }
                    if (SpawnTimerNormal >= 0.5f)
                    {
                        IsSpawningNormal = true;
                        SpawnTimerNormal = 0;
                    }
                    if (SpawnTimerSlow >= 1.25f)
                    {
                        IsSpawningSlow = true;
                        SpawnTimerSlow = 0;
                    }
                    if (SpawnTimerVerySlow >= 3f)
                    {
                        IsSpawningVerySlow = true;
                        SpawnTimerVerySlow = 0;
                    }
                    if (SpawnTimerUltraSlow >= 7.5f)
                    {
                        IsSpawningUltraSlow = true;
                        SpawnTimerUltraSlow = 0;
                    }
                }
            }
        }
        
        public void Draw(SpriteBatch spriteBatch, int CameraPositionX)
        {
            if (isActive == true)
            {
                // No origin is given, so the position is the left edge. It sits half a frame left
                // of X, shifted by the camera, with the top at screen y 0, and the frame is drawn
                // down to Y.
                spriteBatch.Draw(texture[Type], new Vector2(X + CameraPositionX - texture[Type].Width / iFrameCount / 2, 0), GetSourceRect(Type), Color.White);
            }
        }

        public void DrawSemiAlpha(SpriteBatch spriteBatch, int CameraPositionX)
        {
            if (isActive == true)
            {
                // Same placement as Draw, with every tint channel at 120 of 255. The beam is
                // therefore drawn dimmed and partly see-through, depending on the blend state the
                // caller set.
                spriteBatch.Draw(texture[Type], new Vector2(X + CameraPositionX - texture[Type].Width / iFrameCount / 2, 0), GetSourceRect(Type), new Color(120, 120, 120, 120));
            }
        }
    }
}
