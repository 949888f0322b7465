// The host's part, as the Unity engine does it with the game's one scene: build the scene's root
// objects that Core's start needs, set the inspector values the code reads, and run the player
// loop. No windows are built: a window prefab loads as a blank placeholder.
using System;
using System.Linq;
using UnityEngine;

public static class Scene
{
    /// <summary>
    /// Set by Main from the --debug argument before EngineHost runs Build, which copies it into
    /// core.debug.
    /// </summary>
    public static bool Debug;

    public static void Build()
    {
        // Root builds each root inactive and Build activates all three only at its end, so, as in
        // Unity, no component on them wakes before the values below are set.
        var camera = Root("Main Camera", "MainCamera");
        camera.AddComponent<Camera>();
        var music = camera.AddComponent<BackGroundMusic>();
        // Three named clips; the AudioSource added next starts on the first, login.
        music.clips = new[] { "login", "lobby", "FPF" }.Select(n => new AudioClip { name = n }).ToArray();
        camera.AddComponent<AudioSource>().clip = music.clips[0];

        var canvas = Root("Canvas", "Canvas");
        canvas.AddComponent<Canvas>();
        canvas.AddComponent<TakeScreenShot>();
        // Integer halves of the screen size, so an odd width truncates: a 1281 x 720 screen gives
        // (640, 360).
        canvas.transform.position = new Vector3(Screen.width / 2, Screen.height / 2, 0);

        // Hint is not a scene root: it is registered as the "Hint" asset and also handed to Creat
        // as its one HintPrefab.
        var hint = new GameObject("Hint");
        hint.AddComponent<Hint>().content = Child(hint, "content").AddComponent<UnityEngine.UI.Text>();
        EngineHost.AddAsset("Hint", hint);
        EngineHost.AddAsset("Sprites/headnull", new Sprite { name = "headnull" });

        var main = Root("Core", "Untagged");
        foreach (var name in new[] { "window", "main", "hint", "line" }) Child(main, name);
        main.AddComponent<AudioSource>();
        var core = main.AddComponent<Core>();
        core.Prefabs = new[] { "login", "lobby", "FPF", "FPFSUM", "info", "notify", "inputPassWord", "BreakDeskBoard",
            "Records", "feedback", "how", "Interaction", "voice0", "voice1", "voice2" };
        core.version = 1.0f;
        core.debug = Debug;
        core.Invite = "http://www.game.example/invite";
        core.VoiceUpload = "http://voice.game.example/voice/upload";
        core.VoiceDownload = "http://voice.game.example/voice/";
        // Each array holds 21 sprites, indexes 0 to 20.
        core.PHZBigCards = Enumerable.Range(0, 21).Select(i => new Sprite { name = "big" + i }).ToArray();
        core.PHZSmallCards = Enumerable.Range(0, 21).Select(i => new Sprite { name = "small" + i }).ToArray();
        main.AddComponent<CallBack>();
        main.AddComponent<Creat>().HintPrefab = new[] { hint };
        main.AddComponent<Back>();
        main.AddComponent<Android>();
        main.AddComponent<Record>();

        foreach (var root in new[] { camera, canvas, main }) root.SetActive(true);
    }

    static GameObject Root(string name, string tag)
    {
        var go = new GameObject(name) { tag = tag };
        go.SetActive(false);
        return go;
    }

    static GameObject Child(GameObject parent, string name)
    {
        var go = new GameObject(name);
        // With worldPositionStays false the child keeps its default local values, so it sits at
        // its parent's origin.
        go.transform.SetParent(parent.transform, false);
        return go;
    }
}

public static class Program
{
    public static void Main(string[] args)
    {
        Scene.Debug = args.Contains("--debug");
        EngineHost.BuildScene = Scene.Build;
        string shown = "";
        EngineHost.Run(() =>
        {
            // shown remembers the last address printed, so a line appears only when SvrIP changes;
            // since shown starts empty, an empty address prints nothing.
            if (Core.core && Core.core.SvrIP != shown) Console.WriteLine("game address picked: " + (shown = Core.core.SvrIP));
        });
    }
}
