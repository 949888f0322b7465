/*
 * Creates UI prefabs under four child containers of one singleton object: "window", "main", "hint"
 * and "line". Window, Main and RunLine load from Resources under "Windows/", destroy any object
 * already stored in Core.windows under the same key and store the new one. Through these calls
 * each name therefore has at most one live instance. The hint methods share the single HintWindow
 * slot, so each new hint replaces the last one. Awake must run before any static method is called,
 * because all of them go through self.
 */
using UnityEngine;

public class Creat : MonoBehaviour {

    /// <summary>
    /// Set in Awake; every static method dereferences it.
    /// </summary>
    public static Creat self;
    public GameObject[] HintPrefab;
    public GameObject HintWindow;

	// Use this for initialization
	void Awake () {
        self = this;
    }
	
	// Update is called once per frame
	void Update () {
        
    }

    public static GameObject Window(string window)
    {
        // A destroyed UnityEngine.Object compares equal to null, so a window that was already
        // closed is skipped instead of being destroyed again.
        if (Core.windows[window] != null)
        {
            Destroy(Core.windows[window]);
        }

        GameObject prefab = Resources.Load<GameObject>("Windows/" + window);
        GameObject win = Instantiate(prefab);
        Core.windows[window] = win;

        // Passing false keeps the prefab's own local layout inside the container instead of
        // preserving its world position.
        win.transform.SetParent(self.transform.FindChild("window"),false);
        return win;
    }

    /// <summary>
    /// Works the same as Window but uses the "main" container. Both share the keys in Core.windows,
    /// so opening a name through one method replaces an instance opened through the other.
    /// </summary>
    public static GameObject Main(string main)
    {
        if (Core.windows[main] != null)
        {
            Destroy(Core.windows[main]);
        }

        GameObject prefab = Resources.Load<GameObject>("Windows/" + main);
        GameObject win = Instantiate(prefab);
        Core.windows[main] = win;

        win.transform.SetParent(self.transform.FindChild("main"),false);
        return win;
    }

    /// <summary>
    /// Every hint variant clones HintPrefab[0]; they differ only in which Hint method configures
    /// the clone.
    /// </summary>
    public static GameObject Hint(string Content)
    {
        if (self.HintWindow != null)
        {
            Destroy(self.HintWindow);
        }

        GameObject win = Instantiate(self.HintPrefab[0]);
        win.transform.SetParent(self.transform.FindChild("hint"),false);
        win.GetComponent<Hint>().SetHint(Content);

        self.HintWindow = win;
        return win;
    }

    public static GameObject Hint(string Content,float time,bool clicktodestroy)
    {
        if (self.HintWindow != null)
        {
            Destroy(self.HintWindow);
        }

        GameObject win = Instantiate(self.HintPrefab[0]);
        win.transform.SetParent(self.transform.FindChild("hint"), false);
        win.GetComponent<Hint>().SetHint(Content,time,clicktodestroy);

        self.HintWindow = win;
        return win;
    }

    public static GameObject FoceHint(string Content)
    {
        if (self.HintWindow != null)
        {
            Destroy(self.HintWindow);
        }

        GameObject win = Instantiate(self.HintPrefab[0]);
        win.transform.SetParent(self.transform.FindChild("hint"), false);
        win.GetComponent<Hint>().ForceHint(Content);

        self.HintWindow = win;
        return win;
    }

    public static GameObject ConnectionHint(string Content)
    {
        if (self.HintWindow != null)
        {
            Destroy(self.HintWindow);
        }

        GameObject win = Instantiate(self.HintPrefab[0]);
        win.transform.SetParent(self.transform.FindChild("hint"), false);
        win.GetComponent<Hint>().TimeOutReStart(Content);

        self.HintWindow = win;
        return win;
    }

    /// <summary>
    /// Uses the fixed key "notify" and the "line" container, and returns nothing.
    /// </summary>
    public static void RunLine() {
        if (Core.windows["notify"] != null)
        {
            Destroy(Core.windows["notify"]);
        }

        GameObject prefab = Resources.Load<GameObject>("Windows/notify");
        GameObject win = Instantiate(prefab);
        Core.windows["notify"] = win;

        win.transform.SetParent(self.transform.FindChild("line"), false);
    }
}
