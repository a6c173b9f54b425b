using System;
using System.IO;
using Player;
using UnityEngine;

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

        public string Run(string commandLine)
        {
            return Player.Game.Execute(commandLine);
        }

        public T Get<T>(string path) where T : Component
        {
            GameObject go = Player.Game.Find(path);
            return go == null ? null : go.GetComponent<T>();
        }

        public void Dispose()
        {
            Directory.Delete(DataPath, true);
        }
    }
}
