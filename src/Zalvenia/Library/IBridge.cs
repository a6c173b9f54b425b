/*
 * Declares the ad calls for four formats: interstitial, rewarded, banner and native. Each format
 * has a listener setter, a load, a ready check and a show, and banner and native also have a hide.
 * Load listeners report either success or a failure message. Show listeners report display and
 * click, and full-screen ads also report close.
 */
using System;

namespace Zalvenia.Library
{
    /// <summary>
    /// The ad SDK calls that ObdetecAdManager forwards; AndroidBridge implements them over the
    /// Android SDK classes.
    /// </summary>
    public interface IBridge
    {
        void Init();
        void SetZalveniaConsentEnable(bool enable);

        /// <summary>
        /// Setting the listener before LoadInterstitialAd lets the load result reach it.
        /// </summary>
        void SetLoadInterstitialAdListener(Action onSuccess, Action<string> onFail);
        void LoadInterstitialAd();
        bool IsInterstitialAdReady();
        /// <summary>
        /// The order here is showed, clicked, closed; InterstitialListener's constructor takes the
        /// same callbacks as closed, click, show.
        /// </summary>
        void SetShowInterstitialAdListener(Action onAdShowed, Action onAdClicked, Action onAdClosed);
        void ShowInterstitialAd(string trigger);

        void SetLoadRewardAdListener(Action onSuccess, Action<string> onFail);
        void LoadRewardAd();
        bool IsRewardAdReady();
        /// <summary>
        /// onAdReward is the one callback only the rewarded format has.
        /// </summary>
        void SetShowRewardAdListener(Action onAdShowed, Action onAdClicked, Action onAdClosed, Action onAdReward);
        void ShowRewardAd(string trigger);

        void SetLoadBannerAdListener(Action onSuccess, Action<string> onFail);
        void LoadBannerAd();
        /// <summary>
        /// The overload without a position leaves the choice to the implementation.
        /// </summary>
        void LoadBannerAd(BannerAdPosition bannerAdPosition);
        bool IsBannerAdReady();
        void SetShowBannerAdListener(Action onAdImpressed, Action onAdClicked);
        void ShowBannerAd(BannerAdPosition bannerAdPosition, string trigger);
        void ShowBannerAd(string trigger);
        void HideBannerAd();

        void SetLoadNativeAdListener(Action onSuccess, Action<string> onFail);
        void LoadNativeAd();
        bool IsNativeAdReady();
        void SetShowNativeAdListener(Action onAdImpressed, Action onAdClicked);
        void ShowNativeAd(string trigger);
        void HideNativeAd();

        void Destroy();
    }
}
