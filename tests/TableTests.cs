// Sitting at the table, the deal and its arrangement, playing a card, and
// pause and resume, with two bots at the table on the server stand-in.
using System.Collections.Generic;
using System.Linq;
using ExitGames.Client.Photon;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[Collection("client")]
public class TableTests
{
    /// <summary>
    /// Cards.Deck builds 80 cards as i / 4 + 1, so values run 1 to 20 with four copies each; this
    /// is seat 0's 20 cards, including two 5s and two 14s.
    /// </summary>
    const string Hand = "1 2 3 4 4 6 7 8 2 7 10 11 12 13 14 14 5 5 19 20";

    /// <summary>
    /// A seated player's name is under the default path, and a waiting one's under
    /// /box/waiting/name.
    /// </summary>
    static string Name(int seat, string path = "/box/info/ink/name") { return Game.Find("FPF", "players/" + seat + path).GetComponent<NickName>().nickname; }

    [Fact]
    public void SeatsNamesOwnerAndInviteUntilThree()
    {
        Game.Login("8");
        Game.CreateRoom();
        Game.Wait(0.1f);
        Assert.Equal(new[] { "0", "1", "2" }, Enumerable.Range(0, 3).Select(i => Game.Find("FPF", "players").transform.GetChild(i).name));
        Assert.Equal(Core.joy1.user.nickname, Name(0));
        Assert.True(Game.Find("FPF", "players/0/box/info/owner").activeSelf);
        Assert.True(Game.Find("FPF", "desk/invite").activeSelf);

        var b = Game.Bot("8b");
        b.Enter(Core.FPFDesk);
        Game.Until(() => Game.Find("FPF", "players/1").activeSelf, "the second player");
        Assert.Equal("8b", Name(1, "/box/waiting/name"));
        // Op waits for the bot's own reply to LeaveDesk before the client's view is checked.
        b.Op(Code.OpCode.LeaveDesk);
        Game.Until(() => !Game.Find("FPF", "players/1").activeSelf, "the second player gone");
        Assert.Equal("", Name(1));

        b.Enter(Core.FPFDesk);
        Game.Bot("8c").Enter(Core.FPFDesk);
        // The invite button must hide once the desk holds three players.
        Game.Until(() => FPFPlayers.desk.players.Count == 3 && !Game.Find("FPF", "desk/invite").activeSelf, "three at the table");
        Assert.Equal("8c", Name(2));
        Assert.Equal("0", Game.Find("FPF", "players/2/box/info/ink/score/Text").GetComponent<Text>().text);

        // A player leaving a full table (the stand-in deals at once, so the event is handed in as the network would).
        ((IPhotonPeerListener)Core.joy1).OnEvent(new EventData { Code = (byte)Code.evCode.PlayerLeave, Parameters = new Dictionary<byte, object> { { 103, 1 }, { 115, 2 } } });
        // After seat 2 leaves, the invite button and the owner's waiting box must come back.
        Game.Wait(1f);
        Assert.True(Game.Find("FPF", "desk/invite").activeSelf);
        Assert.True(Game.Find("FPF", "players/0/box/waiting").activeSelf);
        Game.NoExceptions();
    }

    [Fact]
    public void DealSplitsTheHandWithTheFirstCard()
    {
        // With first card 15, seat 0 shows 21 cards: the 20 of Hand plus 15, which is grouped with
        // the two 5s as "5515".
        Game.Table("9", Cards.Deck(Hand, "", "", 15));
        Assert.Equal("sendcard", Game.Find("FPF", "sendcard").GetComponent<Animator>().state);
        Assert.True(Game.Find("FPF", "outline").activeSelf);
        Assert.Equal(new[] { "2710", "123", "678", "111213", "5515", "44", "1414", "1920" }, Cards.Shown().Select(g => string.Concat(g)));
        Game.NoExceptions();
    }

    [Fact]
    public void PlayingACardTheWeiWarningAndTheServersError()
    {
        // bots[0] is dealt two 5s among its pairs, and bots[1] in Auto cancels boards offered to
        // its seat and plays on its turn.
        var bots = Game.Table("10", Cards.Deck(Hand, "5 5 9 9 16 16 18 18 17 17 15 15 3 3", "", 15));
        bots[1].Auto = true;
        Cards.Drag(Cards.Find(5));
        Game.Until(() => FPFPlayers.TempCard && !Game.Find("FPF", "outline").activeSelf, "the card played");
        Assert.Equal(20, FPFPlayers.Me.handCards.Count);
        // Hand held two 5s; after one is played exactly one remains, and the count of 20 shows the
        // played card left the 21.
        Assert.Single(Cards.Shown().SelectMany(g => g), c => c == 5);

        // bots[0] claims the played 5 with PengFPF, and the wait is on player 1 showing a down
        // group of type 33.
        bots[0].Op(Code.OpCode.PengFPF);
        Game.Until(() => FPFPlayers.GetPlayer(1).downWords.Any(w => w.type == 33), "the 碰");
        Cards.Drag(Cards.Find(5));
        Assert.True(Game.Find("FPF", "weitip").activeSelf);
        Assert.Contains("小五", Game.Find("FPF", "weitip/Text").GetComponent<Text>().text);
        // Confirming the warning sends the card; the server's error must leave the 5 in the hand
        // and the count at 20.
        Game.Find("FPF", "weitip").GetComponent<OutCheckWei>().Back(true);
        Game.Until(() => Creat.self.HintWindow, "the server's error");
        Game.Wait(1f);
        Assert.NotNull(Cards.Find(5));
        Assert.Equal(20, FPFPlayers.Me.handCards.Count);
        Game.NoExceptions();
    }

    [Fact]
    public void PauseTellsTheOthersAndResumeKeepsTheArrangement()
    {
        var bots = Game.Table("18", Cards.Deck(Hand, "", "", 15));
        // Dropping 19 onto a 4 moves it into that group, so the sorted group becomes "4419".
        Cards.Drag(Cards.Find(19), Cards.Find(4));
        Game.Wait(1f);
        var arranged = Cards.Shown().Select(g => string.Concat(g.OrderBy(c => c))).ToList();
        Assert.Contains("4419", arranged);

        // Pausing must send bots[0] a ChangeState event with 1 under key 116 and close the FPF
        // window.
        EngineHost.Pause(true);
        Game.Until(() => bots[0].Last(Code.evCode.ChangeState) != null, "the busy state at the table");
        Assert.Equal(1, bots[0].Last(Code.evCode.ChangeState).Parameters[116]);
        Game.Wait(0.1f);
        Assert.False(Game.Window("FPF"));
        EngineHost.Pause(false);
        // Resuming rebuilds the table with all 21 cards, and the sorted groups must equal those
        // arranged before the pause.
        Game.Until(() => Game.Window("FPF") && Cards.Shown().Sum(g => g.Count) == 21, "back in the room");
        Assert.Equal(arranged, Cards.Shown().Select(g => string.Concat(g.OrderBy(c => c))));
        Game.NoExceptions();
    }
}
