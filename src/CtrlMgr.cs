/*
 * Holds one snapshot per frame of up to four gamepads, the keyboard and the mouse, and answers
 * game-side queries against those snapshots. Update must run once per frame before any query,
 * because every IsX method reads only the cached states and never polls the devices itself.
 * Gamepad queries take a slot index, where slots 1 to 4 match PlayerIndex One to Four and slot 0
 * is never filled here. Mouse direction queries depend on MouseMode. In Human mode the cursor is
 * compared with the player's position, and in Zombie mode with the previous cursor X. In any other
 * mode the vertical queries fall through to the scroll wheel.
 */
using System;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.GamerServices;

namespace JimmyVsZombies
{
    public class CtrlMgr
    {
        // Combinaison des deux manières de la jouer
        public int ConfigurationType = 1;

        // Flag pour savoir si c'est des flèches // souris
        public int UIShowType = 1;

        // Détection des manettes à l'init du jeu
        public bool[] IsConnected = new bool[5];

        // Lien entre la manette i et le personnage j
        public bool[] IsLinked = new bool[9];

        // Type de manette
        public bool[] IsXbox360Controller = new bool[5];

        // Etat des manettes
        public GamePadState[] gamePad = new GamePadState[5];
        /// <summary>
        /// Keyboard snapshot, taken in the constructor and refreshed by Update.
        /// </summary>
        public KeyboardState keystate;
        public MouseState mouseState;

        // Coefficient d'amplification pour la souris
        public int MouseCoeff = 1;

        // Choix alterné par la molette
        public int WheelChoice = 1;

        // Gestion du menu
        public static int Menu = 0; // Qui dans les menus
        public static int Human = 1; // Humain est humain
        public static int Zombie = 2; // Zombie est zombi
        /// <summary>
        /// Starts at 0, which equals Menu. Until it is set, the horizontal mouse queries return
        /// false and the vertical ones report scroll wheel movement.
        /// </summary>
        public int MouseMode; // Humain ou Zombie
        /// <summary>
        /// In Zombie mode this is the reference point for relative movement. In Human mode each
        /// horizontal query just overwrites it with the scaled cursor X.
        /// </summary>
        public int MouseLastX; // Coordonnée X precedente
        public int MouseLastY; // Coordonnée Y precedente
        /// <summary>
        /// Wheel value at the last reported wheel step, starting at 0. IsMouseWheelUp and
        /// IsMouseWheelDown update it only when they report a change.
        /// </summary>
        public int LastWheelValue;
        /// <summary>
        /// Player position in the same scaled space as the cursor. It is not set in this class, and
        /// Human-mode queries measure the cursor against it.
        /// </summary>
        public int MousePlayerCoordX;
        public int MousePlayerCoordY;


        // Gestion of the mouse when Human or Zombie
        public bool IsMouseGoingLeft()
        {
            // Human mode uses a 16-unit dead zone around the player. With MousePlayerCoordX 200
            // and MouseCoeff 1, a cursor at 183 reports left, while any cursor from 184 to 216
            // reports neither left nor right.
            if (MouseMode == Human)
            {
                // MouseLastX is overwritten on every call in this mode.
                MouseLastX = mouseState.X * MouseCoeff;
                if (mouseState.X * MouseCoeff < MousePlayerCoordX - 16)
                {
                    return true;
                }

                return false;
            }
            else if (MouseMode == Zombie)
            {
                // Also true while the raw cursor X is at or left of 0. MouseLastX moves only with
                // a reported move, so the other direction still compares with it.
                if ((mouseState.X * MouseCoeff < MouseLastX) || mouseState.X <= 0)
                {
                    MouseLastX = mouseState.X * MouseCoeff;
                    return true;
                }
                return false;
            }
            return false;
        }

        public bool IsMouseGoingRight()
        {
            if(MouseMode == Human)
            { 
                MouseLastX = mouseState.X * MouseCoeff;
                if (mouseState.X * MouseCoeff > MousePlayerCoordX + 16)
                {
                    return true;
                }

                return false;
            }
            else if (MouseMode == Zombie)
            {
                // Mirrors the Zombie branch of IsMouseGoingLeft. The edge test compares the raw X
                // with the fixed GraphicsDeviceManager.DefaultBackBufferWidth constant, so the
                // result stays true while the cursor sits at or past that value.
                if ((mouseState.X * MouseCoeff > MouseLastX) || mouseState.X >= GraphicsDeviceManager.DefaultBackBufferWidth)
                {
                    MouseLastX = mouseState.X * MouseCoeff;
                    return true;
                }

                return false;
            }
            return false;
        }

