/*
 * Converts between MP3 bytes and Unity AudioClips. ToAudioClip decodes the whole MP3 in memory
 * with MP3Sharp into PCM, builds the clip through WavUtility and hands it to the callback.
 * ToAudioClip_old writes the bytes to a file and lets AudioManager load it. AudioClipToMP3 goes
 * the other way: WavUtility turns the clip into WAV bytes, which NAudio reads and LAME encodes at
 * Config.AudioMP3BitRate.
 */
using System.Collections.Generic;
using System.IO;
using NAudio.Wave;
using NAudio.Lame;
using System;
using UnityEngine;

public class VoiceUtility
{
    public VoiceUtility()
    {

    }

    public static void ToAudioClip(byte[] fileBytes, LoadVoiceCallBack cb, int offsetSamples = 0, string name = "voice")
    {
        MemoryStream pcm = new MemoryStream();

        MemoryStream ms = new MemoryStream(fileBytes);
        MP3Sharp.MP3Stream mp3 = new MP3Sharp.MP3Stream(ms);
        byte[] buffer = new byte[4096];
        int nCount = 1;
        int nSum = 0;
        // nCount starts at 1 so the loop runs once at least; a Read returning 0 at end of stream
        // ends it.
        while (nCount > 0)
        {
            nCount = mp3.Read(buffer, 0, buffer.Length);
            nSum = nSum + nCount;
            pcm.Write(buffer, 0, nCount);
        }
        // The decoder gives interleaved 16-bit stereo (a mono MP3 in both channels), at the MP3 stream's
        // own sample rate.
        var audioClip = WavUtility.ToAudioClip(pcm.ToArray(), 2, mp3.Frequency, 16, "MP3");

        // The callback runs synchronously, before the streams are closed.
        cb(audioClip);

        mp3.Close();
        mp3.Dispose();
        pcm.Close();
        pcm.Dispose();
        ms.Close();
        ms.Dispose();
        buffer = null;

        return;
    }

    public static void ToAudioClip_old(byte[] fileBytes, LoadVoiceCallBack cb, int offsetSamples = 0, string name = "voice")
    {
        // Null or empty input reports null to the callback without writing a file.
        if (fileBytes == null || fileBytes.Length == 0)
        {
            cb(null);
            return;
        }

        // Each call writes the same temp.mp3 path and overwrites the file from the previous call.
        string path = Config.BookWritablePath + "temp.mp3";
        File.WriteAllBytes(path, fileBytes);

        AudioManager.inst.LoadVoice(path, cb);
    }

    public static byte[] AudioClipToMP3(AudioClip clip)
    {
        var clipWav = WavUtility.FromAudioClip(clip);
        MemoryStream ms = new MemoryStream(clipWav);
        byte[] mp3Bytes = null;
        MemoryStream waveStream = new MemoryStream();

        using (var reader = new WaveFileReader(ms))
        {
            // The writer is disposed before waveStream is read, which lets the encoder finish its
            // last frames first.
            using (var writer = new LameMP3FileWriter(waveStream, reader.WaveFormat, Config.AudioMP3BitRate))
            {
                reader.CopyTo(writer);
            }                    
        }
        mp3Bytes = waveStream.ToArray();
        return mp3Bytes;
    }
}
