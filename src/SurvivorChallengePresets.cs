using Newtonsoft.Json.Linq;

namespace UniversalSurvivorUnlocks
{
    /// <summary>
    /// Prepara el desafío oficial de un survivor del registro: la misión de su preset integrado,
    /// gobernada por USU con respaldo automático al desbloqueo original.
    /// </summary>
    public static class SurvivorChallengePresets
    {
        public static bool TryCreatePreset(string body, string contentPackId, out SurvivorChallengeJson challenge)
        {
            challenge = null;
            if (!OfficialMissionPresetRegistry.TryResolve(body, contentPackId, out OfficialMissionPresetDescriptor descriptor) ||
                !MissionPresetLibraryService.TryGetAssignableMissionPreset(descriptor.PresetId, out MissionPreset preset))
            {
                return false;
            }

            challenge = new SurvivorChallengeJson
            {
                Enabled = true,
                Name = preset.Name,
                Description = preset.Description,
                LocalizationKey = descriptor.LocalizationKey,
                LunarCoinReward = descriptor.LunarCoinReward,
                Type = "MissionV2",
                MissionConfig = new MissionConfiguration
                {
                    Provider = UnlockProviderKind.USU,
                    SelectionMode = UnlockSelectionMode.AutomaticFallback,
                    Source = "Preset",
                    BasePresetId = descriptor.PresetId,
                    UsuPresetId = descriptor.PresetId
                },
                // A copy, so editing the entry never changes the built-in preset.
                Mission = JObject.FromObject(preset.Mission).ToObject<MissionDefinition>()
            };
            return true;
        }
    }
}
