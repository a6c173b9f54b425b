/*
 * Routes the game's ad calls to the Java classes of an Android ad SDK through Unity's JNI
 * wrappers, using a single instance. Each ad kind (interstitial, reward, banner, native) follows
 * the same sequence: register a load listener, load, check readiness, register a show listener,
 * then show with a trigger string. Most Java calls are posted to the Android UI thread through the
 * current activity. Each show-listener callback is wrapped so the event is first reported to mCore
 * with the trigger most recently passed to that ad kind's Show method, and then forwarded to the
 * caller's action.
 */
using UnityEngine;
using System;

namespace Zalvenia.Library
{
    internal class AndroidBridge : IBridge
    {
        /// <summary>
        /// Every Java class name below is this prefix plus a class name, so changing the prefix
        /// retargets all five classes at once.
        /// </summary>
        private const string PackageName = "org.saturn.zalvenia.game.openapi.";
        private const string ZalveniaGameAdSdkClassName = PackageName + "ZalveniaGameAdSDK";
        private const string InterstitialClassName = PackageName + "InterstitialAd";
        private const string RewardClassName = PackageName + "RewardVideoAd";
        private const string BannerClassName = PackageName + "BannerAd";
        private const string NativeClassName = PackageName + "NativeAd";

        /// <summary>
        /// The Unity player's activity, read once at construction. It supplies the Application for
        /// Init, the context for consent changes, and the UI thread for RunOnUiThread.
        /// </summary>
        private readonly AndroidJavaObject _currentActivity;

        private readonly AndroidJavaClass _interstitialJavaClass;
        private readonly AndroidJavaClass _rewardJavaClass;
        private readonly AndroidJavaClass _bannerJavaClass;
        private readonly AndroidJavaClass _nativeJavaClass;
        private readonly AndroidJavaClass _zalveniaGameAdSdkClass;
        /// <summary>
        /// Shared by the whole class. Each wrapped show, click, close and reward callback reports
        /// to it before calling the caller's action.
        /// </summary>
        private static readonly ObdetecUnitySDKCore mCore;
        /// <summary>
        /// Runs once, on first use of the class. It creates mCore before Instance, so the bridge is
        /// never reachable while mCore is unset.
        /// </summary>
        static AndroidBridge()
        {
            mCore = new ObdetecUnitySDKCore();
            Instance = new AndroidBridge();
        }

        /// <summary>
        /// The constructor is private, so callers reach the bridge only through this IBridge.
        /// </summary>
        public static readonly IBridge Instance;

        private static readonly string LOG_TAG = "ObdetecAdManager";
        /// <summary>
        /// Position used by ShowBannerAd(string). It starts at BOTTOM and is replaced only by
        /// LoadBannerAd(BannerAdPosition).
        /// </summary>
        private BannerAdPosition _bannerAdPosition = BannerAdPosition.BOTTOM;

        private AndroidBridge()
        {
            // The Java class lookups happen once, here, and every later call reuses these handles.
            _interstitialJavaClass = new AndroidJavaClass(InterstitialClassName);
            _rewardJavaClass = new AndroidJavaClass(RewardClassName);
            _zalveniaGameAdSdkClass = new AndroidJavaClass(ZalveniaGameAdSdkClassName);
            _bannerJavaClass = new AndroidJavaClass(BannerClassName);
            _nativeJavaClass = new AndroidJavaClass(NativeClassName);

            // Reads the static currentActivity field of Unity's player class. This is the activity
            // that RunOnUiThread posts work to.
            _currentActivity = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
        }

        /// <summary>
        /// Posts the action to the Android UI thread and returns at once, so the action runs later.
        /// If no activity was found, the action is dropped without any error.
        /// </summary>
        private void RunOnUiThread(Action action)
        {
            if (_currentActivity != null)
            {
                _currentActivity.Call("runOnUiThread", new AndroidJavaRunnable(action));
            }
        }

        #region Gernalize

        /// <summary>
        /// Fetches the Application synchronously on the calling thread, then passes it to initADSDK
        /// on the UI thread. Because _currentActivity is called directly here, it must be non-null.
        /// </summary>
        public void Init()
        {
            var androidApplication = _currentActivity.Call<AndroidJavaObject>("getApplication");
            if (_zalveniaGameAdSdkClass != null)
            {
                RunOnUiThread(() =>
                {
                    _zalveniaGameAdSdkClass.CallStatic("initADSDK", androidApplication);
                });
            }
        }

