// The server stand-in's game server (app Joy1ServerGame): users, rooms and the table's plain rules.
// ChangeState goes to the other seats only: the sender has closed its own table window (Core.OnApplicationPause).
// A seated player entering again gets its readiness in the reply: its ChangeReady goes to the others only.
// Xi (息) counted simply by a word's type: 吃 1-2-3 or 2-7-10 = 3, other 吃 = 0, 碰 = 1, 偎 = 3,
// 跑 = 6, 提 = 9, doubled for big cards; at 胡 the hand's threes of a kind count as 偎 and its runs
// as 吃. A 局's 胡 scores the winner's xi; jifen: the winner +2 x xi, the other two -xi each.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using MyClasses;
using E = Code.evCode;
using Op = Code.OpCode;

public partial class StandInServer
{
    const int BreakSeconds = 300;

    class Seat
    {
        public User User;
        public List<int> Hand = new List<int>();
        public List<FPFWord> Words = new List<FPFWord>();
        public List<int> Bad = new List<int>();
        public bool Ready = true;
        public int State;
        public FPFHuPengChiBoard Board;
        public int Answer;          // 0 none, 1 cancel, 2 吃, 3 碰, 4 胡
        public FPFChiWords Chi;
        public int Dismiss;         // 0 no answer, 1 yes, 2 no
        public int GaoXi;
        public int Jifen;
        public FPFHuData Hu = Data();
        public FPFHuData Gao = Data();
        public FPFHuData Zong = Data();
    }

    class Room
    {
        public int Id, Port, Round, Top, GaoRound = 1, CurrentRound = 1, Owner = 0;
        public Seat[] Seats = new Seat[3];
        public bool On;
        public List<int> Deck = new List<int>();
        public int Next;
        public int OutSeat = -1, Card, CardSeat = -1;
        public bool Turned;
        public int Breaker = -1;
        public DateTime BreakAt;
        public Timer BreakTimer;
        public string SameIp = "";
        public RoomRecord Record;
        public FPFVideos Video;
    }

    class RoomRecord
    {
        public long Span;
        public int Desk;
        public DateTime Time;
        public long[] Ids;
        public string[] Names;
        public List<JuRecord> Jus = new List<JuRecord>();
    }

    class JuRecord
    {
        public int Gao, Ju, Replay;
        public DateTime Time;
        public int[] Xi = new int[3], Jifen = new int[3];
    }

    readonly Dictionary<int, Room> rooms = new Dictionary<int, Room>();
    readonly List<RoomRecord> records = new List<RoomRecord>();
    readonly Dictionary<int, FPFVideos> replays = new Dictionary<int, FPFVideos>();
    /// <summary>The feedback texts received, as the log shows them.</summary>
    public readonly List<string> Feedback = new List<string>();
    readonly Random random = new Random();
    long nextSpan = 1000;
    int nextReplay = 100000;

