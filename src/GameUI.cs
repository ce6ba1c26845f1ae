using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace JimmyVsZombies
{
    /// <summary>
    /// In-game HUD drawn over the scene in the 1280x720 frame: the players' figures in the top
    /// corners, wave, timer and gold in the middle, the reward texts, the big messages and the
    /// award pop-up. Menus use its fonts, anchors and DrawString.
    /// </summary>
    public class GameUI
    {
        private SpriteBatch spriteBatch;
        public SpriteFont spriteFontWhite;
        public SpriteFont spriteFontBlue;
        private SpriteFont spriteFontBig;
        private Texture2D t2dWhitePixel;
        private Texture2D t2dLife;
        private Texture2D t2dLandMine;
        private Texture2D t2dTurret;
        // Indexed by Player.iWeaponType: 2 fire gun, 3 plasma canon, 4 bazooka.
        private Texture2D[] t2dWeapons = new Texture2D[5];
        private IntStrings intStrings = new IntStrings();
        public RewardText[] RewardsText = new RewardText[20];
        // True once a versus reward text has been moved from game to UI coordinates.
        private bool[] RewardsTextMapped = new bool[20];
        public BigZoomingText BigZoomingText;
        public AchievementPopUp achievementPopUp;
        // X anchors: [0] left column, [1] centre, [2] right edge.
        public int[] UIZeroPlace = new int[3];
        // Y anchors: [0] top line, [1] bottom line counted from the bottom, [2] line height.
        public int[] YplaceUI = new int[3];
        public string Zkilled = "0";
        // The HUD's wave line, "" when none is drawn.
        public string WaveText = "";
        private int iZkilled;
        private int IconSize = 24;
        private int ItemGap = 12;
        private string[] ZombieChoiceNames = { "Zombie", "3 Zombies", "Crawler", "Bat", "Tomb", "5 Zombies", "Shield Zombie", "Spitting Bat", "Strong Zombie", "Spitter" };

        public GameUI(JimmyVsZombies game, SpriteBatch spriteBatch)
        {
            ContentManager Content = game.Content;
            this.spriteBatch = spriteBatch;
            spriteFontWhite = Content.Load<SpriteFont>("Fonts/LittleWhite");
            spriteFontBlue = Content.Load<SpriteFont>("Fonts/LittleBlue");
            spriteFontBig = Content.Load<SpriteFont>("Fonts/BigWhite");
            t2dWhitePixel = Content.Load<Texture2D>("Textures\\UI\\WhitePixel");
            // The power-up pictures serve as HUD icons.
            t2dLife = Content.Load<Texture2D>(@"Textures\Powerups\Burger");
            t2dWeapons[2] = Content.Load<Texture2D>(@"Textures\Powerups\FireGun");
            t2dWeapons[3] = Content.Load<Texture2D>(@"Textures\Powerups\PlasmaCanon");
            t2dWeapons[4] = Content.Load<Texture2D>(@"DLC1\Textures\Powerups\Bazooka");
            t2dLandMine = Content.Load<Texture2D>(@"Textures\Powerups\LandMine");
            t2dTurret = Content.Load<Texture2D>(@"Textures\Powerups\Turret");

            for (int i = 0; i < RewardsText.Length; i++)
            {
                RewardsText[i] = new RewardText();
            }
            BigZoomingText = new BigZoomingText(spriteFontBig, spriteFontWhite);
            achievementPopUp = new AchievementPopUp(t2dWhitePixel, spriteFontWhite);
        }

        /// <summary>
        /// Runs after the pak is released, so it only computes positions. Margins are 5% of the
        /// frame; on 1280x720 the menus' footer ends at x 1216 and starts at y 720 - 72.
        /// </summary>
        public void InitlializeUI(int UIWidth, int UIHeight)
        {
            UIZeroPlace[0] = UIWidth * 5 / 100;
            UIZeroPlace[1] = UIWidth / 2;
            UIZeroPlace[2] = UIWidth - UIWidth * 5 / 100;
            YplaceUI[0] = UIHeight * 5 / 100;
            YplaceUI[1] = UIHeight * 10 / 100;
            YplaceUI[2] = Math.Max(spriteFontWhite.LineSpacing, IconSize) + 4;
        }

        public void Update(GameManager gameManager, GameTime gameTime)
        {
            // RewardText moves and fades on each Update call.
            for (int i = 0; i < RewardsText.Length; i++)
            {
                RewardsText[i].Update(gameTime);
                if (!RewardsText[i].IsActive)
                {
                    RewardsTextMapped[i] = false;
                }
            }
            BigZoomingText.Update(gameTime);
            achievementPopUp.Update(gameTime);

            // Kills of this game, shown by the pause and end screens.
            int killed = 0;
            for (int p = 1; p < gameManager.player.Length; p++)
            {
                if (gameManager.player[p].IsActive)
                {
                    killed += gameManager.player[p].TotalZombiesKilled;
                }
            }
            if (killed != iZkilled)
            {
                iZkilled = killed;
                Zkilled = iZkilled.ToString();
            }
        }

        public void Draw(SavesAndAchievements savesAndAchievements, GameManager gameManager, GameTime gameTime, CtrlMgr ctrlMgr, int UIWidth, int UIHeight, string sSecondsTimer)
        {
            // Player 1 in the top left corner, player 2 in the top right corner.
            for (int p = 1; p < 3; p++)
            {
                if (gameManager.player[p].IsActive)
                {
                    DrawPlayer(gameManager, p);
                }
            }

            // Middle column: wave, timer, gold and boss life.
            int line = 0;
            // The last wave fought is maxWaveNbr - 1; reaching maxWaveNbr opens the exit.
            WaveText = gameManager.waveNbr > 0 && gameManager.waveNbr < gameManager.maxWaveNbr ? "Wave " + intStrings.StringInt[gameManager.waveNbr] + " / " + intStrings.StringInt[gameManager.maxWaveNbr - 1] : "";
            if (WaveText != "")
            {
                DrawCentreLine(line++, WaveText, Color.White);
            }
            if (gameManager.ShowTimer)
            {
                // The last ten seconds of a countdown pulse with MenuBarAlpha.
                if (gameManager.countDownGame && gameManager.SecondsTimer <= 10)
                    DrawCentreLine(line++, "Time : " + sSecondsTimer, Color.Red * (gameManager.MenuBarAlpha / 255f));
                else
                    DrawCentreLine(line++, "Time : " + sSecondsTimer, Color.White);
            }
            // Gold is only earned in GameMode 1 outside the trial.
            if (gameManager.GameMode == 1 && !gameManager.DemoMode)
            {
                DrawCentreLine(line++, savesAndAchievements.GoldText, Color.Gold);
            }
            if (gameManager.BossIsActive && gameManager.occludersAndEnemies[gameManager.BossIndex].IsActive && gameManager.occludersAndEnemies[gameManager.BossIndex].EnemyType == 11)
            {
                DrawBossBar(gameManager.occludersAndEnemies[gameManager.BossIndex], UIWidth, YplaceUI[0] + line * YplaceUI[2]);
            }

            // GameMode 1 prints at twice the 640x360 view, which is already the UI frame. Versus
            // prints in the 1280x360 target, shown in a band at y 180; player 2's texts come
            // GameHeight lower and are folded back into the band.
            for (int i = 0; i < RewardsText.Length; i++)
            {
                if (gameManager.GameMode != 1 && RewardsText[i].IsActive && !RewardsTextMapped[i])
                {
                    if (RewardsText[i].Y >= gameManager.GameHeight)
                    {
                        RewardsText[i].Y -= gameManager.GameHeight;
                    }
                    RewardsText[i].Y += (UIHeight - gameManager.GameHeight) / 2;
                    if (gameManager.backgroundManager.CurrentBackground.Width < UIWidth)
                    {
                        RewardsText[i].X += (UIWidth - gameManager.backgroundManager.CurrentBackground.Width) / 2;
                    }
                    RewardsText[i].X -= gameManager.camera.X;
                    RewardsTextMapped[i] = true;
                }
                RewardsText[i].Draw(spriteBatch, spriteFontWhite, intStrings);
            }

            BigZoomingText.Draw(spriteBatch, UIWidth, UIHeight);
        }

        /// <summary>
        /// Text with a black shadow two pixels down-right; the shadow fades with the colour's
        /// alpha.
        /// </summary>
        public void DrawString(SpriteFont font, string text, Vector2 position, Color colour)
        {
            spriteBatch.DrawString(font, text, new Vector2(position.X + 2, position.Y + 2), new Color(0, 0, 0, (int)colour.A));
            spriteBatch.DrawString(font, text, position, colour);
        }

        private void DrawPlayer(GameManager gameManager, int p)
        {
            Player player = gameManager.player[p];
            int line = 0;
            if (player.isZombie)
            {
                // Versus zombie player: energy and the spawn option, grey while it costs more
                // than the energy left.
                DrawPlayerLine(p, line++, null, "Zombie Energy : " + (int)player.fZombieEnergy, Color.White);
                Color choiceColour = Color.Gray;
                if (player.fZombieEnergy >= gameManager.EnergyPrice(gameManager.World)[player.ZombieChoice])
                {
                    choiceColour = Color.LightGreen;
                }
                DrawPlayerLine(p, line++, null, "< " + ZombieChoiceNames[player.ZombieChoice] + " : " + gameManager.EnergyPrice(gameManager.World)[player.ZombieChoice] + " >", choiceColour);
            }
            else
            {
                DrawPlayerLine(p, line++, null, "Score : " + player.sScore, Color.White);
                // The last life blinks red with AlphaMoveBloody.
                if (player.Life <= 1 && !player.IsDead)
                    DrawPlayerLine(p, line++, t2dLife, "x " + player.Life, Color.Red * (MathHelper.Clamp(gameManager.AlphaMoveBloody, 0, 255) / 255f));
                else
                    DrawPlayerLine(p, line++, t2dLife, "x " + player.Life, Color.White);
                if (player.HitsCounter > 1)
                {
                    DrawPlayerLine(p, line++, null, "Combo x " + intStrings.StringInt[player.HitsCounter], Color.Orange);
                }
                // Special ammo, owned land mines and owned turrets share one line.
                int mines = 0;
                int turrets = 0;
                for (int i = 0; i < player.TurretsAndMines; i++)
                {
                    if (player.landMine[i].IsOwned)
                        mines++;
                    if (player.turret[i].IsOwned)
                        turrets++;
                }
                string sAmmo = "";
                string sMines = "";
                string sTurrets = "";
                int width = -ItemGap;
                if (player.iWeaponType >= 2 && player.HyperBullets > 0)
                {
                    sAmmo = "x " + player.HyperBullets;
                    width += ItemWidth(t2dWeapons[player.iWeaponType], sAmmo) + ItemGap;
                }
                if (mines > 0)
                {
                    sMines = "x " + intStrings.StringInt[mines];
                    width += ItemWidth(t2dLandMine, sMines) + ItemGap;
                }
                if (turrets > 0)
                {
                    sTurrets = "x " + intStrings.StringInt[turrets];
                    width += ItemWidth(t2dTurret, sTurrets) + ItemGap;
                }
                int x = UIZeroPlace[0];
                if (p != 1)
                {
                    x = UIZeroPlace[2] - width;
                }
                int y = YplaceUI[0] + line * YplaceUI[2];
                if (sAmmo != "")
                    x += DrawItem(t2dWeapons[player.iWeaponType], sAmmo, x, y, Color.White) + ItemGap;
                if (sMines != "")
                    x += DrawItem(t2dLandMine, sMines, x, y, Color.White) + ItemGap;
                if (sTurrets != "")
                    DrawItem(t2dTurret, sTurrets, x, y, Color.White);
            }
        }

        /// <summary>
        /// One HUD line: player 1 left-aligned on UIZeroPlace[0], player 2 right-aligned on
        /// UIZeroPlace[2].
        /// </summary>
        private void DrawPlayerLine(int p, int line, Texture2D icon, string text, Color colour)
        {
            int x = UIZeroPlace[0];
            if (p != 1)
            {
                x = UIZeroPlace[2] - ItemWidth(icon, text);
            }
            DrawItem(icon, text, x, YplaceUI[0] + line * YplaceUI[2], colour);
        }

        private int ItemWidth(Texture2D icon, string text)
        {
            if (icon == null)
                return (int)spriteFontWhite.MeasureString(text).X;
            return IconSize + 4 + (int)spriteFontWhite.MeasureString(text).X;
        }

        /// <summary>
        /// Icon (if any) then text, from the top-left corner x, y; returns the width used.
        /// </summary>
        private int DrawItem(Texture2D icon, string text, int x, int y, Color colour)
        {
            if (icon != null)
            {
                spriteBatch.Draw(icon, new Rectangle(x, y + (spriteFontWhite.LineSpacing - IconSize) / 2, IconSize, IconSize), Color.White);
                DrawString(spriteFontWhite, text, new Vector2(x + IconSize + 4, y), colour);
            }
            else
            {
                DrawString(spriteFontWhite, text, new Vector2(x, y), colour);
            }
            return ItemWidth(icon, text);
        }

        private void DrawCentreLine(int line, string text, Color colour)
        {
            DrawString(spriteFontWhite, text, new Vector2(UIZeroPlace[1] - (int)spriteFontWhite.MeasureString(text).X / 2, YplaceUI[0] + line * YplaceUI[2]), colour);
        }

        /// <summary>
        /// "Boss" and a red bar a third of the frame wide, full at MaxLife.
        /// </summary>
        private void DrawBossBar(OccludersAndEnemies boss, int UIWidth, int y)
        {
            int barWidth = UIWidth / 3;
            int x = UIZeroPlace[1] - barWidth / 2;
            int barY = y + spriteFontWhite.LineSpacing;
            DrawString(spriteFontWhite, "Boss", new Vector2(x, y), Color.White);
            spriteBatch.Draw(t2dWhitePixel, new Rectangle(x - 2, barY - 2, barWidth + 4, 16), Color.Black * 0.7f);
            spriteBatch.Draw(t2dWhitePixel, new Rectangle(x, barY, (int)(barWidth * Math.Max(0, boss.Life) / boss.MaxLife), 12), Color.Red);
        }
    }
}
