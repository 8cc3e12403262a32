using Newtonsoft.Json;

namespace UniversalSurvivorUnlocks
{
    /// <summary>
    /// Copia guardada de la última misión generada de una entrada, para volver a ella.
    /// </summary>
    public class GeneratedMissionSnapshot : MissionSnapshot
    {
        [JsonProperty("generatedId", Order = 9)]
        public string GeneratedId { get; set; } = "";
    }
}
