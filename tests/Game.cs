using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using cn.sharesdk.unity3d;
using DistortionMission;
using LorreVia.GameStarter;
using LorreVia.ScreenView;
using LorreVia.UFlux;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The game started once in this process as the player starts it (UIRoot, BDFrame with the start
/// component), against the server stand-in; tests drive the frame loop themselves.
/// </summary>
public static class Game
{
    private static GameServer server;
    public static Transform UIRoot;
    public static readonly List<string> Log = new List<string>();

    static Game()
    {
        // the test waits on a pool thread, and the server stand-in reads and writes synchronously on
        // others; with two cores' worth of pool threads the replies then wait for new threads
        ThreadPool.SetMinThreads(16, 16);
        // a device whose region writes decimals with a comma
        CultureInfo.CurrentCulture = CultureInfo.DefaultThreadCurrentCulture = new CultureInfo("de-DE");
        UnityEngine.Debug.lineLogged += line => { lock (Log) { Log.Add(line); } };
        FreshServer();
        var root = new GameObject("UIRoot", typeof(RectTransform));
        ((RectTransform)root.transform).sizeDelta = new Vector2(1920, 1080);
        UIRoot = root.transform;
        new GameObject("BDFrame", typeof(ShareSDK), typeof(MobSDK), typeof(GameStarter));
        EngineLoop.Step(0.02f);
    }

    /// <summary>Starts the game once (the static constructor above) if no other call did.</summary>
    public static void Start()
    {
    }

    /// <summary>A new server stand-in with no accounts.</summary>
    public static void FreshServer()
    {
        server?.Stop();
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        server = new GameServer(port);
        server.Start();
        PathTools.SvrPath = "http://127.0.0.1:" + port + "/";
    }

    /// <summary>Frames over simulated seconds.</summary>
    public static void Step(float seconds)
    {
        for (int i = 0; i < Math.Round(seconds / 0.05f); i++)
        {
            EngineLoop.Step(0.05f);
        }
        EngineLoop.Step(0.001f);
    }

    /// <summary>Short frames, in real time too, until the condition holds (replies come in).</summary>
    public static void WaitFor(Func<bool> condition, double seconds = 10)
    {
        var clock = Stopwatch.StartNew();
        while (!condition())
        {
            Assert.True(clock.Elapsed.TotalSeconds < seconds, "timed out; log ends: " + string.Join("\n", Log.FindAll(l => !l.StartsWith("bp")).GetRange(Math.Max(0, Log.FindAll(l => !l.StartsWith("bp")).Count - 25), Math.Min(25, Log.FindAll(l => !l.StartsWith("bp")).Count))));
            Thread.Sleep(5);
            EngineLoop.Step(0.001f);
        }
    }

    /// <summary>Frames for a while so that requests under way are answered.</summary>
    public static void Settle(double seconds = 0.4)
    {
        var clock = Stopwatch.StartNew();
        WaitFor(() => clock.Elapsed.TotalSeconds > seconds);
    }

    /// <summary>The Nth active component under UIRoot whose path ends with the given path.</summary>
    public static T Find<T>(string path, int n = 1) where T : Component
    {
        var found = new List<T>();
        Collect(UIRoot, "", path, found);
        return found.Count >= n ? found[n - 1] : null;
    }

    public static int Count<T>(string path) where T : Component
    {
        var found = new List<T>();
        Collect(UIRoot, "", path, found);
        return found.Count;
    }

    private static void Collect<T>(Transform t, string prefix, string path, List<T> found) where T : Component
    {
        foreach (Transform child in t)
        {
            string childPath = prefix + "/" + child.name.Replace("(Clone)", "");
            if (!child.gameObject.activeSelf)
            {
                continue;
            }
            if (child.GetComponent<T>() is T c && childPath.EndsWith("/" + path))
            {
                found.Add(c);
            }
            Collect(child, childPath, path, found);
        }
    }

    public static bool Shown(string path) => Find<RectTransform>(path) != null;

    public static string Text(string path, int n = 1) => Find<Text>(path, n).text;

    public static void Click(string path, int n = 1)
    {
        var button = Find<Button>(path, n);
        Assert.True(button != null, "no active button " + path);
        button.onClick.Invoke();
    }

    public static string Basic(string id) => JsonRelatedManager.Inst.getAStringByBasicConfig(id);

    public static IValueData Value(ValueDataEnum kind) => ValueManager.Inst.getValueDataField(kind);

    public static void CloseDialogs()
    {
        foreach (var window in new[] { WindowEnum.GeneralDialogWindow, WindowEnum.GuideWindow, WindowEnum.RealNameAuthWindow })
        {
            if (UIManager.Inst.GetWindow(window) is AWindow w && w.IsOpen)
            {
                w.Close();
            }
        }
    }

    public static void ToLogin()
    {
        Start();
        // requests of the last session end before a new login makes them stale
        Settle();
        CloseDialogs();
        ScreenViewManager.Inst.MainLayer.BeginNavTo(ScreenViewEnum.Login);
    }

    /// <summary>A value of each kind that only the login's fetch of that kind sets.</summary>
    private static readonly (ValueDataEnum kind, string name)[] fetchedByLogin = { (ValueDataEnum.GameInfo, "rainbow"), (ValueDataEnum.GameSetting, "effectVolume"), (ValueDataEnum.AdvInfo, "lastCheckTime") };

    private static void ClickToLogIn(string button)
    {
        foreach (var (kind, name) in fetchedByLogin)
        {
            Value(kind).setValue(name, (string)null);
        }
        Click(button);
    }

    /// <summary>Logs in with a login button; an unknown account is registered first.</summary>
    public static void LoginToHall(string button = "startButton")
    {
        ToLogin();
        Value(ValueDataEnum.AdvInfo).setValue("recoverySpeed", (string)null);
        ClickToLogIn(button);
        WaitFor(() => Shown("HallMainWindow") || Shown("GeneralDialogWindow/content"));
        if (!Shown("HallMainWindow"))
        {
            // the registration goes on until its last insert
            WaitFor(() => Value(ValueDataEnum.AdvInfo).getValue("recoverySpeed").singleResult != null);
            Settle();
            Click("GeneralDialogWindow/confirmButton");
            ClickToLogIn(button);
            WaitFor(() => Shown("HallMainWindow"));
        }
        // a fetch answered late would overwrite what a test sets next
        WaitFor(() => Array.TrueForAll(fetchedByLogin, f => Value(f.kind).getValue(f.name).singleResult != null));
        Settle();
        CloseDialogs();
        // a multiLogin delay left by an earlier test's session is replaced by this one, which does nothing
        DistortionMission.UnityUtils.UIInvokeUtil(() => { }, 0f);
    }
}
