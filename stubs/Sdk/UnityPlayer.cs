// Stand-in for the Android classes reached through AndroidJavaClass/AndroidJavaObject: Unity's
// com.unity3d.player.UnityPlayer.currentActivity and the few android.app / android.content.pm calls
// made on it (runOnUiThread, getApplication, getPackageName, getPackageManager().getPackageInfo).
using System;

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
        /// Only this app is installed. Its install time (ms since 1970 UTC) is kept in the file
        /// first_install_time.txt of its data folder, written the first time it is asked for, as an
        /// install would.
        /// </summary>
        public PackageInfo getPackageInfo(string packageName, int flags)
        {
            if (packageName != android.app.Activity.PackageName)
            {
                throw new NameNotFoundException(packageName);
            }
            string file = System.IO.Path.Combine(UnityEngine.Application.persistentDataPath, "first_install_time.txt");
            if (!System.IO.File.Exists(file))
            {
                System.IO.File.WriteAllText(file, DateTimeOffset.UtcNow.ToUnixTimeMilliseconds().ToString());
            }
            return new PackageInfo { firstInstallTime = long.Parse(System.IO.File.ReadAllText(file).Trim()) };
        }
    }
}
