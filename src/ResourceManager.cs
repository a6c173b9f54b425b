using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Resources.Load with a cache keyed by type and path (a destroyed or missing entry is loaded
/// again). Clear drops the cache.
/// </summary>
public static class ResourceManager
{
    private static Dictionary<string, Object> dicRes = new Dictionary<string, Object>();

    public static T Load<T>(string path) where T : Object
    {
        string key = typeof(T).ToString() + ":" + path;
        Object res;
        if (!dicRes.TryGetValue(key, out res) || res == null)
        {
            res = Resources.Load<T>(path);
            dicRes[key] = res;
        }
        return res as T;
    }

    public static void Clear()
    {
        dicRes.Clear();
    }
}
