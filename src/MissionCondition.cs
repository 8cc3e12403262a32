using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace UniversalSurvivorUnlocks
{
    /// <summary>
    /// Condición de una ruta u objetivo, p. ej. ExcludedSurvivor o AllowedPerformerSkill.
    /// </summary>
    public class MissionCondition
    {
        [JsonProperty("type", Order = 1)]
        public string Type { get; set; } = "";

        [JsonProperty("parameters", Order = 2)]
        public JObject Parameters { get; set; } = new JObject();
    }
}
