// The start: does the Unity player's part for the terminal's scripts on the stand-in engine. It starts the stand-in
// servers, builds the login scene, runs the frame loop and builds each scene the code loads (Scenes.cs). It reads one
// command a line from stdin and prints the log and what the screen shows:
//   click PATH | type PATH TEXT | key KEYCODE | call PATH Component.Method [ARG] | wait SECONDS | show [PATH] | quit
// PATH is a slash path from a root object (inactive ones included) or the name of an active object.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using UnityEngine;
using UnityEngine.StandIn;

public static class Program
{
    public static int Main(string[] args)
    {
        // Runs in ./run: Data/ (StreamingAssets, Printer.exe, printed.txt) and Persistent/ (PlayerPrefs, tickets).
        string home = AppContext.BaseDirectory;
        string work = Path.GetFullPath("run");
        CopyDir(Path.Combine(home, "Data"), Path.Combine(work, "Data"));
        Directory.SetCurrentDirectory(work);
        var printer = Path.Combine(work, "Data", "Printer.exe");
        if (File.Exists(printer)) File.SetUnixFileMode(printer, File.GetUnixFileMode(printer) | UnixFileMode.UserExecute);

        GameServer.GameServerHost server = null;
        if (!args.Contains("--no-servers"))
        {
            var entry = File.ReadAllLines(Path.Combine(work, "Data", "StreamingAssets", "servers.txt"))
                .Select(l => l.Trim()).First(l => l.Length > 0 && l[0] != '#').Split(' ', StringSplitOptions.RemoveEmptyEntries);
            server = GameServer.GameServerHost.Start(Path.Combine(home, "data.txt"), int.Parse(entry[1]), int.Parse(entry[2]));
            Console.WriteLine("stand-in servers on 127.0.0.1:" + server.GamePort + " and :" + server.KrdbPort);
        }

        Host.Paced = true;
        Host.SceneNames = Scenes.Names;
        Host.SceneBuilder = Scenes.Build;
        Host.Load(Scenes.Names[0]);

        var lines = new BlockingCollection<string>();
        new Thread(() => { string l; while ((l = Console.ReadLine()) != null) lines.Add(l); lines.CompleteAdding(); }) { IsBackground = true }.Start();
        while (!Host.QuitRequested)
        {
            if (lines.TryTake(out var line)) { Run(line); Host.Frame(); }
            else if (lines.IsCompleted) break;
            else Host.Frame();
        }
        server?.Stop();
        return 0;
    }

    static void Run(string line)
    {
        var p = line.TrimStart().TrimEnd('\r', '\n').Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        if (p.Length == 0 || p[0].StartsWith("#")) return;
        string rest = p.Length > 1 ? p[1] : "";
        try
        {
            switch (p[0])
            {
                case "click": if (!Host.Click(Find(rest))) Console.WriteLine(line + ": nothing took the click (inactive or no handler)"); break;
                case "type": { var q = rest.Split(' ', 2); Host.Type(Find(q[0]), q.Length > 1 ? q[1] : ""); break; }
                case "key": Host.Press(Enum.Parse<KeyCode>(rest, true)); break;
                case "wait": Host.Run(float.Parse(rest, System.Globalization.CultureInfo.InvariantCulture)); break;
                case "show": Console.Write(Host.Describe(rest.Length > 0 ? Find(rest) : null)); break;
                case "call": Call(rest); break;
                case "quit": Application.Quit(); break;
                default: Console.WriteLine("? click|type|key|call|wait|show|quit"); break;
            }
        }
        catch (Exception e) { Console.WriteLine(line + ": " + (e.InnerException ?? e).Message); }
    }

    static GameObject Find(string path)
    {
        var go = Host.Find(path) ?? GameObject.Find(path);
        // The lobby renames its game buttons to the blank-padded lt_code ("KO1  "), which a command line can't end with.
        var parent = go == null && path.Contains('/') ? Host.Find(path.Substring(0, path.LastIndexOf('/'))) : null;
        if (parent != null)
            foreach (Transform t in parent.transform)
                if (t.name.TrimEnd(' ', '\0') == path.Substring(path.LastIndexOf('/') + 1)) { go = t.gameObject; break; }
        if (go == null) throw new ArgumentException("no object " + path);
        return go;
    }

    /// <summary>call PATH Component.Method [ARG]: what an inspector-wired listener would call.</summary>
    static void Call(string rest)
    {
        var q = rest.Split(' ', 3);
        var cm = q[1].Split('.');
        var go = Find(q[0]);
        var c = go.GetComponents<Component>().First(x => x.GetType().Name == cm[0]);
        var m = c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
            .First(x => x.Name == cm[1] && x.GetParameters().Length == (q.Length > 2 ? 1 : 0));
        object[] a = q.Length > 2 ? new[] { Arg(m.GetParameters()[0].ParameterType, q[2]) } : new object[0];
        m.Invoke(m.IsStatic ? null : c, a);
    }

    static object Arg(Type t, string s)
    {
        if (t == typeof(GameObject)) return Find(s);
        if (typeof(Component).IsAssignableFrom(t)) return Find(s).GetComponent(t);
        if (t.IsEnum) return Enum.Parse(t, s);
        return Convert.ChangeType(s, t, System.Globalization.CultureInfo.InvariantCulture);
    }

    static void CopyDir(string from, string to)
    {
        if (!Directory.Exists(from)) return;
        foreach (var f in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
        {
            var dest = Path.Combine(to, Path.GetRelativePath(from, f));
            Directory.CreateDirectory(Path.GetDirectoryName(dest));
            File.Copy(f, dest, true);
        }
    }
}
