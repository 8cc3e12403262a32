/*
 * Defines the serialized shape of an objective for Newtonsoft.Json. Properties are written in the
 * given Order, and unrecognised JSON keys are kept in ExtraData, so they survive a load and save.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace UniversalSurvivorUnlocks
{
    /// <summary>
    /// Un objetivo: tipo que lo maneja, cantidad, alcance de reinicio, blanco, condiciones y
    /// parámetros del handler.
    /// </summary>
    public class MissionObjective
    {
        [JsonProperty("id", Order = 1)]
        public string Id { get; set; } = "";

        [JsonProperty("type", Order = 2)]
        public string Type { get; set; } = "";

        /// <summary>
        /// The evaluator treats zero or negative amounts as 1, and clamps stored progress to this
        /// value.
        /// </summary>
        [JsonProperty("amount", Order = 3)]
        public double Amount { get; set; } = 1;

        /// <summary>"Run" or "Stage".</summary>
        [JsonProperty("resetScope", Order = 4)]
        public string ResetScope { get; set; } = "Run";

        [JsonProperty("target", Order = 5)]
        public MissionTarget Target { get; set; }

        /// <summary>
        /// Replace makes a loaded conditions list overwrite the default empty list instead of being
        /// appended to it.
        /// </summary>
        [JsonProperty("conditions", Order = 6, ObjectCreationHandling = ObjectCreationHandling.Replace)]
        public List<MissionCondition> Conditions { get; set; } = new List<MissionCondition>();

        [JsonProperty("parameters", Order = 7)]
        public JObject Parameters { get; set; } = new JObject();

        [JsonExtensionData]
        public IDictionary<string, JToken> ExtraData { get; set; } = new Dictionary<string, JToken>();
    }
}
