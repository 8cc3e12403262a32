/*
 * Turns the session's mission entries into per-objective runtime bindings for the current run,
 * grouped by objective type. At each run start it clears and refreshes SessionMissionRegistry. It
 * keeps entries that need a custom unlock, have an unlockable and are still locked for at least
 * one connected user, then binds every typed objective of every route. At run end it clears. After
 * a rebuild it publishes the bound types to MissionRuntimeActivityPlan, and hooks then fetch
 * bindings per type through GetObjectives.
 */
using System;
using System.Collections.Generic;
using BepInEx.Logging;
using RoR2;

namespace UniversalSurvivorUnlocks
{
    /// <summary>
    /// At run start binds every enabled mission of a governed survivor still locked for a
    /// connected player: one binding per objective of each route, grouped by objective type.
    /// MissionId is the survivor's body name.
    /// </summary>
    public static class MissionRuntimeCatalog
    {
        /// <summary>
        /// A shared read-only empty result, so lookups for unknown types never return null and
        /// allocate nothing.
        /// </summary>
        private static readonly IReadOnlyList<MissionObjectiveRuntimeBinding> Empty = new List<MissionObjectiveRuntimeBinding>().AsReadOnly();
        /// <summary>
        /// Type keys ignore case, so objectives typed Kill and kill share one list.
        /// </summary>
        private static readonly Dictionary<string, List<MissionObjectiveRuntimeBinding>> ByType = new Dictionary<string, List<MissionObjectiveRuntimeBinding>>(StringComparer.OrdinalIgnoreCase);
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
            // Rebinding happens only at run start, so changes made during a run are bound when the
            // next run starts.
            MissionRunLifecycle.RunStarted += run => Rebuild("inicio de run");
            MissionRunLifecycle.RunDestroyed += run => Clear();
            UsuLog.Verbose(logger, "[MISSION V2] MissionRuntimeCatalog inicializado.");
        }

        public static bool HasObjectiveType(string type)
        {
            return !string.IsNullOrWhiteSpace(type) && ByType.TryGetValue(type.Trim(), out var list) && list.Count > 0;
        }

        public static IReadOnlyList<MissionObjectiveRuntimeBinding> GetObjectives(string type)
        {
            if (string.IsNullOrWhiteSpace(type) || !ByType.TryGetValue(type.Trim(), out var list))
            {
                return Empty;
            }

            // Returns the stored list itself rather than a copy.
            return list;
        }

        private static void Clear()
        {
            ByType.Clear();
            MissionRuntimeActivityPlan.SetActiveTypes(null);
        }

        /// <summary>Rebinds the run's missions from the session's effective entries.</summary>
        private static void Rebuild(string reason)
        {
            // Clears first, so when no run exists both the catalog and the active type set stay
            // empty.
            Clear();
            if (Run.instance == null)
            {
                return;
            }

            SessionMissionRegistry.Refresh();
            int missions = 0;
            int objectives = 0;
            foreach (SurvivorJsonEntry entry in SessionMissionRegistry.Entries)
            {
                string body = entry?.BodyName?.Trim();
                MissionDefinition mission = entry?.Challenge?.Mission;
                if (string.IsNullOrWhiteSpace(body) || mission?.Routes == null || !SurvivorUnlockManager.RequiresCustomUnlock(entry))
                {
                    continue;
                }

                // When EnsureUnlockable returns null, the lock check is skipped and the entry is
                // not bound.
                if (SurvivorUnlockManager.EnsureUnlockable(body, logger) == null || !IsLockedForAnyPlayer(body))
                {
                    continue;
                }

                // Only missions that bound at least one objective count toward the logged totals.
                int bound = Bind(body, mission);
                if (bound > 0)
                {
                    missions++;
                    objectives += bound;
                }
            }

            MissionRuntimeActivityPlan.SetActiveTypes(ByType.Keys);
            logger?.LogInfo("[MISSION V2] Misiones enlazadas (" + reason + ") | Misiones: " + missions + " | Objetivos: " + objectives);
        }

        private static int Bind(string body, MissionDefinition mission)
        {
            int bound = 0;
            for (int routeIndex = 0; routeIndex < mission.Routes.Count; routeIndex++)
            {
                MissionRoute route = mission.Routes[routeIndex];
                IReadOnlyList<MissionObjective> objectives = route?.GetEffectiveObjectives();
                if (objectives == null)
                {
                    continue;
                }

                for (int objectiveIndex = 0; objectiveIndex < objectives.Count; objectiveIndex++)
                {
                    MissionObjective objective = objectives[objectiveIndex];
                    // Objectives without a type are skipped, but the index still advances. Storage
                    // ids therefore keep each objective's position in the effective, null-free
                    // list.
                    if (objective == null || string.IsNullOrWhiteSpace(objective.Type))
                    {
                        continue;
                    }

                    string type = objective.Type.Trim();
                    if (!ByType.TryGetValue(type, out var list))
                    {
                        ByType[type] = list = new List<MissionObjectiveRuntimeBinding>();
                    }

                    list.Add(new MissionObjectiveRuntimeBinding
                    {
                        MissionId = body,
                        BodyName = body,
                        Mission = mission,
                        Route = route,
                        RouteIndex = routeIndex,
                        Objective = objective,
                        ObjectiveIndex = objectiveIndex,
                        StorageObjectiveId = MissionProgressKeyBuilder.GetStorageObjectiveId(route, routeIndex, objective, objectiveIndex)
                    });
                    bound++;
                }
            }

            return bound;
        }

        /// <summary>
        /// Returns true as soon as one non-null connected user has the body locked. With no users
        /// it returns false, and the mission is not bound.
        /// </summary>
        private static bool IsLockedForAnyPlayer(string body)
        {
            foreach (NetworkUser user in NetworkUser.readOnlyInstancesList)
            {
                if (user != null && SurvivorUnlockManager.IsLockedFor(body, user))
                {
                    return true;
                }
            }

            return false;
        }
    }
}
