/*
 * Runs the splash scene. In Awake it starts missing image downloads, then checks the GDPR prompt,
 * the first-day guard, the enable flag and stay time, the minimum interval, the daily cap and
 * image readiness, and loads scene 1 at the first check that fails. When all pass it starts
 * loading the images, wires the ad click and sets _showing. Start then loads scene 1 in the
 * background with activation held back, runs the countdown and records the show under the
 * PlayerPrefs keys SplashHelper reads. The countdown ending, the skip button or an ad click
 * releases activation, and scene 1 replaces the splash.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using GameCenter;
using GameCenter.Util;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Application = UnityEngine.Application;

namespace GameCenter.Splash
{
    public class SplashManager : MonoBehaviour
    {
        public RawImage splashImage;
        public RawImage buttonImage;
        public Text countdownText;
        public Text sponsoredText;

        private string _splashName = "splash.png";
        private string _buttonName = "button.png";
        private const string SplashShowTimesKey = "splash_show_times";//开屏显示次数Key
        private const string SplashLastShowTimeKey = "splash_last_show_time";//开屏上次显示时间
        private const string GdprKey = "agree_gdpr";//Gdpr是否授权
        private bool _splashImageIsDownloading;
        /// <summary>
        /// Background load of scene 1 created in Start by LoadMainScene. The countdown and click
        /// handlers set allowSceneActivation on it, so it must exist before they run.
        /// </summary>
        private AsyncOperation _async;
        private int _stayTime;
        private AndroidJavaClass _splashCloudControl;
        /// <summary>
        /// Set only at the end of Awake, after every check has passed and the images have started
        /// loading.
        /// </summary>
        private bool _showing;

        /// <summary>
        /// Set only once Awake gets past the show checks, and used by the later logs in this class.
        /// </summary>
        public static string Label;

        private void Awake()
        {
            _splashName = System.IO.Path.Combine(Application.persistentDataPath, _splashName);
            _buttonName = System.IO.Path.Combine(Application.persistentDataPath, _buttonName);
            var splashImageUrlSplit = SplashHelper.SplashImageUrl().Split('&');
            var buttonImageUrlSplit = SplashHelper.ButtonImageUrl().Split('&');
            // Same '&' split as in SplashHelper: the first part is the URL and the second goes to
            // Utils.FileExists.
            var splashExists = splashImageUrlSplit.Length > 1 && Utils.FileExists(_splashName, splashImageUrlSplit[1]);
            var buttonExists = buttonImageUrlSplit.Length > 1 && Utils.FileExists(_buttonName, buttonImageUrlSplit[1]);

            // Unlike SplashHelper, the button download here also needs loading to be enabled and
            // the package not to be installed.
            if (SplashHelper.GetSplashLoadEnable() && !GameCenterAndroidUtil.IsInstalled(SplashHelper.GetPackageName()))
            {
                if (!splashExists && splashImageUrlSplit.Length > 1)
                {
                    // Set so the readiness check further down sends this launch to scene 1 while
                    // the file is still being fetched.
                    _splashImageIsDownloading = true;
                    DownloadPicture(_splashName, splashImageUrlSplit[0], task =>
                    {
                        ClickHelper.LogEvent("gc_30005", ClickHelper.ClickType.Splash, null, SplashHelper.GetPackageName(), Label);
                    });
                }

                if (!buttonExists && buttonImageUrlSplit.Length > 1)
                {
                    DownloadPicture(_buttonName, buttonImageUrlSplit[0], null);
                }
            }

            // The key is written on the first launch that passes this check. A European user
            // without personalized-ad consent goes to scene 1 without it being written, so the
            // check repeats on later launches.
            if (!PlayerPrefs.HasKey(GdprKey))
            {
                if (ObdetecSDK.IsEurope() && !ObdetecSDK.IsPersonalizedAdAgree())
                {
                    SceneManager.LoadScene(1);
                    return;
                }
                //记录是否已经弹出GDPR授权框，只记录一次
                PlayerPrefs.SetInt(GdprKey, 1);
            }

            //判断是否开启开屏
            //新玩家第一天不出开屏广告保护
            var firstInstallTime = GameCenterAndroidUtil.GetFirstInstallTime();
            if ((DateTime.Now - firstInstallTime).TotalDays < 1)
            {
                SceneManager.LoadScene(1);
                return;
            }

            _stayTime = SplashHelper.GetStayTime();
            if (!SplashHelper.GetSplashShowEnable() || _stayTime <= 0)
            {
                SceneManager.LoadScene(1);
                return;
            }

            var showInterval = SplashHelper.GetShowInterval();
            if (PlayerPrefs.HasKey(SplashLastShowTimeKey))
            {
                var lastTime = PlayerPrefs.GetString(SplashLastShowTimeKey);
                var lastDateTime = Convert.ToDateTime(lastTime, CultureInfo.InvariantCulture);
                var timeSpan = DateTime.Now - lastDateTime;
                if (showInterval > 0 && timeSpan.TotalMinutes < showInterval)
                {
                    SceneManager.LoadScene(1);
                    return;
                }

                // Resets the count on a new calendar date before the cap is checked, so the cap
                // counts shows per day.
                if (DateTime.Now.Date != lastDateTime.Date)
                {
                    PlayerPrefs.SetInt(SplashShowTimesKey, 0);
                }
            }

            var maxShowTimes = SplashHelper.GetMaxShowTimes();
            if (maxShowTimes > 0 && PlayerPrefs.GetInt(SplashShowTimesKey, 0) >= maxShowTimes)
            {
                SceneManager.LoadScene(1);
                return;
            }

            Label = SplashHelper.GetLabel();
            // Logged when interval and cap allow a show, before image readiness is checked.
            ClickHelper.LogEvent("gc_30001", null, SplashHelper.GetPackageName(), Label);

            if (_splashImageIsDownloading || !splashExists)
            {
                SceneManager.LoadScene(1);
                return;
            }

            // SetImage only starts the coroutine, so the catch covers exceptions thrown while
            // starting it, and the file read completes in later frames.
            try
            {
                SetImage(splashImage, _splashName);
            }
            catch (Exception)
            {
                SceneManager.LoadScene(1);
                return;
            }

            splashImage.GetComponent<Button>().onClick.AddListener(OnClick);

            if (buttonExists)
            {
                var buttonRect = buttonImage.GetComponent<RectTransform>();
                buttonRect.anchoredPosition = new Vector2(0, SplashHelper.GetButtonMarginBottom());
                SetImage(buttonImage, _buttonName, true);
            }
            else
            {
                // Hidden when no cached button file matched.
                buttonImage.gameObject.SetActive(false);
            }

            _showing = true;
        }

        private void Start()
        {
            // A launch that left for scene 1 in Awake shows, loads and counts nothing here.
            if (!_showing)
            {
                return;
            }

            sponsoredText.text = Application.productName + " Family";

            // Logged only for splashes actually shown, while gc_30001 also covers launches held
            // back for an image that was not ready.
            ClickHelper.LogEvent("gc_30002", null, SplashHelper.GetPackageName(), Label);

            // Must run before the countdown starts, since the countdown and the click handlers set
            // allowSceneActivation on _async.
            LoadMainScene();
            StartCoroutine(C_Countdown());
            // Records the show at display time, the same update SplashHelper.Show makes.
            PlayerPrefs.SetInt(SplashShowTimesKey, PlayerPrefs.GetInt(SplashShowTimesKey, 0) + 1);
            PlayerPrefs.SetString(SplashLastShowTimeKey, DateTime.Now.ToString(CultureInfo.InvariantCulture));
        }

        private void DownloadPicture(string path, string url, Action<DownLoad.DownloadTask> onDownloadComplete = null)
        {
            DownLoad.Instance.AddDownLoadTask(new DownLoad.DownloadTask(path, url, string.Empty, onDownloadComplete, delegate { }));
        }

        private void SetImage(RawImage image, string path, bool setNativeSize = false)
        {
            StartCoroutine(C_LoadImage(image, path, setNativeSize));
        }

        private IEnumerator C_LoadImage(RawImage image, string path, bool setNativeSize)
        {
            WWW imageRequest = new WWW("file://" + path);
            yield return imageRequest;
            image.texture = imageRequest.texture;
            if (setNativeSize)
            {
                image.SetNativeSize();
            }
        }

        /// <summary>
        /// The skip button lets scene 1 activate at once. Otherwise, with _stayTime 5 the text
        /// reads 5 down to 1, then 0, and activation is allowed.
        /// </summary>
        private IEnumerator C_Countdown()
        {
            countdownText.GetComponentInParent<Button>().onClick.AddListener(delegate
            {
                ClickHelper.LogEvent("gc_30004", null, SplashHelper.GetPackageName(), Label);
                _async.allowSceneActivation = true;
            });
            while (_stayTime > 0)
            {
                countdownText.text = _stayTime.ToString();
                yield return new WaitForSeconds(1);
                _stayTime--;
            }

            countdownText.text = "0";
            _async.allowSceneActivation = true;
        }

        /// <summary>
        /// With allowSceneActivation false, scene 1 loads in the background but does not replace
        /// the splash until a handler sets it true.
        /// </summary>
        public void LoadMainScene()
        {
            _async = SceneManager.LoadSceneAsync(1);
            _async.allowSceneActivation = false;
        }

        /// <summary>
        /// With an empty link a click does nothing, and the splash stays until the countdown or the
        /// skip button.
        /// </summary>
        private void OnClick()
        {
            var clickLink = SplashHelper.GetClickLink();
            if (!string.IsNullOrEmpty(clickLink))
            {
                var packageName = SplashHelper.GetPackageName();
                //记录开屏广告第一次点击事件
                ClickHelper.RecordClickTime(packageName, 2);
                var openUrl = GameCenterAndroidUtil.OpenUrl(clickLink);
                ClickHelper.LogEvent("gc_30003", null, packageName, Label, openUrl.ToString());
                // After the link is opened, the held scene is allowed to activate.
                _async.allowSceneActivation = true;
            }
        }
    }
}
