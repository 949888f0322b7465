// Stand-in for the iTween tween script: a tween is a component on its target that runs over the
// player loop's frames for "time" (or distance / "speed") after "delay", moves, scales or counts
// from "from" to "to", sends "onupdate" with each value (an int when "from" is an int) and
// "oncomplete" at the end. A new tween of one kind replaces that kind's running tween.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, easeOutQuad, easeInOutQuad }

    string kind;
    Hashtable args;
    float elapsed, duration;
    Vector3 from, to;
    bool begun;

    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
        return hash;
    }

    public static void MoveTo(GameObject target, Vector3 position, float time) { MoveTo(target, Hash("position", position, "time", time)); }
    public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "move", args); }
    public static void ScaleTo(GameObject target, Vector3 scale, float time) { Launch(target, "scale", Hash("scale", scale, "time", time)); }
    public static void ValueTo(GameObject target, Hashtable args) { Launch(target, "value", args); }

    static void Launch(GameObject target, string kind, Hashtable args)
    {
        foreach (var running in target.GetComponents<iTween>())
            if (running.kind == kind) Destroy(running);
        var tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.args = args;
    }

    float Number(string key, float otherwise) { return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise; }

    void Update()
    {
        elapsed += Time.deltaTime;
        if (!begun)
        {
            if (elapsed < Number("delay", 0)) return;
            begun = true;
            elapsed = 0;
            from = kind == "move" ? transform.position : kind == "scale" ? transform.localScale : new Vector3(Number("from", 0), 0, 0);
            to = kind == "move" ? (Vector3)args["position"] : kind == "scale" ? (Vector3)args["scale"] : new Vector3(Number("to", 0), 0, 0);
            duration = args.ContainsKey("speed") ? Vector3.Distance(from, to) / Number("speed", 1) : Number("time", 1);
        }
        float t = duration <= 0 ? 1 : Math.Min(1, elapsed / duration);
        Apply(Ease(t));
        if (t < 1) return;
        if (args.ContainsKey("oncomplete")) SendMessage((string)args["oncomplete"], null, SendMessageOptions.DontRequireReceiver);
        Destroy(this);
    }

    float Ease(float t)
    {
        switch (args.ContainsKey("easetype") ? (EaseType)args["easetype"] : EaseType.easeOutQuad)
        {
            case EaseType.linear: return t;
            case EaseType.easeInOutQuad: return t < 0.5f ? 2 * t * t : 1 - 2 * (1 - t) * (1 - t);
            default: return 1 - (1 - t) * (1 - t);
        }
    }

    void Apply(float e)
    {
        var now = Vector3.Lerp(from, to, e);
        if (kind == "move") transform.position = now;
        if (kind == "scale") transform.localScale = now;
        if (kind == "value" && args.ContainsKey("onupdate"))
            SendMessage((string)args["onupdate"], args["from"] is int ? (object)(int)Math.Round(now.x) : now.x, SendMessageOptions.DontRequireReceiver);
    }
}
