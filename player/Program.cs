using System;
using System.IO;

namespace Player
{
    /// <summary>
    /// The start program: boots the game and runs one command per line from standard input, or
    /// from the file given as the only argument, echoing each command as "> command".
    /// Saved data (PlayerPrefs, splash files) lives in the folder named by the environment
    /// variable IDLEFISHING_DATA, or else in ~/.idlefishing, so a later start reads back what
    /// quit saved.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            string dataPath = Environment.GetEnvironmentVariable("IDLEFISHING_DATA");
            if (string.IsNullOrEmpty(dataPath))
                dataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".idlefishing");
            Directory.CreateDirectory(dataPath);
            TextReader input = args.Length > 0 ? new StreamReader(args[0]) : Console.In;
            Game.Boot(dataPath);
            string line;
            while (!Game.HasQuit && (line = input.ReadLine()) != null)
            {
                if (line.Trim().Length == 0)
                    continue;
                Console.WriteLine("> " + line.Trim());
                Console.Write(Game.Execute(line));
            }
        }
    }
}
