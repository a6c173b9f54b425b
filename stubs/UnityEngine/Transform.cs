// Stand-in for UnityEngine.Transform and RectTransform of the Unity engine: hierarchy with sibling order,
// local/world position, rotation and scale, Find over inactive children. RectTransform keeps its layout
// values as plain data (anchoredPosition is the local x/y).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum Space { World = 0, Self = 1 }

    public class Transform : Component, IEnumerable
    {
        internal Transform m_Parent;
        internal readonly List<Transform> m_Children = new List<Transform>();
        Vector3 m_Pos = new Vector3(0f, 0f, 0f);
        Quaternion m_Rot = Quaternion.identity;
        Vector3 m_Scale = new Vector3(1f, 1f, 1f);

        protected internal Transform() { }

        internal void CopyPose(Transform t)
        {
            m_Pos = t.m_Pos;
            m_Rot = t.m_Rot;
            m_Scale = t.m_Scale;
        }

        public Vector3 localPosition { get { return m_Pos; } set { m_Pos = value; } }
        public Quaternion localRotation { get { return m_Rot; } set { m_Rot = value; } }
        public Vector3 localScale { get { return m_Scale; } set { m_Scale = value; } }
        public Vector3 localEulerAngles { get { return m_Rot.eulerAngles; } set { m_Rot = Quaternion.Euler(value.x, value.y, value.z); } }

        public Vector3 position
        {
            get { return m_Parent == null ? m_Pos : m_Parent.TransformPoint(m_Pos); }
            set { m_Pos = m_Parent == null ? value : m_Parent.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return m_Parent == null ? m_Rot : m_Parent.rotation * m_Rot; }
            set { m_Rot = m_Parent == null ? value : Quaternion.Inverse(m_Parent.rotation) * value; }
        }

        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value.x, value.y, value.z); } }
        public Vector3 lossyScale { get { return m_Parent == null ? m_Scale : Vector3.Scale(m_Parent.lossyScale, m_Scale); } }
        public Vector3 forward { get { return rotation * new Vector3(0f, 0f, 1f); } }

        public Vector3 TransformPoint(Vector3 p)
        {
            Vector3 q = m_Pos + m_Rot * Vector3.Scale(m_Scale, p);
            return m_Parent == null ? q : m_Parent.TransformPoint(q);
        }

        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 q = m_Parent == null ? p : m_Parent.InverseTransformPoint(p);
            Vector3 r = Quaternion.Inverse(m_Rot) * (q - m_Pos);
            return new Vector3(Div(r.x, m_Scale.x), Div(r.y, m_Scale.y), Div(r.z, m_Scale.z));
        }

        public void Translate(Vector3 translation, Space relativeTo)
        {
            position = position + (relativeTo == Space.World ? translation : rotation * translation);
        }

        public Transform parent { get { return m_Parent; } set { SetParent(value, true); } }

        public void SetParent(Transform p, bool worldPositionStays)
        {
            if ((object)p == m_Parent) return;
            for (Transform a = p; a != null; a = a.m_Parent)
                if ((object)a == this) return;
            Vector3 wp = position, ws = lossyScale;
            Quaternion wr = rotation;
            bool ddol = root.m_GameObject.m_DontDestroy;
            GameObject go = m_GameObject;
            if (m_Parent != null) m_Parent.m_Children.Remove(this);
            else Engine.roots.Remove(go);
            m_Parent = p;
            if (p != null) p.m_Children.Add(this);
            else if (!go.m_IsAsset) Engine.roots.Add(go);
            go.m_DontDestroy = p == null && ddol;
            if (worldPositionStays)
            {
                position = wp;
                rotation = wr;
                Vector3 ps = p == null ? new Vector3(1f, 1f, 1f) : p.lossyScale;
                m_Scale = new Vector3(Div(ws.x, ps.x), Div(ws.y, ps.y), Div(ws.z, ps.z));
            }
            Engine.Sync(go);
        }

        public Transform root { get { Transform t = this; while (t.m_Parent != null) t = t.m_Parent; return t; } }
        public int childCount { get { return m_Children.Count; } }
        public Transform GetChild(int index) { return m_Children[index]; }

        // Path of direct-child names, inactive children included.
        public Transform Find(string n)
        {
            Transform cur = this;
            foreach (string seg in n.Split('/'))
            {
                Transform next = null;
                foreach (Transform c in cur.m_Children)
                    if (c.m_GameObject.name == seg) { next = c; break; }
                if (next == null) return null;
                cur = next;
            }
            return cur;
        }

        public void SetAsFirstSibling() { SetSiblingIndex(0); }
        public void SetAsLastSibling() { SetSiblingIndex(int.MaxValue); }

        public void SetSiblingIndex(int index)
        {
            if (m_Parent == null)
            {
                if (!Engine.roots.Remove(m_GameObject)) return;
                Engine.roots.Insert(System.Math.Max(0, System.Math.Min(index, Engine.roots.Count)), m_GameObject);
                return;
            }
            List<Transform> list = m_Parent.m_Children;
            list.Remove(this);
            list.Insert(System.Math.Max(0, System.Math.Min(index, list.Count)), this);
        }

        public IEnumerator GetEnumerator()
        {
            for (int i = 0; i < m_Children.Count; i++) yield return m_Children[i];
        }

        static float Div(float a, float b) { return b == 0f ? 0f : a / b; }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta { get; set; } = new Vector2(100f, 100f);

        public Vector2 anchoredPosition
        {
            get { Vector3 p = localPosition; return new Vector2(p.x, p.y); }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }

        internal RectTransform() { }
    }
}
