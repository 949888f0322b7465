// The window prefabs under Resources/Windows, built as the scene's prefabs would hold them: each
// screen's component on its GameObject with the children and references its code reads.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each window prefab in code and registers it as an asset under a "Windows/" path, along
/// with the per-seat smile sprites. Register drives everything. Each builder makes an inactive root
/// with Root and attaches the screen's component. It then uses At and Add&lt;T&gt; to create child
/// nodes by slash-separated path and wire them into that component's fields, and Add registers the
/// root and activates it. At reuses existing nodes and re-applies the active flag on the last node,
/// so a later call on a path overrides an earlier one, and call order decides which nodes end up
/// hidden.
/// </summary>
public static class Windows
{
    public static void Register()
    {
        Add("login", Login());
        Add("lobby", Lobby());
        Add("FPF", FPF());
        Add("FPFSUM", FPFSUM());
        Add("info", Info());
        Add("inputPassWord", InputPassWord());
        Add("BreakDeskBoard", BreakDeskBoard());
        Add("Records", Records());
        Add("feedback", Feedback());
        Add("Interaction", Interaction());
        Add("notify", Notify());
        // Voice runs once per name, so the left and right prefabs are separate trees even though
        // both roots are named "voice".
        Add("voiceleft", Voice());
        Add("voiceright", Voice());
        // Registers 9 × 2 = 18 sprites at Smile/<i>/<f>; for example, i = 3 and f = 1 gives
        // Smile/3/1 named smile31.
        for (int i = 0; i < 9; i++)
            for (int f = 0; f < 2; f++) EngineHost.AddAsset("Smile/" + i + "/" + f, new Sprite { name = "smile" + i + f });
    }

    static void Add(string name, GameObject prefab)
    {
        // The root is registered first and activated after, so it stays inactive for the whole
        // time its builder wires fields.
        EngineHost.AddAsset("Windows/" + name, prefab);
        prefab.SetActive(true);
    }

    static GameObject Root(string name)
    {
        var go = new GameObject(name);
        // Roots start inactive, and Add turns them on only after the whole tree is built.
        go.SetActive(false);
        return go;
    }

    /// <summary>The node at that path under root, made with any missing parents.</summary>
    public static GameObject At(GameObject root, string path, bool active = true)
    {
        var t = root.transform;
        // Walks the path one segment at a time. For "a/b/c" with only "a" present, it finds a,
        // creates b under a, then creates c under b. Passing false to SetParent keeps each new
        // node's local transform instead of preserving its world position.
        foreach (var part in path.Split('/'))
        {
            var next = t.FindChild(part);
            if (next == null) { next = new GameObject(part).transform; next.SetParent(t, false); }
            t = next;
        }
        // Only the last node gets the active flag, and parents created along the way keep their
        // default state. Calling At again on an existing path re-applies the flag, which is how
        // later calls hide or show nodes made earlier.
        t.gameObject.SetActive(active);
        return t.gameObject;
    }

    static T Add<T>(GameObject root, string path, bool active = true) where T : Component, new()
    {
        // Each call adds another component, so two Add calls on one path put both components on
        // the same node.
        return At(root, path, active).AddComponent<T>();
    }

    static Sprite[] Sprites(int n) { return Enumerable.Range(0, n).Select(i => new Sprite { name = "s" + i }).ToArray(); }

    static Head HeadAt(GameObject root, string path)
    {
        var head = Add<Head>(root, path);
        // The Head component and the Image it holds sit on different nodes, with the Image two
        // levels down under headmask.
        head.head = Add<Image>(root, path + "/headmask/head");
        return head;
    }

    static NickName NameAt(GameObject root, string path, bool active = true)
    {
        var name = Add<NickName>(root, path, active);
        // The mask shares the NickName node, and the text is a child named "name", so a path
        // ending in name yields .../name/name for the Text.
        name.gameObject.AddComponent<RectMask2D>();
        Add<Text>(root, path + "/name");
        return name;
    }

