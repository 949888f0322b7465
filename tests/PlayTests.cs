// The table's play events, the 胡/碰/吃 board, and the results, with two bots.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Every class in the "client" collection shares static client state such as FPFPlayers.Me and
/// Core.joy1, and xUnit runs one collection's tests one after another.
/// </summary>
[Collection("client")]
public class PlayTests
{
    /// <summary>
    /// Words on the table are named type-card, as RulesTests shows where an FPFWord of type 44 on
    /// the 5s appears as "44-5".
    /// </summary>
    static Transform Words(int seat) { return Game.Find("FPF", "players/" + seat + "/word").transform; }
    /// <summary>
    /// Only direct children are checked, by exact name.
    /// </summary>
    static bool Has(Transform t, string name) { return Enumerable.Range(0, t.childCount).Any(i => t.GetChild(i).name == name); }

    [Fact]
    public void WordsXiTurnsAndBadCards()
    {
        // The dealt hand holds four 9s; the test expects them laid down at once as word 43-9 worth
        // 9 xi, with no 9 left in the hand or in the groups shown.
        var bots = Game.Table("11", Cards.Deck("9 9 9 9 6 1 2 3 4 5 7 8 10 11 12 13 14 15 16 17", "6 6 20", "", 18, "6"));
        Assert.True(Has(Words(0), "43-9"));
        Assert.Equal(9, FPFPlayers.Me.currentXi);
        Assert.DoesNotContain(9, FPFPlayers.Me.handCards);
        Assert.DoesNotContain(9, Cards.Shown().SelectMany(g => g));

        // Playing the 6 gives seat 1's bot the 胡碰吃 board; its 碰 shows as word 33-6 and gives that
        // seat 1 xi.
        Cards.Drag(Cards.Find(6));
        Game.Until(() => bots[0].Last(Code.evCode.GetFPFHuPengChiBoard) != null, "the board for the 碰");
        bots[0].Op(Code.OpCode.PengFPF);
        Game.Until(() => Has(Words(1), "33-6"), "the 碰");
        Assert.Equal(1, FPFPlayers.GetPlayer(1).currentXi);
        Game.Until(() => Game.Find("FPF", "players/1/turn").activeSelf, "the turn mark");

        // From here the test only waits for outcomes, with both bots and the client's own boards
        // answered without the test stepping in.
        bots[0].Auto = bots[1].Auto = Game.AutoCancel = true;
        bots[0].PlayNow();
        // The 跑 must replace the 碰: after a short wait 33-6 is gone, xi goes from 1 to 6 rather
        // than 7, and downWords holds only the 44 word.
        Game.Until(() => Has(Words(1), "44-6"), "the 跑");
        Game.Wait(0.1f);
        Assert.False(Has(Words(1), "33-6"));
        Assert.Equal(6, FPFPlayers.GetPlayer(1).currentXi);
        Assert.Equal(new[] { 44 }, FPFPlayers.GetPlayer(1).downWords.Select(w => w.type));
        Game.Until(() => Game.Find("FPF", "players/1/bad").transform.childCount > 0, "a bad card");
        Assert.True(Paidun.LeftCards < 19);
        Game.NoExceptions();
    }

    /// <summary>
    /// Lists offered 吃 groups in child order, skipping the template, the cancel entry and hidden
    /// entries; each is named from the sprites of its children 0 to 2 with their first five
    /// characters dropped, as "3-4-5".
    /// </summary>
    static string[] Offered()
    {
        var selecting = Game.Find("FPF", "bichi/selecting").transform;
        return Enumerable.Range(0, selecting.childCount).Select(i => selecting.GetChild(i))
            .Where(g => g.name != "tpl" && g.name != "cancle" && g.gameObject.activeSelf)
            .Select(g => string.Join("-", Enumerable.Range(0, 3).Select(j => g.FindChild(j + "").GetComponent<Image>().sprite.name.Substring(5)))).ToArray();
    }

