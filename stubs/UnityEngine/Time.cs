// Stand-in for UnityEngine.Time, Application, Screen and SleepTimeout: fixed frame steps from the host, a
// 720x1280 screen, the data folder the host sets.
using System;

namespace UnityEngine
{
    public static class Time
    {
        internal static double s_Time;

        public static float time { get { return (float)s_Time; } }
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float timeScale { get; set; } = 1f;

        internal static void Reset(float step)
        {
            s_Time = 0;
            timeScale = 1f;
            deltaTime = unscaledDeltaTime = step;
        }

        internal static void Advance(float step)
        {
            s_Time += (double)step * timeScale;
            deltaTime = step * timeScale;
            unscaledDeltaTime = step;
        }
    }

    public static class Application
    {
        public static string persistentDataPath { get; internal set; } = "";
        /// <summary>
        /// Fixed here; Unity returns the product name from the player settings.
        /// </summary>
        public static string productName { get { return "Game"; } }
        /// <summary>
        /// Fixed here; Unity reports the device language.
        /// </summary>
        public static SystemLanguage systemLanguage { get { return SystemLanguage.English; } }
        /// <summary>
        /// Only prints here; Unity opens the URL.
        /// </summary>
        public static void OpenURL(string url) { Console.Out.WriteLine("OpenURL " + url); }
    }

    public static class Screen
    {
        public static int width { get { return 720; } }
        public static int height { get { return 1280; } }
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }
}