        /// <summary>
        /// Posted to the UI thread, so a GetZalveniaConsentEnable call made right after this may
        /// still see the old value.
        /// </summary>
        public void SetZalveniaConsentEnable(bool enable)
        {
            if (_zalveniaGameAdSdkClass != null)
            {
                RunOnUiThread(() =>
                {
                    _zalveniaGameAdSdkClass.CallStatic("setZalveniaConsentEnable", _currentActivity, enable);
                });
            }
        }

        /// <summary>
        /// Unlike the setter, this queries Java directly on the calling thread and returns the
        /// result. It returns false when the SDK class handle is null.
        /// </summary>
        public bool GetZalveniaConsentEnable()
        {
            if (_zalveniaGameAdSdkClass != null)
            {
                return _zalveniaGameAdSdkClass.CallStatic<bool>("isZalveniaConsentEnable");
            }
            return false;
        }

        #endregion

        #region InterstitialAd

        /// <summary>
        /// Wraps both callbacks in a LoadListener and registers it with the Java interstitial
        /// class. The reward, banner and native load listeners follow the same pattern.
        /// </summary>
        public void SetLoadInterstitialAdListener(Action onSuccess, Action<string> onFail)
        {
            if (_interstitialJavaClass != null)
            {
                RunOnUiThread(() =>
                {
                    _interstitialJavaClass.CallStatic("setAdLoadStatusListener", new LoadListener(onSuccess, onFail));
                });
            }
        }

        /// <summary>
        /// Only requests a load. The outcome arrives later through the listener registered by
        /// SetLoadInterstitialAdListener.
        /// </summary>
        public void LoadInterstitialAd()
        {
            if (_interstitialJavaClass != null)
            {
                RunOnUiThread(() =>
                {
                    _interstitialJavaClass.CallStatic("loadAd");
                });
            }
        }

        /// <summary>
        /// Synchronous query on the calling thread. Short-circuits to false when the class handle
        /// is null.
        /// </summary>
        public bool IsInterstitialAdReady()
        {
            return _interstitialJavaClass != null && _interstitialJavaClass.CallStatic<bool>("isAdReady");
        }

        /// <summary>
        /// The wrapper actions are built first, on the calling thread. The UI-thread lambda reads
        /// the fields only when it runs, so it passes the wrappers built by this call.
        /// InterstitialListener takes them in the order closed, click, show.
        /// </summary>
        public void SetShowInterstitialAdListener(Action onAdShowed, Action onAdClicked, Action onAdClosed)
        {
            if (_interstitialJavaClass != null)
            {
                SetInterstitialAdStatusLogger(onAdShowed, onAdClicked, onAdClosed);

                RunOnUiThread(() =>
                {
                    _interstitialJavaClass.CallStatic("setAdListener", new InterstitialListener(InterAdClosed, InterAdClick, InterAdShow));
                });
            }
        }

        /// <summary>
        /// Wrappers built by SetInterstitialAdStatusLogger and handed to the Java listener. They
        /// stay null until SetShowInterstitialAdListener runs.
        /// </summary>
        private Action InterAdShow;
        private Action InterAdClick;
        private Action InterAdClosed;

        /// <summary>
        /// Each wrapper logs in debug builds, reports to mCore, then calls the caller's action. The
        /// trigger is read from InterstitialTrigger when the event fires, not when the wrapper is
        /// built, so it reflects the latest ShowInterstitialAd call.
        /// </summary>
        private void SetInterstitialAdStatusLogger(Action onAdShowed, Action onAdClicked, Action onAdClosed)
        {
            InterAdShow = () =>
              {
                  if (Debug.isDebugBuild)
                  {
                      Debug.Log(string.Format("[{0}] InterstitialAd LogAdvContentShow Trigger ={1}", LOG_TAG, InterstitialTrigger));
                  }
                  mCore.LogAdvContentShow(InterstitialTrigger, ADVType.INTERSTITIAL);
                  // The caller's action runs after the mCore report, so an exception thrown by it
                  // does not skip the report.
                  onAdShowed();
              };
            InterAdClick = () =>
              {
                  if (Debug.isDebugBuild)
                  {
                      Debug.Log(string.Format("[{0}] InterstitialAd LogAdvContentClick Trigger ={1}", LOG_TAG, InterstitialTrigger));
                  }
                  mCore.LogAdvContentClick(InterstitialTrigger, ADVType.INTERSTITIAL);
                  onAdClicked();
              };
            InterAdClosed = () =>
              {
                  if (Debug.isDebugBuild)
                  {
                      Debug.Log(string.Format("[{0}]InterstitialAd LogAdvClose Trigger ={1}", LOG_TAG, InterstitialTrigger));
                  }
                  mCore.LogAdvClose(InterstitialTrigger, ADVType.INTERSTITIAL);
                  onAdClosed();
              };
        }