    static GameObject Login()
    {
        var w = Root("login");
        var login = w.AddComponent<global::Login>();
        login.WXLoginBtn = At(w, "wx", false);
        login.TestID = Add<InputField>(w, "testid", false);
        login.notice = Add<Text>(w, "notice");
        login.txt = Add<Text>(w, "txt");
        login.process = Add<Slider>(w, "process", false);
        At(w, "mantain", false);
        return w;
    }

    static GameObject Lobby()
    {
        var w = Root("lobby");
        var lobby = w.AddComponent<global::Lobby>();
        lobby.head = HeadAt(w, "head");
        lobby.nickname = NameAt(w, "nickname");
        lobby.roomcard = Add<Text>(w, "roomcard");
        lobby.ID = Add<Text>(w, "ID");
        lobby.round = 2;
        lobby.xi = 100;
        return w;
    }

    static GameObject FPF()
    {
        var w = Root("FPF");
        var fpf = w.AddComponent<global::FPF>();
        fpf.roomname = Add<Text>(w, "roomname");
        fpf.round = Add<Text>(w, "round");
        fpf.top = Add<Text>(w, "top");
        var players = Add<FPFPlayers>(w, "players");
        players.status = Sprites(3);
        // Builds three seats, players/0 to players/2, each in the same way through Seat.
        for (int i = 0; i < 3; i++) Seat(w, "players/" + i);
        Add<Paidun>(w, "dun", false).lefttxt = Add<Text>(w, "dun/Text");
        At(w, "desk/dun");
        At(w, "desk/invite", false);
        Add<Animator>(w, "sendcard");
        Add<Animator>(w, "huangzhuang");
        At(w, "outline", false);
        Add<SameIpTip>(w, "sameiptip", false).tip = Add<Text>(w, "sameiptip/Text");
        var cards = At(w, "MyCards");
        fpf.MyCards = cards.transform;
        cards.AddComponent<PHZcaseX>();
        cards.AddComponent<Animator>();
        // The child's name is a single space and is used as is; the node gets a LayoutElement
        // alongside the caseXChild and stays inactive.
        Add<caseXChild>(w, "MyCards/ ", false).gameObject.AddComponent<LayoutElement>();
        At(w, "MyCards/case", false);
        // Makes four card slots under MyCards/case, and each slot node carries both a PHZCard and
        // an Image.
        for (int i = 0; i < 4; i++) { Add<PHZCard>(w, "MyCards/case/" + i); Add<Image>(w, "MyCards/case/" + i); }
        At(w, "MyCards/first");
        Add<PHZDragingCard>(w, "DragingCard", false).gameObject.AddComponent<Image>();
        At(w, "outs");
        var outcard = Add<FPFOutCard>(w, "outcard");
        outcard.gameObject.AddComponent<Image>();
        outcard.on = new Sprite { name = "on" };
        outcard.off = new Sprite { name = "off" };
        Add<PHZShowCard>(w, "showcard", false).gameObject.AddComponent<Image>();
        Add<PHZWord>(w, "word", false);
        for (int i = 0; i < 4; i++) Add<Image>(w, "word/" + i, false);
        Add<FPFBadCard>(w, "bad", false).gameObject.AddComponent<Image>();
        var wei = Add<OutCheckWei>(w, "weitip", false);
        At(w, "weitip/back");
        Add<Text>(w, "weitip/Text");
        var confirm = Add<ConfirmOrCancel>(w, "confirm", false);
        var actions = Add<FPFActions>(w, "action", false);
        // Gives each of hu, peng and chi two children named 1 and 0, both active.
        foreach (var a in new[] { "hu", "peng", "chi" }) { At(w, "action/" + a + "/1"); At(w, "action/" + a + "/0"); }
        var chi = Add<FPFChi>(w, "bichi");
        At(w, "bichi/action", false);
        chi.tip = Add<Text>(w, "bichi/action/tip");
        chi.selected = At(w, "bichi/selected", false);
        foreach (var c in new[] { "tpl", "1", "xiegang", "deng" }) At(w, "bichi/selected/" + c, false);
        for (int i = 0; i < 3; i++) Add<Image>(w, "bichi/selected/tpl/" + i);
        chi.selecting = At(w, "bichi/selecting", false);
        Add<bichicards>(w, "bichi/selecting/tpl", false);
        for (int i = 0; i < 3; i++) Add<Image>(w, "bichi/selecting/tpl/" + i);
        At(w, "bichi/selecting/cancle");
        actions.fpfchi = chi;
        actions.confirmorcancel = confirm;
        Add<hudong>(w, "hudong");
        for (int i = 0; i < 3; i++)
        {
            var anim = Add<GiftAnim>(w, "hudong/" + i + "/anim");
            anim.gameObject.AddComponent<Image>();
            anim.anim = Sprites(2);
            anim.delay = 1;
            anim.space = 0.1f;
            anim.enddelay = 0.5f;
            anim.sound = "gift" + i;
            // Hides each gift slot. Only the slot's own flag is set here, so its anim child keeps
            // the active flag it was made with.
            At(w, "hudong/" + i, false);
        }
        var video = Add<FPFVideo>(w, "video", false);
        // At finds the existing desk/invite node, so hide holds the same inactive invite object
        // created earlier rather than a new one.
        video.hide = new[] { At(w, "desk/invite", false) };
        // The play button starts hidden, while every other video control starts active.
        video.c_play = Add<Button>(w, "video/play", false);
        video.c_pause = Add<Button>(w, "video/pause");
        video.c_speedup = Add<Button>(w, "video/speedup");
        video.c_speeddown = Add<Button>(w, "video/speeddown");
        video.c_replay = Add<Button>(w, "video/replay");
        video.c_quit = Add<Button>(w, "video/quit");
        return w;
    }

