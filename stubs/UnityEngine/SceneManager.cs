// Stand-in for UnityEngine.SceneManagement.SceneManager: scenes are builder actions the host registers per
// build index; loading destroys every root not kept by DontDestroyOnLoad and builds the scene at once.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        internal static readonly Dictionary<int, Action> s_Scenes = new Dictionary<int, Action>();
        static readonly List<AsyncOperation> s_Pending = new List<AsyncOperation>();

        internal static void Reset()
        {
            s_Scenes.Clear();
            s_Pending.Clear();
        }

        public static void LoadScene(int sceneBuildIndex)
        {
            Action build;
            if (!s_Scenes.TryGetValue(sceneBuildIndex, out build))
            {
                Debug.LogError("Scene with build index " + sceneBuildIndex + " couldn't be loaded because it has not been added to the build settings");
                return;
            }
            foreach (GameObject root in Engine.roots.ToArray())
                if (!root.m_DontDestroy) Engine.DestroyNow(root);
            Engine.Build(build);
        }

        // Activates on the first frame that finds allowSceneActivation true.
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            AsyncOperation op = new AsyncOperation();
            op.m_Scene = sceneBuildIndex;
            s_Pending.Add(op);
            return op;
        }

        internal static void Tick()
        {
            foreach (AsyncOperation op in s_Pending.ToArray())
            {
                if (!op.allowSceneActivation) continue;
                s_Pending.Remove(op);
                LoadScene(op.m_Scene);
                op.isDone = true;
            }
        }
    }
}
