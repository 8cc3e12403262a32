/*
 * Re-raises Run start and Run destroy as its own RunStarted and RunDestroyed events, subscribing
 * once on the first Initialize.
 */
using BepInEx.Logging;
using RoR2;
using System;

namespace UniversalSurvivorUnlocks
{
    public static class LegacyRunLifecycle
    {
        private static ManualLogSource logger;
        private static bool initialized;

        public static event Action<Run> RunStarted;
        public static event Action<Run> RunDestroyed;

        public static void Initialize(ManualLogSource log)
        {
            if (initialized)
            {
                return;
            }

            // Set before subscribing so a repeated call cannot attach the handlers twice and
            // double every event.
            initialized = true;
            logger = log;
            Run.onRunStartGlobal += OnRunStartGlobal;
            Run.onRunDestroyGlobal += OnRunDestroyGlobal;
            UsuLog.Verbose(logger, "[RUNTIME] LegacyRunLifecycle inicializado.");
        }

        private static void OnRunStartGlobal(Run run)
        {
            RunStarted?.Invoke(run);
        }

        private static void OnRunDestroyGlobal(Run run)
        {
            RunDestroyed?.Invoke(run);
        }
    }
}
