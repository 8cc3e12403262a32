/*
 * Stores the current run's objective progress and completed missions under string keys that join
 * an owner key, a mission id and a storage objective id. Owner keys come from
 * MissionProgressKeyBuilder, so a PerPlayer entry belongs to one player identity while a Shared or
 * Global entry is one for the session. Initialize subscribes once to run start, run end and stage
 * start. Both run events empty the store, and stage start resets Stage-scoped counts. Callers read
 * or create states through GetState and record finished missions with MarkMissionCompleted.
 */
using System;
using System.Collections.Generic;
using BepInEx.Logging;
using RoR2;

namespace UniversalSurvivorUnlocks
{
    /// <summary>
    /// Holds the run's mission progress: one MissionObjectiveProgressState per owner, mission and
    /// storage objective id, and the missions each owner has completed. Cleared at run start and
    /// end; unfinished Stage objectives are cleared at each new stage.
    /// </summary>
    public static class MissionProgressRegistry
    {
        private static readonly Dictionary<string, MissionObjectiveProgressState> States = new Dictionary<string, MissionObjectiveProgressState>(StringComparer.Ordinal);
        private static readonly HashSet<string> CompletedMissions = new HashSet<string>(StringComparer.Ordinal);
        private static ManualLogSource logger;
        /// <summary>
        /// Makes Initialize run once; later calls keep the first logger and do not add the handlers
        /// again.
        /// </summary>
        private static bool initialized;

        public static bool IsRunActive { get; private set; }

        public static void Initialize(ManualLogSource log)
        {
            if (initialized)
            {
                return;
            }

            initialized = true;
            logger = log;
            MissionRunLifecycle.RunStarted += OnRunStarted;
            MissionRunLifecycle.RunDestroyed += OnRunDestroyed;
            MissionStageRuntimeTracker.StageStarted += OnStageStarted;
            UsuLog.Verbose(logger, "[MISSION V2] MissionProgressRegistry inicializado.");
        }

        private static void OnRunStarted(Run run)
        {
            States.Clear();
            CompletedMissions.Clear();
            // IsRunActive becomes true only when the started run is non-null.
            IsRunActive = run != null;
        }

        private static void OnRunDestroyed(Run run)
        {
            States.Clear();
            CompletedMissions.Clear();
            IsRunActive = false;
        }

        private static void OnStageStarted(MissionStageEventContext stage)
        {
            // A completed objective stays completed; only counts still under way start over.
            int cleared = 0;
            foreach (MissionObjectiveProgressState state in States.Values)
            {
                // Example: a Stage objective at 3 of 5 that is not completed is reset and counted;
                // one already completed, or still at 0, is left as it is.
                if (state.ResetScope == MissionProgressResetScope.Stage && !state.Completed && state.Value != 0.0)
                {
                    state.Reset();
                    cleared++;
                }
            }

            if (cleared > 0)
                UsuLog.Verbose(logger, "[MISSION V2] Progreso de etapa reiniciado | Etapa: " + stage?.StageName + " | Objetivos: " + cleared);
        }

        /// <summary>
        /// Null mission or objective ids become empty strings; for example, owner shared, mission X
        /// and objective r0:main/o1:kill give shared|X|r0:main/o1:kill.
        /// </summary>
        private static string StateKey(string ownerKey, string missionId, string storageObjectiveId) =>
            ownerKey + "|" + (missionId ?? "") + "|" + (storageObjectiveId ?? "");

        private static string MissionKey(string ownerKey, string missionId) => ownerKey + "|" + (missionId ?? "");

        /// <summary>
        /// Returns the stored state, creating it when asked. A PerPlayer query without an
        /// identifiable user has no owner and gets null.
        /// </summary>
        public static MissionObjectiveProgressState GetState(MissionProgressScope scope, NetworkUser user, string missionId, string storageObjectiveId, MissionProgressResetScope resetScope, bool create)
        {
            string owner = MissionProgressKeyBuilder.GetOwnerKey(scope, user);
            if (string.IsNullOrWhiteSpace(owner) || string.IsNullOrWhiteSpace(missionId))
                return null;

            string key = StateKey(owner, missionId, storageObjectiveId);
            // The reset scope argument is used only when a state is created; an existing state
            // keeps the scope it was made with. Without create, a missing key returns null.
            if (!States.TryGetValue(key, out MissionObjectiveProgressState state) && create)
            {
                state = new MissionObjectiveProgressState(storageObjectiveId, resetScope);
                States[key] = state;
            }

            return state;
        }

        public static double GetProgress(MissionProgressScope scope, NetworkUser user, string missionId, string storageObjectiveId)
        {
            // Reads without creating, so the Run scope passed here is never stored; a missing
            // state reads as 0.
            return GetState(scope, user, missionId, storageObjectiveId, MissionProgressResetScope.Run, false)?.Value ?? 0.0;
        }

        public static bool IsObjectiveCompleted(MissionProgressScope scope, NetworkUser user, string missionId, string storageObjectiveId)
        {
            return GetState(scope, user, missionId, storageObjectiveId, MissionProgressResetScope.Run, false)?.Completed == true;
        }

        public static bool IsMissionCompleted(MissionProgressScope scope, NetworkUser user, string missionId)
        {
            string owner = MissionProgressKeyBuilder.GetOwnerKey(scope, user);
            // Unlike GetState, this does not reject a blank mission id; only a missing owner gives
            // false.
            return !string.IsNullOrWhiteSpace(owner) && CompletedMissions.Contains(MissionKey(owner, missionId));
        }

        /// <summary>Returns false when the owner had already completed the mission.</summary>
        public static bool MarkMissionCompleted(MissionProgressScope scope, NetworkUser user, string missionId)
        {
            string owner = MissionProgressKeyBuilder.GetOwnerKey(scope, user);
            // Also returns false when no owner key can be built, such as a PerPlayer query for a
            // user without identity, so false does not always mean the mission was already
            // completed.
            return !string.IsNullOrWhiteSpace(owner) && CompletedMissions.Add(MissionKey(owner, missionId));
        }
    }
}
