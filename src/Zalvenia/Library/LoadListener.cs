using System;
using UnityEngine;

namespace Zalvenia.Library
{
    /// <summary>
    /// Load-status listener given to each ad class's setAdLoadStatusListener. Like the listeners in
    /// JavaListener.cs, the Java callbacks are queued for the Loom Update loop.
    /// </summary>
    public class LoadListener : AndroidJavaProxy
    {
        private readonly Action _onSuccess;
        private readonly Action<string> _onFail;

        public LoadListener(Action onSuccess, Action<string> onFail) : base(
            "org.saturn.zalvenia.game.ads.listener.GameAdLoadStatusListener")
        {
            _onSuccess = onSuccess;
            _onFail = onFail;
        }

        public void onAdLoaded()
        {
            Loom.Instance.ExecuteOnMainThread(_onSuccess);
        }

        public void onAdLoadFailed(string error)
        {
            Loom.Instance.ExecuteOnMainThread(() => _onFail(error));
        }
    }
}
