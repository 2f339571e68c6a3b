// The start: a console program that does the Unity player's part. It sets the data, Resources and
// device folders and the server setting, creates the GameObject "GameUpdate" with GameUpdate, runs
// the engine's loop in real time and reads one command a line from standard input (see README).
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using FairyGUI;
using UnityEngine;

public static class Player
{
    public static int Main(string[] args)
    {
        string data = Path.Combine(Path.GetTempPath(), "picture-book-player");
        string server = "http://127.0.0.1:5080";
        string device = null;
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            if (args[i] == "--data") data = args[i + 1];
            else if (args[i] == "--server") server = args[i + 1];
            else if (args[i] == "--device") device = args[i + 1];
        }
        Configure(data, server, device);
        Start();

        BlockingCollection<string> lines = new BlockingCollection<string>();
        new Thread(() =>
        {
            string line;
            while ((line = Console.ReadLine()) != null)
                lines.Add(line);
            lines.CompleteAdding();
        }) { IsBackground = true }.Start();

        Stopwatch clock = Stopwatch.StartNew();
        double last = 0;
        IEnumerator command = null;
        float waitUntil = 0;
        while (!Engine.quitRequested)
        {
            double now = clock.Elapsed.TotalSeconds;
            Engine.Frame((float)Math.Min(now - last, 0.1));
            last = now;
            if (command == null && lines.TryTake(out string next))
            {
                if (next.Trim() == "quit")
                    break;
                command = Guarded(next);
            }
            else if (command == null && lines.IsCompleted)
                break;
            if (command != null && Engine.time >= waitUntil)
            {
                if (command.MoveNext())
                    waitUntil = Engine.time + (float)command.Current;
                else
                    command = null;
            }
            double frame = 1.0 / Math.Max(1, Application.targetFrameRate);
            int sleep = (int)((last + frame - clock.Elapsed.TotalSeconds) * 1000);
            if (sleep > 0)
                Thread.Sleep(sleep);
        }
        return 0;
    }

    /// <summary>Sets the folders, then points every server address of Config at server, keeping
    /// each address's path (Config reads the data folder when it is first used).</summary>
    public static void Configure(string data, string server, string device)
    {
        Directory.CreateDirectory(data);
        Engine.persistentDataPath = data;
        Engine.resourcesPath = Path.Combine(AppContext.BaseDirectory, "Resources");
        Engine.deviceFolder = device;
        string root = server.TrimEnd('/');
        Config.LoginAddr = root + new Uri(Config.LoginAddr).AbsolutePath;
        Config.StoreAddr = root + new Uri(Config.StoreAddr).AbsolutePath;
        Config.ThumbAddr = root + new Uri(Config.ThumbAddr).AbsolutePath;
        Config.ShareAddr = root + new Uri(Config.ShareAddr).AbsolutePath;
        Config.ShareStaticAddr = root + new Uri(Config.ShareStaticAddr).AbsolutePath;
    }

    /// <summary>What the Unity player does with the project's scene: one object with GameUpdate.</summary>
    public static void Start()
    {
        new GameObject("GameUpdate").AddComponent<GameUpdate>();
    }

    static IEnumerator Guarded(string line)
    {
        IEnumerator steps;
        try
        {
            steps = Execute(line);
        }
        catch (Exception e)
        {
            Console.WriteLine("! " + e.Message);
            yield break;
        }
        while (true)
        {
            try
            {
                if (!steps.MoveNext())
                    yield break;
            }
            catch (Exception e)
            {
                Console.WriteLine("! " + e.Message);
                yield break;
            }
            yield return steps.Current;
        }
    }

    /// <summary>One command: the steps it takes, each yielding the seconds to wait before the next.</summary>
    public static IEnumerator Execute(string line)
    {
        string[] words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        string verb = words.Length > 0 ? words[0] : "";
        switch (verb)
        {
            case "": return Steps();
            case "show": Console.Write(Show()); return Steps();
            case "tap": return Tap(words[1]);
            case "hold": return Hold(words[1], float.Parse(words[2], CultureInfo.InvariantCulture));
            case "drag": return Drag(words[1], words[2]);
            case "swipe": return Swipe(words[1], words[2]);
            case "wait": return Steps(float.Parse(words[1], CultureInfo.InvariantCulture));
            case "type": Find(words[1]).text = words.Length > 2 ? words[2] : ""; return Steps();
            case "back": Engine.PressBack(); return Steps(0.1f);
            case "send":
                if (words[2].Split(' ')[0] == "OnPurchaseSuccess")
                    throw new InvalidOperationException("refused: a purchase succeeds only through the billing stand-in, which answers unpaid");
                string[] rest = words[2].Split(' ', 2);
                Engine.UnitySendMessage(words[1], rest[0], rest.Length > 1 ? rest[1] : "");
                return Steps(0.1f);
            default: throw new ArgumentException("unknown command: " + verb);
        }
    }

    static IEnumerator Steps(params float[] waits)
    {
        foreach (float wait in waits)
            yield return wait;
    }

    public static IEnumerator Tap(string path)
    {
        GObject target = Find(path);
        Stage.inst.TouchBegin(target);
        yield return 0.05f;
        Stage.inst.TouchEnd(target);
        yield return 0.05f;
    }

    public static IEnumerator Hold(string path, float seconds)
    {
        GObject target = Find(path);
        Stage.inst.TouchBegin(target);
        yield return seconds;
        Stage.inst.TouchEnd(target);
        yield return 0.05f;
    }

    /// <summary>A long press on from (which starts a drag where the app allows one), a move, and the
    /// release over to.</summary>
    public static IEnumerator Drag(string from, string to)
    {
        Stage.inst.TouchBegin(Find(from));
        yield return Config.LONG_PRESS_TRIGGER_TIME + 0.2f;
        Stage.inst.TouchMove(40, 0);
        yield return 0.1f;
        Stage.inst.TouchEnd(Find(to));
        yield return 0.1f;
    }

    public static IEnumerator Swipe(string path, string direction)
    {
        GObject target = Find(path);
        Stage.inst.TouchBegin(target);
        yield return 0.05f;
        Stage.inst.TouchMove(direction == "left" ? -200 : 200, 0);
        yield return 0.05f;
        Stage.inst.TouchEnd(target);
        yield return 0.05f;
    }

    /// <summary>A shown object by its names from the top view down, '/'-separated; list items by index.</summary>
    public static GObject Find(string path)
    {
        GObject found = null;
        foreach (string name in path.Split('/'))
        {
            GComponent within = found == null ? GRoot.inst : found as GComponent;
            found = null;
            if (within is GList list && int.TryParse(name, out int index) && index >= 0 && index < list.numChildren)
                found = list.GetChildAt(index);
            else if (within != null)
                for (int i = within.numChildren - 1; i >= 0 && found == null; i--)
                    if (within.GetChildAt(i).name == name)
                        found = within.GetChildAt(i);
            if (found == null)
                throw new ArgumentException("no object " + name + " in " + path);
        }
        return found;
    }

    /// <summary>The screen as text: the visible objects that show or do something, with their type,
    /// text, controller pages, list items and what plays; then the sound.</summary>
    public static string Show()
    {
        StringBuilder sb = new StringBuilder();
        for (int i = 0; i < GRoot.inst.numChildren; i++)
            Describe(GRoot.inst.GetChildAt(i), GRoot.inst.GetChildAt(i).name, 0, sb);
        foreach (AudioSource source in Engine.FindComponents<AudioSource>())
            if (source.isPlaying)
                sb.AppendFormat(CultureInfo.InvariantCulture, "sound: {0} playing at {1:0.0}s of {2:0.0}s\n", source.clip.name, source.time, source.clip.length);
        return sb.ToString();
    }

    static bool Describe(GObject obj, string label, int depth, StringBuilder sb)
    {
        if (!obj.visible)
            return false;
        StringBuilder line = new StringBuilder(new string(' ', depth * 2) + label + " [" + obj.GetType().Name + "]");
        bool shows = obj is GButton || obj is GList || obj is GLoader || obj is GProgressBar || obj is GGroup || obj is GTextInput
            || obj is GTextField && !string.IsNullOrEmpty(obj.text) || obj is GImage image && image.texture != null
            || obj is GGraph && !obj.onClick.isEmpty;
        if (!string.IsNullOrEmpty(obj.text))
            line.Append(" \"" + obj.text + "\"");
        if (obj is GButton button && button.selected)
            line.Append(" selected");
        if (!obj.enabled)
            line.Append(" disabled");
        if (obj is GProgressBar bar)
            line.AppendFormat(CultureInfo.InvariantCulture, " {0:0.#}/{1:0.#}", bar.value, bar.max);
        NTexture texture = obj is GLoader loader ? loader.texture : obj is GImage img ? img.texture : null;
        if (obj is GLoader l && !string.IsNullOrEmpty(l.url))
            line.Append(" url " + l.url);
        if (texture != null)
            line.Append(" picture " + texture.width + "x" + texture.height);
        if (obj is GList list)
            line.Append(" " + list.numItems + " items, selected " + list.selectedIndex);
        StringBuilder inner = new StringBuilder();
        if (obj is GComponent com)
        {
            foreach (Controller c in com.Controllers)
                line.Append(" " + c.name + "=" + c.selectedPage);
            foreach (Transition t in com.Transitions)
                if (t.playing)
                    line.Append(" playing " + t.name);
            shows |= com.Controllers.Count > 0 || com.Transitions.Exists(t => t.playing);
            // A group shows with its component but is no reason to show it.
            for (int i = 0; i < com.numChildren; i++)
            {
                GObject child = com.GetChildAt(i);
                shows |= Describe(child, obj is GList ? i.ToString() : child.name, depth + 1, inner) && !(child is GGroup);
            }
        }
        if (shows)
            sb.Append(line).Append('\n').Append(inner);
        return shows;
    }
}
