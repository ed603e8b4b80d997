using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using UnityEngine;
using UnityEngine.StandIn;

/// <summary>A fresh run of the program on the stand-in engine, against the stand-in servers on free ports.</summary>
public static class Session
{
    static GameServer.GameServerHost server;
    public static GameServer.GameServerHost Server =>
        server ??= GameServer.GameServerHost.Start(Path.Combine(AppContext.BaseDirectory, "data.txt"), 0, 0);

    static Dictionary<FieldInfo, object> initial;

    /// <summary>A copy of a collection (so a run's changes don't reach the next), else the value itself.</summary>
    static object Copy(object v)
    {
        if (v is Array a) return a.Clone();
        if (v != null && v.GetType().IsGenericType && v is System.Collections.IEnumerable)
            try { return Activator.CreateInstance(v.GetType(), v); } catch (MissingMethodException) { }
        return v;
    }

    /// <summary>As at program start: the engine emptied, every static of the program's scripts back to its initial
    /// value, then the login scene loaded and pointed at the test servers.</summary>
    public static void Start()
    {
        Directory.SetCurrentDirectory(AppContext.BaseDirectory);
        Host.Reset();
        Host.Paced = false;
        if (initial == null)
        {
            initial = new Dictionary<FieldInfo, object>();
            foreach (var t in typeof(Globals).Assembly.GetTypes())
            {
                if (t.ContainsGenericParameters) continue;
                RuntimeHelpers.RunClassConstructor(t.TypeHandle);
                foreach (var f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsLiteral && !f.IsInitOnly) initial[f] = Copy(f.GetValue(null));
            }
        }
        foreach (var kv in initial) kv.Key.SetValue(null, Copy(kv.Value));
        Host.SceneNames = Scenes.Names;
        Host.SceneBuilder = Scenes.Build;
        // On the real clock the server's time goes to half a minute past its last 5-minute draw, so no timer game's draw or
        // its lock falls inside a test (a test that moved the clock keeps its own).
        var state = Server.State;
        var now = DateTime.Now;
        if (Math.Abs((state.Now - now).TotalMilliseconds) < 1) // the real clock: a test's shift is never this close
        {
            var shift = now.Date.AddMinutes(Math.Floor(now.TimeOfDay.TotalMinutes / 5) * 5).AddSeconds(30) - now;
            state.Clock = () => DateTime.Now + shift;
        }
        Host.Load("Login");
        Globals.ServerPort = Server.GamePort;
        Globals.KRDBPort = Server.KrdbPort;
        Host.Frame();
    }

    /// <summary>Runs frames until the condition holds (false after the given real seconds).</summary>
    public static bool Until(Func<bool> done, double seconds = 10)
    {
        var clock = Stopwatch.StartNew();
        while (!done())
        {
            if (clock.Elapsed.TotalSeconds > seconds) return false;
            Host.Frame();
            Thread.Sleep(2);
        }
        return true;
    }

    public static void Login(string user, string password)
    {
        Host.Type(Host.Find("CanvasLogin/USERNAME"), user);
        Host.Type(Host.Find("CanvasLogin/PASSWORD"), password);
        Host.Click(Host.Find("CanvasLogin/ButtonLogin"));
        Host.Frame();
        Host.Frame();
    }

    /// <summary>The exceptions the engine logged while the action ran.</summary>
    public static List<string> Exceptions(Action run)
    {
        var errors = new List<string>();
        var log = Host.Log;
        Host.Log = l => { if (l.StartsWith("[Exception]")) errors.Add(l); log?.Invoke(l); };
        try { run(); } finally { Host.Log = log; }
        return errors;
    }

    /// <summary>The text of the message box the code shows, or null.</summary>
    public static string Message()
    {
        var box = GameObject.Find("MsgBox(Clone)");
        return box == null ? null : box.GetComponent<MsgBoxScript>().messageText.text;
    }
}