        /// <summary>
        /// The trigger is stored inside the UI-thread lambda just before showAd, in the same step
        /// as the show it labels. For example, ShowInterstitialAd("level_end") makes later show,
        /// click and close reports carry "level_end" until the next call.
        /// </summary>
        public void ShowInterstitialAd(string trigger)
        {
            if (_interstitialJavaClass != null)
            {
                RunOnUiThread(() =>
                {
                    InterstitialTrigger = trigger;
                    _interstitialJavaClass.CallStatic("showAd");
                });
            }
        }

        #endregion

        #region RewardAd

        /// <summary>
        /// Same registration pattern as the interstitial load listener, sent to the reward class.
        /// </summary>
        public void SetLoadRewardAdListener(Action onSuccess, Action<string> onFail)
        {
            if (_rewardJavaClass != null)
            {
                RunOnUiThread(() =>
                {
                    _rewardJavaClass.CallStatic("setAdLoadStatusListener", new LoadListener(onSuccess, onFail));
                });
            }
        }

        /// <summary>
        /// Only requests a load. The result comes through the listener registered by
        /// SetLoadRewardAdListener.
        /// </summary>
        public void LoadRewardAd()
        {
            if (_rewardJavaClass != null)
            {
                RunOnUiThread(() =>
                {
                    _rewardJavaClass.CallStatic("loadAd");
                });
            }
        }

        /// <summary>
        /// Synchronous query on the calling thread. Returns false when the reward class handle is
        /// null.
        /// </summary>
        public bool IsRewardAdReady()
        {
            return _rewardJavaClass != null && _rewardJavaClass.CallStatic<bool>("isAdReady");
        }

        /// <summary>
        /// Same flow as the interstitial listener, with a fourth wrapper for the reward event.
        /// RewardListener takes the wrappers in the order show, click, closed, reward.
        /// </summary>
        public void SetShowRewardAdListener(Action onAdShowed, Action onAdClicked, Action onAdClosed, Action onAdReward)
        {
            if (_rewardJavaClass != null)
            {
                SetRewardAdStatusLogger(onAdShowed, onAdClicked, onAdClosed, onAdReward);

                RunOnUiThread(() =>
                {
                    _rewardJavaClass.CallStatic("setAdListener", new RewardListener(RewardAdShow, RewardAdClick, RewardAdClosed, RewardAdReward));
                });
            }
        }

        private Action RewardAdShow;
        private Action RewardAdClick;
        private Action RewardAdReward;
        private Action RewardAdClosed;

        private void SetRewardAdStatusLogger(Action onAdShowed, Action onAdClicked, Action onAdClosed, Action onAdReward)
        {
            RewardAdShow = () =>
              {
                  if (Debug.isDebugBuild)
                  {
                      Debug.Log(string.Format("[{0}]Reward LogAdvContentShow Trigger ={1}", LOG_TAG, RewardTrigger));
                  }
                  mCore.LogAdvContentShow(RewardTrigger, ADVType.REWARD);
                  onAdShowed();
              };
            RewardAdClick = () =>
              {
                  if (Debug.isDebugBuild)
                  {
                      Debug.Log(string.Format("[{0}] Reward LogAdvContentClick Trigger ={1}", LOG_TAG, RewardTrigger));
                  }
                  mCore.LogAdvContentClick(RewardTrigger, ADVType.REWARD);
                  onAdClicked();
              };
            RewardAdReward = () =>
            {
                if (Debug.isDebugBuild)
                {
                    Debug.Log(string.Format("[{0}] Reward LogAdvRewarded Trigger ={1}", LOG_TAG, RewardTrigger));
                }
                // The reward report passes only the trigger, with no ADVType, unlike the other
                // three events.
                mCore.LogAdvRewarded(RewardTrigger);
                onAdReward();
            };
            RewardAdClosed = () =>
              {
                  if (Debug.isDebugBuild)
                  {
                      Debug.Log(string.Format("[{0}] Reward LogAdvClose Trigger ={1}", LOG_TAG, RewardTrigger));
                  }
                  mCore.LogAdvClose(RewardTrigger, ADVType.REWARD);
                  onAdClosed();
              };
        }
               
