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
        public void StartWritesTheThreeLoggingEntriesToTheConfigFile()
        {
            string cfg = File.ReadAllText(plugin.PluginConfigPath);

            Assert.Contains("[Logging]", cfg);
            Assert.Contains("DiagnosticLogging = False", cfg);
            Assert.Contains("VerboseLogging = False", cfg);
            Assert.Contains("ExtendedAuditLogging = False", cfg);
        }

        [Fact]
        public void ToggleFlipsTheEntrySavesTheFileAndGatesTheLevel()
        {
            ManualLogSource log = new ManualLogSource("toggle-test");
            bool before = UsuLog.ExtendedAuditEnabled;

            UsuLog.ToggleExtendedAudit();
            UsuLog.ExtendedAudit(log, "audit while on");
            string saved = File.ReadAllText(plugin.PluginConfigPath);
            UsuLog.ToggleExtendedAudit();
            UsuLog.ExtendedAudit(log, "audit while off");

            Assert.False(before);
            Assert.Contains("ExtendedAuditLogging = True", saved);
            Assert.Contains("ExtendedAuditLogging = False", File.ReadAllText(plugin.PluginConfigPath));
            Assert.Contains("audit while on", plugin.Lines);
            Assert.DoesNotContain("audit while off", plugin.Lines);
            Assert.False(UsuLog.DiagnosticEnabled);
        }
    }
}
