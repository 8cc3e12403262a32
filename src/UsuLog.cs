/*
 * Gates log messages behind three boolean settings bound in the "Logging" section of a BepInEx
 * config file. Until Initialize binds them, every flag reads false, messages are dropped and the
 * toggles do nothing. Verbose implies Diagnostic, while ExtendedAudit stands alone.
 */
using BepInEx.Configuration;
using BepInEx.Logging;

namespace UniversalSurvivorUnlocks
{
    public static class UsuLog
    {
        /// <summary>
        /// The config file is kept so that each toggle can save its change right away.
        /// </summary>
        private static ConfigFile boundConfig;
        private static ConfigEntry<bool> diagnosticLogging;
        private static ConfigEntry<bool> verboseLogging;
        private static ConfigEntry<bool> extendedAuditLogging;

        /// <summary>
        /// Diagnostic output is also on whenever verbose logging is on, even if its own entry is
        /// false.
        /// </summary>
        public static bool DiagnosticEnabled => (diagnosticLogging != null && diagnosticLogging.Value) || VerboseEnabled;
        public static bool VerboseEnabled => verboseLogging != null && verboseLogging.Value;
        public static bool ExtendedAuditEnabled => extendedAuditLogging != null && extendedAuditLogging.Value;
        public static ConfigEntry<bool> ExtendedAuditLoggingEntry => extendedAuditLogging;
        public static ConfigEntry<bool> DiagnosticLoggingEntry => diagnosticLogging;
        public static ConfigEntry<bool> VerboseLoggingEntry => verboseLogging;

        public static void Initialize(ConfigFile config)
        {
            // A null config leaves any earlier bindings in place.
            if (config == null)
            {
                return;
            }

            boundConfig = config;
            // Bind returns the existing entry when the key is already present, so saved values
            // survive a restart.
            diagnosticLogging = config.Bind(
                "Logging",
                "DiagnosticLogging",
                false,
                "Muestra los resúmenes técnicos de los sistemas internos de USU. Déjalo desactivado para un arranque limpio.");
            verboseLogging = config.Bind(
                "Logging",
                "VerboseLogging",
                false,
                "Muestra el detalle técnico completo de USU. Implica también el nivel Diagnóstico. Úsalo sólo al depurar.");
            extendedAuditLogging = config.Bind(
                "Logging",
                "ExtendedAuditLogging",
                false,
                "Imprime auditorías extensas: cada habilidad, plantilla, puntuación, ContentPack y textos completos de localización. Independiente de Logs detallados; requiere reiniciar para auditar el arranque.");
        }

        /// <summary>
        /// Flips the setting and saves the file at once, and is a no-op before Initialize.
        /// </summary>
        public static void ToggleDiagnostic()
        {
            if (diagnosticLogging != null)
            {
                diagnosticLogging.Value = !diagnosticLogging.Value;
                boundConfig?.Save();
            }
        }

        public static void ToggleVerbose()
        {
            if (verboseLogging != null)
            {
                verboseLogging.Value = !verboseLogging.Value;
                boundConfig?.Save();
            }
        }

        public static void ToggleExtendedAudit()
        {
            if (extendedAuditLogging != null)
            {
                extendedAuditLogging.Value = !extendedAuditLogging.Value;
                boundConfig?.Save();
            }
        }

        /// <summary>
        /// A null logger drops the message silently even when the flag is on.
        /// </summary>
        public static void Diagnostic(ManualLogSource logger, string message)
        {
            if (!DiagnosticEnabled)
            {
                return;
            }

            logger?.LogInfo(message);
        }

        /// <summary>
        /// Depends only on its own setting, not on the verbose or diagnostic settings.
        /// </summary>
        public static void ExtendedAudit(ManualLogSource logger, string message)
        {
            if (!ExtendedAuditEnabled)
            {
                return;
            }

            logger?.LogInfo(message);
        }

        /// <summary>
        /// Only the verbose setting enables this, whatever the diagnostic setting is.
        /// </summary>
        public static void Verbose(ManualLogSource logger, string message)
        {
            if (!VerboseEnabled)
            {
                return;
            }

            logger?.LogInfo(message);
        }
    }
}
