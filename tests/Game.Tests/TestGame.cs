using System;
using System.IO;
using System.Linq;
using Player;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// One game boot per test, in the start program's way, with its own fresh data folder
    /// (removed on Dispose).
    /// </summary>
    public class TestGame : IDisposable
    {
        public readonly string DataPath = Path.Combine(Path.GetTempPath(), "idlefishing-test-" + Guid.NewGuid().ToString("N"));

        public TestGame()
        {
            Directory.CreateDirectory(DataPath);
            Player.Game.Boot(DataPath);
        }

        // A game with every guide played but the one named; the caller sets its saved values next.
        public static TestGame PastGuides(int guideLeft = 0)
        {
            var game = new TestGame();
            for (int id = 1; id <= 10; id++)
                if (id != guideLeft)
                    PlayerPrefsTools.SetData("GruideItem" + id, true);
            return game;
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
            Directory.Delete(DataPath, true);
        }
    }
}
