// Test support: the server stand-in in this process, the client started as the host starts it
// (Scene.Build), frames run until something happens, and the other players at a table as bots
// speaking the protocol through the Photon stand-in.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using ExitGames.Client.Photon;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

[CollectionDefinition("client")]
public class ClientCollection : ICollectionFixture<ServerFixture> { }

public class ServerFixture : IDisposable
{
    public static StandInServer Server;

    public ServerFixture()
    {
        Server = Server ?? StandInServer.Start();
    }

    public void Dispose() { }
}

public static class Game
{
    public static readonly List<string> Exceptions = new List<string>();
    public static readonly List<string> Log = new List<string>();
    static readonly List<Bot> bots = new List<Bot>();
    /// <summary>The player cancels every board offered (confirming when a 胡 is given up).</summary>
    public static bool AutoCancel;
    static object cancelled;

    static Game()
    {
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "joy1-tests-" + Environment.ProcessId);
        Application.logMessageReceived += (message, stack, type) =>
        {
            Log.Add(message);
            if (type == LogType.Exception) Exceptions.Add(message + "\n" + stack);
        };
    }

    /// <summary>A fresh start of the client, as a new run of the app.</summary>
    public static void Start(bool debug = true, bool keepPrefs = false, RuntimePlatform platform = RuntimePlatform.LinuxPlayer)
    {
        foreach (var bot in bots) bot.Peer.Disconnect();
        bots.Clear();
        AutoCancel = false;
        Core.joy1.Connetothsvr = false;
        Core.joy1.GetInfo = false;
        CallBack.ReLoadOnDisconnect = false;
        Core.joy1.DisconnectServer();
        Core.joy1.ListenServer();
        Core.joy1.user = new MyClasses.User();
        FPFPlayers.desk = null;
        FPFPlayers.instance = null;
        FPFVideo.VideoOn = false;
        Core.FPFDesk = 0;
        Notify.list.Clear();
        PHZcaseX.remenbercards.Clear();
        PHZcaseX.remenbercardslist.Clear();
        Application.platform = platform;
        if (!keepPrefs) PlayerPrefs.DeleteAll();
        Windows.Register();
        Scene.Debug = debug;
        EngineHost.BuildScene = Scene.Build;
        EngineHost.LoadScene();
        Exceptions.Clear();
        Log.Clear();
    }

    /// <summary>Runs frames until done() holds, pumping the bots too.</summary>
    public static void Until(Func<bool> done, string what, double seconds = 10)
    {
        var clock = Stopwatch.StartNew();
        while (!done())
        {
            if (clock.Elapsed.TotalSeconds > seconds) throw new Xunit.Sdk.XunitException("timed out waiting for " + what + "\n" + string.Join("\n", Log.TakeLast(15)));
            EngineHost.Frame();
            foreach (var bot in bots) bot.Peer.Service();
            if (AutoCancel && Window("FPF")) Cancel();
            Thread.Sleep(1);
        }
    }

    static void Cancel()
    {
        var confirm = Find("FPF", "confirm");
        if (confirm.activeSelf) confirm.GetComponent<ConfirmOrCancel>().YesOrNo(true);
        else if (Find("FPF", "action").activeSelf && cancelled != FPFActions.board)
        {
            cancelled = FPFActions.board;
            Find("FPF", "action").GetComponent<FPFActions>().CANCLE();
        }
    }

    /// <summary>Runs the frames of that many seconds of game time.</summary>
    public static void Wait(float seconds)
    {
        float end = Time.time + seconds;
        Until(() => Time.time >= end, seconds + " s");
    }

    public static GameObject Window(string name) { return Core.windows[name]; }
    public static T Screen<T>(string name) { return Core.windows[name].GetComponent<T>(); }
    public static GameObject Find(string window, string path) { return Core.windows[window].transform.FindChild(path).gameObject; }
    public static bool Logged(string text) { return Log.Any(l => l.Contains(text)); }
    public static bool Hinted(string text) { return Creat.self.HintWindow && Creat.self.HintWindow.GetComponent<Hint>().content.text.Contains(text); }

    /// <summary>Starts the client in debug mode and logs in with a test ID, up to the lobby.</summary>
    public static void Login(string id, RuntimePlatform platform = RuntimePlatform.LinuxPlayer)
    {
        PressLogin(id, platform);
        Until(() => Window("lobby"), "the lobby");
        Wait(0.1f);
    }

    public static void UntilLoginButton()
    {
        Until(() => Window("login") && Screen<Login>("login").WXLoginBtn.activeSelf, "the login button");
    }

    /// <summary>The lobby's create button, up to the room's table started.</summary>
    public static void CreateRoom()
    {
        Screen<Lobby>("lobby").CreatGame();
        Until(() => FPFPlayers.instance && Core.FPFDesk != 0, "the room");
    }

    public static void PressLogin(string id, RuntimePlatform platform = RuntimePlatform.LinuxPlayer)
    {
        Start(platform: platform);
        UntilLoginButton();
        Screen<Login>("login").TestID.text = id;
        Screen<Login>("login").Go();
    }

    /// <summary>Logs in, creates a room and seats two bots: the table is dealt from deck (or shuffled).</summary>
    internal static Bot[] Table(string id, int[] deck = null, int round = 2, int xi = 100)
    {
        Login(id);
        ServerFixture.Server.NextDeck = deck;
        Screen<Lobby>("lobby").round = round;
        Screen<Lobby>("lobby").xi = xi;
        CreateRoom();
        var bots = new[] { Bot(id + "b"), Bot(id + "c") };
        foreach (var bot in bots) bot.Enter(Core.FPFDesk);
        Until(() => bots[1].Last(Code.evCode.FirstCard) != null, "the deal");
        Wait(3f);
        return bots;
    }

    internal static Bot Bot(string name, int server = 0)
    {
        var bot = new Bot();
        bots.Add(bot);
        bot.Login(name, server);
        return bot;
    }

    public static void NoExceptions()
    {
        Assert.True(Exceptions.Count == 0, string.Join("\n", Exceptions));
    }
}

