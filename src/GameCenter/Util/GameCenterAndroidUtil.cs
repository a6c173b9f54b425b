// Stand-in for the game-center library's GameCenterAndroidUtil: asks the Android stand-in in
// stubs/Sdk for installed packages and the install time, and opens URLs.
using System;
using UnityEngine;

namespace GameCenter.Util
{
    /// <summary>
    /// Asks Android through the current activity's package manager: whether a package is
    /// installed, and when this app was first installed.
    /// </summary>
    public static class GameCenterAndroidUtil
    {
        private static AndroidJavaObject CurrentActivity()
        {
            return new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
        }

        /// <summary>
        /// getPackageInfo throws for a package that is not installed, which reads as false.
        /// </summary>
        public static bool IsInstalled(string packageName)
        {
            try
            {
                var packageManager = CurrentActivity().Call<AndroidJavaObject>("getPackageManager");
                packageManager.Call<AndroidJavaObject>("getPackageInfo", packageName, 0);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Java's firstInstallTime is milliseconds since 1970 UTC; it is returned as local time so
        /// callers can subtract it from DateTime.Now.
        /// </summary>
        public static DateTime GetFirstInstallTime()
        {
            var activity = CurrentActivity();
            var packageManager = activity.Call<AndroidJavaObject>("getPackageManager");
            var packageInfo = packageManager.Call<AndroidJavaObject>("getPackageInfo", activity.Call<string>("getPackageName"), 0);
            var firstInstallTime = packageInfo.Get<long>("firstInstallTime");
            return new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddMilliseconds(firstInstallTime).ToLocalTime();
        }

        public static bool OpenUrl(string url)
        {
            Application.OpenURL(url);
            return true;
        }
    }
}
