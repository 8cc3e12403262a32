using BepInEx.Logging;
using RoR2;

namespace UniversalSurvivorUnlocks
{
    /// <summary>
    /// Answers questions about the run's live content, such as whether a body is the teleporter
    /// event's boss.
    /// </summary>
    public static class ContentRuntimeContextTracker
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
            UsuLog.Verbose(logger, "[RUNTIME] ContentRuntimeContextTracker inicializado.");
        }

        /// <summary>A boss of the teleporter event: a boss body while a teleporter exists.</summary>
        public static bool IsTeleporterBoss(CharacterBody body)
        {
            return body != null && body.isBoss && TeleporterInteraction.instance != null;
        }
    }
}
