#region Using Statements
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
#endregion

namespace JimmyVsZombies
{
    class UserUtilities
    {
        /// <summary>
        /// Calculate a new direction to face ("head" towards) to look at an entity, expressed as an angle in radians.
        /// It starts from currentAngle and then tries to get no closer to faceThis than turnSpeed radians.
        /// To simplify a sprite class's implementation, this method handles wrapping the final result to -pi..pi.
        /// </summary>
        /// <param name="position">Translation of your entity as a Vector2.</param>
        /// <param name="faceThis">Traslation of the entity you're trying to face as a Vector2.</param>
        /// <param name="currentAngle">Your sprite's current angle in radians.</param>
        /// <param name="turnSpeed">Angle in radians that you are allowed to turn during this step.</param>
        /// <returns>The new angle to face in radians, wrapped to the range -pi..pi.</returns>
        public static float TurnToFace(Vector2 position, Vector2 faceThis, float currentAngle, float turnSpeed)
        {
            // consider this diagram:
            //         B 
            //        /|
            //    c  / |
            //      /  | a
            //     / h |
            //    A--â€“--C
            //       b
            // we need to find h
            // first get the other two sides of the triangle:
            float dX = faceThis.X - position.X;
            float dY = faceThis.Y - position.Y;

            // Atan2 takes Y first; with screen Y pointing down, a positive angle turns clockwise
            // on screen, and 0 faces along +X.
            float angleToTarget = (float)Math.Atan2(dY, dX);

            // but we don't want to turn too far, so we clamp it
            float turnAngle = WrapAngle(angleToTarget - currentAngle);
            // Wrapping before the clamp makes the turn take the short way round: going from 3.0 to
            // -3.0 is a step of about +0.28, not -6.0.
            turnAngle = MathHelper.Clamp(turnAngle, -turnSpeed, turnSpeed);

            // and return our newly calculated facing
            return WrapAngle(currentAngle + turnAngle);
        }
        /// <summary>
        /// Wraps the given angle to the range -PI to PI by adding or subtracting
        /// full circle rotations until it's in the proper range.
        /// </summary>
        /// <param name="radians">The angle to wrap, in radians.</param>
        /// <returns>The input angle wrapped to the range -PI to PI.</returns>
        public static float WrapAngle(float radians)
        {
            // Loops rather than a modulo, so a value far outside the range costs one pass per full
            // turn; a NaN input leaves both loops at once and comes back as NaN.
            while (radians < -MathHelper.Pi)
            {
                radians += MathHelper.TwoPi;
            }
            while (radians > MathHelper.Pi)
            {
                radians -= MathHelper.TwoPi;
            }
            return radians;
        }
        /// <summary>
        /// Unit vector for an angle measured from +X, the same convention TurnToFace returns.
        /// </summary>
        public static Vector2 AngleToVec2(float angle)
        {
            Vector2 direction;
            direction = Vector2.Zero; 
            direction.X = (float)Math.Cos(angle);
            direction.Y = (float)Math.Sin(angle);
            return direction;
        }

        /// <summary>
        /// Not the inverse of AngleToVec2: the arguments are swapped and Y negated, so 0 means
        /// facing up (-Y) and angles grow clockwise. An angle of 0 from AngleToVec2 gives (1,0),
        /// which comes back here as pi/2.
        /// </summary>
        public static float Vec2ToAngle(Vector2 direction)
        {
            return (float)Math.Atan2(direction.X, -direction.Y);
        }
        /// <summary>
        /// Rotate a point/vector around an origin by a number of radians.
        /// </summary>
        public static Vector2 RotateAboutOrigin(Vector2 point, Vector2 origin, float rotation)
        {
            return Vector2.Transform(point - origin, Matrix.CreateRotationZ(rotation)) + origin;
        }
        /// <summary>
        /// smoothstep to factor value saturate
        /// </summary>
        public static float SmoothStep(float fromValue, float toValue, float stepValue)
        {
            // The step is clamped to 0..1 before easing, so values outside it hold at the end
            // values instead of overshooting.
            return MathHelper.SmoothStep(fromValue, toValue, Math.Min(Math.Max(stepValue,0.0f), 1.0f));
        }