    static void Seat(GameObject w, string s)
    {
        // The FPFTurn and FPFXi components share the seat node, and the turn marker is a separate
        // inactive child.
        Add<FPFTurn>(w, s).Turn = At(w, s + "/turn", false);
        Add<FPFXi>(w, s).xi = Add<Text>(w, s + "/xi");
        HeadAt(w, s + "/box/info/head");
        // Smile sits on an Image inside the head mask, as a sibling of the Image that the Head
        // holds.
        Add<Image>(w, s + "/box/info/head/headmask/smile").gameObject.AddComponent<Smile>();
        Add<Image>(w, s + "/box/info/head/headmask/smile/0", false);
        NameAt(w, s + "/box/info/ink/name");
        Add<Text>(w, s + "/box/info/ink/score/Text");
        At(w, s + "/box/info/owner", false);
        Add<Image>(w, s + "/box/info/state");
        At(w, s + "/box/info/voice");
        At(w, s + "/box/waiting", false);
        NameAt(w, s + "/box/waiting/name");
        At(w, s + "/ready", false);
        At(w, s + "/word");
        At(w, s + "/bad");
        At(w, s + "/out");
        var say = Add<fpfsay>(w, s + "/say");
        say.gameObject.AddComponent<Image>();
        say.types = Sprites(6);
        Add<Image>(w, s + "/say/0", false);
        Add<PlayerCards>(w, s + "/handcards");
        At(w, s + "/handcards/group", false);
        // Makes four card templates under handcards/group, each an inactive node with both an
        // FPFViewCard and an Image.
        for (int i = 0; i < 4; i++) { Add<FPFViewCard>(w, s + "/handcards/group/" + i, false); Add<Image>(w, s + "/handcards/group/" + i, false); }
    }

    static GameObject FPFSUM()
    {
        var w = Root("FPFSUM");
        w.AddComponent<global::FPFSUM>();
        Add<Animator>(w, "1", false);
        Add<Animator>(w, "2", false);
        var gao = Add<gaojie>(w, "3", false);
        gao.showofflight = new Sprite { name = "showofflight" };
        gao.showoffbtn = Add<Button>(w, "3/showoff");
        gao.showoffbtn.gameObject.AddComponent<Image>();
        gao.showoffbtn.gameObject.AddComponent<Animator>();
        Add<Image>(w, "3/showoff/0");
        // The huprefab field holds the GameObject of an inactive Text, kept as a template.
        gao.huprefab = Add<Text>(w, "3/hu", false).gameObject;
        // Builds one block per player, with s used twice in the path; s = 1 gives
        // 3/bgbord/set1/boli1/p/.
        for (int s = 0; s < 3; s++)
        {
            string p = "3/bgbord/set" + s + "/boli" + s + "/p/";
            HeadAt(w, p + "head");
            NameAt(w, p + "name");
            foreach (var t in new[] { "id", "info/window/layout/zimo", "info/window/layout/jiepao", "info/window/layout/fangpao", "xi/Text", "score/Text" })
                Add<Text>(w, p + t);
            At(w, p + "info/window/layout/cj");
        }
        return w;
    }