    string Game(Conn conn, Op op, Dictionary<byte, object> p, Dictionary<byte, object> r)
    {
        var u = conn.User;
        if (op == Op.UserLogin) return Login(conn, p, r);
        Room room = u.desk != 0 && rooms.TryGetValue(u.desk, out var at) ? at : null;
        int seat = room == null ? -1 : Array.FindIndex(room.Seats, s => s != null && s.User == u);
        Seat me = seat < 0 ? null : room.Seats[seat];
        switch (op)
        {
            case Op.RefreshFPFCard:
                r[99] = u.card;
                return null;
            case Op.Benefit:
                if (u.benefit > 0) return "福利已经领取过了";
                u.benefit = 1;
                u.card += 5;
                r[99] = u.card;
                return null;
            case Op.EnterQianFenfa:
                var shop = new Shop();
                shop.goods.Add(new Good { card = 10, price = 10, discount = 0 });
                shop.goods.Add(new Good { card = 30, price = 30, discount = 3 });
                r[98] = Ser(shop);
                return null;
            case Op.Feedback:
                Feedback.Add(p[99] as string);
                Console.WriteLine("feedback from " + u.id + ": " + p[99]);
                return null;
            case Op.CreateDesk:
                return Create(conn, u, p, r);
            case Op.EnterDesk:
                return Enter(conn, u, p, r);
            case Op.GetRecords:
            case Op.GetRecordDetails:
            case Op.Video:
            case Op.PlayBack:
                return Records(u, op, p, r);
        }
        if (me == null) return "您不在房间中";
        switch (op)
        {
            case Op.LeaveDesk:
                if (room.On || room.Record != null) return "牌局已经开始，请申请解散房间";
                All(room, E.PlayerLeave, Ev(103, 1, 115, seat));
                room.Seats[seat] = null;
                Unseat(u);
                if (room.Seats.All(s => s == null)) Close(room);
                return null;
            case Op.OutFPFCard:
                int card = Convert.ToInt32(p[99]);
                if (!room.On || room.OutSeat != seat) return "还没轮到您出牌";
                if (!me.Hand.Remove(card)) return "您手里没有这张牌";
                room.OutSeat = -1;
                Show(room, E.OutFPFCard, Ev(115, seat, 99, card), seat, card);
                Offer(room, card, seat, false);
                return null;
            case Op.CancelFPF:
            case Op.ChiFPF:
            case Op.PengFPF:
            case Op.HuFPF:
                int kind = op == Op.CancelFPF ? 1 : op == Op.ChiFPF ? 2 : op == Op.PengFPF ? 3 : 4;
                var b = me.Board;
                if (!room.On || b == null || me.Answer != 0 || (kind == 2 && !b.chi) || (kind == 3 && !b.peng) || (kind == 4 && !b.hu))
                {
                    return "没有可以这样做的牌";
                }
                var chi = kind == 2 ? De<FPFChiWords>(p[119]) : null;
                if (kind == 2 && !ValidChi(me.Hand, room.Card, chi)) return "这样吃不行";
                me.Answer = kind;
                me.Chi = chi;
                if (room.Seats.All(s => s.Board == null || s.Answer != 0)) Resolve(room);
                return null;
            case Op.Interaction:
                var ev = Ev(115, seat);
                foreach (byte key in new byte[] { 10, 11, 12, 13 })
                    if (p.ContainsKey(key)) ev[key] = p[key];
                All(room, E.GetInteraction, ev);
                return null;
            case Op.SendGift:
                All(room, E.SendGift, Ev(102, p[102], 116, p[116], 110, p[110]));
                return null;
            case Op.ChangeState:
                me.State = Convert.ToInt32(p[115]);
                All(room, E.ChangeState, Ev(103, 1, 115, seat, 116, me.State), seat);
                return null;
            case Op.SameIpFPF:
                return null;
            case Op.ApplyDismissDesk:
                if (room.Breaker >= 0) return "已经有人申请解散房间";
                room.Breaker = seat;
                room.BreakAt = DateTime.UtcNow;
                me.Dismiss = 1;
                room.BreakTimer = new Timer(_ => BreakTimeout(room), null, BreakSeconds * 1000, Timeout.Infinite);
                CheckBreak(room);
                return null;
            case Op.AgreeDismissDesk:
                if (room.Breaker < 0 || me.Dismiss != 0) return "没有待回答的解散申请";
                me.Dismiss = Convert.ToBoolean(p[115]) ? 1 : 2;
                CheckBreak(room);
                return null;
        }
        return "unknown operation";
    }

    string Login(Conn conn, Dictionary<byte, object> p, Dictionary<byte, object> r)
    {
        string unionid = p.TryGetValue(117, out var v) ? v as string : null;
        if (string.IsNullOrEmpty(unionid)) return "缺少unionid";
        if (!byUnionid.TryGetValue(unionid, out var u))
        {
            long id = users.Count + 1;
            u = new User { id = id, fakeid = 100000 + id * 7919 % 900000, unionid = unionid, card = 10 };
            users[id] = u;
            byUnionid[unionid] = u;
        }
        u.nickname = p.TryGetValue(110, out v) ? v as string : u.nickname;
        u.sex = p.TryGetValue(115, out v) ? Convert.ToInt32(v) : u.sex;
        u.headimgurl = p.TryGetValue(104, out v) ? v as string : u.headimgurl;
        u.ip = conn.Ip;
        if (online.TryGetValue(u.id, out var old) && old != conn) old.Tcp.Close();
        if (conn.User != null && conn.User != u) online.Remove(conn.User.id);
        online[u.id] = conn;
        conn.User = u;
        r[117] = Ser(u);
        return null;
    }

