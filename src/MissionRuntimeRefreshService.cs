using BepInEx.Logging;

namespace UniversalSurvivorUnlocks
{
    /// <summary>
    /// Applies a changed survivor configuration to the runtime. Changes are made outside a run, so
    /// the next run start binds them.
    /// </summary>
    public static class MissionRuntimeRefreshService
    {
        private static ManualLogSource logger;
        private static bool initialized;

        public static void Initialize(ManualLogSource log)
        {
            if (initialized)
            {
                return;
            }

            initialized = true;
            logger = log;
            UsuLog.Verbose(logger, "[MISSION V2] MissionRuntimeRefreshService inicializado.");
        }

        public static void ApplyBodyConfiguration(string bodyName, ManualLogSource log, string reason)
        {
            UsuLog.Verbose(log ?? logger, "[MISSION V2] Configuración aplicada para la próxima run | Body: " + bodyName + " | Motivo: " + reason);
        }
    }
}
