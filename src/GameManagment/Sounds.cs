/*
 * Loads the XACT audio engine, wave bank and sound bank along with a set of MediaPlayer songs,
 * then plays, pauses and stops them by name. Sound effects are kept in gameAudioList as cue
 * entries that carry their own playing and paused flags, and they are found by cue name. Songs are
 * kept in the parallel lists nameRefList and trackList and are found by the name given to AddSong.
 * LoadContent must run first, because AddSound, UpdateAudio and Destruct use the engine and banks
 * it creates. UpdateAudio is meant to be called repeatedly: it pumps the engine and pushes the
 * volumes and mutes from the main screen's soundOptions onto the XACT categories and MediaPlayer.
 */
using System.Collections.Generic;
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;


#region
/*
 * The purpose of this file is to load the sounds for the game and to
 * handle any updates regarding the sounds.
 * 
 * It is also to store audioCue refrences, for the sake of playing, pausing,
 * unpausing and stopping audio cues.
 */
#endregion

namespace PuzzleGame.GameManagment
{
    public class Sounds
    {

        // refrences to the audio engine, bank and cue
        AudioEngine mainAudioEngine;
        /// <summary>
        /// LoadContent creates these and Destruct disposes them; both banks are built from the
        /// engine, so Destruct releases them in the reverse of creation order.
        /// </summary>
        WaveBank mainWaveBank;
        SoundBank mainSoundBank;

        // audio categories
        public AudioCategory musicCategory;
        /// <summary>
        /// The engine returns these categories by name in LoadContent; UpdateAudio sets their
        /// volumes on every call, so a volume set anywhere else is overwritten on the next update.
        /// </summary>
        public AudioCategory sfxCategory;
        public AudioCategory voxCategory;

        // the struct to hold the audioCue info
        public struct audioItem
        {
            public Cue audioCue;                                        // the audio bank refrence
            public bool isPlaying;                                      // is the sound currnetly playing
            public bool isPaused;                                       // is the sound paused
        }

        /// <summary>
        /// Holds one entry per AddSound call, in call order. Lookups scan the whole list and keep
        /// the last entry whose cue name matches, so a name added twice (firewallSecured is)
        /// resolves to its second entry.
        /// </summary>
        public List<audioItem> gameAudioList = new List<audioItem>();   
        public bool playSmash = true;
        public bool playTrojanDeploySoundOnce = false;
        public bool playShieldDeploySoundOnce = false;
        public bool playShieldDestroyed = false;
        public bool playerGameWonOnce = false;

        public bool gameOverPlayOnce = false;

        public bool dontPlayTrojanHackSound = false;
        public bool dontPlayFirewallSecured = false;
        public bool dontPlayLoadingTrojan = false;
        public bool dontPlayTerminalHacked = false;
        public bool dontPlayTerminalDestroyed = false;
        public bool dontPlayMenuSelectSound = false;

        public bool playFireWallSecured = false;

        // tracks 
        //---------------------------------------
        Song track1;
        Song track2;
        Song track3;
        Song track4;
        Song track5;
        Song track6;

        Song introtrack1;
        Song introtrack2;

        // list of songs
        public List<Song> trackList = new List<Song>();
        /// <summary>
        /// Parallel to trackList: the name at index i belongs to the song at index i. The two lists
        /// must only change together, as AddSong and introSongsDispose do.
        /// </summary>
        public List<string> nameRefList = new List<string>();