    string Create(Conn conn, User u, Dictionary<byte, object> p, Dictionary<byte, object> r)
    {
        if (u.desk != 0) return "您已经在房间中";
        int server = Array.IndexOf(GamePorts, conn.Port);
        int id;
        do
        {
            id = random.Next(firstRoom[server], lastRoom[server] + 1);
        }
        while (rooms.ContainsKey(id));
        var room = new Room { Id = id, Port = conn.Port, Round = Math.Max(1, Convert.ToInt32(p[114])), Top = Math.Max(1, Convert.ToInt32(p[116])) };
        rooms[id] = room;
        Sit(room, u, 0);
        r[100] = Ser(Snapshot(room, 0, false));
        return null;
    }

    string Enter(Conn conn, User u, Dictionary<byte, object> p, Dictionary<byte, object> r)
    {
        int id = Convert.ToInt32(p[100]);
        if (!rooms.TryGetValue(id, out var room) || room.Port != conn.Port) return "房间不存在";
        int seat = Array.FindIndex(room.Seats, s => s != null && s.User == u);
        if (seat < 0)
        {
            if (u.desk != 0) return "您已经在别的房间中";
            seat = Array.IndexOf(room.Seats, null);
            if (seat < 0) return "房间已满";
            Sit(room, u, seat);
            r[100] = Ser(Snapshot(room, seat, false));
            All(room, E.PlayerEnter, Ev(103, 1, 112, Ser(Player(room, seat, false, false))), seat);
            CheckSameIp(room);
        }
        else
        {
            var me = room.Seats[seat];
            me.Ready = true;
            bool busy = me.State != 0;
            me.State = 0;
            r[100] = Ser(Snapshot(room, seat, false));
            All(room, E.ChangeReady, Ev(103, 1, 115, seat), seat);
            if (busy) All(room, E.ChangeState, Ev(103, 1, 115, seat, 116, 0), seat);
        }
        Deal(room);
        return null;
    }

    void Sit(Room room, User u, int seat)
    {
        room.Seats[seat] = new Seat { User = u };
        u.game = 1;
        u.desk = room.Id;
        u.seat = seat;
    }

    static void Unseat(User u)
    {
        u.game = 0;
        u.desk = 0;
        u.seat = 0;
    }

    void Close(Room room)
    {
        foreach (var s in room.Seats.Where(s => s != null)) Unseat(s.User);
        room.BreakTimer?.Dispose();
        rooms.Remove(room.Id);
    }

    void CheckSameIp(Room room)
    {
        var seated = room.Seats.Where(s => s != null).Select(s => s.User).ToList();
        var names = seated.Where(a => seated.Any(b => b != a && b.ip == a.ip)).Select(a => a.nickname).ToList();
        if (names.Count > 1)
        {
            room.SameIp = string.Join("、", names) + " 的IP相同";
            All(room, E.SameIp, Ev(115, room.SameIp));
        }
    }

    void All(Room room, E code, Dictionary<byte, object> p, int except = -1)
    {
        for (int s = 0; s < 3; s++)
            if (room.Seats[s] != null && s != except) Send(room.Seats[s].User.id, code, p);
    }

    /// <summary>Sends a table event to all and keeps it in the 局's replay, coded as FPFVideo reads it.</summary>
    void Show(Room room, E code, Dictionary<byte, object> p, int v4, int v5 = 0, byte[] v7 = null)
    {
        All(room, code, p);
        room.Video.videos.Add(new Video { eventcode = (byte)code, v4 = v4, v5 = v5, v7 = v7, nexttime = code == E.ActionTurn ? 0.1f : 1f });
    }

