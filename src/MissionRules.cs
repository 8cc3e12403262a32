/*
 * JSON-mapped flags for a route's rules: single run, reset on death and streak, each false when
 * absent from the JSON.
 */
using Newtonsoft.Json;

namespace UniversalSurvivorUnlocks
{
    /// <summary>
    /// Reglas de una ruta.
    /// </summary>
    public class MissionRules
    {
        [JsonProperty("singleRun", Order = 1)]
        public bool SingleRun { get; set; }

        [JsonProperty("resetOnDeath", Order = 2)]
        public bool ResetOnDeath { get; set; }

        [JsonProperty("isStreak", Order = 3)]
        public bool IsStreak { get; set; }
    }
}
