// The host's part: what BepInEx and the game do to load and drive the plug-in, against the stand-in.
using System;
using System.IO;
using BepInEx;
using BepInEx.Logging;
using RoR2;
using UnityEngine;
using UniversalSurvivorUnlocks;

namespace Example
{
    internal static class Program
    {
        private sealed class ConsoleListener : ILogListener
        {
            public void LogEvent(object sender, LogEventArgs eventArgs) => Console.WriteLine(eventArgs);
        }

        private static void Main(string[] args)
        {
            Paths.ConfigPath = Path.GetFullPath(args.Length > 0 ? args[0] : "example-config");
            Directory.CreateDirectory(Paths.ConfigPath);
            BepInEx.Logging.Logger.Listeners.Add(new ConsoleListener());
            Console.WriteLine("Config folder: " + Paths.ConfigPath);

            new GameObject("BepInEx_Manager").AddComponent<UniversalPlugin>();
            RoR2Application.onLoad?.Invoke();
            HostLoop.Tick(0.02f);
        }
    }
}
