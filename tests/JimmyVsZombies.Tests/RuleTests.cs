/*
 * Tests game rules against the one game held by the shared fixture, calling the game's own update
 * and hit methods directly. InGame resets players 1 and 2 and starts a solo arcade game in the
 * chosen world, because earlier tests leave scores, flags and modes behind. Step runs one player
 * update with a chosen elapsed time. Kill and Die force a kill or a player death, and LastEnemy
 * finds the newest enemy to act on. Each test then reads lives, scores, waves, weapon state or the
 * game state that results.
 */
using System;
using System.Threading.Tasks;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace JimmyVsZombies.Tests
{
    /// <summary>
    /// The tests share one GameManager and GameState, and xUnit never runs tests of one collection
    /// in parallel.
    /// </summary>
    [Collection("Game")]
    public class RuleTests
    {
        GameFixture f;
        GameState s;

        public RuleTests(GameFixture fixture)
        {
            f = fixture;
            s = f.GameState;
        }

        // A solo arcade game of the given world, as the arcade menu starts it.
        GameManager InGame(int world)
        {
            GameManager g = f.GameManager;
            // Only player 1 is made active; player 2 is reset too so nothing it kept from an
            // earlier test carries into this game.
            for (int i = 1; i < 3; i++)
            {
                g.player[i].IsActive = i == 1;
                g.player[i].isZombie = false;
                g.player[i].gamePad = i;
                g.player[i].SetPlayerTexture(i, f.Saves);
                g.player[i].Score = 0;
            }
            g.GameMode = 1;
            // These modes stay set on the shared game after any test that turns them on, so every
            // game starts with all three off.
            g.RushMode = g.ExtremeDifficulty = g.GrannyUnleashed = false;
            g.camera.setSingle();
            g.StartNewGame(world, false);
            return g;
        }

        void Step(Player p, double seconds)
        {
            // Total time is zero and elapsed time is the chosen span, so a single call moves
            // timers such as the repop by exactly that many seconds.
            p.Update(new GameTime(TimeSpan.Zero, TimeSpan.FromSeconds(seconds)), f.GameManager.soundManager, 640, 360, 2560, 0);
        }

        // A bullet of player 1 lands on enemy z, grown in and left with one life point.
        void Kill(GameManager g, int z)
        {
            g.occludersAndEnemies[z].fScale = 1;
            g.occludersAndEnemies[z].Life = 1;
            // The bullet is fired at the enemy's own position, so CheckBulletHits finds the
            // overlap in the same call with no frame in between.
            g.player[1].bullets[0].Fire((int)g.occludersAndEnemies[z].X, (int)g.occludersAndEnemies[z].Y, 1, 1, 1);
            g.CheckBulletHits(1);
        }

        int LastEnemy(GameManager g)
        {
            // Gives -1 when no active enemy is left, and indexing with it would throw in the
            // callers.
            return Array.FindLastIndex(g.occludersAndEnemies, e => e.IsActive && e.IsEnemy);
        }

        void Die(Player p)
        {
            // From one life point a single hit leaves zero; the 20 frames give the game time to
            // reach game over.
            p.Life = 1;
            p.GetDamage(-1);
            f.Frames(20);
        }

        /// <summary>
        /// GetDamage(-1) is a hit and GetDamage(1) is a burger. After a hit the player repops, and
        /// a second hit during the repop costs nothing. Two burgers from MaxLife - 1 stop at
        /// MaxLife rather than MaxLife + 1. MaxLife hits, each followed by 2.5 seconds so the repop
        /// is over, leave the player dead with zero life.
        /// </summary>
        [Fact]
        public void AHitCostsALifeAndRepopsTheLastLifeKillsAndABurgerHealsUpToMaxLife()
        {
            Player p = InGame(1).player[1];
            p.GetDamage(-1);
            Assert.Equal(p.MaxLife - 1, p.Life);
            Assert.True(p.IsRepoping);
            p.GetDamage(-1);
            Assert.Equal(p.MaxLife - 1, p.Life);
            Step(p, 2.5);
            Assert.False(p.IsRepoping);
            p.GetDamage(1);
            p.GetDamage(1);
            Assert.Equal(p.MaxLife, p.Life);
            for (int i = 0; i < p.MaxLife; i++)
            {
                Assert.False(p.IsDead);
                p.GetDamage(-1);
                Step(p, 2.5);
            }
            Assert.True(p.IsDead);
            Assert.Equal(0, p.Life);
        }

        /// <summary>
        /// One zombie is placed on the player and one 150 pixels away is marked vital. The single
        /// frame makes the first zombie hit the player, and that hit, which leaves a life, must
        /// clear the ordinary zombie but not the vital one.
        /// </summary>
        [Fact]
        public void AHitThatLeavesALifeClearsTheOrdinaryEnemiesAroundThePlayerAndSparesTheVitalOnes()
        {
            GameManager g = InGame(1);
            Player p = g.player[1];
            g.GenerateBasicZombies((int)p.X, (int)p.Y, 1);
            int ordinary = LastEnemy(g);
            g.GenerateBasicZombies((int)p.X + 150, (int)p.Y, -1);
            int vital = LastEnemy(g);
            // Both are set to full scale, as in Kill, before the frame runs.
            g.occludersAndEnemies[ordinary].fScale = g.occludersAndEnemies[vital].fScale = 1;
            g.occludersAndEnemies[vital].IsVital = true;
            f.Frames(1);
            Assert.Equal(p.MaxLife - 1, p.Life);
            Assert.False(g.occludersAndEnemies[ordinary].IsActive);
            Assert.True(g.occludersAndEnemies[vital].IsActive);
        }

        /// <summary>
        /// With 2 hyper bullets, three shots come out as types 4, 4 and 1: the first two use up the
        /// ammo, and the third is fired after the weapon falls back to type 1.
        /// </summary>
        [Fact]
        public void ASpecialWeaponFallsBackToTheNormalGunWhenItsAmmoEnds()
        {
            Player p = InGame(1).player[1];
            p.iWeaponType = 4;
            p.setHyperBullets(2);
            for (int i = 0; i < 3; i++)
            {
                // The flag is set again before each step so that every one of the three steps
                // fires a shot.
                p.isShooting = true;
                Step(p, 0.01);
            }
            Assert.Equal(1, p.iWeaponType);
            Assert.Equal(0, p.HyperBullets);
            Assert.Equal(new[] { 4, 4, 1 }, Array.ConvertAll(Array.FindAll(p.bullets, b => b.IsActive), b => b.bulletType));
        }

        /// <summary>
        /// The combo survives a timer of 1.9 seconds and is reset to zero at 2.1, so the limit lies
        /// between them.
        /// </summary>
        [Fact]
        public void TheComboEndsAfterTwoSecondsWithoutAHit()
        {
            Player p = InGame(1).player[1];
            p.HitsCounter = 12;
            p.TimerHit = 1.9f;
            p.UpdateHitsCounter();
            Assert.Equal(12, p.HitsCounter);
            p.TimerHit = 2.1f;
            p.UpdateHitsCounter();
            Assert.Equal(0, p.HitsCounter);
        }

        /// <summary>
        /// Worked numbers: a combo of 4 becomes 5 on the kill, and the score goes from 100 to 100 +
        /// 10 × 5 = 150. In demo mode the gold is unchanged. Out of demo mode the next kill makes
        /// the combo 6, so the score becomes 210 and the gold rises by the same 60. Killing the old
        /// man drops the score to 0 and costs a life, and he does not add to TotalZombiesKilled.
        /// </summary>
        [Fact]
        public void AKillScoresTenTimesTheComboAndCountsForTheWaveGoldOnlyOutOfTrialAndAnOldManCostsPointsAndALife()
        {
            GameManager g = InGame(1);
            Player p = g.player[1];
            p.Score = 100;
            p.HitsCounter = 4;
            int gold = f.Saves.Gold;
            g.DemoMode = true;
            g.GenerateBasicZombies(400, 200, 1);
            Kill(g, LastEnemy(g));
            Assert.Equal(new[] { 5, 150, 1, 1 }, new[] { p.HitsCounter, p.Score, p.TotalZombiesKilled, g.ZombiesKilledInWave });
            Assert.Equal("150", p.sScore);
            Assert.Equal(gold, f.Saves.Gold);
            g.DemoMode = false;
            g.GenerateBasicZombies(400, 200, 1);
            Kill(g, LastEnemy(g));
            Assert.Equal(210, p.Score);
            Assert.Equal(gold + 60, f.Saves.Gold);
            g.GrannyUnleashed = true;
            g.GenerateVieux(400, 200);
            Kill(g, LastEnemy(g));
            // The flag is cleared before the assert so that a failing assert cannot leave it on
            // for later tests.
            g.GrannyUnleashed = false;
            Assert.Equal(new[] { 0, 2, p.MaxLife - 1 }, new[] { p.Score, p.TotalZombiesKilled, p.Life });
        }

        /// <summary>
        /// The defended object and the zombie are both placed at (400, 200), so the bullet that
        /// Kill aims at the zombie is also on the object.
        /// </summary>
        [Fact]
        public void ABulletThatKillsAZombieOnTheDefendedObjectLeavesTheObjectUnhurt()
        {
            GameManager g = InGame(1);
            g.ExtremeDifficulty = true;
            g.objToDefense.Activate(g.OldLady, g.OldLady, 400, 200, 1, 2);
            float life = g.objToDefense.Life;
            g.GenerateBasicZombies(400, 200, 1);
            Kill(g, LastEnemy(g));
            // This is reset before the assert, so a failure leaves the shared game in its normal
            // difficulty.
            g.ExtremeDifficulty = false;
            Assert.Equal(life, g.objToDefense.Life);
        }

        /// <summary>
        /// World 4 is started so that the player drives a car, and a zombie on the player is killed
        /// by CheckPlayerHits and counted in the wave once. All explosion slots from 3 up are taken
        /// first, so the blown car can use only slots 0 to 2.
        /// </summary>
        [Fact]
        public void ACarRunsOverAZombieCountingItOnceAndABlownCarTakesOnlyTheFreeExplosionSlots()
        {
            GameManager g = InGame(4);
            Player p = g.player[1];
            g.GenerateBasicZombies((int)p.X, (int)p.Y, 1);
            int zombie = LastEnemy(g);
            g.occludersAndEnemies[zombie].fScale = 1;
            g.CheckPlayerHits(1);
            Assert.False(g.occludersAndEnemies[zombie].IsActive);
            Assert.Equal(1, g.ZombiesKilledInWave);
            g.GenerateCar(600, 250);
            int car = Array.FindLastIndex(g.occludersAndEnemies, e => e.IsActive && e.IsOccluder);
            for (int i = 3; i < g.Explosions.Length; i++)
                g.Explosions[i].ActivateSingle(200, 200, 1, g.t2dExplosion, 0);
            // The call runs on a task with a five-second wait, so a hang inside DestroyCar fails
            // the test instead of blocking it.
            Assert.True(Task.Run(() => g.DestroyCar(car, 1, 600, 250)).Wait(5000));
            // With every slot now active, the car has filled exactly the slots that were free.
            Assert.DoesNotContain(g.Explosions, e => !e.IsActive);
        }

        /// <summary>
        /// Kind 1 is a beam whose source height equals the spawn y of 500. Kind 2, the hole, keeps
        /// the full height of its texture, which is read from the private field "texture".
        /// </summary>
        [Fact]
        public void ABeamIsCutAtTheSpawnPointAndAGroundHoleKeepsItsWholeHeight()
        {
            SpawnEffect e = InGame(1).occludersAndEnemies[0].spawner;
            e.Activate(300, 500, 1);
            Assert.Equal(500, e.GetSourceRect(1).Height);
            e.Activate(300, 500, 2);
            Assert.Equal(f.Private<Texture2D[]>(e, "texture")[2].Height, e.GetSourceRect(2).Height);
            // The spawner belongs to enemy 0 of the shared game, so it is reset before the next
            // test.
            e.Reset();
        }

        /// <summary>
        /// Each position is checked by both methods in the same mouse state. 600 reads as right,
        /// 500 after 600 as left, and 700 after 500 as right again.
        /// </summary>
        [Fact]
        public void TheZombieMouseGoesLeftOrRightOfItsLastPosition()
        {
            CtrlMgr c = new CtrlMgr(f.Game);
            c.MouseMode = CtrlMgr.Zombie;
            bool[] left = new bool[3], right = new bool[3];
            int[] xs = { 600, 500, 700 };
            for (int i = 0; i < 3; i++)
            {
                c.mouseState = new MouseState(xs[i], 300, 0, ButtonState.Released, ButtonState.Released, ButtonState.Released, ButtonState.Released, ButtonState.Released);
                left[i] = c.IsMouseGoingLeft();
                right[i] = c.IsMouseGoingRight();
            }
            Assert.Equal(new[] { false, true, false }, left);
            Assert.Equal(new[] { true, false, true }, right);
        }

        /// <summary>
        /// With a target of 10, nine kills leave the wave running even after a long 2000. Once the
        /// target is met, 500 finishes the wave but keeps it at 1, and a further 600 moves it to
        /// wave 2 with a target of 50 and the kill count reset. At the last wave, meeting the
        /// target opens the exit.
        /// </summary>
        [Fact]
        public void AWaveChangesAfterItsCountdownOnceItsKillTargetIsMetAndTheLastOneOpensTheExit()
        {
            GameManager g = InGame(1);
            g.waveNbr = 1;
            g.ZombiesToKillInWave = 10;
            g.ZombiesKilledInWave = 9;
            g.CountDown = 1f;
            g.MustChangeWaveCheck(2000);
            Assert.False(g.IsWaveFinished);
            g.ZombiesKilledInWave = 10;
            g.MustChangeWaveCheck(500);
            Assert.True(g.IsWaveFinished);
            Assert.Equal(1, g.waveNbr);
            g.MustChangeWaveCheck(600);
            Assert.Equal(new[] { 2, 50, 0 }, new[] { g.waveNbr, g.ZombiesToKillInWave, g.ZombiesKilledInWave });
            Assert.False(g.Exit.IsActive);
            g.waveNbr = g.maxWaveNbr - 1;
            g.ZombiesKilledInWave = g.ZombiesToKillInWave;
            g.MustChangeWaveCheck(1100);
            Assert.Equal(g.maxWaveNbr, g.waveNbr);
            Assert.True(g.Exit.IsActive);
        }

        /// <summary>
        /// With one continue, Enter at game over restarts world 2 with the player alive at full
        /// life and no continues left. The next death and Enter lead to the main menu.
        /// </summary>
        [Fact]
        public void GameOverContinuesTheLostWorldWhileContinuesLastAndOtherwiseGoesToTheMainMenu()
        {
            GameManager g = InGame(2);
            Player p = g.player[1];
            g.Continues = 1;
            Die(p);
            Assert.Equal(s.Game_Over, s.State);
            f.Press(Keys.Enter);
            Assert.Equal(s.In_Game, s.State);
            Assert.Equal(2, g.World);
            Assert.Equal(0, g.Continues);
            Assert.False(p.IsDead);
            Assert.Equal(p.MaxLife, p.Life);
            Die(p);
            f.Press(Keys.Enter);
            Assert.Equal(s.Main_Menu, s.State);
        }

        /// <summary>
        /// Five frames after the speed effect starts, both particle arrays have active entries, so
        /// the checks after DeactivateAll show it clearing live objects. The wave number, kill
        /// count, boss flag, camera stop, rain and speed are set too, so that their reset is
        /// checked as well.
        /// </summary>
        [Fact]
        public void DeactivateAllLeavesNothingActive()
        {
            GameManager g = InGame(1);
            g.ActivateSpeedEffect();
            f.Frames(5);
            Assert.Contains(g.GouttesTombantes, d => d.IsActive);
            Assert.Contains(g.SpeedParticles, d => d.IsActive);
            g.GenerateBasicZombies(300, 0, 1);
            g.FireEnemyBullet(LastEnemy(g), 100, 200);
            g.powerups[0].Generate(200, 200, 1);
            g.Explosions[0].ActivateSingle(200, 200, 1, g.t2dExplosion, 0);
            g.bloodOnGround[0].Activate(200, 250);
            g.Exit.Activate(500, 298, 1);
            g.goArrow.Activate("GO ! ", 640, 180, 2);
            g.objToDefense.Activate(g.OldLady, g.OldLady, 320, 0, 1, 2);
            g.StopScrollWithSpawnZone();
            g.waveNbr = 4;
            g.ZombiesKilledInWave = 7;
            g.BossIsActive = true;
            g.DeactivateAll();
            Assert.DoesNotContain(g.occludersAndEnemies, o => o.IsActive);
            Assert.DoesNotContain(g.Explosions, o => o.IsActive);
            Assert.DoesNotContain(g.enemyBullets, o => o.IsActive);
            Assert.DoesNotContain(g.powerups, o => o.IsActive);
            Assert.DoesNotContain(g.bloodOnGround, o => o.isActive);
            Assert.DoesNotContain(g.GouttesTombantes, o => o.IsActive);
            Assert.DoesNotContain(g.GouttesImpacts, o => o.IsActive);
            Assert.DoesNotContain(g.SpeedParticles, o => o.IsActive);
            Assert.DoesNotContain(g.spawnZone, o => o.isActive);
            Assert.False(g.Exit.IsActive || g.goArrow.IsActive || g.objToDefense.IsActive || g.StopCamera || g.BossIsActive);
            Assert.False(g.backgroundManager.IsRaining || g.backgroundManager.IsSpeed);
            Assert.Equal(new[] { 0, 0 }, new[] { g.waveNbr, g.ZombiesKilledInWave });
        }
    }
}
