/*
 * Declares two facing directions valued -1 for left and 1 for right, matching the sign of the
 * horizontal axis.
 */
using System;
using System.IO;
using Microsoft.Xna.Framework.Media;

namespace PuzzleGame.GameManagment
{
    class Options
    {

        /// <summary>
        /// Field separator used by both readers; it must match the ":" that saveOptions puts
        /// between values.
        /// </summary>
        private char[] splitText = { ':'};

        public float SfxVolume {
            get
            {
                return sfxvolume;
            }
            set
            {
                sfxvolume = value;
            }
        }


        public float MusicVolumeFadeEnd
        {
            get
            {
                return musicVolumeFadeEnd;
            }
            set
            {
                musicVolumeFadeEnd = value;
            }
        }

        public float MusicVolume
        {
            get
            {
                return musicvolume;
            }
            set
            {
                musicvolume = value;
            }
        }
        public float VoiceVolume
        {
            get
            {
                return voiceVolume;
            }
            set
            {
                voiceVolume = value;
            }
        }
        public bool MuteMusic
        {
            get
            {
                return muteMusic;
            }
            set
            {
                muteMusic = value;
            }
        }

        public bool MuteSfx
        {
            get
            {
                return muteSfx;
            }
            set
            {
                muteSfx = value;
            }
        }
        public bool MuteVoice
        {
            get
            {
                return muteVoice;
            }
            set
            {
                muteVoice = value;
            }
        }
        private float sfxvolume;

        private float musicVolumeFadeEnd;
        private float musicvolume;
        private float voiceVolume;

        private bool muteMusic;
        private bool muteSfx;
        private bool muteVoice;

        /// <summary>
        /// Opened and disposed within each method call rather than held open between calls.
        /// </summary>
        public StreamReader optionsRead;
        public StreamWriter optionsWrite;
        private string optionsText;
        public void LoadContent()
        {
            // The relative path resolves against the process's working directory, and a missing
            // file throws.
            optionsRead = new StreamReader("Content/Assets/Options/Options.txt");
            optionsText = optionsRead.ReadLine();
            // Example line "0.5:0.8:1:False:True:False" gives data[0] = "0.5" through data[5] =
            // "False". A line with fewer than six fields throws when indexed, and float.Parse
            // reads the numbers using the current culture.
            string[] data = optionsText.Split(splitText);
            this.musicvolume = float.Parse(data[0]);
            this.sfxvolume = float.Parse(data[1]);
            this.voiceVolume = float.Parse(data[2]);

            // Only the exact text "True" counts as muted, which is what bool values write when
            // saveOptions concatenates them. Unlike readOpts, this path also applies the music
            // mute to MediaPlayer straight away.
            if (data[3].Equals("True"))
            {
                muteMusic = true;
                MediaPlayer.IsMuted = true;
                MediaPlayer.Stop();
            }
            else { muteMusic = false; }

            if (data[4].Equals("True"))
                muteSfx = true;
            else
                muteSfx = false;

            if (data[5].Equals("True"))
                muteVoice = true;
            else
                muteVoice = false;

            // Reset on every load because the file holds no value for it.
            MusicVolumeFadeEnd = 0;
            optionsRead.Dispose();

        }

        public void saveOptions(float MusicVol, float SfxVol, float VoiceVol, bool MusicMute, bool SfxMute, bool VoiceMute)
        {
            optionsWrite = new StreamWriter("Content/Assets/Options/Options.txt");

            // The order must match the indices the readers use. For example, 0.5, 1, 0.7, false,
            // true, false becomes "0.5:1:0.7:False:True:False". The StreamWriter constructor
            // replaces any previous contents, and no newline is written.
            string saveFileOpts = MusicVol + ":" + SfxVol + ":" + VoiceVol + ":" + MusicMute + ":" + SfxMute + ":" + VoiceMute;
            optionsWrite.Write(saveFileOpts);
            optionsWrite.Dispose();
            // Re-reads the file so the fields reflect the saved text, as parsed back.
            readOpts();
        }

        public void readOpts()
        {
            optionsRead = new StreamReader("Content/Assets/Options/Options.txt");
            // Reads the whole file rather than just the first line. Since saveOptions writes a
            // single line with no newline, this yields the same six fields.
            this.optionsText = optionsRead.ReadToEnd();
            string[] data = optionsText.Split(splitText);
            this.musicvolume = float.Parse(data[0]);
            this.sfxvolume = float.Parse(data[1]);
            this.voiceVolume = float.Parse(data[2]);

            // Only the flags are updated here; MediaPlayer is not touched, unlike in LoadContent.
            if (data[3].Equals("True"))
                muteMusic = true;
            else
                muteMusic = false;
            if (data[4].Equals("True"))
                muteSfx = true;
            else
                muteSfx = false;
            if (data[5].Equals("True"))
                muteVoice = true;
            else
                muteVoice = false;

            optionsRead.Dispose();
        }
    }
}
