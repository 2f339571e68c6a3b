/*
 * ToAudioClip returns null for any input, and the constructor does nothing.
 */
using UnityEngine;

public class MP3Utility {

    public MP3Utility()
    {

    }

    public static AudioClip ToAudioClip(byte[] fileBytes, int offsetSamples = 0, string name = "wav")
    {
        return null;
    }
}
