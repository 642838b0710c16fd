// Test helper: each test starts the game afresh (new PlayerPrefs, the game's statics as at launch,
// the menu) and plays it through the example's scene builders and the engine's host API. The
// leaderboard server stand-in runs on a free local port and http_proxy points every request at it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Play
{
    static readonly Dictionary<FieldInfo, object> launch;

    static Play()
    {
        string server = "http://127.0.0.1:" + FreePort();
        LeaderboardServer.Create(new[] { "--urls", server }).StartAsync().Wait();
        Environment.SetEnvironmentVariable("http_proxy", server);
        Scenes.Register();
        launch = typeof(GestureSwip).Assembly.GetTypes().Where(t => !t.IsGenericTypeDefinition).SelectMany(t =>
        {
            RuntimeHelpers.RunClassConstructor(t.TypeHandle);
            return t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
        }).Where(f => !f.IsLiteral && !f.IsInitOnly).ToDictionary(f => f, f => f.GetValue(null));
    }

    static int FreePort()
    {
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        return port;
    }

    /// <summary>A fresh start with these saved keys, on the menu's first frame.</summary>
    public static void Start(params (string key, int value)[] prefs)
    {
        Host.Reset();
        foreach (KeyValuePair<FieldInfo, object> field in launch) field.Key.SetValue(null, field.Value);
        PlayerPrefs.Open(null);
        foreach ((string key, int value) in prefs) PlayerPrefs.SetInt(key, value);
        UnityEngine.Random.seed = 1;
        Host.Output.Clear();
        Host.LoadScene("MenuController");
        Host.Frame();
    }

    public static void Frames(int count)
    {
        for (int i = 0; i < count; i++) Host.Frame();
    }

    /// <summary>Runs frames until done says so, giving the network a moment each frame.</summary>
    public static void Until(Func<bool> done, int frames = 1500)
    {
        bool reached = done();
        for (int i = 0; i < frames && !reached; i++)
        {
            Host.Frame();
            Thread.Sleep(1);
            reached = done();
        }
        Assert.True(reached, "not reached in " + frames + " frames");
    }

    /// <summary>A tap, and one more frame so that the screen shows what it did.</summary>
    public static void Click(float x, float y)
    {
        Host.Click(x, y);
        Frames(2);
    }

    public static void Key(KeyCode key, int frames = 1)
    {
        Host.HoldKey(key, frames);
        Frames(frames + 1);
    }

    public static void Swipe(string direction)
    {
        Host.Touches(Program.Swipe(direction));
        Frames(3);
    }

    public static bool Shows(string content) { return Host.Screen.Any(d => d.content == content); }
    public static bool Printed(string line) { return Host.Output.Contains(line); }

    public static GameObject Find(string name) { return Host.ActiveObjects().FirstOrDefault(o => o.name == name); }
    public static GameObject Runner { get { return Host.ActiveObjects().First(o => o.tag == "Player"); } }
    public static T Script<T>() where T : class { return Host.ActiveObjects().Select(o => o.GetComponent<T>()).First(s => s != null); }

    /// <summary>Menu, first character, world 1 to 4, then the level once its countdown is over.</summary>
    public static void ToLevel(int world)
    {
        Click(100, 400);
        Click(360, 690);
        Click(world % 2 == 1 ? 140 : 350, world < 3 ? 270 : 480);
        Until(() => Application.loadedLevelName.StartsWith("Level"));
        Frames(125);
    }

    /// <summary>A jump after the countdown starts the run; the runner runs once it lands.</summary>
    public static void StartRun()
    {
        Key(KeyCode.Space);
        Until(() => !GestureSwip.jumping);
    }

    /// <summary>Runs in a lane until done, steering with the arrow keys and jumping whatever stands ahead in it.</summary>
    public static void Run(Func<bool> done, float lane = 0)
    {
        Until(() =>
        {
            Vector3 p = Runner.transform.position;
            if (Math.Abs(p.x - lane) > 1) Host.HoldKey(p.x < lane ? KeyCode.RightArrow : KeyCode.LeftArrow, 1);
            bool ahead = Host.ActiveObjects().Any(o => o.tag == "Props" && Math.Abs(o.transform.position.x - p.x) < 2.5f
                && o.transform.position.z - p.z > 10 && o.transform.position.z - p.z < 40);
            if (ahead) Host.HoldKey(KeyCode.Space, 1);
            return done();
        });
    }

    /// <summary>Runs the middle lane to z 360, where the track loops back.</summary>
    public static void RunLap()
    {
        float last = Runner.transform.position.z;
        Run(() =>
        {
            bool back = Runner.transform.position.z < last;
            last = Runner.transform.position.z;
            return back;
        });
    }

    /// <summary>Runs straight on until the runner hits what stands in the middle lane.</summary>
    public static void Crash()
    {
        StartRun();
        Until(() => GestureSwip.enemyCollision);
    }

    /// <summary>Crashes, lets the Save Me panel slide in and cancels it: the results screen.</summary>
    public static void ToResults()
    {
        Crash();
        Frames(80);
        Click(335, 680);
    }

    /// <summary>Runs the action with the proxy pointing at a port where nothing answers.</summary>
    public static void Offline(Action action)
    {
        IWebProxy proxy = HttpClient.DefaultProxy;
        HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + FreePort());
        try { action(); }
        finally { HttpClient.DefaultProxy = proxy; }
    }
}
