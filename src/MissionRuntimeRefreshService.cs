using BepInEx.Logging;
using RoR2;

namespace UniversalSurvivorUnlocks
{
    /// <summary>
    /// Applies a changed survivor configuration to the runtime: during a run the missions are bound
    /// again; outside a run the next run start reads the change.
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

        /// <summary>Returns true when the run's missions were bound again.</summary>
        public static bool ApplyBodyConfiguration(string bodyName, ManualLogSource log, string reason)
        {
            ManualLogSource target = log ?? logger;
            if (Run.instance == null || !MissionProgressRegistry.IsRunActive)
            {
                UsuLog.Verbose(target, "[MISSION V2] Configuración aplicada para la próxima run | Body: " + bodyName + " | Motivo: " + reason);
                return false;
            }

            MissionRuntimeCatalog.Rebuild(reason + " (" + bodyName + ")");
            return true;
        }
    }
}
