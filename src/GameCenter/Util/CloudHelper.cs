// Stand-in for the game-center library's CloudHelper (remote config): reads each value from
// PlayerPrefs under its key.
using UnityEngine;

namespace GameCenter.Util
{
    /// <summary>
    /// Remote-config values. The cloud SDK keeps each value in PlayerPrefs under its key; a key it
    /// never set reads as "", false or the given default.
    /// </summary>
    public static class CloudHelper
    {
        public static string GetString(string key)
        {
            return PlayerPrefs.GetString(key, "");
        }

        public static bool GetBool(string key)
        {
            return PlayerPrefs.GetInt(key, 0) != 0;
        }

        public static int GetInt(string key, int defaultValue)
        {
            return PlayerPrefs.GetInt(key, defaultValue);
        }
    }
}