        /// <summary>
        /// In any mode other than Human or Zombie, Menu for example, this reports wheel-up movement
        /// instead, and so it also flips WheelChoice.
        /// </summary>
        public bool IsMouseGoingUp()
        {
            if (MouseMode == Human)
            {
                MouseLastY = mouseState.Y * MouseCoeff;
                // The vertical dead zone is 48 units, three times the horizontal one. Screen Y
                // grows downward, so with MousePlayerCoordY 300 any cursor Y below 252 reports up.
                if (mouseState.Y * MouseCoeff < MousePlayerCoordY - 48)
                {
                    return true;
                }

                return false;
            }
            else if (MouseMode == Zombie)
            {
                // Zombie mode ignores vertical mouse movement but still keeps MouseLastY current.
                MouseLastY = mouseState.Y * MouseCoeff;
                // Y restricted
                return false;
            }
            else
                return this.IsMouseWheelUp();
        }

        public bool IsMouseGoingDown()
        {
            if (MouseMode == Human)
            {
                MouseLastY = mouseState.Y * MouseCoeff;
                if (mouseState.Y * MouseCoeff > MousePlayerCoordY + 48)
                {
                    return true;
                }

                return false;
            }
            else if (MouseMode == Zombie)
            {
                MouseLastY = mouseState.Y * MouseCoeff;
                // Y restricted
                return false;
            }
            else
                return this.IsMouseWheelDown();
        }

        /// <summary>
        /// Reports the held state, not a new click, so it stays true on every frame the button is
        /// down.
        /// </summary>
        public bool IsMouseLeftButtonPressed()
        {
            if (mouseState.LeftButton == ButtonState.Pressed)
            {
                return true;
            }

            return false;
        }

        public bool IsMouseRightButtonPressed()
        {
            if (mouseState.RightButton == ButtonState.Pressed)
            {
                return true;
            }

            return false;
        }

        public bool IsMouseMiddleButtonPressed()
        {
            if (mouseState.MiddleButton == ButtonState.Pressed)
            {
                return true;
            }

            return false;
        }

        public bool IsMouseWheelDown()
        {
            // Fires once per change, because LastWheelValue moves to the new value and the next
            // call with the same state returns false. Example: LastWheelValue 120 and
            // ScrollWheelValue 0 give true, store 0 and flip WheelChoice.
            if (mouseState.ScrollWheelValue < LastWheelValue)
            {
                LastWheelValue = mouseState.ScrollWheelValue;

                // IsMouseWheelUp flips WheelChoice in the same way, so it alternates between 1 and
                // 2 on each detected wheel step in either direction. Any value other than 1
                // becomes 1.
                if (WheelChoice == 1)
                {
                    WheelChoice = 2;
                }
                else
                {
                    WheelChoice = 1;
                }

                return true;
            }

            return false;
        }

        public bool IsMouseWheelUp()
        {
            if (mouseState.ScrollWheelValue > LastWheelValue)
            {
                LastWheelValue = mouseState.ScrollWheelValue;

                if (WheelChoice == 1)
                {
                    WheelChoice = 2;
                }
                else
                {
                    WheelChoice = 1;
                }

                return true;
            }

            return false;
        }

        // Keyboard
        public Microsoft.Xna.Framework.Input.Keys MineKey1 = Microsoft.Xna.Framework.Input.Keys.X;
        /// <summary>
        /// Default keyboard keys, one per action, for the first player.
        /// </summary>
        public Microsoft.Xna.Framework.Input.Keys ShotKey1 = Microsoft.Xna.Framework.Input.Keys.S;
        public Microsoft.Xna.Framework.Input.Keys TurretKey1 = Microsoft.Xna.Framework.Input.Keys.D;
        public Microsoft.Xna.Framework.Input.Keys PreviousKey1 = Microsoft.Xna.Framework.Input.Keys.A;
        public Microsoft.Xna.Framework.Input.Keys NextKey1 = Microsoft.Xna.Framework.Input.Keys.Z;

        public void changeKeyBinding(Keys key)
        {
            String debug = Microsoft.Xna.Framework.Input.Keys.A.ToString();
        }


        /// <summary>
        /// Takes a first snapshot of all devices so queries give results before the first Update.
        /// The game argument is not read.
        /// </summary>
        public CtrlMgr(Game game)
        {
            gamePad[1] = GamePad.GetState(PlayerIndex.One);
            gamePad[2] = GamePad.GetState(PlayerIndex.Two);
            gamePad[3] = GamePad.GetState(PlayerIndex.Three);
            gamePad[4] = GamePad.GetState(PlayerIndex.Four);

            // Instantiation

            for (int i = 0; i < 5; i++)
            {
                // Marks all five slots, slot 0 included, as Xbox 360 controllers. Nothing here
                // checks the real device type.
                IsXbox360Controller[i] = true;
            }

            keystate = Keyboard.GetState();
            mouseState = Mouse.GetState();
        }

        /// <summary>
        /// These action methods map pad buttons to game actions: Back, Start, X to shoot, A to
        /// jump, Y for the turret, B for a mine, RB for next and LB for previous. Each indexes
        /// gamePad directly, so i must be 0 to 4, or the call throws IndexOutOfRangeException.
        /// </summary>
        public bool BackButton_IsPressed(int i)
        {
            return ButtonBack_IsPressed(i);
        }

        public bool PauseButton_IsPressed(int i)
        {
            return ButtonStart_IsPressed(i);
        }

