using System;

namespace Host
{
    /// <summary>The start: loads Splash (or the named scene), then runs typed commands until end of input or quit.</summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            Commands.Start(args.Length > 0 ? args[0] : "Splash");
            string line;
            while (!UnityEngine.Engine.QuitRequested && (line = Console.ReadLine()) != null)
                Commands.Run(line);
            if (!UnityEngine.Engine.QuitRequested) Commands.Quit();
        }
    }
}
