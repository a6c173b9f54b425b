// Host entry points of the engine stand-in (no Unity counterpart): what the Unity player does around the
// scripts - reset, scene registry, frame steps, touch feed, pause/quit messages, hierarchy listing.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine.StandIn
{
    public static class Host
    {
        public static float FrameStep = 1f / 30f;

        // A paused player runs no frames until it resumes.
        static bool s_Paused;

        public static void Reset(string persistentDataPath)
        {
            Engine.Clear(Resources.s_Prefabs.Values);
            Coroutines.Clear();
            Physics2D.Reset();
            SceneManager.Reset();
            Input.Reset();
            Time.Reset(FrameStep);
            s_Paused = false;
            Screen.sleepTimeout = SleepTimeout.SystemSetting;
            Resources.Reset(System.IO.Path.Combine(AppContext.BaseDirectory, "Resources"));
            System.IO.Directory.CreateDirectory(persistentDataPath);
            Application.persistentDataPath = persistentDataPath;
            PlayerPrefs.Load(persistentDataPath);
        }

        public static void RegisterScene(int buildIndex, Action build) { SceneManager.s_Scenes[buildIndex] = build; }

        public static void Step() { if (!s_Paused) Engine.Step(FrameStep); }

        public static void Run(float seconds)
        {
            for (double t = 0; t + 1e-6 < seconds; t += FrameStep) Step();
        }

        public static void SetTouch(TouchPhase phase, Vector2 screenPosition) { Input.Feed(phase, screenPosition); }

        public static void SendApplicationPause(bool paused)
        {
            s_Paused = paused;
            foreach (Behaviour b in Engine.behaviours.ToArray())
                if (b is MonoBehaviour && b.m_OnEnabled && !b.m_Destroyed) Engine.Send(b, "OnApplicationPause", paused);
        }

        public static void SendApplicationQuit()
        {
            foreach (Behaviour b in Engine.behaviours.ToArray())
                if (b is MonoBehaviour && b.m_Awoken && !b.m_Destroyed) Engine.Send(b, "OnApplicationQuit");
            PlayerPrefs.Save();
        }

        public static List<GameObject> Roots() { return new List<GameObject>(Engine.roots); }

        public static string Path(Transform t)
        {
            string path = t.name;
            for (Transform p = t.parent; p != null; p = p.parent) path = p.name + "/" + path;
            return path;
        }
    }
}