        public static Vector2 SmoothStep(Vector2 fromValue, Vector2 toValue, float stepValue)
        {
            return Vector2.SmoothStep(fromValue, toValue, Math.Min(Math.Max(stepValue, 0.0f), 1.0f));
        }

        /// <summary>
        /// Unclamped: a lerpValue of 2 with 0 and 10 gives 20.
        /// </summary>
        public static float Lerp(float valueA, float valueB, float lerpValue)
        {
            return (valueA * (1.0f - lerpValue)) + (valueB * lerpValue);
        }
        /// <summary>
        /// Simple Intersect method using Bounding Boxes
        /// </summary>
        public static bool Intersects(Rectangle rectA, Rectangle rectB)
        {
            // Strict comparisons, so rectangles that only share an edge do not count as touching.
            return (rectA.Right > rectB.Left && rectA.Left < rectB.Right &&
                rectA.Bottom > rectB.Top && rectA.Top < rectB.Bottom);
        }
        /// <summary>
        /// Pixel Perfect Collision Detection for two textures
        /// </summary>
        public static bool IntersectPixels(Rectangle rectangleA, Color[] dataA, Rectangle rectangleB, Color[] dataB)
        {
            // Find the bounds of the rectangle intersection
            int top = Math.Max(rectangleA.Top, rectangleB.Top);
            // If the rectangles do not overlap, bottom <= top or right <= left and the loops never
            // run, so the result is false.
            int bottom = Math.Min(rectangleA.Bottom, rectangleB.Bottom);
            int left = Math.Max(rectangleA.Left, rectangleB.Left);
            int right = Math.Min(rectangleA.Right, rectangleB.Right);
            // Check every point within the intersection bounds
            for (int y = top; y < bottom; y++)
            {
                for (int x = left; x < right; x++)
                {
                    // Get the color of both pixels at this point
                    Color colorA = dataA[(x - rectangleA.Left) + (y - rectangleA.Top) * rectangleA.Width];
                    Color colorB = dataB[(x - rectangleB.Left) + (y - rectangleB.Top) * rectangleB.Width];
                    // If both pixels are not completely transparent,
                    if (colorA.A != 0 && colorB.A != 0)
                    {
                         // then an intersection has been found
                        return true;
                    }
                }
            }
            // No intersection found
            return false;
        }
        // Screen Management Util
        public static void SetScreen(GraphicsDeviceManager graphics, int GameWidth, int GameHeight, bool IsFullScreen)
        {
            graphics.IsFullScreen = IsFullScreen;
            graphics.PreferredBackBufferWidth = GameWidth;
            graphics.PreferredBackBufferHeight = GameHeight;
            graphics.ApplyChanges();
        }
        /// <summary>
        /// Toggles from the state passed in, not from graphics.IsFullScreen, so a stale caller flag
        /// sets the same mode again; the returned value is the new state.
        /// </summary>
        public static bool ChangeScreen(GraphicsDeviceManager graphics, bool IsFullScreen)
        {
            graphics.IsFullScreen = !IsFullScreen;
            graphics.ApplyChanges();
            return graphics.IsFullScreen;
        }
        /// <summary>
        /// Only sets the flag; nothing takes effect until something later calls ApplyChanges.
        /// </summary>
        public static void ChangeVsync(GraphicsDeviceManager graphics)
        {
            if (graphics.SynchronizeWithVerticalRetrace)
            {
                graphics.SynchronizeWithVerticalRetrace = false;
            }
            else
            {
                graphics.SynchronizeWithVerticalRetrace = true;
            }
        }
        public static void SizeScreenToDefault(GraphicsDeviceManager graphics)
        {
            graphics.PreferredBackBufferWidth = GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width;
            graphics.PreferredBackBufferHeight = GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height;
            graphics.ApplyChanges();
        }
        public static void SizeScreenResolution(GraphicsDeviceManager graphics, int iWidth, int iHeight)
        {
            graphics.PreferredBackBufferWidth = iWidth;
            graphics.PreferredBackBufferHeight = iHeight;
            graphics.ApplyChanges();
        }
    }
}
