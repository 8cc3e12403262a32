using System;
using BepInEx.Logging;
using R2API;
using RoR2;

namespace UniversalSurvivorUnlocks
{
    /// <summary>
    /// Run lifecycle centralizado para misiones.
    ///
    /// Este módulo NO persiste estado.
    /// Su única responsabilidad es exponer eventos del ciclo de vida
    /// de la run para que otros módulos puedan:
    ///
    /// - limpiar estado runtime
    /// - reinicializar objectives
    /// - cerrar timers
    /// - evitar leaks entre runs
    /// </summary>
    public static class MissionRunLifecycle
    {
        /// <summary>
        /// Only the first call's log is kept; later calls return before replacing it.
        /// </summary>
        private static ManualLogSource logger;

        private static bool initialized;

        /// <summary>
        /// Evento ejecutado cuando una run inicia.
        /// </summary>
        public static event Action<Run> RunStarted;

        /// <summary>
        /// Evento ejecutado cuando una run finaliza o se destruye.
        /// </summary>
        public static event Action<Run> RunDestroyed;

        /// <summary>
        /// Inicializa el lifecycle de la run.
        /// </summary>
        public static void Initialize(ManualLogSource log)
        {
            // A second call returns early so the Run global events are never subscribed twice,
            // which would raise RunStarted and RunDestroyed twice per run.
            if (initialized)
            {
                return;
            }

            initialized = true;

            logger = log;

            Run.onRunStartGlobal += OnRunStartGlobal;

            Run.onRunDestroyGlobal += OnRunDestroyGlobal;

            UsuLog.Verbose(logger, "[MISSION RUNTIME] RunLifecycle inicializado.");
        }

        private static void OnRunStartGlobal(Run run)
        {
            // With no subscribers this does nothing.
            RunStarted?.Invoke(run);
        }

        private static void OnRunDestroyGlobal(Run run)
        {
            RunDestroyed?.Invoke(run);
        }
    }
}
