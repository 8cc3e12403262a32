/*
 * JSON shape shared by the subclasses that store a copy of a mission: an enabled flag, texts, a
 * lunar coin reward, a type, free-form parameters and the mission definition. Properties are
 * written in their listed Order. JSON keys the class does not know are kept in ExtraData and
 * written back out.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace UniversalSurvivorUnlocks
{
    /// <summary>
    /// Lo que guardan las copias de una misión custom o generada de una entrada.
    /// </summary>
    public abstract class MissionSnapshot
    {
        [JsonProperty("enabled", Order = 1)]
        public bool Enabled { get; set; }

        [JsonProperty("name", Order = 2)]
        public string Name { get; set; } = "";

        [JsonProperty("description", Order = 3)]
        public string Description { get; set; } = "";

        [JsonProperty("localizationKey", Order = 4)]
        public string LocalizationKey { get; set; } = "";

        [JsonProperty("lunarCoinReward", Order = 5)]
        public int LunarCoinReward { get; set; }

        [JsonProperty("type", Order = 6)]
        public string Type { get; set; } = "";

        [JsonProperty("parameters", Order = 7)]
        public JObject Parameters { get; set; } = new JObject();

        /// <summary>
        /// Has no default, so Mission stays null when the key is absent.
        /// </summary>
        [JsonProperty("mission", Order = 8)]
        public MissionDefinition Mission { get; set; }

        [JsonExtensionData]
        public IDictionary<string, JToken> ExtraData { get; set; } = new Dictionary<string, JToken>();
    }
}
