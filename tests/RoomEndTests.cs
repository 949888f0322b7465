// Dismissing the room, records and replays, feedback, server notices.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Shares the "client" collection, so it never runs alongside the other client test classes.
/// </summary>
[Collection("client")]
public class RoomEndTests
{
    [Fact]
    public void DismissBeforeTheDealAndAtTheTable()
    {
        Game.Login("15");
        Game.CreateRoom();
        var b = Game.Bot("15b");
        b.Enter(Core.FPFDesk);
        // Replies is the receiver for the request's reply; the dismiss board opening is what the
        // test waits on.
        var replies = new GameObject("replies").AddComponent<Replies>();
        Core.joy1.ApplyBreakDesk(replies.gameObject, "Reply");
        Game.Until(() => Game.Window("BreakDeskBoard"), "the dismiss board");
        // The 1.2 s wait lets the countdown move past its first second before the text is read.
        Game.Wait(1.2f);
        // The client applied, so its own vote shows as selected; a bot's application below shows
        // noselect until the client answers.
        Assert.True(Game.Find("BreakDeskBoard", "board/selected").activeSelf);
        Assert.Equal("(299)", Game.Screen<BreakBoard>("BreakDeskBoard").countdown.text);
        b.Op(Code.OpCode.AgreeDismissDesk, 115, true);
        Game.Until(() => Game.Window("lobby") && !Game.Window("FPF"), "the lobby");

        // A second part at a dealt table: the dismiss is refused first and asked again.
        var bots = Game.Table("151");
        bots[0].Op(Code.OpCode.ApplyDismissDesk);
        Game.Until(() => Game.Window("BreakDeskBoard"), "the dismiss board");
        Game.Wait(0.1f);
        Assert.True(Game.Find("BreakDeskBoard", "board/noselect").activeSelf);
        // One refusal is enough for the board to close within 2.5 s; seat 1's bot also votes no.
        Game.Screen<BreakBoard>("BreakDeskBoard").No();
        bots[1].Op(Code.OpCode.AgreeDismissDesk, 115, false);
        Game.Wait(2.5f);
        Assert.False(Game.Window("BreakDeskBoard"));
        bots[1].Op(Code.OpCode.ApplyDismissDesk);
        Game.Until(() => Game.Window("BreakDeskBoard"), "the second dismiss board");
        Game.Wait(0.1f);
        // Agreeing to the second application ends the 告 early with the final result, end 3.
        Game.Screen<BreakBoard>("BreakDeskBoard").Yes();
        Game.Until(() => Game.Window("FPFSUM"), "the final result");
        Assert.Equal(3, FPFSUM.result.end);
        Game.NoExceptions();
    }

    /// <summary>
    /// Each level of the records list shows two rows, and the tests read the row at index 1.
    /// </summary>
    static Transform Rows() { return Game.Find("Records", "layout").transform; }
    /// <summary>
    /// The row's caption is the Text on its first child.
    /// </summary>
    static string Row(int i) { return Rows().GetChild(i).GetChild(0).GetComponent<Text>().text; }

