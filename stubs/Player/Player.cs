// Stand-in for the engine's player, the host's part only: it loads the script assemblies beside
// it, makes the scene objects the code finds (BDFrame with the start component, ShareSDK and
// MobSDK; UIRoot 1920x1080), runs the frame loop and reads one command a line from standard input.
// The game's log goes to standard output.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;

public static class Player
{
    private const string Help = "commands: show | click PATH [N] | slider PATH VALUE | dropdown PATH INDEX | wait SECONDS | quit";
    private static Transform uiRoot;

    /// <summary>Options: --version X (the build's version), --culture NAME (e.g. zh-CN).</summary>
    public static void Main(string[] args)
    {
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            if (args[i] == "--version")
            {
                UnityEngine.Application.version = args[i + 1];
            }
            else if (args[i] == "--culture")
            {
                CultureInfo.CurrentCulture = CultureInfo.DefaultThreadCurrentCulture = new CultureInfo(args[i + 1]);
            }
        }
        foreach (var dll in Directory.GetFiles(AppContext.BaseDirectory, "*.dll"))
        {
            Assembly.LoadFrom(dll);
        }
        var root = new GameObject("UIRoot", typeof(RectTransform));
        ((RectTransform)root.transform).sizeDelta = new Vector2(1920, 1080);
        uiRoot = root.transform;
        var frame = new GameObject("BDFrame");
        frame.AddComponent(Type.GetType("cn.sharesdk.unity3d.ShareSDK, Sdk"));
        frame.AddComponent(Type.GetType("cn.sharesdk.unity3d.MobSDK, Sdk"));
        frame.AddComponent(Type.GetType("LorreVia.GameStarter.GameStarter, LorreVia"));

        var lines = new BlockingCollection<string>();
        new Thread(() =>
        {
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                lines.Add(line);
            }
            lines.CompleteAdding();
        }) { IsBackground = true }.Start();

        var clock = Stopwatch.StartNew();
        double last = 0, busyUntil = 0;
        while (!UnityEngine.Application.isQuitRequested)
        {
            Thread.Sleep(33);
            double now = clock.Elapsed.TotalSeconds;
            EngineLoop.Step((float)(now - last));
            last = now;
            if (now < busyUntil || !lines.TryTake(out var command))
            {
                if (lines.IsCompleted && now >= busyUntil)
                {
                    break;
                }
                continue;
            }
            Console.WriteLine("> " + command);
            var parts = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            try
            {
                busyUntil = now + Run(parts);
            }
            catch (Exception e)
            {
                // As in the engine, an exception in a handler is logged and the frames go on.
                UnityEngine.Debug.LogException(e);
            }
        }
        Console.WriteLine("player ended");
    }

    /// <summary>Runs one command; returns how many seconds to keep the frames running before the next.</summary>
    private static double Run(string[] parts)
    {
        var needs = new Dictionary<string, int> { { "show", 1 }, { "quit", 1 }, { "wait", 2 }, { "click", 2 }, { "slider", 3 }, { "dropdown", 3 } };
        if (parts.Length == 0 || !needs.ContainsKey(parts[0]) || parts.Length < needs[parts[0]])
        {
            Console.WriteLine(Help);
            return 0;
        }
        switch (parts[0])
        {
            case "show":
                Show(uiRoot, 0);
                return 0;
            case "wait":
                return double.Parse(parts[1], CultureInfo.InvariantCulture);
            case "quit":
                UnityEngine.Application.Quit();
                return 0;
            case "click":
                var button = Find<Button>(parts[1], parts.Length > 2 ? int.Parse(parts[2]) : 1);
                if (button != null && button.interactable)
                {
                    button.onClick.Invoke();
                }
                else if (button != null)
                {
                    Console.WriteLine("button is not interactable");
                }
                return 0.2;
            case "slider":
                var slider = Find<Slider>(parts[1], 1);
                if (slider != null)
                {
                    slider.value = float.Parse(parts[2], CultureInfo.InvariantCulture);
                }
                return 0.2;
            case "dropdown":
                var dropdown = Find<Dropdown>(parts[1], 1);
                if (dropdown != null)
                {
                    dropdown.value = int.Parse(parts[2]);
                }
                return 0.2;
            default:
                return 0;
        }
    }

    /// <summary>
    /// The Nth active control whose path under UIRoot ends with the given path ("(Clone)" left out
    /// of names).
    /// </summary>
    private static T Find<T>(string path, int n) where T : Component
    {
        var found = new List<T>();
        Collect(uiRoot, "", path, found);
        if (found.Count < n)
        {
            Console.WriteLine("no active " + typeof(T).Name + " at " + path + (n > 1 ? " #" + n : ""));
            return null;
        }
        return found[n - 1];
    }

    private static void Collect<T>(Transform t, string prefix, string path, List<T> found) where T : Component
    {
        foreach (Transform child in t)
        {
            if (!child.gameObject.activeSelf)
            {
                continue;
            }
            string childPath = prefix + "/" + child.name.Replace("(Clone)", "");
            var control = child.GetComponent<T>();
            if (control != null && childPath.EndsWith("/" + path.Replace("(Clone)", "")))
            {
                found.Add(control);
            }
            Collect(child, childPath, path, found);
        }
    }

    private static void Show(Transform t, int depth)
    {
        foreach (Transform child in t)
        {
            if (!child.gameObject.activeSelf || !(child is RectTransform))
            {
                continue;
            }
            var line = new string(' ', depth * 2) + child.name;
            if (child.GetComponent<Button>() is Button b)
            {
                line += b.interactable ? " [button]" : " [button, not interactable]";
            }
            if (child.GetComponent<Text>() is Text text && text.text != "")
            {
                line += " \"" + text.text + "\"";
            }
            if (child.GetComponent<Slider>() is Slider slider)
            {
                line += " [slider " + slider.value.ToString("0.###", CultureInfo.InvariantCulture) + "]";
            }
            if (child.GetComponent<Dropdown>() is Dropdown dropdown)
            {
                line += " [dropdown " + dropdown.value + ": " + string.Join(" | ", dropdown.options.Select(o => o.text)) + "]";
            }
            Console.WriteLine(line);
            Show(child, depth + 1);
        }
    }
}
