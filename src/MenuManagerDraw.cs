/*
 * Draws every menu, story page, score table and scrolling text page of MenuManager from one
 * method, picking what to show by comparing gameState.State with the state values held on
 * GameState. The screens share class fields: Lines holds the text rows each screen fills or reads,
 * MenuBarAlpha drives the pulsing highlight, MaxChoice and iPage set how many rows and which page
 * are shown, and YEndTexts carries the scroll offset from one call to the next. Row positions come
 * from the UserMenu helpers, given the screen size and a row number. Every call draws through the
 * given spriteBatch, so it has to run between that batch's Begin and End.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace JimmyVsZombies
{
    public partial class MenuManager
    {
# region Draw Menu

        /// <summary>
        /// Draws whichever screen matches gameState.State, layering the background first and then
        /// the screen's own widgets. It is not purely a draw call: it advances the scrolling lines,
        /// scrolls the end and credit texts, overwrites several Lines[].Str values, and can switch
        /// gameState.State to Main_Menu. Every movement here is counted in draw calls, not
        /// gameTime, so scroll speeds follow the frame rate.
        /// </summary>
        public void DrawMenus(Game game, SpriteBatch spriteBatch, GameTime gameTime, GameState gameState, SavesAndAchievements savesAndAchievements, GameManager gameManager, SoundManager soundManager, GraphicsDeviceManager graphics, FlashEffect FlashBackgroundFX, int GameWidth, int GameHeight)
        {
            #region Background
            // Intro and In_Game draw nothing here. The scrolling lines only advance on screens
            // that reach this block, so they freeze during play.
            if (gameState.State != gameState.Intro
                && gameState.State != gameState.In_Game)
            {
                // The background is a five-way if/else chain, so exactly one of its branches runs
                // per call. The grid, the logo and the green lines below are then drawn over
                // whichever branch ran. Story_Intro draws no menu background of its own, only the
                // current page image, so nothing from the zombie background sits behind the story
                // pictures.
                if (gameState.State == gameState.Story_Intro)
                {
                    // dessiner le scenario
                    for (int i = 0; i < StoryImage.Length; i++)
                    {
                        // StoryIntroState 1 to 6 shows StoryImage[0] to StoryImage[5], and 7 is
                        // the closing page with the controller hint. The image is 640x360, centred
                        // horizontally with its top at GameHeight / 2 - 296. For example, at
                        // 1280x720 it is drawn at x = 320, y = 64.
                        if (StoryIntroState == i + 1)
                        {
                            // The destination rectangle scales each texture to 640x360 whatever
                            // its own size, so a page image of another size is stretched rather
                            // than cropped. A StoryIntroState of 0, or one above
                            // StoryImage.Length, matches no index in this loop and draws no image.
                            spriteBatch.Draw(StoryImage[i], new Rectangle(GameWidth / 2 - 320, GameHeight / 2 - 360 + 64,
                640, 360), Color.White);
                        }
                    }

                    // dessiner la fin du scenario
                    if (StoryIntroState == 7)
                    {

                        // The origin is the texture centre, so the container centres on the row-0
                        // text position. It is drawn before Lines[0] so the title text sits on
                        // top.
                        spriteBatch.Draw(t2dUISlotContainer, UserMenu.vCenterMenuText(GameWidth, GameHeight, 0), new Rectangle(0, 0, t2dUISlotContainer.Width, t2dUISlotContainer.Height), Color.White, 0, new Vector2(t2dUISlotContainer.Width / 2,
t2dUISlotContainer.Height / 2), 1.0f, SpriteEffects.None, 0);

                        // Passing Button_Unselected as the slot draws that button texture behind
                        // the text. An alpha of 100 tints the slot with Color(100, 100, 100, 100)
                        // and scales the Unselected text colour by 100 / 255, about 0.39, so the
                        // title stays dim. Passing false picks the Unselected colour of Lines[0].
                        Lines[0].Draw(spriteBatch, spriteFont, UserMenu.vCenterMenuText(GameWidth, GameHeight, 0), Button_Unselected, 100, false);

                        // The controller image is drawn at its native size from the top-left
                        // corner, not stretched to the screen.
                        spriteBatch.Draw(t2dController, new Vector2(0, 0), Color.White);
                        // Subtracting half the measured width centres the hint. Its baseline is
                        // YplaceUI[1] above the bottom, the same footer line the other hints use.
                        gameManager.gameUI.DrawString(gameManager.gameUI.spriteFontWhite, "Press the Fire Button quickly to shoot faster", new Vector2(GameWidth / 2 - gameManager.gameUI.spriteFontWhite.MeasureString("Press the Fire Button quickly to shoot faster").X / 2, GameHeight - gameManager.gameUI.YplaceUI[1]), Color.LightGreen);
                    }

                    // dessiner le message presser B pour passer
                    else
                    {
                        // Subtracting the full measured width right-aligns the text to
                        // UIZeroPlace[2]. The fade is 45 + MenuBarAlpha / 2 on all four channels,
                        // so it pulses at half strength over a floor of 45 and never fades fully
                        // out.
                        gameManager.gameUI.DrawString(gameManager.gameUI.spriteFontWhite, "Press B or Back to skip", new Vector2(gameManager.gameUI.UIZeroPlace[2] - gameManager.gameUI.spriteFontWhite.MeasureString("Press B or Back to skip").X, GameHeight - gameManager.gameUI.YplaceUI[1]), new Color(45 + MenuBarAlpha / 2, 45 + MenuBarAlpha / 2, 45 + MenuBarAlpha / 2, 45 + MenuBarAlpha / 2));
                    }

                }
                else if (gameState.State == gameState.Granny_Story_Intro)
                {
                    // dessiner le scenario
                    for (int i = 0; i < 2; i++)
                    {
                        // The granny intro has two pages, with StoryIntroState 3 as its closing
                        // page, so the page numbers differ from the main intro.
                        if (StoryIntroState == i + 1)
                        {
                            // The loop bound is the constant 2 rather than
                            // GrannyStoryImage.Length, so the array needs at least two textures,
                            // and any beyond the second are never shown here. The rectangle is the
                            // same 640x360 box as the main intro, at x = 320, y = 64 on a 1280x720
                            // screen.
                            spriteBatch.Draw(GrannyStoryImage[i], new Rectangle(GameWidth / 2 - 320, GameHeight / 2 - 360 + 64,
                640, 360), Color.White);
                        }
                    }

                    // dessiner la fin du scenario
                    if (StoryIntroState == 3)
                    {

                        // The closing page reuses the main intro layout: the slot container is
                        // centred on the row-0 position first, and Lines[0] is drawn over it next.
                        spriteBatch.Draw(t2dUISlotContainer, UserMenu.vCenterMenuText(GameWidth, GameHeight, 0), new Rectangle(0, 0, t2dUISlotContainer.Width, t2dUISlotContainer.Height), Color.White, 0, new Vector2(t2dUISlotContainer.Width / 2,
t2dUISlotContainer.Height / 2), 1.0f, SpriteEffects.None, 0);

                        // This branch only reads Lines[0].Str and never writes it, so the title
                        // shown here is whatever string was last stored in that shared slot.
                        Lines[0].Draw(spriteBatch, spriteFont, UserMenu.vCenterMenuText(GameWidth, GameHeight, 0), Button_Unselected, 100, false);

                        // t2dController is drawn at native size from the top-left corner, the same
                        // placement as on the main intro's closing page.
                        spriteBatch.Draw(t2dController, new Vector2(0, 0), Color.White);
                        // Only the hint text differs from the main intro's closing page. It is
                        // centred by subtracting half its measured width and sits on the same
                        // footer line, YplaceUI[1] above the bottom.
                        gameManager.gameUI.DrawString(gameManager.gameUI.spriteFontWhite, "You will loose a life if you kill an old man", new Vector2(GameWidth / 2 - gameManager.gameUI.spriteFontWhite.MeasureString("You will loose a life if you kill an old man").X / 2, GameHeight - gameManager.gameUI.YplaceUI[1]), Color.LightGreen);
                    }

                    // dessiner le message presser B pour passer
                    else
                    {
                        // This skip prompt is identical to the main intro's, including the 45 +
                        // MenuBarAlpha / 2 fade. For example, MenuBarAlpha 100 gives 95 on every
                        // channel.
                        gameManager.gameUI.DrawString(gameManager.gameUI.spriteFontWhite, "Press B or Back to skip", new Vector2(gameManager.gameUI.UIZeroPlace[2] - gameManager.gameUI.spriteFontWhite.MeasureString("Press B or Back to skip").X, GameHeight - gameManager.gameUI.YplaceUI[1]), new Color(45 + MenuBarAlpha / 2, 45 + MenuBarAlpha / 2, 45 + MenuBarAlpha / 2, 45 + MenuBarAlpha / 2));
                    }

                }
                else if (gameState.State == gameState.Pause
                  || gameState.State == gameState.End_Game)
                {
                    // Pause and End_Game dim the scene with the black pixel stretched over the
                    // whole screen. GameOverAndPauseAplha sets how dark it gets.
                    spriteBatch.Draw(gameManager.FlashBackgroundFX.t2dBlackPixel, new Rectangle(0, 0, GameWidth,
                GameHeight), new Color(GameOverAndPauseAplha, GameOverAndPauseAplha, GameOverAndPauseAplha, GameOverAndPauseAplha));
                }
                else if (gameState.State == gameState.Game_Over)
                {

                    // Game_Over uses its own full-screen image, faded by the same value as the
                    // pause dimming.
                    spriteBatch.Draw(t2dGameOver, new Rectangle(0, 0, GameWidth,
                GameHeight), new Color(GameOverAndPauseAplha, GameOverAndPauseAplha, GameOverAndPauseAplha, GameOverAndPauseAplha));
                }
                else if (gameState.State != gameState.Game_Over
                         && gameState.State != gameState.Pause
                         && gameState.State != gameState.End_Game)
                {
                    // Every other screen that reaches the background chain gets the zombie menu
                    // background here, including the title, the list menus, the character-select
                    // screens, awards, shop, high scores, credits and the control pages. The
                    // condition holds for every state that gets this far, so this branch acts as
                    // the default. ZombiesMenuBackgroundAplha on all four channels sets how
                    // strongly it shows.
                    spriteBatch.Draw(t2dMenuBackground, new Rectangle(0, 0, GameWidth,
                                GameHeight), new Color(ZombiesMenuBackgroundAplha, ZombiesMenuBackgroundAplha, ZombiesMenuBackgroundAplha, ZombiesMenuBackgroundAplha));
                }

                // The grid fades opposite to the button pulse, at 150 - MenuBarAlpha. For example,
                // MenuBarAlpha 50 gives 100.
                spriteBatch.Draw(t2dGrid, new Rectangle(0, 0, GameWidth,
                        GameHeight), new Color(150 - MenuBarAlpha, 150 - MenuBarAlpha, 150 - MenuBarAlpha, 150 - MenuBarAlpha));

                // The logo is drawn after the grid so it sits on top of it. It is drawn before the
                // scrolling lines, so they pass over it.
                if (gameState.State == gameState.Main_Title)
                {
                    // The logo is drawn at native size from the top-left corner, so its place on
                    // screen does not follow GameWidth or GameHeight.
                    spriteBatch.Draw(t2dLogo, new Vector2(0, 0), Color.White);
                }

                // The six slots move at different speeds in pixels per draw call. Slots 0 to 2
                // hold the Y of the horizontal lines. Slots 3 to 5 hold half the X of the vertical
                // lines, because those are drawn at twice the stored value, so on screen they move
                // 8, 20 and 32 pixels per call.
                GreenPixPlace[0] += 8;
                // Slot 1 is the slowest horizontal line at 6 pixels per call.
                GreenPixPlace[1] += 6;
                // Slot 2 is the fastest horizontal line at 10 pixels per call.
                GreenPixPlace[2] += 10;
                GreenPixPlace[3] += 4;
                GreenPixPlace[4] += 10;
                GreenPixPlace[5] += 16;

                // Slot 0 restarts only after passing four screen heights, so it spends most of
                // each cycle off screen. For example, at 720 high and 8 pixels per call, a start
                // at -100 takes about 373 calls to pass 2880, and the line is visible for only 90
                // of them.
                if (GreenPixPlace[0] > GameHeight * 4)
                {
                    // Random.Next excludes its upper bound, so the restart Y runs from -100 to
                    // GameHeight - 1. A restart inside that range can place the line partway down
                    // the screen at once instead of entering from the top edge.
                    GreenPixPlace[0] = rndGen.Next(-100, GameHeight);
                }
                // Slot 1 wraps after two screen heights. At 720 high and 6 pixels per call, a
                // start at -100 takes about 257 calls to pass 1440, with the line visible for 120
                // of them.
                if (GreenPixPlace[1] > GameHeight * 2)
                {
                    GreenPixPlace[1] = rndGen.Next(-100, GameHeight);
                }
                // Slot 2 wraps after three screen heights. At 720 high and 10 pixels per call, a
                // start at -100 takes about 227 calls to pass 2160, with 72 of them on screen.
                if (GreenPixPlace[2] > GameHeight * 3)
                {
                    GreenPixPlace[2] = rndGen.Next(-100, GameHeight);
                }
                // The thresholds are compared with the stored half-X. Slot 3 therefore wraps once
                // its on-screen X passes 8 times GameWidth. The restart value of -400 to -1
                // becomes -800 to -2 on screen, so the line re-enters from the left edge.
                if (GreenPixPlace[3] > GameWidth * 4)
                {
                    // At 1280 wide slot 3 must pass 5120 stored, which is 10240 on screen. Moving
                    // 4 stored units per call from -400 takes about 1381 calls, and the line is on
                    // screen only while the stored value is 0 to 639, about 160 calls.
                    GreenPixPlace[3] = rndGen.Next(-400, 0);
                }
                // Slot 4 wraps after twice the width in stored units, four widths on screen. At
                // 1280 wide and 10 per call from -400 that is about 297 calls, 64 of them visible.
                if (GreenPixPlace[4] > GameWidth * 2)
                {
                    GreenPixPlace[4] = rndGen.Next(-400, 0);
                }
                // Slot 5 wraps after three widths stored, six on screen. At 1280 wide and 16 per
                // call from -400 that is about 266 calls, 40 of them visible.
                if (GreenPixPlace[5] > GameWidth * 3)
                {
                    GreenPixPlace[5] = rndGen.Next(-400, 0);
                }
                // All four channels are equal, so under XNA 4's premultiplied alpha these draw as
                // a uniform faint tint of the pixel texture. The values 50 and 20 keep the lines
                // faint behind the menus. Widths of 2, 3 and 1 pixels pair the brighter line with
                // the fastest one in each direction.
                spriteBatch.Draw(t2dGreenPixel, new Rectangle(0, GreenPixPlace[0], GameWidth, 2), new Color(50, 50, 50, 50));
                // The slow horizontal line is the thickest at 3 pixels, drawn at the fainter
                // strength of 20.
                spriteBatch.Draw(t2dGreenPixel, new Rectangle(0, GreenPixPlace[1], GameWidth, 3), new Color(20, 20, 20, 20));
                spriteBatch.Draw(t2dGreenPixel, new Rectangle(0, GreenPixPlace[2], GameWidth, 1), new Color(20, 20, 20, 20));

                // Doubling the stored value here is why the vertical thresholds and restart values
                // above are in half-pixels.
                spriteBatch.Draw(t2dGreenPixel, new Rectangle(GreenPixPlace[3] * 2, 0, 2, GameHeight), new Color(50, 50, 50, 50));
                // Rectangle takes integers, so the doubled X always lands on an even pixel, and
                // the vertical lines step across the screen by even amounts.
                spriteBatch.Draw(t2dGreenPixel, new Rectangle(GreenPixPlace[4] * 2, 0, 3, GameHeight), new Color(20, 20, 20, 20));
                spriteBatch.Draw(t2dGreenPixel, new Rectangle(GreenPixPlace[5] * 2, 0, 1, GameHeight), new Color(20, 20, 20, 20));
#endregion Background

#region Main_Title_Screen
                // The title prompt and its footer are drawn only on Main_Title and after the
                // lines, so both sit above the moving lines and the logo.
                if (gameState.State == gameState.Main_Title)
                {
                    // The title prompt uses slot 6. The two selected passes stack over the plain
                    // one, which makes the pulse denser than a single pass. Every highlighted
                    // entry in this method repeats this pattern.
                    spriteBatch.Draw(t2dUISlotContainer, UserMenu.vCenterMenuText(GameWidth, GameHeight, 6), new Rectangle(0, 0, t2dUISlotContainer.Width, t2dUISlotContainer.Height), Color.White, 0, new Vector2(t2dUISlotContainer.Width / 2,
t2dUISlotContainer.Height / 2), 1.0f, SpriteEffects.None, 0);

                    // Lines[5] carries the title prompt text. The plain pass draws
                    // Button_Unselected at strength 100 under the text, and the two selected
                    // passes then add Button_Selected at MenuBarAlpha on top, so the slot
                    // brightens and dims with the pulse.
                    Lines[5].Draw(spriteBatch, spriteFont, UserMenu.vCenterMenuText(GameWidth, GameHeight, 6), Button_Unselected, 100, false);
                    // Passing true picks Lines[5].Selected for the text colour. The MenuButton
                    // constructor sets both colours to white, so unless something assigns other
                    // colours these passes differ from the plain one only in slot texture and
                    // strength.
                    Lines[5].Draw(spriteBatch, spriteFont, UserMenu.vCenterMenuText(GameWidth, GameHeight, 6), Button_Selected, MenuBarAlpha, true);
                    Lines[5].Draw(spriteBatch, spriteFont, UserMenu.vCenterMenuText(GameWidth, GameHeight, 6), Button_Selected, MenuBarAlpha, true);
                    
                    // Lines[6] is right-aligned on the footer line and pulses at half
                    // MenuBarAlpha, so it reaches full transparency at the low point of the pulse.
                    gameManager.gameUI.DrawString(gameManager.gameUI.spriteFontWhite, Lines[6].Str, new Vector2(gameManager.gameUI.UIZeroPlace[2] - gameManager.gameUI.spriteFontWhite.MeasureString(Lines[6].Str).X, GameHeight - gameManager.gameUI.YplaceUI[1]), new Color(MenuBarAlpha / 2, MenuBarAlpha / 2, MenuBarAlpha / 2, MenuBarAlpha / 2));
                    
                }
#endregion Main_Title_Screen

# region Main_Menus
                // The list menus share one block. The story intros are included only so their text
                // lines are drawn over the story image.
                if (gameState.State == gameState.Main_Menu
                    || gameState.State == gameState.Play_Menu
                    || gameState.State == gameState.Pause
                    || gameState.State == gameState.Options
                    || gameState.State == gameState.Screen_Resolutions
                    || gameState.State == gameState.Story_Intro
                    || gameState.State == gameState.Granny_Story_Intro)
                {

#region Resolution options
                    // Screen_Resolutions uses the small slot container and the vRightLeftMenuText
                    // positions instead of the centred full-size slots the other list menus use.
                    if (gameState.State == gameState.Screen_Resolutions)
                    {
                        // Entries run from Lines[1] to Lines[MaxChoice], so MaxChoice must stay
                        // below the length of Lines. Choice is 1-based to match.
                        for (int i = 1; i <= MaxChoice; i++)
                        {

                            // The little container is centred on the entry position by its half
                            // size, and the entry text is drawn over it right after.
                            spriteBatch.Draw(t2dUISlotLittleContainer, UserMenu.vRightLeftMenuText(GameWidth, GameHeight, i), new Rectangle(0, 0, t2dUISlotLittleContainer.Width, t2dUISlotLittleContainer.Height), Color.White, 0, new Vector2(t2dUISlotLittleContainer.Width / 2,
        t2dUISlotLittleContainer.Height / 2), 1.0f, SpriteEffects.None, 0);
                            // The plain pass uses Button_Mini_Unselected, the small button style,
                            // to match the little container.
                            Lines[i].Draw(spriteBatch, spriteFont, UserMenu.vRightLeftMenuText(GameWidth, GameHeight, i), Button_Mini_Unselected, 100, false);
                            // A Choice of 0 or above MaxChoice matches no entry, so no row is
                            // highlighted.
                            if (gameState.Choice == i)
                            {
                                // Both highlight passes use Button_Mini_Selected, again the small
                                // style, stacked over the plain pass.
                                Lines[i].Draw(spriteBatch, spriteFont, UserMenu.vRightLeftMenuText(GameWidth, GameHeight, i), Button_Mini_Selected, MenuBarAlpha, true);
                                Lines[i].Draw(spriteBatch, spriteFont, UserMenu.vRightLeftMenuText(GameWidth, GameHeight, i), Button_Mini_Selected, MenuBarAlpha, true);
                            }
                        }
                    }
#endregion Resolution options

#region Story Intro
                    else if (gameState.State == gameState.Story_Intro
                        || gameState.State == gameState.Granny_Story_Intro)
                    {
                        // Story text lines are drawn as plain white text, with no slots or
                        // highlight, since nothing on these pages can be selected.
                        for (int i = 1; i <= MaxChoice; i++)
                        {
                            // DrawWhiteText ignores the Selected and Unselected colours and draws
                            // no slot, so each story line shows in full white on row i whatever
                            // colours other screens left on that Lines entry.
                            Lines[i].DrawWhiteText(spriteBatch, spriteFont, UserMenu.vCenterMenuText(GameWidth, GameHeight, i));
                        }
                    }
#endregion Story Intro
#region Normal Menu Choices
                    else
                    {
                        // Each entry picks its layout by state inside the loop, so Pause,
                        // Play_Menu and the default menus share the index range 1 to MaxChoice but
                        // place their rows in different slots.
                        for (int i = 1; i <= MaxChoice; i++)
                        {
                            // The Pause entries use slot i - 1, so the first choice sits at slot
                            // 0.
                            if (gameState.State == gameState.Pause)
                            {
                                // The container, the plain label and both highlight passes all use
                                // slot i - 1, and they must stay equal or the text drifts off its
                                // container.
                                spriteBatch.Draw(t2dUISlotContainer, UserMenu.vCenterMenuTextWithSlot(GameWidth, GameHeight, i - 1), new Rectangle(0, 0, t2dUISlotContainer.Width, t2dUISlotContainer.Height), Color.White, 0, new Vector2(t2dUISlotContainer.Width / 2,
        t2dUISlotContainer.Height / 2), 1.0f, SpriteEffects.None, 0);
                                Lines[i].Draw(spriteBatch, spriteFont, UserMenu.vCenterMenuTextWithSlot(GameWidth, GameHeight, i - 1), Button_Unselected, 100, false);
                                if (gameState.Choice == i)
                                {
                                    Lines[i].Draw(spriteBatch, spriteFont, UserMenu.vCenterMenuTextWithSlot(GameWidth, GameHeight, i - 1), Button_Selected, MenuBarAlpha, true);
                                    Lines[i].Draw(spriteBatch, spriteFont, UserMenu.vCenterMenuTextWithSlot(GameWidth, GameHeight, i - 1), Button_Selected, MenuBarAlpha, true);
                                }

                                // On the pause screen, iPage chooses the footer stat: gold, this
                                // game's kills, or total kills. Other values show no footer.
                                if (iPage == 1)
                                {
                                    // GoldText is drawn as already formatted by
                                    // savesAndAchievements and right-aligned by subtracting its
                                    // measured width from UIZeroPlace[2], the same anchor as the
                                    // other footers.
                                    gameManager.gameUI.DrawString(gameManager.gameUI.spriteFontWhite, savesAndAchievements.GoldText, new Vector2(gameManager.gameUI.UIZeroPlace[2] - gameManager.gameUI.spriteFontWhite.MeasureString(savesAndAchievements.GoldText).X, GameHeight - gameManager.gameUI.YplaceUI[1]), Color.LightGreen);
                                }
                                else if (iPage == 2)
                                {
                                    // Zkilled is concatenated into the label and the same
                                    // concatenated string is measured, so the footer ends exactly
                                    // at UIZeroPlace[2] however many digits the count has.
                                    gameManager.gameUI.DrawString(gameManager.gameUI.spriteFontWhite, "Zombies Killed in this Game : " + gameManager.gameUI.Zkilled, new Vector2(gameManager.gameUI.UIZeroPlace[2] - gameManager.gameUI.spriteFontWhite.MeasureString("Zombies Killed in this Game : " + gameManager.gameUI.Zkilled).X, GameHeight - gameManager.gameUI.YplaceUI[1]), Color.LightGreen);
                                }
                                else if (iPage == 3)
                                {
                                    // This page shows the saved running total from
                                    // savesAndAchievements, unlike page 2, which shows the
                                    // per-game Zkilled from gameUI.
                                    gameManager.gameUI.DrawString(gameManager.gameUI.spriteFontWhite, "Total Zombies Killed : " + savesAndAchievements.TotalZombiesKilled.ToString(), new Vector2(gameManager.gameUI.UIZeroPlace[2] - gameManager.gameUI.spriteFontWhite.MeasureString(" Total Zombies Killed : " + savesAndAchievements.TotalZombiesKilled.ToString()).X, GameHeight - gameManager.gameUI.YplaceUI[1]), Color.LightGreen);
                                }
                            }
                            // dessiner les modes de jeux
                            else if (gameState.State == gameState.Play_Menu)
                            {
                                // Play_Menu entries use slot i - 2, one slot higher than the other
                                // menus, so the first mode sits at slot -1.
                                spriteBatch.Draw(t2dUISlotContainer, UserMenu.vCenterMenuTextWithSlot(GameWidth, GameHeight, i - 2), new Rectangle(0, 0, t2dUISlotContainer.Width, t2dUISlotContainer.Height), Color.White, 0, new Vector2(t2dUISlotContainer.Width / 2,
        t2dUISlotContainer.Height / 2), 1.0f, SpriteEffects.None, 0);
                                Lines[i].Draw(spriteBatch, spriteFont, UserMenu.vCenterMenuTextWithSlot(GameWidth, GameHeight, i - 2), Button_Unselected, 100, false);
                                if (gameState.Choice == i)
                                {
                                    Lines[i].Draw(spriteBatch, spriteFont, UserMenu.vCenterMenuTextWithSlot(GameWidth, GameHeight, i - 2), Button_Selected, MenuBarAlpha, true);
                                    Lines[i].Draw(spriteBatch, spriteFont, UserMenu.vCenterMenuTextWithSlot(GameWidth, GameHeight, i - 2), Button_Selected, MenuBarAlpha, true);
                                }

                                // ajoute les sous titre aux differents mode de jeu
                                if (gameState.Choice == 1)
                                {
                                    // The subtitle string is rewritten into Lines[8] on every
                                    // frame from Choice. A Choice outside 1 to 7 leaves the last
                                    // text stored and draws no subtitle. The null slot skips the
                                    // container texture, and MenuBarAlpha makes the text pulse
                                    // with the highlight.
                                    Lines[8].Str = "4 Waves Max";
                                    // LittleSpriteFont keeps the subtitle smaller than the
                                    // entries, and false picks the Unselected colour of Lines[8].
                                    Lines[8].Draw(spriteBatch, LittleSpriteFont, UserMenu.vCenterMenuText(GameWidth, GameHeight / 2, 16), null, MenuBarAlpha, false);
                                }
                                else if (gameState.Choice == 2)
                                {
                                    Lines[8].Str = "8 Waves Max";
                                    Lines[8].Draw(spriteBatch, LittleSpriteFont, UserMenu.vCenterMenuText(GameWidth, GameHeight / 2, 16), null, MenuBarAlpha, false);
                                }
                                else if (gameState.Choice == 3)
                                {
                                    // Choices 3 and 4 match 1 and 2 in wave count, so only this
                                    // subtitle text tells them apart on this screen.
                                    Lines[8].Str = "4 Waves Max with more zombies";
                                    Lines[8].Draw(spriteBatch, LittleSpriteFont, UserMenu.vCenterMenuText(GameWidth, GameHeight / 2, 16), null, MenuBarAlpha, false);
                                }
                                else if (gameState.Choice == 4)
                                {
                                    Lines[8].Str = "8 Waves Max with more zombies";
                                    Lines[8].Draw(spriteBatch, LittleSpriteFont, UserMenu.vCenterMenuText(GameWidth, GameHeight / 2, 16), null, MenuBarAlpha, false);
                                }
                                else if (gameState.Choice == 5)
                                {
                                    Lines[8].Str = "Player Vs Player";
                                    Lines[8].Draw(spriteBatch, LittleSpriteFont, UserMenu.vCenterMenuText(GameWidth, GameHeight / 2, 16), null, MenuBarAlpha, false);
                                }
                                else if (gameState.Choice == 6)
                                {
                                    Lines[8].Str = "Try to stay alive and earn many gold";
                                    Lines[8].Draw(spriteBatch, LittleSpriteFont, UserMenu.vCenterMenuText(GameWidth, GameHeight / 2, 16), null, MenuBarAlpha, false);
                                }
                                else if (gameState.Choice == 7)
                                {
                                    Lines[8].Str = "The granny's shmup";
                                    Lines[8].Draw(spriteBatch, LittleSpriteFont, UserMenu.vCenterMenuText(GameWidth, GameHeight / 2, 16), null, MenuBarAlpha, false);
                                }
                            }
                            else
                            {
                                // Main_Menu and Options use the default layout with slot i - 1.
                                spriteBatch.Draw(t2dUISlotContainer, UserMenu.vCenterMenuTextWithSlot(GameWidth, GameHeight, i - 1), new Rectangle(0, 0, t2dUISlotContainer.Width, t2dUISlotContainer.Height), Color.White, 0, new Vector2(t2dUISlotContainer.Width / 2,
        t2dUISlotContainer.Height / 2), 1.0f, SpriteEffects.None, 0);
                                Lines[i].Draw(spriteBatch, spriteFont, UserMenu.vCenterMenuTextWithSlot(GameWidth, GameHeight, i - 1), Button_Unselected, 100, false);
                                if (gameState.Choice == i)
                                {
                                    Lines[i].Draw(spriteBatch, spriteFont, UserMenu.vCenterMenuTextWithSlot(GameWidth, GameHeight, i - 1), Button_Selected, MenuBarAlpha, true);
                                    Lines[i].Draw(spriteBatch, spriteFont, UserMenu.vCenterMenuTextWithSlot(GameWidth, GameHeight, i - 1), Button_Selected, MenuBarAlpha, true);
                                }
                            }

                            // Confirme les boutons pour les volumes son et musique
                            if (gameState.State == gameState.Options)
                            {
                                // options musique
                                if (i == 3)
                                {
                                    // The six squares are laid out around the row's X at -2w-4,
                                    // -w-2, 0, +w+2, +2w+4 and +3w+6, which leaves a 2 pixel gap
                                    // between squares. For example, with w = 32 the offsets are
                                    // -68, -34, 0, 34, 68 and 102. Y comes from row i - 1, the
                                    // same slot the entry text uses, centred by half a square.
                                    spriteBatch.Draw(t2dSquare32Unselected, new Vector2(UserMenu.vRightMenuTextWithWlot(GameWidth, GameHeight, i).X - t2dSquare32Unselected.Width * 2 - 4, UserMenu.vRightMenuTextWithWlot(GameWidth, GameHeight, i - 1).Y - t2dSquare32Unselected.Height / 2), Color.White);
                                    spriteBatch.Draw(t2dSquare32Unselected, new Vector2(UserMenu.vRightMenuTextWithWlot(GameWidth, GameHeight, i).X - t2dSquare32Unselected.Width - 2, UserMenu.vRightMenuTextWithWlot(GameWidth, GameHeight, i - 1).Y - t2dSquare32Unselected.Height / 2), Color.White);
                                    spriteBatch.Draw(t2dSquare32Unselected, new Vector2(UserMenu.vRightMenuTextWithWlot(GameWidth, GameHeight, i).X, UserMenu.vRightMenuTextWithWlot(GameWidth, GameHeight, i - 1).Y - t2dSquare32Unselected.Height / 2), Color.White);
                                    spriteBatch.Draw(t2dSquare32Unselected, new Vector2(UserMenu.vRightMenuText(GameWidth, GameHeight, i).X + t2dSquare32Unselected.Width + 2, UserMenu.vRightMenuTextWithWlot(GameWidth, GameHeight, i - 1).Y - t2dSquare32Unselected.Height / 2), Color.White);
                                    spriteBatch.Draw(t2dSquare32Unselected, new Vector2(UserMenu.vRightMenuTextWithWlot(GameWidth, GameHeight, i).X + t2dSquare32Unselected.Width * 2 + 4, UserMenu.vRightMenuTextWithWlot(GameWidth, GameHeight, i - 1).Y - t2dSquare32Unselected.Height / 2), Color.White);
                                    spriteBatch.Draw(t2dSquare32Unselected, new Vector2(UserMenu.vRightMenuTextWithWlot(GameWidth, GameHeight, i).X + t2dSquare32Unselected.Width * 3 + 6, UserMenu.vRightMenuTextWithWlot(GameWidth, GameHeight, i - 1).Y - t2dSquare32Unselected.Height / 2), Color.White);

                                    // The nesting fills squares from the left, one per volume
                                    // step. A state of 0 or below shows all empty squares, and
                                    // anything above 6 shows all six full.
                                    if (MusicVolumeState >= 1)
                                    {
                                        // Filled squares are drawn over the empty ones at the same
                                        // positions, all placed using t2dSquare32Unselected's
                                        // size, so both textures must share one size for a filled
                                        // square to cover its empty one. For example,
                                        // MusicVolumeState 3 fills the three left squares and
                                        // leaves the other three empty.
                                        spriteBatch.Draw(t2dSquare32, new Vector2(UserMenu.vRightMenuTextWithWlot(GameWidth, GameHeight, i).X - t2dSquare32Unselected.Width * 2 - 4, UserMenu.vRightMenuTextWithWlot(GameWidth, GameHeight, i - 1).Y - t2dSquare32Unselected.Height / 2), Color.White);
                                        if (MusicVolumeState >= 2)
                                        {
                                            spriteBatch.Draw(t2dSquare32, new Vector2(UserMenu.vRightMenuTextWithWlot(GameWidth, GameHeight, i).X - t2dSquare32Unselected.Width - 2, UserMenu.vRightMenuTextWithWlot(GameWidth, GameHeight, i - 1).Y - t2dSquare32Unselected.Height / 2), Color.White);
                                            if (MusicVolumeState >= 3)
                                            {
                                                spriteBatch.Draw(t2dSquare32, new Vector2(UserMenu.vRightMenuTextWithWlot(GameWidth, GameHeight, i).X, UserMenu.vRightMenuTextWithWlot(GameWidth, GameHeight, i - 1).Y - t2dSquare32Unselected.Height / 2), Color.White);
                                                if (MusicVolumeState >= 4)
                                                {
                                                    spriteBatch.Draw(t2dSquare32, new Vector2(UserMenu.vRightMenuTextWithWlot(GameWidth, GameHeight, i).X + t2dSquare32Unselected.Width + 2, UserMenu.vRightMenuTextWithWlot(GameWidth, GameHeight, i - 1).Y - t2dSquare32Unselected.Height / 2), Color.White);
                                                    if (MusicVolumeState >= 5)
                                                    {
                                                        spriteBatch.Draw(t2dSquare32, new Vector2(UserMenu.vRightMenuTextWithWlot(GameWidth, GameHeight, i).X + t2dSquare32Unselected.Width * 2 + 4, UserMenu.vRightMenuTextWithWlot(GameWidth, GameHeight, i - 1).Y - t2dSquare32Unselected.Height / 2), Color.White);
                                                        if (MusicVolumeState >= 6)
                                                        {
                                                            spriteBatch.Draw(t2dSquare32, new Vector2(UserMenu.vRightMenuTextWithWlot(GameWidth, GameHeight, i).X + t2dSquare32Unselected.Width * 3 + 6, UserMenu.vRightMenuTextWithWlot(GameWidth, GameHeight, i - 1).Y - t2dSquare32Unselected.Height / 2), Color.White);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }

                                // option sons
                                if (i == 4)
                                {
                                    // The sound bar is on entry 4, one row below the music bar:
                                    // its Y comes from row 3 just as the music bar's comes from
                                    // row 2, and its X from row 4.
                                    spriteBatch.Draw(t2dSquare32Unselected, new Vector2(UserMenu.vRightMenuTextWithWlot(GameWidth, GameHeight, i).X - t2dSquare32Unselected.Width * 2 - 4, UserMenu.vRightMenuTextWithWlot(GameWidth, GameHeight, i - 1).Y - t2dSquare32Unselected.Height / 2), Color.White);
                                    spriteBatch.Draw(t2dSquare32Unselected, new Vector2(UserMenu.vRightMenuTextWithWlot(GameWidth, GameHeight, i).X - t2dSquare32Unselected.Width - 2, UserMenu.vRightMenuTextWithWlot(GameWidth, GameHeight, i - 1).Y - t2dSquare32Unselected.Height / 2), Color.White);
                                    spriteBatch.Draw(t2dSquare32Unselected, new Vector2(UserMenu.vRightMenuTextWithWlot(GameWidth, GameHeight, i).X, UserMenu.vRightMenuTextWithWlot(GameWidth, GameHeight, i - 1).Y - t2dSquare32Unselected.Height / 2), Color.White);
                                    spriteBatch.Draw(t2dSquare32Unselected, new Vector2(UserMenu.vRightMenuTextWithWlot(GameWidth, GameHeight, i).X + t2dSquare32Unselected.Width + 2, UserMenu.vRightMenuTextWithWlot(GameWidth, GameHeight, i - 1).Y - t2dSquare32Unselected.Height / 2), Color.White);
                                    spriteBatch.Draw(t2dSquare32Unselected, new Vector2(UserMenu.vRightMenuTextWithWlot(GameWidth, GameHeight, i).X + t2dSquare32Unselected.Width * 2 + 4, UserMenu.vRightMenuTextWithWlot(GameWidth, GameHeight, i - 1).Y - t2dSquare32Unselected.Height / 2), Color.White);
                                    spriteBatch.Draw(t2dSquare32Unselected, new Vector2(UserMenu.vRightMenuTextWithWlot(GameWidth, GameHeight, i).X + t2dSquare32Unselected.Width * 3 + 6, UserMenu.vRightMenuTextWithWlot(GameWidth, GameHeight, i - 1).Y - t2dSquare32Unselected.Height / 2), Color.White);

                                    // The sound bar follows the same six-step rule, using
                                    // SoundVolumeState.
                                    if (SoundVolumeState >= 1)
                                    {
                                        spriteBatch.Draw(t2dSquare32, new Vector2(UserMenu.vRightMenuTextWithWlot(GameWidth, GameHeight, i).X - t2dSquare32Unselected.Width * 2 - 4, UserMenu.vRightMenuTextWithWlot(GameWidth, GameHeight, i - 1).Y - t2dSquare32Unselected.Height / 2), Color.White);
                                        if (SoundVolumeState >= 2)
                                        {
                                            spriteBatch.Draw(t2dSquare32, new Vector2(UserMenu.vRightMenuTextWithWlot(GameWidth, GameHeight, i).X - t2dSquare32Unselected.Width - 2, UserMenu.vRightMenuTextWithWlot(GameWidth, GameHeight, i - 1).Y - t2dSquare32Unselected.Height / 2), Color.White);
                                            if (SoundVolumeState >= 3)
                                            {
                                                spriteBatch.Draw(t2dSquare32, new Vector2(UserMenu.vRightMenuTextWithWlot(GameWidth, GameHeight, i).X, UserMenu.vRightMenuTextWithWlot(GameWidth, GameHeight, i - 1).Y - t2dSquare32Unselected.Height / 2), Color.White);
                                                if (SoundVolumeState >= 4)
                                                {
                                                    spriteBatch.Draw(t2dSquare32, new Vector2(UserMenu.vRightMenuTextWithWlot(GameWidth, GameHeight, i).X + t2dSquare32Unselected.Width + 2, UserMenu.vRightMenuTextWithWlot(GameWidth, GameHeight, i - 1).Y - t2dSquare32Unselected.Height / 2), Color.White);
                                                    if (SoundVolumeState >= 5)
                                                    {
                                                        spriteBatch.Draw(t2dSquare32, new Vector2(UserMenu.vRightMenuTextWithWlot(GameWidth, GameHeight, i).X + t2dSquare32Unselected.Width * 2 + 4, UserMenu.vRightMenuTextWithWlot(GameWidth, GameHeight, i - 1).Y - t2dSquare32Unselected.Height / 2), Color.White);
                                                        if (SoundVolumeState >= 6)
                                                        {
                                                            spriteBatch.Draw(t2dSquare32, new Vector2(UserMenu.vRightMenuTextWithWlot(GameWidth, GameHeight, i).X + t2dSquare32Unselected.Width * 3 + 6, UserMenu.vRightMenuTextWithWlot(GameWidth, GameHeight, i - 1).Y - t2dSquare32Unselected.Height / 2), Color.White);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                #endregion Normal Menu Choices
                            }
                        }
                    }
#endregion Main_Menus
                }

                #region Arcade and Versus Menu
                // The four character-select screens share the full-screen container and the two
                // player columns, at 3/8 and 5/8 of the width.
                if (gameState.State == gameState.Arcade_Game_Menu
                    || gameState.State == gameState.Versus_Game_Menu
                    || gameState.State == gameState.Bonus_Mission_Menu
                    || gameState.State == gameState.Granny_Unleashed_Menu)
                {
                    // The container is drawn first so the portraits, labels and join prompts all
                    // sit on top of it.
                    spriteBatch.Draw(t2dArcadeAndVersusPageContainers, new Rectangle(0, 0, GameWidth,
                GameHeight), Color.White);

                    // draw the victories of each player for the versus mode
                    if (gameState.State == gameState.Versus_Game_Menu)
                    {
                        // Each player's victories are centred under their column at 6/10 of the
                        // height. For example, at 1280 wide they centre at x = 480 and x = 800.
                        spriteBatch.DrawString(LittleSpriteFont, "Victories : " + gameManager.sPlayerVictories[0], new Vector2((GameWidth * 3 / 8) - LittleSpriteFont.MeasureString("Victories : " + gameManager.sPlayerVictories[0]).X / 2, (GameHeight * 6 / 10)), Color.DarkGreen);
                        // Player 2's victories mirror player 1's at 5/8 of the width.
                        // sPlayerVictories is read at index 1 for the player 2 column, while the
                        // player array itself is read at 1 and 2.
                        spriteBatch.DrawString(LittleSpriteFont, "Victories : " + gameManager.sPlayerVictories[1], new Vector2((GameWidth * 5 / 8) - LittleSpriteFont.MeasureString("Victories : " + gameManager.sPlayerVictories[1]).X / 2, (GameHeight * 6 / 10)), Color.DarkGreen);
                    }

                    // draw the best time alive info for the bonus mission menu
                    if (gameState.State == gameState.Bonus_Mission_Menu)
                    {
                        // On this screen Lines[6] and Lines[7] are rebuilt each frame to hold the
                        // best survival time and the players who set it.
                        Lines[6].Str = "Max Alive Time : " + savesAndAchievements.sMaxTimeAlive + " seconds";
                        // sMaxTimeAlive and sMaxTimePlayer are read as strings, so their
                        // formatting comes from savesAndAchievements; only the labels and the word
                        // seconds are added here.
                        Lines[7].Str = "Best player(s) : " + savesAndAchievements.sMaxTimePlayer;
                        // Both lines are drawn without a slot at a fixed strength of 100, so they
                        // do not pulse. Rows 14 and 15 put them one row apart.
                        Lines[6].Draw(spriteBatch, LittleSpriteFont, UserMenu.vCenterMenuText(GameWidth, GameHeight / 2, 14), null, 100, false);
                        Lines[7].Draw(spriteBatch, LittleSpriteFont, UserMenu.vCenterMenuText(GameWidth, GameHeight / 2, 15), null, 100, false);
                    }

                    // Lines[0] is the screen title for all four selection screens and is drawn
                    // before the player columns.
                    Lines[0].Draw(spriteBatch, spriteFont, UserMenu.vCenterMenuText(GameWidth, GameHeight, 0), Button_Unselected, 100, false);

                    #region Affiche les choix des personnage pour le joueur 1
                    // isZombie is tested before playerType, so a zombie player always gets the
                    // zombie portrait whatever its type. Only types 1 to 5 draw anything; any
                    // other type leaves this column with no label and no portrait.
                    if (gameManager.player[1].isZombie)
                    {
                        // The widths passed here are twice the portrait column X (3/8 becomes 3/4,
                        // 5/8 becomes 5/4). This keeps each player's label over its portrait when
                        // the helper centres on half the width it is given. For example, at 1280
                        // wide the portraits centre at 480 and 800.
                        Lines[1].Draw(spriteBatch, spriteFont, UserMenu.vCenterMenuText(GameWidth * 3 / 4, GameHeight, 5), Button_Mini_Unselected, 100, false);
                        // The zombie branch draws no selection arrow, unlike the human branches,
                        // so a Choice of 1 adds no arrow over a zombie player's portrait.
                        if (gameManager.player[1].IsActive)
                        {
                            // This test leaves out Granny_Unleashed_Menu, which the human branches
                            // include, so on that screen this branch does not highlight an active
                            // zombie player 1's label.
                            if (gameState.State == gameState.Arcade_Game_Menu || gameState.State == gameState.Bonus_Mission_Menu)
                            {
                                // These passes send false, so the label keeps its Unselected
                                // colour, and only the Button_Mini_Selected slot pulses at
                                // MenuBarAlpha over the plain slot drawn just before.
                                Lines[1].Draw(spriteBatch, spriteFont, UserMenu.vCenterMenuText(GameWidth * 3 / 4, GameHeight, 5), Button_Mini_Selected, MenuBarAlpha, false);
                                Lines[1].Draw(spriteBatch, spriteFont, UserMenu.vCenterMenuText(GameWidth * 3 / 4, GameHeight, 5), Button_Mini_Selected, MenuBarAlpha, false);
                            }
                            // Active players get the full-colour portrait and inactive ones the
                            // Unselected version, both at the same rectangle. Player 1's column is
                            // centred at 3/8 of the width.
                            spriteBatch.Draw(t2dZombieChoice, new Rectangle(GameWidth * 3 / 8 - t2dZombieChoice.Width / 2, 260, t2dZombieChoice.Width, t2dZombieChoice.Height), Color.White);
                        }
                        else
                        {
                            // The rectangle is sized from t2dZombieChoice rather than the
                            // Unselected texture, so the inactive portrait is scaled to the active
                            // one's size.
                            spriteBatch.Draw(t2dZombieChoiceUnselected, new Rectangle(GameWidth * 3 / 8 - t2dZombieChoice.Width / 2, 260, t2dZombieChoice.Width, t2dZombieChoice.Height), Color.White);
                        }
                    }
                    else if (gameManager.player[1].playerType == 1)
                    {
                        // Each human type repeats one pattern: the plain label, then for an active
                        // player the arrow when Choice is 1, the pulsing slot on the three
                        // single-player screens, and the full-colour portrait. An inactive player
                        // gets only the Unselected portrait.
                        Lines[1].Draw(spriteBatch, spriteFont, UserMenu.vCenterMenuText(GameWidth * 3 / 4, GameHeight, 5), Button_Mini_Unselected, 100, false);
                        if (gameManager.player[1].IsActive)
                        {
                            // indique s'il s'auit d'un des personnages que s'on peut choisir avec les fleche
                            if (gameState.Choice == 1)
                            {
                                // The arrow is centred vertically on the portrait using
                                // t2dNatChoice's height for every character. It stays centred only
                                // while all portrait textures share that height, and the portrait
                                // top is fixed at y = 260 whatever the screen size.
                                spriteBatch.Draw(t2dPlayerSelectionArrow, new Rectangle((GameWidth * 3 / 8 - t2dPlayerSelectionArrow.Width / 2),
     260 + t2dNatChoice.Height / 2 - t2dPlayerSelectionArrow.Height / 2, t2dPlayerSelectionArrow.Width, t2dPlayerSelectionArrow.Height), new Color(MenuBarAlpha, MenuBarAlpha, MenuBarAlpha, MenuBarAlpha));
                            }

                            // Versus_Game_Menu is not in this list. On that screen both labels are
                            // highlighted together further down, when Choice is 1.
                            if (gameState.State == gameState.Arcade_Game_Menu || gameState.State == gameState.Bonus_Mission_Menu || gameState.State == gameState.Granny_Unleashed_Menu)
                            {
                                Lines[1].Draw(spriteBatch, spriteFont, UserMenu.vCenterMenuText(GameWidth * 3 / 4, GameHeight, 5), Button_Mini_Selected, MenuBarAlpha, false);
                                Lines[1].Draw(spriteBatch, spriteFont, UserMenu.vCenterMenuText(GameWidth * 3 / 4, GameHeight, 5), Button_Mini_Selected, MenuBarAlpha, false);
                            }

                            // The portrait's top is fixed at 260 and its left edge is the column
                            // centre minus half its width, so it is centred on 3/8 of the width.
                            // For example, a 256 wide portrait on a 1280 wide screen starts at x =
                            // 352.
                            spriteBatch.Draw(t2dBoyChoice, new Rectangle(GameWidth * 3 / 8 - t2dBoyChoice.Width / 2, 260, t2dBoyChoice.Width, t2dBoyChoice.Height), Color.White);
                        }
                        else
                        {
                            // The inactive boy portrait is sized from t2dBoyChoice, not from its
                            // own texture.
                            spriteBatch.Draw(t2dBoyChoiceUnselected, new Rectangle(GameWidth * 3 / 8 - t2dBoyChoice.Width / 2, 260, t2dBoyChoice.Width, t2dBoyChoice.Height), Color.White);
                        }
                    }
                    else if (gameManager.player[1].playerType == 2)
                    {
                        // Type 2 shows the girl portraits with the same layout as type 1.
                        Lines[1].Draw(spriteBatch, spriteFont, UserMenu.vCenterMenuText(GameWidth * 3 / 4, GameHeight, 5), Button_Mini_Unselected, 100, false);
                        if (gameManager.player[1].IsActive)
                        {
                            // indique s'il s'auit d'un des personnages que s'on peut choisir avec les fleche
                            if (gameState.Choice == 1)
                            {
                                spriteBatch.Draw(t2dPlayerSelectionArrow, new Rectangle((GameWidth * 3 / 8 - t2dPlayerSelectionArrow.Width / 2),
     260 + t2dNatChoice.Height / 2 - t2dPlayerSelectionArrow.Height / 2, t2dPlayerSelectionArrow.Width, t2dPlayerSelectionArrow.Height), new Color(MenuBarAlpha, MenuBarAlpha, MenuBarAlpha, MenuBarAlpha));
                            }

                            if (gameState.State == gameState.Arcade_Game_Menu || gameState.State == gameState.Bonus_Mission_Menu || gameState.State == gameState.Granny_Unleashed_Menu)
                            {
                                Lines[1].Draw(spriteBatch, spriteFont, UserMenu.vCenterMenuText(GameWidth * 3 / 4, GameHeight, 5), Button_Mini_Selected, MenuBarAlpha, false);
                                Lines[1].Draw(spriteBatch, spriteFont, UserMenu.vCenterMenuText(GameWidth * 3 / 4, GameHeight, 5), Button_Mini_Selected, MenuBarAlpha, false);
                            }

                            spriteBatch.Draw(t2dGirlChoice, new Rectangle(GameWidth * 3 / 8 - t2dGirlChoice.Width / 2, 260, t2dGirlChoice.Width, t2dGirlChoice.Height), Color.White);
                        }
                        else
                        {
                            spriteBatch.Draw(t2dGirlChoiceUnselected, new Rectangle(GameWidth * 3 / 8 - t2dGirlChoice.Width / 2, 260, t2dGirlChoice.Width, t2dGirlChoice.Height), Color.White);
                        }
                    }
                    else if (gameManager.player[1].playerType == 3)
                    {
                        // Type 3 uses t2dNatChoice, the texture whose height also places the arrow
                        // in every branch.
                        Lines[1].Draw(spriteBatch, spriteFont, UserMenu.vCenterMenuText(GameWidth * 3 / 4, GameHeight, 5), Button_Mini_Unselected, 100, false);
                        if (gameManager.player[1].IsActive)
                        {
                            // indique s'il s'auit d'un des personnages que s'on peut choisir avec les fleche
                            if (gameState.Choice == 1)
                            {
                                spriteBatch.Draw(t2dPlayerSelectionArrow, new Rectangle((GameWidth * 3 / 8 - t2dPlayerSelectionArrow.Width / 2),
     260 + t2dNatChoice.Height / 2 - t2dPlayerSelectionArrow.Height / 2, t2dPlayerSelectionArrow.Width, t2dPlayerSelectionArrow.Height), new Color(MenuBarAlpha, MenuBarAlpha, MenuBarAlpha, MenuBarAlpha));
                            }

                            if (gameState.State == gameState.Arcade_Game_Menu || gameState.State == gameState.Bonus_Mission_Menu || gameState.State == gameState.Granny_Unleashed_Menu)
                            {
                                Lines[1].Draw(spriteBatch, spriteFont, UserMenu.vCenterMenuText(GameWidth * 3 / 4, GameHeight, 5), Button_Mini_Selected, MenuBarAlpha, false);
                                Lines[1].Draw(spriteBatch, spriteFont, UserMenu.vCenterMenuText(GameWidth * 3 / 4, GameHeight, 5), Button_Mini_Selected, MenuBarAlpha, false);
                            }

                            spriteBatch.Draw(t2dNatChoice, new Rectangle(GameWidth * 3 / 8 - t2dNatChoice.Width / 2, 260, t2dNatChoice.Width, t2dNatChoice.Height), Color.White);
                        }
                        else
                        {
                            // Unlike types 1 and 2, the inactive portrait here is sized from its
                            // own Unselected texture.
                            spriteBatch.Draw(t2dNatChoiceUnselected, new Rectangle(GameWidth * 3 / 8 - t2dNatChoiceUnselected.Width / 2, 260, t2dNatChoiceUnselected.Width, t2dNatChoiceUnselected.Height), Color.White);
                        }
                    }
                    else if (gameManager.player[1].playerType == 4)
                    {
                        // Type 4 shows the granny portraits with the same layout.
                        Lines[1].Draw(spriteBatch, spriteFont, UserMenu.vCenterMenuText(GameWidth * 3 / 4, GameHeight, 5), Button_Mini_Unselected, 100, false);
                        if (gameManager.player[1].IsActive)
                        {
                            // indique s'il s'auit d'un des personnages que s'on peut choisir avec les fleche
                            if (gameState.Choice == 1)
                            {
                                spriteBatch.Draw(t2dPlayerSelectionArrow, new Rectangle((GameWidth * 3 / 8 - t2dPlayerSelectionArrow.Width / 2),
     260 + t2dNatChoice.Height / 2 - t2dPlayerSelectionArrow.Height / 2, t2dPlayerSelectionArrow.Width, t2dPlayerSelectionArrow.Height), new Color(MenuBarAlpha, MenuBarAlpha, MenuBarAlpha, MenuBarAlpha));
                            }

                            if (gameState.State == gameState.Arcade_Game_Menu || gameState.State == gameState.Bonus_Mission_Menu || gameState.State == gameState.Granny_Unleashed_Menu)
                            {
                                Lines[1].Draw(spriteBatch, spriteFont, UserMenu.vCenterMenuText(GameWidth * 3 / 4, GameHeight, 5), Button_Mini_Selected, MenuBarAlpha, false);
                                Lines[1].Draw(spriteBatch, spriteFont, UserMenu.vCenterMenuText(GameWidth * 3 / 4, GameHeight, 5), Button_Mini_Selected, MenuBarAlpha, false);
                            }

                            spriteBatch.Draw(t2dGrannyChoice, new Rectangle(GameWidth * 3 / 8 - t2dGrannyChoice.Width / 2, 260, t2dGrannyChoice.Width, t2dGrannyChoice.Height), Color.White);
                        }
                        else
                        {
                            spriteBatch.Draw(t2dGrannyChoiceUnselected, new Rectangle(GameWidth * 3 / 8 - t2dGrannyChoiceUnselected.Width / 2, 260, t2dGrannyChoiceUnselected.Width, t2dGrannyChoiceUnselected.Height), Color.White);
                        }
                    }
                    else if (gameManager.player[1].playerType == 5)
                    {
                        // Type 5 shows the grandpa portraits and is the last type handled, so
                        // higher values draw nothing in this column.
                        Lines[1].Draw(spriteBatch, spriteFont, UserMenu.vCenterMenuText(GameWidth * 3 / 4, GameHeight, 5), Button_Mini_Unselected, 100, false);
                        if (gameManager.player[1].IsActive)
                        {
                            // indique s'il s'auit d'un des personnages que s'on peut choisir avec les fleche
                            if (gameState.Choice == 1)
                            {
                                spriteBatch.Draw(t2dPlayerSelectionArrow, new Rectangle((GameWidth * 3 / 8 - t2dPlayerSelectionArrow.Width / 2),
     260 + t2dNatChoice.Height / 2 - t2dPlayerSelectionArrow.Height / 2, t2dPlayerSelectionArrow.Width, t2dPlayerSelectionArrow.Height), new Color(MenuBarAlpha, MenuBarAlpha, MenuBarAlpha, MenuBarAlpha));
                            }

                            if (gameState.State == gameState.Arcade_Game_Menu || gameState.State == gameState.Bonus_Mission_Menu || gameState.State == gameState.Granny_Unleashed_Menu)
                            {
                                Lines[1].Draw(spriteBatch, spriteFont, UserMenu.vCenterMenuText(GameWidth * 3 / 4, GameHeight, 5), Button_Mini_Selected, MenuBarAlpha, false);
                                Lines[1].Draw(spriteBatch, spriteFont, UserMenu.vCenterMenuText(GameWidth * 3 / 4, GameHeight, 5), Button_Mini_Selected, MenuBarAlpha, false);
                            }

                            spriteBatch.Draw(t2dGrandPaChoice, new Rectangle(GameWidth * 3 / 8 - t2dGrandPaChoice.Width / 2, 260, t2dGrandPaChoice.Width, t2dGrandPaChoice.Height), Color.White);
                        }
                        else
                        {
                            spriteBatch.Draw(t2dGrandPaChoiceUnselected, new Rectangle(GameWidth * 3 / 8 - t2dGrandPaChoiceUnselected.Width / 2, 260, t2dGrandPaChoiceUnselected.Width, t2dGrandPaChoiceUnselected.Height), Color.White);
                        }
                    }
#endregion

                    #region Affiche les choix des personnages pour le joueur 2
                    // Player 2 repeats player 1's branches with Lines[2], a width of GameWidth * 5
                    // / 4 for the label, and portraits centred at 5/8 of the width.
                    if (gameManager.player[2].isZombie)
                    {
                        Lines[2].Draw(spriteBatch, spriteFont, UserMenu.vCenterMenuText(GameWidth * 5 / 4, GameHeight, 5), Button_Mini_Unselected, 100, false);
                        if (gameManager.player[2].IsActive)
                        {
                            // Unlike player 1's zombie branch, this one includes
                            // Granny_Unleashed_Menu in the highlight test.
                            if (gameState.State == gameState.Arcade_Game_Menu || gameState.State == gameState.Bonus_Mission_Menu || gameState.State == gameState.Granny_Unleashed_Menu)
                            {
                                Lines[2].Draw(spriteBatch, spriteFont, UserMenu.vCenterMenuText(GameWidth * 5 / 4, GameHeight, 5), Button_Mini_Selected, MenuBarAlpha, false);
                                Lines[2].Draw(spriteBatch, spriteFont, UserMenu.vCenterMenuText(GameWidth * 5 / 4, GameHeight, 5), Button_Mini_Selected, MenuBarAlpha, false);
                            }

                            spriteBatch.Draw(t2dZombieChoice, new Rectangle(GameWidth * 5 / 8 - t2dZombieChoice.Width / 2, 260, t2dZombieChoice.Width, t2dZombieChoice.Height), Color.White);
                        }
                        else
                        {
                            spriteBatch.Draw(t2dZombieChoiceUnselected, new Rectangle(GameWidth * 5 / 8 - t2dZombieChoice.Width / 2, 260, t2dZombieChoice.Width, t2dZombieChoice.Height), Color.White);
                        }
                    }
                    else if (gameManager.player[2].playerType == 1)
                    {
                        Lines[2].Draw(spriteBatch, spriteFont, UserMenu.vCenterMenuText(GameWidth * 5 / 4, GameHeight, 5), Button_Mini_Unselected, 100, false);
                        if (gameManager.player[2].IsActive)
                        {
                            // indique s'il s'auit d'un des personnages que s'on peut choisir avec les fleche
                            if (gameState.Choice == 1)
                            {
                                // Player 2's arrow centres on 5/8 of the width. When Choice is 1
                                // and both players are active with human types 1 to 5, both arrows
                                // show at once.
                                spriteBatch.Draw(t2dPlayerSelectionArrow, new Rectangle((GameWidth * 5 / 8 - t2dPlayerSelectionArrow.Width / 2),
     260 + t2dNatChoice.Height / 2 - t2dPlayerSelectionArrow.Height / 2, t2dPlayerSelectionArrow.Width, t2dPlayerSelectionArrow.Height), new Color(MenuBarAlpha, MenuBarAlpha, MenuBarAlpha, MenuBarAlpha));
                            }

                            if (gameState.State == gameState.Arcade_Game_Menu || gameState.State == gameState.Bonus_Mission_Menu || gameState.State == gameState.Granny_Unleashed_Menu)
                            {
                                Lines[2].Draw(spriteBatch, spriteFont, UserMenu.vCenterMenuText(GameWidth * 5 / 4, GameHeight, 5), Button_Mini_Selected, MenuBarAlpha, false);
                                Lines[2].Draw(spriteBatch, spriteFont, UserMenu.vCenterMenuText(GameWidth * 5 / 4, GameHeight, 5), Button_Mini_Selected, MenuBarAlpha, false);
                            }

                            // At 1280 wide a 256 wide portrait starts at x = 672 in this column.
                            spriteBatch.Draw(t2dBoyChoice, new Rectangle(GameWidth * 5 / 8 - t2dBoyChoice.Width / 2, 260, t2dBoyChoice.Width, t2dBoyChoice.Height), Color.White);
                        }
                        else
                        {
                            spriteBatch.Draw(t2dBoyChoiceUnselected, new Rectangle(GameWidth * 5 / 8 - t2dBoyChoice.Width / 2, 260, t2dBoyChoice.Width, t2dBoyChoice.Height), Color.White);
                        }
                    }
                    else if (gameManager.player[2].playerType == 2)
                    {
                        Lines[2].Draw(spriteBatch, spriteFont, UserMenu.vCenterMenuText(GameWidth * 5 / 4, GameHeight, 5), Button_Mini_Unselected, 100, false);
                        if (gameManager.player[2].IsActive)
                        {
                            // indique s'il s'auit d'un des personnages que s'on peut choisir avec les fleche
                            if (gameState.Choice == 1)
                            {
                                spriteBatch.Draw(t2dPlayerSelectionArrow, new Rectangle((GameWidth * 5 / 8 - t2dPlayerSelectionArrow.Width / 2),
     260 + t2dNatChoice.Height / 2 - t2dPlayerSelectionArrow.Height / 2, t2dPlayerSelectionArrow.Width, t2dPlayerSelectionArrow.Height), new Color(MenuBarAlpha, MenuBarAlpha, MenuBarAlpha, MenuBarAlpha));
                            }

                            if (gameState.State == gameState.Arcade_Game_Menu || gameState.State == gameState.Bonus_Mission_Menu || gameState.State == gameState.Granny_Unleashed_Menu)
                            {
                                Lines[2].Draw(spriteBatch, spriteFont, UserMenu.vCenterMenuText(GameWidth * 5 / 4, GameHeight, 5), Button_Mini_Selected, MenuBarAlpha, false);
                                Lines[2].Draw(spriteBatch, spriteFont, UserMenu.vCenterMenuText(GameWidth * 5 / 4, GameHeight, 5), Button_Mini_Selected, MenuBarAlpha, false);
                            }

                            spriteBatch.Draw(t2dGirlChoice, new Rectangle(GameWidth * 5 / 8 - t2dGirlChoice.Width / 2, 260, t2dGirlChoice.Width, t2dGirlChoice.Height), Color.White);
                        }
                        else
                        {
                            spriteBatch.Draw(t2dGirlChoiceUnselected, new Rectangle(GameWidth * 5 / 8 - t2dGirlChoice.Width / 2, 260, t2dGirlChoice.Width, t2dGirlChoice.Height), Color.White);
                        }
                    }
                    else if (gameManager.player[2].playerType == 3)
                    {
                        Lines[2].Draw(spriteBatch, spriteFont, UserMenu.vCenterMenuText(GameWidth * 5 / 4, GameHeight, 5), Button_Mini_Unselected, 100, false);
                        if (gameManager.player[2].IsActive)
                        {
                            // indique s'il s'auit d'un des personnages que s'on peut choisir avec les fleche
                            if (gameState.Choice == 1)
                            {
                                spriteBatch.Draw(t2dPlayerSelectionArrow, new Rectangle((GameWidth * 5 / 8 - t2dPlayerSelectionArrow.Width / 2),
     260 + t2dNatChoice.Height / 2 - t2dPlayerSelectionArrow.Height / 2, t2dPlayerSelectionArrow.Width, t2dPlayerSelectionArrow.Height), new Color(MenuBarAlpha, MenuBarAlpha, MenuBarAlpha, MenuBarAlpha));
                            }

                            if (gameState.State == gameState.Arcade_Game_Menu || gameState.State == gameState.Bonus_Mission_Menu || gameState.State == gameState.Granny_Unleashed_Menu)
                            {
                                Lines[2].Draw(spriteBatch, spriteFont, UserMenu.vCenterMenuText(GameWidth * 5 / 4, GameHeight, 5), Button_Mini_Selected, MenuBarAlpha, false);
                                Lines[2].Draw(spriteBatch, spriteFont, UserMenu.vCenterMenuText(GameWidth * 5 / 4, GameHeight, 5), Button_Mini_Selected, MenuBarAlpha, false);
                            }

                            spriteBatch.Draw(t2dNatChoice, new Rectangle(GameWidth * 5 / 8 - t2dNatChoice.Width / 2, 260, t2dNatChoice.Width, t2dNatChoice.Height), Color.White);
                        }
                        else
                        {
                            spriteBatch.Draw(t2dNatChoiceUnselected, new Rectangle(GameWidth * 5 / 8 - t2dNatChoiceUnselected.Width / 2, 260, t2dNatChoiceUnselected.Width, t2dNatChoiceUnselected.Height), Color.White);
                        }
                    }
                    else if (gameManager.player[2].playerType == 4)
                    {
                        Lines[2].Draw(spriteBatch, spriteFont, UserMenu.vCenterMenuText(GameWidth * 5 / 4, GameHeight, 5), Button_Mini_Unselected, 100, false);
                        if (gameManager.player[2].IsActive)
                        {
                            // indique s'il s'auit d'un des personnages que s'on peut choisir avec les fleche
                            if (gameState.Choice == 1)
                            {
                                spriteBatch.Draw(t2dPlayerSelectionArrow, new Rectangle((GameWidth * 5 / 8 - t2dPlayerSelectionArrow.Width / 2),
     260 + t2dNatChoice.Height / 2 - t2dPlayerSelectionArrow.Height / 2, t2dPlayerSelectionArrow.Width, t2dPlayerSelectionArrow.Height), new Color(MenuBarAlpha, MenuBarAlpha, MenuBarAlpha, MenuBarAlpha));
                            }

                            if (gameState.State == gameState.Arcade_Game_Menu || gameState.State == gameState.Bonus_Mission_Menu || gameState.State == gameState.Granny_Unleashed_Menu)
                            {
                                Lines[2].Draw(spriteBatch, spriteFont, UserMenu.vCenterMenuText(GameWidth * 5 / 4, GameHeight, 5), Button_Mini_Selected, MenuBarAlpha, false);
                                Lines[2].Draw(spriteBatch, spriteFont, UserMenu.vCenterMenuText(GameWidth * 5 / 4, GameHeight, 5), Button_Mini_Selected, MenuBarAlpha, false);
                            }

                            spriteBatch.Draw(t2dGrannyChoice, new Rectangle(GameWidth * 5 / 8 - t2dGrannyChoice.Width / 2, 260, t2dGrannyChoice.Width, t2dGrannyChoice.Height), Color.White);
                        }
                        else
                        {
                            spriteBatch.Draw(t2dGrannyChoiceUnselected, new Rectangle(GameWidth * 5 / 8 - t2dGrannyChoiceUnselected.Width / 2, 260, t2dGrannyChoiceUnselected.Width, t2dGrannyChoiceUnselected.Height), Color.White);
                        }
                    }
                    else if (gameManager.player[2].playerType == 5)
                    {
                        Lines[2].Draw(spriteBatch, spriteFont, UserMenu.vCenterMenuText(GameWidth * 5 / 4, GameHeight, 5), Button_Mini_Unselected, 100, false);
                        if (gameManager.player[2].IsActive)
                        {
                            // indique s'il s'auit d'un des personnages que s'on peut choisir avec les fleche
                            if (gameState.Choice == 1)
                            {
                                spriteBatch.Draw(t2dPlayerSelectionArrow, new Rectangle((GameWidth * 5 / 8 - t2dPlayerSelectionArrow.Width / 2),
     260 + t2dNatChoice.Height / 2 - t2dPlayerSelectionArrow.Height / 2, t2dPlayerSelectionArrow.Width, t2dPlayerSelectionArrow.Height), new Color(MenuBarAlpha, MenuBarAlpha, MenuBarAlpha, MenuBarAlpha));
                            }

                            if (gameState.State == gameState.Arcade_Game_Menu || gameState.State == gameState.Bonus_Mission_Menu || gameState.State == gameState.Granny_Unleashed_Menu)
                            {
                                Lines[2].Draw(spriteBatch, spriteFont, UserMenu.vCenterMenuText(GameWidth * 5 / 4, GameHeight, 5), Button_Mini_Selected, MenuBarAlpha, false);
                                Lines[2].Draw(spriteBatch, spriteFont, UserMenu.vCenterMenuText(GameWidth * 5 / 4, GameHeight, 5), Button_Mini_Selected, MenuBarAlpha, false);
                            }

                            spriteBatch.Draw(t2dGrandPaChoice, new Rectangle(GameWidth * 5 / 8 - t2dGrandPaChoice.Width / 2, 260, t2dGrandPaChoice.Width, t2dGrandPaChoice.Height), Color.White);
                        }
                        else
                        {
                            spriteBatch.Draw(t2dGrandPaChoiceUnselected, new Rectangle(GameWidth * 5 / 8 - t2dGrandPaChoiceUnselected.Width / 2, 260, t2dGrandPaChoiceUnselected.Width, t2dGrandPaChoiceUnselected.Height), Color.White);
                        }
                    }
                    #endregion

                    // affiche les menus du mode Versus
                    if (gameState.State == gameState.Versus_Game_Menu && gameState.Choice == 1)
                    {
                        // In Versus both labels are highlighted together on Choice 1 whichever
                        // players have joined, since the per-branch highlights above leave Versus
                        // out.
                        Lines[1].Draw(spriteBatch, spriteFont, UserMenu.vCenterMenuText(GameWidth * 3 / 4, GameHeight, 5), Button_Mini_Selected, MenuBarAlpha, false);
                        Lines[1].Draw(spriteBatch, spriteFont, UserMenu.vCenterMenuText(GameWidth * 3 / 4, GameHeight, 5), Button_Mini_Selected, MenuBarAlpha, false);
                        Lines[2].Draw(spriteBatch, spriteFont, UserMenu.vCenterMenuText(GameWidth * 5 / 4, GameHeight, 5), Button_Mini_Selected, MenuBarAlpha, false);
                        Lines[2].Draw(spriteBatch, spriteFont, UserMenu.vCenterMenuText(GameWidth * 5 / 4, GameHeight, 5), Button_Mini_Selected, MenuBarAlpha, false);
                        // The big arrow at the screen centre appears only while neither player has
                        // joined, at the same vertical centre as the small arrows.
                        if (!gameManager.player[1].IsActive && !gameManager.player[2].IsActive)
                        {
                            spriteBatch.Draw(t2dPlayerSelectionArrowBig, new Rectangle((GameWidth / 2 - t2dPlayerSelectionArrowBig.Width / 2),
                                        260 + t2dNatChoice.Height / 2 - t2dPlayerSelectionArrowBig.Height / 2, t2dPlayerSelectionArrowBig.Width, t2dPlayerSelectionArrowBig.Height), new Color(MenuBarAlpha, MenuBarAlpha, MenuBarAlpha, MenuBarAlpha));
                        }
                    }


                    // The origin is half the text size, so "player 1" and "player 2" are centred
                    // on their columns, 228 pixels above the bottom.
                    spriteBatch.DrawString(spriteFont, "player 1", new Vector2(GameWidth * 3 / 8, (GameHeight - 228)), Color.White, 0, new Vector2(spriteFont.MeasureString("player 1").X / 2, spriteFont.MeasureString("player 1").Y / 2), 1.0f, SpriteEffects.None, 0);
                    // The captions are placed from the bottom edge while the portraits are placed
                    // from the top edge, so the space between them changes with GameHeight. At 720
                    // high the caption centre is at y = 492.
                    spriteBatch.DrawString(spriteFont, "player 2", new Vector2(GameWidth * 5 / 8, (GameHeight - 228)), Color.White, 0, new Vector2(spriteFont.MeasureString("player 2").X / 2, spriteFont.MeasureString("player 2").Y / 2), 1.0f, SpriteEffects.None, 0);

                    #region Manettes connectées
                    // The device line sits 196 pixels above the bottom, 32 below the caption.
                    if (gameManager.player[1].IsActive)
                    {
                        // gamePad 0 stands for the keyboard. Any other value looks up a gamer tag,
                        // which is drawn at 0.75 scale so longer tags fit the column.
                        if (gameManager.player[1].gamePad==0)
                        {
                            spriteBatch.DrawString(LittleSpriteFont, "Keyboard", new Vector2(GameWidth * 3 / 8, (GameHeight - 196)), Color.White, 0, new Vector2(LittleSpriteFont.MeasureString("Keyboard").X / 2, LittleSpriteFont.MeasureString("Keyboard").Y / 2), 1.0f, SpriteEffects.None, 0);
                        }
                        else
                        {
                            // GetGamerTagInt is called once for the text and twice for measuring,
                            // each with the same pad number. The origin is half the unscaled size,
                            // and DrawString applies the origin before scaling, so the tag drawn
                            // at 0.75 stays centred.
                            spriteBatch.DrawString(LittleSpriteFont, savesAndAchievements.GetGamerTagInt(gameManager.player[1].gamePad), new Vector2(GameWidth * 3 / 8, (GameHeight - 196)), Color.White, 0, new Vector2(LittleSpriteFont.MeasureString(savesAndAchievements.GetGamerTagInt(gameManager.player[1].gamePad)).X / 2, LittleSpriteFont.MeasureString(savesAndAchievements.GetGamerTagInt(gameManager.player[1].gamePad)).Y / 2), 0.75f, SpriteEffects.None, 0);
                        }
                    }
                    else
                    {
                        // Players who have not joined see the join prompt in place of their input
                        // device.
                        spriteBatch.DrawString(LittleSpriteFont, "Press A To Join", new Vector2(GameWidth * 3 / 8, (GameHeight - 196)), Color.White, 0, new Vector2(LittleSpriteFont.MeasureString("Press A To Join").X / 2, LittleSpriteFont.MeasureString("Press A To Join").Y / 2), 1.0f, SpriteEffects.None, 0);
                    }

                    // Player 2's device line mirrors player 1's at 5/8 of the width.
                    if (gameManager.player[2].IsActive)
                    {
                        if (gameManager.player[2].gamePad == 0)
                        {
                            spriteBatch.DrawString(LittleSpriteFont, "Keyboard", new Vector2(GameWidth * 5 / 8, (GameHeight - 196)), Color.White, 0, new Vector2(LittleSpriteFont.MeasureString("Keyboard").X / 2, LittleSpriteFont.MeasureString("Keyboard").Y / 2), 1.0f, SpriteEffects.None, 0);
                        }
                        else
                        {
                            spriteBatch.DrawString(LittleSpriteFont, savesAndAchievements.GetGamerTagInt(gameManager.player[2].gamePad), new Vector2(GameWidth * 5 / 8, (GameHeight - 196)), Color.White, 0, new Vector2(LittleSpriteFont.MeasureString(savesAndAchievements.GetGamerTagInt(gameManager.player[2].gamePad)).X / 2, LittleSpriteFont.MeasureString(savesAndAchievements.GetGamerTagInt(gameManager.player[2].gamePad)).Y / 2), 0.75f, SpriteEffects.None, 0);
                        }
                    }
                    else
                    {
                        spriteBatch.DrawString(LittleSpriteFont, "Press A To Join", new Vector2(GameWidth * 5 / 8, (GameHeight - 196)), Color.White, 0, new Vector2(LittleSpriteFont.MeasureString("Press A To Join").X / 2, LittleSpriteFont.MeasureString("Press A To Join").Y / 2), 1.0f, SpriteEffects.None, 0);
                    }
                    #endregion Manettes connectées

                    // affiche les options du mode Versus
                    if (gameState.State == gameState.Versus_Game_Menu)
                    {
                        // This second full-screen draw of the container is layered over everything
                        // this block has drawn so far; only the mission row and its arrow come
                        // after it.
                        spriteBatch.Draw(t2dArcadeAndVersusPageContainers, new Rectangle(0, 0, GameWidth,
                GameHeight), Color.White);
                        // Lines[3] is the mission row on row 6. It is drawn plainly first and
                        // highlighted only when Choice is 2.
                        Lines[3].Draw(spriteBatch, spriteFont, UserMenu.vCenterMenuText(GameWidth, GameHeight, 6), Button_Unselected, 100, false);
                        // Choice 2 in Versus is the mission row. The big arrow is drawn just below
                        // 6/8 of the height to point at it.
                        if (gameState.Choice == 2)
                        {
                            Lines[3].Draw(spriteBatch, spriteFont, UserMenu.vCenterMenuText(GameWidth, GameHeight, 6), Button_Selected, MenuBarAlpha, true);
                            Lines[3].Draw(spriteBatch, spriteFont, UserMenu.vCenterMenuText(GameWidth, GameHeight, 6), Button_Selected, MenuBarAlpha, true);
                            // The arrow's top is GameHeight * 6 / 8 plus half its own height. For
                            // example, at 720 high a 64 pixel high arrow starts at y = 572.
                            spriteBatch.Draw(t2dPlayerSelectionArrowBig, new Rectangle((GameWidth / 2 - t2dPlayerSelectionArrowBig.Width / 2),
         GameHeight * 6 / 8 + t2dPlayerSelectionArrowBig.Height / 2, t2dPlayerSelectionArrowBig.Width, t2dPlayerSelectionArrowBig.Height), new Color(MenuBarAlpha, MenuBarAlpha, MenuBarAlpha, MenuBarAlpha));

                            // In trial mode the mission row shows a notice through Lines[7]
                            // instead of allowing a change.
                            if (DemoMode)
                            {
                                Lines[7].Str = "You can't change the mission in trial version";
                                // The notice is drawn with no slot at the pulsing MenuBarAlpha, on
                                // the same row 16 of the half-height layout as the Play_Menu
                                // subtitles, but through Lines[7].
                                Lines[7].Draw(spriteBatch, LittleSpriteFont, UserMenu.vCenterMenuText(GameWidth, GameHeight / 2, 16), null, MenuBarAlpha, false);
                            }
                        }
                    }
                }
                #endregion Arcade and Versus Menu

                // dessine les contours des achievements
                #region Awards Menu

                if (gameState.State == gameState.Awards)
                {
                    // Award slots 1 to 6 use the left container and 7 onward the right one. The
                    // flag, icon and label all use index i - 1, so Achievements,
                    // achievementsImages and Lines must each cover at least MaxChoice entries.
                    for (int i = 1; i <= MaxChoice; i++)
                    {
                        if (i < 7)
                        {
                            // The container is centred on the slot position, using its own size as
                            // the source rectangle and origin.
                            spriteBatch.Draw(t2dAwardsAndUpgradesLeft, UserMenu.vRightLeftMenuText12(GameWidth, GameHeight, i), new Rectangle(0, 0, t2dAwardsAndUpgradesLeft.Width, t2dAwardsAndUpgradesLeft.Height), Color.White, 0, new Vector2(t2dAwardsAndUpgradesLeft.Width / 2, t2dAwardsAndUpgradesLeft.Height / 2), 1.0f, SpriteEffects.None, 0);
                        }
                        else
                        {
                            // The right container is drawn with the left texture's size as source
                            // rectangle and origin, so both textures need the same size to be
                            // shown whole and centred.
                            spriteBatch.Draw(t2dAwardsAndUpgradesRight, UserMenu.vRightLeftMenuText12(GameWidth, GameHeight, i), new Rectangle(0, 0, t2dAwardsAndUpgradesLeft.Width, t2dAwardsAndUpgradesLeft.Height), Color.White, 0, new Vector2(t2dAwardsAndUpgradesLeft.Width / 2, t2dAwardsAndUpgradesLeft.Height / 2), 1.0f, SpriteEffects.None, 0);
                        }

                        // Achievements is read at i - 1, so the flag for award slot 1 is
                        // Achievements[0].
                        if (savesAndAchievements.Achievements[i - 1])
                        {
                            // The source rectangle and origin come from achievementsImages[i]
                            // while another image is drawn. This only lines up because all icons
                            // share one size, so a differently sized icon would be cropped or
                            // shifted.
                            spriteBatch.Draw(achievementsImages[i - 1], UserMenu.vRightLeftMenuText12Icons(GameWidth, GameHeight, i), new Rectangle(0, 0, achievementsImages[i].Width, achievementsImages[i].Height), Color.White, 0, new Vector2(achievementsImages[i].Width / 2, achievementsImages[i].Height / 2), 1.0f, SpriteEffects.None, 0);
                            // The unlocked contour is drawn after the icon so the frame sits on
                            // top of it. Locked awards get no contour.
                            spriteBatch.Draw(t2dUnlockedContour, UserMenu.vRightLeftMenuText12Icons(GameWidth, GameHeight, i), new Rectangle(0, 0, t2dUnlockedContour.Width, t2dUnlockedContour.Height), Color.White, 0, new Vector2(t2dUnlockedContour.Width / 2, t2dUnlockedContour.Height / 2), 1.0f, SpriteEffects.None, 0);

                            // Awards and shop labels come from Lines[i - 1], which is 0-based. The
                            // list menus use Lines[i] instead, where Lines[0] is kept for the
                            // title.
                            Lines[i - 1].Draw(spriteBatch, LittleSpriteFont, UserMenu.vRightLeftMenuText12(GameWidth, GameHeight, i), Button_Mini_Unselected, 200, false);
                            if (gameState.Choice == i)
                            {
                                Lines[i - 1].Draw(spriteBatch, LittleSpriteFont, UserMenu.vRightLeftMenuText12(GameWidth, GameHeight, i), Button_Mini_Selected, MenuBarAlpha, true);
                                Lines[i - 1].Draw(spriteBatch, LittleSpriteFont, UserMenu.vRightLeftMenuText12(GameWidth, GameHeight, i), Button_Mini_Selected, MenuBarAlpha, true);
                                // The description is centred at 10/12 of the height. It is shown
                                // for the chosen award whether or not it is unlocked, through this
                                // branch and the locked branch below.
                                spriteBatch.DrawString(LittleSpriteFont, savesAndAchievements.AchievementText[i - 1], new Vector2((GameWidth / 2) - (LittleSpriteFont.MeasureString(savesAndAchievements.AchievementText[i - 1]).X / 2), GameHeight * 10 / 12), Color.White);
                            }
                        }
                        else
                        {
                            // Index 12 is the shared image for a locked award. Locked labels use
                            // the gray styles, and the highlight is drawn at half MenuBarAlpha so
                            // it pulses more faintly than on unlocked awards.
                            spriteBatch.Draw(achievementsImages[12], UserMenu.vRightLeftMenuText12Icons(GameWidth, GameHeight, i), new Rectangle(0, 0, achievementsImages[i].Width, achievementsImages[i].Height), Color.White, 0, new Vector2(achievementsImages[i].Width / 2, achievementsImages[i].Height / 2), 1.0f, SpriteEffects.None, 0);
                            // A locked award keeps its label strength at 200 like an unlocked one;
                            // only the gray button styles set it apart.
                            Lines[i - 1].Draw(spriteBatch, LittleSpriteFont, UserMenu.vRightLeftMenuText12(GameWidth, GameHeight, i), Button_Mini_Unselected_Gray, 200, false);
                            if (gameState.Choice == i)
                            {
                                // Half MenuBarAlpha gives, for example, 50 when the pulse is at
                                // 100.
                                Lines[i - 1].Draw(spriteBatch, LittleSpriteFont, UserMenu.vRightLeftMenuText12(GameWidth, GameHeight, i), Button_Mini_Selected_Gray, MenuBarAlpha / 2, true);
                                Lines[i - 1].Draw(spriteBatch, LittleSpriteFont, UserMenu.vRightLeftMenuText12(GameWidth, GameHeight, i), Button_Mini_Selected_Gray, MenuBarAlpha / 2, true);
                                spriteBatch.DrawString(LittleSpriteFont, savesAndAchievements.AchievementText[i - 1], new Vector2((GameWidth / 2) - (LittleSpriteFont.MeasureString(savesAndAchievements.AchievementText[i - 1]).X / 2), GameHeight * 10 / 12), Color.White);
                            }
                        }

                    }
                }
                #endregion Awards Menu

                #region Shop Menu

                // The shop reuses the awards grid and containers. Each row is an upgrade that can
                // be bought and then switched on or off through ShopUpgradeIsActivated.
                if (gameState.State == gameState.Shop)
                {
                    for (int i = 1; i <= MaxChoice; i++)
                    {
                        // Shop containers split at 7 like the awards, and vRightLeftMenuText12
                        // places each of the MaxChoice entries.
                        if (i < 7)
                        {
                            spriteBatch.Draw(t2dAwardsAndUpgradesLeft, UserMenu.vRightLeftMenuText12(GameWidth, GameHeight, i), new Rectangle(0, 0, t2dAwardsAndUpgradesLeft.Width, t2dAwardsAndUpgradesLeft.Height), Color.White, 0, new Vector2(t2dAwardsAndUpgradesLeft.Width / 2, t2dAwardsAndUpgradesLeft.Height / 2), 1.0f, SpriteEffects.None, 0);
                        }
                        else
                        {
                            spriteBatch.Draw(t2dAwardsAndUpgradesRight, UserMenu.vRightLeftMenuText12(GameWidth, GameHeight, i), new Rectangle(0, 0, t2dAwardsAndUpgradesLeft.Width, t2dAwardsAndUpgradesLeft.Height), Color.White, 0, new Vector2(t2dAwardsAndUpgradesLeft.Width / 2, t2dAwardsAndUpgradesLeft.Height / 2), 1.0f, SpriteEffects.None, 0);
                        }

                        // si l'upgrade a cet index a déjà été acheté
                        if (savesAndAchievements.ShopUpgrade[i - 1])
                        {
                            // Same layout as the awards. The icon, the flag and
                            // ShopUpgradeIsActivated all use index i - 1, and
                            // shopUpgradeImages[12] is the not-yet-bought image, so all upgrade
                            // images must share one size.
                            spriteBatch.Draw(shopUpgradeImages[i - 1], UserMenu.vRightLeftMenuText12Icons(GameWidth, GameHeight, i), new Rectangle(0, 0, shopUpgradeImages[i].Width, shopUpgradeImages[i].Height), Color.White, 0, new Vector2(shopUpgradeImages[i].Width / 2, shopUpgradeImages[i].Height / 2), 1.0f, SpriteEffects.None, 0);
                            spriteBatch.Draw(t2dUnlockedContour, UserMenu.vRightLeftMenuText12Icons(GameWidth, GameHeight, i), new Rectangle(0, 0, t2dUnlockedContour.Width, t2dUnlockedContour.Height), Color.White, 0, new Vector2(t2dUnlockedContour.Width / 2, t2dUnlockedContour.Height / 2), 1.0f, SpriteEffects.None, 0);
                            // Among bought upgrades, the label strength shows whether the upgrade
                            // is on: 200 for activated and 80 for deactivated.
                            if (savesAndAchievements.ShopUpgradeIsActivated[i - 1])
                            {
                                // Strength 200 scales the label colour by about 0.78, while the 80
                                // below gives about 0.31, so a deactivated upgrade reads dim.
                                Lines[i - 1].Draw(spriteBatch, LittleSpriteFont, UserMenu.vRightLeftMenuText12(GameWidth, GameHeight, i), Button_Mini_Unselected, 200, false);
                            }
                            else
                            {
                                Lines[i - 1].Draw(spriteBatch, LittleSpriteFont, UserMenu.vRightLeftMenuText12(GameWidth, GameHeight, i), Button_Mini_Unselected, 80, false);
                            }
                            if (gameState.Choice == i)
                            {
                                // Bought upgrades highlight at the full MenuBarAlpha, while
                                // unbought ones below use half.
                                Lines[i - 1].Draw(spriteBatch, LittleSpriteFont, UserMenu.vRightLeftMenuText12(GameWidth, GameHeight, i), Button_Mini_Selected, MenuBarAlpha, true);
                                Lines[i - 1].Draw(spriteBatch, LittleSpriteFont, UserMenu.vRightLeftMenuText12(GameWidth, GameHeight, i), Button_Mini_Selected, MenuBarAlpha, true);
                                // The description sits at 10/12 of the height and the status or
                                // price line at 21/24. For example, at 720 high that is y = 600
                                // and y = 630.
                                spriteBatch.DrawString(LittleSpriteFont, savesAndAchievements.ShopUpgradeText[i - 1], new Vector2((GameWidth / 2) - (LittleSpriteFont.MeasureString(savesAndAchievements.ShopUpgradeText[i - 1]).X / 2), GameHeight * 10 / 12), Color.White);
                                // For bought upgrades the status line at 21/24 takes the place of
                                // the price, green when activated and red when not.
                                if (savesAndAchievements.ShopUpgradeIsActivated[i - 1])
                                {
                                    spriteBatch.DrawString(LittleSpriteFont, "Bought And Activated", new Vector2((GameWidth / 2) - (LittleSpriteFont.MeasureString("Bought And Activated").X / 2), GameHeight * 21 / 24), Color.Green);
                                }
                                else
                                {
                                    spriteBatch.DrawString(LittleSpriteFont, "Bought And Deactivated", new Vector2((GameWidth / 2) - (LittleSpriteFont.MeasureString("Bought And Deactivated").X / 2), GameHeight * 21 / 24), Color.Red);
                                }
                            }
                        }
                        else
                        {
                            // An unbought upgrade shows shopUpgradeImages[12] with the gray
                            // styles, like a locked award.
                            spriteBatch.Draw(shopUpgradeImages[12], UserMenu.vRightLeftMenuText12Icons(GameWidth, GameHeight, i), new Rectangle(0, 0, shopUpgradeImages[i].Width, shopUpgradeImages[i].Height), Color.White, 0, new Vector2(shopUpgradeImages[i].Width / 2, shopUpgradeImages[i].Height / 2), 1.0f, SpriteEffects.None, 0);
                            Lines[i - 1].Draw(spriteBatch, LittleSpriteFont, UserMenu.vRightLeftMenuText12(GameWidth, GameHeight, i), Button_Mini_Unselected_Gray, 200, false);
                            if (gameState.Choice == i)
                            {
                                Lines[i - 1].Draw(spriteBatch, LittleSpriteFont, UserMenu.vRightLeftMenuText12(GameWidth, GameHeight, i), Button_Mini_Selected_Gray, MenuBarAlpha / 2, true);
                                Lines[i - 1].Draw(spriteBatch, LittleSpriteFont, UserMenu.vRightLeftMenuText12(GameWidth, GameHeight, i), Button_Mini_Selected_Gray, MenuBarAlpha / 2, true);
                                spriteBatch.DrawString(LittleSpriteFont, savesAndAchievements.ShopUpgradeText[i - 1], new Vector2((GameWidth / 2) - (LittleSpriteFont.MeasureString(savesAndAchievements.ShopUpgradeText[i - 1]).X / 2), GameHeight * 10 / 12), Color.White);
                                // The price is only shown for upgrades not yet bought. Bought ones
                                // show their activation status instead.
                                spriteBatch.DrawString(LittleSpriteFont, savesAndAchievements.ShopUpgradePriceText[i - 1], new Vector2((GameWidth / 2) - (LittleSpriteFont.MeasureString(savesAndAchievements.ShopUpgradePriceText[i - 1]).X / 2), GameHeight * 21 / 24), Color.Green);
                            }
                        }
                    }

                    // In trial mode the gold footer is replaced by a notice, using the same pulse
                    // and right alignment.
                    if (DemoMode)
                    {
                        gameManager.gameUI.DrawString(gameManager.gameUI.spriteFontWhite, "No Gold in trial version", new Vector2(gameManager.gameUI.UIZeroPlace[2] - gameManager.gameUI.spriteFontWhite.MeasureString("No Gold in trial version").X, GameHeight - gameManager.gameUI.YplaceUI[1]), new Color(45 + MenuBarAlpha / 2, 45 + MenuBarAlpha / 2, 45 + MenuBarAlpha / 2, 45 + MenuBarAlpha / 2));
                    }
                    else
                    {
                        gameManager.gameUI.DrawString(gameManager.gameUI.spriteFontWhite, savesAndAchievements.GoldText, new Vector2(gameManager.gameUI.UIZeroPlace[2] - gameManager.gameUI.spriteFontWhite.MeasureString(savesAndAchievements.GoldText).X, GameHeight - gameManager.gameUI.YplaceUI[1]), new Color(45 + MenuBarAlpha / 2, 45 + MenuBarAlpha / 2, 45 + MenuBarAlpha / 2, 45 + MenuBarAlpha / 2));
                    }
                }
                #endregion Shop Menu

                #region Highscores Menu

                // Highscores opens an if/else chain that continues through End_Game,
                // End_Game_Versus, Credits and Game_Over, so at most one of those five screens is
                // drawn per call.
                if (gameState.State == gameState.Highscores)
                {
                    // The rank labels overwrite Lines[0] to Lines[7] every frame on this screen.
                    // Any screen that reuses those slots has to set its own strings again.
                    Lines[0].Str = "1st";
                    Lines[1].Str = "2nd";
                    Lines[2].Str = "3rd";
                    Lines[3].Str = "4th";
                    Lines[4].Str = "5th";
                    Lines[5].Str = "6th";
                    Lines[6].Str = "7th";
                    Lines[7].Str = "8th";

                    // iPage 1 to 5 chooses the table. Any other value draws nothing for the rows
                    // and keeps the previous HighscoreTitle.
                    if (iPage == 1)
                    {
                        // HighscoreTitle is a field, so the title set for a page persists between
                        // calls.
                        HighscoreTitle = "Rush (Complete Only)";
                    }
                    else if (iPage == 2)
                    {
                        HighscoreTitle = "Arcade";
                    }
                    else if (iPage == 3)
                    {
                        HighscoreTitle = "Extreme Rush (Complete Only)";
                    }
                    else if (iPage == 4)
                    {
                        HighscoreTitle = "Extreme Arcade";
                    }
                    else if (iPage == 5)
                    {
                        HighscoreTitle = "Granny Unleashed";
                    }

                    // The origin is half the title's measured size, so the title is centred on
                    // both axes at 1/12 of the height.
                    spriteBatch.DrawString(spriteFont, HighscoreTitle, new Vector2((GameWidth / 2), (GameHeight / 12)), Color.Gold, 0, new Vector2(spriteFont.MeasureString(HighscoreTitle).X / 2, spriteFont.MeasureString(HighscoreTitle).Y / 2), 1.0f, SpriteEffects.None, 0);

                    // The origin X equals the full text width, so the text ends at the anchor
                    // (right-aligned). The trailing spaces push the visible part left, clear of
                    // the rank column.
                    spriteBatch.DrawString(spriteFont, "Player       ", new Vector2(UserMenu.vLeftMenuText(GameWidth, GameHeight, 0).X, (GameHeight / 8)), Color.Gray, 0, new Vector2(spriteFont.MeasureString("Player       ").X, 0), 1.0f, SpriteEffects.None, 0);
                    // An origin of width - 80 makes the rank text end 80 pixels right of the same
                    // anchor as the player name.
                    spriteBatch.DrawString(spriteFont, "Rank", new Vector2(UserMenu.vLeftMenuText(GameWidth, GameHeight, 0).X, (GameHeight / 8)), Color.Gray, 0, new Vector2(spriteFont.MeasureString("Rank").X - 80, 0), 1.0f, SpriteEffects.None, 0);
                    // A negative origin shifts text right of its anchor, by 60 pixels for kills
                    // and 120 for score. The header and each row use the same offsets so the
                    // columns line up.
                    spriteBatch.DrawString(spriteFont, "Kills", new Vector2(UserMenu.vCenterMenuText(GameWidth, GameHeight, 0).X, (GameHeight / 8)), Color.Gray, 0, new Vector2(-60, 0), 1.0f, SpriteEffects.None, 0);
                    // The Rush tables (pages 1 and 3) head the last column "Chrono", while the
                    // others head it "Score". Both read BestScore from their own array.
                    if (iPage == 2 || iPage == 4 || iPage == 5)
                    {
                        // The last header uses the same -120 origin and vRightMenuText anchor as
                        // the score values in each row, so the header and values share a column.
                        spriteBatch.DrawString(spriteFont, "Score", new Vector2(UserMenu.vRightMenuText(GameWidth, GameHeight, 0).X, (GameHeight / 8)), Color.Gray, 0, new Vector2(-120, 0), 1.0f, SpriteEffects.None, 0);
                    }
                    else if (iPage == 1 || iPage == 3)
                    {
                        spriteBatch.DrawString(spriteFont, "Chrono", new Vector2(UserMenu.vRightMenuText(GameWidth, GameHeight, 0).X, (GameHeight / 8)), Color.Gray, 0, new Vector2(-120, 0), 1.0f, SpriteEffects.None, 0);
                    }

                    // tempon permettant de ne pas surligner le titre des colonnes du tableau des highscores
                    for (int i = 0; i < 8; i++)
                    {
                        // These colour changes are written into the shared Lines entries and are
                        // not restored here, so they stay after leaving the high score screen.
                        Lines[i].Unselected = Color.White;
                        Lines[i].Selected = Color.White;

                        // affiche le nom du meilleur joueur de ce mode
                        if (iPage == 1)
                        {
                            // Each score array is read at indices 0 to 7, so it must hold at least
                            // eight entries. The ten trailing spaces match the header padding so
                            // names line up under "Player".
                            spriteBatch.DrawString(LittleSpriteFont, savesAndAchievements.RushWorldScores[i].BestPlayer + "          ", UserMenu.vLeftMenuText(GameWidth, GameHeight / 2, i + 2), Color.GhostWhite, 0, new Vector2(LittleSpriteFont.MeasureString(savesAndAchievements.RushWorldScores[i].BestPlayer + "          ").X, 0), 1.0f, SpriteEffects.None, 0);
                            // The rank label uses the same width - 80 origin as the Rank header,
                            // so each label ends 80 pixels right of the shared left anchor under
                            // its header.
                            spriteBatch.DrawString(LittleSpriteFont, Lines[i].Str, UserMenu.vLeftMenuText(GameWidth, GameHeight / 2, i + 2), Color.SkyBlue, 0, new Vector2(LittleSpriteFont.MeasureString(Lines[i].Str).X - 80, 0), 1.0f, SpriteEffects.None, 0);
                            // Kills and score use their rows' positions with the same negative
                            // origins as their headers, so each value starts where its header
                            // starts.
                            spriteBatch.DrawString(LittleSpriteFont, savesAndAchievements.RushWorldScores[i].TotalZombiesKilled.ToString(), UserMenu.vCenterMenuText(GameWidth, GameHeight / 2, i + 2), Color.PaleVioletRed, 0, new Vector2(-60, 0), 1.0f, SpriteEffects.None, 0);
                            // BestScore is printed with ToString, so on the Rush pages the Chrono
                            // column shows the number in the same format as a score.
                            spriteBatch.DrawString(LittleSpriteFont, savesAndAchievements.RushWorldScores[i].BestScore.ToString(), UserMenu.vRightMenuText(GameWidth, GameHeight / 2, i + 2), Color.Gold, 0, new Vector2(-120, 0), 1.0f, SpriteEffects.None, 0);
                        }
                        else if (iPage == 2)
                        {
                            // Page 2 reads worldScores, the same array the end screen uses for its
                            // best score and best player.
                            spriteBatch.DrawString(LittleSpriteFont, savesAndAchievements.worldScores[i].BestPlayer + "          ", UserMenu.vLeftMenuText(GameWidth, GameHeight / 2, i + 2), Color.GhostWhite, 0, new Vector2(LittleSpriteFont.MeasureString(savesAndAchievements.worldScores[i].BestPlayer + "          ").X, 0), 1.0f, SpriteEffects.None, 0);
                            spriteBatch.DrawString(LittleSpriteFont, Lines[i].Str, UserMenu.vLeftMenuText(GameWidth, GameHeight / 2, i + 2), Color.SkyBlue, 0, new Vector2(LittleSpriteFont.MeasureString(Lines[i].Str).X - 80, 0), 1.0f, SpriteEffects.None, 0);
                            spriteBatch.DrawString(LittleSpriteFont, savesAndAchievements.worldScores[i].TotalZombiesKilled.ToString(), UserMenu.vCenterMenuText(GameWidth, GameHeight / 2, i + 2), Color.PaleVioletRed, 0, new Vector2(-60, 0), 1.0f, SpriteEffects.None, 0);
                            spriteBatch.DrawString(LittleSpriteFont, savesAndAchievements.worldScores[i].BestScore.ToString(), UserMenu.vRightMenuText(GameWidth, GameHeight / 2, i + 2), Color.Gold, 0, new Vector2(-120, 0), 1.0f, SpriteEffects.None, 0);
                        }
                        else if (iPage == 3)
                        {
                            spriteBatch.DrawString(LittleSpriteFont, savesAndAchievements.EXRushWorldScores[i].BestPlayer + "          ", UserMenu.vLeftMenuText(GameWidth, GameHeight / 2, i + 2), Color.GhostWhite, 0, new Vector2(LittleSpriteFont.MeasureString(savesAndAchievements.EXRushWorldScores[i].BestPlayer + "          ").X, 0), 1.0f, SpriteEffects.None, 0);
                            spriteBatch.DrawString(LittleSpriteFont, Lines[i].Str, UserMenu.vLeftMenuText(GameWidth, GameHeight / 2, i + 2), Color.SkyBlue, 0, new Vector2(LittleSpriteFont.MeasureString(Lines[i].Str).X - 80, 0), 1.0f, SpriteEffects.None, 0);
                            spriteBatch.DrawString(LittleSpriteFont, savesAndAchievements.EXRushWorldScores[i].TotalZombiesKilled.ToString(), UserMenu.vCenterMenuText(GameWidth, GameHeight / 2, i + 2), Color.PaleVioletRed, 0, new Vector2(-60, 0), 1.0f, SpriteEffects.None, 0);
                            spriteBatch.DrawString(LittleSpriteFont, savesAndAchievements.EXRushWorldScores[i].BestScore.ToString(), UserMenu.vRightMenuText(GameWidth, GameHeight / 2, i + 2), Color.Gold, 0, new Vector2(-120, 0), 1.0f, SpriteEffects.None, 0);
                        }
                        else if (iPage == 4)
                        {
                            spriteBatch.DrawString(LittleSpriteFont, savesAndAchievements.EXworldScores[i].BestPlayer + "          ", UserMenu.vLeftMenuText(GameWidth, GameHeight / 2, i + 2), Color.GhostWhite, 0, new Vector2(LittleSpriteFont.MeasureString(savesAndAchievements.EXworldScores[i].BestPlayer + "          ").X, 0), 1.0f, SpriteEffects.None, 0);
                            spriteBatch.DrawString(LittleSpriteFont, Lines[i].Str, UserMenu.vLeftMenuText(GameWidth, GameHeight / 2, i + 2), Color.SkyBlue, 0, new Vector2(LittleSpriteFont.MeasureString(Lines[i].Str).X - 80, 0), 1.0f, SpriteEffects.None, 0);
                            spriteBatch.DrawString(LittleSpriteFont, savesAndAchievements.EXworldScores[i].TotalZombiesKilled.ToString(), UserMenu.vCenterMenuText(GameWidth, GameHeight / 2, i + 2), Color.PaleVioletRed, 0, new Vector2(-60, 0), 1.0f, SpriteEffects.None, 0);
                            spriteBatch.DrawString(LittleSpriteFont, savesAndAchievements.EXworldScores[i].BestScore.ToString(), UserMenu.vRightMenuText(GameWidth, GameHeight / 2, i + 2), Color.Gold, 0, new Vector2(-120, 0), 1.0f, SpriteEffects.None, 0);
                        }
                        else if (iPage == 5)
                        {
                            // Page 5 reads GrannyWorldScores. An iPage outside 1 to 5 reaches none
                            // of these branches, so only the headers are drawn and no rows appear.
                            spriteBatch.DrawString(LittleSpriteFont, savesAndAchievements.GrannyWorldScores[i].BestPlayer + "          ", UserMenu.vLeftMenuText(GameWidth, GameHeight / 2, i + 2), Color.GhostWhite, 0, new Vector2(LittleSpriteFont.MeasureString(savesAndAchievements.GrannyWorldScores[i].BestPlayer + "          ").X, 0), 1.0f, SpriteEffects.None, 0);
                            spriteBatch.DrawString(LittleSpriteFont, Lines[i].Str, UserMenu.vLeftMenuText(GameWidth, GameHeight / 2, i + 2), Color.SkyBlue, 0, new Vector2(LittleSpriteFont.MeasureString(Lines[i].Str).X - 80, 0), 1.0f, SpriteEffects.None, 0);
                            spriteBatch.DrawString(LittleSpriteFont, savesAndAchievements.GrannyWorldScores[i].TotalZombiesKilled.ToString(), UserMenu.vCenterMenuText(GameWidth, GameHeight / 2, i + 2), Color.PaleVioletRed, 0, new Vector2(-60, 0), 1.0f, SpriteEffects.None, 0);
                            spriteBatch.DrawString(LittleSpriteFont, savesAndAchievements.GrannyWorldScores[i].BestScore.ToString(), UserMenu.vRightMenuText(GameWidth, GameHeight / 2, i + 2), Color.Gold, 0, new Vector2(-120, 0), 1.0f, SpriteEffects.None, 0);
                        }
                    }

                    // Three times YplaceUI[1] puts the paging hint above the footer line, which
                    // sits at one YplaceUI[1] from the bottom.
                    gameManager.gameUI.DrawString(gameManager.gameUI.spriteFontWhite, "< Left Or Right For other pages >", new Vector2(GameWidth / 2 - gameManager.gameUI.spriteFontWhite.MeasureString("< Left Or Right For other pages >").X / 2, GameHeight - gameManager.gameUI.YplaceUI[1] * 3), Color.LightGreen);
                    gameManager.gameUI.DrawString(gameManager.gameUI.spriteFontWhite, "Total Zombies Killed : " + savesAndAchievements.TotalZombiesKilled.ToString(), new Vector2(gameManager.gameUI.UIZeroPlace[2] - gameManager.gameUI.spriteFontWhite.MeasureString(" Total Zombies Killed : " + savesAndAchievements.TotalZombiesKilled.ToString()).X, GameHeight - gameManager.gameUI.YplaceUI[1]), Color.LightGreen);
                }
                #endregion Highscores Menu

                #region The End screen
                else if (gameState.State == gameState.End_Game)
                {
                    // The end text moves up one pixel per draw call while YEndTexts is above
                    // -1480, then the state goes to Main_Menu. With offsets reaching +1220, the
                    // last line sits at -1480 + 1220 = -260 when the switch happens, so it has
                    // already scrolled off the top.
                    int xTxt = 160;
                    // Each call subtracts one, so from a start of 0 the switch comes on the 1481st
                    // call, about 25 seconds at 60 calls per second.
                    if (YEndTexts > -1480)
                    {
                        YEndTexts--;
                    }
                    else
                    {
                        // Unlike the credits, this switch does not call SetNewMenuScreen. The end
                        // text is still drawn on this call, because the drawing below does not
                        // check the state again.
                        gameState.State = gameState.Main_Menu;
                    }

                    // The return prompt only appears once the text has scrolled past -800, so the
                    // story part is shown without it. Its colour is 150 - MenuBarAlpha, which
                    // pulses opposite to the highlighted buttons.
                    if (YEndTexts < -800)
                    {
                        // At MenuBarAlpha 100 the prompt channels are 50, and they reach 150 when
                        // the pulse is at 0.
                        gameManager.gameUI.DrawString(gameManager.gameUI.spriteFontWhite, "Press B or A to go to the main menu", new Vector2(gameManager.gameUI.UIZeroPlace[2] - gameManager.gameUI.spriteFontWhite.MeasureString("Press B or A to go to the main menu").X, GameHeight - gameManager.gameUI.YplaceUI[1]), new Color(150 - MenuBarAlpha, 150 - MenuBarAlpha, 150 - MenuBarAlpha, 150 - MenuBarAlpha));
                    }


                    // Both endings share the same scoreboard layout. Only the story lines above
                    // +380 differ, with lines spaced 40 pixels apart.
                    if (gameManager.GrannyUnleashed)
                    {
                        // Every line's Y is YEndTexts plus a fixed offset, so the block scrolls as
                        // one. Adding a line past +1220 also means moving the -1480 limit, or the
                        // screen switches before that line scrolls through.
                        spriteBatch.DrawString(spriteFont, "Congratulations ! ", new Vector2(xTxt, YEndTexts + 20), Color.White);
                        spriteBatch.DrawString(spriteFont, "Granny and Grandpa are safe now.", new Vector2(xTxt, YEndTexts + 60), Color.White);
                        spriteBatch.DrawString(spriteFont, "", new Vector2(xTxt, YEndTexts + 100), Color.White);
                        spriteBatch.DrawString(spriteFont, "They have decided to join the park ...", new Vector2(xTxt, YEndTexts + 140), Color.White);
                        spriteBatch.DrawString(spriteFont, "", new Vector2(xTxt, YEndTexts + 180), Color.White);
                        spriteBatch.DrawString(spriteFont, "", new Vector2(xTxt, YEndTexts + 220), Color.White);
                        spriteBatch.DrawString(spriteFont, "", new Vector2(xTxt, YEndTexts + 260), Color.White);

                        // The scores and totals start at +380, leaving a gap after the story lines
                        // at +20 to +260.
                        spriteBatch.DrawString(spriteFont, "Player 1 Score : " + gameManager.player[1].sScore, new Vector2(xTxt, YEndTexts + 380), Color.White);
                        // sScore is drawn as stored on player[1] and player[2], with no formatting
                        // here.
                        spriteBatch.DrawString(spriteFont, "Player 2 Score : " + gameManager.player[2].sScore, new Vector2(xTxt, YEndTexts + 420), Color.White);
                        spriteBatch.DrawString(spriteFont, "", new Vector2(xTxt, YEndTexts + 460), Color.White);
                        // Zkilled is this game's count from gameUI, while the next total comes
                        // from the save data.
                        spriteBatch.DrawString(spriteFont, "Zombies Killed in this game : " + gameManager.gameUI.Zkilled, new Vector2(xTxt, YEndTexts + 500), Color.White);
                        spriteBatch.DrawString(spriteFont, "", new Vector2(xTxt, YEndTexts + 540), Color.White);
                        spriteBatch.DrawString(spriteFont, "Total Zombies Killed : " + savesAndAchievements.TotalZombiesKilled.ToString(), new Vector2(xTxt, YEndTexts + 580), Color.White);
                        spriteBatch.DrawString(spriteFont, "", new Vector2(xTxt, YEndTexts + 620), Color.White);
                        // GoldText is drawn as a whole line, already formatted by
                        // savesAndAchievements.
                        spriteBatch.DrawString(spriteFont, savesAndAchievements.GoldText, new Vector2(xTxt, YEndTexts + 660), Color.White);
                        spriteBatch.DrawString(spriteFont, "", new Vector2(xTxt, YEndTexts + 700), Color.White);
                        // worldScores[0] is the first entry of the Arcade table, the one shown as
                        // 1st on high score page 2.
                        spriteBatch.DrawString(spriteFont, "Best Score : " + savesAndAchievements.worldScores[0].BestScore, new Vector2(xTxt, YEndTexts + 740), Color.White);
                        spriteBatch.DrawString(spriteFont, "Best Player : " + savesAndAchievements.worldScores[0].BestPlayer, new Vector2(xTxt, YEndTexts + 700), Color.White);
                        // The thank-you line is followed by a 360 pixel gap before the last line
                        // at +1220.
                        spriteBatch.DrawString(spriteFont, "Thank you very much for playing !", new Vector2(xTxt, YEndTexts + 860), Color.White);
                        // At 720 high this last line enters from the bottom once YEndTexts drops
                        // below -500 and reaches the top edge near -1220.
                        spriteBatch.DrawString(spriteFont, "TO BE CONTINUE ...", new Vector2(xTxt, YEndTexts + 1220), Color.White);
                    }
                    else
                    {
                        spriteBatch.DrawString(spriteFont, "Congratulations ! ", new Vector2(xTxt, YEndTexts + 20), Color.White);
                        spriteBatch.DrawString(spriteFont, "The town is now safe.", new Vector2(xTxt, YEndTexts + 60), Color.White);
                        spriteBatch.DrawString(spriteFont, "Jimmy got his guitar back,", new Vector2(xTxt, YEndTexts + 100), Color.White);
                        spriteBatch.DrawString(spriteFont, "Angela still play the bass in the band.", new Vector2(xTxt, YEndTexts + 140), Color.White);
                        spriteBatch.DrawString(spriteFont, "But nobody knows where Nathan goes ...", new Vector2(xTxt, YEndTexts + 180), Color.White);
                        spriteBatch.DrawString(spriteFont, "Before he disapear, he said :", new Vector2(xTxt, YEndTexts + 220), Color.White);
                        spriteBatch.DrawString(spriteFont, "'' I'll be back ! '' ", new Vector2(xTxt, YEndTexts + 260), Color.White);

                        spriteBatch.DrawString(spriteFont, "Player 1 Score : " + gameManager.player[1].sScore, new Vector2(xTxt, YEndTexts + 380), Color.White);
                        spriteBatch.DrawString(spriteFont, "Player 2 Score : " + gameManager.player[2].sScore, new Vector2(xTxt, YEndTexts + 420), Color.White);
                        spriteBatch.DrawString(spriteFont, "", new Vector2(xTxt, YEndTexts + 460), Color.White);
                        spriteBatch.DrawString(spriteFont, "Zombies Killed in this game : " + gameManager.gameUI.Zkilled, new Vector2(xTxt, YEndTexts + 500), Color.White);
                        spriteBatch.DrawString(spriteFont, "", new Vector2(xTxt, YEndTexts + 540), Color.White);
                        spriteBatch.DrawString(spriteFont, "Total Zombies Killed : " + savesAndAchievements.TotalZombiesKilled.ToString(), new Vector2(xTxt, YEndTexts + 580), Color.White);
                        spriteBatch.DrawString(spriteFont, "", new Vector2(xTxt, YEndTexts + 620), Color.White);
                        spriteBatch.DrawString(spriteFont, savesAndAchievements.GoldText, new Vector2(xTxt, YEndTexts + 660), Color.White);
                        spriteBatch.DrawString(spriteFont, "", new Vector2(xTxt, YEndTexts + 700), Color.White);
                        // Both endings read worldScores[0], so either ending shows the Arcade
                        // table's top entry.
                        spriteBatch.DrawString(spriteFont, "Best Score : " + savesAndAchievements.worldScores[0].BestScore, new Vector2(xTxt, YEndTexts + 740), Color.White);
                        spriteBatch.DrawString(spriteFont, "Best Player : " + savesAndAchievements.worldScores[0].BestPlayer, new Vector2(xTxt, YEndTexts + 700), Color.White);
                        spriteBatch.DrawString(spriteFont, "Thank you very much for playing !", new Vector2(xTxt, YEndTexts + 860), Color.White);
                        spriteBatch.DrawString(spriteFont, "TO BE CONTINUE ...", new Vector2(xTxt, YEndTexts + 1220), Color.White);
                    }
                }
#endregion The End screen

#region End Game Versus screen
                else if (gameState.State == gameState.End_Game_Versus)
                {
                    // The versus result is Lines[1] on row 3, drawn at full strength with no
                    // button style.
                    Lines[1].Draw(spriteBatch, spriteFont, UserMenu.vCenterMenuText(GameWidth, GameHeight, 3), null, 255, true);
                }
#endregion End Game Versus screen

#region Credits
                else if (gameState.State == gameState.Credits)
                {
                    // xTxt keeps the same 160 pixel left margin as the end screen.
                    int xTxt = 160;
                    // Credits scroll to -2080 rather than -1480 because their last line sits at
                    // +2100. At the switch it is at -2080 + 2100 = 20, just inside the top edge.
                    if (YEndTexts > -2080)
                    {
                        // From a start of 0 the credits take 2081 calls to finish, about 35
                        // seconds at 60 calls per second.
                        YEndTexts--;
                    }
                    else
                    {
                        // The state is set before SetNewMenuScreen runs, so that call sees
                        // Main_Menu as the current state. The remaining credit lines are still
                        // drawn this frame at the final offset.
                        gameState.State = gameState.Main_Menu;
                        SetNewMenuScreen(game, gameTime, soundManager, savesAndAchievements, gameState, gameManager, FlashBackgroundFX, graphics);
                    }

                    // Headings use spriteFont and entries use LittleSpriteFont. Lines within a
                    // section are 50 pixels apart and each new heading comes 100 below the
                    // previous line, so inserting an entry means shifting every later offset and
                    // the -2080 limit.
                    spriteBatch.DrawString(spriteFont, "Jimmy Vs Zombies", new Vector2(xTxt, YEndTexts + 50), Color.White);
                    spriteBatch.DrawString(LittleSpriteFont, "a Game By :", new Vector2(xTxt, YEndTexts + 100), Color.White);
                    spriteBatch.DrawString(LittleSpriteFont, "BLUEPINE INTERACTIVE", new Vector2(xTxt, YEndTexts + 150), Color.White);

                    spriteBatch.DrawString(spriteFont, "Art Director", new Vector2(xTxt, YEndTexts + 250), Color.White);
                    spriteBatch.DrawString(LittleSpriteFont, "Alex Marlow", new Vector2(xTxt, YEndTexts + 300), Color.White);

                    spriteBatch.DrawString(spriteFont, "Zombies Art & Design", new Vector2(xTxt, YEndTexts + 400), Color.White);
                    spriteBatch.DrawString(LittleSpriteFont, "Jordan Pell", new Vector2(xTxt, YEndTexts + 450), Color.White);
                    spriteBatch.DrawString(LittleSpriteFont, "Alex Marlow", new Vector2(xTxt, YEndTexts + 500), Color.White);

                    spriteBatch.DrawString(spriteFont, "Level Art & Design", new Vector2(xTxt, YEndTexts + 600), Color.White);
                    spriteBatch.DrawString(LittleSpriteFont, "Jordan Pell", new Vector2(xTxt, YEndTexts + 650), Color.White);
                    spriteBatch.DrawString(LittleSpriteFont, "Alex Marlow", new Vector2(xTxt, YEndTexts + 700), Color.White);

                    spriteBatch.DrawString(spriteFont, "Main Characters Design", new Vector2(xTxt, YEndTexts + 800), Color.White);
                    spriteBatch.DrawString(LittleSpriteFont, "Alex Marlow", new Vector2(xTxt, YEndTexts + 850), Color.White);

                    spriteBatch.DrawString(spriteFont, "Characters Special Costumes Design", new Vector2(xTxt, YEndTexts + 950), Color.White);
                    spriteBatch.DrawString(LittleSpriteFont, "Jordan Pell", new Vector2(xTxt, YEndTexts + 1000), Color.White);
                    spriteBatch.DrawString(LittleSpriteFont, "Alex Marlow", new Vector2(xTxt, YEndTexts + 1050), Color.White);

                    spriteBatch.DrawString(spriteFont, "Gameplay and Engine Programing", new Vector2(xTxt, YEndTexts + 1150), Color.White);
                    spriteBatch.DrawString(LittleSpriteFont, "Alex Marlow", new Vector2(xTxt, YEndTexts + 1200), Color.White);

                    spriteBatch.DrawString(spriteFont, "Music", new Vector2(xTxt, YEndTexts + 1300), Color.White);
                    spriteBatch.DrawString(LittleSpriteFont, "Alex Marlow", new Vector2(xTxt, YEndTexts + 1350), Color.White);

                    spriteBatch.DrawString(spriteFont, "Sound Design", new Vector2(xTxt, YEndTexts + 1450), Color.White);
                    spriteBatch.DrawString(LittleSpriteFont, "Alex Marlow", new Vector2(xTxt, YEndTexts + 1500), Color.White);

                    spriteBatch.DrawString(spriteFont, "PlayTest", new Vector2(xTxt, YEndTexts + 1600), Color.White);
                    spriteBatch.DrawString(LittleSpriteFont, "Alex Marlow", new Vector2(xTxt, YEndTexts + 1650), Color.White);
                    spriteBatch.DrawString(LittleSpriteFont, "Jordan Pell", new Vector2(xTxt, YEndTexts + 1700), Color.White);
                    spriteBatch.DrawString(LittleSpriteFont, "Sam Kettle", new Vector2(xTxt, YEndTexts + 1750), Color.White);

                    spriteBatch.DrawString(spriteFont, "Thanks to :", new Vector2(xTxt, YEndTexts + 1850), Color.White);
                    spriteBatch.DrawString(LittleSpriteFont, "Robin Marlow,", new Vector2(xTxt, YEndTexts + 1900), Color.White);
                    spriteBatch.DrawString(LittleSpriteFont, "Sam Kettle,", new Vector2(xTxt, YEndTexts + 1950), Color.White);
                    spriteBatch.DrawString(LittleSpriteFont, "Night Owl @ apphub's,", new Vector2(xTxt, YEndTexts + 2000), Color.White);
                    spriteBatch.DrawString(LittleSpriteFont, "", new Vector2(xTxt, YEndTexts + 2050), Color.White);
                    spriteBatch.DrawString(LittleSpriteFont, "and You...", new Vector2(xTxt, YEndTexts + 2100), Color.White);

                    // The back prompt pulses with the same 45 + MenuBarAlpha / 2 fade as the skip
                    // prompts and is right-aligned to UIZeroPlace[2] on the footer line.
                    gameManager.gameUI.DrawString(gameManager.gameUI.spriteFontWhite, "Press B To go Back", new Vector2(gameManager.gameUI.UIZeroPlace[2] - gameManager.gameUI.spriteFontWhite.MeasureString("Press B To Go Back").X, GameHeight - gameManager.gameUI.YplaceUI[1]), new Color(45 + MenuBarAlpha / 2, 45 + MenuBarAlpha / 2, 45 + MenuBarAlpha / 2, 45 + MenuBarAlpha / 2));
                }
#endregion Credits

#region The Game Over screen
                else if (gameState.State == gameState.Game_Over)
                {
                    // Game Over choices start at row 5 (i + 4), leaving the top of the screen for
                    // the background image.
                    for (int i = 1; i <= MaxChoice; i++)
                    {
                        // Game Over rows get no container texture; Button_Unselected is the slot
                        // drawn under each label at strength 100, with the highlight passes
                        // stacked on top for the chosen row.
                        Lines[i].Draw(spriteBatch, spriteFont, UserMenu.vCenterMenuText(GameWidth, GameHeight, i + 4), Button_Unselected, 100, false);
                        if (gameState.Choice == i)
                        {
                            Lines[i].Draw(spriteBatch, spriteFont, UserMenu.vCenterMenuText(GameWidth, GameHeight, i + 4), Button_Selected, MenuBarAlpha, true);
                            Lines[i].Draw(spriteBatch, spriteFont, UserMenu.vCenterMenuText(GameWidth, GameHeight, i + 4), Button_Selected, MenuBarAlpha, true);
                        }
                    }
                    // When World is 99, Lines[2] and Lines[3] are also drawn in the small font
                    // near the top at 150, on top of their normal button rows.
                    if (gameManager.World == 99)
                    {
                        // The null slot draws only the text, at strength 150, on rows 1 and 2 with
                        // GameHeight / 2 passed as the height.
                        Lines[2].Draw(spriteBatch, LittleSpriteFont, UserMenu.vCenterMenuText(GameWidth, GameHeight / 2, 1), null, 150, false);
                        Lines[3].Draw(spriteBatch, LittleSpriteFont, UserMenu.vCenterMenuText(GameWidth, GameHeight / 2, 2), null, 150, false);
                    }
                }
#endregion The Game Over screen

#region Control Menus
                // This if stands apart from the chain above, so it is tested on every call after
                // the high score, end and game over checks.
                if (gameState.State == gameState.KeyboardBinding)
                {
                    // The key binding screen shows the current TurretKey1 by its enum name through
                    // Lines[1].
                    Lines[1].Str = ctrlMgr.TurretKey1.ToString();
                    // Passing true uses Lines[1].Selected for the key name. This method sets that
                    // colour to white whenever it draws the high score screen and never sets
                    // another colour.
                    Lines[1].Draw(spriteBatch, LittleSpriteFont, UserMenu.vRightLeftMenuText12(GameWidth, GameHeight, 1), null, MenuBarAlpha, true);
                }
                else if (gameState.State == gameState.Controller)
                {
                    spriteBatch.Draw(t2dUISlotContainer, UserMenu.vCenterMenuText(GameWidth, GameHeight, 0), new Rectangle(0, 0, t2dUISlotContainer.Width, t2dUISlotContainer.Height), Color.White, 0, new Vector2(t2dUISlotContainer.Width / 2,
t2dUISlotContainer.Height / 2), 1.0f, SpriteEffects.None, 0);
                    // Lines[0] is renamed to "Controls" on every frame because other screens reuse
                    // that slot for their own titles.
                    Lines[0].Str = "Controls";
                    Lines[0].Draw(spriteBatch, spriteFont, UserMenu.vCenterMenuText(GameWidth, GameHeight, 0), Button_Unselected, 100, false);
                    // Page 1 shows the human controls image and every other page shows the zombie
                    // one, so only iPage 1 counts as the first page.
                    if (iPage == 1)
                    {
                        // Here t2dController is stretched over the whole screen, while the story
                        // closing pages draw it at native size.
                        spriteBatch.Draw(t2dController, new Rectangle(0, 0, GameWidth, GameHeight), Color.White);

                        // The page label is right-aligned to UIZeroPlace[2] on the footer line,
                        // without a pulse.
                        gameManager.gameUI.DrawString(gameManager.gameUI.spriteFontWhite, "Page 1/2 Human Controls", new Vector2(gameManager.gameUI.UIZeroPlace[2] - gameManager.gameUI.spriteFontWhite.MeasureString("Page 1/2 Human Controls").X, GameHeight - gameManager.gameUI.YplaceUI[1]), Color.LightGreen);
                    }
                    else
                    {
                        spriteBatch.Draw(t2dControllerZ, new Rectangle(0, 0, GameWidth, GameHeight), Color.White);

                        gameManager.gameUI.DrawString(gameManager.gameUI.spriteFontWhite, "Page 2/2 Zombie Controls", new Vector2(gameManager.gameUI.UIZeroPlace[2] - gameManager.gameUI.spriteFontWhite.MeasureString("Page 2/2 Zombie Controls").X, GameHeight - gameManager.gameUI.YplaceUI[1]), Color.LightGreen);
                    }
                }
#endregion

#region Uncompleted versions
                // Unlogged is another separate if. It is not one of the states the background
                // chain singles out, so its message is drawn over the zombie menu background, the
                // grid and the green lines.
                if (gameState.State == gameState.Unlogged)
                {
                    // The message is split over three lines at 8/20, 9/20 and 10/20 of the height,
                    // each starting 120 pixels from the left.
                    spriteBatch.DrawString(LittleSpriteFont, "No profile Signed in or The profile ", new Vector2(120, GameHeight * 8 / 20), Color.White);
                    spriteBatch.DrawString(LittleSpriteFont, "you have signed in does not have", new Vector2(120, GameHeight * 9 / 20), Color.White);
                    spriteBatch.DrawString(LittleSpriteFont, "sufficient privileges to purchase the game", new Vector2(120, GameHeight * 10 / 20), Color.White);
                }
#endregion Uncompleted versions
            }
        }
#endregion Draw Menu
    }
}
