using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace UniversalSurvivorUnlocks
{
    /// <summary>
    /// Quién gobierna el desbloqueo de una entrada y las ranuras guardadas de cada fuente
    /// (preset USU, misión generada, misión custom). Los archivos antiguos no traen provider ni
    /// selectionMode; los valores efectivos se calculan y no se guardan.
    /// </summary>
    public class MissionConfiguration
    {
        [JsonProperty("provider", Order = 1, NullValueHandling = NullValueHandling.Ignore)]
        public UnlockProviderKind? Provider { get; set; }

        [JsonProperty("selectionMode", Order = 2, NullValueHandling = NullValueHandling.Ignore)]
        public UnlockSelectionMode? SelectionMode { get; set; }

        /// <summary>"Preset", "Generated" or "Custom".</summary>
        [JsonProperty("source", Order = 3)]
        public string Source { get; set; } = "Preset";

        [JsonProperty("basePresetId", Order = 4)]
        public string BasePresetId { get; set; } = "";

        [JsonProperty("usuPresetId", Order = 5)]
        public string UsuPresetId { get; set; } = "";

        [JsonProperty("generatedMission", Order = 6)]
        public GeneratedMissionSnapshot GeneratedMission { get; set; }

        [JsonProperty("generatedSuppressed", Order = 7)]
        public bool GeneratedSuppressed { get; set; }

        [JsonProperty("customMission", Order = 8)]
        public MissionDefinition CustomMission { get; set; }

        [JsonProperty("customMissionSnapshot", Order = 9)]
        public CustomMissionSnapshot CustomMissionSnapshot { get; set; }

        [JsonExtensionData]
        public IDictionary<string, JToken> ExtraData { get; set; } = new Dictionary<string, JToken>();

        /// <summary>A legacy config without provider was a USU mission.</summary>
        [JsonIgnore]
        public UnlockProviderKind EffectiveProvider => Provider ?? UnlockProviderKind.USU;

        [JsonIgnore]
        public UnlockSelectionMode EffectiveSelectionMode => SelectionMode ?? UnlockSelectionMode.AutomaticFallback;
    }
}
