/*
 * Defines protobuf-net message contracts for a desk and its players, per-player result summaries,
 * votes to break up a desk, battle records and replay videos. The classes hold data only and have
 * no methods. FPFDesk nests FPFPlayer entries, which carry FPFWord groups and an
 * FPFHuPengChiBoard. FPFResult nests FPFResultPlayer entries, each with three FPFHuData blocks.
 * FPFVideos pairs a desk snapshot with a list of Video events. The ProtoMember numbers identify
 * fields on the wire, so renaming a field keeps old data readable, but changing or reusing a
 * number does not.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace MyClasses
{
    /// <summary>
    /// Snapshot of one desk, serialized as one message with its players and optional board nested
    /// inside.
    /// </summary>
    [ProtoContract]
    [ProtoInclude(8, typeof(FPFPlayer))]
    [ProtoInclude(13, typeof(BreakDeskBoard))]
    public class FPFDesk
    {
        [ProtoMember(1)]
        public int id;
        [ProtoMember(2)]
        public int round;
        [ProtoMember(3)]
        public int currentround;
        [ProtoMember(4)]
        public int leftCards;
        [ProtoMember(5)]
        public int outSeat;
        [ProtoMember(6)]
        public int yourSeat;
        [ProtoMember(7)]
        public int owner;
        [ProtoMember(8)]
        public List<FPFPlayer> players = new List<FPFPlayer>();
        [ProtoMember(9)]
        public int lastSeat;
        [ProtoMember(10)]
        public int lastCard;
        [ProtoMember(11)]
        public int gaoround;
        [ProtoMember(12)]
        public int actionTurn;
        [ProtoMember(13)]
        public BreakDeskBoard board;
        [ProtoMember(14)]
        public int top;
        [ProtoMember(15)]
        public string sameIp;
    }

    /// <summary>
    /// One seated player; badCards and handCards hold card values as plain ints, and downWords
    /// holds grouped cards.
    /// </summary>
    [ProtoContract]
    [ProtoInclude(12, typeof(FPFWord))]
    [ProtoInclude(16, typeof(FPFHuPengChiBoard))]
    public class FPFPlayer
    {
        [ProtoMember(1)]
        public long id;
        [ProtoMember(2)]
        public long fakeid;
        [ProtoMember(3)]
        public int seat;
        [ProtoMember(4)]
        public string nickname;
        [ProtoMember(5)]
        public string headimgurl;
        [ProtoMember(6)]
        public int sex;
        [ProtoMember(7)]
        public bool ready;
        [ProtoMember(8)]
        public int state;
        [ProtoMember(9)]
        public int score;
        [ProtoMember(10)]
        public int currentXi;
        [ProtoMember(11)]
        public List<int> badCards = new List<int>();
        [ProtoMember(12)]
        public List<FPFWord> downWords = new List<FPFWord>();
        /// <summary>
        /// These int lists have no IsPacked option, so protobuf-net writes each value as its own
        /// tagged varint.
        /// </summary>
        [ProtoMember(13)]
        public List<int> handCards = new List<int>();
        [ProtoMember(14)]
        public string ip;
        [ProtoMember(15)]
        public int gaoXi;

        /// <summary>
        /// Null unless assigned, like the desk's board.
        /// </summary>
        [ProtoMember(16)]
        public FPFHuPengChiBoard board;
    }

    /// <summary>
    /// A group of card values plus integer fields describing the group, kept together as one nested
    /// message.
    /// </summary>
    [ProtoContract]
    public class FPFWord
    {
        [ProtoMember(1)]
        public List<int> cards = new List<int>();
        [ProtoMember(2)]
        public int xi;
        [ProtoMember(3)]
        public int type;
        [ProtoMember(4)]
        public int mark;
        [ProtoMember(5)]
        public int paoType;
    }

    /// <summary>
    /// Wraps a list of words so the whole list can be sent as a single message.
    /// </summary>
    [ProtoContract]
    [ProtoInclude(1, typeof(FPFWord))]
    public class FPFChiWords
    {
        [ProtoMember(1)]
        public List<FPFWord> words = new List<FPFWord>();
    }

    [ProtoContract]
    public class FPFHuPengChiBoard
    {
        [ProtoMember(1)]
        public bool hu;
        [ProtoMember(2)]
        public bool peng;
        [ProtoMember(3)]
        public bool chi;
        [ProtoMember(4)]
        public int card;
    }

    [ProtoContract]
    public class FPFHuType
    {
        [ProtoMember(1)]
        public int tianhu;
        [ProtoMember(2)]
        public int dihu;
        [ProtoMember(3)]
        public int yidianzhu;
        [ProtoMember(4)]
        public int honghu;
        [ProtoMember(5)]
        public int shisanhong;
        [ProtoMember(6)]
        public int wuhu;
        [ProtoMember(7)]
        public int yikuaibian;
        [ProtoMember(8)]
        public int haidihu;
        [ProtoMember(9)]
        public int sanshihu;
        [ProtoMember(10)]
        public int kahu;
    }

    [ProtoContract]
    [ProtoInclude(4, typeof(FPFResultPlayer))]
    public class FPFResult
    {
        [ProtoMember(1)]
        public int id;
        [ProtoMember(2)]
        public int owner;
        [ProtoMember(3)]
        public List<int> leftCards = new List<int>();
        [ProtoMember(4)]
        public List<FPFResultPlayer> players = new List<FPFResultPlayer>();
        [ProtoMember(5)]
        public int start;
        [ProtoMember(6)]
        public int end;
    }
    /// <summary>
    /// Per-seat entry in a result; words starts empty, but cards is an array with no initializer
    /// and stays null until assigned.
    /// </summary>
    [ProtoContract]
    [ProtoInclude(2, typeof(FPFWord))]
    [ProtoInclude(4, typeof(FPFHuData))]
    [ProtoInclude(5, typeof(FPFHuData))]
    [ProtoInclude(6, typeof(FPFHuData))]
    public class FPFResultPlayer
    {
        [ProtoMember(1)]
        public int seat;
        [ProtoMember(2)]
        public List<FPFWord> words = new List<FPFWord>();
        [ProtoMember(3)]
        public int[] cards;
        /// <summary>
        /// All three FPFHuData objects are created with the player, so their fields can be set
        /// directly; the huType inside each one is still null.
        /// </summary>
        [ProtoMember(4)]
        public FPFHuData huData = new FPFHuData();
        [ProtoMember(5)]
        public FPFHuData gaoData = new FPFHuData();
        [ProtoMember(6)]
        public FPFHuData zongData = new FPFHuData();
        [ProtoMember(7)]
        public int jifen;
    }

    [ProtoContract]
    [ProtoInclude(5, typeof(FPFHuType))]
    public class FPFHuData
    {
        [ProtoMember(1)]
        public int score;
        [ProtoMember(2)]
        public int zimo;
        [ProtoMember(3)]
        public int jiepao;
        [ProtoMember(4)]
        public int fangpao;
        /// <summary>
        /// No initializer, so it is null until a FPFHuType is assigned.
        /// </summary>
        [ProtoMember(5)]
        public FPFHuType huType;
    }

    /// <summary>
    /// Vote state for breaking up a desk, with the requesting seat, a reason and three lists that
    /// start empty.
    /// </summary>
    [ProtoContract]
    public class BreakDeskBoard
    {
        [ProtoMember(1)]
        public int seat;
        [ProtoMember(2)]
        public string reason;
        [ProtoMember(3)]
        public List<string> responses = new List<string>();
        [ProtoMember(4)]
        public List<bool> selecteds = new List<bool>();
        [ProtoMember(5)]
        public long time;
        [ProtoMember(6)]
        public List<bool> agrees = new List<bool>();
    }

    [ProtoContract]
    [ProtoInclude(1, typeof(Records))]
    public class Battle
    {
        /// <summary>
        /// Each Records entry in this list is serialized as its own nested message, in list order.
        /// </summary>
        [ProtoMember(1)]
        public List<Records> battle = new List<Records>();
    }

    [ProtoContract]
    public class Records
    {
        [ProtoMember(1)]
        public int desk;
        /// <summary>
        /// game and time start as empty strings rather than null.
        /// </summary>
        [ProtoMember(2)]
        public string game = "";
        [ProtoMember(3)]
        public string time = "";
        [ProtoMember(4)]
        public int round;
        [ProtoMember(5)]
        public List<string> nicknames = new List<string>();
        [ProtoMember(6)]
        public List<int> scores = new List<int>();
        [ProtoMember(7)]
        public long span;
        [ProtoMember(8)]
        public List<int> jifens = new List<int>();
    }

    /// <summary>
    /// Replay container: a desk snapshot, null until assigned, plus the events in list order.
    /// </summary>
    [ProtoContract]
    [ProtoInclude(1, typeof(Video))]
    [ProtoInclude(2, typeof(FPFDesk))]
    public class FPFVideos
    {
        [ProtoMember(1)]
        public List<Video> videos = new List<Video>();
        [ProtoMember(2)]
        public FPFDesk desk;
    }

    [ProtoContract]
    public class Video
    {
        [ProtoMember(1)]
        public byte eventcode;
        /// <summary>
        /// protobuf-net writes this dictionary as repeated key/value pairs, one entry per key.
        /// </summary>
        [ProtoMember(2)]
        public Dictionary<byte, int> eventparas = new Dictionary<byte, int>();
        [ProtoMember(3)]
        public float nexttime;
        [ProtoMember(4)]
        public int v4;
        [ProtoMember(5)]
        public int v5;
        /// <summary>
        /// Written as one length-prefixed bytes field; null means the field is left out.
        /// </summary>
        [ProtoMember(6)]
        public byte[] v7;
    }
}
