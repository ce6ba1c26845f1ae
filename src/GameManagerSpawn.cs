/*
 * Spawns enemies, crates, cars and the Vieux figures into the shared occludersAndEnemies pool.
 * Each enemy spawner claims the first slot whose IsActive is false and calls Generate with a
 * sprite, a collision texture and a facing value. It then calls SetType with a type code, the
 * current PlayerCounter and ExtremeDifficulty; if no slot is free, nothing spawns. Ground spawners
 * clamp X into [0, background width] first, while the bat spawners, GenerateZombie_Spitter and two
 * of the three Nat spawners take X as given. Regular zombies and bats add one to ZombiesSpawn, the
 * Nat and Vieux spawns do not, and the crate and car methods pass their work to the
 * GenerateOccluders family.
 */
using Microsoft.Xna.Framework;

namespace JimmyVsZombies
{
    public partial class GameManager
    {
        // Zombie generation functions
        public void GenerateBasicZombies(int X, int Y, int iSens)
        {
            // Clamping places a zombie requested off either edge at that edge instead: X of -40
            // becomes 0, and X larger than the width becomes the width. Y and iSens are passed on
            // unchanged.
            if (X < 0)
            {
                X = 0;
            }
            else if (X > backgroundManager.CurrentBackground.Width)
            {
                X = backgroundManager.CurrentBackground.Width;
            }

            for (int i = 0; i < MaxOccludersAndEnemies; i++)
            {
                if (occludersAndEnemies[i].IsActive == false)
                {
                    // Both 1 and the final else (6) pick sprite A, so A appears twice as often as
                    // each other sprite, 2 times in 6. A roll of 5 picks F in world 5 and E
                    // elsewhere. Every variant shares Enemy_Basic_Col and type 1.
                    RandomGen = 1 + rndGen.Next(0, 6); // Between 1 and 6

                    if (RandomGen == 1)
                    {
                        occludersAndEnemies[i].Generate(X, Y, Enemy_Basic_A, Enemy_Basic_Col, iSens);
                    }
                    else if (RandomGen == 2)
                    {
                        occludersAndEnemies[i].Generate(X, Y, Enemy_Basic_B, Enemy_Basic_Col, iSens);
                    }
                    else if (RandomGen == 3)
                    {
                        occludersAndEnemies[i].Generate(X, Y, Enemy_Basic_C, Enemy_Basic_Col, iSens);
                    }
                    else if (RandomGen == 4)
                    {
                        occludersAndEnemies[i].Generate(X, Y, Enemy_Basic_D, Enemy_Basic_Col, iSens);
                    }
                    else if (RandomGen == 5) //if we are in the christmas world, we spawn only blood green elfs
                    {
                        if (World == 5)
                        {
                            occludersAndEnemies[i].Generate(X, Y, Enemy_Basic_F, Enemy_Basic_Col, iSens);
                        }
                        else
                        {
                            occludersAndEnemies[i].Generate(X, Y, Enemy_Basic_E, Enemy_Basic_Col, iSens);
                        }
                    }
                    else
                    {
                        occludersAndEnemies[i].Generate(X, Y, Enemy_Basic_A, Enemy_Basic_Col, iSens);
                    }
                    occludersAndEnemies[i].SetType(1, PlayerCounter, ExtremeDifficulty);
                    // The count rises only when a slot was found, because the increment sits
                    // inside the branch that breaks.
                    ZombiesSpawn++; //Total zombies spawned
                    break;
                }
            }
        }

        public void GenerateCrawlerZombies(int X, int Y, int iSens)
        {
            if (X < 0)
            {
                X = 0;
            }
            else if (X > backgroundManager.CurrentBackground.Width)
            {
                X = backgroundManager.CurrentBackground.Width;
            }

            for (int i = 0; i < MaxOccludersAndEnemies; i++)
            {
                if (occludersAndEnemies[i].IsActive == false)
                {
                    // Even pick between the two crawler sprites; both use the crawler collision
                    // texture and type 3.
                    RandomGen = 1 + rndGen.Next(0, 2); // Between 1 and 2

                    if (RandomGen == 1)
                    {
                        occludersAndEnemies[i].Generate(X, Y, Enemy_Crawler_A, Enemy_Crawler_Col, iSens);
                    }
                    else if (RandomGen == 2)
                    {
                        occludersAndEnemies[i].Generate(X, Y, Enemy_Crawler_B, Enemy_Crawler_Col, iSens);
                    }
                    else
                    {
                        occludersAndEnemies[i].Generate(X, Y, Enemy_Crawler_A, Enemy_Crawler_Col, iSens);
                    }

                    occludersAndEnemies[i].SetType(3, PlayerCounter, ExtremeDifficulty);
                    ZombiesSpawn++; //Total zombies spawned
                    break;
                }

            }
        }

