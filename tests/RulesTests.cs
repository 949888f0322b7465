// The rules the table rests on: FPFChi's groups and its 比 rule, Joy1Client's routing of
// replies and events, OutWord's 4-card replacement and xi, and the final board's 炫耀 rules.
using System.Collections.Generic;
using System.Linq;
using ExitGames.Client.Photon;
using MyClasses;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Shares the "client" collection with the other client test classes.
/// </summary>
[Collection("client")]
public class RulesTests
{
    static FPFChi Chi(string hand)
    {
        // Builds the FPF screen with an empty desk and a Me holding only the given hand, so FPFChi
        // works on that hand alone.
        Game.Start();
        FPFPlayers.desk = new FPFDesk();
        Creat.Main("FPF");
        Game.Wait(0.1f);
        FPFPlayers.Me = new FPFPlayer { handCards = hand.Split(' ').Select(int.Parse).ToList() };
        return Game.Find("FPF", "bichi").GetComponent<FPFChi>();
    }

    /// <summary>The card groups shown in a list (the offered ones, or the chosen ones under "bichi/selected").</summary>
    static IEnumerable<Transform> Groups(string path)
    {
        // A hidden list yields nothing; entries without a child "0" are not card groups.
        var list = Game.Find("FPF", path).transform;
        if (!list.gameObject.activeSelf) return new Transform[0];
        return Enumerable.Range(0, list.childCount).Select(i => list.GetChild(i))
            .Where(g => g.name != "tpl" && g.name != "cancle" && g.gameObject.activeSelf && g.FindChild("0") != null);
    }

    static string[] Offered()
    {
        // Same naming as in PlayTests: the three sprite names with their first five characters
        // dropped.
        return Groups("bichi/selecting")
            .Select(g => string.Join("-", Enumerable.Range(0, 3).Select(j => g.FindChild(j + "").GetComponent<Image>().sprite.name.Substring(5)))).ToArray();
    }

    /// <summary>
    /// In the last case 3-4-5 and 4-5-6 would take a 4 from the three 4s, so only 5-6-7 is offered.
    /// </summary>
    [Theory]
    [InlineData("1 2 4 5", 3, "2-3-4|3-4-5|1-2-3")]       // runs around the card
    [InlineData("7 10 9", 2, "2-7-10")]                 // 二七十 from its 2
    [InlineData("2 10", 7, "2-7-10")]                   // and from its 7
    [InlineData("12 17", 20, "12-17-20")]               // 大 二七十
    [InlineData("13 13", 3, "3-13-13")]                 // the card with a big pair
    [InlineData("3 13 14", 3, "3-3-13")]                // a pair of the card with its big one, 比 at once
    [InlineData("1 2 3", 3, "")]                        // the card left over cannot be 比'd: nothing offered
    [InlineData("4 4 4 6 7 3", 5, "5-6-7")]             // a three of a kind is not broken
    public void ChiOffersTheGroupsThatLeaveNoCardUnmatched(string hand, int card, string groups)
    {
        // Go(card) opens the choice of groups for the given card.
        Chi(hand).Go(card);
        Assert.Equal(groups, string.Join("|", Offered()));
        Game.NoExceptions();
    }

