/*
 * Runs the menu side of the game for one frame. It pages through the timed story intros, fades the
 * overlay and the menu background, and, whenever play is not running, polls each controller index
 * for navigation, confirm and back presses. The current screen is held in gameState.State and the
 * highlighted entry in gameState.Choice. Both are rewritten here, and SetNewMenuScreen is called
 * after nearly every change so the screen contents are rebuilt from the new values. Two timers per
 * controller throttle input, while shared fields such as LastState, iPage, MissionChoice and
 * StoryIntroState carry context between screens and frames.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;

namespace JimmyVsZombies
{
    /// <summary>
    /// Responsable for the menu control (with all the menu pages).
    /// </summary>
    public partial class MenuManager
    {
        /// <summary>
        /// Method dealing with the menu control.
        /// </summary>
        public void Update(
            Game game,
            GameTime gameTime,
            SoundManager soundManager,
            SavesAndAchievements savesAndAchievements,
            GameState gameState,
            GameManager gameManager,
            FlashEffect FlashBackgroundFX,
            GraphicsDeviceManager graphics
            )
        {
            // Elapsed frame time in seconds. IntroTimer and both input timers add this value, so
            // their thresholds (5 for intro pages, fBoardUpdateInterval, fBoardUpdateIntervalBar,
            // and the 2 used on End_Game) are measured in seconds, not frames.
            float t = (float)gameTime.ElapsedGameTime.TotalSeconds;

            // The arcade story intro advances one page on its own every 5 seconds. Entering it
            // from Play_Menu sets StoryIntroState to 1, so seven automatic steps are needed to
            // reach 8, about 35 seconds. Confirm presses further down skip ahead by bumping the
            // same counter and zeroing IntroTimer, which shortens that total.
            if (gameState.State == gameState.Story_Intro)
            {
                IntroTimer += t;
                // IntroTimer is set back to zero rather than reduced by 5. Whatever part of the
                // crossing frame lies past the threshold is therefore dropped, and each page lasts
                // at least a full 5 seconds.
                if (IntroTimer >= 5.0f) { IntroTimer = 0.0f; StoryIntroState++; }
                // Once the counter passes the last page, the game leaves the intro for the arcade
                // player-selection menu with an explosion sound. StoryIntroState is not reset
                // here; it is set back to 1 wherever an intro is entered or skipped with back.
                if (StoryIntroState >= 8)
                {
                    gameState.State = gameState.Arcade_Game_Menu;
                    soundManager.PlaySound(soundManager.ExplosionSound);
                    // Rebuilds the screen at once, so the menu contents match the new state before
                    // the controller loop below reads or changes them in this same call.
                    SetNewMenuScreen(game, gameTime, soundManager, savesAndAchievements, gameState, gameManager, FlashBackgroundFX, graphics);
                }
            }
            else if (gameState.State == gameState.Granny_Story_Intro)
            {
                // Same 5-second paging as the arcade intro, but with a lower limit. Starting at 1,
                // three steps reach 4, about 15 seconds without any confirm presses.
                IntroTimer += t;
                if (IntroTimer >= 5.0f) { IntroTimer = 0.0f; StoryIntroState++; }
                if (StoryIntroState >= 4)
                {
                    // Hands over to the Granny player-selection menu, mirroring how the arcade
                    // intro exits to its own menu.
                    gameState.State = gameState.Granny_Unleashed_Menu;
                    soundManager.PlaySound(soundManager.ExplosionSound);
                    SetNewMenuScreen(game, gameTime, soundManager, savesAndAchievements, gameState, gameManager, FlashBackgroundFX, graphics);
                }
            }

            // Overlay fading works in three groups. Game_Over, Pause and End_Game fade in
            // GameOverAndPauseAplha and hide the zombie menu background. Other non-play screens
            // fade that background in. Play and the two intros listed clear both values.
            if (gameState.State == gameState.Game_Over || gameState.State == gameState.Pause || gameState.State == gameState.End_Game)
            {
                if (gameState.State == gameState.Game_Over)
                {
                    // Game over fades slowly. From 0 in steps of 5, the value reaches 255 after 51
                    // frames and then stops, because the limit is checked before each step.
                    if (GameOverAndPauseAplha < 255) { GameOverAndPauseAplha += 5; }
                }
                else if (gameState.State == gameState.Pause || gameState.State == gameState.End_Game)
                {
                    // Pause and the ending fade faster and to a lower ceiling: steps of 20 reach
                    // 200 after 10 frames. A value already at or above 200, such as 255 left by a
                    // game over, is not lowered.
                    if (GameOverAndPauseAplha < 200) { GameOverAndPauseAplha += 20; }
                }

                // The zombie background is not shown behind these overlays, so its alpha is forced
                // to 0. It then fades in again from zero on the next ordinary menu.
                if (ZombiesMenuBackgroundAplha != 0) { ZombiesMenuBackgroundAplha = 0; }

            }
            else if (gameState.State != gameState.In_Game
                && gameState.State != gameState.Intro
                && gameState.State != gameState.Story_Intro)
            {
                // Any other non-play screen fades the zombie background in by 5 per frame, up to
                // 255. Granny_Story_Intro is not in the exclusion list, so it gets this fade,
                // while Story_Intro does not.
                if (ZombiesMenuBackgroundAplha < 255) { ZombiesMenuBackgroundAplha += 5; }
            }
            else if (gameState.State == gameState.In_Game
                || gameState.State == gameState.Intro
                || gameState.State == gameState.Story_Intro)
            {
                // Entering play or an intro clears both alphas. The next pause or game over
                // therefore starts its fade from zero.
                if (GameOverAndPauseAplha != 0) { GameOverAndPauseAplha = 0; }
                if (ZombiesMenuBackgroundAplha != 0) { ZombiesMenuBackgroundAplha = 0; }
            }

            // All input handling below is skipped during In_Game. In every other state the mouse
            // is switched to menu mode and each controller index is polled.
            if (gameState.State != gameState.In_Game)
            {
                // Only assigns when the mode differs, so a mode already set to CtrlMgr.Menu is
                // left untouched.
                if (ctrlMgr.MouseMode != CtrlMgr.Menu) { ctrlMgr.MouseMode = CtrlMgr.Menu; }
                // A Choice outside 1..MaxChoice is snapped back to 1. MaxChoice is read as it
                // currently stands, so arriving from a screen with more entries cannot leave the
                // highlight past the last entry here.
                if (gameState.Choice > MaxChoice || gameState.Choice < 0)
                {
                    //Makes sure it goes back to the first choice in the menu after going back from End_Game
                    gameState.Choice = 1;
                }
                // On every screen except these two, YEndTexts is held at DefaultEndTextsY. Each
                // visit to End_Game or Credits therefore starts its text from that position.
                if (gameState.State != gameState.End_Game && gameState.State != gameState.Credits)
                {
                    //Visual thing linked to the End_Game or Credits screen
                    YEndTexts = DefaultEndTextsY;
                }

                // MenuBarAlpha moves as a triangle wave. It rises by 2 per frame until it passes
                // 150, then falls by 2 until it drops below 20. Starting at 20 with MenuBarSens at
                // 1, it reaches 152 after 66 frames, turns, and reaches 18 after 67 more.
                if (MenuBarAlpha > 150)
                {
                    MenuBarSens = -1;
                }
                else if (MenuBarAlpha < 20)
                {
                    MenuBarSens = 1;
                    // On the pause screen, each bottom of the wave advances the shown page
                    // 1→2→3→1. The pages therefore rotate once per full fade cycle, roughly every
                    // 134 frames with the numbers above.
                    if (gameState.State == gameState.Pause)
                    {
                        if (iPage == 1) { iPage = 2; }
                        else if (iPage == 2) { iPage = 3; }
                        else if (iPage == 3) { iPage = 1; }
                    }
                }

                // Applies the current direction. MenuBarSens only changes at the two limits, so
                // between them the value keeps moving the same way.
                MenuBarAlpha += 2 * MenuBarSens;

                #region foreach int ControllerIndex
                // Each controller index in [InputIndexMin, InputIndexMax) is handled in turn with
                // its own entries in both timer arrays. A press on one index can change gameState
                // before later indices are checked in the same frame, so those later indices are
                // handled against the new screen.
                for (int ControllerIndex = InputIndexMin; ControllerIndex < InputIndexMax; ControllerIndex++)
                {
                    // fBoardUpdateDelay grows only while none of OK, Mine or Back is held on this
                    // controller. After a press zeroes it, holding the button keeps it at 0. The
                    // button must be released for longer than fBoardUpdateInterval before it acts
                    // again, so a held confirm or back never repeats.
                    if (
                        !ctrlMgr.OKButton_IsPressed(ControllerIndex) &&
                        !ctrlMgr.MineButton_IsPressed(ControllerIndex) &&
                        !ctrlMgr.BackButton_IsPressed(ControllerIndex)
                        )
                    {
                        fBoardUpdateDelay[ControllerIndex] += t;
                    }

                    // Up and down are handled only on these list-style screens. A move needs
                    // fBoardUpdateDelayBar above fBoardUpdateIntervalBar. That timer grows on
                    // every pass whether or not a direction is held, so holding up or down repeats
                    // the move once per interval.
                    if (gameState.State == gameState.Versus_Game_Menu ||
                        gameState.State == gameState.Pause ||
                        gameState.State == gameState.Options ||
                        gameState.State == gameState.Main_Menu ||
                        gameState.State == gameState.Play_Menu ||
                        gameState.State == gameState.Shop ||
                        gameState.State == gameState.Awards ||
                        gameState.State == gameState.Screen_Resolutions ||
                        gameState.State == gameState.Game_Over)
                    {
                        if (
                            (ctrlMgr.UpButton_IsPressed(ControllerIndex) && fBoardUpdateDelayBar[ControllerIndex] > fBoardUpdateIntervalBar)
                            )
                        {
                            // Up from the first entry wraps to the last. With MaxChoice 7, Choice
                            // 1 becomes 7 and Choice 4 becomes 3. A Choice above MaxChoice matches
                            // neither branch and is left as it is; the range check above normally
                            // prevents that case.
                            if (gameState.Choice > 1 && gameState.Choice <= MaxChoice)
                            { gameState.Choice--; }
                            else if (gameState.Choice == 1)
                            { gameState.Choice = MaxChoice; }
                            soundManager.PlaySound(soundManager.Selector03reverseSound);
                            // On the options screen, entry 3 is the music volume line, as the
                            // left/right handling below shows. Highlighting it starts the options
                            // music, and moving to any other entry stops it, passing LastState and
                            // gameState to the sound manager.
                            if (gameState.State == gameState.Options)
                            {
                                if (gameState.Choice == 3) { soundManager.playOptionsMusic(); }
                                else { soundManager.stopOptionsMusic(LastState, gameState); }
                            }
                            // Zeroing the bar timer restarts the repeat interval for this
                            // controller only; other controllers keep their own timing.
                            fBoardUpdateDelayBar[ControllerIndex] = 0;
                        }
                        else if (
                            (ctrlMgr.DownButton_IsPressed(ControllerIndex) && fBoardUpdateDelayBar[ControllerIndex] > fBoardUpdateIntervalBar)
                            )
                        {
                            // Down wraps the other way. With MaxChoice 7, Choice 7 becomes 1 and
                            // Choice 2 becomes 3.
                            if (gameState.Choice >= 1 && gameState.Choice < MaxChoice)
                            { gameState.Choice++; }
                            else if (gameState.Choice == MaxChoice)
                            { gameState.Choice = 1; }
                            soundManager.PlaySound(soundManager.Selector03reverseSound);
                            // Same options music rule as for up, so the preview plays exactly
                            // while entry 3 is highlighted, whichever direction reached it.
                            if (gameState.State == gameState.Options)
                            {
                                if (gameState.Choice == 3) { soundManager.playOptionsMusic(); }
                                else { soundManager.stopOptionsMusic(LastState, gameState); }
                            }
                            fBoardUpdateDelayBar[ControllerIndex] = 0;
                        }
                    }
                    // Controller index 5 skips this whole block, so it gets no left/right, page or
                    // volume handling. The back and confirm checks further down still apply to it.
                    if (ControllerIndex != 5)
                    {
                        // Shop and Awards treat entries 1–6 and 7 onward as two columns. Right
                        // adds 6 (Choice 3 becomes 9), and left subtracts 6 (Choice 9 becomes 3).
                        // Right in the second column or left in the first leaves Choice unchanged
                        // but still plays the sound and restarts the repeat timer.
                        if (gameState.State == gameState.Shop || gameState.State == gameState.Awards)
                        {
                            if (
                        (ctrlMgr.RightButton_IsPressed(ControllerIndex) && fBoardUpdateDelayBar[ControllerIndex] > fBoardUpdateIntervalBar)
                        )
                            {
                                if (gameState.Choice < 7)
                                { gameState.Choice += 6; }
                                soundManager.PlaySound(soundManager.Selector03reverseSound);
                                fBoardUpdateDelayBar[ControllerIndex] = 0;
                            }

                            else if (
                            (ctrlMgr.LeftButton_IsPressed(ControllerIndex) && fBoardUpdateDelayBar[ControllerIndex] > fBoardUpdateIntervalBar)
                            )
                            {
                                if (gameState.Choice >= 7)
                                { gameState.Choice -= 6; }
                                soundManager.PlaySound(soundManager.Selector03reverseSound);
                                fBoardUpdateDelayBar[ControllerIndex] = 0;
                            }
                        }

                        // The controller help screen has two pages. Right, left, next and previous
                        // all toggle between page 1 and page 2, so any of the four direction
                        // inputs turns the page.
                        if (gameState.State == gameState.Controller)
                        {
                            if ((ctrlMgr.RightButton_IsPressed(ControllerIndex) || ctrlMgr.NextButton_IsPressed(ControllerIndex)) && fBoardUpdateDelayBar[ControllerIndex] > fBoardUpdateIntervalBar)
                            {
                                if (iPage == 1)
                                { iPage = 2; }
                                else if (iPage == 2)
                                { iPage = 1; }
                                soundManager.PlaySound(soundManager.Selector03reverseSound);
                                fBoardUpdateDelayBar[ControllerIndex] = 0;
                            }
                            else if ((ctrlMgr.LeftButton_IsPressed(ControllerIndex) || ctrlMgr.PreviousButton_IsPressed(ControllerIndex)) && fBoardUpdateDelayBar[ControllerIndex] > fBoardUpdateIntervalBar)
                            {
                                if (iPage == 1)
                                { iPage = 2; }
                                else if (iPage == 2)
                                { iPage = 1; }
                                soundManager.PlaySound(soundManager.Selector03reverseSound);
                                fBoardUpdateDelayBar[ControllerIndex] = 0;
                            }
                        }

                        // The high score screen spans pages 1 to 5 and wraps at both ends: next
                        // from 5 goes to 1, and previous from 1 goes to 5.
                        if (gameState.State == gameState.Highscores)
                        {
                            if ((ctrlMgr.RightButton_IsPressed(ControllerIndex) || ctrlMgr.NextButton_IsPressed(ControllerIndex)) && fBoardUpdateDelayBar[ControllerIndex] > fBoardUpdateIntervalBar)
                            {
                                if (iPage < 5) { iPage += 1; }
                                else { iPage = 1; }
                                soundManager.PlaySound(soundManager.Selector03reverseSound);
                                fBoardUpdateDelayBar[ControllerIndex] = 0;
                            }
                            else if ((ctrlMgr.LeftButton_IsPressed(ControllerIndex) || ctrlMgr.PreviousButton_IsPressed(ControllerIndex)) && fBoardUpdateDelayBar[ControllerIndex] > fBoardUpdateIntervalBar)
                            {
                                if (iPage > 1) { iPage -= 1; }
                                else { iPage = 5; }
                                soundManager.PlaySound(soundManager.Selector03reverseSound);
                                fBoardUpdateDelayBar[ControllerIndex] = 0;
                            }
                        }
                        // Resolution entries form two columns of eight. Right from Choice 2 gives
                        // 10, and left from 10 gives 2. Entries 9 and above ignore right, and
                        // entries 1 to 8 ignore left, apart from the sound and timer reset.
                        if (gameState.State == gameState.Screen_Resolutions)
                        {
                            if (
                        (ctrlMgr.RightButton_IsPressed(ControllerIndex) && fBoardUpdateDelayBar[ControllerIndex] > fBoardUpdateIntervalBar)
                        )
                            {
                                if (gameState.Choice < 9)
                                { gameState.Choice += 8; }
                                soundManager.PlaySound(soundManager.Selector03reverseSound);
                                fBoardUpdateDelayBar[ControllerIndex] = 0;
                            }

                            else if (
                            (ctrlMgr.LeftButton_IsPressed(ControllerIndex) && fBoardUpdateDelayBar[ControllerIndex] > fBoardUpdateIntervalBar)
                            )
                            {
                                if (gameState.Choice >= 9)
                                { gameState.Choice -= 8; }
                                soundManager.PlaySound(soundManager.Selector03reverseSound);
                                fBoardUpdateDelayBar[ControllerIndex] = 0;
                            }
                        }
                        // On the versus menu, entries 2 and 3 take left and right. Only entry 2
                        // changes MissionChoice, and only outside DemoMode: it cycles 1→2→3→1 to
                        // the right and 1→3→2→1 to the left. Entry 3 only plays the sound and
                        // rebuilds the screen.
                        if (gameState.State == gameState.Versus_Game_Menu)
                        {
                            if (gameState.Choice == 2 || gameState.Choice == 3)
                            {
                                if (
                            (ctrlMgr.RightButton_IsPressed(ControllerIndex) && fBoardUpdateDelayBar[ControllerIndex] > fBoardUpdateIntervalBar)
                            )
                                {
                                    if (gameState.Choice == 2 && !DemoMode)
                                    {
                                        MissionChoice += 1;
                                        if (MissionChoice > 3) { MissionChoice = 1; }
                                    }
                                    soundManager.PlaySound(soundManager.Selector03reverseSound);
                                    fBoardUpdateDelayBar[ControllerIndex] = 0;
                                    // Rebuilds after the change so the shown mission follows
                                    // MissionChoice, which the versus confirm below maps to a
                                    // world number.
                                    SetNewMenuScreen(game, gameTime, soundManager, savesAndAchievements, gameState, gameManager, FlashBackgroundFX, graphics);
                                }

                                else if (
                                (ctrlMgr.LeftButton_IsPressed(ControllerIndex) && fBoardUpdateDelayBar[ControllerIndex] > fBoardUpdateIntervalBar)
                                )
                                {
                                    if (gameState.Choice == 2 && !DemoMode)
                                    {
                                        MissionChoice -= 1;
                                        if (MissionChoice < 1) { MissionChoice = 3; }
                                    }
                                    soundManager.PlaySound(soundManager.Selector03reverseSound);
                                    fBoardUpdateDelayBar[ControllerIndex] = 0;
                                    SetNewMenuScreen(game, gameTime, soundManager, savesAndAchievements, gameState, gameManager, FlashBackgroundFX, graphics);
                                }
                            }
                        }

                        // Character selection. On the arcade and bonus menus, and on the versus
                        // menu while entry 1 is highlighted, left and right change the character
                        // type of the player bound to this controller. Player 1 is checked first,
                        // then player 2. A player is affected only while active, owning this
                        // controller index, and not flagged as the zombie.
                        if (gameState.State == gameState.Arcade_Game_Menu ||
                            gameState.State == gameState.Bonus_Mission_Menu ||
                            (gameState.State == gameState.Versus_Game_Menu && gameState.Choice == 1))
                        {
                            #region Right_Button
                            if (
                        (ctrlMgr.RightButton_IsPressed(ControllerIndex) && fBoardUpdateDelayBar[ControllerIndex] > fBoardUpdateIntervalBar)
                        )
                            {
                                // SetNewMenuScreen runs here, before the player types are changed
                                // below. The types set in this press are read by the next rebuild,
                                // not this one.
                                SetNewMenuScreen(game, gameTime, soundManager, savesAndAchievements, gameState, gameManager, FlashBackgroundFX, graphics);

                                if (gameManager.player[1].IsActive == true
                                    && gameManager.player[1].gamePad == ControllerIndex
                                    && gameManager.player[1].isZombie == false)
                                {
                                    // With shop upgrade slot 8 switched on, types 1 to 3 are
                                    // available and right steps 1→2→3→1. If the next type belongs
                                    // to an active partner, it is skipped: player 1 on type 1 with
                                    // an active type-2 partner jumps to 3. An inactive partner
                                    // holding the new type is moved instead: player 1 going 1→2
                                    // sets an inactive type-2 partner to 1.
                                    if (savesAndAchievements.ShopUpgradeIsActivated[8] == true)
                                    {
                                        if (gameManager.player[1].playerType == 1)
                                        {
                                            if (gameManager.player[2].playerType == 2 && gameManager.player[2].IsActive == true)
                                            {
                                                gameManager.player[1].SetPlayerTexture(3, savesAndAchievements);
                                            }
                                            else
                                            {
                                                gameManager.player[1].SetPlayerTexture(2, savesAndAchievements);
                                                // Only an inactive partner is moved here. An active
                                                // partner on the target type was already handled by
                                                // the skip above, so in this step player 1 never
                                                // lands on an active partner's type.
                                                if (gameManager.player[2].playerType == 2)
                                                    gameManager.player[2].SetPlayerTexture(1, savesAndAchievements);
                                            }
                                        }
                                        else if (gameManager.player[1].playerType == 2)
                                        {
                                            if (gameManager.player[2].playerType == 3 && gameManager.player[2].IsActive == true)
                                            {
                                                gameManager.player[1].SetPlayerTexture(1, savesAndAchievements);
                                            }
                                            else
                                            {
                                                gameManager.player[1].SetPlayerTexture(3, savesAndAchievements);
                                                if (gameManager.player[2].playerType == 3)
                                                    gameManager.player[2].SetPlayerTexture(1, savesAndAchievements);
                                            }
                                        }
                                        else if (gameManager.player[1].playerType == 3)
                                        {
                                            if (gameManager.player[2].playerType == 1 && gameManager.player[2].IsActive == true)
                                            {
                                                gameManager.player[1].SetPlayerTexture(2, savesAndAchievements);
                                            }
                                            else
                                            {
                                                gameManager.player[1].SetPlayerTexture(1, savesAndAchievements);
                                                if (gameManager.player[2].playerType == 1)
                                                    gameManager.player[2].SetPlayerTexture(2, savesAndAchievements);
                                            }
                                        }
                                    }
                                    else // No player colors shop
                                    {
                                        // Without that upgrade only types 1 and 2 are used, and
                                        // they swap only while the other player has not joined.
                                        // The player on type 1 takes 2 and the partner 1;
                                        // otherwise the pair becomes 1 and 2. With both players
                                        // joined, left and right leave the types alone here.
                                        if (gameManager.player[2].IsActive == false)
                                        {
                                            if (gameManager.player[1].playerType == 1)
                                            {
                                                gameManager.player[1].SetPlayerTexture(2, savesAndAchievements);
                                                gameManager.player[2].SetPlayerTexture(1, savesAndAchievements);
                                            }
                                            else
                                            {
                                                gameManager.player[1].SetPlayerTexture(1, savesAndAchievements);
                                                gameManager.player[2].SetPlayerTexture(2, savesAndAchievements);
                                            }
                                        }
                                    }
                                }
                                else if (gameManager.player[2].IsActive == true
                                    && gameManager.player[2].gamePad == ControllerIndex
                                    && gameManager.player[2].isZombie == false)
                                {
                                    // Player 2 follows the same rules as player 1 with the two
                                    // roles exchanged. Whichever player owns this controller
                                    // cycles, and the other is skipped or moved as described
                                    // above.
                                    if (savesAndAchievements.ShopUpgradeIsActivated[8] == true)
                                    {
                                        if (gameManager.player[2].playerType == 1)
                                        {
                                            if (gameManager.player[1].playerType == 2 && gameManager.player[1].IsActive == true)
                                            {
                                                gameManager.player[2].SetPlayerTexture(3, savesAndAchievements);
                                            }
                                            else
                                            {
                                                gameManager.player[2].SetPlayerTexture(2, savesAndAchievements);
                                                // Mirrors the player 1 case: an inactive player 1 on
                                                // the target type is moved to type 1, so the two
                                                // never end up on the same type.
                                                if (gameManager.player[1].playerType == 2)
                                                    gameManager.player[1].SetPlayerTexture(1, savesAndAchievements);
                                            }
                                        }
                                        else if (gameManager.player[2].playerType == 2)
                                        {
                                            if (gameManager.player[1].playerType == 3 && gameManager.player[1].IsActive == true)
                                            {
                                                gameManager.player[2].SetPlayerTexture(1, savesAndAchievements);
                                            }
                                            else
                                            {
                                                gameManager.player[2].SetPlayerTexture(3, savesAndAchievements);
                                                if (gameManager.player[1].playerType == 3)
                                                    gameManager.player[1].SetPlayerTexture(1, savesAndAchievements);
                                            }
                                        }
                                        else if (gameManager.player[2].playerType == 3)
                                        {
                                            if (gameManager.player[1].playerType == 1 && gameManager.player[1].IsActive == true)
                                            {
                                                gameManager.player[2].SetPlayerTexture(2, savesAndAchievements);
                                            }
                                            else
                                            {
                                                gameManager.player[2].SetPlayerTexture(1, savesAndAchievements);
                                                if (gameManager.player[1].playerType == 1)
                                                    gameManager.player[1].SetPlayerTexture(2, savesAndAchievements);
                                            }
                                        }
                                    }
                                    else // No player colors shop
                                    {
                                        // Same two-type swap as for player 1, allowed only while
                                        // player 1 has not joined.
                                        if (gameManager.player[1].IsActive == false)
                                        {
                                            if (gameManager.player[2].playerType == 1)
                                            {
                                                gameManager.player[2].SetPlayerTexture(2, savesAndAchievements);
                                                gameManager.player[1].SetPlayerTexture(1, savesAndAchievements);
                                            }
                                            else
                                            {
                                                gameManager.player[2].SetPlayerTexture(1, savesAndAchievements);
                                                gameManager.player[1].SetPlayerTexture(2, savesAndAchievements);
                                            }
                                        }
                                    }
                                }
                                else if (gameManager.player[1].IsActive == false && gameManager.player[2].IsActive == false)
                                {
                                    // With nobody joined, left or right swaps which player is the
                                    // zombie. The one that was the zombie gets texture 1 and loses
                                    // the flag, and the other gets texture 2 and becomes the
                                    // zombie. If both or neither carry the flag, nothing changes;
                                    // Play_Menu sets both flags false before the arcade and bonus
                                    // menus and flags only player 2 before versus.
                                    if (gameManager.player[1].isZombie == true && gameManager.player[2].isZombie == false)
                                    {
                                        gameManager.player[1].SetPlayerTexture(1, savesAndAchievements);
                                        gameManager.player[2].SetPlayerTexture(2, savesAndAchievements);
                                        gameManager.player[1].isZombie = false;
                                        gameManager.player[2].isZombie = true;
                                    }
                                    else if (gameManager.player[1].isZombie == false && gameManager.player[2].isZombie == true)
                                    {
                                        gameManager.player[1].SetPlayerTexture(2, savesAndAchievements);
                                        gameManager.player[2].SetPlayerTexture(1, savesAndAchievements);
                                        gameManager.player[1].isZombie = true;
                                        gameManager.player[2].isZombie = false;
                                    }
                                }
                                // The sound and repeat-timer reset run for every accepted right
                                // press, even when no player owns this controller and no type
                                // changed.
                                soundManager.PlaySound(soundManager.Selector03reverseSound);
                                fBoardUpdateDelayBar[ControllerIndex] = 0;
                            }
                            #endregion
                            #region Left_Button
                            else if (
                            (ctrlMgr.LeftButton_IsPressed(ControllerIndex) && fBoardUpdateDelayBar[ControllerIndex] > fBoardUpdateIntervalBar)
                            )
                            {
                                // Left mirrors right but cycles backward, 1→3→2→1. It skips an
                                // active partner's type in the same way: player 1 on type 1 with
                                // an active type-3 partner goes to 2. An inactive partner holding
                                // the target is moved, as with right.
                                SetNewMenuScreen(game, gameTime, soundManager, savesAndAchievements, gameState, gameManager, FlashBackgroundFX, graphics);

                                if (gameManager.player[1].IsActive == true
                                    && gameManager.player[1].gamePad == ControllerIndex
                                    && gameManager.player[1].isZombie == false)
                                {
                                    if (savesAndAchievements.ShopUpgradeIsActivated[8] == true)
                                    {
                                        if (gameManager.player[1].playerType == 1)
                                        {
                                            if (gameManager.player[2].playerType == 3 && gameManager.player[2].IsActive == true)
                                            {
                                                gameManager.player[1].SetPlayerTexture(2, savesAndAchievements);
                                            }
                                            else
                                            {
                                                gameManager.player[1].SetPlayerTexture(3, savesAndAchievements);
                                                // As with right, the inactive partner is pushed off
                                                // the target type, here from 3 to 1, so the two
                                                // players stay on different types.
                                                if (gameManager.player[2].playerType == 3)
                                                    gameManager.player[2].SetPlayerTexture(1, savesAndAchievements);
                                            }
                                        }
                                        else if (gameManager.player[1].playerType == 2)
                                        {
                                            if (gameManager.player[2].playerType == 1 && gameManager.player[2].IsActive == true)
                                            {
                                                gameManager.player[1].SetPlayerTexture(3, savesAndAchievements);
                                            }
                                            else
                                            {
                                                gameManager.player[1].SetPlayerTexture(1, savesAndAchievements);
                                                if (gameManager.player[2].playerType == 1)
                                                    gameManager.player[2].SetPlayerTexture(2, savesAndAchievements);
                                            }
                                        }
                                        else if (gameManager.player[1].playerType == 3)
                                        {
                                            if (gameManager.player[2].playerType == 2 && gameManager.player[2].IsActive == true)
                                            {
                                                gameManager.player[1].SetPlayerTexture(1, savesAndAchievements);
                                            }
                                            else
                                            {
                                                gameManager.player[1].SetPlayerTexture(2, savesAndAchievements);
                                                if (gameManager.player[2].playerType == 2)
                                                    gameManager.player[2].SetPlayerTexture(1, savesAndAchievements);
                                            }
                                        }
                                    }
                                    else // No player colors shop
                                    {
                                        // The two-type swap without the upgrade is identical for
                                        // both directions, since with only two types, backward and
                                        // forward give the same result.
                                        if (gameManager.player[2].IsActive == false)
                                        {
                                            if (gameManager.player[1].playerType == 1)
                                            {
                                                gameManager.player[1].SetPlayerTexture(2, savesAndAchievements);
                                                gameManager.player[2].SetPlayerTexture(1, savesAndAchievements);
                                            }
                                            else
                                            {
                                                gameManager.player[1].SetPlayerTexture(1, savesAndAchievements);
                                                gameManager.player[2].SetPlayerTexture(2, savesAndAchievements);
                                            }
                                        }
                                    }
                                }
                                else if (gameManager.player[2].IsActive == true && gameManager.player[2].gamePad == ControllerIndex
                                    && gameManager.player[2].isZombie == false)
                                {
                                    // Player 2's backward cycle matches player 1's rules with the
                                    // roles exchanged.
                                    if (savesAndAchievements.ShopUpgradeIsActivated[8] == true)
                                    {
                                        if (gameManager.player[2].playerType == 1)
                                        {
                                            if (gameManager.player[1].playerType == 2 && gameManager.player[1].IsActive == true)
                                            {
                                                gameManager.player[2].SetPlayerTexture(3, savesAndAchievements);
                                            }
                                            else
                                            {
                                                gameManager.player[2].SetPlayerTexture(2, savesAndAchievements);
                                                if (gameManager.player[1].playerType == 2)
                                                    gameManager.player[1].SetPlayerTexture(1, savesAndAchievements);
                                            }
                                        }
                                        else if (gameManager.player[2].playerType == 2)
                                        {
                                            if (gameManager.player[1].playerType == 3 && gameManager.player[1].IsActive == true)
                                            {
                                                gameManager.player[2].SetPlayerTexture(1, savesAndAchievements);
                                            }
                                            else
                                            {
                                                gameManager.player[2].SetPlayerTexture(3, savesAndAchievements);
                                                if (gameManager.player[1].playerType == 3)
                                                    gameManager.player[1].SetPlayerTexture(1, savesAndAchievements);
                                            }
                                        }
                                        else if (gameManager.player[2].playerType == 3)
                                        {
                                            if (gameManager.player[1].playerType == 1 && gameManager.player[1].IsActive == true)
                                            {
                                                gameManager.player[2].SetPlayerTexture(2, savesAndAchievements);
                                            }
                                            else
                                            {
                                                gameManager.player[2].SetPlayerTexture(1, savesAndAchievements);
                                                if (gameManager.player[1].playerType == 1)
                                                    gameManager.player[1].SetPlayerTexture(2, savesAndAchievements);
                                            }
                                        }
                                    }
                                    else // No player colors shop
                                    {
                                        if (gameManager.player[1].IsActive == false)
                                        {
                                            if (gameManager.player[2].playerType == 1)
                                            {
                                                gameManager.player[2].SetPlayerTexture(2, savesAndAchievements);
                                                gameManager.player[1].SetPlayerTexture(1, savesAndAchievements);
                                            }
                                            else
                                            {
                                                gameManager.player[2].SetPlayerTexture(1, savesAndAchievements);
                                                gameManager.player[1].SetPlayerTexture(2, savesAndAchievements);
                                            }
                                        }
                                    }
                                }
                                else if (gameManager.player[1].IsActive == false && gameManager.player[2].IsActive == false)
                                {
                                    // With nobody joined, left performs the same zombie swap as
                                    // right; both directions simply toggle which player is the
                                    // zombie.
                                    if (gameManager.player[1].isZombie == true && gameManager.player[2].isZombie == false)
                                    {
                                        gameManager.player[1].SetPlayerTexture(1, savesAndAchievements);
                                        gameManager.player[2].SetPlayerTexture(2, savesAndAchievements);
                                        gameManager.player[1].isZombie = false;
                                        gameManager.player[2].isZombie = true;
                                    }
                                    else if (gameManager.player[1].isZombie == false && gameManager.player[2].isZombie == true)
                                    {
                                        gameManager.player[1].SetPlayerTexture(2, savesAndAchievements);
                                        gameManager.player[2].SetPlayerTexture(1, savesAndAchievements);
                                        gameManager.player[1].isZombie = true;
                                        gameManager.player[2].isZombie = false;
                                    }
                                }
                                soundManager.PlaySound(soundManager.Selector03reverseSound);
                                fBoardUpdateDelayBar[ControllerIndex] = 0;
                            }
                            #endregion
                        }

                        // The Granny menu uses only types 4 and 5. Left and right swap them
                        // between the two players, and only while the other player has not joined.
                        // There is no shop condition and no zombie swap on this menu.
                        if (gameState.State == gameState.Granny_Unleashed_Menu)
                        {
                            #region Right_Button
                            if (
                        (ctrlMgr.RightButton_IsPressed(ControllerIndex) && fBoardUpdateDelayBar[ControllerIndex] > fBoardUpdateIntervalBar)
                        )
                            {
                                SetNewMenuScreen(game, gameTime, soundManager, savesAndAchievements, gameState, gameManager, FlashBackgroundFX, graphics);

                                if (gameManager.player[1].IsActive == true
                                    && gameManager.player[1].gamePad == ControllerIndex
                                    && gameManager.player[1].isZombie == false)
                                {
                                    // Player 1 owns this controller: if it is on type 4 it takes 5
                                    // and the partner 4; otherwise the pair becomes 4 and 5.
                                    if (gameManager.player[2].IsActive == false)
                                    {
                                        if (gameManager.player[1].playerType == 4)
                                        {
                                            gameManager.player[1].SetPlayerTexture(5, savesAndAchievements);
                                            gameManager.player[2].SetPlayerTexture(4, savesAndAchievements);
                                        }
                                        else
                                        {
                                            gameManager.player[1].SetPlayerTexture(4, savesAndAchievements);
                                            gameManager.player[2].SetPlayerTexture(5, savesAndAchievements);
                                        }
                                    }
                                }
                                else if (gameManager.player[2].IsActive == true
                                    && gameManager.player[2].gamePad == ControllerIndex
                                    && gameManager.player[2].isZombie == false)
                                {
                                    // Same swap when player 2 owns this controller and player 1
                                    // has not joined.
                                    if (gameManager.player[1].IsActive == false)
                                    {
                                        if (gameManager.player[2].playerType == 4)
                                        {
                                            gameManager.player[2].SetPlayerTexture(5, savesAndAchievements);
                                            gameManager.player[1].SetPlayerTexture(4, savesAndAchievements);
                                        }
                                        else
                                        {
                                            gameManager.player[2].SetPlayerTexture(4, savesAndAchievements);
                                            gameManager.player[1].SetPlayerTexture(5, savesAndAchievements);
                                        }
                                    }
                                }

                                soundManager.PlaySound(soundManager.Selector03reverseSound);
                                fBoardUpdateDelayBar[ControllerIndex] = 0;
                            }
                            #endregion
                            #region Left_Button
                            else if (
                            (ctrlMgr.LeftButton_IsPressed(ControllerIndex) && fBoardUpdateDelayBar[ControllerIndex] > fBoardUpdateIntervalBar)
                            )
                            {
                                SetNewMenuScreen(game, gameTime, soundManager, savesAndAchievements, gameState, gameManager, FlashBackgroundFX, graphics);

                                if (gameManager.player[1].IsActive == true
                                    && gameManager.player[1].gamePad == ControllerIndex
                                    && gameManager.player[1].isZombie == false)
                                {
                                    if (gameManager.player[2].IsActive == false)
                                    {
                                        if (gameManager.player[1].playerType == 4)
                                        {
                                            gameManager.player[1].SetPlayerTexture(5, savesAndAchievements);
                                            gameManager.player[2].SetPlayerTexture(4, savesAndAchievements);
                                        }
                                        else
                                        {
                                            gameManager.player[1].SetPlayerTexture(4, savesAndAchievements);
                                            gameManager.player[2].SetPlayerTexture(5, savesAndAchievements);
                                        }
                                    }
                                }
                                else if (gameManager.player[2].IsActive == true && gameManager.player[2].gamePad == ControllerIndex
                                    && gameManager.player[1].IsActive == false)
                                {
                                    if (gameManager.player[2].playerType == 4)
                                    {
                                        gameManager.player[2].SetPlayerTexture(5, savesAndAchievements);
                                        gameManager.player[1].SetPlayerTexture(4, savesAndAchievements);
                                    }
                                    else
                                    {
                                        gameManager.player[2].SetPlayerTexture(4, savesAndAchievements);
                                        gameManager.player[1].SetPlayerTexture(5, savesAndAchievements);
                                    }
                                }

                                soundManager.PlaySound(soundManager.Selector03reverseSound);
                                fBoardUpdateDelayBar[ControllerIndex] = 0;
                            }
                            #endregion
                        }

                        // Options left and right adjust the highlighted volume by one step: entry
                        // 3 is music and entry 4 sound effects. The sound-effect change plays
                        // Selected02Sound so the new level is heard. Other entries only restart
                        // the repeat timer.
                        if (gameState.State == gameState.Options)
                        {
                            if (
                            (ctrlMgr.LeftButton_IsPressed(ControllerIndex) && fBoardUpdateDelayBar[ControllerIndex] > fBoardUpdateIntervalBar)
                            )
                            {
                                if (gameState.Choice == 3)
                                {
                                    soundManager.ChangeMusicVolume(-1);
                                    SetNewMenuScreen(game, gameTime, soundManager, savesAndAchievements, gameState, gameManager, FlashBackgroundFX, graphics);
                                }
                                if (gameState.Choice == 4)
                                {
                                    soundManager.ChangeSoundVolume(-1);
                                    soundManager.PlaySound(soundManager.Selected02Sound);
                                    SetNewMenuScreen(game, gameTime, soundManager, savesAndAchievements, gameState, gameManager, FlashBackgroundFX, graphics);
                                }
                                fBoardUpdateDelayBar[ControllerIndex] = 0;
                            }

                            else if (
                            (ctrlMgr.RightButton_IsPressed(ControllerIndex) && fBoardUpdateDelayBar[ControllerIndex] > fBoardUpdateIntervalBar)
                            )
                            {
                                if (gameState.Choice == 3)
                                {
                                    soundManager.ChangeMusicVolume(1);
                                    SetNewMenuScreen(game, gameTime, soundManager, savesAndAchievements, gameState, gameManager, FlashBackgroundFX, graphics);
                                }
                                if (gameState.Choice == 4)
                                {
                                    soundManager.ChangeSoundVolume(1);
                                    soundManager.PlaySound(soundManager.Selected02Sound);
                                    SetNewMenuScreen(game, gameTime, soundManager, savesAndAchievements, gameState, gameManager, FlashBackgroundFX, graphics);
                                }
                                fBoardUpdateDelayBar[ControllerIndex] = 0;
                            }
                        }
                    }

                    // Back handling. Mine or Back, once fBoardUpdateDelay passes its interval,
                    // works on every screen except the title. It resets the page and highlight to
                    // 1 before choosing a destination. States with no branch below, such as
                    // Game_Over, keep their state and only get that reset, the sound and a
                    // rebuild.
                    if (
                       (ctrlMgr.MineButton_IsPressed(ControllerIndex) || ctrlMgr.BackButton_IsPressed(ControllerIndex))
                       && fBoardUpdateDelay[ControllerIndex] > fBoardUpdateInterval && gameState.State != gameState.Main_Title
                       )
                    {
                        // Zeroing the timer here also blocks every confirm check further down for
                        // this controller in the same pass, since they all need the same timer
                        // above the interval.
                        fBoardUpdateDelay[ControllerIndex] = 0;
                        soundManager.PlaySound(soundManager.Selector03reverseSound);
                        iPage = 1;
                        gameState.Choice = 1;

                        // From the main menu, back leads to the title and plays ShortOpening
                        // through playSoundEffectInstance rather than PlaySound.
                        if (gameState.State == gameState.Main_Menu)
                        {
                            gameState.State = gameState.Main_Title;
                            fBoardUpdateDelay[ControllerIndex] = 0;
                            soundManager.playSoundEffectInstance(soundManager.ShortOpening);
                        }
                        #region Versus_Game_Menu
                        else if (gameState.State == gameState.Versus_Game_Menu)
                        {
                            // On the join menus, back first checks whether anyone has joined, and
                            // leaves to Play_Menu only when nobody has. Otherwise it unjoins
                            // whichever player is bound to this controller. The check runs before
                            // the unjoin, so removing the last player takes one press and leaving
                            // the menu a second.
                            if (gameManager.player[1].IsActive == false && gameManager.player[2].IsActive == false)
                            {
                                gameState.State = gameState.Play_Menu;
                            }
                            if (gameManager.player[1].IsActive == true && gameManager.player[1].gamePad == ControllerIndex)
                            {
                                gameManager.player[1].IsActive = false;
                            }
                            if (gameManager.player[2].IsActive == true && gameManager.player[2].gamePad == ControllerIndex)
                            {
                                gameManager.player[2].IsActive = false;
                            }
                            fBoardUpdateDelay[ControllerIndex] = 0;
                        }
                        #endregion
                        #region Arcade_Game_Menu or Bonus_Mission_Menu
                        else if (gameState.State == gameState.Arcade_Game_Menu
                            || gameState.State == gameState.Bonus_Mission_Menu)
                        {
                            // The arcade and bonus menus use the same two-stage back as the versus
                            // menu: first unjoin this controller's player, then leave once nobody
                            // is joined.
                            if (gameManager.player[1].IsActive == false && gameManager.player[2].IsActive == false)
                            {
                                gameState.State = gameState.Play_Menu;
                            }
                            if (gameManager.player[1].IsActive == true && gameManager.player[1].gamePad == ControllerIndex)
                            {
                                gameManager.player[1].IsActive = false;
                            }
                            if (gameManager.player[2].IsActive == true && gameManager.player[2].gamePad == ControllerIndex)
                            {
                                gameManager.player[2].IsActive = false;
                            }
                            fBoardUpdateDelay[ControllerIndex] = 0;
                        }
                        #endregion
                        else if (gameState.State == gameState.Play_Menu)
                        {
                            // Play_Menu sits under the main menu, so back returns there.
                            gameState.State = gameState.Main_Menu;
                        }
                        else if (gameState.State == gameState.Pause)
                        {
                            // Back on pause resumes play directly, the same as confirming entry 1.
                            gameState.State = gameState.In_Game;
                        }
                        else if (gameState.State == gameState.Shop)
                        {
                            // The shop returns to whichever screen opened it. The main menu and
                            // pause set LastState to themselves when they open the shop.
                            gameState.State = LastState;
                        }
                        else if (gameState.State == gameState.KeyboardBinding)
                        { gameState.State = gameState.Options; }
                        else if (gameState.State == gameState.Story_Intro
                            || gameState.State == gameState.Granny_Story_Intro)
                        {
                            // Back during an intro skips the rest of it and goes to that intro's
                            // own player-selection menu. StoryIntroState is reset, so the next
                            // intro begins at page 1, and the explosion sound matches the timed
                            // exit at the top.
                            if (gameState.State == gameState.Story_Intro)
                                gameState.State = gameState.Arcade_Game_Menu;
                            else if (gameState.State == gameState.Granny_Story_Intro)
                                gameState.State = gameState.Granny_Unleashed_Menu;
                            StoryIntroState = 1;
                            soundManager.PlaySound(soundManager.ExplosionSound);
                        }
                        else if (gameState.State == gameState.Options)
                        {
                            // Leaving options stops the options music, saves settings outside
                            // DemoMode, and returns to LastState. The main menu and pause both set
                            // LastState before options open.
                            soundManager.stopOptionsMusic(LastState, gameState);
                            if (DemoMode == false)
                            { savesAndAchievements.Save(gameManager, gameState, soundManager); }
                            gameState.State = LastState;
                        }
                        else if (gameState.State == gameState.Highscores)
                        {
                            // The high score, rush high score and awards screens all return to the
                            // main menu.
                            gameState.State = gameState.Main_Menu;
                        }
                        else if (gameState.State == gameState.RushHighscores)
                        {
                            gameState.State = gameState.Main_Menu;
                        }
                        else if (gameState.State == gameState.Awards)
                        {
                            gameState.State = gameState.Main_Menu;
                        }
                        else if (gameState.State == gameState.End_Game_Versus)
                        {
                            // Back leaves the versus results screen at once, without waiting for
                            // EndGameVersusTimer; that timer is only reset when the screen is left
                            // through its own handling below.
                            gameState.State = gameState.Versus_Game_Menu;
                        }
                        else if (gameState.State == gameState.Credits)
                        {
                            // Credits, resolutions and controller help are opened from options
                            // entries 6, 7 and 5, so back returns to Options.
                            gameState.State = gameState.Options;
                        }
                        else if (gameState.State == gameState.End_Game)
                        {
                            gameState.State = gameState.Main_Menu;
                        }
                        else if (gameState.State == gameState.Buy_Screen)
                        {
                            gameState.State = gameState.Main_Menu;
                        }
                        else if (gameState.State == gameState.Screen_Resolutions)
                        {
                            gameState.State = gameState.Options;
                        }
                        else if (gameState.State == gameState.Controller)
                        {
                            gameState.State = gameState.Options;
                        }
                        else if (gameState.State == gameState.Buy_Screen)
                        {
                            gameState.State = gameState.Main_Menu;
                        }
                        else if (gameState.State == gameState.Granny_Unleashed_Menu)
                        {
                            gameState.State = gameState.Play_Menu;
                        }
                        else if (gameState.State == gameState.Unlogged)
                        {
                            // Unlogged returns to the screen that was active before it, the same
                            // as confirming on it below.
                            gameState.State = LastState;
                        }
                        // Rebuilds for the state chosen above. It runs for every accepted back
                        // press, including states that had no branch.
                        SetNewMenuScreen(game, gameTime, soundManager, savesAndAchievements, gameState, gameManager, FlashBackgroundFX, graphics);
                    }
                    else if (gameState.State == gameState.Options)
                    {
                        // Options confirm. These checks are else-if branches of the back check, so
                        // a pass that handled back never also confirms.
                        if (
                        (ctrlMgr.OKButton_IsPressed(ControllerIndex) && fBoardUpdateDelay[ControllerIndex] > fBoardUpdateInterval)
                        )
                        {
                            fBoardUpdateDelay[ControllerIndex] = 0;
                            if (gameState.Choice == 1)
                            {
                                // Defaults are restored only while DefaultConfig is false, and the
                                // flag is then set true. Interlace is turned off, and both volume
                                // choice and level are taken from the sound manager's default
                                // values. The sound and rebuild still run when defaults were
                                // already in place.
                                if (!gameManager.DefaultConfig) //To avoid spammmming
                                {
                                    gameManager.DefaultConfig = true;
                                    gameManager.EnableInterlace = false;
                                    soundManager.MusicVolumeChoice = soundManager.DefaultMusicVolumeChoice;
                                    soundManager.MusicVolume = soundManager.DefaultMusicVolume;
                                    soundManager.SoundVolumeChoice = soundManager.DefaultSoundVolumeChoice;
                                    soundManager.SoundVolume = soundManager.DefaultSoundVolume;
                                }
                                soundManager.PlaySound(soundManager.Selected02Sound);
                                SetNewMenuScreen(game, gameTime, soundManager, savesAndAchievements, gameState, gameManager, FlashBackgroundFX, graphics);
                            }
                            else if (gameState.Choice == 2)
                            {
                                // Entry 2 flips interlace on each confirm.
                                if (gameManager.EnableInterlace)
                                { gameManager.EnableInterlace = false; }
                                else
                                { gameManager.EnableInterlace = true; }
                                soundManager.PlaySound(soundManager.Selected02Sound);
                                SetNewMenuScreen(game, gameTime, soundManager, savesAndAchievements, gameState, gameManager, FlashBackgroundFX, graphics);
                            }
                            else if (gameState.Choice == 3)
                            {
                                // Confirming a volume entry raises it by one step, the same as
                                // pressing right. The inner check repeats the outer condition, so
                                // it always holds here.
                                if (gameState.Choice == 3)
                                {
                                    soundManager.ChangeMusicVolume(1);
                                    SetNewMenuScreen(game, gameTime, soundManager, savesAndAchievements, gameState, gameManager, FlashBackgroundFX, graphics);
                                }
                            }
                            else if (gameState.Choice == 4)
                            {
                                if (gameState.Choice == 4)
                                {
                                    soundManager.ChangeSoundVolume(1);
                                    soundManager.PlaySound(soundManager.Selected02Sound);
                                    SetNewMenuScreen(game, gameTime, soundManager, savesAndAchievements, gameState, gameManager, FlashBackgroundFX, graphics);
                                }
                            }
                            else if (gameState.Choice == 5)
                            {
                                // Entry 5 opens the controller help on its first page, entry 6 the
                                // credits and entry 7 the resolution list; back on each returns to
                                // Options.
                                gameState.State = gameState.Controller;
                                iPage = 1;
                                soundManager.PlaySound(soundManager.Selected02Sound);
                                SetNewMenuScreen(game, gameTime, soundManager, savesAndAchievements, gameState, gameManager, FlashBackgroundFX, graphics);
                            }
                            else if (gameState.Choice == 6)
                            {
                                gameState.State = gameState.Credits;
                                soundManager.PlaySound(soundManager.Selected02Sound);
                                SetNewMenuScreen(game, gameTime, soundManager, savesAndAchievements, gameState, gameManager, FlashBackgroundFX, graphics);
                            }
                            else if (gameState.Choice == 7)
                            {
                                gameState.State = gameState.Screen_Resolutions;
                                soundManager.PlaySound(soundManager.Selected02Sound);
                                SetNewMenuScreen(game, gameTime, soundManager, savesAndAchievements, gameState, gameManager, FlashBackgroundFX, graphics);
                            }
                        }
                    }
                    else if (gameState.State == gameState.Unlogged)
                    {
                        // Unlogged confirm returns to LastState with the confirm sound.
                        if (
                        (ctrlMgr.OKButton_IsPressed(ControllerIndex) && fBoardUpdateDelay[ControllerIndex] > fBoardUpdateInterval)
                        )
                        {
                            fBoardUpdateDelay[ControllerIndex] = 0;
                            gameState.State = LastState;
                            soundManager.PlaySound(soundManager.Selected02Sound);
                            SetNewMenuScreen(game, gameTime, soundManager, savesAndAchievements, gameState, gameManager, FlashBackgroundFX, graphics);
                        }
                    }
                    else if (gameState.State == gameState.Screen_Resolutions)
                    {
                        // Resolution confirm. Entries 1–12 set fixed sizes, from 640×480 up to
                        // 1920×1080 in the order listed. Entry 13 restores the default size, 14
                        // calls ChangeScreen, 15 ChangeVsync and 16 SwitchBlur. The confirm sound
                        // plays for every entry, and entry 15 plays it a second time.
                        if (
                        (ctrlMgr.OKButton_IsPressed(ControllerIndex) && fBoardUpdateDelay[ControllerIndex] > fBoardUpdateInterval)
                        )
                        {
                            fBoardUpdateDelay[ControllerIndex] = 0;
                            soundManager.PlaySound(soundManager.Selected02Sound);
                            if (gameState.Choice == 1)
                            {
                                gameState.SizeScreenResolution(graphics, 640, 480);
                            }
                            if (gameState.Choice == 2)
                            {
                                gameState.SizeScreenResolution(graphics, 800, 600);
                            }
                            if (gameState.Choice == 3)
                            {
                                gameState.SizeScreenResolution(graphics, 1024, 600);
                            }
                            if (gameState.Choice == 4)
                            {
                                gameState.SizeScreenResolution(graphics, 1024, 768);
                            }
                            if (gameState.Choice == 5)
                            {
                                gameState.SizeScreenResolution(graphics, 1280, 720);
                            }
                            if (gameState.Choice == 6)
                            {
                                gameState.SizeScreenResolution(graphics, 1280, 800);
                            }
                            if (gameState.Choice == 7)
                            {
                                gameState.SizeScreenResolution(graphics, 1280, 1024);
                            }
                            if (gameState.Choice == 8)
                            {
                                gameState.SizeScreenResolution(graphics, 1366, 768);
                            }
                            if (gameState.Choice == 9)
                            {
                                gameState.SizeScreenResolution(graphics, 1440, 900);
                            }
                            if (gameState.Choice == 10)
                            {
                                gameState.SizeScreenResolution(graphics, 1600, 1200);
                            }
                            if (gameState.Choice == 11)
                            {
                                gameState.SizeScreenResolution(graphics, 1680, 1050);
                            }
                            if (gameState.Choice == 12)
                            {
                                gameState.SizeScreenResolution(graphics, 1920, 1080);
                            }
                            if (gameState.Choice == 13)
                            {
                                gameState.SizeScreenToDefault(graphics);
                            }
                            if (gameState.Choice == 14)
                            {
                                gameState.ChangeScreen(graphics);
                            }
                            if (gameState.Choice == 15)
                            {
                                gameState.ChangeVsync(graphics);
                                soundManager.PlaySound(soundManager.Selected02Sound);
                            }
                            if (gameState.Choice == 16)
                            {
                                gameState.SwitchBlur(savesAndAchievements);
                            }
                            SetNewMenuScreen(game, gameTime, soundManager, savesAndAchievements, gameState, gameManager, FlashBackgroundFX, graphics);
                        }
                    }
                    else if (gameState.State == gameState.Main_Title)
                    {
                        // The two title text lines are overwritten on every title-screen pass,
                        // replacing whatever SetNewMenuScreen placed in Lines[5] and Lines[6].
                        Lines[5].Str = "PRESS START";
                        Lines[6].Str = "v1.2.4";

                        // Only the start control leaves the title. It opens the main menu on entry
                        // 1, activates the background flash, and calls PromptMe with the game
                        // before rebuilding.
                        if (
                        (ctrlMgr.StartMenu_IsPressed(ControllerIndex) && fBoardUpdateDelay[ControllerIndex] > fBoardUpdateInterval)
                        )
                        {
                            gameState.State = gameState.Main_Menu;
                            fBoardUpdateDelay[ControllerIndex] = 0;
                            gameState.Choice = 1;
                            FlashBackgroundFX.Activate();
                            soundManager.PlaySound(soundManager.Selected02Sound);
                            savesAndAchievements.PromptMe(game);
                            SetNewMenuScreen(game, gameTime, soundManager, savesAndAchievements, gameState, gameManager, FlashBackgroundFX, graphics);
                        }
                    }
                    else if (gameState.State == gameState.Main_Menu)
                    {
                        if (Lines[6].Str.Equals("Buy") && DemoMode == false)
                        { SetNewMenuScreen(game, gameTime, soundManager, savesAndAchievements, gameState, gameManager, FlashBackgroundFX, graphics); }
                        // Any main-menu confirm first clears the game: DeactivateAll runs, then
                        // each player from index 1 upward is unjoined, reset and given a score of
                        // 0.
                        if (
                        (ctrlMgr.OKButton_IsPressed(ControllerIndex) && fBoardUpdateDelay[ControllerIndex] > fBoardUpdateInterval)
                        )
                        {
                            gameManager.DeactivateAll();
                            // The loop starts at 1, so player[0] is not touched by this reset.
                            for (int i = 1; i < gameManager.player.Length; i++)
                            {
                                gameManager.player[i].IsActive = false;
                                gameManager.player[i].Reset();
                                gameManager.player[i].Score = 0;
                            }
                            // Save data is loaded on the first main-menu confirm. Later confirms
                            // skip the load while LoadedOnce is true.
                            if (!savesAndAchievements.LoadedOnce)
                                savesAndAchievements.Load(gameManager, gameState, soundManager, graphics);

                            // Entries: 1 Play_Menu, 2 Shop, 3 Highscores, 4 Awards, 5 Options, 6
                            // buy in demo or exit otherwise, and 7 exit in demo.
                            if (gameState.Choice == 1)
                            {
                                gameState.State = gameState.Play_Menu;
                                SetNewMenuScreen(game, gameTime, soundManager, savesAndAchievements, gameState, gameManager, FlashBackgroundFX, graphics);
                            }
                            else if (gameState.Choice == 2)
                            {
                                gameState.State = gameState.Shop;
                                LastState = gameState.Main_Menu;
                                SetNewMenuScreen(game, gameTime, soundManager, savesAndAchievements, gameState, gameManager, FlashBackgroundFX, graphics);
                            }
                            else if (gameState.Choice == 3)
                            {
                                gameState.State = gameState.Highscores;
                                iPage = 1; //que le premier choix soit le rush
                                SetNewMenuScreen(game, gameTime, soundManager, savesAndAchievements, gameState, gameManager, FlashBackgroundFX, graphics);
                            }
                            else if (gameState.Choice == 4)
                            {
                                gameState.State = gameState.Awards;
                                SetNewMenuScreen(game, gameTime, soundManager, savesAndAchievements, gameState, gameManager, FlashBackgroundFX, graphics);
                            }
                            else if (gameState.Choice == 5)
                            {
                                gameState.State = gameState.Options;
                                SetNewMenuScreen(game, gameTime, soundManager, savesAndAchievements, gameState, gameManager, FlashBackgroundFX, graphics);
                            }
                            else if (gameState.Choice == 6)
                            {
                                // In demo, entry 6 starts the purchase for the PlayerIndex
                                // matching controller index 1 to 4; any other index starts
                                // nothing. An exception is written to the console and skips the
                                // rebuild inside that try, but the rebuild after this block still
                                // runs.
                                if (DemoMode == true)
                                {
                                    if (ControllerIndex == 1)
                                    {
                                        try
                                        { savesAndAchievements.BuyTheGame(PlayerIndex.One, soundManager, gameState); SetNewMenuScreen(game, gameTime, soundManager, savesAndAchievements, gameState, gameManager, FlashBackgroundFX, graphics); }
                                        catch (Exception e)
                                        { Console.WriteLine("{0} Exception caught.", e); }
                                    }
                                    else if (ControllerIndex == 2)
                                    {
                                        try
                                        { savesAndAchievements.BuyTheGame(PlayerIndex.Two, soundManager, gameState); SetNewMenuScreen(game, gameTime, soundManager, savesAndAchievements, gameState, gameManager, FlashBackgroundFX, graphics); }
                                        catch (Exception e)
                                        { Console.WriteLine("{0} Exception caught.", e); }
                                    }
                                    else if (ControllerIndex == 3)
                                    {
                                        try
                                        { savesAndAchievements.BuyTheGame(PlayerIndex.Three, soundManager, gameState); SetNewMenuScreen(game, gameTime, soundManager, savesAndAchievements, gameState, gameManager, FlashBackgroundFX, graphics); }
                                        catch (Exception e)
                                        { Console.WriteLine("{0} Exception caught.", e); }
                                    }
                                    else if (ControllerIndex == 4)
                                    {
                                        try
                                        { savesAndAchievements.BuyTheGame(PlayerIndex.Four, soundManager, gameState); SetNewMenuScreen(game, gameTime, soundManager, savesAndAchievements, gameState, gameManager, FlashBackgroundFX, graphics); }
                                        catch (Exception e)
                                        { Console.WriteLine("{0} Exception caught.", e); }
                                    }
                                    fBoardUpdateDelay[ControllerIndex] = 0;
                                    LastState = gameState.Main_Menu;
                                }
                                else
                                {
                                    // Outside demo, entry 6 exits the game.
                                    game.Exit();
                                }
                                SetNewMenuScreen(game, gameTime, soundManager, savesAndAchievements, gameState, gameManager, FlashBackgroundFX, graphics);
                            }
                            else if (DemoMode == true && gameState.Choice == 7)
                            {
                                game.Exit();
                            }
                            // Runs after every main-menu confirm, whatever branch ran. The next
                            // screen therefore starts on entry 1 with LastState set to Main_Menu,
                            // which is what the shop and options use for back.
                            LastState = gameState.Main_Menu;
                            gameState.Choice = 1;
                            soundManager.PlaySound(soundManager.Selected02Sound);
                            fBoardUpdateDelay[ControllerIndex] = 0;
                        }
                    }
                    else if (gameState.State == gameState.Shop)
                    {
                        if (
                        (ctrlMgr.OKButton_IsPressed(ControllerIndex) && fBoardUpdateDelay[ControllerIndex] > fBoardUpdateInterval)
                        )
                        {
                            // Shop confirm. Entry n maps to upgrade slot n−1. Entry 9 is slot 8,
                            // which unlocks the third character type on the selection menus, and
                            // entries 1 and 2 are slots 0 and 1, which each add a continue. An
                            // owned upgrade toggles on or off. An unowned one is bought and
                            // switched on if Gold covers its price. In DemoMode nothing changes.
                            if (DemoMode == false)
                            {
                                if (savesAndAchievements.ShopUpgrade[gameState.Choice - 1] == true)
                                {
                                    savesAndAchievements.ShopUpgradeIsActivated[gameState.Choice - 1] = !savesAndAchievements.ShopUpgradeIsActivated[gameState.Choice - 1];
                                }
                                else if (savesAndAchievements.Gold >= savesAndAchievements.ShopUpgradePrice[gameState.Choice - 1])
                                {
                                    savesAndAchievements.ShopUpgrade[gameState.Choice - 1] = true;
                                    savesAndAchievements.ShopUpgradeIsActivated[gameState.Choice - 1] = true;
                                    // Gold is reduced by the price only after the upgrade is
                                    // marked owned and active. With 500 gold and a 300 price, 200
                                    // remains; with 200 gold, the purchase is refused and nothing
                                    // changes.
                                    savesAndAchievements.Gold -= savesAndAchievements.ShopUpgradePrice[gameState.Choice - 1];
                                    savesAndAchievements.UpdateGoldText();
                                }
                            }
                            // Update player texture:
                            gameManager.player[1].SetPlayerTexture(gameManager.player[1].playerType, savesAndAchievements);
                            // Both players reapply their current type after any shop confirm, so
                            // any change to the upgrade flags is passed to SetPlayerTexture at
                            // once.
                            gameManager.player[2].SetPlayerTexture(gameManager.player[2].playerType, savesAndAchievements);

                            soundManager.PlaySound(soundManager.Selected02Sound);
                            fBoardUpdateDelay[ControllerIndex] = 0;
                            SetNewMenuScreen(game, gameTime, soundManager, savesAndAchievements, gameState, gameManager, FlashBackgroundFX, graphics);
                        }
                    }
                    else if (gameState.State == gameState.Play_Menu)
                    {
                        // Play_Menu confirm clears the game and players the same way as a
                        // main-menu confirm, so every mode starts from unjoined, reset players.
                        if (
                        (ctrlMgr.OKButton_IsPressed(ControllerIndex) && fBoardUpdateDelay[ControllerIndex] > fBoardUpdateInterval)
                        )
                        {
                            gameManager.DeactivateAll();
                            for (int i = 1; i < gameManager.player.Length; i++)
                            {
                                gameManager.player[i].IsActive = false;
                                gameManager.player[i].Reset();
                                gameManager.player[i].Score = 0;
                            }

                            // Entries 1–4 all start the arcade story intro with types 1 and 2, no
                            // zombie, music track 6 and IntroTimer reset. They differ only in
                            // flags: 1 is rush, 2 normal, 3 rush with extreme difficulty, and 4
                            // extreme without rush.
                            if (gameState.Choice == 1)
                            {
                                gameState.State = gameState.Story_Intro;
                                StoryIntroState = 1; // Ensure that frame 1 is selected first
                                gameManager.player[1].SetPlayerTexture(1, savesAndAchievements);
                                gameManager.player[2].SetPlayerTexture(2, savesAndAchievements);
                                gameManager.player[1].isZombie = false;
                                gameManager.player[2].isZombie = false;
                                gameManager.ExtremeDifficulty = false;
                                gameManager.RushMode = true;
                                gameManager.GrannyUnleashed = false;
                                gameManager.SecondsTimerRush = 0.0f;
                                soundManager.playMusic(6);
                                IntroTimer = 0.0f;
                                SetNewMenuScreen(game, gameTime, soundManager, savesAndAchievements, gameState, gameManager, FlashBackgroundFX, graphics);
                            }
                            else if (gameState.Choice == 2)
                            {
                                gameState.State = gameState.Story_Intro;
                                StoryIntroState = 1; // Ensure that frame 1 is selected first
                                gameManager.player[1].SetPlayerTexture(1, savesAndAchievements);
                                gameManager.player[2].SetPlayerTexture(2, savesAndAchievements);
                                gameManager.player[1].isZombie = false;
                                gameManager.player[2].isZombie = false;
                                gameManager.ExtremeDifficulty = false;
                                gameManager.RushMode = false;
                                gameManager.GrannyUnleashed = false;
                                gameManager.SecondsTimerRush = 0.0f;
                                soundManager.playMusic(6);
                                IntroTimer = 0.0f;
                                SetNewMenuScreen(game, gameTime, soundManager, savesAndAchievements, gameState, gameManager, FlashBackgroundFX, graphics);
                            }
                            else if (gameState.Choice == 3)
                            {
                                gameState.State = gameState.Story_Intro;
                                StoryIntroState = 1; // Ensure that frame 1 is selected first
                                gameManager.player[1].SetPlayerTexture(1, savesAndAchievements);
                                gameManager.player[2].SetPlayerTexture(2, savesAndAchievements);
                                gameManager.player[1].isZombie = false;
                                gameManager.player[2].isZombie = false;
                                gameManager.ExtremeDifficulty = true;
                                gameManager.RushMode = true;
                                gameManager.GrannyUnleashed = false;
                                gameManager.SecondsTimerRush = 0.0f;
                                soundManager.playMusic(6);
                                IntroTimer = 0.0f;
                                SetNewMenuScreen(game, gameTime, soundManager, savesAndAchievements, gameState, gameManager, FlashBackgroundFX, graphics);
                            }
                            else if (gameState.Choice == 4)
                            {
                                gameState.State = gameState.Story_Intro;
                                StoryIntroState = 1; // Ensure that frame 1 is selected first
                                gameManager.player[1].SetPlayerTexture(1, savesAndAchievements);
                                gameManager.player[2].SetPlayerTexture(2, savesAndAchievements);
                                gameManager.player[1].isZombie = false;
                                gameManager.player[2].isZombie = false;
                                gameManager.ExtremeDifficulty = true;
                                gameManager.RushMode = false;
                                gameManager.GrannyUnleashed = false;
                                gameManager.SecondsTimerRush = 0.0f;
                                soundManager.playMusic(6);
                                IntroTimer = 0.0f;
                                SetNewMenuScreen(game, gameTime, soundManager, savesAndAchievements, gameState, gameManager, FlashBackgroundFX, graphics);
                            }
                            else if (gameState.Choice == 5)
                            {
                                // Entry 5 goes straight to the versus menu with player 2 flagged
                                // as the zombie; there is no intro and no music change.
                                gameState.State = gameState.Versus_Game_Menu;
                                gameManager.player[1].SetPlayerTexture(1, savesAndAchievements);
                                gameManager.player[2].SetPlayerTexture(2, savesAndAchievements);
                                gameManager.player[1].isZombie = false;
                                gameManager.player[2].isZombie = true;
                                gameManager.ExtremeDifficulty = false;
                                gameManager.RushMode = false;
                                gameManager.GrannyUnleashed = false;
                                gameManager.SecondsTimerRush = 0.0f;
                                SetNewMenuScreen(game, gameTime, soundManager, savesAndAchievements, gameState, gameManager, FlashBackgroundFX, graphics);
                            }
                            else if (gameState.Choice == 6)
                            {
                                // Entry 6 goes straight to the bonus mission menu with neither
                                // player a zombie.
                                gameState.State = gameState.Bonus_Mission_Menu;
                                gameManager.player[1].SetPlayerTexture(1, savesAndAchievements);
                                gameManager.player[2].SetPlayerTexture(2, savesAndAchievements);
                                gameManager.player[1].isZombie = false;
                                gameManager.player[2].isZombie = false;
                                gameManager.ExtremeDifficulty = false;
                                gameManager.RushMode = false;
                                gameManager.GrannyUnleashed = false;
                                gameManager.SecondsTimerRush = 0.0f;
                                SetNewMenuScreen(game, gameTime, soundManager, savesAndAchievements, gameState, gameManager, FlashBackgroundFX, graphics);
                            }
                            else if (gameState.Choice == 7)
                            {
                                // Entry 7 starts the Granny intro: types 4 and 5, both players on
                                // chairs, GrannyUnleashed set, and the same music and timer reset
                                // as the arcade intro.
                                gameState.State = gameState.Granny_Story_Intro;
                                StoryIntroState = 1; // Ensure that frame 1 is selected first
                                gameManager.player[1].SetPlayerTexture(4, savesAndAchievements);
                                gameManager.player[2].SetPlayerTexture(5, savesAndAchievements);
                                gameManager.player[1].IsChair = true;
                                gameManager.player[2].IsChair = true;
                                gameManager.player[1].isZombie = false;
                                gameManager.player[2].isZombie = false;
                                gameManager.ExtremeDifficulty = false;
                                gameManager.RushMode = false;
                                gameManager.GrannyUnleashed = true;
                                gameManager.SecondsTimerRush = 0.0f;
                                soundManager.playMusic(6);
                                IntroTimer = 0.0f;
                                SetNewMenuScreen(game, gameTime, soundManager, savesAndAchievements, gameState, gameManager, FlashBackgroundFX, graphics);
                            }
                            // Runs after every Play_Menu confirm. The highlight is reset after the
                            // branch's own rebuild, so this final rebuild sees Choice 1 on the new
                            // screen.
                            LastState = gameState.Main_Menu;
                            gameState.Choice = 1;
                            soundManager.PlaySound(soundManager.Selected02Sound);
                            fBoardUpdateDelay[ControllerIndex] = 0;
                            SetNewMenuScreen(game, gameTime, soundManager, savesAndAchievements, gameState, gameManager, FlashBackgroundFX, graphics);
                        }
                    }
                    else if (gameState.State == gameState.Story_Intro)
                    {
                        // The intro is rebuilt on every pass, because the page counter can also
                        // change from the timer at the top of Update.
                        SetNewMenuScreen(game, gameTime, soundManager, savesAndAchievements, gameState, gameManager, FlashBackgroundFX, graphics);
                        if (
                        (ctrlMgr.OKButton_IsPressed(ControllerIndex) && fBoardUpdateDelay[ControllerIndex] > fBoardUpdateInterval)
                        )
                        {
                            // Confirm advances one page and restarts the 5-second page timer. The
                            // page limit is checked at the top of the next Update, so a confirm on
                            // the last page reaches the menu one frame later.
                            StoryIntroState++;
                            IntroTimer = 0.0f;
                            soundManager.PlaySound(soundManager.Selected02Sound);
                            fBoardUpdateDelay[ControllerIndex] = 0;
                            SetNewMenuScreen(game, gameTime, soundManager, savesAndAchievements, gameState, gameManager, FlashBackgroundFX, graphics);
                        }
                    }
                    else if (gameState.State == gameState.Granny_Story_Intro)
                    {
                        // Same per-pass rebuild and confirm paging for the Granny intro, whose
                        // limit of 4 is checked at the top of Update.
                        SetNewMenuScreen(game, gameTime, soundManager, savesAndAchievements, gameState, gameManager, FlashBackgroundFX, graphics);
                        if (
                        (ctrlMgr.OKButton_IsPressed(ControllerIndex) && fBoardUpdateDelay[ControllerIndex] > fBoardUpdateInterval)
                        )
                        {
                            StoryIntroState++;
                            IntroTimer = 0.0f;
                            soundManager.PlaySound(soundManager.Selected02Sound);
                            fBoardUpdateDelay[ControllerIndex] = 0;
                            SetNewMenuScreen(game, gameTime, soundManager, savesAndAchievements, gameState, gameManager, FlashBackgroundFX, graphics);
                        }
                    }

                    // Game over is handled in a separate if chain from the back and confirm checks
                    // above, so it is evaluated on the same pass after them.
                    if (gameState.State == gameState.Game_Over)
                    {
                        SetNewMenuScreen(game, gameTime, soundManager, savesAndAchievements, gameState, gameManager, FlashBackgroundFX, graphics);
                        // With continues left, pause or confirm on entry 1 restarts the current
                        // World and spends one continue, while confirm on entry 2 returns to the
                        // main menu. With none left, pause or confirm on entry 1 returns to the
                        // main menu.
                        if (gameManager.Continues >= 1)
                        {
                            if ((ctrlMgr.PauseButton_IsPressed(ControllerIndex) ||
                                (gameState.Choice == 1 && ctrlMgr.OKButton_IsPressed(ControllerIndex))) &&
                                fBoardUpdateDelay[ControllerIndex] > fBoardUpdateInterval)
                            {
                                fBoardUpdateDelay[ControllerIndex] = 0;
                                gameManager.DeactivateAll();
                                gameManager.StartNewGame(gameManager.World, false);
                                soundManager.PlaySound(soundManager.Selector03reverseSound);
                                // State becomes In_Game after StartNewGame, so the overlay alphas
                                // are cleared at the top of the next Update.
                                gameState.State = gameState.In_Game;
                                gameManager.Continues--;
                                SetNewMenuScreen(game, gameTime, soundManager, savesAndAchievements, gameState, gameManager, FlashBackgroundFX, graphics);
                            }
                            if ((ctrlMgr.MineButton_IsPressed(ControllerIndex) ||
                                (gameState.Choice == 2 && ctrlMgr.OKButton_IsPressed(ControllerIndex))) &&
                                fBoardUpdateDelay[ControllerIndex] > fBoardUpdateInterval)
                            {
                                fBoardUpdateDelay[ControllerIndex] = 0;
                                gameState.State = gameState.Main_Menu;
                                gameManager.DeactivateAll();
                                soundManager.PlaySound(soundManager.Selector03reverseSound);
                                SetNewMenuScreen(game, gameTime, soundManager, savesAndAchievements, gameState, gameManager, FlashBackgroundFX, graphics);
                            }
                        }
                        else
                        {
                            if ((ctrlMgr.PauseButton_IsPressed(ControllerIndex) ||
                                ctrlMgr.MineButton_IsPressed(ControllerIndex) ||
                                (gameState.Choice == 1 && ctrlMgr.OKButton_IsPressed(ControllerIndex))) &&
                                fBoardUpdateDelay[ControllerIndex] > fBoardUpdateInterval)
                            {
                                fBoardUpdateDelay[ControllerIndex] = 0;
                                gameState.State = gameState.Main_Menu;
                                gameManager.DeactivateAll();
                                soundManager.PlaySound(soundManager.Selector03reverseSound);
                                SetNewMenuScreen(game, gameTime, soundManager, savesAndAchievements, gameState, gameManager, FlashBackgroundFX, graphics);
                            }
                        }
                    }

                    #region Arcade_Game_Menu
                    else if (gameState.State == gameState.Arcade_Game_Menu)
                    {
                        // Arcade confirm either starts the game, when this controller owns an
                        // active player, or joins this controller as the next free player. Player
                        // 1 is filled first, and each player joins only from a controller other
                        // than the one the other player holds, so one controller never drives
                        // both.
                        if (
                        (ctrlMgr.OKButton_IsPressed(ControllerIndex) && fBoardUpdateDelay[ControllerIndex] > fBoardUpdateInterval)
                        )
                        {
                            if ((gameManager.player[1].IsActive == true && gameManager.player[1].gamePad == ControllerIndex)
                                || (gameManager.player[2].IsActive == true && gameManager.player[2].gamePad == ControllerIndex))
                            {
                                gameManager.player[1].isZombie = false;
                                gameManager.player[2].isZombie = false;
                                gameManager.camera.setSingle();
                                // If player 2 never joined but still holds player 1's controller
                                // index, its index is set to −1 so it no longer matches player 1's
                                // controller.
                                if (gameManager.player[2].gamePad == gameManager.player[1].gamePad &&
                                    gameManager.player[2].IsActive == false)
                                {
                                    gameManager.player[2].gamePad = -1;
                                }
                                LastState = gameState.Arcade_Game_Menu;
                                gameManager.GameMode = 1;

                                // Continues are 3 plus one for each of shop slots 0 and 1 that is
                                // switched on: both on gives 5, one gives 4, and none gives 3.
                                if (savesAndAchievements.ShopUpgradeIsActivated[0] == true && savesAndAchievements.ShopUpgradeIsActivated[1] == true)
                                { gameManager.Continues = 5; }
                                else if (savesAndAchievements.ShopUpgradeIsActivated[0] == true || savesAndAchievements.ShopUpgradeIsActivated[1] == true)
                                { gameManager.Continues = 4; }
                                else
                                { gameManager.Continues = 3; }

                                // The arcade game always starts in world 1; the rush and
                                // difficulty flags were set on Play_Menu.
                                gameManager.StartNewGame(1, false);
                                SetNewMenuScreen(game, gameTime, soundManager, savesAndAchievements, gameState, gameManager, FlashBackgroundFX, graphics);
                            }
                            else if (gameManager.player[1].IsActive == false && gameManager.player[2].IsActive == false)
                            {
                                gameManager.player[1].gamePad = ControllerIndex;
                                // The joined player's name comes from GetGamerTagInt for this
                                // controller index.
                                gameManager.player[1].Name = savesAndAchievements.GetGamerTagInt(ControllerIndex);
                                gameManager.player[1].IsActive = true;
                                SetNewMenuScreen(game, gameTime, soundManager, savesAndAchievements, gameState, gameManager, FlashBackgroundFX, graphics);
                            }
                            else if (gameManager.player[1].IsActive == false && gameManager.player[2].IsActive == true &&
                                gameManager.player[2].gamePad != ControllerIndex)
                            {
                                gameManager.player[1].gamePad = ControllerIndex;
                                gameManager.player[1].Name = savesAndAchievements.GetGamerTagInt(ControllerIndex);
                                gameManager.player[1].IsActive = true;
                                SetNewMenuScreen(game, gameTime, soundManager, savesAndAchievements, gameState, gameManager, FlashBackgroundFX, graphics);
                            }
                            else if (gameManager.player[2].IsActive == false && gameManager.player[1].IsActive == true &&
                                gameManager.player[1].gamePad != ControllerIndex)
                            {
                                gameManager.player[2].gamePad = ControllerIndex;
                                gameManager.player[2].Name = savesAndAchievements.GetGamerTagInt(ControllerIndex);
                                gameManager.player[2].IsActive = true;
                                SetNewMenuScreen(game, gameTime, soundManager, savesAndAchievements, gameState, gameManager, FlashBackgroundFX, graphics);
                            }
                            // The confirm sound and timer reset run for every accepted press,
                            // including one that neither starts nor joins, such as a third
                            // controller when both players have joined.
                            soundManager.PlaySound(soundManager.Selected02Sound);
                            fBoardUpdateDelay[ControllerIndex] = 0;
                        }
                    }
                    #endregion
                    #region Granny_Unleashed_Menu
                    else if (gameState.State == gameState.Granny_Unleashed_Menu)
                    {
                        // Same join-or-start flow as the arcade menu, but both players are put on
                        // chairs, the game starts in world 9, and LastState is set to
                        // Arcade_Game_Menu.
                        if (
                        (ctrlMgr.OKButton_IsPressed(ControllerIndex) && fBoardUpdateDelay[ControllerIndex] > fBoardUpdateInterval)
                        )
                        {
                            if ((gameManager.player[1].IsActive == true && gameManager.player[1].gamePad == ControllerIndex)
                                || (gameManager.player[2].IsActive == true && gameManager.player[2].gamePad == ControllerIndex))
                            {
                                gameManager.player[1].isZombie = false;
                                gameManager.player[2].isZombie = false;
                                gameManager.player[1].IsChair = true;
                                gameManager.player[2].IsChair = true;
                                gameManager.camera.setSingle();
                                if (gameManager.player[2].gamePad == gameManager.player[1].gamePad &&
                                    gameManager.player[2].IsActive == false)
                                {
                                    gameManager.player[2].gamePad = -1;
                                }
                                LastState = gameState.Arcade_Game_Menu;
                                gameManager.GameMode = 1;

                                // Same continue count as arcade: 3, plus one for each of shop
                                // slots 0 and 1 that is on.
                                if (savesAndAchievements.ShopUpgradeIsActivated[0] == true && savesAndAchievements.ShopUpgradeIsActivated[1] == true)
                                { gameManager.Continues = 5; }
                                else if (savesAndAchievements.ShopUpgradeIsActivated[0] == true || savesAndAchievements.ShopUpgradeIsActivated[1] == true)
                                { gameManager.Continues = 4; }
                                else
                                { gameManager.Continues = 3; }

                                gameManager.StartNewGame(9, false);
                                SetNewMenuScreen(game, gameTime, soundManager, savesAndAchievements, gameState, gameManager, FlashBackgroundFX, graphics);
                            }
                            else if (gameManager.player[1].IsActive == false && gameManager.player[2].IsActive == false)
                            {
                                gameManager.player[1].gamePad = ControllerIndex;
                                gameManager.player[1].Name = savesAndAchievements.GetGamerTagInt(ControllerIndex);
                                gameManager.player[1].IsActive = true;
                                SetNewMenuScreen(game, gameTime, soundManager, savesAndAchievements, gameState, gameManager, FlashBackgroundFX, graphics);
                            }
                            else if (gameManager.player[1].IsActive == false && gameManager.player[2].IsActive == true &&
                                gameManager.player[2].gamePad != ControllerIndex)
                            {
                                gameManager.player[1].gamePad = ControllerIndex;
                                gameManager.player[1].Name = savesAndAchievements.GetGamerTagInt(ControllerIndex);
                                gameManager.player[1].IsActive = true;
                                SetNewMenuScreen(game, gameTime, soundManager, savesAndAchievements, gameState, gameManager, FlashBackgroundFX, graphics);
                            }
                            else if (gameManager.player[2].IsActive == false && gameManager.player[1].IsActive == true &&
                                gameManager.player[1].gamePad != ControllerIndex)
                            {
                                gameManager.player[2].gamePad = ControllerIndex;
                                gameManager.player[2].Name = savesAndAchievements.GetGamerTagInt(ControllerIndex);
                                gameManager.player[2].IsActive = true;
                                SetNewMenuScreen(game, gameTime, soundManager, savesAndAchievements, gameState, gameManager, FlashBackgroundFX, graphics);
                            }
                            soundManager.PlaySound(soundManager.Selected02Sound);
                            fBoardUpdateDelay[ControllerIndex] = 0;
                        }
                    }
                    #endregion
                    #region Versus_Game_Menu
                    else if (gameState.State == gameState.Versus_Game_Menu)
                    {
                        // Versus confirm starts only when both players have joined and the press
                        // comes from one of their controllers. Until then, a confirm joins this
                        // controller into the next free slot.
                        if (
                        (ctrlMgr.OKButton_IsPressed(ControllerIndex) && fBoardUpdateDelay[ControllerIndex] > fBoardUpdateInterval)
                        )
                        {
                            if (gameManager.player[1].IsActive == true && gameManager.player[2].IsActive == true)
                            {
                                if (gameManager.player[1].gamePad == ControllerIndex || gameManager.player[2].gamePad == ControllerIndex)
                                {
                                    gameManager.camera.setDouble();

                                    fBoardUpdateDelay[ControllerIndex] = 0;
                                    LastState = gameState.Versus_Game_Menu;
                                    gameManager.GameMode = 2;
                                    // MissionChoice 1, 2 and 3 map to worlds 1, 2 and 6. Each
                                    // starts with a 120-second timer, calls
                                    // StopScrollWithSpawnZone, and has ShowTimer turned on.
                                    if (MissionChoice == 1)
                                    {
                                        gameManager.StartNewGame(1, false);
                                        gameManager.SecondsTimer = 120.0f;
                                        gameManager.StopScrollWithSpawnZone();
                                    }
                                    else if (MissionChoice == 2)
                                    {
                                        gameManager.StartNewGame(2, false);
                                        gameManager.SecondsTimer = 120.0f;
                                        gameManager.StopScrollWithSpawnZone();
                                    }
                                    else if (MissionChoice == 3)
                                    {
                                        gameManager.StartNewGame(6, false);
                                        gameManager.SecondsTimer = 120.0f;
                                        gameManager.StopScrollWithSpawnZone();
                                    }
                                    gameManager.ShowTimer = true;
                                    soundManager.PlaySound(soundManager.Selected02Sound);
                                    SetNewMenuScreen(game, gameTime, soundManager, savesAndAchievements, gameState, gameManager, FlashBackgroundFX, graphics);
                                }
                            }
                            else
                            {
                                if (gameManager.player[1].IsActive == false && gameManager.player[2].IsActive == false)
                                {
                                    gameManager.player[1].gamePad = ControllerIndex;
                                    gameManager.player[1].Name = savesAndAchievements.GetGamerTagInt(ControllerIndex);
                                    gameManager.player[1].IsActive = true;
                                    SetNewMenuScreen(game, gameTime, soundManager, savesAndAchievements, gameState, gameManager, FlashBackgroundFX, graphics);
                                }
                                else if (gameManager.player[1].IsActive == false && gameManager.player[2].IsActive == true &&
                                    gameManager.player[2].gamePad != ControllerIndex)
                                {
                                    gameManager.player[1].gamePad = ControllerIndex;
                                    gameManager.player[1].Name = savesAndAchievements.GetGamerTagInt(ControllerIndex);
                                    gameManager.player[1].IsActive = true;
                                    SetNewMenuScreen(game, gameTime, soundManager, savesAndAchievements, gameState, gameManager, FlashBackgroundFX, graphics);
                                }
                                else if (gameManager.player[2].IsActive == false && gameManager.player[1].IsActive == true &&
                                    gameManager.player[1].gamePad != ControllerIndex)
                                {
                                    gameManager.player[2].gamePad = ControllerIndex;
                                    gameManager.player[2].Name = savesAndAchievements.GetGamerTagInt(ControllerIndex);
                                    gameManager.player[2].IsActive = true;
                                    SetNewMenuScreen(game, gameTime, soundManager, savesAndAchievements, gameState, gameManager, FlashBackgroundFX, graphics);
                                }
                            }
                            // The timer is reset for every accepted press, including one from a
                            // third controller while both players have joined, which does nothing
                            // else.
                            fBoardUpdateDelay[ControllerIndex] = 0;
                        }
                    }
                    #endregion
                    else if (gameState.State == gameState.End_Game_Versus)
                    {
                        // EndGameVersusTimer counts loop passes, not seconds. Because it sits
                        // inside the controller loop, it rises once per controller index each
                        // frame; with four indices, 400 is reached after 100 frames. At the limit
                        // the game returns to the versus menu with GameMode 2, and from 250 on a
                        // confirm returns early.
                        SetNewMenuScreen(game, gameTime, soundManager, savesAndAchievements, gameState, gameManager, FlashBackgroundFX, graphics);
                        if (EndGameVersusTimer < 400)
                        { EndGameVersusTimer++; }
                        else
                        {
                            soundManager.PlaySound(soundManager.Selected02Sound);
                            gameManager.GameMode = 2;
                            gameState.State = gameState.Versus_Game_Menu;
                            EndGameVersusTimer = 0;
                            SetNewMenuScreen(game, gameTime, soundManager, savesAndAchievements, gameState, gameManager, FlashBackgroundFX, graphics);
                        }
                        if (EndGameVersusTimer >= 250 &&
                            ctrlMgr.OKButton_IsPressed(ControllerIndex)
                            && fBoardUpdateDelay[ControllerIndex] > fBoardUpdateInterval)
                        {
                            soundManager.PlaySound(soundManager.Selected02Sound);
                            fBoardUpdateDelay[ControllerIndex] = 0;
                            gameManager.GameMode = 2;
                            gameState.State = gameState.Versus_Game_Menu;
                            EndGameVersusTimer = 0;
                            SetNewMenuScreen(game, gameTime, soundManager, savesAndAchievements, gameState, gameManager, FlashBackgroundFX, graphics);
                        }
                    }
                    else if (gameState.State == gameState.Bonus_Mission_Menu)
                    {
                        // Bonus confirm uses the same join-or-start flow. It starts world 99 with
                        // no continues, and LastState is set to Arcade_Game_Menu.
                        if (
                        (ctrlMgr.OKButton_IsPressed(ControllerIndex) && fBoardUpdateDelay[ControllerIndex] > fBoardUpdateInterval)
                        )
                        {
                            if ((gameManager.player[1].IsActive == true && gameManager.player[1].gamePad == ControllerIndex)
                                || (gameManager.player[2].IsActive == true && gameManager.player[2].gamePad == ControllerIndex))
                            {
                                gameManager.player[1].isZombie = false;
                                gameManager.player[2].isZombie = false;
                                gameManager.camera.setSingle();
                                if (gameManager.player[2].gamePad == gameManager.player[1].gamePad &&
                                    gameManager.player[2].IsActive == false)
                                {
                                    gameManager.player[2].gamePad = -1;
                                }
                                LastState = gameState.Arcade_Game_Menu;
                                gameManager.GameMode = 1;

                                gameManager.Continues = 0;

                                gameManager.StartNewGame(99, false);
                                SetNewMenuScreen(game, gameTime, soundManager, savesAndAchievements, gameState, gameManager, FlashBackgroundFX, graphics);
                            }
                            else if (gameManager.player[1].IsActive == false && gameManager.player[2].IsActive == false)
                            {
                                gameManager.player[1].gamePad = ControllerIndex;
                                gameManager.player[1].Name = savesAndAchievements.GetGamerTagInt(ControllerIndex);
                                gameManager.player[1].IsActive = true;
                                SetNewMenuScreen(game, gameTime, soundManager, savesAndAchievements, gameState, gameManager, FlashBackgroundFX, graphics);
                            }
                            else if (gameManager.player[1].IsActive == false && gameManager.player[2].IsActive == true &&
                                gameManager.player[2].gamePad != ControllerIndex)
                            {
                                gameManager.player[1].gamePad = ControllerIndex;
                                gameManager.player[1].Name = savesAndAchievements.GetGamerTagInt(ControllerIndex);
                                gameManager.player[1].IsActive = true;
                                SetNewMenuScreen(game, gameTime, soundManager, savesAndAchievements, gameState, gameManager, FlashBackgroundFX, graphics);
                            }
                            else if (gameManager.player[2].IsActive == false && gameManager.player[1].IsActive == true &&
                                gameManager.player[1].gamePad != ControllerIndex)
                            {
                                gameManager.player[2].gamePad = ControllerIndex;
                                gameManager.player[2].Name = savesAndAchievements.GetGamerTagInt(ControllerIndex);
                                gameManager.player[2].IsActive = true;
                                SetNewMenuScreen(game, gameTime, soundManager, savesAndAchievements, gameState, gameManager, FlashBackgroundFX, graphics);
                            }
                            soundManager.PlaySound(soundManager.Selected02Sound);
                            fBoardUpdateDelay[ControllerIndex] = 0;
                        }
                    }
                    else if (gameState.State == gameState.Pause)
                    {
                        // Pause is rebuilt on every pass, since the fade cycle above changes iPage
                        // while the menu is open.
                        SetNewMenuScreen(game, gameTime, soundManager, savesAndAchievements, gameState, gameManager, FlashBackgroundFX, graphics);
                        if (
                       (ctrlMgr.OKButton_IsPressed(ControllerIndex) &&
                       fBoardUpdateDelay[ControllerIndex] > fBoardUpdateInterval)
                       )
                        {
                            // Entries: 1 resumes, 2 opens the shop and 3 the options, both
                            // recording Pause as LastState so back returns here, and 4 quits to
                            // the main menu.
                            if (gameState.Choice == 1)
                            {
                                fBoardUpdateDelay[ControllerIndex] = 0;
                                gameState.State = gameState.In_Game;
                                SetNewMenuScreen(game, gameTime, soundManager, savesAndAchievements, gameState, gameManager, FlashBackgroundFX, graphics);
                            }

                            else if (gameState.Choice == 2)
                            {
                                gameState.State = gameState.Shop;
                                LastState = gameState.Pause;
                                SetNewMenuScreen(game, gameTime, soundManager, savesAndAchievements, gameState, gameManager, FlashBackgroundFX, graphics);
                            }
                            else if (gameState.Choice == 3)
                            {
                                gameState.State = gameState.Options;
                                LastState = gameState.Pause;
                                SetNewMenuScreen(game, gameTime, soundManager, savesAndAchievements, gameState, gameManager, FlashBackgroundFX, graphics);
                            }
                            else if (gameState.Choice == 4)
                            {
                                // Quitting from pause passes each joined player to ScoreManager,
                                // saves, stops the music, and goes to the main menu on entry 1.
                                gameState.State = gameState.Main_Menu;
                                if (gameManager.player[1].IsActive)
                                { gameManager.ScoreManager(gameManager.player[1]); }
                                if (gameManager.player[2].IsActive)
                                { gameManager.ScoreManager(gameManager.player[2]); }
                                savesAndAchievements.Save(gameManager, gameState, soundManager);
                                gameState.Choice = 1;

                                fBoardUpdateDelay[ControllerIndex] = 0;
                                soundManager.StopMusic();
                                SetNewMenuScreen(game, gameTime, soundManager, savesAndAchievements, gameState, gameManager, FlashBackgroundFX, graphics);
                            }
                            // Runs after any pause confirm, including entries with no action, so
                            // each confirm costs one full interval before the next.
                            fBoardUpdateDelay[ControllerIndex] = 0;
                            soundManager.PlaySound(soundManager.Selected02Sound);
                        }

                        if (ctrlMgr.MineButton_IsPressed(ControllerIndex) || ctrlMgr.BackButton_IsPressed(ControllerIndex))
                        {
                            if (gameManager.player[1].IsActive == true &&
                                gameManager.player[1].gamePad == ControllerIndex &&
                                fBoardUpdateDelay[ControllerIndex] > fBoardUpdateInterval)
                            {
                                fBoardUpdateDelay[ControllerIndex] = 0;
                                gameManager.player[1].IsActive = false;
                                gameManager.player[1].ButtonTimer = 0.0f;
                                gameState.State = gameState.In_Game;
                                soundManager.PlaySound(soundManager.Selector03reverseSound);
                                SetNewMenuScreen(game, gameTime, soundManager, savesAndAchievements, gameState, gameManager, FlashBackgroundFX, graphics);
                            }
                        }

                        if ((ctrlMgr.MineButton_IsPressed(ControllerIndex) || ctrlMgr.BackButton_IsPressed(ControllerIndex)) &&
                            (gameManager.player[2].IsActive == true &&
                            gameManager.player[2].gamePad == ControllerIndex &&
                            fBoardUpdateDelay[ControllerIndex] > fBoardUpdateInterval))
                        {
                            fBoardUpdateDelay[ControllerIndex] = 0;
                            gameManager.player[2].IsActive = false;
                            gameManager.player[2].ButtonTimer = 0.0f;
                            gameState.State = gameState.In_Game;
                            soundManager.PlaySound(soundManager.Selector03reverseSound);
                            SetNewMenuScreen(game, gameTime, soundManager, savesAndAchievements, gameState, gameManager, FlashBackgroundFX, graphics);
                        }
                    }
                    else if (gameState.State == gameState.End_Game)
                    {
                        // End_Game is rebuilt on every pass. Confirm returns to the main menu
                        // while YEndTexts is below 1080, with a fixed 2-second delay instead of
                        // fBoardUpdateInterval. After a confirm or back press, the buttons must
                        // stay released for over 2 seconds.
                        SetNewMenuScreen(game, gameTime, soundManager, savesAndAchievements, gameState, gameManager, FlashBackgroundFX, graphics);
                        if (YEndTexts < 1080 &&
                            ctrlMgr.OKButton_IsPressed(ControllerIndex)
                            && fBoardUpdateDelay[ControllerIndex] > 2)
                        {
                            fBoardUpdateDelay[ControllerIndex] = 0;
                            gameState.State = gameState.Main_Menu;
                            soundManager.PlaySound(soundManager.Selector03reverseSound);
                            SetNewMenuScreen(game, gameTime, soundManager, savesAndAchievements, gameState, gameManager, FlashBackgroundFX, graphics);
                        }
                    }
                    // The bar timer grows on every pass whatever is held. This makes held
                    // directions repeat once per fBoardUpdateIntervalBar, and each accepted move
                    // zeroes it.
                    fBoardUpdateDelayBar[ControllerIndex] += t;
                }
                #endregion
            }
        }
    }
}