        public void GenerateShieldZombies(int X, int Y, int iSens)
        {
            if (X < 0)
            {
                X = 0;
            }
            else if (X > backgroundManager.CurrentBackground.Width)
            {
                X = backgroundManager.CurrentBackground.Width;
            }

            for (int i = 0; i < MaxOccludersAndEnemies; i++)
            {
                if (occludersAndEnemies[i].IsActive == false)
                {
                    // Fixed cop sprite with no roll, using the basic collision texture and type 5.
                    occludersAndEnemies[i].Generate(X, Y, Enemy_Shield_Cop, Enemy_Basic_Col, iSens);
                    occludersAndEnemies[i].SetType(5, PlayerCounter, ExtremeDifficulty);
                    ZombiesSpawn++; //Total zombies spawned
                    break;
                }

            }
        }

        /// <summary>
        /// Uses the same type 5 as GenerateShieldZombies but with the second cop sprite, and sets
        /// BulletsType to 1 after SetType has run on the slot.
        /// </summary>
        public void GenerateShieldZombies_Spitter(int X, int Y, int iSens)
        {
            if (X < 0)
            {
                X = 0;
            }
            else if (X > backgroundManager.CurrentBackground.Width)
            {
                X = backgroundManager.CurrentBackground.Width;
            }

            for (int i = 0; i < MaxOccludersAndEnemies; i++)
            {
                if (occludersAndEnemies[i].IsActive == false)
                {
                    occludersAndEnemies[i].Generate(X, Y, Enemy_Shield_Cop2, Enemy_Basic_Col, iSens);
                    occludersAndEnemies[i].SetType(5, PlayerCounter, ExtremeDifficulty);
                    occludersAndEnemies[i].BulletsType = 1;
                    ZombiesSpawn++; //Total zombies spawned
                    break;

                }
            }
        }


        public void GenerateShieldZombiesX2(int X, int Y, int iSens)
        {
            if (X < 0)
            {
                X = 0;
            }
            else if (X > backgroundManager.CurrentBackground.Width)
            {
                X = backgroundManager.CurrentBackground.Width;
            }

            for (int i = 0; i < MaxOccludersAndEnemies; i++)
            {
                if (occludersAndEnemies[i].IsActive == false)
                {
                    // Next(2) returns 0 or 1, so B and C are equally likely. Both use the doubled
                    // collision texture Enemy_Basic_Col_x2 with type 13.
                    if (rndGen.Next(2) == 1)
                    {
                        occludersAndEnemies[i].Generate(X, Y, Enemy_Shield_B, Enemy_Basic_Col_x2, iSens);
                    }
                    else
                    {
                        occludersAndEnemies[i].Generate(X, Y, Enemy_Shield_C, Enemy_Basic_Col_x2, iSens);
                    }
                    
                    occludersAndEnemies[i].SetType(13, PlayerCounter, ExtremeDifficulty);

                    ZombiesSpawn++; //Total zombies spawned
                    break;

                }
            }
        }

        public void GenerateStrongZombies(int X, int Y, int iSens)
        {
            if (X < 0)
            {
                X = 0;
            }
            else if (X > backgroundManager.CurrentBackground.Width)
            {
                X = backgroundManager.CurrentBackground.Width;
            }

            for (int i = 0; i < MaxOccludersAndEnemies; i++)
            {
                if (occludersAndEnemies[i].IsActive == false)
                {
                    // Even pick between strong sprites A and B, with type 6.
                    RandomGen = 1 + rndGen.Next(0, 2); // Between 1 and 2

                    if (RandomGen == 1)
                    {
                        occludersAndEnemies[i].Generate(X, Y, Enemy_Strong_A, Enemy_Strong_Col, iSens);
                    }
                    else if (RandomGen == 2)
                    {
                        occludersAndEnemies[i].Generate(X, Y, Enemy_Strong_B, Enemy_Strong_Col, iSens);
                    }
                    else
                    {
                        occludersAndEnemies[i].Generate(X, Y, Enemy_Strong_A, Enemy_Strong_Col, iSens);
                    }

                    occludersAndEnemies[i].SetType(6, PlayerCounter, ExtremeDifficulty);
                    ZombiesSpawn++;//Total zombies spawned
                    break;

                }
            }
        }

        /// <summary>
        /// Bats skip X clamping, so they can start outside the background's width. The spitting bat
        /// below uses a different sprite and type 7.
        /// </summary>
        public void GenerateBat(int X, int Y, int iSens)
        {
            for (int i = 0; i < MaxOccludersAndEnemies; i++)
            {
                if (occludersAndEnemies[i].IsActive == false)
                {
                    occludersAndEnemies[i].Generate(X, Y, Enemy_Bat_A, Enemy_Bat_Col, iSens);
                    occludersAndEnemies[i].SetType(2, PlayerCounter, ExtremeDifficulty);
                    ZombiesSpawn++; //Total zombies spawned
                    break;
                }
            }
        }

