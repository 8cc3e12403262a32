using Newtonsoft.Json;

namespace UniversalSurvivorUnlocks
{
    /// <summary>
    /// Copia guardada de la misión custom de una entrada, para volver a ella.
    /// </summary>
    public class CustomMissionSnapshot : MissionSnapshot
    {
        [JsonProperty("basePresetId", Order = 9)]
        public string BasePresetId { get; set; } = "";
    }
}
