// The server stand-in: it plays the game's servers plainly so that the client's own code can run.
// It stands in for the info server (app JoyInfo, ports 5041-5044), the two game servers (app
// Joy1ServerGame, ports 5055 and 5056, each owning a range of room numbers and sharing one user
// store), the WeChat sign-in API and the voice file server (HTTP, port 5080). Settings: STANDIN_BIND
// (default 127.0.0.1), STANDIN_HTTP_PORT (5080), STANDIN_VERSION (1.0), STANDIN_NOTICE ("").
// A stand-in, not a game server: plain rules, no scoring tables, no rule variants.
// This file: connections, the info server and the public controls; Table.cs: the game server;
// Web.cs: HTTP. The operator's notices and card charges are lines on standard input (Command).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using ExitGames.Client.Photon;
using MyClasses;

public partial class StandInServer
{
    public static readonly int[] InfoPorts = { 5041, 5042, 5043, 5044 };
    public static readonly int[] GamePorts = { 5055, 5056 };
    static readonly int[] firstRoom = { 100000, 550000 };
    static readonly int[] lastRoom = { 549999, 999999 };

    /// <summary>The version the info server announces at each GETINFO.</summary>
    public float Version { get; set; }

    /// <summary>The maintenance notice the info server announces ("" when open).</summary>
    public string Notice { get; set; }

    /// <summary>
    /// The next deal's 80 cards, or null for a shuffle; used by one deal. Seat s gets
    /// deck[s*20 .. s*20+19], the owner's 21st card is deck[60], and the pile that is turned up
    /// starts at deck[61].
    /// </summary>
    public int[] NextDeck { get; set; }

    public string Bind { get; private set; }
    public int HttpPort { get; private set; }

    class Conn
    {
        public TcpClient Tcp;
        public Stream Stream;
        public int Port;
        public string Ip;
        public User User;
    }

    readonly object gate = new object();
    readonly List<TcpListener> listeners = new List<TcpListener>();
    readonly List<Conn> conns = new List<Conn>();
    readonly Dictionary<long, Conn> online = new Dictionary<long, Conn>();
    readonly List<KeyValuePair<long, Frame>> outbox = new List<KeyValuePair<long, Frame>>();
    readonly Dictionary<long, User> users = new Dictionary<long, User>();
    readonly Dictionary<string, User> byUnionid = new Dictionary<string, User>();
    static readonly MyProtoSeril seril = new MyProtoSeril();
    HttpListener http;
    volatile bool stopped;

    /// <summary>Binds every port and returns once all are listening; throws if a port is taken.</summary>
    public static StandInServer Start()
    {
        var s = new StandInServer();
        s.Bind = Environment.GetEnvironmentVariable("STANDIN_BIND") ?? "127.0.0.1";
        s.HttpPort = int.Parse(Environment.GetEnvironmentVariable("STANDIN_HTTP_PORT") ?? "5080");
        s.Version = float.Parse(Environment.GetEnvironmentVariable("STANDIN_VERSION") ?? "1.0", CultureInfo.InvariantCulture);
        s.Notice = Environment.GetEnvironmentVariable("STANDIN_NOTICE") ?? "";
        try
        {
            foreach (int port in InfoPorts.Concat(GamePorts))
            {
                var l = new TcpListener(IPAddress.Parse(s.Bind), port);
                l.Start();
                s.listeners.Add(l);
                new Thread(() => s.Accept(l, port)) { IsBackground = true }.Start();
            }
            s.StartWeb();
        }
        catch (Exception)
        {
            s.Stop();
            throw;
        }
        return s;
    }

    public void Stop()
    {
        stopped = true;
        foreach (var l in listeners) l.Stop();
        if (http != null) http.Close();
        lock (gate)
        {
            foreach (var c in conns) c.Tcp.Close();
            foreach (var room in rooms.Values) room.BreakTimer?.Dispose();
        }
    }

    /// <summary>Sends HintMSG (a scrolling notice) to every logged-in user.</summary>
    public void SendNotice(string text)
    {
        lock (gate)
        {
            foreach (long id in online.Keys) Send(id, Code.evCode.Line, Ev(99, text));
            Flush();
        }
    }

    /// <summary>Adds cards to a user and sends Charge with the new count.</summary>
    public void Charge(long userId, int cards)
    {
        lock (gate)
        {
            users[userId].card += cards;
            Send(userId, Code.evCode.Charge, Ev(99, users[userId].card));
            Flush();
        }
    }

    /// <summary>An operator's line from standard input: "notice TEXT" to everyone online, or "charge ID N"
    /// to the user whose ID the lobby shows.</summary>
    public void Command(string line)
    {
        var words = line.Trim().Split(' ', 3);
        lock (gate)
        {
            var user = words.Length == 3 && long.TryParse(words[1], out long id) ? users.Values.FirstOrDefault(u => u.fakeid == id) : null;
            if (words[0] == "notice" && words.Length > 1) SendNotice(line.Trim().Substring(6).Trim());
            else if (words[0] == "charge" && user != null && int.TryParse(words[2], out int n)) Charge(user.id, n);
            else Console.WriteLine("commands: notice TEXT | charge ID CARDS (ID as the lobby shows it)");
        }
    }

