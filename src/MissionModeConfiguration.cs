/*
 * Turns a mission's reward scope text into an unlock mode, and gives presets that write a matching
 * pair of progress scope and reward scope onto a mission preset. Each preset's reward scope reads
 * back through GetMode as the preset's own mode: "Session" matches neither named case, so it falls
 * to Cooperative.
 */
using System;

namespace UniversalSurvivorUnlocks
{
    public static class MissionModeConfiguration
    {
        public static MissionUnlockMode GetMode(MissionDefinition mission)
        {
            // A null mission or a null scope gives a null scope here. That null fails both
            // comparisons and ends up Cooperative.
            string scope = mission?.RewardScope?.Trim();
            if (string.Equals(scope, "Individual", StringComparison.OrdinalIgnoreCase))
                return MissionUnlockMode.Individual;
            if (string.Equals(scope, "Mixed", StringComparison.OrdinalIgnoreCase))
                return MissionUnlockMode.Mixed;
            // Any unrecognized, empty or missing scope lands here, for example "Session" or
            // "PerPlayer".
            return MissionUnlockMode.Cooperative;
        }

        /// <summary>
        /// Changes the preset in place and returns the same instance. A null preset, or one without
        /// a Mission, comes back unchanged.
        /// </summary>
        public static MissionPreset Individual(MissionPreset preset)
        {
            if (preset?.Mission != null)
            {
                preset.Mission.ProgressScope = "PerPlayer";
                preset.Mission.RewardScope = "Individual";
            }
            return preset;
        }

        public static MissionPreset Cooperative(MissionPreset preset)
        {
            if (preset?.Mission != null)
            {
                preset.Mission.ProgressScope = "Shared";
                preset.Mission.RewardScope = "Session";
            }
            return preset;
        }

        public static MissionPreset Mixed(MissionPreset preset)
        {
            if (preset?.Mission != null)
            {
                preset.Mission.ProgressScope = "Shared";
                preset.Mission.RewardScope = "Mixed";
            }
            return preset;
        }
    }
}
