// Stand-in for the game-center library's DownLoad: fetches the splash images with WWW into the
// data folder.
using System;
using System.Collections;
using System.IO;
using UnityEngine;

namespace GameCenter.Util
{
    /// <summary>
    /// Downloads files with WWW on a DontDestroyOnLoad object, so a download started in the splash
    /// scene finishes after the game scene has loaded.
    /// </summary>
    public class DownLoad : MonoBehaviour
    {
        private static DownLoad _instance;

        public static DownLoad Instance
        {
            get
            {
                if (_instance == null)
                {
                    var go = new GameObject("DownLoad");
                    DontDestroyOnLoad(go);
                    _instance = go.AddComponent<DownLoad>();
                }

                return _instance;
            }
        }

        public void AddDownLoadTask(DownloadTask task)
        {
            StartCoroutine(C_DownLoad(task));
        }

        /// <summary>
        /// The file is written only when the request succeeds; onComplete may be null.
        /// </summary>
        private IEnumerator C_DownLoad(DownloadTask task)
        {
            var request = new WWW(task.Url);
            yield return request;
            if (!string.IsNullOrEmpty(request.error))
            {
                task.OnFail(task);
                yield break;
            }

            File.WriteAllBytes(task.Path, request.bytes);
            if (task.OnComplete != null)
            {
                task.OnComplete(task);
            }
        }

        public class DownloadTask
        {
            public readonly string Path;
            public readonly string Url;
            public readonly Action<DownloadTask> OnComplete;
            public readonly Action<DownloadTask> OnFail;

            public DownloadTask(string path, string url, string md5, Action<DownloadTask> onComplete, Action<DownloadTask> onFail)
            {
                Path = path;
                Url = url;
                OnComplete = onComplete;
                OnFail = onFail;
            }
        }
    }
}