    static GameObject Info()
    {
        var w = Root("info");
        var info = w.AddComponent<global::info>();
        info.head = HeadAt(w, "head");
        info.NAME = NameAt(w, "name");
        info.SEX = Add<Text>(w, "sex");
        info.ID = Add<Text>(w, "id");
        info.IP = Add<Text>(w, "ip");
        info.quitbtn = At(w, "quit", false);
        info.gift = At(w, "gift", false);
        At(w, "board");
        return w;
    }

    static GameObject InputPassWord()
    {
        var w = Root("inputPassWord");
        var input = w.AddComponent<global::InputPassWord>();
        // Makes ten sprites named s0 to s9, one for each index from 0 to 9.
        input.numbers = Sprites(10);
        input.lines = At(w, "lines").transform;
        input.numprefab = Add<Image>(w, "num", false).gameObject;
        return w;
    }

    static GameObject BreakDeskBoard()
    {
        var w = Root("BreakDeskBoard");
        w.AddComponent<BreakBoard>().countdown = Add<Text>(w, "countdown");
        NameAt(w, "board/player");
        Add<Text>(w, "board/title");
        At(w, "board/noselect");
        At(w, "board/selected");
        // The player row template under board/players stays inactive.
        NameAt(w, "board/players/tpl", false);
        return w;
    }

    static GameObject Records()
    {
        var w = Root("Records");
        var b = w.AddComponent<battle>();
        b.layout = At(w, "layout").transform;
        // Creates the six row cells as active nodes, and the two Text calls that follow land on
        // the existing 0 and 1 cells.
        foreach (var c in new[] { "0", "1", "2", "3", "detail", "video" }) At(w, "layout/row/" + c);
        Add<Text>(w, "layout/row/0");
        Add<Text>(w, "layout/row/1");
        // Hides the video cell that was created active, then hides the whole row, leaving the row
        // as an inactive template with its cells already built.
        At(w, "layout/row/video", false);
        At(w, "layout/row", false);
        b.Playerprefab = At(w, "player", false);
        NameAt(w, "player/0");
        Add<Text>(w, "player/1");
        Add<Text>(w, "player/2");
        b.backbutton = At(w, "back", false);
        b.norecords = At(w, "norecords", false);
        b.chazhao = Add<InputField>(w, "chazhao");
        return w;
    }

    static GameObject Feedback()
    {
        var w = Root("feedback");
        var f = w.AddComponent<feedback>();
        f.Content = Add<InputField>(w, "content");
        f.sender = Add<InputField>(w, "sender");
        return w;
    }

    static GameObject Interaction()
    {
        var w = Root("Interaction");
        w.AddComponent<global::Interaction>().chat = Add<InputField>(w, "chat");
        return w;
    }

    static GameObject Notify()
    {
        var w = Root("notify");
        var n = w.AddComponent<global::Notify>();
        // The notify field takes the RectTransform of the root itself, and the other three fields
        // take those of rect and its children.
        n.notify = w.GetComponent<RectTransform>();
        n.rect = At(w, "rect").GetComponent<RectTransform>();
        n.words = Add<Text>(w, "rect/words").GetComponent<RectTransform>();
        n.helper = At(w, "rect/helper").GetComponent<RectTransform>();
        return w;
    }

    static GameObject Voice()
    {
        // Returns a new tree on each call, with its text and record children hidden.
        var w = Root("voice");
        w.AddComponent<Speak>();
        w.AddComponent<Image>();
        Add<Text>(w, "text", false);
        At(w, "record", false);
        return w;
    }
}