        public void GenerateBat_Spitter(int X, int Y, int iSens)
        {
            for (int i = 0; i < MaxOccludersAndEnemies; i++)
            {
                if (occludersAndEnemies[i].IsActive == false)
                {
                    occludersAndEnemies[i].Generate(X, Y, Enemy_Bat_Spitter_A, Enemy_Bat_Col, iSens);
                    occludersAndEnemies[i].SetType(7, PlayerCounter, ExtremeDifficulty);
                    ZombiesSpawn++; //Total zombies spawned
                    break;
                }
            }
        }

        /// <summary>
        /// No X clamping here, unlike the shield spitter; type 4.
        /// </summary>
        public void GenerateZombie_Spitter(int X, int Y, int iSens)
        {
            for (int i = 0; i < MaxOccludersAndEnemies; i++)
            {
                if (occludersAndEnemies[i].IsActive == false)
                {
                    occludersAndEnemies[i].Generate(X, Y, Enemy_Spitter, Enemy_Basic_Col, iSens);
                    occludersAndEnemies[i].SetType(4, PlayerCounter, ExtremeDifficulty);
                    ZombiesSpawn++; //Total zombies spawned
                    break;
                }
            }
        }

        /// <summary>
        /// The guitar-carrying Nat enemy is type 14, which is the code ActivateNatGun searches for.
        /// This spawn is not counted in ZombiesSpawn.
        /// </summary>
        public void GenerateNatGuitar(int X, int Y, int iSens)
        {
            for (int i = 0; i < MaxOccludersAndEnemies; i++)
            {
                if (occludersAndEnemies[i].IsActive == false)
                {
                    occludersAndEnemies[i].Generate(X, Y, Enemy_NatGuitar, Enemy_Nat_Col, iSens);
                    occludersAndEnemies[i].SetType(14, PlayerCounter, ExtremeDifficulty);
                    break;
                }
            }
        }

        /// <summary>
        /// Running variant with its own collision texture and type 15. It is clamped like the
        /// ground zombies and is also not counted.
        /// </summary>
        public void GenerateNatGuitarRun(int X, int Y, int iSens)
        {
            if (X < 0)
            {
                X = 0;
            }
            else if (X > backgroundManager.CurrentBackground.Width)
            {
                X = backgroundManager.CurrentBackground.Width;
            }

            for (int i = 0; i < MaxOccludersAndEnemies; i++)
            {
                if (occludersAndEnemies[i].IsActive == false)
                {
                    occludersAndEnemies[i].Generate(X, Y, Enemy_NatGuitarRun, Enemy_NatRun_Col, iSens);
                    occludersAndEnemies[i].SetType(15, PlayerCounter, ExtremeDifficulty);
                    break;
                }
            }
        }

        /// <summary>
        /// Type 11 boss. The slot index is kept in BossIndex and BossIsActive is set, so the boss
        /// can later be found by index. If the pool is full, neither field changes.
        /// </summary>
        public void GenerateNatGun(int X, int Y, int iSens)
        {
            for (int i = 0; i < MaxOccludersAndEnemies; i++)
            {
                if (occludersAndEnemies[i].IsActive == false)
                {
                    occludersAndEnemies[i].Generate(X, Y, Enemy_NatGun, Enemy_Nat_Col, iSens);
                    occludersAndEnemies[i].SetType(11, PlayerCounter, ExtremeDifficulty);
                    BossIndex = i;
                    BossIsActive = true;
                    break;
                }
            }
        }

        /// <summary>
        /// Swaps the first active type 14 enemy for the type 11 boss at the same spot, facing -1,
        /// with a pink impact and a small screen shake. The boss is generated before the old slot
        /// is reset; the old slot is still active then, so the boss takes a different slot and
        /// BossIndex never points at the slot being cleared. With no type 14 enemy active, nothing
        /// happens.
        /// </summary>
        public void ActivateNatGun()
        {
            for (int i = 0; i < MaxOccludersAndEnemies; i++)
            {
                if (occludersAndEnemies[i].IsActive == true)
                {
                    if (occludersAndEnemies[i].EnemyType == 14)
                    {
                        GenerateNatGun((int)occludersAndEnemies[i].X, (int)occludersAndEnemies[i].Y, -1);
                        ActivateBulletImpactPink((int)occludersAndEnemies[i].X, (int)occludersAndEnemies[i].Y, 0);
                        ActivateLittleScreenShake();
                        occludersAndEnemies[i].Reset(this);
                        break;
                    }
                }
            }
        }

