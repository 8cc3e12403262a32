using Newtonsoft.Json;

namespace UniversalSurvivorUnlocks
{
    /// <summary>
    /// Blanco de un objetivo: categoría ("AnyEnemy", "Player", "Ally") e id opcional.
    /// </summary>
    public class MissionTarget
    {
        [JsonProperty("category", Order = 1)]
        public string Category { get; set; } = "";

        [JsonProperty("id", Order = 2)]
        public string Id { get; set; } = "";
    }
}
