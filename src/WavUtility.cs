using System;
using System.IO;
using UnityEngine;

/// <summary>
/// 16-bit PCM WAV to and from AudioClip.
/// </summary>
public static class WavUtility
{
    public static byte[] FromAudioClip(AudioClip clip)
    {
        string filepath;
        return FromAudioClip(clip, out filepath, false, Config.AudioDirName);
    }

    /// <summary>
    /// With saveAsFile the WAV is also written to a new file in dirname under the data folder.
    /// </summary>
    public static byte[] FromAudioClip(AudioClip clip, out string filepath, bool saveAsFile, string dirname)
    {
        float[] samples = new float[clip.samples * clip.channels];
        clip.GetData(samples, 0);

        MemoryStream stream = new MemoryStream();
        BinaryWriter writer = new BinaryWriter(stream);
        writer.Write(new char[] { 'R', 'I', 'F', 'F' });
        writer.Write(36 + samples.Length * 2);
        writer.Write(new char[] { 'W', 'A', 'V', 'E', 'f', 'm', 't', ' ' });
        writer.Write(16);
        writer.Write((short)1);
        writer.Write((short)clip.channels);
        writer.Write(clip.frequency);
        writer.Write(clip.frequency * clip.channels * 2);
        writer.Write((short)(clip.channels * 2));
        writer.Write((short)16);
        writer.Write(new char[] { 'd', 'a', 't', 'a' });
        writer.Write(samples.Length * 2);
        foreach (float sample in samples)
        {
            writer.Write((short)(Math.Clamp(sample, -1f, 1f) * short.MaxValue));
        }
        writer.Flush();
        byte[] bytes = stream.ToArray();

        filepath = string.Empty;
        if (saveAsFile)
        {
            string dir = Path.Combine(Application.persistentDataPath, dirname);
            Directory.CreateDirectory(dir);
            filepath = Path.Combine(dir, DateTime.Now.ToString("yyyyMMddHHmmssfff") + ".wav");
            File.WriteAllBytes(filepath, bytes);
        }
        return bytes;
    }

    /// <summary>
    /// Raw PCM samples (no WAV header) of the given layout as a clip; only 16-bit samples are read.
    /// </summary>
    public static AudioClip ToAudioClip(byte[] fileBytes, int channels, int frequency, int bitDepth, string name)
    {
        int count = fileBytes.Length / (bitDepth / 8);
        float[] samples = new float[count];
        for (int i = 0; i < count; i++)
        {
            samples[i] = BitConverter.ToInt16(fileBytes, i * 2) / 32768f;
        }
        AudioClip clip = AudioClip.Create(name, count / channels, channels, frequency, false);
        clip.SetData(samples, 0);
        return clip;
    }
} // WavUtility
