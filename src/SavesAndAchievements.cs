/*
 * Keeps a player's lasting progress (unlocked stages, shop purchases and their activation,
 * achievements, gold, best survival time and per-stage score tables for five modes) and stores it
 * as three line-based text files in one storage container. PromptMe must run first: it creates the
 * shared save device, registers it as a game component and stores it in SaveDevice, which every
 * save and load method uses. Save starts asynchronous writes of the three files and Load reads
 * them back, both only when the device reports ready. Each loader reads lines in exactly the order
 * its matching writer emits them, so the paired methods must change together. Gamertag helpers and
 * the marketplace call look up the signed-in gamer for a controller slot.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.Graphics;
using System.IO;
using Microsoft.Xna.Framework.Media;

namespace JimmyVsZombies
{
    /// <summary>
    /// One object holds both the static shop and achievement catalogue, built in the constructor,
    /// and the mutable progress that the save and load methods move to and from storage.
    /// </summary>
    public class SavesAndAchievements
    {
        /// <summary>
        /// Set to true by PromptMe as soon as the device prompt has been requested, not when the
        /// player has actually picked a device.
        /// </summary>
        public bool ChoiceMade = false;
        /// <summary>
        /// Becomes true only inside Load, and only when the save device was ready at that call; it
        /// stays false if Load found the device not ready.
        /// </summary>
        public bool LoadedOnce = false;
        public PlayerIndex MasterPlayer;

        public bool Blur;
        public bool FullScreen;

        /// <summary>
        /// These three values are written as the first three lines of the parameters file (int,
        /// bool, int, in that order); within this class only LoadParameters assigns them.
        /// </summary>
        private int currentLanguage;
        private bool frobnicate;
        private int elf;

        #region Trucs n Astuces

        /// <summary>
        /// Read once, when the object is constructed, from the default adapter's current display
        /// mode, so they hold the desktop resolution at that moment and do not follow later mode
        /// changes.
        /// </summary>
        public int GameWidth = GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width;
        public int GameHeight = GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height;

        #endregion

        #region Unlock

        /// <summary>
        /// Indexed by stage number. Index 0 is never set to true here, index 1 is unlocked by the
        /// constructor and never saved, and only indices 2 to 7 go to the saves file.
        /// </summary>
        public bool[] StageIsUnlocked = new bool[8];
        /// <summary>
        /// Twelve ownership flags, one per purchasable entry 0 to 11; the title, text and price
        /// arrays have a thirteenth slot holding a Locked placeholder that has no flag.
        /// </summary>
        public bool[] ShopUpgrade = new bool[12];
        /// <summary>
        /// Kept apart from ownership so a bought upgrade can be switched on or off; both arrays are
        /// saved and loaded as twelve lines each.
        /// </summary>
        public bool[] ShopUpgradeIsActivated = new bool[12];

        public string[] ShopUpgradeTitle = new string[13];
        public string[] ShopUpgradeText = new string[13];
        /// <summary>
        /// Prices are in gold and range from 750000 to 5000000, all below the 99999999 cap that
        /// UpdateGoldText enforces on Gold.
        /// </summary>
        public int[] ShopUpgradePrice = new int[13];
        public string[] ShopUpgradePriceText = new string[13];

        /// <summary>
        /// May exceed the cap until UpdateGoldText runs, which clamps the field itself, not just
        /// the text.
        /// </summary>
        public int Gold = 0;

        /// <summary>
        /// The initial text uses a different layout from the "Gold : N" form that UpdateGoldText
        /// produces, so it changes look on the first call.
        /// </summary>
        public string GoldText = "0 Gold";

        /// <summary>
        /// The number and its display string are both saved, so a load restores the text without
        /// calling UpdateMaxTimeAlive.
        /// </summary>
        public int MaxTimeAlive = 0;
        public string sMaxTimeAlive = "0";
        public string sMaxTimePlayer = "";

        /// <summary>
        /// Saved in the scores file right after the normal-mode table, separate from the per-stage
        /// counts inside each WorldScore.
        /// </summary>
        public int TotalZombiesKilled = 0;

        #endregion 

        #region Achievements

        /// <summary>
        /// Twelve earned flags for achievements 0 to 11; title and text slot 12 is a Locked
        /// placeholder with no flag.
        /// </summary>
        public bool[] Achievements = new bool[12];

        public string[] AchievementTitle = new string[13];
        public string[] AchievementText = new string[13];

        //-----------------WORLD SCORES--------------------

        public WorldScore[] worldScores = new WorldScore[8];
        /// <summary>
        /// Each of these five tables (including worldScores above) has eight entries, all created
        /// in the constructor, so the loaders assign fields on existing objects and never meet a
        /// null entry.
        /// </summary>
        public WorldScore[] RushWorldScores = new WorldScore[8];
        public WorldScore[] EXworldScores = new WorldScore[8];
        public WorldScore[] EXRushWorldScores = new WorldScore[8];
        public WorldScore[] GrannyWorldScores = new WorldScore[8];

        #endregion

        /// <summary>
        /// Rebuilds the display string from the number, for example 125 gives "125 Seconds"; call
        /// it after changing MaxTimeAlive or the two saved values will disagree.
        /// </summary>
        public void UpdateMaxTimeAlive()
        {
            sMaxTimeAlive = MaxTimeAlive.ToString() + " Seconds";
        }

        /// <summary>
        /// Returns the gamertag of the gamer signed in on that slot; with nobody signed in it
        /// returns "Player 1" to "Player 4", and "Unknown" only for a PlayerIndex value outside One
        /// to Four.
        /// </summary>
        public string GetGamerTag( PlayerIndex p)
        {
            SignedInGamer currentGamer = Gamer.SignedInGamers[p];

            if (currentGamer != null)
                return currentGamer.Gamertag;
            else
            {
                if (p == PlayerIndex.One)
                    return "Player 1";
                if (p == PlayerIndex.Two)
                    return "Player 2";
                if (p == PlayerIndex.Three)
                    return "Player 3";
                if (p == PlayerIndex.Four)
                    return "Player 4";

                return "Unknown";
            }
        }

        /// <summary>
        /// Maps 1 to 4 onto PlayerIndex One to Four; any other number, including 0 and 5, keeps
        /// PlayerIndex.One for the lookup. So if a gamer is signed in on slot one, i = 5 returns
        /// that gamer's tag; with nobody on slot one, i = 5 returns "Mouse", i = 0 "Keyboard" and i
        /// = 7 "Unknown".
        /// </summary>
        public string GetGamerTagInt(int i)
        {
            PlayerIndex p = PlayerIndex.One;
            if (i == 1)
                p = PlayerIndex.One;
            else if (i == 2)
                p = PlayerIndex.Two;
            else if (i == 3)
                p = PlayerIndex.Three;
            else if (i == 4)
                p = PlayerIndex.Four;

            SignedInGamer currentGamer = Gamer.SignedInGamers[p];

            if (currentGamer != null)
                return currentGamer.Gamertag;
            else
            {
                if (i == 1)
                    return "Controller 1";
                if (i == 2)
                    return "Controller 2";
                if (i == 3)
                    return "Controller 3";
                if (i == 4)
                    return "Controller 4";
                if (i == 5)
                    return "Mouse";
                if (i == 0)
                    return "Keyboard";
                return "Unknown";
            }
        }


        /// <summary>
        /// With a gamer signed in on slot p, opens the marketplace for that slot; otherwise
        /// switches the game to the Unlogged state so that screen can ask for a sign-in.
        /// </summary>
        public void BuyTheGame(PlayerIndex p, SoundManager soundManager, GameState gameState)
        {
            SignedInGamer currentGamer = Gamer.SignedInGamers[p];

            if (currentGamer != null)
                Guide.ShowMarketplace(p);
            else
                gameState.State = gameState.Unlogged;
        }

        /// <summary>
        /// Clamps Gold before formatting: 123456789 becomes 99999999 and the text reads "Gold :
        /// 99999999"; 500 gives "Gold : 500".
        /// </summary>
        public void UpdateGoldText()
        {
            if (Gold > 99999999)
                Gold = 99999999;

            GoldText = "Gold : " + Gold.ToString();
        }



        /// <summary>
        /// Must run before any Save or Load call, because it is the only place that assigns
        /// SaveDevice. Each call builds a new device and adds another component, replacing the
        /// previous SaveDevice reference.
        /// </summary>
        public void PromptMe(Game game)
        {
            // Set the list of languages this game supports.
            EasyStorageSettings.SetSupportedLanguages(Language.French, Language.Spanish);

            // Stored at once, before any device is chosen, so IsReady checks in Save and Load can
            // run safely and simply report false until selection completes.
            SharedSaveDevice sharedSaveDevice = new SharedSaveDevice();
            SaveDevice = sharedSaveDevice;

            // Any code that handles device checks, like when a storage device is 
            // disconnected or the user cancels the device selector, should handle 
            // the SaveDeviceEventArgs.Response.Cancel response, or your game might 
            // not behave as expected in these scenarios.
            sharedSaveDevice.DeviceSelectorCanceled += (s, e) =>
            { e.Response = SaveDeviceEventResponse.Force; };

            // A disconnected storage device gets the same Force response as a cancelled selector.
            sharedSaveDevice.DeviceDisconnected += (s, e) =>
            { e.Response = SaveDeviceEventResponse.Force; };

            // Only requests the selector; the device is added to game.Components just below, and
            // as a game component it receives its update calls from the game loop after that.
            sharedSaveDevice.PromptForDevice();

            // Keep the selected device as the save device.
            sharedSaveDevice.DeviceSelected += (s, e) =>
            {
                // Replaces SaveDevice with the event sender cast to SaveDevice, so the field ends
                // up pointing at whichever device raised the selection.
                SaveDevice = (SaveDevice)s;
            };

            //Mise à jour des composants du jeu
            game.Components.Add(sharedSaveDevice);

            // Marks the prompt as requested so callers can avoid prompting again; it says nothing
            // about whether a device was actually picked.
            ChoiceMade = true;
        }

        /// <summary>
        /// Null until PromptMe runs; Load reads IsReady outside any try block, so calling Load
        /// first throws.
        /// </summary>
        public IAsyncSaveDevice SaveDevice;

        /// <summary>
        /// Builds every score entry, fills the achievement and shop catalogue text, clears all
        /// flags and unlocks stage 1 only; no stored data is read here, that is Load's job.
        /// </summary>
        public SavesAndAchievements()
        {
            // Activated at the end of each Save and Load call to show storage activity.
            floppyDiskAnim = new FloppyDiskAnim();

            // Uses worldScores.Length as the bound for all five tables, which works only while
            // they keep the same length of eight.
            for (int i = 0; i < worldScores.Length; i++)
            {
                worldScores[i] = new WorldScore();
                RushWorldScores[i] = new WorldScore();
                EXworldScores[i] = new WorldScore();
                EXRushWorldScores[i] = new WorldScore();
                GrannyWorldScores[i] = new WorldScore();
            }

            #region Achievements Creation

            // Text slots 0 to 11 describe the twelve achievement flags; slot 12 is a Locked
            // placeholder.
            AchievementTitle[0] = "The End";
            AchievementText[0] = "Finish the game In Arcade Mode";
            AchievementTitle[1] = "Sleepy Granny";
            AchievementText[1] = "Save Granny and don't wake she up";
            AchievementTitle[2] = "Pilot !";
            AchievementText[2] = "Finish the highway without any cars explosions";
            AchievementTitle[3] = "Angie";
            AchievementText[3] = "Complete a stage with Angela";
            AchievementTitle[4] = "Me Vs You";
            AchievementText[4] = "Make a versus Match";
            AchievementTitle[5] = "Zombies Killer";
            AchievementText[5] = "Killed 5000 zombies";
            AchievementTitle[6] = "Zombies Crusher";
            AchievementText[6] = "killed 10000 zombies";
            AchievementTitle[7] = "Furious";
            AchievementText[7] = "Fury Combo x50";
            AchievementTitle[8] = "Destructor";
            AchievementText[8] = "Destruction Combo x100";
            AchievementTitle[9] = "Annihilator";
            AchievementText[9] = "Annihilator Z Combo x150";
            AchievementTitle[10] = "Businessman";
            AchievementText[10] = "Earn 1.000.000 Gold";
            AchievementTitle[11] = "EXTREME";
            AchievementText[11] = "Finish the Game in Extreme Arcade Mode";
            AchievementTitle[12] = "Locked";
            AchievementText[12] = "Locked";


            for (int i = 0; i < Achievements.Length; i++)
            {
                Achievements[i] = false;
            }
            #endregion

            #region Shop Creation

            // Each PriceText string is written by hand next to its price, so changing a price
            // means editing both lines to keep the shop display correct.
            ShopUpgradeTitle[0] = "Try More 1";
            ShopUpgradeText[0] = "1 More Continue";
            ShopUpgradePrice[0] = 750000;
            ShopUpgradePriceText[0] = "Cost = 750000 Gold";

            ShopUpgradeTitle[1] = "Try More 2";
            ShopUpgradeText[1] = "1 More Continue";
            ShopUpgradePrice[1] = 750000;
            ShopUpgradePriceText[1] = "Cost = 750000 Gold";

            ShopUpgradeTitle[2] = "Jimmy's Up 1";
            ShopUpgradeText[2] = "One more life for jimmy";
            ShopUpgradePrice[2] = 750000;
            ShopUpgradePriceText[2] = "Cost = 750000 Gold";

            ShopUpgradeTitle[3] = "Jimmy's Up 2";
            ShopUpgradeText[3] = "One more life for Jimmy";
            ShopUpgradePrice[3] = 750000;
            ShopUpgradePriceText[3] = "Cost = 750000 Gold";

            ShopUpgradeTitle[4] = "Angela's Up 1";
            ShopUpgradeText[4] = "One more life for Angela";
            ShopUpgradePrice[4] = 750000;
            ShopUpgradePriceText[4] = "Cost = 750000 Gold";

            ShopUpgradeTitle[5] = "Angela's Up 2";
            ShopUpgradeText[5] = "One more life for Angela";
            ShopUpgradePrice[5] = 750000;
            ShopUpgradePriceText[5] = "Cost = 750000 Gold";

            ShopUpgradeTitle[6] = "Fast Fire [J]";
            ShopUpgradeText[6] = "AutoFire Speed Up for Jimmy";
            ShopUpgradePrice[6] = 750000;
            ShopUpgradePriceText[6] = "Cost = 750000 Gold";

            ShopUpgradeTitle[7] = "Fast Fire [A]";
            ShopUpgradeText[7] = "AutoFire Speed Up for Angela";
            ShopUpgradePrice[7] = 750000;
            ShopUpgradePriceText[7] = "Cost = 750000 Gold";

            ShopUpgradeTitle[8] = "Evil Guy";
            ShopUpgradeText[8] = "Unlock Nat Character";
            ShopUpgradePrice[8] = 4000000;
            ShopUpgradePriceText[8] = "Cost = 4000000 Gold";

            ShopUpgradeTitle[9] = "Cat";
            ShopUpgradeText[9] = "Cat Costume for Jimmy";
            ShopUpgradePrice[9] = 2000000;
            ShopUpgradePriceText[9] = "Cost = 2000000 Gold";

            ShopUpgradeTitle[10] = "Nurse";
            ShopUpgradeText[10] = "Nurse Costume for Angela";
            ShopUpgradePrice[10] = 2000000;
            ShopUpgradePriceText[10] = "Cost = 2000000 Gold";

            ShopUpgradeTitle[11] = "Rocket's Master";
            ShopUpgradeText[11] = "Bazooka Found has 50 Ammunitions";
            ShopUpgradePrice[11] = 5000000;
            ShopUpgradePriceText[11] = "Cost = 5000000 Gold";

            // Placeholder entry at index 12, beyond the twelve purchasable upgrades, with a price
            // of zero.
            ShopUpgradeTitle[12] = "Locked";
            ShopUpgradeText[12] = "Locked";
            ShopUpgradePrice[12] = 0;
            ShopUpgradePriceText[12] = "Cost = 0 Gold";


            for (int i = 0; i < ShopUpgrade.Length; i++)
            {
                ShopUpgrade[i] = false;
                ShopUpgradeIsActivated[i] = false;
            }

            #endregion

            // Every stage starts locked; only stage 1 is opened below.
            for (int i = 0; i < StageIsUnlocked.Length; i++)
            {
                StageIsUnlocked[i] = false;
            }

            // Stage 1 is open on a fresh profile and, since it is never saved or loaded, stays
            // open after every load.
            StageIsUnlocked[1] = true;
        }

        /// <summary>
        /// Created in the constructor and shared by Save and Load for the activity animation.
        /// </summary>
        public FloppyDiskAnim floppyDiskAnim;

        #region Saves/Load

        /// <summary>
        /// The three file names all live in the single container named by containerName; the save
        /// and load methods pair up by these names.
        /// </summary>
        public string fileName_saves = "JimmyVsZombies_Saves";
        public string fileName_parameters = "JimmyVsZombies_Parameters";
        public string fileName_scores = "JimmyVsZombies_Scores";

        public string containerName = "JimmyVsZombies";

        /// <summary>
        /// Writes 46 lines to the saves file: six stage flags (stages 2 to 7), twelve achievements,
        /// twelve upgrade flags, twelve activation flags, then Gold, MaxTimeAlive, sMaxTimeAlive
        /// and sMaxTimePlayer. Bools are written as "True" or "False", which bool.Parse reads back.
        /// When the device is not ready nothing is written and the caller gets no sign of it.
        /// </summary>
        public void SaveGame(GameManager gameManager, GameState gameState)
        {
            // Save data can be sensitive and must be encapsulated in a 
            // try/catch block to be safe.
            try
            {
                // Only save if the device is ready.
                if (SaveDevice.IsReady)
                {
                    // Start the save operation. 
                    SaveDevice.SaveAsync(
                        containerName,
                        fileName_saves,
                        stream =>
                        {
                            // When saving operation is requested by the SaveDevice,
                            // the method created in these lines are called. Write
                            // to the stream and let it be closed automatically.
                            using (StreamWriter writer = new StreamWriter(stream))
                            {
                                // Stages 0 and 1 are not written; LoadGame also starts reading at
                                // stage 2.
                                writer.WriteLine(StageIsUnlocked[2]);
                                writer.WriteLine(StageIsUnlocked[3]);
                                writer.WriteLine(StageIsUnlocked[4]);
                                writer.WriteLine(StageIsUnlocked[5]);
                                writer.WriteLine(StageIsUnlocked[6]);
                                writer.WriteLine(StageIsUnlocked[7]);

                                for (int i = 0; i < Achievements.Length; i++)
                                {
                                    writer.WriteLine(Achievements[i]);
                                }
                                for (int i = 0; i < ShopUpgrade.Length; i++)
                                {
                                    writer.WriteLine(ShopUpgrade[i]);

                                }

                                for (int i = 0; i < ShopUpgradeIsActivated.Length; i++)
                                {
                                    writer.WriteLine(ShopUpgradeIsActivated[i]);

                                }

                                // Written as held, so a value above the cap is saved until
                                // UpdateGoldText has clamped it.
                                writer.WriteLine(Gold);
                                writer.WriteLine(MaxTimeAlive);
                                writer.WriteLine(sMaxTimeAlive);
                                // Each string takes exactly one line, so it must not contain a
                                // line break or every later field would be read one line off.
                                writer.WriteLine(sMaxTimePlayer);

                            }

                            // You generally should call Dispose on the stream when you 
                            // are finished with it. When a using block is used, as in this 
                            // case, the stream is disposed automatically at the end of the 
                            // block.
                        });
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("{0} Exception caught.", e);
            }
        }

        /// <summary>
        /// Writes 121 lines to the scores file. For each table in the order normal, rush, EX, EX
        /// rush, granny it writes eight best scores, then eight best-player names, then eight
        /// zombie counts; the overall TotalZombiesKilled comes right after the normal table.
        /// </summary>
        public void SaveScores(GameManager gameManager, GameState gameState)
        {
            // Save data can be sensitive and must be encapsulated in a 
            // try/catch block to be safe.
            try
            {
                // Only save if the device is ready.
                if (SaveDevice.IsReady)
                {
                    // Start the save operation. 
                    SaveDevice.SaveAsync(
                        containerName,
                        fileName_scores,
                        stream =>
                        {
                            // When saving operation is requested by the SaveDevice,
                            // the method created in these lines are called. Write
                            // to the stream and let it be closed automatically.
                            using (StreamWriter writer = new StreamWriter(stream))
                            {
                                for (int i = 0; i < worldScores.Length; i++)
                                {
                                    writer.WriteLine(worldScores[i].BestScore);
                                }
                                for (int i = 0; i < worldScores.Length; i++)
                                {
                                    // Names are read back with one ReadLine each, so a name must
                                    // stay on a single line for the rest of the file to line up.
                                    writer.WriteLine(worldScores[i].BestPlayer);
                                }

                                for (int i = 0; i < worldScores.Length; i++)
                                {
                                    writer.WriteLine(worldScores[i].TotalZombiesKilled);
                                }


                                // This single line sits between the normal and rush tables;
                                // LoadScores reads it at the same position.
                                writer.WriteLine(TotalZombiesKilled);



                                // Rush table, 24 lines in the same best score, name, zombie count
                                // order.
                                for (int i = 0; i < RushWorldScores.Length; i++)
                                {
                                    writer.WriteLine(RushWorldScores[i].BestScore);
                                }
                                for (int i = 0; i < RushWorldScores.Length; i++)
                                {
                                    writer.WriteLine(RushWorldScores[i].BestPlayer);
                                }

                                for (int i = 0; i < RushWorldScores.Length; i++)
                                {
                                    writer.WriteLine(RushWorldScores[i].TotalZombiesKilled);
                                }



                                // EX table, same three blocks of eight.
                                for (int i = 0; i < EXworldScores.Length; i++)
                                {
                                    writer.WriteLine(EXworldScores[i].BestScore);
                                }
                                for (int i = 0; i < EXworldScores.Length; i++)
                                {
                                    writer.WriteLine(EXworldScores[i].BestPlayer);
                                }

                                for (int i = 0; i < EXworldScores.Length; i++)
                                {
                                    writer.WriteLine(EXworldScores[i].TotalZombiesKilled);
                                }


                                // EX rush table, same three blocks of eight.
                                for (int i = 0; i < EXRushWorldScores.Length; i++)
                                {
                                    writer.WriteLine(EXRushWorldScores[i].BestScore);
                                }
                                for (int i = 0; i < EXRushWorldScores.Length; i++)
                                {
                                    writer.WriteLine(EXRushWorldScores[i].BestPlayer);
                                }

                                for (int i = 0; i < EXRushWorldScores.Length; i++)
                                {
                                    writer.WriteLine(EXRushWorldScores[i].TotalZombiesKilled );
                                }



                                // Granny table is written last, so it ends the file.
                                for (int i = 0; i < GrannyWorldScores.Length; i++)
                                {
                                    writer.WriteLine(GrannyWorldScores[i].BestScore);
                                }
                                for (int i = 0; i < GrannyWorldScores.Length; i++)
                                {
                                    writer.WriteLine(GrannyWorldScores[i].BestPlayer);
                                }

                                for (int i = 0; i < GrannyWorldScores.Length; i++)
                                {
                                    writer.WriteLine(GrannyWorldScores[i].TotalZombiesKilled);
                                }


                            }

                            // You generally should call Dispose on the stream when you 
                            // are finished with it. When a using block is used, as in this 
                            // case, the stream is disposed automatically at the end of the 
                            // block.
                        });
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("{0} Exception caught.", e);
            }
        }

        /// <summary>
        /// Writes six lines: the three private settings values, the interlace flag from
        /// gameManager, then the music and sound volume choices from soundManager.
        /// </summary>
        public void SaveParameters(GameManager gameManager, GameState gameState, SoundManager soundManager)
        {
            // Save data can be sensitive and must be encapsulated in a 
            // try/catch block to be safe.
            try
            {
                // Only save if the device is ready.
                if (SaveDevice.IsReady)
                {
                    // Start the save operation. 
                    SaveDevice.SaveAsync(
                        containerName,
                        fileName_parameters,
                        stream =>
                        {
                            // When saving operation is requested by the SaveDevice,
                            // the method created in these lines are called. Write
                            // to the stream and let it be closed automatically.
                            using (StreamWriter writer = new StreamWriter(stream))
                            {
                                writer.WriteLine(currentLanguage);
                                writer.WriteLine(frobnicate);
                                writer.WriteLine(elf);
                                // Interlace and the two volume choices are read from the managers
                                // passed in, not from fields of this class.
                                writer.WriteLine(gameManager.EnableInterlace);
                                writer.WriteLine(soundManager.MusicVolumeChoice);
                                writer.WriteLine(soundManager.SoundVolumeChoice);
                            }

                            // You generally should call Dispose on the stream when you 
                            // are finished with it. When a using block is used, as in this 
                            // case, the stream is disposed automatically at the end of the 
                            // block.
                        });

                }
            }
            catch (Exception e)
            {
                Console.WriteLine("{0} Exception caught.", e);
            }
        }

        /// <summary>
        /// Starts the three saves in turn; each checks IsReady on its own, so with no ready device
        /// none is written, yet the floppy animation still plays.
        /// </summary>
        public void Save(GameManager gameManager, GameState gameState, SoundManager soundManager)
        {
            SaveGame(gameManager, gameState);
            SaveScores(gameManager, gameState);
            SaveParameters(gameManager, gameState, soundManager);
            floppyDiskAnim.Activate();
        }

        /// <summary>
        /// Reads back the 46 lines in the order SaveGame wrote them; with no file, every value
        /// keeps its current content, so a fresh profile keeps the constructor defaults.
        /// Assignments happen one by one, so if a line fails to parse, the fields before it keep
        /// their new values and later ones keep the old; the catch below stops the exception from
        /// leaving this method.
        /// </summary>
        public void LoadGame(GameManager gameManager, GameState gameState, SoundManager soundManager, GraphicsDeviceManager graphics)
        {
            try
            {
                if (SaveDevice.FileExists(containerName, fileName_saves))
                {
                    // Load if the save file exists.
                    SaveDevice.Load(
                        containerName,
                        fileName_saves,
                        stream =>
                        {
                            // When loading operation is requested by the SaveDevice,
                            // the method created in these lines are called. Read
                            // from the stream and let it be closed automatically.
                            using (StreamReader reader = new StreamReader(stream))
                            {
                                // bool.Parse throws on a missing line, where ReadLine returns
                                // null, so a shortened file stops loading at that point.
                                StageIsUnlocked[2] = (bool.Parse(reader.ReadLine()));
                                StageIsUnlocked[3] = (bool.Parse(reader.ReadLine()));
                                StageIsUnlocked[4] = (bool.Parse(reader.ReadLine()));
                                StageIsUnlocked[5] = (bool.Parse(reader.ReadLine()));
                                StageIsUnlocked[6] = (bool.Parse(reader.ReadLine()));
                                StageIsUnlocked[7] = (bool.Parse(reader.ReadLine()));
                                for (int i = 0; i < Achievements.Length; i++)
                                {
                                    Achievements[i] = bool.Parse(reader.ReadLine());
                                }

                                for (int i = 0; i < ShopUpgrade.Length; i++)
                                {
                                    ShopUpgrade[i] = bool.Parse(reader.ReadLine());

                                }
                                for (int i = 0; i < ShopUpgradeIsActivated.Length; i++)
                                {
                                    ShopUpgradeIsActivated[i] = bool.Parse(reader.ReadLine());

                                }
                                // Gold is read as written, possibly above the cap; UpdateGoldText
                                // below clamps it.
                                Gold = int.Parse(reader.ReadLine());
                                MaxTimeAlive = int.Parse(reader.ReadLine());
                                // Plain string reads do not fail at end of file; they receive null
                                // instead.
                                sMaxTimeAlive = (reader.ReadLine());
                                sMaxTimePlayer = (reader.ReadLine());


                            }

                            // You generally should call Dispose on the stream when you 
                            // are finished with it. When a using block is used, as in this 
                            // case, the stream is disposed automatically at the end of the 
                            // block.
                        });

                }
                // Runs whether or not the file existed, clamping Gold and rebuilding GoldText from
                // whatever Gold now holds.
                UpdateGoldText();

            }
            catch (Exception e)
            {
                Console.WriteLine("{0} Exception caught.", e);
            }
        }

        /// <summary>
        /// Mirrors SaveScores' 121-line layout and assigns into the WorldScore objects the
        /// constructor created. An early parse failure leaves the rest of the tables unchanged.
        /// </summary>
        public void LoadScores(GameManager gameManager, GameState gameState, SoundManager soundManager, GraphicsDeviceManager graphics)
        {
            try
            {
                if (SaveDevice.FileExists(containerName, fileName_scores))
                {
                    // Load if the save file exists.
                    SaveDevice.Load(
                        containerName,
                        fileName_scores,
                        stream =>
                        {
                            // When loading operation is requested by the SaveDevice,
                            // the method created in these lines are called. Read
                            // from the stream and let it be closed automatically.
                            using (StreamReader reader = new StreamReader(stream))
                            {
                                for (int i = 0; i < worldScores.Length; i++)
                                {
                                    worldScores[i].BestScore = int.Parse(reader.ReadLine());

                                }
                                for (int i = 0; i < worldScores.Length; i++)
                                {
                                    worldScores[i].BestPlayer = reader.ReadLine();

                                }

                                for (int i = 0; i < worldScores.Length; i++)
                                {
                                    worldScores[i].TotalZombiesKilled = int.Parse(reader.ReadLine());
                                }

                                // Read between the normal and rush tables to match where
                                // SaveScores put it.
                                TotalZombiesKilled = int.Parse(reader.ReadLine());


                                // Rush table, then EX, EX rush and granny, each as eight scores,
                                // eight names, eight counts.
                                for (int i = 0; i < RushWorldScores.Length; i++)
                                {
                                    RushWorldScores[i].BestScore = int.Parse(reader.ReadLine());

                                }
                                for (int i = 0; i < RushWorldScores.Length; i++)
                                {
                                    RushWorldScores[i].BestPlayer = reader.ReadLine();

                                }
                                for (int i = 0; i < RushWorldScores.Length; i++)
                                {
                                    RushWorldScores[i].TotalZombiesKilled = int.Parse(reader.ReadLine());
                                }




                                for (int i = 0; i < EXworldScores.Length; i++)
                                {
                                    EXworldScores[i].BestScore = int.Parse(reader.ReadLine());

                                }
                                for (int i = 0; i < EXworldScores.Length; i++)
                                {
                                    EXworldScores[i].BestPlayer = reader.ReadLine();

                                }
                                for (int i = 0; i < EXworldScores.Length; i++)
                                {
                                    EXworldScores[i].TotalZombiesKilled = int.Parse(reader.ReadLine());
                                }




                                for (int i = 0; i < EXRushWorldScores.Length; i++)
                                {
                                    EXRushWorldScores[i].BestScore = int.Parse(reader.ReadLine());

                                }
                                for (int i = 0; i < EXRushWorldScores.Length; i++)
                                {
                                    EXRushWorldScores[i].BestPlayer = reader.ReadLine();

                                }
                                for (int i = 0; i < EXRushWorldScores.Length; i++)
                                {
                                    EXRushWorldScores[i].TotalZombiesKilled = int.Parse(reader.ReadLine());
                                }




                                for (int i = 0; i < GrannyWorldScores.Length; i++)
                                {
                                    GrannyWorldScores[i].BestScore = int.Parse(reader.ReadLine());

                                }
                                for (int i = 0; i < GrannyWorldScores.Length; i++)
                                {
                                    GrannyWorldScores[i].BestPlayer = reader.ReadLine();

                                }
                                for (int i = 0; i < GrannyWorldScores.Length; i++)
                                {
                                    GrannyWorldScores[i].TotalZombiesKilled = int.Parse(reader.ReadLine());
                                }

                            }

                            // You generally should call Dispose on the stream when you 
                            // are finished with it. When a using block is used, as in this 
                            // case, the stream is disposed automatically at the end of the 
                            // block.
                        });

                }

            }
            catch (Exception e)
            {
                Console.WriteLine("{0} Exception caught.", e);
            }
        }

        /// <summary>
        /// Reads the six parameter lines in the order SaveParameters wrote them, pushing interlace
        /// and volume choices straight into the passed managers.
        /// </summary>
        public void LoadParameters(GameManager gameManager, GameState gameState, SoundManager soundManager, GraphicsDeviceManager graphics)
        {
            try
            {
                if (SaveDevice.FileExists(containerName, fileName_parameters))
                {
                    // Load if the save file exists.
                    SaveDevice.Load(
                        containerName,
                        fileName_parameters,
                        stream =>
                        {
                            // When loading operation is requested by the SaveDevice,
                            // the method created in these lines are called. Read
                            // from the stream and let it be closed automatically.
                            using (StreamReader reader = new StreamReader(stream))
                            {
                                currentLanguage = int.Parse(reader.ReadLine());
                                frobnicate = bool.Parse(reader.ReadLine());
                                elf = int.Parse(reader.ReadLine());
                                gameManager.EnableInterlace = bool.Parse(reader.ReadLine());
                                // The volume choices are stored on soundManager first and only
                                // applied below, once all six lines have parsed.
                                soundManager.MusicVolumeChoice = int.Parse(reader.ReadLine());
                                soundManager.SoundVolumeChoice = int.Parse(reader.ReadLine());

                                // Applying the loaded choices here makes them audible at once
                                // instead of waiting for the next volume change.
                                soundManager.setMusicVolume(soundManager.MusicVolumeChoice);
                                soundManager.setSoundVolume(soundManager.SoundVolumeChoice);

                            }
                            
                            // You generally should call Dispose on the stream when you 
                            // are finished with it. When a using block is used, as in this 
                            // case, the stream is disposed automatically at the end of the 
                            // block.
                            
                        });

                }
            }
            catch (Exception e)
            {
                Console.WriteLine("{0} Exception caught.", e);
            }
        }

        /// <summary>
        /// Does nothing, and leaves LoadedOnce false, when the device is not ready, so the caller
        /// can try again later. Each loader catches its own exceptions, so a missing or damaged
        /// file does not stop the others, and the animation and LoadedOnce are set even then.
        /// </summary>
        public void Load(GameManager gameManager, GameState gameState, SoundManager soundManager, GraphicsDeviceManager graphics)
        {
            if (SaveDevice.IsReady)
            {
                LoadGame(gameManager, gameState, soundManager, graphics);
                LoadScores(gameManager, gameState, soundManager, graphics);
                // Parameters are loaded last, after game progress and scores; the three files do
                // not depend on each other's values.
                LoadParameters(gameManager, gameState, soundManager, graphics);
                floppyDiskAnim.Activate();
                LoadedOnce = true;
            }
        }

        #endregion
    }
}