    FPFDesk Snapshot(Room room, int you, bool allHands)
    {
        var d = new FPFDesk
        {
            id = room.Id, round = room.Round, top = room.Top, gaoround = room.GaoRound, currentround = room.CurrentRound,
            leftCards = room.On ? room.Deck.Count - room.Next : 0, outSeat = room.OutSeat, actionTurn = room.OutSeat,
            yourSeat = you, owner = room.Owner, lastSeat = room.Card > 0 ? room.CardSeat : -1, lastCard = room.Card,
            board = BreakOut(room), sameIp = room.SameIp
        };
        for (int s = 0; s < 3; s++)
            if (room.Seats[s] != null) d.players.Add(Player(room, s, allHands || (s == you && room.On), s == you));
        return d;
    }

    FPFPlayer Player(Room room, int seat, bool hand, bool mine)
    {
        var s = room.Seats[seat];
        var u = s.User;
        return new FPFPlayer
        {
            id = u.id, fakeid = u.fakeid, seat = seat, nickname = u.nickname, headimgurl = u.headimgurl, sex = u.sex,
            ready = s.Ready, state = s.State, score = s.Jifen, currentXi = s.Words.Sum(w => w.xi), gaoXi = s.GaoXi, ip = u.ip,
            badCards = new List<int>(s.Bad), downWords = new List<FPFWord>(s.Words), handCards = hand ? new List<int>(s.Hand) : new List<int>(),
            board = mine && s.Board != null && s.Answer == 0 ? s.Board : new FPFHuPengChiBoard()
        };
    }

    // ---- the 局 ----

    void Deal(Room room)
    {
        if (room.On || room.Seats.Any(s => s == null || !s.Ready)) return;
        var deck = NextDeck != null && NextDeck.Length == 80 ? NextDeck.ToList() : Enumerable.Range(0, 80).Select(i => i % 20 + 1).OrderBy(_ => random.Next()).ToList();
        NextDeck = null;
        room.On = true;
        room.Deck = deck;
        room.Next = 60;
        room.Card = 0;
        for (int s = 0; s < 3; s++) room.Seats[s].Hand = deck.GetRange(s * 20, 20);
        if (room.Record == null)
        {
            room.Record = new RoomRecord { Span = ++nextSpan, Desk = room.Id, Time = DateTime.Now, Ids = room.Seats.Select(s => s.User.id).ToArray(), Names = room.Seats.Select(s => s.User.nickname).ToArray() };
            records.Add(room.Record);
        }
        room.Video = new FPFVideos { desk = Snapshot(room, 0, true) };
        for (int s = 0; s < 3; s++) Send(room.Seats[s].User.id, E.SendCards, Ev(103, 1, 99, room.Seats[s].Hand.ToArray()));
        int first = deck[room.Next++];
        room.Seats[room.Owner].Hand.Add(first);
        Show(room, E.FirstCard, Ev(103, 1, 99, first, 115, room.Owner), first, room.Owner);
        for (int i = 0; i < 3; i++)
        {
            int s = (room.Owner + i) % 3;
            foreach (int c in room.Seats[s].Hand.GroupBy(c => c).Where(g => g.Count() == 4).Select(g => g.Key).ToList())
            {
                room.Seats[s].Hand.RemoveAll(x => x == c);
                Take(room, s, E.FPFTi, Word(43, c, 4));
            }
        }
        Turn(room, room.Owner);
    }

    /// <summary>The seat must play a card from its hand (an empty hand passes to a turn-up).</summary>
    void Turn(Room room, int seat)
    {
        if (room.Seats[seat].Hand.Count == 0)
        {
            TurnUp(room, (seat + 1) % 3);
            return;
        }
        room.OutSeat = seat;
        Show(room, E.OutTurn, Ev(103, 1, 115, seat), seat);
        Show(room, E.ActionTurn, Ev(115, seat), seat);
    }

