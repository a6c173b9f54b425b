// Stand-in for UnityEngine.Resources and TextAsset: text from Resources/<path>.txt, prefabs from
// Resources/<path>.json (PrefabLoader), art and file-less GameObject/Transform prefabs as blank named
// placeholders.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        byte[] m_Bytes;
        internal TextAsset(byte[] bytes) { m_Bytes = bytes; }
        public string text { get { return Encoding.UTF8.GetString(m_Bytes); } }
        public override string ToString() { return text; }
    }

    public static class Resources
    {
        internal static string s_Root = "";
        static readonly Dictionary<string, Object> s_Cache = new Dictionary<string, Object>();
        internal static readonly Dictionary<string, GameObject> s_Prefabs = new Dictionary<string, GameObject>();

        internal static void Reset(string root)
        {
            s_Root = root;
            foreach (Object o in s_Cache.Values) o.m_Destroyed = true;
            s_Cache.Clear();
            s_Prefabs.Clear();
        }

        public static T Load<T>(string path) where T : Object
        {
            string last = path == null ? "" : path.Substring(path.LastIndexOf('/') + 1);
            if (last.Length == 0) return null;
            Type type = typeof(T);
            string file = Path.Combine(s_Root, path);
            if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
            {
                GameObject go;
                if (!s_Prefabs.TryGetValue(path, out go))
                {
                    if (File.Exists(file + ".json")) go = PrefabLoader.Build(last, File.ReadAllText(file + ".json"));
                    else if (type == typeof(GameObject) || type == typeof(Transform)) go = PrefabLoader.Placeholder(last);
                    if (go != null) s_Prefabs[path] = go;
                }
                if (go == null) return null;
                return type == typeof(GameObject) ? go as T : go.GetComponent(type) as T;
            }
            Object cached;
            string key = type.FullName + ":" + path;
            if (s_Cache.TryGetValue(key, out cached)) return (T)cached;
            Object made;
            if (type == typeof(TextAsset)) made = File.Exists(file + ".txt") ? new TextAsset(File.ReadAllBytes(file + ".txt")) : null;
            else made = (Object)Activator.CreateInstance(type, true);
            if (made == null) return null;
            made.name = last;
            s_Cache[key] = made;
            return (T)made;
        }
    }
}
