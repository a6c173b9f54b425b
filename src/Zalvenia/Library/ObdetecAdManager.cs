/*
 * Static facade over an Android ad bridge that covers interstitial, rewarded, banner and native
 * ads. The static constructor runs Init once, before any member is first used; Init takes the
 * AndroidBridge singleton as the IBridge, initializes it, starts Loom and then sets _isInit. Every
 * public method then forwards its arguments unchanged to _bridge, so readiness checks, listener
 * setup, loading, showing, hiding and teardown are all decided by the bridge. The native ad
 * methods also write a tagged log line first, but only in debug builds.
 */
using System;
using System.Diagnostics;
using UnityEngine;
using UnityEngine.Networking;
using Debug = UnityEngine.Debug;

namespace Zalvenia.Library
{
    public static class ObdetecAdManager
    {
        /// <summary>
        /// Prefix that the native ad methods put in square brackets at the start of their debug log
        /// lines, for example "[ObdetecAdManager] LoadNativeAd() called".
        /// </summary>
        static readonly string LOG_TAG = "ObdetecAdManager";

        /// <summary>
        /// Assigned only in Init, and dereferenced by every forwarding method; it stays null until
        /// Init has reached the assignment.
        /// </summary>
        private static IBridge _bridge;

        /// <summary>
        /// Set as the last step of Init, so if the bridge's Init or Loom.Init throws, the flag
        /// stays false and a later Init call runs the whole sequence again.
        /// </summary>
        private static bool _isInit = false;

        /// <summary>
        /// Runs once, before any static member of the class is used, so Init has already run when a
        /// public method starts; an exception thrown from Init here surfaces as a
        /// TypeInitializationException on that first access.
        /// </summary>
        static ObdetecAdManager()
        {
            if (!_isInit)
            {
                Init();
            }
        }

        /// <summary>
        /// 初始化SDK
        /// </summary>
        public static void Init()
        {
            // Makes Init idempotent: after the static constructor has run it, any explicit call
            // returns here without touching the bridge again.
            if (_isInit)
            {
                return;
            }
            // The bridge instance comes from AndroidBridge's own Instance member, so this class
            // and any other caller of that member share the same object.
            _bridge = AndroidBridge.Instance;
                _bridge.Init();
            // Runs only after the bridge has been initialized.
            Loom.Init();
            _isInit = true;
        }

        private static void checkSDKInit()
        {
        }

        /// <summary>
        /// 设置个性化广告是否同意
        /// </summary>
        /// <param name="consent"></param>
        public static void SetPersonalizedAdAgree(bool consent)
        {
            // The consent flag goes straight to the bridge's SetZalveniaConsentEnable; no value is
            // stored here.
            _bridge.SetZalveniaConsentEnable(consent);
        }

        /// <summary>
        /// 插屏广告是否准备好
        /// </summary>
        /// <returns></returns>
        public static bool IsInterstitialAdReady()
        {
            checkSDKInit();
            // The answer is whatever the bridge reports at the moment of the call; nothing is
            // cached, so poll again after a load callback fires.
            return _bridge.IsInterstitialAdReady();
        }

        /// <summary>
        /// 激励视频广告是否准备好
        /// </summary>
        /// <returns></returns>
        public static bool IsRewardAdReady()
        {
            checkSDKInit();
            return _bridge.IsRewardAdReady();
        }

        /// <summary>
        /// 横幅广告是否准备好
        /// </summary>
        /// <returns></returns>
        public static bool IsBannerAdReady()
        {
            checkSDKInit();
            return _bridge.IsBannerAdReady();
        }

        /// <summary>
        /// 原生广告是否准备好
        /// </summary>
        /// <returns></returns>
        public static bool IsNativeAdReady()
        {
            checkSDKInit();
            return _bridge.IsNativeAdReady();
        }

        /// <summary>
        /// 设置加载插屏广告监听
        /// </summary>
        /// <param name="onSuccess"></param>
        /// <param name="onFail"></param>
        public static void SetLoadInterstitialAdListener(Action onSuccess, Action<string> onFail)
        {
            checkSDKInit();
            // The callbacks are handed to the bridge and no reference is kept here, so how they
            // replace earlier listeners, and on which thread they run, is up to the bridge; onFail
            // receives the bridge's failure message as a string.
            _bridge.SetLoadInterstitialAdListener(onSuccess, onFail);
        }

