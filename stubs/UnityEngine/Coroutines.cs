// Stand-in for Unity coroutines and yield instructions: Coroutine, WaitForSeconds (scaled
// time), WWW (file:// only; anything else fails as offline), AsyncOperation.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public sealed class Coroutine
    {
        internal MonoBehaviour m_Owner;
        internal readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
        internal object m_Wait;
        internal double m_Until;
        internal int m_Frame;
        internal bool m_Done;
        internal Coroutine() { }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }

    public class AsyncOperation
    {
        internal int m_Scene;
        public bool isDone { get; internal set; }
        public bool allowSceneActivation { get; set; } = true;
        internal AsyncOperation() { }
    }

    public class WWW
    {
        Texture2D m_Texture;
        readonly string url;
        public byte[] bytes { get; private set; }
        public string error { get; private set; }

        public WWW(string url)
        {
            this.url = url;
            // The file is read here in the constructor, so the result is ready before the first
            // yield; Unity's WWW downloads over later frames.
            if (!url.StartsWith("file://")) { error = "Cannot resolve destination host"; return; }
            string path = url.Substring("file://".Length);
            if (File.Exists(path)) bytes = File.ReadAllBytes(path);
            else error = "Cannot connect to destination host";
        }

        public Texture2D texture
        {
            get
            {
                if (m_Texture == null)
                {
                    m_Texture = new Texture2D();
                    m_Texture.name = error == null ? Path.GetFileNameWithoutExtension(url) : "";
                }
                return m_Texture;
            }
        }
    }

    internal static class Coroutines
    {
        static readonly List<Coroutine> s_Running = new List<Coroutine>();

        internal static void Clear() { s_Running.Clear(); }

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            if (!owner.m_GameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine co = new Coroutine();
            co.m_Owner = owner;
            co.m_Stack.Push(routine);
            s_Running.Add(co);
            Advance(co);
            return co;
        }

        internal static void StopAll(MonoBehaviour owner)
        {
            foreach (Coroutine co in s_Running)
                if ((object)co.m_Owner == owner) co.m_Done = true;
        }

        // Runs the coroutine to its next yield; a yielded IEnumerator runs nested.
        static void Advance(Coroutine co)
        {
            while (!co.m_Done)
            {
                IEnumerator top = co.m_Stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    co.m_Done = true;
                    return;
                }
                if (co.m_Done) return;
                if (!moved)
                {
                    co.m_Stack.Pop();
                    if (co.m_Stack.Count == 0) co.m_Done = true;
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator) { co.m_Stack.Push((IEnumerator)y); continue; }
                co.m_Wait = y;
                co.m_Frame = Engine.frame;
                if (y is WaitForSeconds) co.m_Until = Time.s_Time + ((WaitForSeconds)y).m_Seconds;
                return;
            }
        }

        static bool Ready(Coroutine co)
        {
            if (co.m_Frame == Engine.frame) return false;
            object w = co.m_Wait;
            if (w is WaitForSeconds) return Time.s_Time >= co.m_Until - 1e-6;
            if (w is AsyncOperation) return ((AsyncOperation)w).isDone;
            if (w is Coroutine) return ((Coroutine)w).m_Done;
            return true;
        }

        internal static void Tick()
        {
            foreach (Coroutine co in s_Running.ToArray())
                if (!co.m_Done && Ready(co)) Advance(co);
            s_Running.RemoveAll(co => co.m_Done);
        }
    }
}