        // initialze the sound engine
        public void LoadContent()
        {
            // The engine settings load first because the wave bank and sound bank constructors
            // both take the engine.
            mainAudioEngine = new AudioEngine("Content/Assets/SoundEngine/SourceControlSE.xgs");
            mainWaveBank = new WaveBank(mainAudioEngine, "Content/Assets/SoundEngine/Wave Bank.xwb");
            mainSoundBank = new SoundBank(mainAudioEngine, "Content/Assets/SoundEngine/Sound Bank.xsb");

            musicCategory = mainAudioEngine.GetCategory("Music");
            sfxCategory = mainAudioEngine.GetCategory("SFX");
            voxCategory = mainAudioEngine.GetCategory("VOX");



            // Songs load through the game's content manager, not XACT, so they play through
            // MediaPlayer and musicCategory does not affect them. PlaySong looks them up by the
            // name passed to AddSong, not by the asset path.
            track1 = PuzzleGame1.Instance().Content.Load<Song>("Assets/Sounds/GameTracks/sourceControlMenu");
            AddSong("menuTrack", track1);

            track2 = PuzzleGame1.Instance().Content.Load<Song>("Assets/Sounds/GameTracks/sourceControlLevel1");
            AddSong("Level1", track2);

            track3 = PuzzleGame1.Instance().Content.Load<Song>("Assets/Sounds/GameTracks/sourceControlLevel2");
            AddSong("Level2", track3);

            track4 = PuzzleGame1.Instance().Content.Load<Song>("Assets/Sounds/GameTracks/sourceControlLevel3");
            AddSong("Level3", track4);

            track5 = PuzzleGame1.Instance().Content.Load<Song>("Assets/Sounds/GameTracks/sourceControlLevel4");
            AddSong("Level4", track5);

            track6 = PuzzleGame1.Instance().Content.Load<Song>("Assets/Sounds/GameTracks/sourceControlBoss");
            AddSong("bossTrack", track6);

            // The two intro songs are also kept in their own fields, so introSongsDispose can
            // remove them from trackList by reference.
            introtrack1 = PuzzleGame1.Instance().Content.Load<Song>("Assets/Sounds/IntroScreen/ModemBefore");
            AddSong("introStart", introtrack1);

            introtrack2 = PuzzleGame1.Instance().Content.Load<Song>("Assets/Sounds/IntroScreen/8BitTrack");
            AddSong("introLoading", introtrack2);


            // Each call fetches a cue by this name from the sound bank; these names are the
            // strings that PlaySound and the other methods take.
            AddSound("smashSoundA");
            AddSound("smashSoundB");
            AddSound("spacer");
            AddSound("typing");
            AddSound("nodeDrop");

            AddSound("introSpin");

            AddSound("trojanTimer");
            AddSound("trojanAttack");
            AddSound("shieldReceived");

            AddSound("gameOver");

            AddSound("trojanHunter");

            AddSound("clickGo");
            AddSound("menuItemSelect");
            AddSound("menuRingClick");
            AddSound("playUponEnterRings");
            AddSound("returnToMenu");

            AddSound("foundSourceControl");
            AddSound("firewallSecured");
            AddSound("loadingSourceControl");
            AddSound("loadingTrojan");
            AddSound("serverLost");
            AddSound("systemSecured");
            // This is the second firewallSecured entry. Lookups keep the last match, so this is
            // the entry that PlaySound and the other methods act on.
            AddSound("firewallSecured");

            AddSound("terminalDestroyed");
            AddSound("terminalHacked");
            AddSound("firewallSafe");

        }


        // update the audio engine & manage the states of the audio elements
        public void UpdateAudio()
        {
            // update audio engine
            mainAudioEngine.Update();

            // A negative music volume is clamped: saveOptions receives 0 with every other option
            // passed through unchanged, and any playing song is stopped. The fade step below can
            // produce a negative value, for example 0.005 - 0.01 = -0.005.
            if (PuzzleGame1.Instance().mainScreen.soundOptions.MusicVolume < 0)
            {
                PuzzleGame1.Instance().mainScreen.soundOptions.saveOptions(0,
                PuzzleGame1.Instance().mainScreen.soundOptions.SfxVolume,
            PuzzleGame1.Instance().mainScreen.soundOptions.VoiceVolume,
            PuzzleGame1.Instance().mainScreen.soundOptions.MuteMusic, PuzzleGame1.Instance().mainScreen.soundOptions.MuteSfx,
            PuzzleGame1.Instance().mainScreen.soundOptions.MuteVoice);
                MediaPlayer.Stop();
            }

            // The SFX volume is applied on every screen, the intro included. The mute check
            // further down runs after this line, so it overrides the value with 0.
            sfxCategory.SetVolume(PuzzleGame1.Instance().mainScreen.soundOptions.SfxVolume);
            musicCategory.SetVolume(PuzzleGame1.Instance().mainScreen.soundOptions.MusicVolume);

            // Outside the intro, the options drive music, voice and the mutes. On the intro
            // screen, the else branch uses the intro screen's own volume and ignores the mute
            // settings.
            if (PuzzleGame1.Instance().mainScreen.currentScreen != GameScreenController.Screens.Intro)
            {
                MediaPlayer.Volume = PuzzleGame1.Instance().mainScreen.soundOptions.MusicVolume;

                voxCategory.SetVolume(PuzzleGame1.Instance().mainScreen.soundOptions.VoiceVolume);

                // Muting music pauses the XACT music category rather than zeroing it, and it also
                // mutes MediaPlayer, so both kinds of music go quiet. Unmuting resumes the
                // category.
                if (PuzzleGame1.Instance().mainScreen.soundOptions.MuteMusic == true)
                {
                    musicCategory.Pause();
                    MediaPlayer.IsMuted = true;
                }
                else
                {
                    musicCategory.Resume();
                    MediaPlayer.IsMuted = false;
                }


                // The SFX and voice mutes work by zeroing a volume that was already set from the
                // options above, so this order must be kept.
                if (PuzzleGame1.Instance().mainScreen.soundOptions.MuteSfx == true)
                    sfxCategory.SetVolume(0.0f);
              
                if (PuzzleGame1.Instance().mainScreen.soundOptions.MuteVoice == true)
                    voxCategory.SetVolume(0.0f);
                
                // Fade-out: while MusicVolumeFadeEnd is positive and music is audible, each call
                // passes MusicVolume minus 0.01 to saveOptions, so starting from 0.5 takes about
                // 50 calls. Any value saved here reaches the category and MediaPlayer only on a
                // later call, because both were already set above.
                if (PuzzleGame1.Instance().mainScreen.soundOptions.MusicVolumeFadeEnd > 0.0f &&
                    PuzzleGame1.Instance().mainScreen.soundOptions.MusicVolume > 0)
                {
                    float musicDecrease = PuzzleGame1.Instance().mainScreen.soundOptions.MusicVolume - 0.01f;
                    PuzzleGame1.Instance().mainScreen.soundOptions.saveOptions(musicDecrease,
                    PuzzleGame1.Instance().mainScreen.soundOptions.SfxVolume,
                    PuzzleGame1.Instance().mainScreen.soundOptions.VoiceVolume,
                    PuzzleGame1.Instance().mainScreen.soundOptions.MuteMusic, PuzzleGame1.Instance().mainScreen.soundOptions.MuteSfx,
                    PuzzleGame1.Instance().mainScreen.soundOptions.MuteVoice);
                }
            }
            else
            {
                // On the intro screen, MediaPlayer follows the intro screen's introVolume and is
                // forced unmuted, and voice is fixed at 0.50 whatever the options say.
                MediaPlayer.Volume = PuzzleGame1.Instance().mainScreen.IntroScreen.introVolume;
                MediaPlayer.IsMuted = false;
                voxCategory.SetVolume(0.50f);
            }

        }

