// Table interaction (smiles, phrases, chat, voice, gifts), and share and pay on
// the device stand-ins.
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[Collection("client")]
public class SocialTests
{
    [Fact]
    public void SmilePhraseChatVoiceAndGiftReachTheTable()
    {
        // Game.Table logs in as "14", creates a room, seats two bots, runs until the second bot
        // sees FirstCard and then 3 s more, and returns those two bots.
        var bots = Game.Table("14");
        Game.Screen<FPF>("FPF").OpenWindow("Interaction");
        var talk = Game.Screen<Interaction>("Interaction");
        // The chat is sent while its field is still untouched, and a smile follows; the assertion
        // below then requires that no event bots[0] received carries parameter key 13.
        talk.SendChat();
        talk.SendSmile(2);
        // Until re-evaluates the lookup every frame and fails after 10 s with the last 15 log
        // lines if the smile object never becomes active.
        Game.Until(() => Game.Find("FPF", "players/0/box/info/head/headmask/smile/0").activeSelf, "the smile");
        Assert.False(bots[0].Events.Exists(e => e.Parameters.ContainsKey(13)));

        // Each send opens its window again through Creat.Window, since the chat send below is
        // expected to close the Interaction window.
        Creat.Window("Interaction").GetComponent<Interaction>().SendVoice(3);
        Game.Until(() => Core.windows["voice0"], "the phrase bubble");
        Assert.Equal("全凭一双手，从一摸到九。", Core.windows["voice0"].transform.GetChild(0).GetComponent<Text>().text);
        talk = Creat.Window("Interaction").GetComponent<Interaction>();
        talk.chat.text = "快点";
        talk.SendChat();
        // The phrase and the chat share the voice0 bubble, so the wait is on its first child's
        // text changing to the typed chat.
        Game.Until(() => Core.windows["voice0"].transform.GetChild(0).GetComponent<Text>().text == "快点", "the chat bubble");
        Assert.False(Game.Window("Interaction"));

        var fpf = Game.Screen<FPF>("FPF");
        // A 0.5 s recording must end in the too-short hint, while the 1.5 s one below is sent.
        fpf.Record();
        Game.Wait(0.5f);
        fpf.EndRecord();
        Assert.True(Game.Hinted("说话时间太短"));
        fpf.Record();
        Game.Wait(1.5f);
        fpf.EndRecord();
        // The ?. makes the check false, not a throw, until bots[1] has received a GetInteraction
        // event.
        Game.Until(() => bots[1].Last(Code.evCode.GetInteraction)?.Parameters.ContainsKey(12) == true, "the voice at the table");
        Game.Until(() => Core.windows["voice0"].transform.GetChild(1).gameObject.activeSelf, "the voice bubble");

        fpf.OpenInfo(Game.Find("FPF", "players/1"));
        Game.Screen<info>("info").SendGift(2);
        // The hudong node gains a fourth child while the gift flies and must be back to three
        // children after 4 s.
        Game.Until(() => Game.Find("FPF", "hudong").transform.childCount == 4, "the gift flying");
        Assert.Equal(2, bots[0].Last(Code.evCode.SendGift).Parameters[110]);
        Game.Wait(4f);
        Assert.Equal(3, Game.Find("FPF", "hudong").transform.childCount);
        Assert.False(Game.Window("info"));
        Game.NoExceptions();
    }

    [Fact]
    public void ShareAndPayCallThePlatform()
    {
        // On the default LinuxPlayer platform, sharing only writes ScreenShot.png under
        // persistentDataPath and logs no ShareScreenShot call.
        Game.Login("21");
        var shot = Path.Combine(Application.persistentDataPath, "ScreenShot.png");
        // Deleting first means the file's existence proves this share wrote it.
        File.Delete(shot);
        Game.Screen<Lobby>("lobby").ShareScreenShot();
        Game.Wait(0.2f);
        Assert.True(File.Exists(shot));
        Assert.False(Game.Logged("ShareScreenShot"));

        // As Android, the same calls are expected in the Unity log, and Game.Logged matches them
        // by substring.
        Game.Login("21", RuntimePlatform.Android);
        Game.CreateRoom();
        FPFPlayers.instance.InvitePal();
        // The room number in the shared text comes from Core.FPFDesk, which CreateRoom waits to be
        // nonzero.
        Assert.True(Game.Logged("ShareLink(http://www.game.example/invite, 房间号【" + Core.FPFDesk + "】, 我在 [放炮罚]"));
        Core.core.ShareScreenShot();
        // This share is awaited over frames rather than checked at once.
        Game.Until(() => Game.Logged("ShareScreenShot(" + Application.persistentDataPath + ")"), "the shared screenshot");
        Core.core.Pay("user-1 card-10", "6", "127.0.0.1", "房卡");
        Assert.True(Game.Logged("Pay(user-1 card-10, 6, 127.0.0.1, 房卡)"));
        Core.core.OpenSafari("http://www.game.example");
        Assert.True(Game.Logged("iOS: OpenSafari(http://www.game.example)"));
        Game.NoExceptions();
    }
}
