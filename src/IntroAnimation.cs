using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace JimmyVsZombies
{
    /// <summary>
    /// Studio logo shown once the game is loaded: it fades in, stays, fades out, and then the
    /// title screen opens. A, B or Start on any pad skips it when let go, so the title does not
    /// take the same Start press.
    /// </summary>
    public class IntroAnimation
    {
        public Texture2D t2dLogo;
        public float Timer = 0;
        public float FadeTime = 1.0f;
        public float ShowTime = 1.5f;
        public bool SkipHeld = false;

        public IntroAnimation(JimmyVsZombies game)
        {
            // Loaded here, while the pak file is still open.
            ContentManager Content = game.Content;
            t2dLogo = Content.Load<Texture2D>(@"Textures\Intro\StudioLogo");
        }

        /// <summary>
        /// Called every frame; acts only while the state is Intro.
        /// </summary>
        public void Update(JimmyVsZombies game, GameTime gameTime, SavesAndAchievements savesAndAchievements, CtrlMgr ctrlMgr, GameState gameState, SoundManager soundManager)
        {
            if (gameState.State == gameState.Intro)
            {
                Timer += (float)gameTime.ElapsedGameTime.TotalSeconds;

                bool pressed = false;
                for (int i = 1; i < 5; i++)
                {
                    if (ctrlMgr.OKButton_IsPressed(i) || ctrlMgr.MineButton_IsPressed(i) || ctrlMgr.StartMenu_IsPressed(i))
                    {
                        pressed = true;
                    }
                }
                bool skip = SkipHeld && !pressed;
                SkipHeld = pressed;

                if (skip || Timer >= FadeTime * 2 + ShowTime)
                {
                    gameState.State = gameState.Main_Title;
                    // The same jingle plays when Back leads from the main menu to the title.
                    soundManager.playSoundEffectInstance(soundManager.ShortOpening);
                }
            }
        }

        public void Draw(SpriteBatch spriteBatch, GameState gameState, Rectangle screen)
        {
            // 0 to 1 over the first FadeTime, 1 to 0 over the last one.
            float alpha = MathHelper.Clamp(Math.Min(Timer, FadeTime * 2 + ShowTime - Timer) / FadeTime, 0, 1);
            spriteBatch.Draw(t2dLogo, screen, Color.White * alpha);
        }
    }
}
