/*
 * Works out which other objectives must be finished before a mission objective counts as unlocked,
 * and whether they are. GetRequiredObjectiveIds reads prerequisite ids from the objective's JSON
 * parameters: a single "afterObjectiveId" string plus an optional "afterObjectiveIds" array.
 * AreSatisfied matches each id against the route's effective objectives. It then asks
 * MissionProgressRegistry whether each match is completed, using the storage id that
 * MissionProgressKeyBuilder derives from the route, index and objective.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using RoR2;

namespace UniversalSurvivorUnlocks
{
    public static class MissionObjectivePrerequisiteEvaluator
    {
        public static List<string> GetRequiredObjectiveIds(MissionObjective objective)
        {
            List<string> requiredIds = new List<string>();
            if (objective == null || objective.Parameters == null)
                return requiredIds;

            AddId(requiredIds, objective.Parameters.Value<string>("afterObjectiveId"));

            // Only a JArray is read here; a missing key or a non-array value adds nothing, and
            // non-string array items are skipped.
            JToken listToken = objective.Parameters["afterObjectiveIds"];
            if (listToken is JArray array)
            {
                foreach (JToken token in array)
                {
                    if (token != null && token.Type == JTokenType.String)
                        AddId(requiredIds, token.Value<string>());
                }
            }

            return requiredIds;
        }

        /// <summary>
        /// Skips blank ids, trims the rest and drops case-insensitive duplicates while keeping the
        /// first spelling, so " Boss " then "boss" leave one entry, "Boss".
        /// </summary>
        private static void AddId(List<string> ids, string id)
        {
            if (string.IsNullOrWhiteSpace(id))
                return;

            id = id.Trim();

            for (int i = 0; i < ids.Count; i++)
            {
                if (string.Equals(ids[i], id, StringComparison.OrdinalIgnoreCase))
                    return;
            }

            ids.Add(id);
        }

        public static bool AreSatisfied(
            string missionId,
            MissionRoute route,
            int routeIndex,
            MissionObjective objective,
            MissionProgressScope progressScope,
            NetworkUser networkUser)
        {
            if (objective == null)
                return false;

            List<string> requiredIds = GetRequiredObjectiveIds(objective);
            // An objective with no prerequisites is satisfied even when the mission id, route or
            // user is missing.
            if (requiredIds.Count == 0)
                return true;

            if (string.IsNullOrWhiteSpace(missionId) || route == null)
                return false;

            // Per-player progress is stored per user, so without one the completion lookup cannot
            // be made.
            if (progressScope == MissionProgressScope.PerPlayer && networkUser == null)
                return false;

            IReadOnlyList<MissionObjective> effectiveObjectives = route.GetEffectiveObjectives();
            if (effectiveObjectives == null || effectiveObjectives.Count == 0)
                return false;

            foreach (string requiredId in requiredIds)
            {
                bool found = false;

                for (int i = 0; i < effectiveObjectives.Count; i++)
                {
                    MissionObjective other = effectiveObjectives[i];
                    // Skipping the objective itself stops it from counting as its own
                    // prerequisite.
                    if (other == null || ReferenceEquals(other, objective))
                        continue;

                    if (!string.Equals(other.Id, requiredId, StringComparison.OrdinalIgnoreCase))
                        continue;

                    found = true;

                    // The index passed is the match's position in the effective list, so the key
                    // matches the one that objective's own progress is stored under.
                    string referencedStorageId = MissionProgressKeyBuilder.GetStorageObjectiveId(route, routeIndex, other, i);
                    if (!MissionProgressRegistry.IsObjectiveCompleted(progressScope, networkUser, missionId, referencedStorageId))
                        return false;

                    // Only the first objective with a matching id is checked; later duplicates are
                    // ignored.
                    break;
                }

                // A prerequisite id that names no objective on the route fails the check rather
                // than being ignored.
                if (!found)
                    return false;
            }

            return true;
        }
    }
}