        //Other stuff to generate
        public void GenerateBoxes()
        {
            // X is drawn from [64, width - 64) with Y at 0, so the background must be at least 128
            // wide or Random.Next throws.
            GenerateOccluders(rndGen.Next(64, backgroundManager.CurrentBackground.Width - 64), 0, WoodBox, WoodBox_Col);
        }
        /// <summary>
        /// Each crate kind pairs its own sprite with the shared WoodBox_Col collision texture. Hard
        /// boxes and first-aid boxes go through their own occluder helpers.
        /// </summary>
        public void GenerateHardBoxes(int X, int Y)
        {
            GenerateStrongOccluders(X, Y , HardBox, WoodBox_Col);
        }
        public void GenerateFirstAidBoxes(int X, int Y)
        {
            GenerateVitalOccluder(X, Y, FirstAidBox, WoodBox_Col);
        }

        public void GenerateBoxes(int X, int Y)
        {
            GenerateOccluders(X, Y, WoodBox, WoodBox_Col);
        }

        public void GenerateTurretBoxe(int X, int Y)
        {
            GenerateOccluders(X, Y, WoodBoxTurret, WoodBox_Col);
        }

        public void GenerateLandMineBoxe(int X, int Y)
        {
            GenerateOccluders(X, Y, WoodBoxLandMine, WoodBox_Col);
        }

        public void GenerateCar()
        {
            // Coin flip between the blue and red car, placed at a random X inside the 64-pixel
            // margins with Y at 0.
            if (rndGen.Next(0,2) == 1)
            {
                GenerateOccluders(rndGen.Next(64, backgroundManager.CurrentBackground.Width - 64), 0, Car_Blue, Car_Col);
            }
            else
            {
                GenerateOccluders(rndGen.Next(64, backgroundManager.CurrentBackground.Width - 64), 0, Car_Red, Car_Col);
            }
            
        }

        public void GenerateCar(int Y)
        {
            // Places the car one car width past the background's right edge, at the given Y.
            if (rndGen.Next(0, 2) == 1)
            {
                GenerateOccluders(backgroundManager.CurrentBackground.Width + Car_Blue.Width, Y, Car_Blue, Car_Col);
            }
            else
            {
                GenerateOccluders(backgroundManager.CurrentBackground.Width + Car_Red.Width, Y, Car_Red, Car_Col);
            }

        }

        public void GenerateCar(int X, int Y)
        {
            if (rndGen.Next(0, 2) == 1)
            {
                GenerateOccluders(X, Y, Car_Blue, Car_Col);
            }
            else
            {
                GenerateOccluders(X, Y, Car_Red, Car_Col);
            }

        }
        
        /// <summary>
        /// Claims the first free slot with facing 0 and type 16; t2 is the collision texture passed
        /// to Generate. Unlike the zombie spawners, it neither clamps X nor counts toward
        /// ZombiesSpawn.
        /// </summary>
        public void GenerateVieuxMain(int X, int Y, Microsoft.Xna.Framework.Graphics.Texture2D t1, Microsoft.Xna.Framework.Graphics.Texture2D t2)
        {
            for (int i = 0; i < MaxOccludersAndEnemies; i++)
            {
                if (occludersAndEnemies[i].IsActive == false)
                {
                    occludersAndEnemies[i].Generate(X, Y, t1, t2, 0);
                    occludersAndEnemies[i].SetType(16, PlayerCounter, ExtremeDifficulty);
                    break;

                }
            }		
    	}

        public void GenerateVieux()
        {
            // Random pick between Vieux2 and Vieux3, at a random X inside the 64-pixel margins
            // with Y at 0.
            if (rndGen.Next(0,2) == 1)
            {
                GenerateVieuxMain(rndGen.Next(64, backgroundManager.CurrentBackground.Width - 64), 0, Vieux2, Enemy_Basic_Col);
            }
            else
            {
                GenerateVieuxMain(rndGen.Next(64, backgroundManager.CurrentBackground.Width - 64), 0, Vieux3, Enemy_Basic_Col);
            }
        }

        public void GenerateVieux(int Y)
        {
            // Starts the chosen sprite one sprite width past the right edge at the given Y, as
            // GenerateCar(int Y) does for cars.
            if (rndGen.Next(0, 2) == 1)
            {
                GenerateVieuxMain(backgroundManager.CurrentBackground.Width + Vieux2.Width, Y, Vieux2, Enemy_Basic_Col);
            }
            else
            {
                GenerateVieuxMain(backgroundManager.CurrentBackground.Width + Vieux3.Width, Y, Vieux3, Enemy_Basic_Col);
            }
        }
        

    }
}
