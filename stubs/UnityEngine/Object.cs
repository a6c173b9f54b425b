// Stand-in for UnityEngine.Object: names, instance ids, Instantiate/Destroy/DontDestroyOnLoad and the
// "destroyed object == null" comparison of the Unity engine.
namespace UnityEngine
{
    public class Object
    {
        static int s_NextId;
        internal int m_Id = ++s_NextId;
        internal bool m_Destroyed;
        internal bool m_Dying;        // being destroyed: OnDisable/OnDestroy are running
        string m_Name = "";

        /// <summary>
        /// Still readable and writable after the object is destroyed, whereas Unity throws a
        /// MissingReferenceException for a destroyed object.
        /// </summary>
        public virtual string name { get { return m_Name; } set { m_Name = value; } }

        public override int GetHashCode() { return m_Id; }

        public override bool Equals(object other)
        {
            Object o = other as Object;
            if ((object)o == null && other != null && !(other is Object)) return false;
            return Compare(this, o);
        }

        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        static bool IsNull(Object o) { return (object)o == null || o.m_Destroyed; }

        static bool Compare(Object x, Object y)
        {
            bool xn = IsNull(x), yn = IsNull(y);
            if (xn || yn) return xn && yn;
            return ReferenceEquals(x, y);
        }

        public static bool operator ==(Object x, Object y) { return Compare(x, y); }
        public static bool operator !=(Object x, Object y) { return !Compare(x, y); }

        public static Object Instantiate(Object original) { return Cloner.Clone(original); }
        public static T Instantiate<T>(T original) where T : Object { return (T)Cloner.Clone(original); }

        // Deferred to the end of the frame (Host.Step), as in Unity.
        public static void Destroy(Object obj)
        {
            if (!IsNull(obj)) Engine.destroyQueue.Add(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject;
            if ((object)go == null && target is Component) go = ((Component)target).gameObject;
            if (IsNull(go)) return;
            if (go.transform.parent != null)
            {
                Debug.LogWarning("DontDestroyOnLoad only works for root GameObjects or components on root GameObjects.");
                return;
            }
            go.m_DontDestroy = true;
        }
    }
}
