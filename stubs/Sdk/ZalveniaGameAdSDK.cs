// Stand-in for the Java ad SDK classes that AndroidBridge reaches with AndroidJavaClass
// (org.saturn.zalvenia.game.openapi.*): each ad kind keeps whether an ad is loaded, answers loadAd
// at once through its load-status listener (onAdLoaded / onAdLoadFailed(String)), and showAd on a
// loaded ad uses it up and calls the ad listener (onAdImpressed, then onRewarded for a reward
// video, then onAdClosed for interstitial and reward); a banner shown prints one line with its place.
// showAd with nothing loaded does nothing. Reset (called by the start program's Boot) makes the ad
// state that of a new process.
using UnityEngine;

namespace org.saturn.zalvenia.game.openapi
{
    public static class ZalveniaGameAdSDK
    {
        /// <summary>While a test keeps it cleared, loadAd answers onAdLoadFailed and loads nothing. Reset
        /// leaves it, so a test can clear it before the start.</summary>
        public static bool AutoLoad = true;

        /// <summary>Nothing loaded, no listeners.</summary>
        public static void Reset()
        {
            InterstitialAd.Slot = new AdSlot();
            RewardVideoAd.Slot = new AdSlot();
            BannerAd.Slot = new AdSlot();
            NativeAd.Slot = new AdSlot();
        }

        public static void initADSDK(android.app.Application application) { }

        public static void setZalveniaConsentEnable(android.app.Activity activity, bool enable) { }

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

        /// <summary>Whether a loaded ad was shown.</summary>
        public bool Show(params string[] callbacks)
        {
            if (!_ready)
            {
                return false;
            }
            _ready = false;
            if (_adListener == null)
            {
                return true;
            }
            foreach (var callback in callbacks)
            {
                _adListener.Invoke(callback, new object[0]);
            }
            return true;
        }
    }

    public static class InterstitialAd
    {
        internal static AdSlot Slot = new AdSlot();
        public static void setAdLoadStatusListener(AndroidJavaProxy listener) { Slot.SetLoadListener(listener); }
        public static void setAdListener(AndroidJavaProxy listener) { Slot.SetAdListener(listener); }
        public static void loadAd() { Slot.Load(); }
        public static bool isAdReady() { return Slot.IsReady; }
        public static void showAd() { Slot.Show("onAdImpressed", "onAdClosed"); }
    }

    public static class RewardVideoAd
    {
        internal static AdSlot Slot = new AdSlot();
        public static void setAdLoadStatusListener(AndroidJavaProxy listener) { Slot.SetLoadListener(listener); }
        public static void setAdListener(AndroidJavaProxy listener) { Slot.SetAdListener(listener); }
        public static void loadAd() { Slot.Load(); }
        public static bool isAdReady() { return Slot.IsReady; }
        public static void showAd() { Slot.Show("onAdImpressed", "onRewarded", "onAdClosed"); }
    }

    public static class BannerAd
    {
        internal static AdSlot Slot = new AdSlot();
        public static void setAdLoadStatusListener(AndroidJavaProxy listener) { Slot.SetLoadListener(listener); }
        public static void setAdListener(AndroidJavaProxy listener) { Slot.SetAdListener(listener); }
        public static void loadAd() { Slot.Load(); }
        public static bool isAdReady() { return Slot.IsReady; }
        /// <summary>position is "b" (bottom) or "t" (top).</summary>
        public static void showAd(string position)
        {
            if (Slot.Show("onAdImpressed"))
            {
                Debug.Log("[BannerAd] shown at the " + (position == "t" ? "top" : "bottom"));
            }
        }
        public static void hideBannerAd() { }
    }

    public static class NativeAd
    {
        internal static AdSlot Slot = new AdSlot();
        public static void setAdLoadStatusListener(AndroidJavaProxy listener) { Slot.SetLoadListener(listener); }
        public static void setAdListener(AndroidJavaProxy listener) { Slot.SetAdListener(listener); }
        public static void loadAd() { Slot.Load(); }
        public static bool isAdReady() { return Slot.IsReady; }
        public static void showAd() { Slot.Show("onAdImpressed"); }
        public static void hideAd() { }
    }
}
