/*
 * Decides whether a cloud-configured splash ad may be shown and supplies what is needed to display
 * it. ShouldShowSplash first starts any missing image downloads through DownLoadImage. It then
 * applies a first-day guard, the enable flag and stay time, a minimum interval since the last
 * show, a daily cap and image readiness, reading settings from CloudHelper and history from
 * PlayerPrefs. Show records a display by bumping the count and storing the time, which the next
 * ShouldShowSplash reads back. The coroutines rely on _splashExists, _buttonExists and _stayTime
 * having been set by an earlier ShouldShowSplash in the same run.
 */
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using GameCenter.Util;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Application = UnityEngine.Application;

namespace GameCenter.Splash
{
    public static class SplashHelper
    {
        private static readonly string SplashName = "splash.png";
        private static readonly string ButtonName = "button.png";

        private const string SplashShowTimesKey = "splash_show_times"; //开屏显示次数Key
        private const string SplashLastShowTimeKey = "splash_last_show_time"; //开屏上次显示时间

        /// <summary>
        /// True while a splash download started by DownLoadImage is in flight, and ShouldShowSplash
        /// returns false while it is set.
        /// </summary>
        private static bool _splashImageIsDownloading;
        /// <summary>
        /// Seconds left on the countdown. ShouldShowSplash sets it and C_Countdown decrements it in
        /// place, so a later countdown starts from what an earlier one left unless ShouldShowSplash
        /// runs again in between.
        /// </summary>
        private static int _stayTime;
        private static AndroidJavaClass _splashCloudControl;
        /// <summary>
        /// Results of Utils.FileExists for each cached file, refreshed only by DownLoadImage and
        /// read by ShouldShowSplash and C_LoadImage.
        /// </summary>
        private static bool _splashExists;
        private static bool _buttonExists;
        /// <summary>
        /// Filled on the first GetPackageName call that gets a non-null value, and re-read from
        /// CloudHelper on each call while it stays null.
        /// </summary>
        private static string _packageName;

        /// <summary>
        /// Runs after the field initializers, so Path.Combine sees the bare names and turns them
        /// into full paths, e.g. splash.png becomes persistentDataPath/splash.png.
        /// </summary>
        static SplashHelper()
        {
            SplashName = Path.Combine(Application.persistentDataPath , SplashName);
            ButtonName = Path.Combine(Application.persistentDataPath , ButtonName);
        }

        private static void DownLoadImage()
        {
            // Each configured value is split at '&': element 0 is the download URL and element 1
            // goes to Utils.FileExists with the local path, e.g. "u&v" gives ["u", "v"]. A value
            // with no '&' gives one element, so the file counts as missing and nothing is
            // downloaded.
            var splashImageUrlSplit = SplashImageUrl().Split('&');
            var buttonImageUrlSplit = ButtonImageUrl().Split('&');
            _splashExists = splashImageUrlSplit.Length > 1 && Utils.FileExists(SplashName , splashImageUrlSplit[1]);
            _buttonExists = buttonImageUrlSplit.Length > 1 && Utils.FileExists(ButtonName , buttonImageUrlSplit[1]);
            // The splash is fetched only when loading is enabled, the package from GetPackageName
            // is not installed and no matching file exists, while the button download below
            // ignores the first two conditions.
            if (GetSplashLoadEnable()
                && !GameCenterAndroidUtil.IsInstalled(GetPackageName())
                && !_splashExists)
            {
                if (splashImageUrlSplit.Length > 1)
                {
                    // Set back when the download completes, so a later ShouldShowSplash in this run
                    // can show the new image.
                    _splashImageIsDownloading = true;
                    DownloadPicture(SplashName , splashImageUrlSplit[0] , task =>
                    {
                        _splashImageIsDownloading = false;
                        // Logged once per finished splash download, with the label read when the
                        // download completes.
                        ClickHelper.LogEvent("gc_30005", ClickHelper.ClickType.Splash, null, GetPackageName(), GetLabel());
                    });
                }
            }

            if (!_buttonExists && buttonImageUrlSplit.Length > 1)
            {
                DownloadPicture(ButtonName , buttonImageUrlSplit[0] , null);
            }
        }

