// Stand-in for the game-center library's ClickHelper (event log): prints each event as one line
// and keeps first click times in PlayerPrefs.
using System;
using System.Globalization;
using UnityEngine;

namespace GameCenter.Util
{
    /// <summary>
    /// Game-center event log: each event is one printed line. RecordClickTime keeps the first click
    /// time per package and kind in PlayerPrefs.
    /// </summary>
    public static class ClickHelper
    {
        public enum ClickType
        {
            Splash,
        }

        public static void LogEvent(string eventName, ClickType clickType, string value, string packageName, string label)
        {
            Debug.Log(string.Format("[ClickHelper] LogEvent({0}, {1}, {2}, {3}, {4})", eventName, clickType, value, packageName, label));
        }

        public static void LogEvent(string eventName, string value, string packageName, string label, string extra = null)
        {
            Debug.Log(string.Format("[ClickHelper] LogEvent({0}, {1}, {2}, {3}, {4})", eventName, value, packageName, label, extra));
        }

        public static void RecordClickTime(string packageName, int clickType)
        {
            var key = "gc_click_time_" + packageName + "_" + clickType;
            if (!PlayerPrefs.HasKey(key))
            {
                PlayerPrefs.SetString(key, DateTime.Now.ToString(CultureInfo.InvariantCulture));
            }
        }
    }
}