        /// <summary>
        /// 设置显示插屏广告监听
        /// </summary>
        /// <param name="onAdShowed"></param>
        /// <param name="onAdClicked"></param>
        /// <param name="onAdClosed"></param>
        public static void SetShowInterstitialAdListener(Action onAdShowed, Action onAdClicked, Action onAdClosed)
        {
            checkSDKInit();
            // The three show callbacks are passed in the same order as the parameters: showed,
            // clicked, closed.
            _bridge.SetShowInterstitialAdListener(onAdShowed, onAdClicked, onAdClosed);
        }

        /// <summary>
        /// 设置加载激励视频广告监听
        /// </summary>
        /// <param name="onSuccess"></param>
        /// <param name="onFail"></param>
        public static void SetLoadRewardAdListener(Action onSuccess, Action<string> onFail)
        {
            checkSDKInit();
            _bridge.SetLoadRewardAdListener(onSuccess, onFail);
        }

        /// <summary>
        /// 设置显示激励视频广告监听
        /// </summary>
        /// <param name="onAdShowed"></param>
        /// <param name="onAdClicked"></param>
        /// <param name="onAdClosed"></param>
        /// <param name="onAdReward"></param>
        public static void SetShowRewardAdListener(Action onAdShowed,
            Action onAdClicked, Action onAdClosed, Action onAdReward)
        {
            checkSDKInit();
            // Same as the interstitial show listener, plus a fourth callback, onAdReward, passed
            // last.
            _bridge.SetShowRewardAdListener(onAdShowed, onAdClicked, onAdClosed, onAdReward);
        }

        /// <summary>
        /// 设置加载横幅广告监听
        /// </summary>
        /// <param name="onSuccess"></param>
        /// <param name="onFail"></param>
        public static void SetLoadBannerAdListener(Action onSuccess, Action<string> onFail)
        {
            checkSDKInit();
            _bridge.SetLoadBannerAdListener(onSuccess, onFail);
        }

        /// <summary>
        /// 设置显示横幅广告监听
        /// </summary>
        /// <param name="onAdImpressed"></param>
        /// <param name="onAdClicked"></param>
        public static void SetShowBannerAdListener(Action onAdImpressed,
            Action onAdClicked)
        {
            checkSDKInit();
            // Banner show events report an impression rather than a close, so only two callbacks
            // are passed.
            _bridge.SetShowBannerAdListener(onAdImpressed, onAdClicked);
        }

        /// <summary>
        /// 加载插屏广告
        /// </summary>
        public static void LoadInterstitialAd()
        {
            checkSDKInit();
            _bridge.LoadInterstitialAd();
        }

        /// <summary>
        /// 显示插屏广告
        /// </summary>
        public static void ShowInterstitialAd(string trigger)
        {
            checkSDKInit();
            // The trigger string is passed through unchanged; no check for null or empty is made
            // here.
            _bridge.ShowInterstitialAd(trigger);
        }

        /// <summary>
        /// 加载激励视频广告
        /// </summary>
        public static void LoadRewardAd()
        {
            checkSDKInit();
            _bridge.LoadRewardAd();
        }

        /// <summary>
        /// 显示激励视频广告
        /// </summary>
        /// <param name="trigger"></param>
        public static void ShowRewardAd(string trigger)
        {
            checkSDKInit();
            _bridge.ShowRewardAd(trigger);
        }

        /// <summary>
        /// 加载横幅广告
        /// </summary>
        public static void LoadBannerAd()
        {
            checkSDKInit();
            // This overload names no position, so any default placement comes from the bridge.
            _bridge.LoadBannerAd();
        }

        /// <summary>
        /// 加载横幅广告
        /// </summary>
        /// <param name="position"></param>
        public static void LoadBannerAd(BannerAdPosition position)
        {
            checkSDKInit();
            // This overload passes the caller's position to the bridge's positioned load.
            _bridge.LoadBannerAd(position);
        }