    [Fact]
    public void ChiSelectionCanBeDeletedResetAndCancelled()
    {
        var chi = Chi("1 2 3 4 5");
        chi.Go(3);
        // Entry 1 is 1-2-3; taking it leaves 3-4-5 as the 比 and shows the chosen list.
        chi.SelectOne(Game.Find("FPF", "bichi/selecting/1"));
        Game.Wait(0.1f);
        Assert.Equal(new[] { "3-4-5" }, Offered());
        Assert.True(chi.selected.activeSelf);
        // Reset brings back both groups and hides the chosen list; Cancle returns to the action
        // board.
        chi.Reset();
        Game.Wait(0.1f);
        Assert.Equal(new[] { "3-4-5", "1-2-3" }, Offered());
        Assert.False(chi.selected.activeSelf);
        chi.Cancle();
        Assert.True(Game.Find("FPF", "action").activeSelf);
        Assert.False(chi.selecting.activeSelf);

        // Three 3s with the card, so two groups are chosen in turn, each from entry 0.
        chi = Chi("3 3 1 2 2 4 4 5");
        chi.Go(3);
        chi.SelectOne(Game.Find("FPF", "bichi/selecting/0"));
        Game.Wait(0.1f);
        chi.SelectOne(Game.Find("FPF", "bichi/selecting/0"));
        Game.Wait(0.1f);
        // Groups is read again each pass because Del rebuilds the chosen list.
        for (int n = 0; n < 2; n++) // the two chosen groups, the first shown deleted each time
        {
            chi.Del(Groups("bichi/selected").First().gameObject);
            Game.Wait(0.1f);
        }
        // Deleting both chosen groups restores the full offer and the tip asks for the 吃 again.
        Assert.Equal(new[] { "2-3-4", "3-4-5", "1-2-3" }, Offered());
        Assert.False(chi.selected.activeSelf);
        Assert.Contains(">吃<", chi.tip.text);
        Game.NoExceptions();
    }

    [Fact]
    public void RepliesAndEventsAreRoutedByStampGameAndName()
    {
        Game.Login("r1");
        IPhotonPeerListener peer = Core.joy1;
        // The Feedback response's entry 2 is shown as a hint.
        peer.OnOperationResponse(new OperationResponse { OperationCode = (byte)Code.OpCode.Feedback, Parameters = new Dictionary<byte, object> { { 2, "服务器提示" } } });
        Assert.True(Game.Hinted("服务器提示"));
        peer.OnEvent(new EventData { Code = (byte)Code.evCode.PlayerLeave, Parameters = new Dictionary<byte, object> { { 103, 2 }, { 115, 0 } } });
        // A Charge event sets the user's card count to its value and the lobby text follows.
        peer.OnEvent(new EventData { Code = (byte)Code.evCode.Charge, Parameters = new Dictionary<byte, object> { { 99, 77 } } });
        Game.Wait(0.1f);
        Assert.Equal(77, Core.joy1.user.card);
        Assert.Equal("77张", Game.Screen<Lobby>("lobby").roomcard.text);

        // A request whose object is destroyed before the reply must not be delivered; only kept
        // gets one, with the user's card count.
        var gone = new GameObject("gone").AddComponent<Replies>();
        Core.joy1.RefreshCard(gone.gameObject, "Reply");
        Object.Destroy(gone.gameObject);
        var kept = new GameObject("kept").AddComponent<Replies>();
        Core.joy1.RefreshCard(kept.gameObject, "Reply");
        Game.Until(() => kept.Got.Count == 1, "the second reply");
        Assert.Equal(Core.joy1.user.card, kept.Got[0][99]);
        Assert.Empty(Callbacks()); // the destroyed object's request is let go with its reply

        // A request made just before the connection drops gets no reply; once login on the new
        // connection replaces user, its entry must be released within the wait, leaving kept with
        // one reply.
        Core.joy1.RefreshCard(kept.gameObject, "Reply"); // its reply is lost with the connection
        var user = Core.joy1.user;
        Core.joy1.DisconnectServer();
        Core.core.Connect();
        Game.Until(() => Core.joy1.user != user, "the login on the new connection");
        Game.Until(() => Callbacks().Count == 0, "the lost request let go", 2);
        Assert.Single(kept.Got);
        Game.NoExceptions();
    }

