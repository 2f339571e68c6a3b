using System;
using System.Collections;
using System.IO;
using FairyGUI;
using Server;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A test of the app: no exception may have reached the engine's log by its end.
/// </summary>
public abstract class AppTest : IDisposable
{
    public void Dispose()
    {
        Assert.Empty(Engine.errors);
    }
}

/// <summary>
/// The app as the Player joins it, on a stepped clock: each Start is a first start on a fresh data
/// folder (unless kept), with the servers' stand-in on a free port and a device folder per test.
/// </summary>
public static class App
{
    public static readonly string Data = Path.Combine(Path.GetTempPath(), "picture-book-tests", "data");
    public static readonly string Device = Path.Combine(Path.GetTempPath(), "picture-book-tests", "device");
    public static readonly StandInServer Server = StartServer();

    static StandInServer StartServer()
    {
        string dir = Path.Combine(Path.GetTempPath(), "picture-book-tests", "server");
        if (Directory.Exists(dir))
            Directory.Delete(dir, true);
        Copy(Path.Combine(AppContext.BaseDirectory, "data"), dir);
        StandInServer server = new StandInServer(0, dir) { Log = TextWriter.Null };
        server.Start();
        return server;
    }

    static void Copy(string from, string to)
    {
        Directory.CreateDirectory(to);
        foreach (string file in Directory.GetFiles(from))
            File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
        foreach (string dir in Directory.GetDirectories(from))
            Copy(dir, Path.Combine(to, Path.GetFileName(dir)));
    }

    /// <summary>Starts the app: on a new data folder, or on the one the last start left (a restart).</summary>
    public static void Start(bool keepData = false)
    {
        Engine.Reset();
        foreach (string dir in keepData ? new[] { Device } : new[] { Data, Device })
        {
            if (Directory.Exists(dir))
                Directory.Delete(dir, true);
        }
        Directory.CreateDirectory(Device);
        Player.Configure(Data, Server.Url, Device);
        Player.Start();
        Wait(0.5f);
    }

    public static void Wait(float seconds)
    {
        Engine.Step(seconds);
    }

    /// <summary>Lets the app run for seconds of real time, for code that reads the system clock.</summary>
    public static void RealTime(float seconds)
    {
        DateTime start = DateTime.Now, last = start;
        while ((DateTime.Now - start).TotalSeconds < seconds)
        {
            System.Threading.Thread.Sleep(15);
            Engine.Frame((float)(DateTime.Now - last).TotalSeconds);
            last = DateTime.Now;
        }
    }

    /// <summary>Lets the app run until the condition holds: for replies that take real time.</summary>
    public static void Until(Func<bool> condition)
    {
        DateTime end = DateTime.Now.AddSeconds(10);
        while (!condition() && DateTime.Now < end)
        {
            Engine.Frame(1f / 60f);
            System.Threading.Thread.Sleep(1);
        }
        Assert.True(condition(), "the app did not get there in time");
    }

    /// <summary>Runs the commands with one of Config's addresses on a path the server lacks (it answers 404), until the condition holds.</summary>
    public static void WithAddressMissing(string address, Func<bool> condition, params string[] commands)
    {
        System.Reflection.FieldInfo field = typeof(Config).GetField(address);
        string saved = (string)field.GetValue(null);
        field.SetValue(null, saved + "missing/");
        try
        {
            Do(commands);
            Until(condition);
        }
        finally
        {
            field.SetValue(null, saved);
        }
    }

    /// <summary>Runs Player commands on the stepped clock.</summary>
    public static void Do(params string[] lines)
    {
        foreach (string line in lines)
        {
            IEnumerator command = Player.Execute(line);
            while (command.MoveNext())
                Wait((float)command.Current);
        }
    }

    public static T Get<T>(string path) where T : GObject
    {
        return (T)Player.Find(path);
    }

    public static string Text(string path)
    {
        return Player.Find(path).text;
    }

    public static string Page(string path, string controller)
    {
        return Get<GComponent>(path).GetController(controller).selectedPage;
    }

    public static bool Shows(string path)
    {
        try
        {
            return Player.Find(path).visible;
        }
        catch (ArgumentException)
        {
            return false;
        }
    }

    /// <summary>The name of the view on top.</summary>
    public static string Top
    {
        get { return GRoot.inst.GetChildAt(GRoot.inst.numChildren - 1).name; }
    }

    /// <summary>The message of the confirm dialog on top, which the tap on its button closes.</summary>
    public static string Confirm()
    {
        Assert.Equal("ModelConfirmView", Top);
        string text = Text("ModelConfirmView/Txt");
        Do("tap ModelConfirmView/BtnYes");
        return text;
    }

    /// <summary>A picture file of w x h for the camera or gallery folder.</summary>
    public static void Picture(string file, int w, int h)
    {
        Texture2D picture = new Texture2D(w, h);
        for (int y = 0; y < h; y++)
            for (int x = 0; x < w; x++)
                picture.SetPixel(x, y, new Color((float)x / w, (float)y / h, 0.5f));
        Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(Device, file)));
        File.WriteAllBytes(Path.Combine(Device, file), picture.EncodeToJPG(80));
    }

    /// <summary>What the microphone hears: a tone of seconds.</summary>
    public static void Microphone(float seconds)
    {
        AudioClip tone = AudioClip.Create("tone", (int)(22050 * seconds), 1, 22050, false);
        float[] samples = new float[tone.samples];
        for (int i = 0; i < samples.Length; i++)
            samples[i] = 0.3f * (float)Math.Sin(i * 0.1);
        tone.SetData(samples, 0);
        File.WriteAllBytes(Path.Combine(Device, "microphone.wav"), WavUtility.FromAudioClip(tone));
    }

    public static void ParentMode()
    {
        Do("tap NewBookShelfView/BtnStart", "wait 2", "hold NewBookShelfView/BtnScott 3.2");
    }

    /// <summary>A parent makes a book of one picture with the camera; it stands first on the shelf.</summary>
    public static void MakeBook()
    {
        Do("tap NewBookShelfView/BtnAddNewBook", "tap CreateBookView/ListBookPages/0", "tap TakeaPhotoView/BtnTake",
            "wait 0.2", "tap EditPhotoView/Btnok", "wait 0.5", "tap CreateBookView/BtnOK");
    }
}