        /// <summary>
        /// The last trigger passed to each Show method, read by that kind's wrappers when an event
        /// fires. Each stays null until its first Show call has run on the UI thread.
        /// </summary>
        private string RewardTrigger;
        private string InterstitialTrigger;
        private string BannerTrigger;
        private string NativeTrigger;

        /// <summary>
        /// As with interstitials, the trigger is set on the UI thread right before showAd, so
        /// reward reports carry the trigger of the most recent show.
        /// </summary>
        public void ShowRewardAd(string trigger)
        {
            if (_rewardJavaClass != null)
            {
                RunOnUiThread(() =>
                {
                    RewardTrigger = trigger;
                    _rewardJavaClass.CallStatic("showAd");
                });
            }
        }

        #endregion

        #region BannerAd

        /// <summary>
        /// Same load-listener pattern, sent to the banner class.
        /// </summary>
        public void SetLoadBannerAdListener(Action onSuccess, Action<string> onFail)
        {
            if (_bannerJavaClass != null)
            {
                RunOnUiThread(() =>
                {
                    _bannerJavaClass.CallStatic("setAdLoadStatusListener", new LoadListener(onSuccess, onFail));
                });
            }
        }

        /// <summary>
        /// Sends loadAd with no position. The position is only used when the banner is shown.
        /// </summary>
        public void LoadBannerAd()
        {
            if (_bannerJavaClass != null)
            {
                RunOnUiThread(() =>
                {
                    _bannerJavaClass.CallStatic("loadAd");
                });
            }
        }

        /// <summary>
        /// Despite its name, this overload only stores the position for later ShowBannerAd(string)
        /// calls. No load request is sent to Java.
        /// </summary>
        public void LoadBannerAd(BannerAdPosition bannerAdPosition)
        {
            _bannerAdPosition = bannerAdPosition;
        }

        /// <summary>
        /// Synchronous readiness query. Returns false when the banner class handle is null.
        /// </summary>
        public bool IsBannerAdReady()
        {
            return _bannerJavaClass != null && _bannerJavaClass.CallStatic<bool>("isAdReady");
        }

        /// <summary>
        /// This registration runs on the calling thread rather than through RunOnUiThread, so the
        /// listener is already set when the method returns.
        /// </summary>
        public void SetShowBannerAdListener(Action onAdImpressed, Action onAdClicked)
        {
            if (_bannerJavaClass != null)
            {
                SetBannerAdStatusLogger(onAdImpressed, onAdClicked);
                _bannerJavaClass.CallStatic("setAdListener", new BannerListener(BannerAdShow, BannerAdClick));
            }
        }

        private Action BannerAdShow;
        private Action BannerAdClick;

        /// <summary>
        /// Two wrappers only, show and click, each reporting to mCore as ADVType.BANNER with the
        /// current BannerTrigger.
        /// </summary>
        private void SetBannerAdStatusLogger(Action onAdShowed, Action onAdClicked)
        {
            BannerAdShow = () =>
              {
                  if (Debug.isDebugBuild)
                  {
                      Debug.Log(string.Format("[{0}] BannerAd LogAdvContentShow Trigger ={1}", LOG_TAG, BannerTrigger));
                  }
                  mCore.LogAdvContentShow(BannerTrigger, ADVType.BANNER);
                  onAdShowed();
              };
            BannerAdClick = () =>
              {
                  if (Debug.isDebugBuild)
                  {
                      Debug.Log(string.Format("[{0}] BannerAd LogAdvContentClick Trigger ={1}", LOG_TAG, BannerTrigger));
                  }
                  mCore.LogAdvContentClick(BannerTrigger, ADVType.BANNER);
                  onAdClicked();
              };

        }

        /// <summary>
        /// The position is converted into the one-letter code that the Java showAd receives as its
        /// only argument.
        /// </summary>
        public void ShowBannerAd(BannerAdPosition bannerAdPosition, string trigger)
        {
            if (_bannerJavaClass != null)
            {
                RunOnUiThread(() =>
                {
                    BannerTrigger = trigger;
                    _bannerJavaClass.CallStatic("showAd", VerifyBannerType(bannerAdPosition));
                });
            }
        }

        /// <summary>
        /// Uses the position last stored by LoadBannerAd(BannerAdPosition), or BOTTOM if none has
        /// been stored.
        /// </summary>
        public void ShowBannerAd(string trigger)
        {
            ShowBannerAd(_bannerAdPosition, trigger);
        }