/// <summary>Another player's device at the table, speaking the protocol directly.</summary>
internal class Bot : IPhotonPeerListener
{
    public readonly PhotonPeer Peer;
    public readonly List<EventData> Events = new List<EventData>();
    public Dictionary<byte, object> Reply;
    public MyClasses.User User;
    public int Seat = -1;
    /// <summary>Cancels every board offered to it and plays a card whenever it must.</summary>
    public bool Auto;
    readonly List<int> hand = new List<int>();
    int trying;
    bool connected;

    public Bot()
    {
        Peer = new PhotonPeer(this, ConnectionProtocol.Tcp);
    }

    public void Login(string name, int server)
    {
        Peer.Connect(Core.core.ips[server], "Joy1ServerGame");
        Game.Until(() => connected, name + " connecting");
        User = Read<MyClasses.User>(Op(Code.OpCode.UserLogin, 117, "bot-" + name, 110, name, 115, 1, 104, "null")[117]);
    }

    public void Enter(int desk)
    {
        Seat = Read<MyClasses.FPFDesk>(Op(Code.OpCode.EnterDesk, 103, 1, 100, desk)[100]).yourSeat;
    }

    void Send(Code.OpCode code, params object[] keysAndValues)
    {
        var paras = new Dictionary<byte, object> { { 0, 2 }, { 1, "auto" }, { 105, User.id } };
        for (int i = 0; i < keysAndValues.Length; i += 2) paras[Convert.ToByte(keysAndValues[i])] = keysAndValues[i + 1];
        Peer.OpCustom((byte)code, paras, true);
    }

    public void PlayNow()
    {
        trying = 0;
        Play();
    }

    void Play()
    {
        if (trying < hand.Count) Send(Code.OpCode.OutFPFCard, 99, hand[trying]);
    }

    public Dictionary<byte, object> Op(Code.OpCode code, params object[] keysAndValues)
    {
        var paras = new Dictionary<byte, object> { { 0, 1 }, { 1, "bot" } };
        for (int i = 0; i < keysAndValues.Length; i += 2) paras[Convert.ToByte(keysAndValues[i])] = keysAndValues[i + 1];
        if (code != Code.OpCode.UserLogin) paras[105] = User.id;
        Reply = null;
        Peer.OpCustom((byte)code, paras, true);
        Game.Until(() => Reply != null, "the reply to " + code);
        return Reply;
    }

    public T Read<T>(object bytes) { return Core.joy1.DeSerialize<T>(bytes); }

    /// <summary>Creates a room (2 告, 100 息) and returns its number.</summary>
    public int CreateDesk()
    {
        return Read<MyClasses.FPFDesk>(Op(Code.OpCode.CreateDesk, 114, 2, 116, 100, 103, 1)[100]).id;
    }

