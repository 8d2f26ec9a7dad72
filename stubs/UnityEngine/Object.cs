// Stand-in for the Unity engine's object model: Object (with Unity's == under which a destroyed
// object equals null), GameObject, Component, Transform, Behaviour and MonoBehaviour. Not the
// engine: just enough scene graph for the game's scripts to run under a host's frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public partial class Object
    {
        internal bool destroyed;

        public string name { get; set; }
        public HideFlags hideFlags { get; set; }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.destroyed;
            bool bNull = (object)b == null || b.destroyed;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static implicit operator bool(Object o) { return o != null; }

        public override bool Equals(object other) { return other is Object o ? this == o : other == null && destroyed; }

        public override int GetHashCode() { return base.GetHashCode(); }

        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        /// <summary>
        /// Destroys the object at once, so code after this call already sees it as null. In Unity,
        /// Destroy without a delay takes effect only at the end of the current frame.
        /// </summary>
        public static void Destroy(Object obj) { DestroyImmediate(obj); }

        public static void Destroy(Object obj, float t)
        {
            if (t <= 0) DestroyImmediate(obj);
            else PlayerLoop.Schedule(Time.time + t, () => DestroyImmediate(obj));
        }

        public static void DestroyImmediate(Object obj)
        {
            if ((object)obj == null || obj.destroyed) return;
            if (obj is GameObject go) go.DestroyTree();
            else if (obj is Component c) c.DestroyComponent();
            else obj.destroyed = true;
        }

        public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            T copy = Instantiate(original);
            GameObject go = copy is Component c ? c.gameObject : copy as GameObject;
            if (go != null) go.transform.SetParent(parent, false);
            return copy;
        }

        public static Object Instantiate(Object original)
        {
            if (original is GameObject go) return go.Clone(null);
            if (original is Component c) return c.gameObject.Clone(null).GetComponent(c.GetType());
            return (Object)original.MemberwiseClone();
        }

        public static T FindObjectOfType<T>() where T : Object { return FindObjectsOfType<T>().FirstOrDefault(); }

        public static T[] FindObjectsOfType<T>() where T : Object { return FindObjectsOfType(typeof(T)).Cast<T>().ToArray(); }

        public static Object[] FindObjectsOfType(Type type)
        {
            var found = new List<Object>();
            foreach (GameObject go in PlayerLoop.SceneObjects())
            {
                if (!go.activeInHierarchy) continue;
                if (type.IsInstanceOfType(go)) found.Add(go);
                foreach (Component c in go.components) if (type.IsInstanceOfType(c) && !c.destroyed) found.Add(c);
            }
            return found.ToArray();
        }
    }

    public enum HideFlags { None = 0, HideInHierarchy = 1, HideInInspector = 2, DontSaveInEditor = 4, NotEditable = 8, DontSaveInBuild = 16, DontUnloadUnusedAsset = 32, DontSave = 52, HideAndDontSave = 61 }

    public partial class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool inScene;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name) : this(name, true) { }

        public GameObject(string name, params Type[] components) : this(name, true)
        {
            foreach (Type t in components) AddComponent(t);
        }

        // An asset (a prefab from a bundle) lives outside the scene: no messages, not found by Find.
        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            this.inScene = inScene;
            AddComponent(typeof(Transform));
            if (inScene) PlayerLoop.Add(this);
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public GameObject gameObject { get { return this; } }
        // Nothing here deactivates an object, so a live object is active (a destroyed one's
        // children are destroyed with it).
        public bool activeInHierarchy { get { return !destroyed; } }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            // The component's name is copied once, here, so renaming the GameObject later leaves
            // its components' names unchanged. In Unity, a component's name is always its
            // GameObject's name.
            c.name = name;
            components.Add(c);
            if (c is MonoBehaviour mb && inScene && activeInHierarchy) mb.Activate();
            return c;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components) if (!c.destroyed && type.IsInstanceOfType(c)) return c;
            return null;
        }

        public Component GetComponent(string type)
        {
            foreach (Component c in components) if (!c.destroyed && c.GetType().Name == type) return c;
            return null;
        }

        public T[] GetComponents<T>() { return components.Where(c => !c.destroyed).OfType<T>().ToArray(); }

        public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>().FirstOrDefault(); }

        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            var list = new List<T>();
            Collect(list, includeInactive);
            return list.ToArray();
        }

        void Collect<T>(List<T> list, bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy) return;
            list.AddRange(GetComponents<T>());
            foreach (Transform child in transform.children) child.gameObject.Collect(list, includeInactive);
        }

        public static GameObject Find(string name)
        {
            if (name.Contains("/"))
            {
                string[] parts = name.TrimStart('/').Split(new[] { '/' }, 2);
                GameObject root = PlayerLoop.SceneObjects().FirstOrDefault(g => g.transform.parent == null && g.name == parts[0] && g.activeInHierarchy);
                Transform t = root == null ? null : root.transform.Find(parts[1]);
                return t == null || !t.gameObject.activeInHierarchy ? null : t.gameObject;
            }
            return PlayerLoop.SceneObjects().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }

        internal void DestroyTree()
        {
            foreach (Transform child in transform.children.ToArray()) child.gameObject.DestroyTree();
            bool wasActive = activeInHierarchy;
            foreach (Component c in components.ToArray())
            {
                if (c is MonoBehaviour mb)
                {
                    if (wasActive && mb.enabled && mb.awoken) mb.Message("OnDisable");
                    if (mb.awoken) mb.Message("OnDestroy");
                }
                c.destroyed = true;
            }
            if (transform.parent != null) transform.parent.children.Remove(transform);
            destroyed = true;
            PlayerLoop.Remove(this);
        }

        // A copy of this object and its children in the scene: components of the same types with
        // their fields copied (references into the copied tree point at the copies).
        internal GameObject Clone(Transform parent)
        {
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject copy = CloneTree(parent, map);
            foreach (var pair in map)
            {
                if (!(pair.Key is Component src) || src is Transform) continue;
                foreach (var f in FieldsOf(src.GetType()))
                {
                    // Every non-readonly instance field is copied, private ones included, and a
                    // reference to anything outside the copied tree, such as a list or array, is
                    // shared with the original. Unity copies only serialized fields and gives the
                    // clone its own arrays and lists.
                    object v = f.GetValue(src);
                    if (v != null && map.TryGetValue(v, out object mapped)) v = mapped;
                    f.SetValue(pair.Value, v);
                }
            }
            copy.name = name + "(Clone)";
            foreach (var pair in map)
                if (pair.Value is MonoBehaviour mb && mb.gameObject.activeInHierarchy) mb.Activate();
            return copy;
        }

        GameObject CloneTree(Transform parent, Dictionary<object, object> map)
        {
            var copy = new GameObject(name, false);
            copy.inScene = true;
            PlayerLoop.Add(copy);
            map[this] = copy;
            map[transform] = copy.transform;
            if (parent != null) copy.transform.SetParent(parent, false);
            // Only position and scale are copied, so the clone's eulerAngles stay zero. In Unity,
            // a clone keeps the original's rotation.
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localScale = transform.localScale;
            foreach (Component c in components)
            {
                if (c is Transform || c.destroyed) continue;
                var cc = (Component)Activator.CreateInstance(c.GetType(), true);
                cc.gameObject = copy;
                cc.name = copy.name;
                if (c is Behaviour b) ((Behaviour)cc).enabledField = b.enabled;
                copy.components.Add(cc);
                map[c] = cc;
            }
            foreach (Transform child in transform.children.ToArray()) child.gameObject.CloneTree(copy.transform, map);
            return copy;
        }

        static IEnumerable<System.Reflection.FieldInfo> FieldsOf(Type t)
        {
            for (; t != null && t != typeof(MonoBehaviour) && t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly))
                    if (!f.IsInitOnly) yield return f;
        }
    }

    public partial class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
        public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
        public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return gameObject.GetComponentsInChildren<T>(includeInactive); }

        internal virtual void DestroyComponent()
        {
            // Destroying a Transform here destroys its whole GameObject. Unity refuses to destroy
            // a Transform and logs an error instead.
            if (this is Transform) { Destroy(gameObject); return; }
            if (this is MonoBehaviour mb)
            {
                if (mb.enabled && gameObject.activeInHierarchy && mb.awoken) mb.Message("OnDisable");
                if (mb.awoken) mb.Message("OnDestroy");
            }
            destroyed = true;
            gameObject.components.Remove(this);
        }
    }

    public partial class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentField;

        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = Vector3.one;
        public Vector3 eulerAngles { get; set; }

        public Vector3 position
        {
            // World position is the sum of the parents' local positions, ignoring their rotation
            // and scale. In Unity, a parent's rotation and scale also move its children.
            get { return parentField == null ? localPosition : parentField.position + localPosition; }
            set { localPosition = parentField == null ? value : value - parentField.position; }
        }

        public Transform parent { get { return parentField; } set { SetParent(value, true); } }

        public void SetParent(Transform p) { SetParent(p, true); }

        public void SetParent(Transform p, bool worldPositionStays)
        {
            Vector3 world = position;
            if (parentField != null) parentField.children.Remove(this);
            parentField = p;
            if (p != null) p.children.Add(this);
            if (worldPositionStays) position = world;
        }

        public Transform Find(string path)
        {
            Transform t = this;
            foreach (string part in path.Split('/'))
            {
                t = t.children.FirstOrDefault(c => c.gameObject.name == part);
                if (t == null) return null;
            }
            return t;
        }
    }

    public partial class Behaviour : Component
    {
        internal bool enabledField = true;

        public bool enabled
        {
            get { return enabledField; }
            set
            {
                if (enabledField == value) return;
                enabledField = value;
                if (this is MonoBehaviour mb && gameObject.inScene && gameObject.activeInHierarchy)
                {
                    if (value) mb.Activate(); else mb.Message("OnDisable");
                }
            }
        }

        public bool isActiveAndEnabled { get { return enabledField && gameObject.activeInHierarchy; } }
    }

    public class Coroutine : YieldInstruction
    {
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal MonoBehaviour owner;
        internal object waitingOn;
        internal float resumeAt;
        internal bool done;
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public partial class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        internal void Activate()
        {
            if (!awoken)
            {
                awoken = true;
                Message("Awake");
                if (destroyed) return;
            }
            if (enabledField && gameObject.activeInHierarchy) Message("OnEnable");
        }

        internal void Message(string method, params object[] args)
        {
            var m = PlayerLoop.FindMessage(GetType(), method, args.Length);
            if (m != null) m.Invoke(this, args);
        }

        public void Invoke(string methodName, float time)
        {
            PlayerLoop.Schedule(Time.time + time, () => { if (!destroyed) Message(methodName); });
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            // Nothing checks that the GameObject is active before the coroutine starts. Unity
            // refuses, with an error, to start a coroutine on an inactive GameObject.
            var co = new Coroutine { owner = this };
            co.stack.Push(routine);
            PlayerLoop.Step(co);
            if (!co.done) PlayerLoop.AddCoroutine(co);
            return co;
        }
    }
}
