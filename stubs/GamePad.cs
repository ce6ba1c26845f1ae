// Stand-in for the gamepad: the game reads only pads (CtrlMgr's GamePad.GetState lines resolve to
// this class, being in the game's own namespace). A connected pad is handed on to MonoGame's
// GamePad; pads One and Two, when not connected, are built from the keyboard. Three and Four are
// handed on unchanged.
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace JimmyVsZombies
{
    public static class GamePad
    {
        /// <summary>
        /// For tests: when not null, these keys stand for the keyboard's pressed keys.
        /// </summary>
        public static Keys[] PressedKeys;

        // Keyboard layout of pads One and Two, in the order of PadButtons.
        private static readonly Keys[] KeysOne = { Keys.Up, Keys.Down, Keys.Left, Keys.Right, Keys.Space, Keys.S, Keys.D, Keys.X, Keys.A, Keys.Z, Keys.Enter, Keys.Escape };
        private static readonly Keys[] KeysTwo = { Keys.NumPad8, Keys.NumPad2, Keys.NumPad4, Keys.NumPad6, Keys.NumPad0, Keys.NumPad1, Keys.NumPad3, Keys.NumPad5, Keys.NumPad7, Keys.NumPad9, Keys.Add, Keys.Subtract };
        private static readonly Buttons[] PadButtons = { Buttons.DPadUp, Buttons.DPadDown, Buttons.DPadLeft, Buttons.DPadRight, Buttons.A, Buttons.X, Buttons.Y, Buttons.B, Buttons.LeftShoulder, Buttons.RightShoulder, Buttons.Start, Buttons.Back };

        public static GamePadState GetState(PlayerIndex playerIndex)
        {
            GamePadState state = Microsoft.Xna.Framework.Input.GamePad.GetState(playerIndex);

            if (state.IsConnected || playerIndex == PlayerIndex.Three || playerIndex == PlayerIndex.Four)
                return state;

            return FromKeyboard(playerIndex == PlayerIndex.One ? KeysOne : KeysTwo);
        }

        /// <summary>
        /// The built pad reports itself connected (GamePadState's constructor does so), so a solo
        /// game played on the keyboard is not paused as "pad disconnected".
        /// </summary>
        private static GamePadState FromKeyboard(Keys[] keys)
        {
            KeyboardState keyboard = PressedKeys != null ? new KeyboardState(PressedKeys) : Keyboard.GetState();
            Buttons buttons = 0;

            for (int i = 0; i < keys.Length; i++)
            {
                if (keyboard.IsKeyDown(keys[i]))
                    buttons |= PadButtons[i];
            }

            return new GamePadState(Vector2.Zero, Vector2.Zero, 0f, 0f, buttons);
        }
    }
}