        public static bool ShouldShowSplash()
        {
            // Downloads start before any guard below, so images are fetched even when this call
            // returns false.
            DownLoadImage();

            //新玩家第一天不出开屏广告保护
            var firstInstallTime = GameCenterAndroidUtil.GetFirstInstallTime();
            // TotalDays below 1 means fewer than 24 hours since first install, e.g. 23.5 hours
            // gives about 0.98 and no splash.
            if ((DateTime.Now - firstInstallTime).TotalDays < 1)
            {
                return false;
            }

            _stayTime = GetStayTime();
            if (!GetSplashShowEnable() || _stayTime <= 0)
            {
                return false;
            }

            int showInterval = GetShowInterval();
            if (PlayerPrefs.HasKey(SplashLastShowTimeKey))
            {
                var lastTime = PlayerPrefs.GetString(SplashLastShowTimeKey);
                // Show writes this string with the invariant culture, so parsing it back with the
                // same culture gives the stored time whatever the device locale.
                var lastDateTime = Convert.ToDateTime(lastTime , CultureInfo.InvariantCulture);
                var timeSpan = DateTime.Now - lastDateTime;
                // A showInterval of 0 or less turns this check off. With 180, a show 100 minutes
                // ago returns false and one 200 minutes ago goes on.
                if (showInterval > 0 && timeSpan.TotalMinutes < showInterval)
                {
                    return false;
                }

                // The daily count restarts when the date differs from the last show's.
                if (DateTime.Now.Date != lastDateTime.Date)
                {
                    PlayerPrefs.SetInt(SplashShowTimesKey , 0);
                }
            }

            int maxShowTimes = GetMaxShowTimes();
            // The count is for the current date because a new date reset it above. With
            // maxShowTimes 2 and two shows today this returns false, and a cap of 0 or less means
            // no limit.
            if (maxShowTimes > 0 && PlayerPrefs.GetInt(SplashShowTimesKey , 0) >= maxShowTimes)
            {
                return false;
            }

            // Logged once timing and cap allow a show, even when the image is not ready and false
            // follows.
            ClickHelper.LogEvent("gc_30001", null, GetPackageName(), GetLabel());

            // A download started earlier in this same call leaves _splashExists false, so the
            // first eligible launch without a cached image returns false.
            if (_splashImageIsDownloading || !_splashExists)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Call this when the splash is actually displayed. ShouldShowSplash never writes these
        /// keys, so the interval and the daily cap depend on this call.
        /// </summary>
        public static void Show()
        {
            PlayerPrefs.SetInt(SplashShowTimesKey , PlayerPrefs.GetInt(SplashShowTimesKey) + 1);
            PlayerPrefs.SetString(SplashLastShowTimeKey ,
                DateTime.Now.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// onDownloadComplete may be null, as it is for the button download.
        /// </summary>
        private static void DownloadPicture(string path , string url , Action<DownLoad.DownloadTask> onDownloadComplete = null)
        {
            DownLoad.Instance.AddDownLoadTask(new DownLoad.DownloadTask(path , url , string.Empty , onDownloadComplete , delegate { }));
        }

        public static IEnumerator C_LoadImage(RawImage image , ImageType type , Action onLoadFailed , bool setNativeSize)
        {
            string path = null;
            if (type == ImageType.Splash)
            {
                path = SplashName;
                if (!_splashExists)
                {
                    onLoadFailed();
                }
            }
            else if (type == ImageType.Button)
            {
                path = ButtonName;
                if (!_buttonExists)
                {
                    onLoadFailed();
                }
            }

            WWW imageRequest = new WWW("file://" + path);
            yield return imageRequest;
            // The texture is assigned only after the request finishes. setNativeSize resizes the
            // RawImage to the texture's pixel size.
            image.texture = imageRequest.texture;
            if (setNativeSize)
            {
                image.SetNativeSize();
            }
        }

        /// <summary>
        /// Shows _stayTime each second while it counts down and then calls onOver, and the parent
        /// Button calls onOver early. With 8 the text reads 8 down to 1 over about eight seconds,
        /// then 0.
        /// </summary>
        public static IEnumerator C_Countdown(Text text , Action onOver)
        {
            text.GetComponentInParent<Button>().onClick.AddListener(delegate
            {
                ClickHelper.LogEvent("gc_30004", null, GetPackageName(), GetLabel());
                onOver();
            });
            while (_stayTime > 0)
            {
                text.text = _stayTime.ToString();
                yield return new WaitForSeconds(1);
                _stayTime--;
            }

            text.text = "0";
            onOver();
        }

        /// <summary>
        /// With a null or empty link nothing is recorded or opened, and the result of OpenUrl is
        /// logged as a string.
        /// </summary>
        public static void OnClick()
        {
            var clickLink = GetClickLink();
            if (!string.IsNullOrEmpty(clickLink))
            {
                var packageName = GetPackageName();
                //记录开屏广告第一次点击事件
                ClickHelper.RecordClickTime(packageName , 2);
                var openUrl = GameCenterAndroidUtil.OpenUrl(clickLink);
                ClickHelper.LogEvent("gc_30003", null, packageName, GetLabel(), openUrl.ToString());
            }
        }

        public static string GetLabel()
        {
            return CloudHelper.GetString("EHEn37U");
        }

        public static bool GetSplashLoadEnable()
        {
            return CloudHelper.GetBool("BGPbFy");
        }

        public static bool GetSplashShowEnable()
        {
            return CloudHelper.GetBool("UPYiRXX");
        }

        public static int GetStayTime()
        {
            return CloudHelper.GetInt("AaBqUlG" , 8);
        }

        public static string SplashImageUrl()
        {
            var width = Screen.width;
            // The screen width selects one of three configured URL entries: below 720, 720 to
            // 1079, or 1080 and above. For example, a width of 1080 uses the third.
            var tag = width < 720 ? "iacD45P" : (width < 1080 ? "CG9LCNz" : "tPZ7Kep");
            return CloudHelper.GetString(tag);
        }

        public static string ButtonImageUrl()
        {
            return CloudHelper.GetString("jHli37e");
        }

        public static string GetClickLink()
        {
            return CloudHelper.GetString("AHrFuup");
        }

        public static string GetPackageName()
        {
            if (_packageName == null)
            {
                _packageName = CloudHelper.GetString("MaUZDJ0");
            }

            return _packageName;
        }

        public static int GetShowInterval()
        {
            return CloudHelper.GetInt("qPeOODE" , 180);
        }

        public static int GetMaxShowTimes()
        {
            return CloudHelper.GetInt("xPwhGMC" , 2);
        }

        public enum ImageType
        {
            Splash ,
            Button ,
        }

        /// <summary>
        /// Both splash screens use this as the button's anchored y position, with x at 0.
        /// </summary>
        public static int GetButtonMarginBottom()
        {
            return CloudHelper.GetInt("ZaCzhcw" , 180);
        }
    }
}
