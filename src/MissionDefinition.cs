using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace UniversalSurvivorUnlocks
{
    /// <summary>
    /// Misión canónica (MissionV2): alcance del progreso y de la recompensa, y sus rutas.
    /// </summary>
    public class MissionDefinition
    {
        [JsonProperty("schemaVersion", Order = 1)]
        public int SchemaVersion { get; set; } = 2;

        /// <summary>"Shared" or "PerPlayer".</summary>
        [JsonProperty("progressScope", Order = 2)]
        public string ProgressScope { get; set; } = "Shared";

        /// <summary>"Session", "Individual" or "Mixed".</summary>
        [JsonProperty("rewardScope", Order = 3)]
        public string RewardScope { get; set; } = "Session";

        [JsonProperty("routes", Order = 4, ObjectCreationHandling = ObjectCreationHandling.Replace)]
        public List<MissionRoute> Routes { get; set; } = new List<MissionRoute>();

        [JsonExtensionData]
        public IDictionary<string, JToken> ExtraData { get; set; } = new Dictionary<string, JToken>();
    }
}
