/*
 * Counts stages on the server and raises StageStarted for each one, carrying the scene name, stage
 * instance id, position in the run and current teleporter. Run start and run end reset the count
 * and the name, so the first stage of a run gets sequence 1. Clients, and stage starts with no
 * run, raise nothing.
 */
using System;
using BepInEx.Logging;
using RoR2;
using UnityEngine.Networking;

namespace UniversalSurvivorUnlocks
{
    /// <summary>
    /// Server side: follows the run's stages and tells mission modules when a new one begins, with
    /// its scene name and its position in the run.
    /// </summary>
    public static class MissionStageRuntimeTracker
    {
        private static ManualLogSource logger;
        private static bool initialized;
        private static int stageSequence;

        public static event Action<MissionStageEventContext> StageStarted;

        public static string CurrentStageName { get; private set; } = "";

        public static void Initialize(ManualLogSource log)
        {
            if (initialized)
            {
                return;
            }

            initialized = true;
            logger = log;
            MissionRunLifecycle.RunStarted += OnRunChanged;
            MissionRunLifecycle.RunDestroyed += OnRunChanged;
            Stage.onStageStartGlobal += OnStageStart;
            UsuLog.Verbose(logger, "[MISSION V2] MissionStageRuntimeTracker inicializado.");
        }

        private static void OnRunChanged(Run run)
        {
            stageSequence = 0;
            CurrentStageName = "";
        }

        private static void OnStageStart(Stage stage)
        {
            // Returning before the increment keeps client-side and out-of-run stage starts from
            // shifting the sequence.
            if (!NetworkServer.active || Run.instance == null || stage == null)
            {
                return;
            }

            stageSequence++;
            // Empty when the stage has no scene def, never null.
            CurrentStageName = stage.sceneDef?.baseSceneName ?? "";
            UsuLog.Verbose(logger, "[MISSION V2] Etapa iniciada | Escena: " + CurrentStageName + " | Secuencia: " + stageSequence);
            StageStarted?.Invoke(new MissionStageEventContext(CurrentStageName, stage.GetInstanceID(), stageSequence, TeleporterInteraction.instance));
        }
    }
}
