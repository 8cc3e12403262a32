using BepInEx.Logging;

namespace UniversalSurvivorUnlocks
{
    /// <summary>
    /// Named only by GameplayRuntimeBootstrap; its work lies in a part of the program that is not
    /// here, so it keeps the logger and logs its start.
    /// </summary>
    public static class AirborneExplosionKillTracker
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
            UsuLog.Verbose(logger, "[RUNTIME] AirborneExplosionKillTracker inicializado.");
        }
    }
}
