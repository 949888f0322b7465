// The start, the two logins, disconnects, and the back key's quit, against
// the server stand-in.
using System.Collections.Generic;
using UnityEngine;
using Xunit;

[Collection("client")]
public class StartTests
{
    [Fact]
    public void StartReadsTheServerListAndPicksAGameAddress()
    {
        // Game.Start clears the client's statics, deletes PlayerPrefs unless keepPrefs is set, and
        // loads the scene through Scene.Build with debug on by default.
        Game.Start();
        Game.UntilLoginButton();
        // Checked only once the login button is active.
        Assert.Equal("game1.game.example:5055", Core.core.SvrIP);
        Assert.Equal(new[] { "100000", "550000" }, Core.core.starts);
        Game.NoExceptions();
    }

    [Fact]
    public void StartBranchesOnVersionNoticeAndABadReply()
    {
        var server = ServerFixture.Server;
        // ServerFixture.Server is static and shared by every test in the "client" collection, so
        // each changed setting is put back in a finally block before the next start.
        server.Version = 2;
        try
        {
            Game.Start();
            Game.Until(() => Game.Window("login") && Game.Screen<Login>("login").txt.text == "请在浏览器中完成更新和安装", "the update prompt");
            // With the newer version the update prompt shows and no game address is chosen.
            Assert.Equal("", Core.core.SvrIP);
        }
        finally { server.Version = 1; }

        server.Notice = "维护到十点";
        try
        {
            // The notice case runs with debug off; the maintenance screen must show the notice
            // text and keep the WeChat button hidden.
            Game.Start(debug: false);
            Game.Until(() => Game.Window("login") && Game.Find("login", "mantain").activeSelf, "the maintenance screen");
            Assert.Equal("维护到十点", Game.Screen<Login>("login").notice.text);
            Assert.False(Game.Screen<Login>("login").WXLoginBtn.activeSelf);
        }
        finally { server.Notice = ""; }

        Game.Start();
        // An info reply holding only an empty string under key 99 must leave SvrIP empty for at
        // least 0.5 s before a later reply sets it.
        Core.core.SendMessage("OnInfoBack", new Dictionary<byte, object> { { 99, "" } });
        Game.Wait(0.5f);
        Assert.Equal("", Core.core.SvrIP);
        Game.Until(() => Core.core.SvrIP != "", "the info asked again");
        Game.NoExceptions();
    }

    [Fact]
    public void TestIdLoginOpensTheLobby()
    {
        Game.Login("7");
        Assert.False(Game.Window("login"));
        // The expected nickname puts U+2001 between the prefix and the test ID.
        Assert.Equal("HOM\u20017", Core.joy1.user.nickname);
        Assert.Equal("ID: " + Core.joy1.user.fakeid, Game.Screen<Lobby>("lobby").ID.text);
        Game.NoExceptions();
    }

    [Fact]
    public void RefusedLoginHintsAndEnablesLoginAgain()
    {
        Game.Start();
        Game.UntilLoginButton();
        // The refused user is set before Connect, and the login button is hidden by hand so that
        // the wait proves the client itself turns it back on.
        Core.joy1.SetUser(null, "nobody", 1, "null");
        Core.core.Connect();
        Game.Screen<Login>("login").WXLoginBtn.SetActive(false);
        Game.Until(() => Game.Screen<Login>("login").WXLoginBtn.activeSelf, "login enabled again");
        Assert.NotNull(Creat.self.HintWindow);
        Assert.False(Game.Window("lobby"));
        Game.NoExceptions();
    }

    [Fact]
    public void WeChatLoginSavesTokensAndRefreshesAStaleOne()
    {
        Game.Start(debug: false);
        Game.UntilLoginButton();
        // With debug off, WXGetToken on the Back component takes the WeChat path; afterwards both
        // tokens must be stored in PlayerPrefs.
        Core.core.GetComponent<Back>().WXGetToken("wxcode1");
        Game.Until(() => Game.Window("lobby"), "the lobby");
        var token = PlayerPrefs.GetString("AccessToken");
        Assert.NotEqual("", PlayerPrefs.GetString("RefreshToken"));
        Assert.Equal(Core.joy1.user.id, ServerFixture.Server.UserId(Core.joy1.user.unionid));
        Assert.EndsWith("/96", Core.joy1.user.headimgurl);

        // keepPrefs stops Start from deleting the prefs, so the stale token is what the next start
        // uses, and the lobby is reached only after it is replaced.
        PlayerPrefs.SetString("AccessToken", "stale");
        Game.Start(debug: false, keepPrefs: true);
        Game.Until(() => Game.Window("lobby"), "the lobby after a refresh");
        Assert.NotEqual("stale", PlayerPrefs.GetString("AccessToken"));
        Game.NoExceptions();
    }

    [Fact]
    public void DisconnectsReloadTheScene()
    {
        Game.Login("20");
        Creat.Window("info").GetComponent<info>().Disconnect();
        Game.Until(() => Game.Window("login"), "the scene reloaded");
        Assert.False(Game.Window("lobby"));

        Game.Login("201");
        Game.CreateRoom();
        var table = Game.Window("FPF");
        // B must bring a new FPF window object in place of the old one, and D must lead back to
        // the login screen.
        EngineHost.Press(KeyCode.B);
        Game.Until(() => Game.Window("FPF") && Game.Window("FPF") != table, "the room entered again by key");
        EngineHost.Press(KeyCode.D);
        Game.Until(() => Game.Window("login"), "the scene reloaded by key");

        Game.Login("202");
        // The server drops this user's connection; the client must log the connection error and
        // reload to login.
        ServerFixture.Server.Drop(Core.joy1.user.id);
        Game.Until(() => Game.Logged("连接异常"), "the drop noticed");
        Game.Until(() => Game.Window("login"), "the scene reloaded after the drop");
        Game.NoExceptions();
    }

    [Fact]
    public void BackKeyOnceIsForgottenTwiceQuits()
    {
        // The same press sequence runs first on the login screen, then in the lobby after a
        // refused second benefit claim.
        foreach (var lobby in new[] { false, true })
        {
            Game.Start();
            // A negative at means the setup inside Run has not happened yet; it runs on the first
            // call and then stamps Time.time.
            float at = -1;
            int presses = 0;
            EngineHost.Run(() =>
            {
                if (at < 0)
                {
                    if (!lobby) Game.UntilLoginButton();
                    else
                    {
                        Game.Login("24");
                        Game.Screen<Lobby>("lobby").Benifit();
                        Game.Wait(0.5f);
                        Game.Screen<Lobby>("lobby").Benifit();
                        Game.Until(() => Game.Hinted("福利已经领取过了"), "the benefit refused");
                    }
                    at = Time.time;
                }
                float t = Time.time - at;
                // Escape is pressed at 0, 2.5 and 2.8 s after setup, so the first press stands
                // alone and the next two come 0.3 s apart; Run must finish before t reaches 6.
                if (presses < 3 && t >= new[] { 0f, 2.5f, 2.8f }[presses]) { EngineHost.Press(KeyCode.Escape); presses++; }
                Assert.True(t < 6, "no quit after the second press");
                // In the lobby the hint still shown early on is the benefit refusal, not the
                // press-again text.
                if (t > 0.1f && t < 1) Assert.True(Game.Hinted(lobby ? "福利已经领取过了" : "再按一次退出游戏"), "the hint");
            });
            // at was stamped after setup, so the quit must come more than 4.5 s after the first
            // press.
            Assert.True(Time.time - at > 4.5f, "quit before the second press");
        }
        Game.NoExceptions();
    }
}
