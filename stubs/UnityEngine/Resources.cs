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
        public TextAsset() : this("") { }
        public TextAsset(string text) { m_Bytes = Encoding.UTF8.GetBytes(text); }
        public string text { get { return Encoding.UTF8.GetString(m_Bytes); } }
        public byte[] bytes { get { return m_Bytes; } }
        public override string ToString() { return text; }
        internal static TextAsset FromFile(string file) { TextAsset t = new TextAsset(); t.m_Bytes = File.ReadAllBytes(file); return t; }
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

        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
        public static Object Load(string path) { return Load(path, typeof(Object)); }

        public static Object Load(string path, Type systemTypeInstance)
        {
            string last = path == null ? "" : path.Substring(path.LastIndexOf('/') + 1);
            if (last.Length == 0) return null;
            Type type = systemTypeInstance;
            string file = Path.Combine(s_Root, path);
            if (type == typeof(GameObject) || type == typeof(Object) || typeof(Component).IsAssignableFrom(type))
            {
                GameObject go;
                if (!s_Prefabs.TryGetValue(path, out go))
                {
                    if (File.Exists(file + ".json")) go = PrefabLoader.Build(last, File.ReadAllText(file + ".json"));
                    else if (type == typeof(GameObject) || type == typeof(Transform)) go = PrefabLoader.Placeholder(last);
                    if (go != null) s_Prefabs[path] = go;
                }
                if (go != null) return type == typeof(GameObject) || type == typeof(Object) ? go : go.GetComponent(type);
                if (type != typeof(Object)) return null;
            }
            Object cached;
            string key = type.FullName + ":" + path;
            if (s_Cache.TryGetValue(key, out cached)) return cached;
            Object made = null;
            if ((type == typeof(TextAsset) || type == typeof(Object)) && File.Exists(file + ".txt")) made = TextAsset.FromFile(file + ".txt");
            else if (type != typeof(Object) && type != typeof(TextAsset) && !type.IsAbstract && typeof(Object).IsAssignableFrom(type))
                made = (Object)Activator.CreateInstance(type, true);
            if (made == null) return null;
            made.name = last;
            s_Cache[key] = made;
            return made;
        }
    }
}