        /// <summary>
        /// 显示横幅广告
        /// </summary>
        /// <param name="bannerAdPosition"></param>
        /// <param name="trigger"></param>
        public static void ShowBannerAd(BannerAdPosition bannerAdPosition, string trigger)
        {
            checkSDKInit();
            // The position goes first and then the trigger, matching the bridge's overload.
            _bridge.ShowBannerAd(bannerAdPosition, trigger);
        }

        /// <summary>
        /// 显示横幅广告
        /// </summary>
        /// <param name="trigger"></param>
        public static void ShowBannerAd(string trigger)
        {
            checkSDKInit();
            // Shows without a position argument, leaving placement to the bridge.
            _bridge.ShowBannerAd(trigger);
        }

        /// <summary>
        /// 隐藏横幅广告
        /// </summary>
        public static void HideBannerAd()
        {
            checkSDKInit();
            _bridge.HideBannerAd();
        }

        /// <summary>
        /// 加载原生广告
        /// </summary>
        public static void LoadNativeAd()
        {
            checkSDKInit();
            // Debug.isDebugBuild is true in the editor and in development builds, so this log line
            // is skipped in release builds.
            if (Debug.isDebugBuild)
            {
                Debug.Log($"[{LOG_TAG}] LoadNativeAd() called");
            }

            _bridge.LoadNativeAd();
        }

        /// <summary>
        /// 显示原生广告
        /// </summary>
        /// <param name="trigger"></param>
        public static void ShowNativeAd(string trigger)
        {
            checkSDKInit();
            if (Debug.isDebugBuild)
            {
                // The trigger is interpolated directly, so a null trigger is logged as an empty
                // value.
                Debug.Log($"[{LOG_TAG}] ShowNativeAd() called and Trigger = {trigger}");
            }

            _bridge.ShowNativeAd(trigger);
        }

        /// <summary>
        /// 隐藏原生广告
        /// </summary>
        public static void HideNativeAd()
        {
            checkSDKInit();
            if (Debug.isDebugBuild)
            {
                Debug.Log($"[{LOG_TAG}] HideNativeAd() called");
            }

            _bridge.HideNativeAd();
        }

        /// <summary>
        /// 设置加载原生广告监听
        /// </summary>
        /// <param name="onSuccess"></param>
        /// <param name="onFail"></param>
        public static void SetLoadNativeAdListener(Action onSuccess, Action<string> onFail)
        {
            checkSDKInit();
            if (Debug.isDebugBuild)
            {
                // Interpolating a delegate uses its ToString, which gives the delegate type name
                // such as System.Action rather than the target method's name.
                Debug.Log($"[{LOG_TAG}] SetLoadNativeAdListener() called with: onSuccess={onSuccess}, onFail={onFail}");
            }

            _bridge.SetLoadNativeAdListener(onSuccess, onFail);
        }

        /// <summary>
        /// 设置显示原生广告监听
        /// </summary>
        /// <param name="onAdImpressed"></param>
        /// <param name="onAdClicked"></param>
        public static void SetShowNativeAdListener(Action onAdImpressed,
            Action onAdClicked)
        {
            checkSDKInit();
            if (Debug.isDebugBuild)
            {
                Debug.Log($"[{LOG_TAG}] SetShowNativeAdListener() called with: onAdImpressed={onAdImpressed}, onAdClicked={onAdClicked}");
            }

            _bridge.SetShowNativeAdListener(onAdImpressed, onAdClicked);
        }

        /// <summary>
        /// 销毁
        /// </summary>
        public static void Destroy()
        {
            checkSDKInit();
            // _isInit is not cleared, so a later Init call returns early and does not set up the
            // bridge again.
            _bridge.Destroy();
        }

        /// <summary>
        /// Because of the Conditional attribute, calls to Log are dropped where the DEBUG symbol is
        /// not defined, unlike the Debug.isDebugBuild checks, which are decided at run time.
        /// </summary>
        [Conditional("DEBUG")]
        static void Log(string msg)
        {
            Debug.Log(msg);
        }
    }
}
