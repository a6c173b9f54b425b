// Stand-in for Unity's 2D physics, triggers only: box and circle colliders with axis-aligned world bounds
// from position and lossyScale; each frame a new overlap of two enabled colliders on active objects,
// at least one a trigger, sends OnTriggerEnter2D(other) to the scripts on each side's GameObject.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public bool isTrigger { get; set; }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = new Vector2(1f, 1f);
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius { get; set; } = 0.5f;
    }

    public enum RigidbodyType2D { Dynamic = 0, Kinematic = 1, Static = 2 }

    public sealed class Rigidbody2D : Component
    {
        public RigidbodyType2D bodyType { get; set; }
    }

    public static class Physics2D
    {
        static HashSet<long> s_Touching = new HashSet<long>();

        internal static void Reset() { s_Touching.Clear(); }

        struct Shape { public Collider2D c; public float x, y, hx, hy, r; public bool circle; }

        /// <summary>
        /// Rotation and collider offset are ignored here, unlike Unity, where a box turns with its
        /// transform and offset moves the shape.
        /// </summary>
        static Shape Bounds(Collider2D c)
        {
            Vector3 p = c.transform.position;
            Vector3 s = c.transform.lossyScale;
            Shape b = new Shape { c = c, x = p.x, y = p.y };
            CircleCollider2D circle = c as CircleCollider2D;
            if ((object)circle != null)
            {
                b.circle = true;
                b.r = circle.radius * Math.Max(Math.Abs(s.x), Math.Abs(s.y));
                b.hx = b.hy = b.r;
            }
            else
            {
                Vector2 size = ((BoxCollider2D)c).size;
                b.hx = Math.Abs(size.x * s.x) / 2f;
                b.hy = Math.Abs(size.y * s.y) / 2f;
            }
            return b;
        }

        static bool Overlap(Shape a, Shape b)
        {
            float dx = b.x - a.x, dy = b.y - a.y;
            if (a.circle && b.circle) return dx * dx + dy * dy < (a.r + b.r) * (a.r + b.r);
            if (!a.circle && !b.circle) return Math.Abs(dx) < a.hx + b.hx && Math.Abs(dy) < a.hy + b.hy;
            Shape box = a.circle ? b : a, circle = a.circle ? a : b;
            float cx = Math.Max(box.x - box.hx, Math.Min(circle.x, box.x + box.hx)) - circle.x;
            float cy = Math.Max(box.y - box.hy, Math.Min(circle.y, box.y + box.hy)) - circle.y;
            return cx * cx + cy * cy < circle.r * circle.r;
        }

        static bool Live(Collider2D c) { return !c.m_Destroyed && c.m_Enabled && c.m_GameObject.activeInHierarchy; }

        internal static void Step()
        {
            List<Shape> shapes = new List<Shape>();
            foreach (Collider2D c in Engine.colliders)
                if (Live(c) && (c is BoxCollider2D || c is CircleCollider2D)) shapes.Add(Bounds(c));
            HashSet<long> now = new HashSet<long>();
            List<Collider2D> entered = new List<Collider2D>();
            for (int i = 0; i < shapes.Count; i++)
                for (int j = i + 1; j < shapes.Count; j++)
                {
                    Collider2D a = shapes[i].c, b = shapes[j].c;
                    // No Rigidbody2D is needed on either side here, whereas Unity reports a
                    // trigger contact only when at least one of the two has a Rigidbody2D.
                    if (!a.isTrigger && !b.isTrigger || (object)a.m_GameObject == b.m_GameObject || !Overlap(shapes[i], shapes[j])) continue;
                    int lo = Math.Min(a.m_Id, b.m_Id), hi = Math.Max(a.m_Id, b.m_Id);
                    long key = ((long)lo << 32) | (uint)hi;
                    now.Add(key);
                    if (!s_Touching.Contains(key)) { entered.Add(a); entered.Add(b); }
                }
            // A pair that stops overlapping just drops out of the set, and no OnTriggerStay2D or
            // OnTriggerExit2D is ever sent, both of which Unity sends.
            s_Touching = now;
            for (int i = 0; i < entered.Count; i += 2)
            {
                if (!Live(entered[i]) || !Live(entered[i + 1])) continue;
                Send(entered[i], entered[i + 1]);
                if (Live(entered[i]) && Live(entered[i + 1])) Send(entered[i + 1], entered[i]);
            }
        }

        // Unity sends trigger messages to disabled scripts too.
        static void Send(Collider2D self, Collider2D other)
        {
            foreach (Component c in self.m_GameObject.m_Components.ToArray())
                if (c is MonoBehaviour && !c.m_Destroyed) Engine.Send(c, "OnTriggerEnter2D", other);
        }
    }
}
