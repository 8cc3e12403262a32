using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BepInEx;
using BepInEx.Logging;
using RoR2;
using UnityEngine;
using UniversalSurvivorUnlocks;
using Xunit;

namespace UniversalSurvivorUnlocks.Tests
{
    /// <summary>
    /// Does the host's part once per test process: its own config folder, the plug-in created the
    /// way BepInEx does it, then the game's onLoad. The plug-in keeps static state, so every test
    /// shares this start and brings its own run, players and survivors.
    /// </summary>
    public sealed partial class PluginFixture : ILogListener
    {
        private readonly List<string> lines = new List<string>();

        public PluginFixture()
        {
            ConfigFolder = Path.Combine(Path.GetTempPath(), "usu-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(ConfigFolder);
            Paths.ConfigPath = ConfigFolder;
            BepInEx.Logging.Logger.Listeners.Add(this);
            PlaceCatalogContent();
            PlaceTextContent();
            PlaceAnalysisContent();
            PlaceRuntimeContent();
            PlaceObjectiveContent();
            PlaceCampaignContent();
            new GameObject("BepInEx_Manager").AddComponent<UniversalPlugin>();
            RoR2Application.onLoad?.Invoke();
        }

        // Each part's test file puts its survivors into the host's catalogs before the start.
        partial void PlaceCatalogContent();
        partial void PlaceTextContent();
        partial void PlaceAnalysisContent();
        partial void PlaceRuntimeContent();
        partial void PlaceObjectiveContent();
        partial void PlaceCampaignContent();

        public string ConfigFolder { get; }
        public string PluginConfigPath => Path.Combine(ConfigFolder, "com.dalbelix.UniversalSurvivorUnlocks.cfg");

        public IReadOnlyList<string> Lines
        {
            get
            {
                lock (lines)
                {
                    return lines.ToList();
                }
            }
        }

        public void LogEvent(object sender, LogEventArgs eventArgs)
        {
            lock (lines)
            {
                lines.Add(eventArgs.Data?.ToString() ?? string.Empty);
            }
        }
    }

    [CollectionDefinition("Plugin")]
    public sealed class PluginCollection : ICollectionFixture<PluginFixture>
    {
    }
}
