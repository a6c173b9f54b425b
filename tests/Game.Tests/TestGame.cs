using System;
using System.IO;
using System.Linq;
using Player;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// One game boot per test, in the start program's way, with its own fresh data folder
    /// (removed on Dispose) holding the caller's saved values.
    /// </summary>
    public class TestGame : IDisposable
    {
        public readonly string DataPath = Path.Combine(Path.GetTempPath(), "idlefishing-test-" + Guid.NewGuid().ToString("N"));

        public TestGame(Action prefs = null)
        {
            Directory.CreateDirectory(DataPath);
            if (prefs != null)
            {
                Host.Reset(DataPath);
                prefs();
            }
            Player.Game.Boot(DataPath);
        }

        // A game with every guide played but the one named, and the caller's saved values.
        public static TestGame PastGuides(int guideLeft = 0, Action prefs = null)
        {
            return new TestGame(() =>
            {
                for (int id = 1; id <= 10; id++)
                    if (id != guideLeft)
                        PlayerPrefsTools.SetData("GruideItem" + id, true);
                if (prefs != null)
                    prefs();
            });
        }

        public string Run(string commandLine)
        {
            return Player.Game.Execute(commandLine);
        }

        // Runs a command that must print nothing (its target is there, active and enabled).
        public void Ok(string commandLine)
        {
            Assert.Equal("", Run(commandLine));
        }

        public T Get<T>(string path) where T : Component
        {
            GameObject go = Player.Game.Find(path);
            return go == null ? null : go.GetComponent<T>();
        }

        // The fish swimming at the four fish points.
        public FishShadow[] Fish()
        {
            return Enumerable.Range(1, 4).SelectMany(i => Get<Transform>("FishPointManager/FishPoint" + i).GetComponentsInChildren<FishShadow>()).ToArray();
        }

        public void Dispose()
        {
            org.saturn.zalvenia.game.openapi.ZalveniaGameAdSDK.AutoLoad = true;
            Directory.Delete(DataPath, true);
        }
    }
}
