/*
 * Android ad callbacks arrive through AndroidJavaProxy subclasses, each bound to a Java listener
 * interface, and are handed to Loom so the stored C# actions run during Unity's next Update on the
 * main thread. Loom.Init must have run before any callback fires, because each method reads
 * Loom.Instance. Null actions are ignored by the queue.
 */
using System;
using UnityEngine;

namespace Zalvenia.Library
{
    public class RewardListener : AndroidJavaProxy
    {
        private readonly Action _onReward;
        private readonly Action _onShow;
        private readonly Action _onClick;
        private readonly Action _onClose;


        /// <summary>
        /// Unity dispatches each Java call to the C# method of the same name, so onAdClicked,
        /// onAdImpressed, onAdClosed and onRewarded must keep their exact Java spellings.
        /// </summary>
        public RewardListener(Action onShow, Action onClick, Action onClose, Action onReward) : base(
            "org.saturn.zalvenia.game.ads.listener.GameRewardAdListener")
        {
            _onReward = onReward;
            _onShow = onShow;
            _onClick = onClick;
            _onClose = onClose;

        }

        public void onAdClicked()
        {
            // Runs on the Java callback thread; the click action is only queued here and executes
            // later in Update.
            Loom.Instance.ExecuteOnMainThread(_onClick);
        }

        public void onAdImpressed()
        {
            Loom.Instance.ExecuteOnMainThread(_onShow);
        }

        public void onAdClosed()
        {
            Loom.Instance.ExecuteOnMainThread(_onClose);
        }

        public void onRewarded()
        {
            Loom.Instance.ExecuteOnMainThread(_onReward);
        }
    }


    public class BannerListener : AndroidJavaProxy
    {
        private readonly Action _onImpressed;
        private readonly Action _onClick;

        public BannerListener(Action onImpressed, Action onClick) : base(
            "org.saturn.zalvenia.game.ads.listener.GameBannerEventAdListener")
        {
            _onImpressed = onImpressed;
            _onClick = onClick;
        }

        public void onAdImpressed()
        {
            Loom.Instance.ExecuteOnMainThread(_onImpressed);
        }

        public void onAdClicked()
        {
            Loom.Instance.ExecuteOnMainThread(_onClick);
        }
    }

    public class NativeAdListener : AndroidJavaProxy
    {
        private readonly Action _onImpressed;
        private readonly Action _onClick;


        /// <summary>
        /// Binds to the same Java interface as BannerListener, so it receives exactly the banner
        /// event methods.
        /// </summary>
        public NativeAdListener(Action onImpressed, Action onClick) : base(
            "org.saturn.zalvenia.game.ads.listener.GameBannerEventAdListener")
        {
            _onImpressed = onImpressed;
            _onClick = onClick;
        }

        public void onAdImpressed()
        {
            Loom.Instance.ExecuteOnMainThread(_onImpressed);
        }

        public void onAdClicked()
        {
            Loom.Instance.ExecuteOnMainThread(_onClick);
        }
    }
}
