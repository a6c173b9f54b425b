// Stand-in for the Java ad SDK classes that AndroidBridge reaches with AndroidJavaClass
// (org.saturn.zalvenia.game.openapi.*): each ad kind keeps whether an ad is loaded, answers loadAd
// at once through its load-status listener (onAdLoaded / onAdLoadFailed(String)), and showAd on a
// loaded ad uses it up and calls the ad listener (onAdImpressed, then onRewarded for a reward
// video, then onAdClosed for interstitial and reward). showAd with nothing loaded does nothing.
using UnityEngine;

namespace org.saturn.zalvenia.game.openapi
{
    public static class ZalveniaGameAdSDK
    {
        /// <summary>While a test keeps it cleared, loadAd answers onAdLoadFailed and loads nothing.</summary>
        public static bool AutoLoad = true;

        private static bool _consentEnable;

        public static void initADSDK(android.app.Application application) { }

        public static void setZalveniaConsentEnable(android.app.Activity activity, bool enable)
        {
            _consentEnable = enable;
        }

        public static bool isZalveniaConsentEnable()
        {
            return _consentEnable;
        }

        public static void onDestory() { }
    }

    internal class AdSlot
    {
        private AndroidJavaProxy _loadListener;
        private AndroidJavaProxy _adListener;
        private bool _ready;

        public bool IsReady { get { return _ready; } }

        public void SetLoadListener(AndroidJavaProxy listener) { _loadListener = listener; }

        public void SetAdListener(AndroidJavaProxy listener) { _adListener = listener; }

        /// <summary>A failed load leaves the ready state as it was.</summary>
        public void Load()
        {
            if (ZalveniaGameAdSDK.AutoLoad)
            {
                _ready = true;
                if (_loadListener != null)
                {
                    _loadListener.Invoke("onAdLoaded", new object[0]);
                }
            }
            else if (_loadListener != null)
            {
                _loadListener.Invoke("onAdLoadFailed", new object[] { "no fill" });
            }
        }

        public void Show(params string[] callbacks)
        {
            if (!_ready)
            {
                return;
            }
            _ready = false;
            if (_adListener == null)
            {
                return;
            }
            foreach (var callback in callbacks)
            {
                _adListener.Invoke(callback, new object[0]);
            }
        }
    }

    public static class InterstitialAd
    {
        private static readonly AdSlot Slot = new AdSlot();
        public static void setAdLoadStatusListener(AndroidJavaProxy listener) { Slot.SetLoadListener(listener); }
        public static void setAdListener(AndroidJavaProxy listener) { Slot.SetAdListener(listener); }
        public static void loadAd() { Slot.Load(); }
        public static bool isAdReady() { return Slot.IsReady; }
        public static void showAd() { Slot.Show("onAdImpressed", "onAdClosed"); }
    }

    public static class RewardVideoAd
    {
        private static readonly AdSlot Slot = new AdSlot();
        public static void setAdLoadStatusListener(AndroidJavaProxy listener) { Slot.SetLoadListener(listener); }
        public static void setAdListener(AndroidJavaProxy listener) { Slot.SetAdListener(listener); }
        public static void loadAd() { Slot.Load(); }
        public static bool isAdReady() { return Slot.IsReady; }
        public static void showAd() { Slot.Show("onAdImpressed", "onRewarded", "onAdClosed"); }
    }

    public static class BannerAd
    {
        private static readonly AdSlot Slot = new AdSlot();
        public static void setAdLoadStatusListener(AndroidJavaProxy listener) { Slot.SetLoadListener(listener); }
        public static void setAdListener(AndroidJavaProxy listener) { Slot.SetAdListener(listener); }
        public static void loadAd() { Slot.Load(); }
        public static bool isAdReady() { return Slot.IsReady; }
        /// <summary>position is "b" (bottom) or "t" (top).</summary>
        public static void showAd(string position) { Slot.Show("onAdImpressed"); }
        public static void hideBannerAd() { }
    }

    public static class NativeAd
    {
        private static readonly AdSlot Slot = new AdSlot();
        public static void setAdLoadStatusListener(AndroidJavaProxy listener) { Slot.SetLoadListener(listener); }
        public static void setAdListener(AndroidJavaProxy listener) { Slot.SetAdListener(listener); }
        public static void loadAd() { Slot.Load(); }
        public static bool isAdReady() { return Slot.IsReady; }
        public static void showAd() { Slot.Show("onAdImpressed"); }
        public static void hideAd() { }
    }
}