        /// <summary>
        /// Posted to the UI thread. It sends hideBannerAd, while the native class is hidden through
        /// hideAd.
        /// </summary>
        public void HideBannerAd()
        {
            if (_bannerJavaClass != null)
            {
                RunOnUiThread(() =>
                {
                    _bannerJavaClass.CallStatic("hideBannerAd");
                });
            }
        }

        /// <summary>
        /// Example: TOP gives "t" and BOTTOM gives "b". Any other enum value falls past the switch
        /// and also gives "b".
        /// </summary>
        private static string VerifyBannerType(BannerAdPosition bannerAdPosition)
        {
            switch (bannerAdPosition)
            {
                case BannerAdPosition.TOP:
                    return "t";
                case BannerAdPosition.BOTTOM:
                    return "b";
            }

            return "b";
        }

        #endregion

        #region NativeAd

        /// <summary>
        /// Same load-listener pattern, sent to the native class.
        /// </summary>
        public void SetLoadNativeAdListener(Action onSuccess, Action<string> onFail)
        {
            if (_nativeJavaClass != null)
            {
                RunOnUiThread(() =>
                {
                    _nativeJavaClass.CallStatic("setAdLoadStatusListener", new LoadListener(onSuccess, onFail));
                });
            }
        }

        /// <summary>
        /// Only requests a load. The result comes through the listener registered by
        /// SetLoadNativeAdListener.
        /// </summary>
        public void LoadNativeAd()
        {
            if (_nativeJavaClass != null)
            {
                RunOnUiThread(() =>
                {
                    _nativeJavaClass.CallStatic("loadAd");
                });
            }
        }

        /// <summary>
        /// Synchronous readiness query. Returns false when the native class handle is null.
        /// </summary>
        public bool IsNativeAdReady()
        {
            return _nativeJavaClass != null && _nativeJavaClass.CallStatic<bool>("isAdReady");
        }

        /// <summary>
        /// Native events are delivered through a BannerListener, which takes the same show and
        /// click pair as the banner setter. Like that setter, it registers on the calling thread.
        /// </summary>
        public void SetShowNativeAdListener(Action onAdImpressed, Action onAdClicked)
        {
            if (_nativeJavaClass != null)
            {
                SetNativeAdStatusLogger(onAdImpressed, onAdClicked);
     
                _nativeJavaClass.CallStatic("setAdListener", new BannerListener(NativeAdShow, NativeAdClick));
            }
        }

        private Action NativeAdShow;
        private Action NativeAdClick;

        /// <summary>
        /// Mirrors the banner wrappers, but reports as ADVType.NATIVE and reads NativeTrigger when
        /// the event fires.
        /// </summary>
        private void SetNativeAdStatusLogger(Action onAdShowed, Action onAdClicked)
        {
            NativeAdShow = () =>
              {
                  if (Debug.isDebugBuild)
                  {
                      Debug.Log(string.Format("[{0}] NativeAd LogAdvContentShow Trigger ={1}", LOG_TAG, NativeTrigger));
                  }
                  mCore.LogAdvContentShow(NativeTrigger, ADVType.NATIVE);
                  onAdShowed();
              };
            NativeAdClick = () =>
              {
                  if (Debug.isDebugBuild)
                  {
                      Debug.Log(string.Format("[{0}] NativeAd LogAdvContentClick Trigger ={1}", LOG_TAG, NativeTrigger));
                  }
                  mCore.LogAdvContentClick(NativeTrigger, ADVType.NATIVE);
                  onAdClicked();
              };
        }

        /// <summary>
        /// The trigger is set on the UI thread just before showAd, so native reports carry the
        /// latest trigger.
        /// </summary>
        public void ShowNativeAd(string trigger)
        {
            if (_nativeJavaClass != null)
            {
                RunOnUiThread(() =>
                {
                    NativeTrigger = trigger;
                    _nativeJavaClass.CallStatic("showAd");
                });
            }
        }

        /// <summary>
        /// Posted to the UI thread. It calls hideAd, whereas the banner class uses hideBannerAd.
        /// </summary>
        public void HideNativeAd()
        {
            if (_nativeJavaClass != null)
            {
                RunOnUiThread(() =>
                {
                    _nativeJavaClass.CallStatic("hideAd");
                });
            }
        }

        #endregion

        #region other

        /// <summary>
        /// Runs on the calling thread rather than the UI thread, so the Java call has completed
        /// before Destroy returns. Nothing is sent when the SDK class handle is null.
        /// </summary>
        public void Destroy()
        {
            if (_zalveniaGameAdSdkClass != null)
            {
                _zalveniaGameAdSdkClass.CallStatic("onDestory");
            }
        }
        #endregion
    }
}