    public EventData Last(Code.evCode code) { return Events.LastOrDefault(e => e.Code == (byte)code); }

    void IPhotonPeerListener.DebugReturn(DebugLevel level, string message) { }
    void IPhotonPeerListener.OnOperationResponse(OperationResponse response)
    {
        var p = response.Parameters;
        if ((string)p[1] == "bot") { Reply = p; return; }
        if (response.OperationCode != (byte)Code.OpCode.OutFPFCard) return;
        if (p.ContainsKey(69)) { trying++; Play(); }
        else { hand.RemoveAt(trying); trying = 0; }
    }

    void IPhotonPeerListener.OnStatusChanged(StatusCode statusCode) { connected = statusCode == StatusCode.Connect; }

    void IPhotonPeerListener.OnEvent(EventData e)
    {
        Events.Add(e);
        var p = e.Parameters;
        if (e.Code == (byte)Code.evCode.SendCards) { hand.Clear(); hand.AddRange((int[])p[99]); }
        if (!Auto || !p.ContainsKey(115) || !(p[115] is int) || (int)p[115] != Seat) return;
        if (e.Code == (byte)Code.evCode.GetFPFHuPengChiBoard) Send(Code.OpCode.CancelFPF);
        if (e.Code == (byte)Code.evCode.OutTurn) { trying = 0; Play(); }
    }
}

public static class Cards
{
    /// <summary>An 80-card deck: seat 0 (the owner) gets s0, then the first card, seats 1 and 2 get s1
    /// and s2, the pile starts with pile; what is left fills the hands and the pile in order.</summary>
    public static int[] Deck(string s0, string s1, string s2, int first, string pile = "")
    {
        var left = Enumerable.Range(0, 80).Select(i => i / 4 + 1).ToList();
        Func<string, List<int>> take = text => text.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).Where(c => left.Remove(c)).ToList();
        var hands = new[] { take(s0), take(s1), take(s2) };
        left.Remove(first);
        var turned = take(pile);
        foreach (var h in hands) while (h.Count < 20) { h.Add(left[0]); left.RemoveAt(0); }
        turned.AddRange(left);
        return hands[0].Concat(hands[1]).Concat(hands[2]).Append(first).Concat(turned).ToArray();
    }

    /// <summary>The hand as it is shown: the cards of each group in MyCards.</summary>
    public static List<List<int>> Shown()
    {
        var shown = new List<List<int>>();
        foreach (Transform c in Children(Core.windows["FPF"].transform.FindChild("MyCards")))
            if (c.name == "case" && c.gameObject.activeSelf)
                shown.Add(Enumerable.Range(0, 4).Select(i => c.GetChild(i).GetComponent<PHZCard>()).Where(k => k.GetComponent<UnityEngine.UI.Image>().sprite != null).Select(k => k.card).ToList());
        return shown;
    }

    public static PHZCard Find(int card)
    {
        foreach (Transform c in Children(Core.windows["FPF"].transform.FindChild("MyCards")))
            if (c.name == "case" && c.gameObject.activeSelf)
                for (int i = 0; i < 4; i++)
                    if (c.GetChild(i).GetComponent<PHZCard>().card == card && c.GetChild(i).GetComponent<UnityEngine.UI.Image>().sprite != null) return c.GetChild(i).GetComponent<PHZCard>();
        return null;
    }

    static IEnumerable<Transform> Children(Transform t) { for (int i = 0; i < t.childCount; i++) yield return t.GetChild(i); }

    /// <summary>Drags the card as the event system would: onto the play area, or onto another card.</summary>
    public static void Drag(PHZCard card, PHZCard onto = null)
    {
        var e = new UnityEngine.EventSystems.PointerEventData { position = new Vector2(480, 270) };
        card.OnBeginDrag(e);
        card.OnDrag(e);
        if (onto == null) Core.windows["FPF"].transform.FindChild("outcard").GetComponent<FPFOutCard>().OnPointerEnter();
        else { onto.OnPointerEnter(e); Game.Wait(0.1f); }
        card.OnEndDrag(e);
    }
}

/// <summary>A GameObject's component that keeps the replies sent to its function "Reply".</summary>
public class Replies : MonoBehaviour
{
    public readonly List<Dictionary<byte, object>> Got = new List<Dictionary<byte, object>>();
    void Reply(Dictionary<byte, object> paras) { Got.Add(paras); }
}
