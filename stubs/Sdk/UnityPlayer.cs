// Stand-in for the Android classes reached through AndroidJavaClass/AndroidJavaObject: Unity's
// com.unity3d.player.UnityPlayer.currentActivity and the few android.app / android.content.pm calls
// made on it (runOnUiThread, getApplication, getPackageName, getPackageManager().getPackageInfo).
using System;
using System.Collections.Generic;

namespace com.unity3d.player
{
    public class UnityPlayer
    {
        public static android.app.Activity currentActivity = new android.app.Activity();
    }
}

namespace android.app
{
    public class Application { }

    public class Activity
    {
        public const string PackageName = "com.standin.fishing";

        private readonly Application _application = new Application();

        /// <summary>The stand-in has one thread, so the runnable runs at once.</summary>
        public void runOnUiThread(UnityEngine.AndroidJavaRunnable runnable)
        {
            runnable();
        }

        public Application getApplication() { return _application; }

        public string getPackageName() { return PackageName; }

        public android.content.pm.PackageManager getPackageManager() { return new android.content.pm.PackageManager(); }
    }
}

namespace android.content.pm
{
    public class PackageInfo
    {
        public long firstInstallTime;
    }

    public class PackageManager
    {
        public class NameNotFoundException : Exception
        {
            public NameNotFoundException(string name) : base(name) { }
        }

        /// <summary>
        /// Other installed packages and their first install time (ms since 1970 UTC); a test may
        /// add some. This app's own install time is kept in the file first_install_time.txt of its
        /// data folder, written the first time it is asked for, as an install would.
        /// </summary>
        public static readonly Dictionary<string, long> Installed = new Dictionary<string, long>();

        public PackageInfo getPackageInfo(string packageName, int flags)
        {
            long firstInstallTime;
            if (packageName == android.app.Activity.PackageName)
            {
                string file = System.IO.Path.Combine(UnityEngine.Application.persistentDataPath, "first_install_time.txt");
                if (!System.IO.File.Exists(file))
                {
                    System.IO.File.WriteAllText(file, DateTimeOffset.UtcNow.ToUnixTimeMilliseconds().ToString());
                }
                firstInstallTime = long.Parse(System.IO.File.ReadAllText(file).Trim());
            }
            else if (!Installed.TryGetValue(packageName, out firstInstallTime))
            {
                throw new NameNotFoundException(packageName);
            }
            return new PackageInfo { firstInstallTime = firstInstallTime };
        }
    }
}
