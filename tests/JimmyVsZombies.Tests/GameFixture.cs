using System;
using System.IO;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace JimmyVsZombies.Tests
{
    /// <summary>
    /// One real game for all the tests that need one (MonoGame runs one game at a time), started
    /// as Program does and stepped frame by frame; saves go to a temporary folder. It is left for
    /// the process to end: disposing it from xunit's thread can hang in Mesa.
    /// </summary>
    public class GameFixture
    {
        public JimmyVsZombies Game;
        static MethodInfo update = typeof(Microsoft.Xna.Framework.Game).GetMethod("Update", BindingFlags.NonPublic | BindingFlags.Instance);
        static MethodInfo draw = typeof(Microsoft.Xna.Framework.Game).GetMethod("Draw", BindingFlags.NonPublic | BindingFlags.Instance);
        static TimeSpan frame = TimeSpan.FromTicks(TimeSpan.TicksPerSecond / 60);
        TimeSpan total;

        public GameFixture()
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Path.GetTempPath(), "jvz-" + Guid.NewGuid()));
            GamePad.PressedKeys = new Keys[0];
            Game = new JimmyVsZombies();
            Game.RunOneFrame();
            while (Game.gameManager == null || Game.gameManager.gameUI.UIZeroPlace[2] == 0)
                Frames(1);
        }

        public T Get<T>(string field)
        {
            return (T)typeof(JimmyVsZombies).GetField(field, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(Game);
        }

        /// <summary>
        /// A private field of any of the game's objects.
        /// </summary>
        public T Private<T>(object o, string field)
        {
            return (T)o.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        public GameState GameState { get { return Get<GameState>("gameState"); } }
        public MenuManager MenuManager { get { return Get<MenuManager>("menuManager"); } }
        public SavesAndAchievements Saves { get { return Get<SavesAndAchievements>("savesAndAchievements"); } }
        public GameManager GameManager { get { return Game.gameManager; } }

        /// <summary>
        /// Runs n frames of 1/60 s as the game loop does, drawing every tenth, without waiting
        /// for the clock.
        /// </summary>
        public void Frames(int n)
        {
            for (int i = 1; i <= n; i++)
            {
                total += frame;
                GameTime gameTime = new GameTime(total, frame);
                FrameworkDispatcher.Update();
                update.Invoke(Game, new object[] { gameTime });
                if (i % 10 == 0)
                    draw.Invoke(Game, new object[] { gameTime });
            }
        }

        /// <summary>
        /// From the title, Start chooses the save device and opens the main menu.
        /// </summary>
        public void ToMainMenu()
        {
            GameState.State = GameState.Main_Title;
            Frames(15);
            Press(Keys.Enter);
        }

        /// <summary>
        /// Holds the keys of the keyboard-built pads for a few frames, then lets go.
        /// </summary>
        public void Press(params Keys[] keys)
        {
            GamePad.PressedKeys = keys;
            Frames(4);
            GamePad.PressedKeys = new Keys[0];
            Frames(16);
        }
    }

    [CollectionDefinition("Game")]
    public class GameCollection : ICollectionFixture<GameFixture>
    {
    }
}
