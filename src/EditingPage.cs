/*
 * Holds the image, voice clip and voice length of one page under edit, plus a dirty flag that each
 * Update method sets. A page built from existing bytes starts clean, so EditingBook.CompletePage
 * writes nothing for a page that was only viewed.
 */
using UnityEngine;

public class EditingPage 
{
    public EditingPage()
    {

    }

    public EditingPage(byte[] imageBytes, byte[] voiceBytes, float voiceTime)
    {
        this.imageBytes = imageBytes;
        this.voiceBytes = voiceBytes;
        this.voiceTime = voiceTime;
    }

    private byte[] imageBytes;
    public byte[] ImageBytes
    {
        get { return imageBytes; }
        private set { }
    }

    private byte[] voiceBytes;
    public byte[] VoiceBytes
    {
        get { return voiceBytes; }
        private set { }
    }

    private float voiceTime;
    public float VoiceTime
    {
        get { return voiceTime; }
        private set { }
    }

    /// <summary>
    /// Never cleared here; EditingBook drops the whole page object after saving.
    /// </summary>
    private bool dirty;
    public bool IsDirty
    {
        get { return dirty; }
        private set { }
    }


    public void UpdateImage(byte[] imageBytes)
    {
        dirty = true;
        this.imageBytes = imageBytes;
    }

    public void UpdateVoice(byte[] voiceBytes, float voiceTime)
    {
        dirty = true;
        this.voiceBytes = voiceBytes;
        this.voiceTime = voiceTime;
    }


    public void UpdateVoiceTime(float voiceTime)
    {
        dirty = true;
        this.voiceTime = voiceTime;
    }

}