    [Fact]
    public void RecordsListRoomsGaosJusAndPlayTheReplay()
    {
        var bots = Game.Table("16", Cards.Deck("1 2 3 4 5 6 7 8 9 11 12 13 14 15 16 17 18 19 10 10", "", "10", 20, "10"));
        bots[0].Auto = bots[1].Auto = true;
        int desk = Core.FPFDesk;
        Cards.Drag(Cards.Find(20));
        Game.Until(() => Game.Find("FPF", "action").activeSelf, "the board");
        Game.Find("FPF", "action").GetComponent<FPFActions>().HU();
        Game.Until(() => Game.Window("FPFSUM"), "the result");
        Game.Screen<FPFSUM>("FPFSUM").Continue(3);
        Game.Until(() => Game.Window("lobby"), "the lobby");

        Game.Screen<Lobby>("lobby").OpenWindow("Records");
        var records = Game.Screen<battle>("Records");
        // The list goes rooms, then 告s, then 局s: 放炮罚[desk], 第 1 告 and 第 1 局 - ID: …, each
        // GetDetail opening the level below; the 局 row's name carries the replay id.
        Game.Until(() => Rows().childCount == 2, "the rooms");
        Assert.Equal("放炮罚[" + desk + "]", Row(1));
        records.GetDetail(Rows().GetChild(1).gameObject);
        Game.Until(() => Rows().childCount == 2 && Row(1) == "第 1 告", "the gaos");
        records.GetDetail(Rows().GetChild(1).gameObject);
        Game.Until(() => Rows().childCount == 2 && Row(1).StartsWith("第 1 局 - ID: "), "the jus");
        string id = Rows().GetChild(1).name;
        // An empty Battle sent as the 局 list shows norecords; Back returns to the 告 list and hides
        // it.
        records.gameObject.SendMessage("GetJus", new Dictionary<byte, object> { { 98, Core.joy1.Serialize(new MyClasses.Battle()) } });
        Assert.True(records.norecords.activeSelf);
        records.Back();
        Game.Wait(0.1f);
        Assert.Equal("第 1 告", Row(1));
        Assert.False(records.norecords.activeSelf);

        // A non-numeric id is refused with a hint before any request.
        records.FindVideo("abc");
        Assert.True(Game.Hinted("请输入录像的ID号"));
        records.FindVideo(id);
        Game.Until(() => FPFVideo.VideoOn && Game.Window("FPF"), "the replay");
        Game.Wait(0.1f);
        var video = Game.Find("FPF", "video").GetComponent<FPFVideo>();
        video.Pause();
        // While paused no card is drawn, so all 20 stay in the pile after three seconds; Play then
        // draws the first.
        Game.Wait(3f);
        Assert.Equal(20, Paidun.LeftCards);
        video.Play();
        Game.Until(() => Paidun.LeftCards == 19, "the first card replayed");
        video.SpeedUp();
        video.SpeedUp();
        // Two SpeedUps reach the top speed and make the button unclickable.
        Assert.False(video.c_speedup.interactable);
        Game.Until(() => Game.Window("FPFSUM"), "the replay played to its result", 30);
        // In the replay seat 1's hand is shown face up, more than one card.
        Assert.True(Game.Find("FPF", "players/1/handcards").transform.childCount > 1);

        video.RePlay();
        // RePlay builds a new FPFVideo, so the test waits for a component other than the old one.
        Game.Until(() => Game.Find("FPF", "video").activeSelf && Game.Find("FPF", "video").GetComponent<FPFVideo>() != video, "the replay again");
        Game.Find("FPF", "video").GetComponent<FPFVideo>().Close();
        Game.Until(() => Game.Window("lobby") && Game.Window("Records") && !Game.Window("FPF"), "the records again, the table gone");
        // Closing the replay returns to the records over the lobby and clears VideoOn.
        Assert.False(FPFVideo.VideoOn);
        Game.NoExceptions();
    }

    [Fact]
    public void FeedbackIsSentAndClosedButNotOneCharacter()
    {
        Game.Login("17");
        var form = Creat.Window("feedback").GetComponent<feedback>();
        form.Content.text = "好";
        // A one-character note is not sent: the form is still open half a second later.
        form.Submit();
        Game.Wait(0.5f);
        Assert.True(Game.Window("feedback"));
        form.Content.text = "很好玩";
        form.sender.text = "QQ 12345";
        form.Submit();
        Game.Until(() => !Game.Window("feedback"), "the form closed");
        Assert.True(Game.Hinted("提交反馈成功"));
        // The server must have the note with the contact text appended.
        Assert.Contains(ServerFixture.Server.Feedback, f => f.StartsWith("很好玩") && f.Contains("QQ 12345"));
        Game.NoExceptions();
    }

    [Fact]
    public void NoticesChargeStateAndSameIp()
    {
        Game.Login("19");
        ServerFixture.Server.Command("notice 今晚十点维护");
        Game.Until(() => Game.Window("notify") && Game.Find("notify", "rect/words").GetComponent<Text>().text == "今晚十点维护", "the scrolling notice");
        // The notice window closes only when Notify.list has run out.
        Game.Until(() => !Game.Window("notify") && Notify.list.Count == 0, "the notice run out");
        int cards = Core.joy1.user.card;
        ServerFixture.Server.Command("charge " + Core.joy1.user.fakeid + " 3");
        // cards + 3 + "张" adds before concatenating, so 10 cards give "13张".
        Game.Until(() => Game.Screen<Lobby>("lobby").roomcard.text == cards + 3 + "张", "the charge");

        Game.CreateRoom();
        var b = Game.Bot("19b");
        b.Enter(Core.FPFDesk);
        Game.Until(() => Game.Find("FPF", "sameiptip").activeSelf, "the same-IP tip");
        // The same-IP tip names the bot that shares the client's address.
        Assert.Contains("19b", Game.Find("FPF", "sameiptip/Text").GetComponent<Text>().text);
        b.Op(Code.OpCode.ChangeState, 115, 1, 103, 1);
        Game.Until(() => Game.Find("FPF", "players/1/box/info/state").GetComponent<Image>().sprite == FPFPlayers.instance.status[1], "the state mark");
        // Along with the state mark, the head picture is drawn at half alpha.
        Assert.Equal(0.5f, Game.Find("FPF", "players/1/box/info/head/headmask/head").GetComponent<Image>().color.a);
        Game.NoExceptions();
    }
}
