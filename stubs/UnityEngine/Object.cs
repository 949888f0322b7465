// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component,
// Transform, Behaviour, MonoBehaviour). Not the engine: only what the project's scripts call, done
// as the engine does it (null semantics, end-of-frame Destroy, deep-copy Instantiate, SendMessage,
// the lifecycle calls and coroutines), driven by EngineHost's player loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string m_Name = "";

        public virtual string name { get { return m_Name; } set { m_Name = value; } }

        static bool IsNull(Object o) { return (object)o == null || o.destroyed; }

        // As in the engine, a call on a destroyed object throws.
        internal void Check()
        {
            if (destroyed) throw new MissingReferenceException("The object of type '" + GetType().Name + "' has been destroyed but you are still trying to access it.");
        }

        public static bool operator ==(Object a, Object b)
        {
            if (IsNull(a)) return IsNull(b);
            return !IsNull(b) && ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !IsNull(o); }
        public override bool Equals(object other) { return other is Object o ? this == o : other == null && destroyed; }
        public override int GetHashCode() { return base.GetHashCode(); }
        public override string ToString() { return name + " (" + GetType().Name + ")"; }

        public static void Destroy(Object obj)
        {
            if (obj) EngineHost.destroyQueue.Add(obj);
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            var go = original as GameObject ?? ((Component)(object)original).gameObject;
            var map = new Dictionary<Object, Object>();
            var copy = Clone(go, map);
            foreach (var pair in map.ToList())
                if (pair.Key is Component c) CopyFields(c, (Component)pair.Value, map);
            copy.name = go.name + "(Clone)";
            EngineHost.Activated(copy, false);
            return (T)map[original];
        }

        static GameObject Clone(GameObject src, Dictionary<Object, Object> map)
        {
            var dst = new GameObject(src.name) { tag = src.tag, active = src.active };
            map[src] = dst;
            foreach (var c in src.components)
            {
                if (c.destroyed) continue;
                var d = c is Transform ? dst.transform : (Component)Activator.CreateInstance(c.GetType(), true);
                if (!(c is Transform)) dst.Attach(d);
                map[c] = d;
            }
            foreach (var child in src.transform.children)
            {
                var t = Clone(child.gameObject, map).transform;
                t.parentTransform = dst.transform;
                dst.transform.children.Add(t);
            }
            return dst;
        }

        // As the engine's serializer does, a null string or array field comes out empty.
        static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
        {
            for (var t = src.GetType(); t != typeof(Object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || (f.Attributes & FieldAttributes.NotSerialized) != 0 || !(f.IsPublic || f.IsDefined(typeof(SerializeField)))) continue;
                    object v = f.GetValue(src);
                    if (v == null && f.FieldType == typeof(string)) v = "";
                    if (v == null && f.FieldType.IsArray) v = Array.CreateInstance(f.FieldType.GetElementType(), 0);
                    if (Remap(ref v, map)) f.SetValue(dst, v);
                }
        }

        static bool Remap(ref object v, Dictionary<Object, Object> map)
        {
            if (v == null || v is string || v.GetType().IsValueType) return true;
            if (v is Object o) { if (map.TryGetValue(o, out var c)) v = c; return true; }
            if (v is Array a)
            {
                var n = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) { object e = a.GetValue(i); Remap(ref e, map); n.SetValue(e, i); }
                v = n; return true;
            }
            if (v is IList l && v.GetType().IsGenericType)
            {
                var n = (IList)Activator.CreateInstance(v.GetType());
                foreach (var item in l) { object e = item; Remap(ref e, map); n.Add(e); }
                v = n; return true;
            }
            // A [Serializable] class value is assigned as the same reference, so clone and
            // original share it; Unity's serializer gives the clone its own copy. Other class
            // types are left at their default.
            return (v.GetType().Attributes & TypeAttributes.Serializable) != 0;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;
        internal bool asset;
        internal readonly Transform m_Transform;
        public Transform transform { get { Check(); return m_Transform; } }
        /// <summary>
        /// Any string is accepted; Unity throws for a tag not defined in the project.
        /// </summary>
        public string tag { get; set; } = "Untagged";

        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            this.name = name;
            // Every object gets a RectTransform here; in Unity only UI objects have one and the
            // others have a plain Transform.
            m_Transform = new RectTransform();
            Attach(m_Transform);
            EngineHost.sceneObjects.Add(this);
        }

        internal void Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
        }

        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy
        {
            get { return !destroyed && !asset && active && (m_Transform.parent == null || m_Transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            Check();
            if (active == value) return;
            bool was = activeInHierarchy;
            active = value;
            EngineHost.Activated(this, was);
        }

        public T GetComponent<T>()
        {
            Check();
            foreach (var c in components)
                if (!c.destroyed && c is T t) return t;
            return default(T);
        }

        public T[] GetComponents<T>()
        {
            // Unlike GetComponent, this makes no destroyed check; Unity throws on a destroyed
            // object.
            return components.Where(c => !c.destroyed).OfType<T>().ToArray();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T();
            Attach(c);
            if (activeInHierarchy && c is MonoBehaviour mb) EngineHost.Wake(mb);
            return c;
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return EngineHost.sceneObjects.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
        }

        public void SendMessage(string methodName) { Send(methodName, NoValue, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, object value) { Send(methodName, value, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, object value, SendMessageOptions options) { Send(methodName, value, options); }

        internal static readonly object NoValue = new object();

        void Send(string methodName, object value, SendMessageOptions options)
        {
            Check();
            bool received = false;
            if (activeInHierarchy)
                foreach (var mb in components.OfType<MonoBehaviour>().ToList())
                {
                    var m = EngineHost.FindMethod(mb.GetType(), methodName, value);
                    if (m == null || mb.destroyed) continue;
                    received = true;
                    EngineHost.Invoke(mb, m, m.GetParameters().Length == 0 ? null : new[] { value });
                }
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver! (" + name + ")");
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        GameObject live { get { Check(); return gameObject; } }
        public Transform transform { get { return live.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public T GetComponent<T>() { return live.GetComponent<T>(); }
        public void SendMessage(string methodName) { live.SendMessage(methodName); }
        public void SendMessage(string methodName, object value) { live.SendMessage(methodName, value); }
        public void SendMessage(string methodName, object value, SendMessageOptions options) { live.SendMessage(methodName, value, options); }
    }

    public class Transform : Component
    {
        internal Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        /// <summary>
        /// position is a plain field, not derived from the parents as Unity's world position is.
        /// </summary>
        public Vector3 position;
        public Vector3 localScale = Vector3.one;
        public Vector3 eulerAngles;

        public Transform parent { get { return parentTransform; } set { SetParent(value); } }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }

        public void SetParent(Transform p) { SetParent(p, true); }
        /// <summary>
        /// worldPositionStays is ignored and position is left unchanged; Unity adjusts the local
        /// position to keep the world position when it is true.
        /// </summary>
        public void SetParent(Transform p, bool worldPositionStays)
        {
            bool was = gameObject.activeInHierarchy;
            if (parentTransform != null) parentTransform.children.Remove(this);
            parentTransform = p;
            if (p != null) p.children.Add(this);
            EngineHost.Activated(gameObject, was);
        }

        public Transform Find(string path)
        {
            Transform t = this;
            foreach (var part in path.Split('/'))
            {
                t = t.children.FirstOrDefault(c => c.name == part);
                if (t == null) return null;
            }
            return t;
        }
        public Transform FindChild(string path) { return Find(path); }

        public int GetSiblingIndex() { return parentTransform == null ? 0 : parentTransform.children.IndexOf(this); }
        public void SetSiblingIndex(int index)
        {
            if (parentTransform == null) return;
            var list = parentTransform.children;
            list.Remove(this);
            list.Insert(Math.Max(0, Math.Min(index, list.Count)), this);
        }
        public void SetAsLastSibling() { SetSiblingIndex(int.MaxValue); }
        /// <summary>
        /// Euler angles are summed per axis; Unity composes the rotation in local space, which
        /// gives other angles once more than one axis turns.
        /// </summary>
        public void Rotate(Vector3 eulers) { eulerAngles += eulers; }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition;
        public Vector2 sizeDelta;
        public Vector2 pivot = new Vector2(0.5f, 0.5f);
    }

    public class Behaviour : Component
    {
        [SerializeField] bool m_Enabled = true;
        public bool enabled
        {
            get { return m_Enabled; }
            set
            {
                // Disabling calls nothing here; Unity calls OnDisable.
                if (m_Enabled == value) return;
                m_Enabled = value;
                if (value && this is MonoBehaviour mb && gameObject.activeInHierarchy) EngineHost.Call(mb, "OnEnable");
            }
        }
    }

    public class Coroutine
    {
        internal IEnumerator routine;
        internal MonoBehaviour owner;
        internal object wait;
        internal float resumeAt;
        internal int yieldFrame;
        internal bool done;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        internal readonly List<Coroutine> coroutines = new List<Coroutine>();

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var co = new Coroutine { routine = routine, owner = this };
            coroutines.Add(co);
            EngineHost.Step(co);
            return co;
        }

        public Coroutine StartCoroutine(string methodName)
        {
            var m = EngineHost.FindMethod(GetType(), methodName, GameObject.NoValue);
            return StartCoroutine((IEnumerator)m.Invoke(this, null));
        }

        public void StopAllCoroutines()
        {
            foreach (var co in coroutines) co.done = true;
            coroutines.Clear();
        }
    }
}
