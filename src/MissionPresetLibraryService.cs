/*
 * Reads presets from BuiltInMissionPresetCatalog and filters them with one rule, IsAssignable. The
 * same rule serves lookups by id and the counts written to the log.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BepInEx.Logging;

namespace UniversalSurvivorUnlocks
{
    /// <summary>
    /// Biblioteca de presets USU que el jugador puede asignar: los integrados que no son Legacy y
    /// traen una misión.
    /// </summary>
    public static class MissionPresetLibraryService
    {
        public static bool IsAssignable(MissionPreset preset)
        {
            return preset != null && !preset.IsLegacy && !string.IsNullOrWhiteSpace(preset.PresetId) && preset.Mission != null;
        }

        public static bool TryGetAssignableMissionPreset(string presetId, out MissionPreset preset)
        {
            preset = BuiltInMissionPresetCatalog.Get(presetId);
            if (IsAssignable(preset))
            {
                return true;
            }

            // A preset that exists but fails the rule is reported as absent, with the out value
            // set to null.
            preset = null;
            return false;
        }

        public static void LogSummary(ManualLogSource logger)
        {
            IReadOnlyList<MissionPreset> all = BuiltInMissionPresetCatalog.GetAll();
            // Categories are grouped ignoring case, so "Combat" and "combat" share one count. The
            // shown key is taken from the first preset of that group.
            string categories = string.Join(", ", all.GroupBy(p => p.Category, StringComparer.OrdinalIgnoreCase).Select(g => g.Key + ": " + g.Count()));
            logger?.LogInfo("[MISSION LIBRARY] Presets: " + all.Count + " | Asignables: " + all.Count(IsAssignable) +
                " | Oficiales: " + BuiltInMissionPresetCatalog.GetOfficial().Count +
                " | Categorías: " + categories);
        }
    }
}
