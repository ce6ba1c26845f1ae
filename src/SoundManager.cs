/*
 * Loads every sound effect and song for the game up front and handles all playback, so game code
 * asks it to play, pause or stop sounds rather than driving the audio classes itself. One-shot
 * effects go through PlaySound, which uses per-sound "IsPlaying" flags so that a gated sound fires
 * at most once until ResetAllBool clears them; other effects play on every call. Background music
 * runs through the MediaPlayer with a track chosen by index, while rain and the game-over, victory
 * and opening stingers are reusable instances whose states MusicUpdate matches to the current game
 * state. Music and effect volumes are each kept as a 0 to 6 choice index mapped to a float, and
 * that float is applied whenever something starts or resumes.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace JimmyVsZombies
{
    public class SoundManager
    {
        /// <summary>
        /// Public so callers can pass them to PlaySound, which decides how to treat the argument by
        /// comparing it to these fields by reference; an effect that matches none of the gated
        /// fields plays unconditionally.
        /// </summary>
        public SoundEffect EnemyLazerSound;
        public SoundEffect BoyOuchSound;
        public SoundEffect GirlOuchSound;
        public SoundEffect OldBoyOuchSound;
        public SoundEffect OldGirlOuchSound;
        /// <summary>
        /// Passing BodyBurstSound to PlaySound requests a random pick among this sound and the
        /// three scream variants below.
        /// </summary>
        public SoundEffect BodyBurstSound;
        public SoundEffect BodyBurstSoundScream;
        public SoundEffect BodyBurstSoundScream2;
        public SoundEffect BodyBurstSoundScream3;
        public SoundEffect ExplosionSound;
        public SoundEffect LazerShootSound;
        public SoundEffect Selected02Sound;
        public SoundEffect Selector03reverseSound;
        public SoundEffect StormSound;
        public SoundEffect PlayerStepSound;
        /// <summary>
        /// ZombieSound is the request key for a random zombie voice: passing it to PlaySound may
        /// play any of ZombieSound to ZombieSound05.
        /// </summary>
        public SoundEffect ZombieSound;
        public SoundEffect ZombieSound02;
        public SoundEffect ZombieSound03;
        public SoundEffect ZombieSound04;
        public SoundEffect ZombieSound05;

        public SoundEffect RainSound;
        public SoundEffect FurySound;
        public SoundEffect DestructionSound;
        public SoundEffect AnnihilatorZSound;

        public SoundEffect GameOverSound;
        public SoundEffect ShortOpeningSound;
        public SoundEffect VictorySound;
        public SoundEffect EndWave01;

        /// <summary>
        /// Long-lived instances, unlike fire-and-forget SoundEffect.Play, so their State can be
        /// checked and they can be paused, resumed or stopped; each plays only one copy at a time,
        /// so rain or a stinger never overlaps itself.
        /// </summary>
        public SoundEffectInstance Rain;
        public SoundEffectInstance GameOver;
        public SoundEffectInstance ShortOpening;
        public SoundEffectInstance Victory;

        /// <summary>
        /// Shared by PlaySound for the body-burst and zombie variant picks.
        /// </summary>
        private Random rndGen = new Random();

        public Game game;

        /// <summary>
        /// Each flag is set true when PlaySound plays its sound and then blocks that sound until
        /// ResetAllBool sets it false again; nothing here clears a flag when playback ends, so a
        /// flag means "already played since the last reset", not the real playback state.
        /// </summary>
        public bool ExplosionIsPlaying;
        public bool Selected02IsPlaying;
        public bool Selector3IsPlaying;
        public bool EnemyLazerIsPlaying;
        public bool StormIsPlaying;
        public bool BodyBurstIsPlaying;
        /// <summary>
        /// RandomMusic is only cleared, by ResetAllBool, within this class.
        /// </summary>
        public bool RandomMusic;

        public bool PlayerStepSoundIsPlaying;
        public bool FurySoundIsPlaying;
        public bool DestructionSoundIsPlaying;
        public bool AnnihilatorZSoundIsPlaying;
        public bool ZombieSoundIsPlaying;

        public bool BoyOuchSoundIsPlaying;
        public bool GirlOuchSoundIsPlaying;
        public bool OldBoyOuchSoundIsPlaying;
        public bool OldGirlOuchSoundIsPlaying;

        /// <summary>
        /// Nine slots indexed by playMusic; slots 0, 1 and 8 load the same level-one asset, and
        /// slot 1 is both the fallback for bad indices and the track playOptionsMusic starts.
        /// </summary>
        public Song[] Tracks = new Song[9];

        /// <summary>
        /// MusicVolume is always one of seven steps, choice × 0.1 (0 to 0.6); the starting value
        /// 0.4 matches choice 4, and MaxMusicVolume equals the step for choice 6.
        /// </summary>
        public float MusicVolume = 0.4f;
        public float DefaultMusicVolume = 0.4f;
        public float MaxMusicVolume = 0.6f;
        public int MusicVolumeChoice = 4;
        public int DefaultMusicVolumeChoice = 4;

        /// <summary>
        /// SoundVolume uses steps of choice × 0.15 (0 to 0.9); the starting 0.75 matches choice 5,
        /// and MaxSoundVolume equals the step for choice 6.
        /// </summary>
        public float SoundVolume = 0.75f;
        public float DefaultSoundVolume = 0.75f;
        public float MaxSoundVolume = 0.9f;
        public int SoundVolumeChoice = 5;
        public int DefaultSoundVolumeChoice = 5;

        /// <summary>
        /// Sound effects come from the game's own content manager and songs from the separately
        /// passed SongContent, so song names are resolved under whatever root that manager has. A
        /// missing asset makes Load throw, so construction fails rather than leaving a field null.
        /// </summary>
        public SoundManager(Microsoft.Xna.Framework.Game game1, ContentManager SongContent)
        {
            game = game1;

            ContentManager SoundContent = game.Content;

            EnemyLazerSound = SoundContent.Load<SoundEffect>("Sounds\\EnemyLazerSound");
            ExplosionSound = SoundContent.Load<SoundEffect>("Sounds\\Explosion");
            LazerShootSound = SoundContent.Load<SoundEffect>("Sounds\\LazerShoot");
            Selected02Sound = SoundContent.Load<SoundEffect>("Sounds\\UI_Selected");
            Selector03reverseSound = SoundContent.Load<SoundEffect>("Sounds\\UI_Click");
            StormSound = SoundContent.Load<SoundEffect>("Sounds\\Storm");
            BodyBurstSound = SoundContent.Load<SoundEffect>("Sounds\\Body_Burst");
            BodyBurstSoundScream = SoundContent.Load<SoundEffect>("Sounds\\Body_Burst_Scream");
            BodyBurstSoundScream2 = SoundContent.Load<SoundEffect>("Sounds\\Body_Burst_Scream2");
            BodyBurstSoundScream3 = SoundContent.Load<SoundEffect>("Sounds\\Body_Burst_Scream3");
            BoyOuchSound = SoundContent.Load<SoundEffect>("Sounds\\BoyOuch");
            GirlOuchSound = SoundContent.Load<SoundEffect>("Sounds\\GirlOuch");
            OldBoyOuchSound = SoundContent.Load<SoundEffect>("Sounds\\OldBoyOuch");
            OldGirlOuchSound = SoundContent.Load<SoundEffect>("Sounds\\OldGirlOuch");

            Tracks[0] = SongContent.Load<Song>("Jimmy-Level01");
            Tracks[1] = SongContent.Load<Song>("Jimmy-Level01");
            Tracks[2] = SongContent.Load<Song>("Jimmy-Level02");
            Tracks[3] = SongContent.Load<Song>("Jimmy-Level05");
            Tracks[4] = SongContent.Load<Song>("Jimmy-Level07");
            Tracks[5] = SongContent.Load<Song>("Jimmy-Level04");
            Tracks[6] = SongContent.Load<Song>("Jimmy-Level03");
            Tracks[7] = SongContent.Load<Song>("Jimmy-Level06");
            Tracks[8] = SongContent.Load<Song>("Jimmy-Level01");

            PlayerStepSound = SoundContent.Load<SoundEffect>("Sounds\\PlayerStep");
            FurySound = SoundContent.Load<SoundEffect>("Sounds\\Voice\\Fury");
            DestructionSound = SoundContent.Load<SoundEffect>("Sounds\\Voice\\Destruction");
            AnnihilatorZSound = SoundContent.Load<SoundEffect>("Sounds\\Voice\\Annihilator_Z");

            ZombieSound = SoundContent.Load<SoundEffect>("Sounds\\Voice\\Zombie01");
            ZombieSound02 = SoundContent.Load<SoundEffect>("Sounds\\Voice\\Zombie02");
            ZombieSound03 = SoundContent.Load<SoundEffect>("Sounds\\Voice\\Zombie03");
            ZombieSound04 = SoundContent.Load<SoundEffect>("Sounds\\Voice\\Zombie04");
            ZombieSound05 = SoundContent.Load<SoundEffect>("Sounds\\Voice\\Zombie05");

            RainSound = SoundContent.Load<SoundEffect>("Sounds\\Ambi\\Rain");
            EndWave01 = SoundContent.Load<SoundEffect>("Sounds\\Acclaimed");
            GameOverSound = SoundContent.Load<SoundEffect>("Sounds\\GameOver");
            ShortOpeningSound = SoundContent.Load<SoundEffect>("Sounds\\ShortOpening");
            VictorySound = SoundContent.Load<SoundEffect>("Sounds\\VictoryMetal");
            // Created once and reused, so MusicUpdate and the stop methods always query and
            // control the same instance.
            Rain = RainSound.CreateInstance();
            GameOver = GameOverSound.CreateInstance();
            ShortOpening = ShortOpeningSound.CreateInstance();
            Victory = VictorySound.CreateInstance();

            // IsRepeating is global to the MediaPlayer, so every song started by playMusic or
            // playOptionsMusic loops until stopped or paused.
            MediaPlayer.IsRepeating = true;
            Rain.IsLooped = true;
            GameOver.IsLooped = false;
            ShortOpening.IsLooped = false;
            Victory.IsLooped = false;
        }

        /// <summary>
        /// Steps the music choice by i and wraps past either end to the opposite end rather than by
        /// modulo: from 6 with i = 1 the choice becomes 7, then 0, muting music; from 0 with i = -1
        /// it becomes 6, giving 0.6. A larger step such as i = 3 from 5 reaches 8 and also resets
        /// to 0.
        /// </summary>
        public void ChangeMusicVolume(int i)
        {
            MusicVolumeChoice += i;
            if (MusicVolumeChoice < 0)
            {
                MusicVolumeChoice = 6;
            }
            else if (MusicVolumeChoice > 6)
            {
                MusicVolumeChoice = 0;
            }
            if (MusicVolumeChoice == 0)
            {
                MusicVolume = 0f;
            }
            else if (MusicVolumeChoice == 1)
            {
                MusicVolume = 0.1f;
            }
            else if (MusicVolumeChoice == 2)
            {
                MusicVolume = 0.2f;
            }
            else if (MusicVolumeChoice == 3)
            {
                MusicVolume = 0.3f;
            }
            else if (MusicVolumeChoice == 4)
            {
                MusicVolume = 0.4f;
            }
            else if (MusicVolumeChoice == 5)
            {
                MusicVolume = 0.5f;
            }
            else if (MusicVolumeChoice == 6)
            {
                MusicVolume = 0.6f;
            }
            // Pushed straight to the MediaPlayer, so a song that is already playing changes volume
            // at once.
            MediaPlayer.Volume = MusicVolume;
        }

        /// <summary>
        /// Same wrap-around as ChangeMusicVolume, mapping choice to choice × 0.15, so 3 becomes
        /// 0.45. Nothing is pushed to sounds already playing: the new SoundVolume only reaches
        /// effects and instances when they are next played or resumed, so rain that keeps playing
        /// keeps its old volume.
        /// </summary>
        public void ChangeSoundVolume(int i)
        {
            SoundVolumeChoice += i;
            if (SoundVolumeChoice < 0)
            {
                SoundVolumeChoice = 6;
            }
            else if (SoundVolumeChoice > 6)
            {
                SoundVolumeChoice = 0;
            }
            if (SoundVolumeChoice == 0)
            {
                SoundVolume = 0f;
            }
            else if (SoundVolumeChoice == 1)
            {
                SoundVolume = 0.15f;
            }
            else if (SoundVolumeChoice == 2)
            {
                SoundVolume = 0.30f;
            }
            else if (SoundVolumeChoice == 3)
            {
                SoundVolume = 0.45f;
            }
            else if (SoundVolumeChoice == 4)
            {
                SoundVolume = 0.6f;
            }
            else if (SoundVolumeChoice == 5)
            {
                SoundVolume = 0.75f;
            }
            else if (SoundVolumeChoice == 6)
            {
                SoundVolume = 0.9f;
            }
        }

        /// <summary>
        /// Sets the choice without wrapping: a value outside 0 to 6 is stored as is while
        /// MusicVolume keeps its previous value, and that previous value is still applied to the
        /// MediaPlayer.
        /// </summary>
        public void setMusicVolume(int i)
        {
            MusicVolumeChoice = i;
            if (MusicVolumeChoice == 0)
            {
                MusicVolume = 0f;
            }
            else if (MusicVolumeChoice == 1)
            {
                MusicVolume = 0.1f;
            }
            else if (MusicVolumeChoice == 2)
            {
                MusicVolume = 0.2f;
            }
            else if (MusicVolumeChoice == 3)
            {
                MusicVolume = 0.3f;
            }
            else if (MusicVolumeChoice == 4)
            {
                MusicVolume = 0.4f;
            }
            else if (MusicVolumeChoice == 5)
            {
                MusicVolume = 0.5f;
            }
            else if (MusicVolumeChoice == 6)
            {
                MusicVolume = 0.6f;
            }
            MediaPlayer.Volume = MusicVolume;
        }

        /// <summary>
        /// Direct setter for the effect choice, with the same mapping as ChangeSoundVolume and no
        /// range handling; an out-of-range i leaves SoundVolume unchanged, and the next
        /// ChangeSoundVolume call wraps the stored choice back into 0 to 6.
        /// </summary>
        public void setSoundVolume(int i)
        {
            SoundVolumeChoice = i;
            if (SoundVolumeChoice == 0)
            {
                SoundVolume = 0f;
            }
            else if (SoundVolumeChoice == 1)
            {
                SoundVolume = 0.15f;
            }
            else if (SoundVolumeChoice == 2)
            {
                SoundVolume = 0.30f;
            }
            else if (SoundVolumeChoice == 3)
            {
                SoundVolume = 0.45f;
            }
            else if (SoundVolumeChoice == 4)
            {
                SoundVolume = 0.6f;
            }
            else if (SoundVolumeChoice == 5)
            {
                SoundVolume = 0.75f;
            }
            else if (SoundVolumeChoice == 6)
            {
                SoundVolume = 0.9f;
            }
        }

        /// <summary>
        /// Starts a stopped instance or resumes a paused one, applying the current SoundVolume
        /// first; an instance that is already playing is left alone, so repeated calls neither
        /// restart it nor change its volume.
        /// </summary>
        public void playSoundEffectInstance(SoundEffectInstance SEI)
        {
            if (SEI.State == SoundState.Stopped)
            {
                SEI.Volume = SoundVolume;
                SEI.Play();
            }
            else if (SEI.State == SoundState.Paused)
            {
                SEI.Volume = SoundVolume;
                SEI.Resume();
            }
        }

        public void playMusic(int i)
        {
            // Indices outside 0 to 8 fall back to track 1 instead of indexing past the array.
            if (i < 0 || i > 8)
            {
                i = 1;
            }
            // A current or paused song is stopped before the new one starts, so calling this
            // mid-song switches tracks at once; in both branches the volume is reapplied after
            // Play.
            if (MediaPlayer.State == MediaState.Playing || MediaPlayer.State == MediaState.Paused)
            {
                MediaPlayer.Stop();
                MediaPlayer.Play(Tracks[i]);
                MediaPlayer.Volume = MusicVolume;
            }
            else if (MediaPlayer.State != MediaState.Playing && MediaPlayer.State != MediaState.Paused)
            {
                MediaPlayer.Play(Tracks[i]);
                MediaPlayer.Volume = MusicVolume;
            }
        }

        /// <summary>
        /// Resumes a paused song, which may be an interrupted level track, or starts track 1 when
        /// nothing is loaded; if a song is already playing it continues unchanged.
        /// </summary>
        public void playOptionsMusic()
        {
            if (MediaPlayer.State == MediaState.Paused)
            {
                MediaPlayer.Resume();
            }
            else if (MediaPlayer.State == MediaState.Stopped)
            {
                MediaPlayer.Play(Tracks[1]);
                MediaPlayer.Volume = MusicVolume;
            }
        }

        /// <summary>
        /// When LastState equals the Pause value exposed by GameState, the song is only paused so
        /// that returning to the paused game can resume it; from any other state the song is
        /// stopped.
        /// </summary>
        public void stopOptionsMusic(int LastState, GameState gameState)
        {
            if (LastState == gameState.Pause)
            {
                MediaPlayer.Pause();
            }
            else
            {
                MediaPlayer.Stop();
            }
        }

        /// <summary>
        /// Clears every play-once flag used by PlaySound, together with RandomMusic, letting each
        /// gated sound play once more; until this runs, PlaySound ignores repeat requests for those
        /// sounds.
        /// </summary>
        public void ResetAllBool()
        {
            Selected02IsPlaying = false;
            Selector3IsPlaying = false;
            ExplosionIsPlaying = false;
            EnemyLazerIsPlaying = false;
            StormIsPlaying = false;
            BodyBurstIsPlaying = false;
            PlayerStepSoundIsPlaying = false;
            FurySoundIsPlaying = false;
            DestructionSoundIsPlaying = false;
            AnnihilatorZSoundIsPlaying = false;
            ZombieSoundIsPlaying = false;
            RandomMusic = false;
            BoyOuchSoundIsPlaying = false;
            GirlOuchSoundIsPlaying = false;
            OldBoyOuchSoundIsPlaying = false;
            OldGirlOuchSoundIsPlaying = false;
        }

        /// <summary>
        /// Plays an effect at SoundVolume with no pitch or pan change. For the sounds listed in the
        /// final empty branch, the matching flag allows one play until ResetAllBool; any other
        /// effect, such as LazerShootSound or EndWave01, reaches the last else and plays on every
        /// call.
        /// </summary>
        public void PlaySound(SoundEffect soundEffect)
        {
            // These three gated sounds sit in a separate chain; the chain below sees them again
            // and, because they are in the final list, falls into the empty branch instead of the
            // else that would play them a second time.
            if (soundEffect == Selector03reverseSound && Selector3IsPlaying == false)
            {
                soundEffect.Play(SoundVolume, 0.0f, 0.0f);
                Selector3IsPlaying = true;
            }
            else if (soundEffect == Selected02Sound && Selected02IsPlaying == false)
            {
                soundEffect.Play(SoundVolume, 0.0f, 0.0f);
                Selected02IsPlaying = true;
            }
            else if (soundEffect == ExplosionSound && ExplosionIsPlaying == false)
            {
                soundEffect.Play(SoundVolume, 0.0f, 0.0f);
                ExplosionIsPlaying = true;
            }
            
            if (soundEffect == EnemyLazerSound && EnemyLazerIsPlaying == false)
            {
                soundEffect.Play(SoundVolume, 0.0f, 0.0f);
                EnemyLazerIsPlaying = true;
            }
            else if (soundEffect == StormSound && StormIsPlaying == false)
            {
                soundEffect.Play(SoundVolume, 0.0f, 0.0f);
                StormIsPlaying = true;
            }
            else if (soundEffect == BodyBurstSound && BodyBurstIsPlaying == false)
            {
                // Next(1, 12) returns 1 to 11: values 1 to 6 keep the plain burst (6 in 11), 7 and
                // 8 pick Scream and Scream2 (1 in 11 each), and 9 to 11 pick Scream3 (3 in 11).
                // The single BodyBurstIsPlaying flag gates all four variants.
                int i = rndGen.Next(1, 12);
                if (i == 1)
                {
                    soundEffect = BodyBurstSound;
                }
                else if (i == 2)
                {
                    soundEffect = BodyBurstSound;
                }
                else if (i == 3)
                {
                    soundEffect = BodyBurstSound;
                }
                else if (i == 4)
                {
                    soundEffect = BodyBurstSound;
                }
                else if (i == 5)
                {
                    soundEffect = BodyBurstSound;
                }
                else if (i == 6)
                {
                    soundEffect = BodyBurstSound;
                }
                else if (i == 7)
                {
                    soundEffect = BodyBurstSoundScream;
                }
                else if (i == 8)
                {
                    soundEffect = BodyBurstSoundScream2;
                }
                else if (i == 9)
                {
                    soundEffect = BodyBurstSoundScream3;
                }
                else if (i == 10)
                {
                    soundEffect = BodyBurstSoundScream3;
                }
                else if (i == 11)
                {
                    soundEffect = BodyBurstSoundScream3;
                }
                else
                {
                    soundEffect = BodyBurstSound;
                }

                // Reassigning soundEffect only changes what is played here; the else-if chain has
                // already chosen this branch, so no later branch runs.
                soundEffect.Play(SoundVolume, 0.0f, 0.0f);
                BodyBurstIsPlaying = true;
            }

            else if (soundEffect == PlayerStepSound)
            {
                if (PlayerStepSoundIsPlaying == false)
                {
                    soundEffect.Play(SoundVolume, 0.0f, 0.0f);
                    PlayerStepSoundIsPlaying = true;
                }
            }
            else if (soundEffect == FurySound)
            {
                if (FurySoundIsPlaying == false)
                {
                    soundEffect.Play(SoundVolume, 0.0f, 0.0f);
                    FurySoundIsPlaying = true;
                }
            }
            else if (soundEffect == DestructionSound)
            {
                if (DestructionSoundIsPlaying == false)
                {
                    soundEffect.Play(SoundVolume, 0.0f, 0.0f);
                    DestructionSoundIsPlaying = true;
                }
            }
            else if (soundEffect == AnnihilatorZSound)
            {
                if (AnnihilatorZSoundIsPlaying == false)
                {
                    soundEffect.Play(SoundVolume, 0.0f, 0.0f);
                    AnnihilatorZSoundIsPlaying = true;
                }
            }

            else if (soundEffect == ZombieSound)
            {
                if (ZombieSoundIsPlaying == false)
                {
                    // Next(1, 6) yields 1 to 5, one value per zombie voice with equal chance; the
                    // shared ZombieSoundIsPlaying flag blocks every variant once any of them has
                    // played.
                    int i = rndGen.Next(1, 6);
                    if (i == 1)
                    {
                        soundEffect = ZombieSound;
                    }
                    else if (i == 2)
                    {
                        soundEffect = ZombieSound02;
                    }
                    else if (i == 3)
                    {
                        soundEffect = ZombieSound03;
                    }
                    else if (i == 4)
                    {
                        soundEffect = ZombieSound04;
                    }
                    else if (i == 5)
                    {
                        soundEffect = ZombieSound05;
                    }
                    else
                    {
                        soundEffect = ZombieSound;
                    }
                    soundEffect.Play(SoundVolume, 0.0f, 0.0f);
                    ZombieSoundIsPlaying = true;
                }
            }

            else if (soundEffect == BoyOuchSound)
            {
                if (BoyOuchSoundIsPlaying == false)
                {
                    soundEffect.Play(SoundVolume, 0.0f, 0.0f);
                    BoyOuchSoundIsPlaying = true;
                }
            }
            else if (soundEffect == GirlOuchSound)
            {
                if (GirlOuchSoundIsPlaying == false)
                {
                    soundEffect.Play(SoundVolume, 0.0f, 0.0f);
                    GirlOuchSoundIsPlaying = true;
                }
            }

            else if (soundEffect == OldBoyOuchSound)
            {
                if (OldBoyOuchSoundIsPlaying == false)
                {
                    soundEffect.Play(SoundVolume, 0.0f, 0.0f);
                    OldBoyOuchSoundIsPlaying = true;
                }
            }
            else if (soundEffect == OldGirlOuchSound)
            {
                if (OldGirlOuchSoundIsPlaying == false)
                {
                    soundEffect.Play(SoundVolume, 0.0f, 0.0f);
                    OldGirlOuchSoundIsPlaying = true;
                }
            }

            else if (soundEffect == Selector03reverseSound ||
                soundEffect == Selected02Sound ||
                soundEffect == ExplosionSound ||
                soundEffect == EnemyLazerSound ||
                soundEffect == StormSound ||
                soundEffect == BodyBurstSound ||
                soundEffect == PlayerStepSound ||
                soundEffect == FurySound ||
                soundEffect == DestructionSound ||
                soundEffect == AnnihilatorZSound ||
                soundEffect == ZombieSound ||
                soundEffect == BoyOuchSound ||
                soundEffect == GirlOuchSound ||
                soundEffect == OldBoyOuchSound ||
                soundEffect == OldGirlOuchSound)
            {

            }
            else
            {
                // Only effects that none of the gated comparisons match reach here; they are
                // fire-and-forget, so repeated calls can stack overlapping copies.
                soundEffect.Play(SoundVolume, 0.0f, 0.0f);
            }
        }

        /// <summary>
        /// Matches looping audio to the current game state; it only pauses, resumes or stops and
        /// never chooses a song, so a level track has to be started with playMusic. Each stinger is
        /// stopped as soon as the state differs from the one it belongs to: GameOver outside
        /// Game_Over, Victory outside End_Game, ShortOpening outside Main_Title.
        /// </summary>
        public void MusicUpdate(GameState gameState, MenuManager menuManager, GameManager gameManager)
        {
            // The title screen stops both rain and song outright, so the later branches find
            // nothing playing to pause or stop.
            if (gameState.State == gameState.Main_Title)
            {
                StopMusic();
            }
            if (gameState.State != gameState.Game_Over)
            {
                if (GameOver.State == SoundState.Playing || GameOver.State == SoundState.Paused)
                {
                    GameOver.Stop();
                }
            }
            if (gameState.State != gameState.End_Game)
            {
                if (Victory.State == SoundState.Playing || Victory.State == SoundState.Paused)
                {
                    Victory.Stop();
                }
            }
            if (gameState.State != gameState.Main_Title)
            {
                if (ShortOpening.State == SoundState.Playing || ShortOpening.State == SoundState.Paused)
                {
                    ShortOpening.Stop();
                }
            }

            // During play and both story intros, rain is resumed if paused or started if stopped,
            // but only while GrannyUnleashed is false; once it is true, rain that is already
            // playing keeps playing and rain that is stopped or paused stays that way.
            if (gameState.State == gameState.In_Game || gameState.State == gameState.Story_Intro || gameState.State == gameState.Granny_Story_Intro)
            {
                if (Rain.State == SoundState.Paused &&  gameManager.GrannyUnleashed == false)
                {
                    Rain.Volume = SoundVolume;
                    Rain.Resume();
                }
                else if (Rain.State != SoundState.Playing &&  gameManager.GrannyUnleashed == false)
                {
                    Rain.Volume = SoundVolume;
                    Rain.Play();
                }

                // Only a paused song is resumed, such as one paused by the Pause branch, with
                // MusicVolume reapplied in case it changed meanwhile; a stopped song is not
                // restarted here.
                if (MediaPlayer.State == MediaState.Paused)
                {
                    MediaPlayer.Volume = MusicVolume;
                    MediaPlayer.Resume();
                }
            }
            else if (gameState.State == gameState.Pause)
            {
                // Pausing rather than stopping keeps the position of both rain and song, so the
                // in-game branch can resume them.
                if (Rain.State == SoundState.Playing)
                {
                    Rain.Pause();
                }
                if (MediaPlayer.State == MediaState.Playing)
                {
                    MediaPlayer.Pause();
                }
            }
            else
            {
                // In every other state rain is paused rather than stopped, so it picks up where it
                // left off once play resumes.
                if (Rain.State == SoundState.Playing)
                {
                    Rain.Pause();
                }
                // The Options state is exempt so music started by playOptionsMusic keeps playing
                // there; in other states a playing song is stopped, while a paused one is left
                // paused.
                if (gameState.State != gameState.Options)
                {
                    if (MediaPlayer.State == MediaState.Playing)
                    {
                        MediaPlayer.Stop();
                    }
                }
            }
        }

        /// <summary>
        /// Stops only the MediaPlayer song and leaves rain and the stingers alone.
        /// </summary>
        public void StopBackgroundMusic()
        {
            if (MediaPlayer.State == MediaState.Playing || MediaPlayer.State == MediaState.Paused)
            {
                MediaPlayer.Stop();
            }
        }

        /// <summary>
        /// Stops rain and song together, as MusicUpdate does on the title screen; the stingers are
        /// not touched here.
        /// </summary>
        public void StopMusic()
        {
            if (Rain.State == SoundState.Playing || Rain.State == SoundState.Paused)
            {
                Rain.Stop();
            }
            if (MediaPlayer.State == MediaState.Playing || MediaPlayer.State == MediaState.Paused)
            {
                MediaPlayer.Stop();
            }
        }
    }
}