    void TurnUp(Room room, int seat)
    {
        if (room.Next >= room.Deck.Count)
        {
            End(room, -1);
            return;
        }
        int card = room.Deck[room.Next++];
        Show(room, E.GetFPFCard, Ev(115, seat, 99, card), seat, card);
        Offer(room, card, seat, true);
    }

    /// <summary>A card is on the table: 偎, 提 and 跑 go by themselves, else boards, else it is discarded.</summary>
    void Offer(Room room, int card, int owner, bool turned)
    {
        room.Card = card;
        room.CardSeat = owner;
        room.Turned = turned;
        for (int i = turned ? 0 : 1; i < 3; i++)
        {
            int s = (owner + i) % 3;
            var st = room.Seats[s];
            int n = st.Hand.Count(c => c == card);
            int w = st.Words.FindIndex(x => (x.type == 32 || x.type == 33) && x.cards[0] == card);
            if (i == 0 && n == 2)
            {
                st.Hand.RemoveAll(c => c == card);
                Take(room, s, E.FPFWei, Word(32, card, 3));
                Turn(room, s);
                return;
            }
            if (n == 3 || w >= 0)
            {
                if (w >= 0) st.Words.RemoveAt(w);
                st.Hand.RemoveAll(c => c == card);
                bool ti = i == 0 && n == 3;
                Take(room, s, ti ? E.FPFTi : E.FPFPao, Word(ti ? 43 : 44, card, 4));
                TurnUp(room, (s + 1) % 3);
                return;
            }
        }
        var boarded = new List<int>();
        for (int i = turned ? 0 : 1; i < 3; i++)
        {
            int s = (owner + i) % 3;
            var st = room.Seats[s];
            var b = new FPFHuPengChiBoard
            {
                card = card,
                hu = Split(Counts(st.Hand, card), null),
                peng = i > 0 && st.Hand.Count(c => c == card) == 2,
                chi = i <= 1 && CanChi(st.Hand, card)
            };
            st.Board = b.hu || b.peng || b.chi ? b : null;
            st.Answer = 0;
            if (st.Board != null) boarded.Add(s);
        }
        if (boarded.Count == 0)
        {
            Discard(room);
            return;
        }
        foreach (int s in boarded)
        {
            var bytes = Ser(room.Seats[s].Board);
            Show(room, E.GetFPFHuPengChiBoard, Ev(115, s, 98, bytes), s, 0, bytes);
        }
    }

    /// <summary>Every board answered: 胡 over 碰 over 吃, nearest to the card's seat first.</summary>
    void Resolve(Room room)
    {
        int best = -1, kind = 1;
        for (int i = 0; i < 3; i++)
        {
            int s = (room.CardSeat + i) % 3;
            if (room.Seats[s].Board != null && room.Seats[s].Answer > kind)
            {
                best = s;
                kind = room.Seats[s].Answer;
            }
        }
        foreach (var st in room.Seats) st.Board = null;
        if (kind == 4)
        {
            Show(room, E.FPFHu, Ev(115, best), best);
            End(room, best);
        }
        else if (kind == 3)
        {
            room.Seats[best].Hand.RemoveAll(c => c == room.Card);
            Take(room, best, E.FPFPeng, Word(33, room.Card, 3));
            Turn(room, best);
        }
        else if (kind == 2)
        {
            var st = room.Seats[best];
            bool tableCard = false;
            foreach (var w in st.Chi.words)
            {
                w.type = 31;
                w.xi = Xi(31, w.cards);
                foreach (int c in w.cards)
                {
                    if (c == room.Card && !tableCard) tableCard = true;
                    else st.Hand.Remove(c);
                }
                st.Words.Add(w);
            }
            var bytes = Ser(st.Chi);
            room.Card = 0;
            Show(room, E.FPFChi, Ev(115, best, 119, bytes), best, 0, bytes);
            Turn(room, best);
        }
        else Discard(room);
    }

    void Discard(Room room)
    {
        int seat = room.CardSeat, card = room.Card;
        room.Seats[seat].Bad.Add(card);
        room.Card = 0;
        Show(room, E.FPFBadCard, Ev(115, seat), seat, card);
        TurnUp(room, (seat + 1) % 3);
    }