    /// <summary>
    /// Relies on the offered entries being named by their position, so the index in Offered() is
    /// the child's name; the wait lets the list rebuild before the next read.
    /// </summary>
    static void Pick(string group)
    {
        var chi = Game.Find("FPF", "bichi").GetComponent<FPFChi>();
        var selecting = Game.Find("FPF", "bichi/selecting").transform;
        chi.SelectOne(selecting.FindChild(System.Array.IndexOf(Offered(), group).ToString()).gameObject);
        Game.Wait(0.1f);
    }

    [Fact]
    public void ChiAsksForTheBiWhileTheCardIsLeft()
    {
        var bots = Game.Table("12", Cards.Deck("1 2 3 4 5 6 6 7 8 9 10 11 12 14 15 16 17 18 19 20", "3 13", "3 13", 9, "13 3 13"));
        bots[0].Auto = bots[1].Auto = true;
        Cards.Drag(Cards.Find(20));
        Game.Until(() => Game.Find("FPF", "action").activeSelf, "the board");
        // The board shows 吃 but not 碰 for the played 20.
        Assert.True(Game.Find("FPF", "action/chi/1").activeSelf);
        Assert.False(Game.Find("FPF", "action/peng/1").activeSelf);

        // Both runs with the 3 are offered; taking 1-2-3 leaves one 3 to match, so only 3-4-5 is
        // then offered as the 比, and afterwards both lie down as 31-3 and 31-5 with none of 1 to 5
        // in the hand.
        Game.Find("FPF", "action").GetComponent<FPFActions>().CHI();
        Assert.Equal(new[] { "3-4-5", "1-2-3" }, Offered());
        Pick("1-2-3");
        Assert.Equal(new[] { "3-4-5" }, Offered());
        Pick("3-4-5");
        Game.Until(() => Has(Words(0), "31-5"), "the 吃");
        Assert.True(Has(Words(0), "31-3"));
        Assert.Empty(FPFPlayers.Me.handCards.Intersect(new[] { 1, 2, 3, 4, 5 }));
        Game.Until(() => Game.Find("FPF", "outline").activeSelf, "the turn after the 吃");
        Game.NoExceptions();
    }

    /// <summary>
    /// Twenty cards, 1 to 9, 11 to 19 and two 10s, shared by the two 胡 tests below.
    /// </summary>
    const string HuHand = "1 2 3 4 5 6 7 8 9 11 12 13 14 15 16 17 18 19 10 10";

    [Fact]
    public void HuAfterDecliningPengAndCancelThenTheNextJu()
    {
        var bots = Game.Table("13", Cards.Deck(HuHand, "", "10", 20, "10"));
        bots[0].Auto = bots[1].Auto = true;
        Cards.Drag(Cards.Find(20));
        Game.Until(() => Game.Find("FPF", "action").activeSelf, "the board");
        Assert.True(Game.Find("FPF", "action/hu/1").activeSelf && Game.Find("FPF", "action/peng/1").activeSelf);
        var actions = Game.Find("FPF", "action").GetComponent<FPFActions>();
        var confirm = Game.Find("FPF", "confirm").GetComponent<ConfirmOrCancel>();
        // Both declining the 碰 and cancelling ask for confirmation; answering no to each keeps the
        // board open, so 胡 can still be chosen.
        actions.PENG();
        Assert.True(confirm.gameObject.activeSelf);
        confirm.YesOrNo(false);
        actions.CANCLE();
        confirm.YesOrNo(false);
        Assert.True(actions.gameObject.activeSelf);

        actions.HU();
        Game.Until(() => Game.Window("FPFSUM"), "the result");
        Game.Wait(0.1f);
        Assert.False(actions.gameObject.activeSelf);
        // The first result shows panel "1" with end 1, and seat 0, who made the 胡, has the highest
        // jifen.
        Assert.Equal(1, FPFSUM.result.end);
        Assert.True(Game.Find("FPFSUM", "1").activeSelf);
        Assert.Equal(0, FPFSUM.result.players.OrderByDescending(p => p.jifen).First().seat);

        Game.Screen<FPFSUM>("FPFSUM").Continue(1);
        Game.Until(() => !Game.Window("FPFSUM") && Game.Window("FPF"), "back at the table");
        Game.Wait(0.1f);
        // The ready mark on seat 1 is expected once the first bot re-enters, and the next deal
        // once seat 1's bot has seen its second FirstCard event; the long wait lets the deal
        // finish.
        bots[0].Enter(Core.FPFDesk);
        Game.Until(() => Game.Find("FPF", "players/1/ready").activeSelf, "the ready mark");
        bots[1].Enter(Core.FPFDesk);
        Game.Until(() => bots[1].Events.Count(e => e.Code == (byte)Code.evCode.FirstCard) == 2, "the next 局");
        Game.Wait(3f);
        Assert.False(Game.Find("FPF", "players/1/ready").activeSelf);
        Assert.Equal(2, FPFPlayers.desk.currentround);
        // Counts every card seat 0 holds at the start of the second 局, in hand groups and
        // laid-down words together: 21.
        Assert.Equal(21, Cards.Shown().Sum(g => g.Count) + FPFPlayers.Me.downWords.Sum(w => w.cards.Count));
        Game.NoExceptions();
    }