    /// <summary>Closes the user's connection, as a dropped network would.</summary>
    public void Drop(long userId)
    {
        lock (gate)
        {
            if (online.TryGetValue(userId, out var c)) c.Tcp.Close();
        }
    }

    /// <summary>The id of the user with this unionid, or 0 when none has logged in.</summary>
    public long UserId(string unionid)
    {
        lock (gate)
        {
            return byUnionid.TryGetValue(unionid, out var u) ? u.id : 0;
        }
    }

    void Accept(TcpListener listener, int port)
    {
        try
        {
            while (!stopped)
            {
                var tcp = listener.AcceptTcpClient();
                new Thread(() => Serve(tcp, port)) { IsBackground = true }.Start();
            }
        }
        catch (Exception)
        {
        }
    }

    void Serve(TcpClient tcp, int port)
    {
        var conn = new Conn { Tcp = tcp, Port = port, Ip = ((IPEndPoint)tcp.Client.RemoteEndPoint).Address.MapToIPv4().ToString() };
        try
        {
            conn.Stream = tcp.GetStream();
            var hello = Wire.Read(conn.Stream);
            string app = GamePorts.Contains(port) ? "Joy1ServerGame" : "JoyInfo";
            if (hello == null || hello.Kind != FrameKind.Hello || hello.Text != app) return;
            lock (gate)
            {
                if (stopped) return;
                conns.Add(conn);
            }
            Wire.Write(conn.Stream, new Frame { Kind = FrameKind.Welcome });
            for (Frame f; (f = Wire.Read(conn.Stream)) != null; )
            {
                if (f.Kind != FrameKind.Request) continue;
                lock (gate)
                {
                    Handle(conn, f);
                    Flush();
                }
            }
        }
        catch (Exception)
        {
        }
        finally
        {
            lock (gate)
            {
                conns.Remove(conn);
                if (conn.User != null && online.TryGetValue(conn.User.id, out var c) && c == conn) online.Remove(conn.User.id);
            }
            tcp.Close();
        }
    }

    void Handle(Conn conn, Frame f)
    {
        var reply = new Dictionary<byte, object>();
        string error;
        try
        {
            if (!GamePorts.Contains(conn.Port)) error = f.Code == (byte)Code.OpCode.GETINFO ? Info(reply) : "unknown operation";
            else if (conn.User == null && f.Code != (byte)Code.OpCode.UserLogin) error = "请先登录";
            else error = Game(conn, (Code.OpCode)f.Code, f.Parameters, reply);
        }
        catch (Exception e)
        {
            outbox.Clear();
            error = "bad request: " + e.Message;
        }
        if (error != null)
        {
            reply.Clear();
            reply[69] = error;
        }
        foreach (byte key in new byte[] { 0, 1 })
            if (f.Parameters.ContainsKey(key)) reply[key] = f.Parameters[key];
        Write(conn, new Frame { Kind = FrameKind.Response, Code = f.Code, ReturnCode = (short)(error == null ? 0 : 1), Text = error ?? "", Parameters = reply });
    }

    string Info(Dictionary<byte, object> r)
    {
        r[99] = Notice ?? "";
        r[105] = new[] { "game1.game.example:" + GamePorts[0], "game2.game.example:" + GamePorts[1] };
        r[111] = GamePorts.Select(p => online.Values.Count(c => c.Port == p).ToString()).ToArray();
        r[116] = firstRoom.Select(n => n.ToString()).ToArray();
        r[101] = lastRoom.Select(n => n.ToString()).ToArray();
        r[118] = Version;
        r[97] = "http://download.game.example/fpf.apk";
        r[112] = "https://download.game.example/fpf.ipa";
        return null;
    }

    void Send(long userId, Code.evCode code, Dictionary<byte, object> p)
    {
        outbox.Add(new KeyValuePair<long, Frame>(userId, new Frame { Kind = FrameKind.Event, Code = (byte)code, Parameters = p }));
    }

    /// <summary>Writes the queued events, each to its user's current connection.</summary>
    void Flush()
    {
        var queued = outbox.ToList();
        outbox.Clear();
        foreach (var item in queued)
            if (online.TryGetValue(item.Key, out var c)) Write(c, item.Value);
    }

    static void Write(Conn c, Frame f)
    {
        try
        {
            Wire.Write(c.Stream, f);
        }
        catch (Exception)
        {
            c.Tcp.Close();
        }
    }

    static Dictionary<byte, object> Ev(params object[] kv)
    {
        var d = new Dictionary<byte, object>();
        for (int i = 0; i < kv.Length; i += 2) d[(byte)(int)kv[i]] = kv[i + 1];
        return d;
    }

    static byte[] Ser(object o)
    {
        var m = new MemoryStream();
        seril.Serialize(m, o);
        return m.ToArray();
    }

    static T De<T>(object bytes)
    {
        return (T)seril.Deserialize(new MemoryStream((byte[])bytes), null, typeof(T));
    }
}

public static class Program
{
    public static void Main()
    {
        var s = StandInServer.Start();
        Console.WriteLine("server stand-in on " + s.Bind + ": info " + string.Join(",", StandInServer.InfoPorts)
            + " (JoyInfo), game " + string.Join(",", StandInServer.GamePorts) + " (Joy1ServerGame), http " + s.HttpPort);
        for (string line; (line = Console.ReadLine()) != null; ) s.Command(line);
        Thread.Sleep(Timeout.Infinite);
    }
}
