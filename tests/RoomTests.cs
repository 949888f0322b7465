// The lobby, making and entering rooms on either game server, coming back to the room after a
// login, and the client calls that no screen makes.
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// Shares the "client" collection, so these tests run one after another with the others.
/// </summary>
[Collection("client")]
public class RoomTests
{
    /// <summary>
    /// Feeds each digit to the number pad as a digit value: '7' - '0' gives 7.
    /// </summary>
    static void Type(string number)
    {
        var input = Creat.Window("inputPassWord").GetComponent<InputPassWord>();
        foreach (var digit in number) input.Input(digit - '0');
    }

    [Fact]
    public void LobbyShowsRefreshesAndTakesTheBenefit()
    {
        Game.Login("5");
        var lobby = Game.Screen<Lobby>("lobby");
        int cards = Core.joy1.user.card;
        Assert.Equal(cards + "张", lobby.roomcard.text);
        lobby.Benifit();
        Game.Until(() => Core.joy1.user.card > cards, "the benefit");
        Assert.Equal(Core.joy1.user.card + "张", lobby.roomcard.text);
        // An existing hint is destroyed first so that the refusal's own hint is what Until sees.
        if (Creat.self.HintWindow) Object.Destroy(Creat.self.HintWindow);
        lobby.Benifit();
        Game.Until(() => Creat.self.HintWindow, "the benefit refused");
        lobby.MyInfo();
        // The info window shows the logged-in user's nickname.
        Assert.Equal(Core.joy1.user.nickname, Game.Screen<info>("info").NAME.nickname);
        Game.NoExceptions();
    }

    [Fact]
    public void CreatGameOpensTheRoomAsItsOwner()
    {
        Game.Login("6");
        Game.CreateRoom();
        Assert.False(Game.Window("lobby"));
        // The creator sits at seat 0, which is also the owner's seat.
        Assert.Equal(0, FPFPlayers.desk.owner);
        Assert.Equal(FPFPlayers.desk.owner, FPFPlayers.desk.yourSeat);
        Assert.Equal("100息封顶", Game.Screen<FPF>("FPF").top.text);
        Game.NoExceptions();
    }

    [Fact]
    public void EnteringByNumberHereOnTheOtherServerOrNowhere()
    {
        Game.Login("71");
        // The bot made with 1 creates its room on the server the client later reaches as ips[1].
        int here = Game.Bot("a").CreateDesk();
        int there = Game.Bot("b", 1).CreateDesk();

        Type("000001");
        Assert.True(Game.Hinted("房间号不存在"));
        Object.Destroy(Creat.self.HintWindow);
        Game.Wait(0.1f);
        // After the unknown-room hint closes, both the shown digits and InputNumber are empty.
        Assert.Equal(0, Game.Screen<InputPassWord>("inputPassWord").lines.childCount + Game.Screen<InputPassWord>("inputPassWord").InputNumber.Length);
        // A six-digit number that is not the bot's room: 100001 when here is 100000, else 100000.
        Type((here == 100000 ? 100001 : 100000).ToString());
        Game.Until(() => Creat.self.HintWindow, "the server's error");
        Game.Wait(0.1f);
        Assert.Equal("", Game.Screen<InputPassWord>("inputPassWord").InputNumber);
        Game.Screen<InputPassWord>("inputPassWord").Close();

        Type(here.ToString());
        Game.Until(() => Core.FPFDesk == here, "the room here");
        // The client and bot "a" are both in the room.
        Assert.Equal(2, FPFPlayers.desk.players.Count);

        Game.Login("72");
        Type(there.ToString());
        Game.Until(() => Core.FPFDesk == there, "the room on the other server");
        // Entering a room on the other server switches the client's SvrIP to it.
        Assert.Equal(Core.core.ips[1], Core.core.SvrIP);
        Game.NoExceptions();
    }

    [Fact]
    public void LoginGoesBackToTheRoomOnEitherServer()
    {
        Game.Login("41");
        Game.CreateRoom();
        int room = Core.FPFDesk;
        // Logging in again while in a room brings the client back into it.
        Game.PressLogin("41");
        Game.Until(() => Core.FPFDesk == room, "back in the room");

        Game.Login("42");
        int there = Game.Bot("c", 1).CreateDesk();
        Type(there.ToString());
        Game.Until(() => Core.FPFDesk == there, "the room on the other server");
        Game.PressLogin("42");
        Game.Until(() => Core.FPFDesk == there, "back in the room on the other server");
        Assert.Equal(Core.core.ips[1], Core.core.SvrIP);
        Game.NoExceptions();
    }

    [Fact]
    public void ShopLeaveDeskAndSameIpRepliesReachTheirFunction()
    {
        Game.Login("22");
        var replies = new GameObject("replies").AddComponent<Replies>();
        Core.joy1.EnterShop(replies.gameObject, "Reply");
        // The shop reply's 98 entry holds a Shop with goods.
        Game.Until(() => replies.Got.Count == 1, "the shop");
        Assert.NotEmpty(Core.joy1.DeSerialize<MyClasses.Shop>(replies.Got[0][98]).goods);

        Game.CreateRoom();
        Core.joy1.SameIp(true, replies.gameObject, "Reply");
        Core.joy1.LeaveDesk(replies.gameObject, "Reply");
        // The SameIp and LeaveDesk replies both reach Reply, three in all, and leaving returns to
        // the lobby.
        Game.Until(() => replies.Got.Count == 3 && Game.Window("lobby"), "the leave");
        Assert.False(Game.Window("FPF"));
        Game.NoExceptions();
    }
}
