using System;
using RoR2;

namespace UniversalSurvivorUnlocks
{
    /// <summary>
    /// Builds the keys progress is stored under: the mission's scope, the owner of the count
    /// (a player or the session) and the objective's storage id.
    /// </summary>
    public static class MissionProgressKeyBuilder
    {
        /// <summary>
        /// "PerPlayer" counts per player and "Global" once for everyone; any other value, "Shared"
        /// included, is shared by the session.
        /// </summary>
        public static MissionProgressScope GetProgressScope(MissionDefinition mission)
        {
            string scope = mission?.ProgressScope?.Trim();
            if (string.Equals(scope, "PerPlayer", StringComparison.OrdinalIgnoreCase))
                return MissionProgressScope.PerPlayer;
            if (string.Equals(scope, "Global", StringComparison.OrdinalIgnoreCase))
                return MissionProgressScope.Global;
            return MissionProgressScope.Shared;
        }

        /// <summary>
        /// Route and objective positions are part of the id, so two objectives sharing an id on
        /// different routes or positions never share progress.
        /// </summary>
        public static string GetStorageObjectiveId(MissionRoute route, int routeIndex, MissionObjective objective, int objectiveIndex)
        {
            string routeId = string.IsNullOrWhiteSpace(route?.Id) ? "route" : route.Id.Trim();
            string objectiveId = string.IsNullOrWhiteSpace(objective?.Id) ? (objective?.Type ?? "objective") : objective.Id.Trim();
            return "r" + routeIndex + ":" + routeId + "/o" + objectiveIndex + ":" + objectiveId;
        }

        /// <summary>
        /// The owner of a count: the player's identity key for PerPlayer (empty when the user has
        /// none), else the session or global key.
        /// </summary>
        public static string GetOwnerKey(MissionProgressScope scope, NetworkUser user)
        {
            if (scope == MissionProgressScope.Global)
                return "global";
            if (scope == MissionProgressScope.Shared)
                return "shared";
            return MissionPlayerIdentity.TryCreate(user, out MissionPlayerIdentity identity) ? identity.Key : "";
        }

        public static MissionProgressResetScope ParseResetScope(string resetScope)
        {
            return string.Equals(resetScope?.Trim(), "Stage", StringComparison.OrdinalIgnoreCase)
                ? MissionProgressResetScope.Stage
                : MissionProgressResetScope.Run;
        }
    }
}