        // add the sound cue
        public void AddSound(string sound)
        {
            // Every field is assigned before the struct is added, as C# requires for a local
            // struct; the new entry starts neither playing nor paused.
            audioItem temp;

            temp.audioCue = mainSoundBank.GetCue(sound);

            temp.isPaused = false;
            temp.isPlaying = false;

            gameAudioList.Add(temp);
        }


        public void PlaySound(string sound)
        {
            int index = 0;
            bool found = false;

            // The loop has no early exit, so the last matching entry wins. If nothing matches,
            // found stays false and the call does nothing.
            for (int i = 0; i < gameAudioList.Count; i++)
            {
                if (gameAudioList[i].audioCue.Name == sound)
                {
                    found = true;
                    index = i;
                }
            }


            if (found == true)
            {
                // audioItem is a struct, so the list entry has to be replaced with a modified
                // copy. Setting fields on gameAudioList[index] directly would not compile.
                audioItem temp;
                temp.isPaused = false;
                temp.isPlaying = true;

                // An XACT cue can only be played once, so a fresh cue is fetched from the sound
                // bank for each play, and the finished one is disposed. A sound that is still
                // playing is not restarted.
                if (gameAudioList[index].audioCue.IsPlaying == false)
                {
                    gameAudioList[index].audioCue.Dispose();
                    temp.audioCue = mainSoundBank.GetCue(gameAudioList[index].audioCue.Name);
                    gameAudioList[index] = temp;
                    gameAudioList[index].audioCue.Play();
                }

            }
        }

        public void PauseSound(string sound)
        {
            int index = 0;
            bool found = false;

            for (int i = 0; i < gameAudioList.Count; i++)
            {
                if (gameAudioList[i].audioCue.Name == sound)
                {
                    found = true;
                    index = i;
                }
            }

            if (found == true)
            {
                // isPlaying is this entry's own flag, set by PlaySound and UnpauseSound, not the
                // cue's state. It stays true after the cue finishes on its own until a stop or
                // pause clears it.
                if (gameAudioList[index].isPlaying == true)
                {
                    audioItem temp;
                    temp.isPaused = true;
                    temp.isPlaying = false;
                    // The existing cue is kept and only the flags change, so UnpauseSound can
                    // later resume this same cue.
                    temp.audioCue = gameAudioList[index].audioCue;
                    gameAudioList[index] = temp;
                    gameAudioList[index].audioCue.Pause();
                }

            }
        }

        public void UnpauseSound(string sound)
        {
            int index = 0;
            bool found = false;

            for (int i = 0; i < gameAudioList.Count; i++)
            {
                if (gameAudioList[i].audioCue.Name == sound)
                {
                    found = true;
                    index = i;
                }
            }

            if (found == true)
            {
                // Only entries paused through PauseSound or PauseAll have isPaused set, so every
                // other entry is left alone.
                if (gameAudioList[index].isPaused == true)
                {
                    audioItem temp;
                    temp.isPaused = false;
                    temp.isPlaying = true;
                    temp.audioCue = gameAudioList[index].audioCue;
                    gameAudioList[index] = temp;
                    gameAudioList[index].audioCue.Resume();
                }

            }
        }