    static Dictionary<int, GameObject> Callbacks()
    {
        // Reads Joy1Client's private gameObjects map, which the test expects to hold only requests
        // still waiting for replies.
        return (Dictionary<int, GameObject>)typeof(PriroTro.Joy1Client).GetField("gameObjects", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(Core.joy1);
    }

    [Fact]
    public void AFourCardWordReplacesTheThreeCardWordAndItsXi()
    {
        Game.Table("r2", Cards.Deck("1 2 3 4 5 6 7 8 9 10 11 12 13 14 15 16 17 18 19 20", "", "", 5));
        var me = FPFPlayers.Me;
        // The 碰 of three 5s is fed as a serialized FPFWord through a message to CallBack.instance,
        // giving 1 xi and taking the 5s from the hand.
        CallBack.instance.SendMessage("FPFPeng", new Dictionary<byte, object> { { 115, 0 }, { 119, Core.joy1.Serialize(new FPFWord { type = 33, xi = 1, cards = { 5, 5, 5 } }) } });
        Game.Wait(0.1f);
        Assert.Equal(1, me.currentXi);
        Assert.DoesNotContain(5, me.handCards);
        // The 跑 of four 5s must replace the 33 word: xi becomes 6, not 7, and only 44-5 is shown.
        CallBack.instance.SendMessage("FPFPao", new Dictionary<byte, object> { { 115, 0 }, { 119, Core.joy1.Serialize(new FPFWord { type = 44, xi = 6, cards = { 5, 5, 5, 5 } }) } });
        Game.Wait(0.1f);
        Assert.Equal(6, me.currentXi);
        Assert.Equal(new[] { 44 }, me.downWords.Select(w => w.type));
        var words = Game.Find("FPF", "players/0/word").transform;
        Assert.Equal(new[] { "44-5" }, Enumerable.Range(0, words.childCount).Select(i => words.GetChild(i).name));
        Game.NoExceptions();
    }

    /// <summary>
    /// Show-off needs the top score and at least 200; a tie for the top counts, as with 300 and
    /// 300.
    /// </summary>
    [Theory]
    [InlineData(650, -300, "[荣耀黄金] : (+650分)", "2")]
    [InlineData(300, 300, "[英勇黄铜] : (+300分)", "0")]
    [InlineData(150, -100, "200分以上才能炫耀", null)]
    [InlineData(300, 400, "只有大赢家能炫耀", null)]
    public void ShowingOffNeedsTheTopScoreFrom200(int mine, int other, string said, string icon)
    {
        // On the iPhone platform the share goes through iOS.ShareShow, which logs "iOS:
        // ShareShow(" with its arguments joined by ", ".
        Game.Start(platform: RuntimePlatform.IPhonePlayer);
        FPFPlayers.desk = new FPFDesk { yourSeat = 0 };
        FPFSUM.result = new FPFResult { end = 3, start = 3 };
        for (int s = 0; s < 3; s++)
        {
            FPFPlayers.desk.players.Add(new FPFPlayer { seat = s, nickname = "P" + s, headimgurl = "null" });
            // The third seat takes minus the other two, so scores sum to zero: 650 and -300 give
            // -350.
            FPFSUM.result.players.Add(new FPFResultPlayer { seat = s, jifen = s == 0 ? mine : s == 1 ? other : -mine - other, gaoData = new FPFHuData { huType = new FPFHuType() } });
        }
        Creat.Window("FPFSUM");
        Game.Wait(0.1f);
        var board = Game.Find("FPFSUM", "3").GetComponent<gaojie>();
        // The button shows showofflight exactly when showing off is allowed.
        Assert.Equal(icon != null, board.showoffbtn.image.sprite == board.showofflight);
        board.ClickShowOff();
        if (icon == null) Assert.True(Game.Hinted(said));
        else Assert.True(Game.Logged("iOS: ShareShow(http://www.game.example/invite, " + said + "P0, (" + (other >= 0 ? "+" : "") + other + "分)P1、"));
        // The icon is the last argument, so the log ends ", 2)" or ", 0)" and no share is logged
        // when refused.
        Assert.Equal(icon != null, Game.Logged(", " + icon + ")"));
        Game.NoExceptions();
    }
}
