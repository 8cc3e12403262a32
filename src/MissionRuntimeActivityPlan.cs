/*
 * Keeps the set of objective types bound for the current run, so hooks can cheaply ask whether a
 * type matters. MissionRuntimeCatalog replaces the set through SetActiveTypes after each rebuild
 * and empties it when it clears. IsTypeActive answers from that set, ignoring case and surrounding
 * spaces.
 */
using System;
using System.Collections.Generic;
using BepInEx.Logging;

namespace UniversalSurvivorUnlocks
{
    /// <summary>
    /// The objective types the current run has bound, a cheap gate the hooks read before doing
    /// any work.
    /// </summary>
    public static class MissionRuntimeActivityPlan
    {
        private static readonly HashSet<string> ActiveTypes = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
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
            UsuLog.Verbose(logger, "[MISSION V2] MissionRuntimeActivityPlan inicializado.");
        }

        public static bool IsTypeActive(string type)
        {
            return !string.IsNullOrWhiteSpace(type) && ActiveTypes.Contains(type.Trim());
        }

        internal static void SetActiveTypes(IEnumerable<string> types)
        {
            // Each call replaces the whole set: a null argument just empties it, and blank entries
            // are dropped.
            ActiveTypes.Clear();
            if (types != null)
            {
                foreach (string type in types)
                {
                    if (!string.IsNullOrWhiteSpace(type))
                        ActiveTypes.Add(type.Trim());
                }
            }

            if (ActiveTypes.Count > 0)
                UsuLog.Verbose(logger, "[MISSION V2] Tipos activos: " + string.Join(", ", ActiveTypes));
        }
    }
}
