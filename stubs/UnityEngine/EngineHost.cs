// Stand-in for the engine's player loop: what the Unity engine does between the project's scripts.
// The host example (and the tests, which play the host) builds the scene, registers its assets and
// calls Frame() or Run(); every other member here is the engine's own bookkeeping.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
    public static class EngineHost
    {
        internal static readonly List<GameObject> sceneObjects = new List<GameObject>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
        internal static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> pressing = new HashSet<KeyCode>();
        static readonly Dictionary<string, MethodInfo[]> methods = new Dictionary<string, MethodInfo[]>();
        internal static bool loadScene, quit;
        static int frame;

        /// <summary>Builds the scene's root objects; called at the start and by SceneManager.LoadScene.</summary>
        public static Action BuildScene;

        /// <summary>An asset under Resources (a window prefab, a sprite); a GameObject leaves the scene.</summary>
        public static void AddAsset(string path, Object asset)
        {
            assets[path] = asset;
            if (asset is GameObject go) MakeAsset(go);
        }

        static void MakeAsset(GameObject go)
        {
            go.asset = true;
            sceneObjects.Remove(go);
            foreach (var child in go.transform.children) MakeAsset(child.gameObject);
        }

        /// <summary>The key (or KeyCode.Mouse0 for the mouse) is down during the next frame.</summary>
        public static void Press(KeyCode key) { pressing.Add(key); }

        public static void LoadScene()
        {
            // Old scene objects are dropped at once with no OnDisable or OnDestroy call, which
            // Unity sends before loading a new scene.
            foreach (var go in sceneObjects.ToList()) DestroyNow(go);
            sceneObjects.Clear();
            destroyQueue.Clear();
            if (BuildScene != null) BuildScene();
        }

        /// <summary>The device paused or resumed the application.</summary>
        public static void Pause(bool pause) { Broadcast("OnApplicationPause", pause); }

        public static void Frame()
        {
            // Each frame advances time by exactly 1/targetFrameRate seconds (60 frames a second
            // when none is set), unlike Unity, which measures the real time between frames.
            Time.deltaTime = 1f / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 60);
            Time.time += Time.deltaTime;
            frame++;
            pressed.Clear();
            pressed.UnionWith(pressing);
            pressing.Clear();
            var live = Behaviours();
            foreach (var mb in live)
                if (Running(mb) && !mb.started) { mb.started = true; Call(mb, "Start"); }
            // FixedUpdate runs exactly once per frame here, where Unity runs it zero or more times
            // to keep pace with its fixed timestep.
            foreach (var mb in live) if (Running(mb) && mb.started) Call(mb, "FixedUpdate");
            foreach (var mb in live) if (Running(mb) && mb.started) Call(mb, "Update");
            foreach (var co in Coroutines())
                if (!(co.wait is WaitForEndOfFrame) && Ready(co)) Step(co);
            foreach (var co in Coroutines())
                if (co.wait is WaitForEndOfFrame) Step(co);
            foreach (var obj in destroyQueue.ToList()) DestroyNow(obj);
            destroyQueue.Clear();
            if (loadScene) { loadScene = false; LoadScene(); }
        }

        /// <summary>Runs frames at the target frame rate until Application.Quit, calling eachFrame after each.</summary>
        public static void Run(Action eachFrame)
        {
            quit = false;
            LoadScene();
            while (!quit)
            {
                var start = DateTime.UtcNow;
                Frame();
                eachFrame();
                var left = TimeSpan.FromSeconds(Time.deltaTime) - (DateTime.UtcNow - start);
                if (left > TimeSpan.Zero) Thread.Sleep(left);
            }
            Broadcast("OnApplicationQuit", GameObject.NoValue);
        }

        static List<MonoBehaviour> Behaviours()
        {
            return sceneObjects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
        }

        static bool Running(MonoBehaviour mb) { return !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy; }

        static List<Coroutine> Coroutines()
        {
            return sceneObjects.SelectMany(g => g.components.OfType<MonoBehaviour>()).SelectMany(m => m.coroutines).ToList();
        }

        static bool Ready(Coroutine co)
        {
            if (frame <= co.yieldFrame) return false;
            if (co.wait is WWW www) return www.isDone;
            if (co.wait is Coroutine inner) return inner.done;
            // Any other yielded value, a nested IEnumerator for one, resumes on the next frame
            // here, whereas Unity runs a yielded IEnumerator to its end first.
            return Time.time >= co.resumeAt;
        }

        internal static void Step(Coroutine co)
        {
            if (co.done) return;
            bool more;
            try { more = co.routine.MoveNext(); }
            catch (Exception e) { Debug.LogException(e); more = false; }
            if (!more) { co.done = true; co.owner.coroutines.Remove(co); return; }
            co.wait = co.routine.Current;
            co.resumeAt = co.wait is WaitForSeconds w ? Time.time + w.seconds : 0;
            co.yieldFrame = frame;
        }

        static void Broadcast(string message, object value)
        {
            foreach (var mb in Behaviours())
            {
                var m = FindMethod(mb.GetType(), message, value);
                if (m != null) Invoke(mb, m, m.GetParameters().Length == 0 ? null : new[] { value });
            }
        }

        /// <summary>
        /// Destroying marks objects and stops coroutines but sends neither OnDisable nor OnDestroy,
        /// both of which Unity sends.
        /// </summary>
        static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject go)
            {
                if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
                go.transform.parentTransform = null;
                Destroyed(go);
            }
            else if (obj is Component c)
            {
                c.destroyed = true;
                c.gameObject.components.Remove(c);
                if (c is MonoBehaviour mb) mb.StopAllCoroutines();
            }
        }

        static void Destroyed(GameObject go)
        {
            go.destroyed = true;
            sceneObjects.Remove(go);
            foreach (var c in go.components)
            {
                c.destroyed = true;
                if (c is MonoBehaviour mb) mb.StopAllCoroutines();
            }
            foreach (var child in go.m_Transform.children) Destroyed(child.gameObject);
        }

        /// <summary>Awake and OnEnable when an object becomes active in the hierarchy; its coroutines stop when it goes.</summary>
        internal static void Activated(GameObject go, bool wasActive)
        {
            bool now = go.activeInHierarchy;
            if (now && !wasActive) WakeTree(go);
            if (!now && wasActive) SleepTree(go);
        }

        static void WakeTree(GameObject go)
        {
            if (!go.activeInHierarchy) return;
            foreach (var mb in go.components.OfType<MonoBehaviour>().ToList()) Wake(mb);
            foreach (var child in go.transform.children.ToList()) WakeTree(child.gameObject);
        }

        static void SleepTree(GameObject go)
        {
            // Going inactive stops coroutines as in Unity, but no OnDisable is sent.
            foreach (var mb in go.components.OfType<MonoBehaviour>()) mb.StopAllCoroutines();
            foreach (var child in go.transform.children) SleepTree(child.gameObject);
        }

        internal static void Wake(MonoBehaviour mb)
        {
            if (!mb.awoken) { mb.awoken = true; Call(mb, "Awake"); }
            if (mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy) Call(mb, "OnEnable");
        }

        internal static void Call(MonoBehaviour mb, string name)
        {
            var m = FindMethod(mb.GetType(), name, GameObject.NoValue);
            if (m != null && m.GetParameters().Length == 0) Invoke(mb, m, null);
        }

        internal static void Invoke(MonoBehaviour mb, MethodInfo m, object[] args)
        {
            try { m.Invoke(mb, args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
        }

        /// <summary>The method of that name that takes the value (or takes nothing), whatever its visibility.</summary>
        internal static MethodInfo FindMethod(Type type, string name, object value)
        {
            var key = type.FullName + "." + name;
            if (!methods.TryGetValue(key, out var found))
            {
                var list = new List<MethodInfo>();
                for (var t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                    list.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where(m => m.Name == name));
                methods[key] = found = list.ToArray();
            }
            if (value != GameObject.NoValue)
            {
                var one = found.FirstOrDefault(m => m.GetParameters().Length == 1 && (value == null ? !m.GetParameters()[0].ParameterType.IsValueType : m.GetParameters()[0].ParameterType.IsInstanceOfType(value)));
                if (one != null) return one;
            }
            return found.FirstOrDefault(m => m.GetParameters().Length == 0);
        }
    }
}
