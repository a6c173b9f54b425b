// Stand-in for Unity prefab assets: builds a prefab from its JSON file (see README.md "Prefab files") as an
// inactive asset hierarchy that Instantiate clones.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    internal static class PrefabLoader
    {
        static readonly Dictionary<string, Type> s_Types = new Dictionary<string, Type>();

        internal static GameObject Placeholder(string name)
        {
            Engine.assetBuild++;
            try { return new GameObject(name); }
            finally { Engine.assetBuild--; }
        }

        internal static GameObject Build(string name, string json)
        {
            Engine.assetBuild++;
            try
            {
                using (JsonDocument doc = JsonDocument.Parse(json))
                {
                    GameObject root = new GameObject(name);
                    Dictionary<string, GameObject> nodes = new Dictionary<string, GameObject>();
                    nodes[""] = root;
                    List<KeyValuePair<Component, JsonElement>> sets = new List<KeyValuePair<Component, JsonElement>>();
                    foreach (JsonProperty node in doc.RootElement.EnumerateObject()) Node(nodes, node.Name);
                    foreach (JsonProperty node in doc.RootElement.EnumerateObject())
                    {
                        GameObject go = nodes[node.Name];
                        foreach (JsonProperty comp in node.Value.EnumerateObject())
                        {
                            if (comp.Name == "@tag") { go.tag = comp.Value.GetString(); continue; }
                            if (comp.Name == "@active") continue;
                            Component c;
                            if (comp.Name == "Transform") c = go.transform;
                            else if (comp.Name == "RectTransform") c = go.UseRectTransform();
                            else
                            {
                                Type t = FindType(comp.Name);
                                if (t == null) { Debug.LogWarning("Prefab " + name + ": no component type " + comp.Name); continue; }
                                // An array of field objects: one component of the type for each.
                                if (comp.Value.ValueKind == JsonValueKind.Array)
                                {
                                    foreach (JsonElement one in comp.Value.EnumerateArray())
                                        sets.Add(new KeyValuePair<Component, JsonElement>(go.AddComponent(t), one));
                                    continue;
                                }
                                c = go.GetComponent(t) ?? go.AddComponent(t);
                            }
                            sets.Add(new KeyValuePair<Component, JsonElement>(c, comp.Value));
                        }
                    }
                    foreach (KeyValuePair<Component, JsonElement> s in sets)
                        foreach (JsonProperty f in s.Value.EnumerateObject()) SetMember(s.Key, f.Name, f.Value, nodes);
                    foreach (JsonProperty node in doc.RootElement.EnumerateObject())
                    {
                        JsonElement active;
                        if (node.Value.TryGetProperty("@active", out active)) nodes[node.Name].SetActive(active.GetBoolean());
                    }
                    return root;
                }
            }
            finally { Engine.assetBuild--; }
        }

        static GameObject Node(Dictionary<string, GameObject> nodes, string path)
        {
            GameObject go;
            if (nodes.TryGetValue(path, out go)) return go;
            int cut = path.LastIndexOf('/');
            GameObject parent = cut < 0 ? nodes[""] : Node(nodes, path.Substring(0, cut));
            go = new GameObject(path.Substring(cut + 1));
            go.transform.SetParent(parent.transform, false);
            nodes[path] = go;
            return go;
        }

        static Type FindType(string name)
        {
            Type t;
            if (s_Types.TryGetValue(name, out t)) return t;
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] types;
                try { types = a.GetTypes(); }
                catch (ReflectionTypeLoadException e) { types = e.Types; }
                foreach (Type x in types)
                    if (x != null && (x.Name == name || x.FullName == name) && !x.IsAbstract && !x.IsGenericTypeDefinition && typeof(Component).IsAssignableFrom(x))
                    {
                        if (t == null || x.FullName == name) t = x;
                    }
            }
            if (t != null) s_Types[name] = t;
            return t;
        }

        // Public fields or writable properties, found by name up the class chain.
        static void SetMember(object target, string name, JsonElement value, Dictionary<string, GameObject> nodes)
        {
            // Writable properties are set here and private fields are never set, whereas Unity's
            // serializer fills public and SerializeField fields, never properties.
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly);
                if (f != null && f.IsPublic)
                {
                    f.SetValue(target, Convert(value, f.FieldType, nodes));
                    return;
                }
                PropertyInfo p = t.GetProperty(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly);
                if (p != null && p.GetSetMethod() != null)
                {
                    p.SetValue(target, Convert(value, p.PropertyType, nodes));
                    return;
                }
            }
            Debug.LogWarning("Prefab: no settable member " + name + " on " + target.GetType().Name);
        }

        static float FloatAt(JsonElement a, int i) { return i < a.GetArrayLength() ? a[i].GetSingle() : 0f; }

        static object Convert(JsonElement v, Type type, Dictionary<string, GameObject> nodes)
        {
            switch (v.ValueKind)
            {
                case JsonValueKind.True: return true;
                case JsonValueKind.False: return false;
                case JsonValueKind.Number: return System.Convert.ChangeType(v.GetDouble(), type, CultureInfo.InvariantCulture);
                case JsonValueKind.String:
                    string s = v.GetString();
                    if (type == typeof(string)) return s;
                    if (type.IsEnum) return Enum.Parse(type, s);
                    GameObject go;
                    // A string reference only resolves to a node path inside this prefab, so a
                    // field cannot point at an outside asset such as a sprite or another prefab,
                    // as a Unity reference can.
                    if (!nodes.TryGetValue(s, out go)) { Debug.LogWarning("Prefab: no path " + s); return null; }
                    return type == typeof(GameObject) ? (object)go : go.GetComponent(type);
                case JsonValueKind.Array:
                    if (type == typeof(Vector2)) return new Vector2(FloatAt(v, 0), FloatAt(v, 1));
                    if (type == typeof(Vector3)) return new Vector3(FloatAt(v, 0), FloatAt(v, 1), FloatAt(v, 2));
                    Type elem = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
                    IList list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(elem));
                    foreach (JsonElement e in v.EnumerateArray()) list.Add(Convert(e, elem, nodes));
                    if (!type.IsArray) return list;
                    Array arr = Array.CreateInstance(elem, list.Count);
                    list.CopyTo(arr, 0);
                    return arr;
                default:
                    object obj = Activator.CreateInstance(type, true);
                    foreach (JsonProperty p in v.EnumerateObject()) SetMember(obj, p.Name, p.Value, nodes);
                    return obj;
            }
        }
    }
}
