// Stand-in for the Unity player loop: object registry, script messages found by reflection (Awake, OnEnable,
// Start, Update, OnDisable, OnDestroy, ...), activation changes down the hierarchy, deferred Destroy and
// one frame of the loop (driven by UnityEngine.StandIn.Host).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Engine
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<Behaviour> behaviours = new List<Behaviour>();
        internal static readonly List<Collider2D> colliders = new List<Collider2D>();
        internal static readonly List<Camera> cameras = new List<Camera>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static int defer;        // > 0 while a scene or a clone is being built: Awake/OnEnable wait
        internal static int assetBuild;   // > 0 while a prefab asset is being built
        internal static int frame;

        static readonly Dictionary<string, Dictionary<Type, MethodInfo>> s_Methods = new Dictionary<string, Dictionary<Type, MethodInfo>>();
        static readonly Type[] s_Bool = { typeof(bool) };
        static readonly Type[] s_Collider = { typeof(Collider2D) };

        internal static void Register(Component c)
        {
            if (c is Behaviour) behaviours.Add((Behaviour)c);
            if (c is Collider2D) colliders.Add((Collider2D)c);
            if (c is Camera) cameras.Add((Camera)c);
        }

        internal static bool WantsRectTransform(Type t)
        {
            for (; t != null; t = t.BaseType)
                if (t.Namespace == "UnityEngine.UI" || t.FullName == "UnityEngine.Canvas" || t.FullName == "UnityEngine.CanvasGroup") return true;
            return false;
        }

        static MethodInfo Find(Type type, string name)
        {
            Dictionary<Type, MethodInfo> cache;
            if (!s_Methods.TryGetValue(name, out cache)) s_Methods[name] = cache = new Dictionary<Type, MethodInfo>();
            MethodInfo m;
            if (cache.TryGetValue(type, out m)) return m;
            Type[] args = name == "OnApplicationPause" ? s_Bool : name == "OnTriggerEnter2D" ? s_Collider : Type.EmptyTypes;
            for (Type t = type; m == null && t != null && t != typeof(Component); t = t.BaseType)
                m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, args, null);
            cache[type] = m;
            return m;
        }

        // Calls a script message; exceptions are logged and the frame goes on, as in Unity.
        internal static void Send(Component c, string message, object arg = null)
        {
            MethodInfo m = Find(c.GetType(), message);
            if (m == null) return;
            try
            {
                object r = m.Invoke(c, arg == null ? null : new object[] { arg });
                // Any message that returns an IEnumerator is run as a coroutine here, Update and
                // Awake included, although Unity does not accept those two as coroutines.
                if (r is IEnumerator && c is MonoBehaviour) ((MonoBehaviour)c).StartCoroutine((IEnumerator)r);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
        }

        internal static void Wake(Component c)
        {
            if (!c.m_Awoken)
            {
                c.m_Awoken = true;
                Send(c, "Awake");
            }
            Behaviour b = c as Behaviour;
            if (b != null && b.m_Enabled && !b.m_OnEnabled && !b.m_Destroyed && b.m_GameObject.activeInHierarchy)
            {
                b.m_OnEnabled = true;
                Send(b, "OnEnable");
            }
        }

        static void Disable(Behaviour b)
        {
            b.m_OnEnabled = false;
            Send(b, "OnDisable");
        }

        // Brings the lifecycle of go and its descendants in line with activeInHierarchy: Awake/OnEnable for
        // objects that became active, OnDisable (and coroutines stopped) for those that became inactive.
        internal static void Sync(GameObject go)
        {
            if (defer > 0 || go.m_Destroyed || go.m_Dying) return;
            bool active = go.activeInHierarchy;
            bool was = go.m_WasActive;
            go.m_WasActive = active;
            if (!active && was)
                foreach (Component c in go.m_Components)
                    if (c is MonoBehaviour) Coroutines.StopAll((MonoBehaviour)c);
            foreach (Component c in go.m_Components.ToArray())
            {
                if (go.m_Destroyed || go.m_Dying || go.activeInHierarchy != active) return;
                if (c.m_Destroyed) continue;
                if (active) Wake(c);
                else if (c is Behaviour && ((Behaviour)c).m_OnEnabled) Disable((Behaviour)c);
            }
            foreach (Transform child in go.transform.m_Children.ToArray())
                if ((object)child.m_Parent == go.transform) Sync(child.m_GameObject);
        }

        internal static void EnabledChanged(Behaviour b)
        {
            if (defer > 0 || !b.m_Awoken || b.m_Destroyed || !b.m_GameObject.activeInHierarchy) return;
            if (b.m_Enabled && !b.m_OnEnabled)
            {
                b.m_OnEnabled = true;
                Send(b, "OnEnable");
            }
            else if (!b.m_Enabled && b.m_OnEnabled) Disable(b);
        }

        static void Subtree(GameObject go, List<GameObject> list)
        {
            list.Add(go);
            foreach (Transform child in go.transform.m_Children) Subtree(child.m_GameObject, list);
        }

        // Destroys at once with OnDisable and OnDestroy (Object.Destroy queues here for the frame end).
        internal static void DestroyNow(Object obj)
        {
            if (obj.m_Destroyed || obj.m_Dying) return;
            GameObject go = obj as GameObject;
            if ((object)go == null)
            {
                Component c = obj as Component;
                if ((object)c == null) { obj.m_Destroyed = true; return; }
                if (c is Transform) { Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead."); return; }
                c.m_Dying = true;
                if (c is MonoBehaviour) Coroutines.StopAll((MonoBehaviour)c);
                if (c is Behaviour && ((Behaviour)c).m_OnEnabled) Disable((Behaviour)c);
                if (c.m_Awoken) Send(c, "OnDestroy");
                c.m_Destroyed = true;
                c.m_GameObject.m_Components.Remove(c);
                return;
            }
            List<GameObject> all = new List<GameObject>();
            Subtree(go, all);
            foreach (GameObject g in all) g.m_Dying = true;   // no re-entry from callbacks
            foreach (GameObject g in all)
                foreach (Component c in g.m_Components.ToArray())
                {
                    if (c is MonoBehaviour) Coroutines.StopAll((MonoBehaviour)c);
                    if (c is Behaviour && ((Behaviour)c).m_OnEnabled) Disable((Behaviour)c);
                }
            foreach (GameObject g in all)
                foreach (Component c in g.m_Components.ToArray())
                    if (c.m_Awoken) Send(c, "OnDestroy");
            foreach (GameObject g in all)
            {
                g.m_Destroyed = true;
                foreach (Component c in g.m_Components) c.m_Destroyed = true;
            }
            Transform p = go.transform.m_Parent;
            if ((object)p != null) p.m_Children.Remove(go.transform);
            else roots.Remove(go);
        }

        // Silent removal of everything (Host.Reset).
        internal static void Clear(IEnumerable<GameObject> extra)
        {
            List<GameObject> all = new List<GameObject>();
            foreach (GameObject g in roots) Subtree(g, all);
            foreach (GameObject g in extra) Subtree(g, all);
            foreach (GameObject g in all)
            {
                g.m_Destroyed = true;
                foreach (Component c in g.m_Components) c.m_Destroyed = true;
            }
            roots.Clear();
            behaviours.Clear();
            colliders.Clear();
            cameras.Clear();
            destroyQueue.Clear();
            defer = 0;
            assetBuild = 0;
            frame = 0;
        }

        // Runs code that builds objects with Awake/OnEnable held back, then wakes what became active.
        internal static void Build(Action build)
        {
            defer++;
            try { build(); }
            finally { defer--; }
            foreach (GameObject g in roots.ToArray()) Sync(g);
        }

        internal static void Step(float step)
        {
            Input.BeginFrame();
            foreach (Behaviour b in behaviours.ToArray())
                if (b.m_OnEnabled && !b.m_Started && !b.m_Destroyed && b is MonoBehaviour)
                {
                    b.m_Started = true;
                    Send(b, "Start");
                }
            // Only Start and Update are sent in this step; Unity's player loop also calls
            // FixedUpdate and LateUpdate.
            foreach (Behaviour b in behaviours.ToArray())
                if (b.m_OnEnabled && b.m_Started && !b.m_Destroyed && b is MonoBehaviour) Send(b, "Update");
            Coroutines.Tick();
            SceneManagement.SceneManager.Tick();
            // Triggers are checked once per frame after Update here, while Unity runs 2D physics
            // and its trigger messages in the fixed-step loop before Update.
            Physics2D.Step();
            while (destroyQueue.Count > 0)
            {
                Object o = destroyQueue[0];
                destroyQueue.RemoveAt(0);
                DestroyNow(o);
            }
            behaviours.RemoveAll(b => b.m_Destroyed);
            colliders.RemoveAll(c => c.m_Destroyed);
            cameras.RemoveAll(c => c.m_Destroyed);
            Time.Advance(step);
            frame++;
            Input.EndFrame();
        }
    }
}