    void Take(Room room, int seat, E code, FPFWord word)
    {
        room.Seats[seat].Words.Add(word);
        room.Card = 0;
        var bytes = Ser(word);
        Show(room, code, Ev(115, seat, 119, bytes), seat, 0, bytes);
    }

    /// <summary>The 局 is over: 胡 by winner, or 荒庄 (winner -1) when the deck ran out.</summary>
    void End(Room room, int winner)
    {
        int xi = 0;
        if (winner >= 0)
        {
            var w = room.Seats[winner];
            if (room.Card > 0) w.Hand.Add(room.Card);
            var groups = new List<int[]>();
            Split(Counts(w.Hand, 0), groups);
            xi = w.Words.Sum(x => x.xi) + groups.Where(g => g.Length == 3).Sum(g => Xi(g.Distinct().Count() == 1 ? 32 : 31, g.ToList()));
        }
        var ju = new JuRecord { Gao = room.GaoRound, Ju = room.CurrentRound, Replay = ++nextReplay, Time = DateTime.Now };
        for (int s = 0; s < 3; s++)
        {
            var st = room.Seats[s];
            st.Hu = Data();
            if (s == winner)
            {
                st.Hu.score = xi;
                st.Hu.zimo = room.CardSeat == s ? 1 : 0;
                st.Hu.jiepao = room.CardSeat == s ? 0 : 1;
            }
            st.Hu.fangpao = winner >= 0 && s == room.CardSeat && s != winner && !room.Turned ? 1 : 0;
            int jifen = winner < 0 ? 0 : s == winner ? 2 * xi : -xi;
            st.GaoXi += st.Hu.score;
            st.Jifen += jifen;
            Add(st.Gao, st.Hu);
            Add(st.Zong, st.Hu);
            ju.Xi[s] = st.Hu.score;
            ju.Jifen[s] = jifen;
        }
        int end = room.Seats.All(s => s.GaoXi < room.Top) ? 1 : room.GaoRound >= room.Round ? 3 : 2;
        var bytes = Ser(Result(room, end));
        Show(room, winner >= 0 ? E.FPFResult : E.FPFHuangZhuang, Ev(114, bytes), 0, 0, bytes);
        room.Record.Jus.Add(ju);
        replays[ju.Replay] = room.Video;
        room.On = false;
        room.OutSeat = -1;
        room.Card = 0;
        foreach (var st in room.Seats)
        {
            st.Hand.Clear();
            st.Words.Clear();
            st.Bad.Clear();
            st.Ready = false;
            if (end == 2)
            {
                st.GaoXi = 0;
                st.Gao = Data();
            }
        }
        room.CurrentRound = end == 1 ? room.CurrentRound + 1 : 1;
        room.GaoRound += end == 2 ? 1 : 0;
        if (end == 3) Close(room);
    }

    FPFResult Result(Room room, int end)
    {
        var res = new FPFResult { id = room.Id, owner = room.Owner, start = 1, end = end, leftCards = room.On ? room.Deck.Skip(room.Next).ToList() : new List<int>() };
        foreach (var st in room.Seats.Where(s => s != null))
        {
            res.players.Add(new FPFResultPlayer { seat = Array.IndexOf(room.Seats, st), words = st.Words, cards = st.Hand.ToArray(), huData = st.Hu, gaoData = st.Gao,
                zongData = st.Zong, jifen = st.Jifen });
        }
        return res;
    }

    static FPFHuData Data()
    {
        return new FPFHuData { huType = new FPFHuType() };
    }

    static void Add(FPFHuData to, FPFHuData d)
    {
        to.score += d.score;
        to.zimo += d.zimo;
        to.jiepao += d.jiepao;
        to.fangpao += d.fangpao;
    }

    // ---- dismissing a room ----

