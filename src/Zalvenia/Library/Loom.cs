/*
 * Main-thread dispatcher: any thread enqueues actions into a static locked queue, and the single
 * Loom component drains it each frame in Update. Init creates that component once, and it survives
 * scene loads.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Zalvenia.Library
{
    public class Loom : MonoBehaviour {
        public static Loom Instance;
        private static readonly Queue<Action> ExecuteOnMainThreadQueue = new Queue<Action>();

        public static void Init()
        {
            lock (ExecuteOnMainThreadQueue) {
                if (Instance == null) {
                    var g = new GameObject("Loom");
                    Instance = g.AddComponent<Loom>();
                }
            }

        }

        void Awake()
        {
            DontDestroyOnLoad(gameObject);
        }

        public void ExecuteOnMainThread(Action action)
        {
            // Null actions are dropped rather than queued, so Update never invokes null.
            if (action != null)
            {
                lock (ExecuteOnMainThreadQueue)
                {
                    ExecuteOnMainThreadQueue.Enqueue(action);
                }
            }
        }

        /// <summary>
        /// Each action is dequeued under the lock but invoked outside it, so an action may enqueue
        /// more without deadlocking; those also run this frame because the loop continues until the
        /// queue is empty.
        /// </summary>
        void Update()
        {
            while (true)
            {
                Action next;
                lock (ExecuteOnMainThreadQueue)
                {
                    if (ExecuteOnMainThreadQueue.Count == 0) break;
                    next = ExecuteOnMainThreadQueue.Dequeue();
                }
                next.Invoke();
            }
        }

        /// <summary>
        /// Destroying the Loom object also calls ObdetecAdManager.Destroy.
        /// </summary>
        void OnDestroy()
        {
            Destroy(gameObject);
            ObdetecAdManager.Destroy();
        }
    }
}
