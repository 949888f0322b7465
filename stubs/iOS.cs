// Stand-in for the iOS native plug-in bridge (a device): each call only logs what the native side
// was asked to do.
using UnityEngine;

public static class iOS
{
    static void Native(string call, params string[] args) { Debug.Log("iOS: " + call + "(" + string.Join(", ", args) + ")"); }

    public static void Pay(string AccountAndGoodInfo, string price, string ip, string title) { Native("Pay", AccountAndGoodInfo, price, ip, title); }
    public static void OpenSafari(string url) { Native("OpenSafari", url); }
    public static void ShareLink(string url, string title, string info) { Native("ShareLink", url, title, info); }
    public static void ShareScreenShot() { Native("ShareScreenShot", Application.persistentDataPath); }
    public static void ShareShow(string url, string title, string describe, string icon) { Native("ShareShow", url, title, describe, icon); }
    public static void WXLogin() { Native("WXLogin"); }
}
