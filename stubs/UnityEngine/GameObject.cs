// Stand-in for UnityEngine.GameObject: component list, active flags, tag, AddComponent/GetComponent* and
// GameObject.Find of the Unity engine.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_Components = new List<Component>();
        internal Transform m_Transform;
        internal bool m_Active = true;
        internal bool m_DontDestroy;   // meaningful on roots only
        internal bool m_IsAsset;       // prefab asset / placeholder: never active in hierarchy
        internal bool m_WasActive;     // activeInHierarchy as last seen by the lifecycle (Engine.Sync)

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            m_IsAsset = Engine.assetBuild > 0;
            m_Transform = new Transform();
            m_Transform.m_GameObject = this;
            m_Components.Add(m_Transform);
            if (!m_IsAsset) Engine.roots.Add(this);
            m_WasActive = !m_IsAsset && Engine.defer == 0;
        }

        public GameObject(string name, params Type[] components) : this(name)
        {
            foreach (Type t in components) AddComponent(t);
        }

        public Transform transform { get { return m_Transform; } }
        public GameObject gameObject { get { return this; } }
        /// <summary>
        /// Any string is accepted here; Unity throws when the tag is not defined in the tag
        /// manager.
        /// </summary>
        public string tag { get; set; } = "Untagged";

        public bool activeSelf { get { return m_Active; } }

        public bool activeInHierarchy
        {
            get
            {
                if (!m_Active || m_Destroyed || m_Dying) return false;
                Transform p = m_Transform.m_Parent;
                return p == null ? !m_IsAsset : p.m_GameObject.activeInHierarchy;
            }
        }

        public void SetActive(bool value)
        {
            if (m_Active == value) return;
            m_Active = value;
            Engine.Sync(this);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type componentType)
        {
            if (componentType == typeof(RectTransform)) return UseRectTransform();
            if (componentType == typeof(Transform)) return m_Transform;
            if (Engine.WantsRectTransform(componentType)) UseRectTransform();
            Component c = (Component)Activator.CreateInstance(componentType, true);
            c.m_GameObject = this;
            m_Components.Add(c);
            Engine.Register(c);
            if (Engine.defer == 0 && activeInHierarchy) Engine.Wake(c);
            return c;
        }

        // Unity swaps the Transform for a RectTransform when a UI component is added.
        internal RectTransform UseRectTransform()
        {
            RectTransform rt = m_Transform as RectTransform;
            if ((object)rt != null) return rt;
            Transform old = m_Transform;
            rt = new RectTransform();
            rt.m_GameObject = this;
            rt.CopyPose(old);
            rt.m_Parent = old.m_Parent;
            rt.m_Children.AddRange(old.m_Children);
            foreach (Transform c in rt.m_Children) c.m_Parent = rt;
            if (old.m_Parent != null) old.m_Parent.m_Children[old.m_Parent.m_Children.IndexOf(old)] = rt;
            m_Components[0] = rt;
            m_Transform = rt;
            old.m_Destroyed = true;
            return rt;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in m_Components)
                if (!c.m_Destroyed && c is T) return (T)(object)c;
            return default(T);
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in m_Components)
                if (!c.m_Destroyed && type.IsInstanceOfType(c)) return c;
            return null;
        }

        public T[] GetComponents<T>()
        {
            List<T> list = new List<T>();
            foreach (Component c in m_Components)
                if (!c.m_Destroyed && c is T) list.Add((T)(object)c);
            return list.ToArray();
        }

        public T GetComponentInChildren<T>()
        {
            if (activeInHierarchy)
            {
                T found = GetComponent<T>();
                if (found != null) return found;
            }
            foreach (Transform child in m_Transform.m_Children)
            {
                T found = child.m_GameObject.GetComponentInChildren<T>();
                if (found != null) return found;
            }
            return default(T);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            List<T> list = new List<T>();
            CollectInChildren(list, includeInactive);
            return list.ToArray();
        }

        void CollectInChildren<T>(List<T> list, bool includeInactive)
        {
            if (includeInactive || activeInHierarchy) list.AddRange(GetComponents<T>());
            foreach (Transform child in m_Transform.m_Children) child.m_GameObject.CollectInChildren(list, includeInactive);
        }

        public T GetComponentInParent<T>()
        {
            for (Transform t = m_Transform; t != null; t = t.m_Parent)
            {
                if (!t.m_GameObject.activeInHierarchy) continue;
                T found = t.m_GameObject.GetComponent<T>();
                if (found != null) return found;
            }
            return default(T);
        }

        // Active objects only.
        public static GameObject Find(string name)
        {
            foreach (GameObject root in Engine.roots.ToArray())
            {
                GameObject found = FindActive(root, name);
                if (found != null) return found;
            }
            return null;
        }

        static GameObject FindActive(GameObject go, string name)
        {
            if (!go.activeInHierarchy) return null;
            if (go.name == name) return go;
            foreach (Transform child in go.m_Transform.m_Children)
            {
                GameObject found = FindActive(child.m_GameObject, name);
                if (found != null) return found;
            }
            return null;
        }
    }
}
