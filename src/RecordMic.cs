using FairyGUI.Utils;
using System.IO;
using UnityEngine;

public static class RecordMic {

    /// <summary>
    /// At 22050 Hz, the default 30-second buffer holds 661500 samples per channel.
    /// </summary>
    static int frequency = Config.AudioRecordFrequency;
    static float startRecordTime = 0f;
    //录音剪辑
    static AudioClip recordedClip = null;

    /// <summary>
    /// 开始录音
    /// </summary>
    /// <param name="RecordlengthSec"></param>
    public static void StartRecord(int RecordlengthSec = 30)
    {
        string[] devices = Microphone.devices;
        if (devices.Length <= 0)
        {
            Debug.Log("没有找到录音组件");

            return;
        }                
        // This ends any recording still running on the default device so the new clip starts from
        // position zero.
        Microphone.End(null);
        //开始一段音频录制
        recordedClip = Microphone.Start(null, false, RecordlengthSec, frequency);
        startRecordTime = Time.realtimeSinceStartup;
        Debug.Log("开始录音，时长 " + RecordlengthSec + "秒");
    }


    //返回值为当前经过的时间，单位为秒。  
    public static float GetElapseTime()
    {
        return Time.realtimeSinceStartup - startRecordTime;
    }


    /// <summary>
    /// 停止录音
    /// </summary>
    /// <returns></returns>
    public static AudioClip StopRecord()
    {
        // If less than half a second has passed, this returns null and leaves the microphone
        // running.
        if (GetElapseTime() < 0.5f)
        {
            return null;
        }
        if (recordedClip == null)
        {
            return null;
        }
        //截取音频
        // A recording that ran its full length has stopped by itself, and the whole clip is kept.
        int pos = Microphone.IsRecording(null) ? Microphone.GetPosition(null) : recordedClip.samples;
        //这里声道数一定是1
        float[] tmpSamples = new float[recordedClip.samples * recordedClip.channels];
        //得到所有sample值，传入 tmpSamples 变量中
        recordedClip.GetData(tmpSamples, 0);

        // GetPosition counts samples per channel written so far. After 2 s at 22050 Hz pos is
        // 44100, and only those samples are copied.
        float[] samples = new float[pos * recordedClip.channels];
        for (int i = 0; i < samples.Length; i++)
        {
            samples[i] = tmpSamples[i];
        }

        // The clip is rebuilt at exactly pos samples, so playback has no silent tail from the
        // unused buffer.
        recordedClip = AudioClip.Create(recordedClip.name, pos, recordedClip.channels, recordedClip.frequency, false);
        recordedClip.SetData(samples, 0);
        //停止录音
        Microphone.End(null);
        AudioClip retClip = recordedClip;
        recordedClip = null;
        return retClip;
    }


    /// <summary>
    /// 回放录音
    /// </summary>
    /// <param name="clip"></param>
    public static void PlayRecord(AudioClip clip)
    {
        // Any active recording is stopped first. The trimmed clip it returns is discarded.
        StopRecord();
        //播放录制的声音。  
        //因为录制时没有把录音组件添加到物体上，这里使用工具方法播放  
        AudioSource.PlayClipAtPoint(clip, Camera.main.transform.position);
    }

    public static void SaveRecord(AudioClip clip, out string filePath, string dirname = "recordings")
    {
        if (clip != null)
        {
            WavUtility.FromAudioClip(clip, out filePath, true, dirname);
        }
        else
        {
            // A null clip gives an empty path and writes no file.
            filePath = string.Empty;
        }        
    }

    // The size of the sample window that determines what you are listening  
    // to. Set higher to smooth out the response.  
    private static int _sampleWindow = 128;

    /// <summary>
    /// 获取音量大小。_sampleWindow设置响应级别
    /// </summary>
    /// <returns></returns>
    public static float GetLevelMax()
    {
        float levelMax = 0;
        float[] waveData = new float[_sampleWindow];
        // The window ends one sample before the write position. At position 1000 it reads samples
        // 871 to 998.
        int micPosition = Microphone.GetPosition(null) - (_sampleWindow + 1);
        // null means the first microphone  
        if (micPosition < 0) return 0;
        recordedClip.GetData(waveData, micPosition);
        //拿到设置的128个sample（采样值），sample表示音频中一个幅度的值  
        // Getting a peak on the last 128 samples  
        for (int i = 0; i < _sampleWindow; i++)
        {
            //取sample平方的最大值  
            float wavePeak = waveData[i] * waveData[i];
            if (levelMax < wavePeak)
            {
                levelMax = wavePeak;
            }
        }
        // The result is the squared peak. A peak sample of 0.5 gives 0.25.
        return levelMax;
    }
}
