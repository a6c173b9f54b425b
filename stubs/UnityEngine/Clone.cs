// Stand-in for Unity's Instantiate: deep copy of a GameObject hierarchy with serialized field values;
// references into the copied hierarchy point to the copies (also inside lists, arrays and [Serializable]
// classes), references to anything else are kept.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    internal static class Cloner
    {
        const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        static readonly Assembly s_Engine = typeof(Object).Assembly;

        internal static Object Clone(Object original)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject src = original as GameObject ?? ((Component)original).gameObject;

            Dictionary<object, Object> map = new Dictionary<object, Object>(ReferenceEqualityComparer.Instance);
            List<Component> pairs = new List<Component>();
            GameObject root = null;
            Engine.defer++;
            try
            {
                root = Copy(src, null, map, pairs);
                root.name = src.name + "(Clone)";
                for (int i = 0; i < pairs.Count; i += 2) CopyFields(pairs[i], pairs[i + 1], pairs[i].GetType(), map);
                root.transform.position = src.transform.position;
                root.transform.rotation = src.transform.rotation;
            }
            finally { Engine.defer--; }
            Engine.Sync(root);
            return original is GameObject ? root : map[original];
        }

        static GameObject Copy(GameObject src, Transform parent, Dictionary<object, Object> map, List<Component> pairs)
        {
            GameObject go = new GameObject(src.name);
            if (src.transform is RectTransform) go.UseRectTransform();
            go.transform.CopyPose(src.transform);
            go.tag = src.tag;
            go.m_Active = src.m_Active;
            if (parent != null) go.transform.SetParent(parent, false);
            map[src] = go;
            map[src.transform] = go.transform;
            if (src.transform is RectTransform) { pairs.Add(src.transform); pairs.Add(go.transform); }
            foreach (Component c in src.m_Components)
            {
                if (c is Transform || c.m_Destroyed) continue;
                Component d = go.AddComponent(c.GetType());
                if (c is Behaviour) ((Behaviour)d).m_Enabled = ((Behaviour)c).m_Enabled;
                map[c] = d;
                pairs.Add(c);
                pairs.Add(d);
            }
            foreach (Transform child in src.transform.m_Children) Copy(child.m_GameObject, go.transform, map, pairs);
            return go;
        }

        static bool Bookkeeping(Type t)
        {
            return t == typeof(Object) || t == typeof(Component) || t == typeof(Behaviour) || t == typeof(MonoBehaviour) || t == typeof(Transform);
        }

        // Unity serializes public fields; the stand-in's own classes keep all their data.
        static void CopyFields(object from, object to, Type type, Dictionary<object, Object> map, int depth = 0)
        {
            for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
            {
                if (Bookkeeping(t)) continue;
                bool engine = t.Assembly == s_Engine;
                foreach (FieldInfo f in t.GetFields(Fields))
                {
                    if (f.IsInitOnly || !Serialized(f.FieldType)) continue;
                    if (!engine && !f.IsPublic) continue;
                    f.SetValue(to, Value(f.GetValue(from), map, depth));
                }
            }
        }

        static bool Serialized(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
            if (typeof(Delegate).IsAssignableFrom(t)) return false;
            if (t.IsArray) return t.GetArrayRank() == 1 && Serialized(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serialized(t.GetGenericArguments()[0]);
            if (t.IsValueType) return true;
            return t.IsClass && !t.IsAbstract && t.IsDefined(typeof(SerializableAttribute), false)
                && t.Assembly != typeof(object).Assembly && (t.Namespace == null || !t.Namespace.StartsWith("System"));
        }

        static object Value(object v, Dictionary<object, Object> map, int depth)
        {
            if (v == null) return null;
            Object o = v as Object;
            if ((object)o != null) { Object m; return map.TryGetValue(o, out m) ? m : o; }
            Type t = v.GetType();
            if (t.IsValueType || v is string) return v;
            if (t.IsArray)
            {
                Array a = (Array)v, copy = Array.CreateInstance(t.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) copy.SetValue(Value(a.GetValue(i), map, depth), i);
                return copy;
            }
            if (v is IList)
            {
                IList list = (IList)Activator.CreateInstance(t);
                foreach (object e in (IList)v) list.Add(Value(e, map, depth));
                return list;
            }
            if (depth >= 10) return null;
            object obj;
            try { obj = Activator.CreateInstance(t, true); }
            catch (MissingMethodException) { obj = RuntimeHelpers.GetUninitializedObject(t); }
            CopyFields(v, obj, t, map, depth + 1);
            return obj;
        }
    }
}