    [Fact]
    public void HuangZhuangThenTheFinalBoardOfTheLastGao()
    {
        var bots = Game.Table("131", Cards.Deck(HuHand, "", "10", 20, "13 10"), round: 1, xi: 1);
        // With AutoCancel the client's own board is declined, which is hinted as 您选择了取消, and the 局
        // ends in 荒庄 with end 1.
        bots[0].Auto = bots[1].Auto = Game.AutoCancel = true;
        Cards.Drag(Cards.Find(20));
        Game.Until(() => Game.Window("FPFSUM"), "the result");
        Assert.True(Game.Hinted("您选择了取消"));
        Assert.Equal(1, FPFSUM.result.end);
        Assert.Equal("huangzhuang", Game.Find("FPF", "huangzhuang").GetComponent<Animator>().state);

        Game.AutoCancel = false;
        Game.Screen<FPFSUM>("FPFSUM").Continue(1);
        Game.Until(() => !Game.Window("FPFSUM") && Game.Window("FPF"), "back at the table");
        // The next deal is set before the bots re-enter so the second 局 gets a known hand.
        ServerFixture.Server.NextDeck = Cards.Deck(HuHand, "", "10", 20, "10");
        foreach (var bot in bots) bot.Enter(Core.FPFDesk);
        Game.Until(() => bots[1].Events.Count(e => e.Code == (byte)Code.evCode.FirstCard) == 2, "the next 局");
        Game.Wait(3f);
        Cards.Drag(Cards.Find(20));
        Game.Until(() => Game.Find("FPF", "action").activeSelf, "the board");
        Game.Find("FPF", "action").GetComponent<FPFActions>().HU();
        Game.Until(() => Game.Window("FPFSUM"), "the last result");
        // Winning this 局 is expected to end the 告 with end 3; Continue(1) then shows final panel
        // "3".
        Assert.Equal(3, FPFSUM.result.end);
        Game.Screen<FPFSUM>("FPFSUM").Continue(1);
        Game.Wait(1f);
        Assert.True(Game.Find("FPFSUM", "3").activeSelf);
        var top = FPFSUM.result.players.Single(p => p.seat == 0);
        // Seat 0's score on the final board must match its jifen in the result.
        Assert.Equal(top.jifen.ToString(), Game.Find("FPFSUM", "3/bgbord/set0/boli0/p/score/Text").GetComponent<Text>().text);
        Game.Find("FPFSUM", "3").GetComponent<gaojie>().ClickShowOff();
        // Seat 0's score here is below 200, so showing off is refused with a hint.
        Assert.True(Game.Hinted("200分以上才能炫耀"));
        Game.Screen<FPFSUM>("FPFSUM").Continue(3);
        Game.Until(() => Game.Window("lobby"), "the lobby");
        Game.NoExceptions();
    }
}