        public void StopSound(string sound)
        {
            int index = 0;
            bool found = false;

            for (int i = 0; i < gameAudioList.Count; i++)
            {
                if (gameAudioList[i].audioCue.Name == sound)
                {
                    found = true;
                    index = i;
                }
            }

            if (found == true)
            {
                // A paused entry has isPlaying false, so StopSound leaves it paused; StopAll also
                // stops paused entries.
                if (gameAudioList[index].isPlaying == true)
                {
                    audioItem temp;
                    temp.isPaused = false;
                    temp.isPlaying = false;
                    temp.audioCue = gameAudioList[index].audioCue;
                    gameAudioList[index] = temp;
                    gameAudioList[index].audioCue.Stop(AudioStopOptions.Immediate);
                }

            }
        }

        public void StopAll()
        {

            for (int pos = 0; pos < gameAudioList.Count; pos++)
            {
                // Entries that are neither playing nor paused are skipped, so cues that were never
                // played are not touched.
                if (gameAudioList[pos].isPlaying == true || gameAudioList[pos].isPaused == true)
                {
                    audioItem temp;
                    temp.isPaused = false;
                    temp.isPlaying = false;
                    temp.audioCue = gameAudioList[pos].audioCue;

                    gameAudioList[pos] = temp;
                    gameAudioList[pos].audioCue.Stop(AudioStopOptions.Immediate);
                }
            }
        }

        public void PauseAll()
        {

            for (int pos = 0; pos < gameAudioList.Count; pos++)
            {
                // Moves each playing entry to paused. UnpauseAll acts on isPaused, so it reverses
                // exactly this set.
                if (gameAudioList[pos].isPlaying == true)
                {
                    audioItem temp;
                    temp.isPaused = true;
                    temp.isPlaying = false;
                    temp.audioCue = gameAudioList[pos].audioCue;

                    gameAudioList[pos] = temp;
                    gameAudioList[pos].audioCue.Pause();
                }
            }
        }

        public void UnpauseAll()
        {

            for (int pos = 0; pos < gameAudioList.Count; pos++)
            {
                if (gameAudioList[pos].isPaused == true)
                {
                    audioItem temp;
                    temp.isPaused = false;
                    temp.isPlaying = true;
                    temp.audioCue = gameAudioList[pos].audioCue;

                    gameAudioList[pos] = temp;
                    gameAudioList[pos].audioCue.Resume();
                }
            }
        }

        public void Destruct()
        {
            // Disposes in the reverse of creation order: sound bank, then wave bank, then engine.
            mainSoundBank.Dispose();
            mainWaveBank.Dispose();
            mainAudioEngine.Dispose();
        }

        // add songs
        private void AddSong(string _songName, Song _track)
        {
            // Both lists grow together, so a song's index in trackList equals its name's index in
            // nameRefList.
            nameRefList.Add(_songName);
            trackList.Add(_track);
        }

        // play songs
        public void PlaySong(string _trackName)
        {
            if (MediaPlayer.State == MediaState.Playing)
            {
                MediaPlayer.Stop();   
            }

            // FindIndex returns the first matching name, or -1 when the name is unknown.
            int index = nameRefList.FindIndex(s => s == _trackName);

            // An unknown name gives index -1, so Count + index is the last song. With all eight
            // songs loaded that is index 7, introLoading; after introSongsDispose it is index 5,
            // bossTrack. Every branch loops the song and takes its volume from soundOptions.
            if (index < 0)
            {
                MediaPlayer.Play(trackList.ElementAt(trackList.Count + index));
                MediaPlayer.Volume = PuzzleGame1.Instance().mainScreen.soundOptions.MusicVolume;
                MediaPlayer.IsRepeating = true;
            }
            else if (index == 0)
            {
                MediaPlayer.Play(trackList.ElementAt(index));
                MediaPlayer.Volume = PuzzleGame1.Instance().mainScreen.soundOptions.MusicVolume;
                MediaPlayer.IsRepeating = true;
            }
            else if (index > 0)
            {
                MediaPlayer.Play(trackList.ElementAt(index));
                MediaPlayer.Volume = PuzzleGame1.Instance().mainScreen.soundOptions.MusicVolume;
                MediaPlayer.IsRepeating = true;
            }
        }


        public void introSongsDispose()
        {
            // List.Remove drops only the first match and returns false when nothing is found, so a
            // second call leaves the lists unchanged. Names and songs are removed in pairs to keep
            // the two lists aligned.
            nameRefList.Remove("introStart");
            trackList.Remove(introtrack1);

            nameRefList.Remove("introLoading");
            trackList.Remove(introtrack2);

            // After this, PlaySong with either intro name falls into the unknown-name branch and
            // plays the last song in trackList.
            introtrack1 = null;
            introtrack2 = null;
        }
    }
}
