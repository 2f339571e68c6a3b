using System;
using System.Collections;
using System.IO;
using FairyGUI;
using Server;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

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

    /// <summary>Runs a Player command on the stepped clock.</summary>
    public static void Do(IEnumerator command)
    {
        while (command.MoveNext())
            Wait((float)command.Current);
    }

    public static void Do(string line)
    {
        Do(Player.Execute(line));
    }

    public static T Get<T>(string path) where T : GObject
    {
        return (T)Player.Find(path);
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
}
