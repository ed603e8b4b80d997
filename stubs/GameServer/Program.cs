// A plain stand-in for the game server and the record server (KRDB): start-up and shutdown.
// Usage: GameServer [data.txt] [gamePort krdbPort]; without ports it takes entry 0 of src/StreamingAssets/servers.txt
// (looked for upwards from the working folder), else 7710/7711. It runs until Ctrl+C or SIGTERM.
// Tests: var s = GameServerHost.Start(dataFile, 0, 0); ... s.GamePort, s.KrdbPort, s.State ... s.Stop();
// The game protocol side (GameProtocol.cs) is used as: new GameProtocol(state), then Serve(TcpClient) on its own
// thread per connection (returns when the client goes); it listens to State.Drawn for the result broadcast.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace GameServer
{
    public class GameServerHost
    {
        public State State { get; private set; }
        public int GamePort { get; private set; }
        public int KrdbPort { get; private set; }
        TcpListener gameListener, krdbListener;
        Timer ticker;
        GameProtocol game;
        readonly List<TcpClient> clients = new List<TcpClient>();
        volatile bool stopped;

        /// <summary>Loads the data file and listens on 127.0.0.1; port 0 = any free port (read GamePort/KrdbPort).</summary>
        public static GameServerHost Start(string dataFile, int gamePort, int krdbPort)
        {
            var h = new GameServerHost { State = State.Load(dataFile) };
            h.game = new GameProtocol(h.State);
            h.gameListener = new TcpListener(IPAddress.Loopback, gamePort); h.gameListener.Start();
            h.krdbListener = new TcpListener(IPAddress.Loopback, krdbPort); h.krdbListener.Start();
            h.GamePort = ((IPEndPoint)h.gameListener.LocalEndpoint).Port;
            h.KrdbPort = ((IPEndPoint)h.krdbListener.LocalEndpoint).Port;
            h.Accept(h.gameListener, c => h.game.Serve(c));
            h.Accept(h.krdbListener, c => new Krdb(h.State, c).Serve());
            h.ticker = new Timer(_ => { try { h.State.Tick(); } catch (Exception e) { Console.Error.WriteLine(e); } }, null, 1000, 1000);
            return h;
        }

        void Accept(TcpListener l, Action<TcpClient> serve)
        {
            new Thread(() =>
            {
                while (!stopped)
                {
                    TcpClient c;
                    try { c = l.AcceptTcpClient(); } catch { break; }
                    c.NoDelay = true;
                    lock (clients) clients.Add(c);
                    new Thread(() =>
                    {
                        try { serve(c); }
                        catch (Exception e) { if (!stopped && !(e is IOException) && !(e is SocketException) && !(e is ObjectDisposedException)) Console.Error.WriteLine(e); }
                        finally { c.Close(); lock (clients) clients.Remove(c); }
                    }) { IsBackground = true }.Start();
                }
            }) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            stopped = true;
            ticker?.Dispose();
            gameListener?.Stop(); krdbListener?.Stop();
            lock (clients) { foreach (var c in clients) c.Close(); clients.Clear(); }
        }
    }

    public static class Program
    {
        public static int Main(string[] args)
        {
            string data = args.FirstOrDefault(a => !int.TryParse(a, out _)) ?? Path.Combine(AppContext.BaseDirectory, "data.txt");
            var ports = args.Where(a => int.TryParse(a, out _)).Select(int.Parse).ToArray();
            int gamePort = 7710, krdbPort = 7711;
            if (ports.Length >= 2) { gamePort = ports[0]; krdbPort = ports[1]; }
            else if (ServersEntry0() is string[] e) { gamePort = int.Parse(e[1]); krdbPort = int.Parse(e[2]); }
            var h = GameServerHost.Start(data, gamePort, krdbPort);
            h.State.Drawn += r => Console.WriteLine($"draw {r.LtCode} {r.DrTime}: {string.Join(",", r.Numbers)}");
            Console.WriteLine($"game server stand-in on 127.0.0.1:{h.GamePort}, record server on 127.0.0.1:{h.KrdbPort} ({data})");
            var done = new ManualResetEventSlim();
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; done.Set(); };
            AppDomain.CurrentDomain.ProcessExit += (s, e) => done.Set();
            done.Wait();
            h.Stop();
            return 0;
        }

        /// <summary>Fields of the first non-comment line of src/StreamingAssets/servers.txt, searched upwards from here.</summary>
        static string[] ServersEntry0()
        {
            for (var d = new DirectoryInfo(Directory.GetCurrentDirectory()); d != null; d = d.Parent)
            {
                var f = Path.Combine(d.FullName, "src", "StreamingAssets", "servers.txt");
                if (!File.Exists(f)) continue;
                return File.ReadAllLines(f).Select(l => l.Trim()).Where(l => l.Length > 0 && l[0] != '#')
                    .Select(l => l.Split((char[])null, StringSplitOptions.RemoveEmptyEntries)).FirstOrDefault(x => x.Length >= 3);
            }
            return null;
        }
    }
}
