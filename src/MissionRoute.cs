using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace UniversalSurvivorUnlocks
{
    /// <summary>
    /// Una ruta de la misión: sus objetivos en orden, condiciones y reglas.
    /// </summary>
    public class MissionRoute
    {
        [JsonProperty("id", Order = 1)]
        public string Id { get; set; } = "";

        [JsonProperty("objectives", Order = 2, ObjectCreationHandling = ObjectCreationHandling.Replace)]
        public List<MissionObjective> Objectives { get; set; } = new List<MissionObjective>();

        [JsonProperty("conditions", Order = 3, ObjectCreationHandling = ObjectCreationHandling.Replace)]
        public List<MissionCondition> Conditions { get; set; } = new List<MissionCondition>();

        [JsonProperty("rules", Order = 4)]
        public MissionRules Rules { get; set; } = new MissionRules();

        [JsonExtensionData]
        public IDictionary<string, JToken> ExtraData { get; set; } = new Dictionary<string, JToken>();

        /// <summary>
        /// The route's objectives in order (index 0 is the primary one), without null slots; null
        /// when the route has none.
        /// </summary>
        public IReadOnlyList<MissionObjective> GetEffectiveObjectives()
        {
            if (Objectives == null || Objectives.Count == 0)
            {
                return null;
            }

            return Objectives.FindAll(o => o != null);
        }
    }
}
