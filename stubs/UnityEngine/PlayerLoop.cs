// Stand-in for the Unity engine's player loop: the host calls RunFrame(deltaTime) for each frame.
// A frame runs Start/Update on enabled behaviours of active objects, OnRenderImage on behaviours of
// objects that carry a Camera, then due Invokes and coroutine steps.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// In Unity, OnRenderImage gets the image the camera rendered; this stub passes two new blank
    /// screen-sized render textures, so nothing drawn earlier reaches the effect.
    /// </summary>
    public static class PlayerLoop
    {
        class Scheduled
        {
            public float due;
            public Action action;
        }

        static readonly List<GameObject> scene = new List<GameObject>();
        static readonly List<Scheduled> scheduled = new List<Scheduled>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly Dictionary<(Type, string, int), MethodInfo> messages = new Dictionary<(Type, string, int), MethodInfo>();

        /// <summary>Runs one frame of the game with the given delta time in seconds.</summary>
        public static void RunFrame(float deltaTime)
        {
            Time.Advance(deltaTime);
            foreach (MonoBehaviour mb in LiveBehaviours())
            {
                if (!mb.started)
                {
                    mb.started = true;
                    mb.Message("Start");
                }
                if (!mb.destroyed && mb.isActiveAndEnabled) mb.Message("Update");
            }
            foreach (GameObject go in scene.ToArray())
            {
                if (go.destroyed || !go.activeInHierarchy || go.GetComponent<Camera>() == null) continue;
                var src = new RenderTexture(Screen.width, Screen.height, 24);
                var dst = new RenderTexture(Screen.width, Screen.height, 24);
                foreach (Component c in go.components.ToArray())
                    if (c is MonoBehaviour mb && !mb.destroyed && mb.isActiveAndEnabled) mb.Message("OnRenderImage", src, dst);
            }
            foreach (Scheduled s in scheduled.Where(s => s.due <= Time.time).ToArray())
            {
                if (!scheduled.Remove(s)) continue;
                s.action();
            }
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (!co.done && Ready(co)) Step(co);
            }
            coroutines.RemoveAll(c => c.done);
            Input.EndFrame();
        }

        /// <summary>Destroys every scene object and forgets pending work, for a fresh scene.</summary>
        public static void Reset()
        {
            foreach (GameObject go in scene.ToArray()) if (!go.destroyed && go.transform.parent == null) Object.Destroy(go);
            scene.Clear();
            scheduled.Clear();
            coroutines.Clear();
            Time.Reset();
        }

        static IEnumerable<MonoBehaviour> LiveBehaviours()
        {
            foreach (GameObject go in scene.ToArray())
            {
                if (go.destroyed || !go.activeInHierarchy) continue;
                foreach (Component c in go.components.ToArray())
                    if (c is MonoBehaviour mb && !mb.destroyed && mb.enabled && mb.awoken) yield return mb;
            }
        }

        internal static IEnumerable<GameObject> SceneObjects() { return scene.Where(g => !g.destroyed).ToArray(); }
        internal static void Add(GameObject go) { scene.Add(go); }
        internal static void Remove(GameObject go) { scene.Remove(go); }

        internal static void Schedule(float due, Action action)
        {
            scheduled.Add(new Scheduled { due = due, action = action });
        }

        internal static void AddCoroutine(Coroutine co) { coroutines.Add(co); }

        static bool Ready(Coroutine co)
        {
            if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy) { co.done = true; return false; }
            switch (co.waitingOn)
            {
                case WaitForSeconds _: return Time.time >= co.resumeAt;
                case WWW www: return www.isDone;
                case AsyncOperation op: return op.isDone;
                case Coroutine inner: return inner.done;
                default: return true;
            }
        }

        // Runs the coroutine until its next yield (or its end).
        internal static void Step(Coroutine co)
        {
            while (co.stack.Count > 0)
            {
                IEnumerator top = co.stack.Peek();
                if (!top.MoveNext())
                {
                    co.stack.Pop();
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator nested)
                {
                    co.stack.Push(nested);
                    continue;
                }
                co.waitingOn = y;
                if (y is WaitForSeconds w) co.resumeAt = Time.time + w.seconds;
                return;
            }
            co.done = true;
        }

        internal static MethodInfo FindMessage(Type type, string name, int argc)
        {
            var key = (type, name, argc);
            if (messages.TryGetValue(key, out MethodInfo m)) return m;
            for (Type t = type; t != null && m == null; t = t.BaseType)
            {
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == argc);
            }
            messages[key] = m;
            return m;
        }
    }
}
