using System;
using UnityEngine;

namespace Zalvenia.Library
{
    /// <summary>
    /// Ad listener given to the interstitial class's setAdListener. Like the listeners in
    /// JavaListener.cs, the Java callbacks are queued for the Loom Update loop.
    /// </summary>
    public class InterstitialListener : AndroidJavaProxy
    {
        private readonly Action _onClose;
        private readonly Action _onClick;
        private readonly Action _onShow;

        /// <summary>
        /// Takes the callbacks in closed, click, show order, as AndroidBridge passes them.
        /// </summary>
        public InterstitialListener(Action onClose, Action onClick, Action onShow) : base(
            "org.saturn.zalvenia.game.ads.listener.GameInterstitialAdListener")
        {
            _onClose = onClose;
            _onClick = onClick;
            _onShow = onShow;
        }

        public void onAdImpressed()
        {
            Loom.Instance.ExecuteOnMainThread(_onShow);
        }

        public void onAdClicked()
        {
            Loom.Instance.ExecuteOnMainThread(_onClick);
        }

        public void onAdClosed()
        {
            Loom.Instance.ExecuteOnMainThread(_onClose);
        }
    }
}