    BreakDeskBoard BreakOut(Room room)
    {
        var b = new BreakDeskBoard { seat = room.Breaker, reason = "申请解散房间" };
        if (room.Breaker < 0) return b;
        b.time = Math.Max(0, BreakSeconds - (long)(DateTime.UtcNow - room.BreakAt).TotalSeconds);
        foreach (var st in room.Seats.Where(s => s != null))
        {
            b.responses.Add(st.Dismiss == 1 ? "同意" : st.Dismiss == 2 ? "拒绝" : "等待选择");
            b.selecteds.Add(st.Dismiss != 0);
            if (st.Dismiss != 0) b.agrees.Add(st.Dismiss == 1);
        }
        return b;
    }

    /// <summary>Shows the board; a majority for dismisses the room, a majority against (or no majority once all answered) ends the request.</summary>
    void CheckBreak(Room room)
    {
        var seated = room.Seats.Where(s => s != null).ToList();
        int yes = seated.Count(s => s.Dismiss == 1), no = seated.Count(s => s.Dismiss == 2);
        All(room, E.BreakBoard, Ev(98, Ser(BreakOut(room))));
        if (yes > seated.Count / 2)
        {
            var p = Ev(103, 1);
            if (room.Record != null) p[114] = Ser(Result(room, 3));
            All(room, E.BreakDesk, p);
            Close(room);
        }
        else if (no > seated.Count / 2 || yes + no == seated.Count)
        {
            room.Breaker = -1;
            room.BreakTimer.Dispose();
            seated.ForEach(s => s.Dismiss = 0);
        }
    }

    /// <summary>The countdown ran out: those who did not answer count as agreeing.</summary>
    void BreakTimeout(Room room)
    {
        lock (gate)
        {
            if (room.Breaker < 0 || !rooms.ContainsKey(room.Id) || stopped) return;
            foreach (var st in room.Seats.Where(s => s != null && s.Dismiss == 0)) st.Dismiss = 1;
            CheckBreak(room);
            Flush();
        }
    }

    // ---- records and replays ----

    string Records(User u, Op op, Dictionary<byte, object> p, Dictionary<byte, object> r)
    {
        if (op == Op.PlayBack)
        {
            if (!replays.TryGetValue(Convert.ToInt32(p[100]), out var v)) return "没有这个录像";
            r[118] = Ser(v);
            return null;
        }
        var battle = new Battle();
        if (op == Op.GetRecords)
        {
            foreach (var rec in records.Where(x => x.Jus.Count > 0 && x.Ids.Contains(u.id)).Reverse())
                battle.battle.Add(Line(rec, rec.Jus, rec.Jus.Max(j => j.Gao), rec.Span, rec.Time));
        }
        else
        {
            long span = Convert.ToInt64(p[115]);
            var rec = records.FirstOrDefault(x => x.Span == span);
            if (rec == null) return "没有这个战绩";
            if (op == Op.GetRecordDetails)
            {
                foreach (var g in rec.Jus.GroupBy(j => j.Gao)) battle.battle.Add(Line(rec, g.ToList(), g.Key, rec.Span, g.First().Time));
            }
            else
            {
                int gao = Convert.ToInt32(p[114]);
                foreach (var j in rec.Jus.Where(j => j.Gao == gao)) battle.battle.Add(Line(rec, new List<JuRecord> { j }, j.Ju, j.Replay, j.Time));
            }
        }
        r[98] = Ser(battle);
        return null;
    }

    static Records Line(RoomRecord rec, List<JuRecord> jus, int round, long span, DateTime time)
    {
        var line = new Records { desk = rec.Desk, game = "放炮罚", time = time.ToString("yyyy-MM-dd HH:mm:ss"), round = round, span = span };
        for (int s = 0; s < 3; s++)
        {
            line.nicknames.Add(rec.Names[s]);
            line.scores.Add(jus.Sum(j => j.Xi[s]));
            line.jifens.Add(jus.Sum(j => j.Jifen[s]));
        }
        return line;
    }

    // ---- cards ----

    static FPFWord Word(int type, int card, int count)
    {
        var cards = Enumerable.Repeat(card, count).ToList();
        return new FPFWord { type = type, cards = cards, xi = Xi(type, cards) };
    }

