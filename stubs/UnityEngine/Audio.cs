// Stand-in for the Unity engine: audio clips, the speaker (no sound) and the microphone (a WAV file).
using System;
using System.IO;
using NLayer;

namespace UnityEngine
{
    public enum AudioRolloffMode { Linear }

    public enum AudioType { MPEG }

    public sealed class AudioClip : Object
    {
        float[] data;

        public int samples { get; private set; }
        public int channels { get; private set; }
        public int frequency { get; private set; }
        public float length { get { return frequency == 0 ? 0f : (float)samples / frequency; } }

        /// <summary>
        /// The stream argument is ignored: the clip always holds all its samples in memory, whereas
        /// Unity fills a streamed clip through reader callbacks.
        /// </summary>
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip
            {
                name = name,
                samples = lengthSamples,
                channels = channels,
                frequency = frequency,
                data = new float[lengthSamples * channels]
            };
        }

        public bool GetData(float[] data, int offsetSamples)
        {
            int start = offsetSamples * channels;
            Array.Copy(this.data, start, data, 0, Math.Min(data.Length, this.data.Length - start));
            return true;
        }

        public bool SetData(float[] data, int offsetSamples)
        {
            int start = offsetSamples * channels;
            Array.Copy(data, 0, this.data, start, Math.Min(data.Length, this.data.Length - start));
            return true;
        }

        /// <summary>A 16-bit PCM WAV file as a clip.</summary>
        internal static AudioClip FromWav(byte[] wav)
        {
            int channels = BitConverter.ToInt16(wav, 22);
            int frequency = BitConverter.ToInt32(wav, 24);
            int pos = 12;
            while (pos + 8 <= wav.Length && System.Text.Encoding.ASCII.GetString(wav, pos, 4) != "data")
                pos += 8 + BitConverter.ToInt32(wav, pos + 4);
            int size = Math.Min(BitConverter.ToInt32(wav, pos + 4), wav.Length - pos - 8);
            float[] values = new float[size / 2];
            for (int i = 0; i < values.Length; i++)
                values[i] = BitConverter.ToInt16(wav, pos + 8 + i * 2) / 32768f;
            AudioClip clip = Create("wav", values.Length / channels, channels, frequency, false);
            clip.SetData(values, 0);
            return clip;
        }
    }

    /// <summary>The speaker stand-in: no sound, but playing, pausing and the play time behave.</summary>
    public sealed class AudioSource : Behaviour
    {
        float startedAt;
        float pausedAt;
        bool playing;
        bool paused;

        public float minDistance { get; set; }
        public float maxDistance { get; set; }
        public AudioRolloffMode rolloffMode { get; set; }
        public bool loop { get; set; }

        AudioClip mClip;
        public AudioClip clip
        {
            get { return mClip; }
            set { Stop(); mClip = value; }
        }

        float Elapsed { get { return paused ? pausedAt : Engine.time - startedAt; } }

        public bool isPlaying { get { return playing && !paused && (loop || Elapsed < mClip.length); } }

        public float time
        {
            get
            {
                if (!playing || mClip == null || mClip.length <= 0f)
                    return 0f;
                return loop ? Elapsed % mClip.length : Math.Min(Elapsed, mClip.length);
            }
        }

        public void Play()
        {
            if (mClip == null)
                return;
            playing = true;
            paused = false;
            startedAt = Engine.time;
        }

        public void Pause()
        {
            if (playing && !paused)
            {
                pausedAt = Elapsed;
                paused = true;
            }
        }

        public void UnPause()
        {
            if (playing && paused)
            {
                startedAt = Engine.time - pausedAt;
                paused = false;
            }
        }

        public void Stop()
        {
            playing = false;
            paused = false;
        }

        /// <summary>
        /// Plays nothing and creates no object, unlike Unity, which spawns a temporary audio source
        /// at the position, plays the clip there and then removes it.
        /// </summary>
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
        }
    }

    /// <summary>The microphone stand-in: one device whose recording fills with the clock from the
    /// device folder's microphone.wav (silence when there is none).</summary>
    public static class Microphone
    {
        static AudioClip recording;
        static float startedAt;
        static bool loop;

        /// <summary>
        /// A single fixed name whatever the host has, unlike Unity, which lists the machine's
        /// actual recording devices.
        /// </summary>
        public static string[] devices { get { return new[] { "Microphone" }; } }

        public static AudioClip Start(string deviceName, bool loop, int lengthSec, int frequency)
        {
            recording = AudioClip.Create("Microphone", lengthSec * frequency, 1, frequency, false);
            Microphone.loop = loop;
            startedAt = Engine.time;
            string wav = Engine.deviceFolder == null ? null : Path.Combine(Engine.deviceFolder, "microphone.wav");
            if (wav != null && File.Exists(wav))
            {
                AudioClip source = AudioClip.FromWav(File.ReadAllBytes(wav));
                float[] input = new float[source.samples * source.channels];
                source.GetData(input, 0);
                float[] output = new float[recording.samples];
                for (int i = 0; i < output.Length; i++)
                {
                    long at = (long)i * source.frequency / frequency;
                    output[i] = at < source.samples ? input[at * source.channels] : 0f;
                }
                recording.SetData(output, 0);
            }
            return recording;
        }

        public static int GetPosition(string deviceName)
        {
            if (recording == null)
                return 0;
            long pos = (long)((Engine.time - startedAt) * recording.frequency);
            return (int)(loop ? pos % recording.samples : Math.Min(pos, recording.samples));
        }

        public static bool IsRecording(string deviceName)
        {
            return recording != null && (loop || GetPosition(deviceName) < recording.samples);
        }

        public static void End(string deviceName)
        {
            recording = null;
        }
    }

    /// <summary>Loads files given as file:// addresses.</summary>
    public class WWW : YieldInstruction
    {
        readonly byte[] bytes;

        /// <summary>
        /// Reads synchronously in the constructor and only takes the address's local path from
        /// disk, whereas Unity's WWW downloads any address in the background.
        /// </summary>
        public WWW(string url)
        {
            try
            {
                bytes = File.ReadAllBytes(new Uri(url).LocalPath);
            }
            catch (Exception e)
            {
                error = e.Message;
            }
        }

        public string error { get; private set; }

        /// <summary>
        /// Always decodes the bytes as MP3 and ignores all three arguments, whereas Unity decodes
        /// according to audioType.
        /// </summary>
        public AudioClip GetAudioClip(bool threeD, bool stream, AudioType audioType)
        {
            using (MpegFile mp3 = new MpegFile(new MemoryStream(bytes)))
            {
                System.Collections.Generic.List<float> samples = new System.Collections.Generic.List<float>();
                float[] buffer = new float[4096];
                int count;
                while ((count = mp3.ReadSamples(buffer, 0, buffer.Length)) > 0)
                    samples.AddRange(new ArraySegment<float>(buffer, 0, count));
                AudioClip clip = AudioClip.Create("MP3", samples.Count / mp3.Channels, mp3.Channels, mp3.SampleRate, false);
                clip.SetData(samples.ToArray(), 0);
                return clip;
            }
        }

        public void Dispose()
        {
        }
    }
}
