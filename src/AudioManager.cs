/*
 * Unity component that owns two audio sources on its game object: one for voice clips and
 * recordings, and one for background music. The last awakened instance is exposed as a static
 * singleton. Recording goes through RecordMic, and StopRecord keeps the returned clip for the
 * playback, length and byte-export methods, so StopRecord must run before them. Voice files are
 * loaded from disk in a coroutine that hands the clip to a callback. Music clips are loaded from
 * Resources and played on a loop.
 */
using UnityEngine;
using System.Collections;
using System.IO;

public class AudioManager : MonoBehaviour {

    public static AudioManager _Instance;
    private AudioClip mRecordClip;
    private AudioSource mVoice;
    private AudioSource mMusic;
    public static AudioManager inst
    {
        get { return _Instance; }
        private set { }
    }
    void Awake()
    {
        // Each Awake overwrites the static instance, so the last component to awaken wins.
        _Instance = this;
        mVoice = this.gameObject.AddComponent<AudioSource>();
        mVoice.minDistance = 1f;
        mVoice.maxDistance = 50;
        mVoice.rolloffMode = AudioRolloffMode.Linear;
        mVoice.transform.position = this.transform.position;
        mMusic = this.gameObject.AddComponent<AudioSource>();
        mMusic.minDistance = 1f;
        mMusic.maxDistance = 50;
        mMusic.rolloffMode = AudioRolloffMode.Linear;
        mMusic.transform.position = this.transform.position;
    }
    // Use this for initialization
    void Start () {
	}

    public void ClearRecord()
    {
        StopAudio();
        StopRecord();
        if (mRecordClip != null)
        {
            mRecordClip = null;
        }
    }
    public void StartRecord(int RecordlengthSec = 30)
    {
        RecordMic.StartRecord(RecordlengthSec);
    }

    public void StopRecord()
    {
        mRecordClip = RecordMic.StopRecord();
    }

    public void PlayRecordAudio()
    {
        PlayAudio(mRecordClip);
    }
    /// <summary>
    /// Throws if mRecordClip is null, as it is before any StopRecord and after ClearRecord.
    /// </summary>
    public float GetAudioLength()
    {
        return mRecordClip.length;
    }

    public byte[] GetVoiceMP3Bytes()
    {
        return VoiceUtility.AudioClipToMP3(mRecordClip);
    }

    public byte[] GetAudioBytes()
    {
        return WavUtility.FromAudioClip(mRecordClip);
    }


    public void PauseAudio()
    {
        mVoice.Pause();
    }

    public void UnPauseAudio()
    {
        mVoice.UnPause();
    }

    public void StopAudio()
    {
        mVoice.Stop();
        if (mVoice.clip != null)
        {
            mVoice.clip = null;
        }
    }

    /// <summary>
    /// Returns without calling cb when the file is missing.
    /// </summary>
    public void LoadVoice(string path, LoadVoiceCallBack cb)
    {
        if (!File.Exists(path))
        {
            return;
        }
        StartCoroutine(LoadVoiceAudioClip(path, cb));
    }

    IEnumerator LoadVoiceAudioClip(string path, LoadVoiceCallBack cb)
    {
        // The file scheme prefix lets WWW read a local path. The clip is decoded as MPEG, and on
        // error the callback is skipped.
        WWW www = new WWW("file://" + path);
        yield return www;
        if (string.IsNullOrEmpty(www.error))
        {
            cb(www.GetAudioClip(false, false, AudioType.MPEG));
        }
        www.Dispose();
    }

    public void PlayAudio(AudioClip clip)
    {
        StopAudio();
        // Ends any microphone recording before playback; the returned clip is discarded, so
        // mRecordClip stays unchanged.
        RecordMic.StopRecord();
        mVoice.clip = clip;
        mVoice.Play();
    }

    public float getAudioPlayedTime()
    {
        return mVoice.time;
    }

    public void PlayLobbyBg()
    {
        PlayMusicClip("lobby");
    }

    public void PauseMusic()
    {
        mMusic.Pause();
    }
    public void UnPauseMusic()
    {
        mMusic.UnPause();
    }
    public void StopMusic()
    {
        mMusic.Stop();
        if (mMusic.clip != null)
        {
            mMusic.clip = null;
        }
    }
    public void PlayMusicClip(string name)
    {
        // Skips reloading when the current clip's lowercased name equals name, so "lobby" matches
        // a clip named Lobby; name itself is not lowercased.
        if (mMusic.clip != null && mMusic.clip.name.ToLower() == name)
        {
            return;
        }
        

        AudioClip clip = (AudioClip)Resources.Load(Config.MusicPath + name, typeof(AudioClip));
        playMusic(clip);
    }
    private void playMusic(AudioClip aClip, bool isLoop = true)
    {
        mMusic.loop = isLoop;
        mMusic.clip = aClip;
        mMusic.Play();
    }
}