        public bool ShotButton_IsPressed(int i)
        {
            return ButtonX_IsPressed(i);
        }

        public bool JumpButton_IsPressed(int i)
        {
            return ButtonA_IsPressed(i);
        }

        public bool TurretButton_IsPressed(int i)
        {
            return ButtonY_IsPressed(i);
        }

        public bool MineButton_IsPressed(int i)
        {
            return ButtonB_IsPressed(i);
        }

        public bool NextButton_IsPressed(int i)
        {
            return ButtonRB_IsPressed(i);
        }

        public bool PreviousButton_IsPressed(int i)
        {
            return ButtonLB_IsPressed(i);
        }

        public bool LeftButton_IsPressed(int i)
        {
            // Reports left when either the digital pad or the left stick past a 0.2 dead zone is
            // pushed left. Example: a stick X of -0.3 reports left, and -0.1 reports nothing.
            if (gamePad[i].DPad.Left == ButtonState.Pressed || gamePad[i].ThumbSticks.Left.X < -0.2)
            {
                return true;
            }

            return false;
        }

        public bool RightButton_IsPressed(int i)
        {
            if (gamePad[i].DPad.Right == ButtonState.Pressed || gamePad[i].ThumbSticks.Left.X > 0.2)
            {
                return true;
            }

            return false;
        }

        public bool UpButton_IsPressed(int i)
        {
            // Stick Y is positive when the stick is pushed up, so up tests Y > 0.2 and down tests
            // Y < -0.2.
            if (gamePad[i].DPad.Up == ButtonState.Pressed || gamePad[i].ThumbSticks.Left.Y > 0.2)
            {
                return true;
            }

            return false;
        }
        
        public bool DownButton_IsPressed(int i)
        {
            if (gamePad[i].DPad.Down == ButtonState.Pressed || gamePad[i].ThumbSticks.Left.Y < -0.2)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// True whenever A is not held, including on every frame for a disconnected pad. It does
        /// not detect a release edge by itself.
        /// </summary>
        public bool OKButton_IsReleased(int i)
        {
            if (gamePad[i].Buttons.A == ButtonState.Released)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Same test as ButtonStart_IsPressed.
        /// </summary>
        public bool StartMenu_IsPressed(int i)
        {
            if (gamePad[i].Buttons.Start == ButtonState.Pressed)
            {
                return true;
            }

            return false;
        }

        // Commun
        public bool OKButton_IsPressed(int i)
        {
            if (gamePad[i].Buttons.A == ButtonState.Pressed)
            {
                return true;
            }

            return false;
        }

        public bool ButtonA_IsPressed(int i)
        {
            if (gamePad[i].Buttons.A == ButtonState.Pressed)
            {
                return true;
            }

            return false;
        }
        
        public bool ButtonB_IsPressed(int i)
        {
            if (gamePad[i].Buttons.B == ButtonState.Pressed)
            {
                return true;
            }

            return false;
        }

        public bool ButtonX_IsPressed(int i)
        {
            if (gamePad[i].Buttons.X == ButtonState.Pressed)
            {
                return true;
            }

            return false;
        }
        
        public bool ButtonY_IsPressed(int i)
        {
            if (gamePad[i].Buttons.Y == ButtonState.Pressed)
            {
                return true;
            }

            return false;
        }

        public bool ButtonStart_IsPressed(int i)
        {
            if (gamePad[i].Buttons.Start == ButtonState.Pressed)
            {
                return true;
            }

            return false;
        }

        public bool ButtonBack_IsPressed(int i)
        {
            if (gamePad[i].Buttons.Back == ButtonState.Pressed)
            {
                return true;
            }

            return false;
        }

        public bool ButtonRB_IsPressed(int i)
        {
            if (gamePad[i].Buttons.RightShoulder == ButtonState.Pressed)
            {
                return true;
            }

            return false;
        }

        public bool ButtonLB_IsPressed(int i)
        {
            if (gamePad[i].Buttons.LeftShoulder == ButtonState.Pressed)
            {
                return true;
            }

            return false;
        }

        // Etat des manettes
        public bool GamePadIsConnected(int i)
        {
            // Reflects the last snapshot, so a pad plugged in mid-game shows as connected only
            // after the next Update. Slot 0 keeps its default state and reads false.
            if (gamePad[i].IsConnected)
            {
                return true;
            }

            return false;
        }

        public void Update()
        {
            // Polls the four pads into slots 1 to 4, keeping each index equal to the player
            // number.
            gamePad[1] = GamePad.GetState(PlayerIndex.One);
            gamePad[2] = GamePad.GetState(PlayerIndex.Two);
            gamePad[3] = GamePad.GetState(PlayerIndex.Three);
            gamePad[4] = GamePad.GetState(PlayerIndex.Four);
            keystate = Keyboard.GetState();
            mouseState = Mouse.GetState();
        }

        public void RefreshControllers()
        {
        }

        public void gamePadButtonPressed(Buttons buttons)
        {
        }
    }
}