    static int Xi(int type, List<int> cards)
    {
        var s = cards.OrderBy(c => c).ToList();
        int lo = s[0] > 10 ? 10 : 0;
        bool special = s.Count == 3 && (s.SequenceEqual(new[] { lo + 1, lo + 2, lo + 3 }) || s.SequenceEqual(new[] { lo + 2, lo + 7, lo + 10 }));
        int xi = type == 43 ? 9 : type == 44 ? 6 : type == 32 ? 3 : type == 33 ? 1 : special ? 3 : 0;
        return s[0] > 10 ? 2 * xi : xi;
    }

    static int[] Counts(List<int> hand, int card)
    {
        var n = new int[21];
        hand.ForEach(c => n[c]++);
        n[card]++;
        n[0] = 0;
        return n;
    }

    /// <summary>The groups of three holding card c, as FPFChi.GetAllGroup builds them.</summary>
    static IEnumerable<int[]> ChiGroups(int c)
    {
        int lo = c > 10 ? 11 : 1, f = c > 10 ? c - 10 : c + 10;
        for (int a = c - 2; a <= c; a++)
            if (a >= lo && a + 2 <= lo + 9) yield return new[] { a, a + 1, a + 2 };
        if (c % 10 == 2 || c % 10 == 7 || c % 10 == 0) yield return new[] { lo + 1, lo + 6, lo + 9 };
        yield return new[] { c, c, f };
        yield return new[] { c, f, f };
    }

    static bool TakeAll(int[] n, int[] g)
    {
        foreach (int c in g) n[c]--;
        if (g.All(c => n[c] >= 0)) return true;
        PutBack(n, g);
        return false;
    }

    static void PutBack(int[] n, int[] g)
    {
        foreach (int c in g) n[c]++;
    }

    /// <summary>吃: every copy of c (the hand's, less threes of a kind, and the table's) goes into groups holding c.</summary>
    static bool CanChi(List<int> hand, int c)
    {
        var n = Counts(hand, 0);
        for (int i = 1; i <= 20; i++) n[i] = n[i] >= 3 ? 0 : n[i];
        n[c]++;
        return Cover(n, c);
    }

    static bool Cover(int[] n, int c)
    {
        if (n[c] == 0) return true;
        foreach (var g in ChiGroups(c))
        {
            if (!TakeAll(n, g)) continue;
            bool ok = Cover(n, c);
            PutBack(n, g);
            if (ok) return true;
        }
        return false;
    }

    static bool ValidChi(List<int> hand, int c, FPFChiWords chi)
    {
        var n = Counts(hand, c);
        if (chi == null || chi.words.Count == 0) return false;
        foreach (var w in chi.words)
        {
            var g = w.cards.ToArray();
            if (g.Length != 3 || g.Any(x => x < 1 || x > 20) || !TakeAll(n, g)) return false;
            if (!ChiGroups(c).Any(x => x.OrderBy(y => y).SequenceEqual(g.OrderBy(y => y)))) return false;
        }
        return n[c] == 0;
    }

    /// <summary>胡: the cards split wholly into groups of three (runs, 2-7-10, 大小 pairs, threes of a kind), plus one pair when the count leaves two.</summary>
    static bool Split(int[] n, List<int[]> groups)
    {
        int total = n.Sum();
        return total % 3 != 1 && Split(n, total % 3 == 2, groups ?? new List<int[]>());
    }

    static bool Split(int[] n, bool pair, List<int[]> groups)
    {
        int i = 1;
        while (i <= 20 && n[i] == 0) i++;
        if (i > 20) return !pair;
        var tries = ChiGroups(i).ToList();
        tries.Add(new[] { i, i, i });
        if (pair) tries.Add(new[] { i, i });
        foreach (var g in tries)
        {
            if (!TakeAll(n, g)) continue;
            groups.Add(g);
            if (Split(n, pair && g.Length == 3, groups)) return true;
            groups.RemoveAt(groups.Count - 1);
            PutBack(n, g);
        }
        return false;
    }
}
