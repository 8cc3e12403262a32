/*
 * Checks the plug-in's start as the shared fixture ran it. The config file must hold the logging
 * entries, all off, and the log must show each start step in the expected order. A second test
 * checks that the extended-audit toggle turns that output on and off, is saved to the config file,
 * and is read back by a fresh start.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BepInEx.Logging;
using Xunit;

namespace UniversalSurvivorUnlocks.Tests
{
    [Collection("Plugin")]
    public sealed class StartTests
    {
        private readonly PluginFixture plugin;

        public StartTests(PluginFixture plugin)
        {
            this.plugin = plugin;
        }

        [Fact]
        public void StartWritesTheLoggingEntriesStartsTheRuntimeAndLogsEachContentStepInOrder()
        {
            string cfg = File.ReadAllText(plugin.PluginConfigPath);
            string[] steps =
            {
                "[MISSION LIBRARY] Presets:", "[USU] Plug-in iniciado.", "[USU] Contenido del juego cargado.",
                "[SURVIVOR CATALOG] Survivors instalados:", "[SURVIVORS JSON] Survivors.json listo", "[LOCALIZATION] Textos de supervivientes registrados:",
                "[MISSION PROFILE] Perfiles construidos", "[LOCAL POWER] G4 construido", "[GENERATED MISSION] G7 construido",
                "[ACHIEVEMENTS] Logros de desafíos registrados:", "[MISSION AUTHORITY] Integridad final", "[PERSISTENCE MIGRATION] C5 OK"
            };
            List<string> lines = plugin.Lines.ToList();
            // FindIndex gives -1 for a missing step, otherwise the first matching line. The
            // indexes must then already be in ascending order, so a step logged out of order fails
            // even though it is present.
            int[] at = steps.Select(step => lines.FindIndex(l => l.StartsWith(step))).ToArray();

            Assert.Contains("[Logging]", cfg);
            Assert.Contains("DiagnosticLogging = False", cfg);
            Assert.Contains("VerboseLogging = False", cfg);
            Assert.Contains("ExtendedAuditLogging = False", cfg);
            Assert.DoesNotContain(-1, at);
            Assert.Equal(at.OrderBy(i => i), at);
        }

        [Fact]
        public void ToggleFlipsTheEntryGatesTheLevelAndTheValueSurvivesARestart()
        {
            ManualLogSource log = new ManualLogSource("toggle-test");
            // The toggle is flipped twice, so the test leaves the setting as it found it, off.
            bool before = UsuLog.ExtendedAuditEnabled;

            UsuLog.ToggleExtendedAudit();
            UsuLog.ExtendedAudit(log, "audit while on");
            bool afterRestart;
            using (FreshStart restart = new FreshStart(plugin.ConfigFolder))
            {
                // UsuLog is initialized from a new ConfigFile on the same path and read back, so
                // afterRestart shows the value the first toggle saved.
                restart.Call("UsuLog", "Initialize", restart.NewHostObject("BepInEx.Configuration.ConfigFile", plugin.PluginConfigPath, true));
                afterRestart = (bool)restart.Call("UsuLog", "ExtendedAuditEnabled");
            }

            UsuLog.ToggleExtendedAudit();
            UsuLog.ExtendedAudit(log, "audit while off");

            Assert.False(before);
            Assert.True(afterRestart);
            // After the second toggle the file reads False again.
            Assert.Contains("ExtendedAuditLogging = False", File.ReadAllText(plugin.PluginConfigPath));
            Assert.Contains("audit while on", plugin.Lines);
            // Only the audit written while the toggle was on reaches the log.
            Assert.DoesNotContain("audit while off", plugin.Lines);
            Assert.False(UsuLog.DiagnosticEnabled);
        }
    }
}
