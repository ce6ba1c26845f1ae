/*
 * Holds the current screen and menu selection as integer codes, plus the display settings, and
 * pushes those settings to the XNA GraphicsDeviceManager. The numbered fields give each screen its
 * code, for comparison against State. Every method that changes a graphics setting writes the
 * manager's properties and then calls ApplyChanges, because the manager only acts on them at that
 * call. SwitchBlur is the exception: it changes a flag on the save object instead.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Media;
using System.IO.IsolatedStorage;


namespace JimmyVsZombies
{
    public class GameState
    {
        //These are the screens the game can have 
        public int Intro;
        /// <summary>
        /// State holds one of the screen codes below, for example 12 while In_Game. Choice starts
        /// at 1.
        /// </summary>
        public int State;
        public int Choice = 1;

        //tracks whether game is running fullscreen or windowed. 
        public bool IsFullScreen = true;
        public bool vSync = true;
        public bool IsNetBook = false;
        
        public int Width;
        public int Height;
        /// <summary>
        /// These are instance fields rather than constants, so they are read through a GameState
        /// object. Their values run from 1 to 30 with no repeats.
        /// </summary>
        public int Main_Title = 1;
        public int Main_Menu = 2;
        public int Arcade_Game_Menu = 3;
        public int Versus_Game_Menu = 4;
        public int Highscores = 5;
        public int Awards = 6;
        public int Options = 7;
        public int Screen_Resolutions = 8;
        public int Pause = 9;
        public int Game_Over = 10;
        public int End_Game = 11;
        public int In_Game = 12;
        public int Shop = 13;
        public int Story_Intro = 14;
        public int Buy_Screen = 15;
        public int Unlogged = 16;
        public int Disconnected = 17;
        public int Controller = 18;
        public int End_Game_Versus = 19;
        public int Play_Menu = 20;
        public int Other_Games = 21;
        public int Credits = 22;
        public int Bonus_Mission_Menu = 23;
        public int End_Game_Bonus_Mission = 24;
        public int KeyboardBinding = 25;
        public int Warehouse_Menu = 26;
        public int Granny_Unleashed_Menu = 27;
        public int Level_Builder_Menu = 28;
        public int Granny_Story_Intro = 29;
        public int RushHighscores = 30;
        //Applies the saved resolution and the current fullscreen setting.
        public void SetScreen(GraphicsDeviceManager graphics, SavesAndAchievements savesAndAchievements)
        {
            graphics.IsFullScreen = IsFullScreen;
            // The saved size is copied into Width and Height so that other code reads the
            // resolution now in use.
            Width = savesAndAchievements.GameWidth;
            Height = savesAndAchievements.GameHeight;
            graphics.PreferredBackBufferWidth = Width; 
            graphics.PreferredBackBufferHeight = Height;
            graphics.ApplyChanges();
        }
        //Does most of the work that is necessary for the status of the game and sets it to either full screen or windowed screen.
        public void ChangeScreen(GraphicsDeviceManager graphics)
        {
            // The stored flag is toggled first, then written to the manager, so the field and the
            // device agree after the call.
            if (IsFullScreen == true)
            {
                IsFullScreen = false;
            }
            else
            {
                IsFullScreen = true;
            }
            graphics.IsFullScreen = IsFullScreen;              
            graphics.ApplyChanges();
        }
       
        public void SwitchBlur(SavesAndAchievements s)
        {           
            // The blur setting lives on the SavesAndAchievements object, not on GameState; this
            // method only inverts it.
            s.Blur = !s.Blur;            
        }

        public void ChangeVsync(GraphicsDeviceManager graphics)
        {
            // vSync starts true, so the first call turns vertical sync off. Each later call flips
            // it again.
            if (vSync == true)
            {
                vSync = false;
            }
            else
            {
                vSync = true;
            }
            graphics.SynchronizeWithVerticalRetrace = vSync;          
            graphics.ApplyChanges();
        }

        public void SizeScreenToDefault(GraphicsDeviceManager graphics)
        {           
            // Uses the size of the desktop's current display mode. Width and Height are not
            // touched here, so they keep their earlier values until SetScreen or
            // SizeScreenResolution runs.
            graphics.PreferredBackBufferWidth = GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width;
            graphics.PreferredBackBufferHeight = GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height;
            graphics.ApplyChanges();
        }
        //sizes the screen according to the parameters.
        public void SizeScreenResolution(GraphicsDeviceManager graphics, int iWidth, int iHeight)
        {
            // The size is stored in Width and Height as well as in the manager, so both report the
            // same resolution.
            Width = iWidth;
            Height = iHeight;
            graphics.PreferredBackBufferWidth = iWidth;
            graphics.PreferredBackBufferHeight = iHeight;
            graphics.ApplyChanges();
        }
    }
}
