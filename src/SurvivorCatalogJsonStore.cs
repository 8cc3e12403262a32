using BepInEx.Logging;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;

namespace UniversalSurvivorUnlocks
{
    /// <summary>
    /// Modelo persistido en Survivors.json.
    /// MissionConfiguration se conserva para compatibilidad con la primera
    /// implementación de Nivel 1. Mission es la forma canónica nueva que usan
    /// el gameplay y el selector.
    /// </summary>
    public class SurvivorJsonEntry
    {
        [JsonProperty("displayName", Order = 1)]
        public string DisplayName { get; set; } = "";

        [JsonProperty("internalName", Order = 2)]
        public string InternalName { get; set; } = "";

        [JsonProperty("bodyName", Order = 3)]
        public string BodyName { get; set; } = "";

        [JsonProperty("source", Order = 4)]
        public string Source { get; set; } = "";

        [JsonProperty("originalUnlock", Order = 5)]
        public string OriginalUnlock { get; set; } = "";

        [JsonProperty("available", Order = 6)]
        public bool Available { get; set; }

        [JsonProperty("status", Order = 7)]
        public string Status { get; set; } = "";

        [JsonProperty("reason", Order = 8)]
        public string Reason { get; set; } = "";

        /// <summary>
        /// Starts non-null so a new entry always has a challenge; NormalizeEntries restores one if
        /// the file holds null.
        /// </summary>
        [JsonProperty("challenge", Order = 9)]
        public SurvivorChallengeJson Challenge { get; set; } = new SurvivorChallengeJson();

        [JsonProperty("survivorId", Order = 10)]
        public string SurvivorId { get; set; } = "";

        /// <summary>
        /// Preserva cualquier dato desconocido de esta versión o scripts antiguos.
        /// Con esto una versión antigua no destruye campos nuevos al reescribir el archivo.
        /// </summary>
        [JsonExtensionData]
        public IDictionary<string, JToken> ExtraData { get; set; } = new Dictionary<string, JToken>();
    }

    public class SurvivorChallengeJson
    {
        [JsonProperty("enabled", Order = 1)]
        public bool Enabled { get; set; } = false;

        [JsonProperty("name", Order = 2)]
        public string Name { get; set; } = "";

        [JsonProperty("description", Order = 3)]
        public string Description { get; set; } = "";

        [JsonProperty("localizationKey", Order = 4)]
        public string LocalizationKey { get; set; } = "";

        [JsonProperty("lunarCoinReward", Order = 5)]
        public int LunarCoinReward { get; set; } = 0;

        [JsonProperty("type", Order = 6)]
        public string Type { get; set; } = "Original";

        [JsonProperty("parameters", Order = 7)]
        public JObject Parameters { get; set; } = new JObject();

        [JsonProperty("missionConfig", Order = 8)]
        public MissionConfiguration MissionConfig { get; set; }

        public MissionDefinition Mission { get; set; }

        [JsonExtensionData]
        public IDictionary<string, JToken> ExtraData { get; set; } = new Dictionary<string, JToken>();
    }
    /// <summary>
    /// Snapshot de misión de un survivor que no está disponible en la sesión
    /// actual. Se guarda con state="PendingContent" para que la misma misión
    /// pueda volver a aplicarse a la entrada si más adelante hay contenido
    /// real disponible para ese cuerpo. state="PendingContent" es el único
    /// valor válido para estos registros.
    /// </summary>
    public sealed class SurvivorMissionRecord
    {
        public const string PendingContentState = "PendingContent";

        [JsonProperty("survivorId", Order = 1)]
        public string SurvivorId { get; set; } = "";

        [JsonProperty("bodyName", Order = 2)]
        public string BodyName { get; set; } = "";

        [JsonProperty("source", Order = 3)]
        public string Source { get; set; } = "";

        [JsonProperty("state", Order = 4)]
        public string State { get; set; } = PendingContentState;

        [JsonProperty("challenge", Order = 5)]
        public SurvivorChallengeJson Challenge { get; set; }

        /// <summary>
        /// Snapshots an entry as pending content. A blank BodyName falls back to the dictionary
        /// key. The id is rebuilt from Source and body name only when it is blank or a body
        /// fallback, and the old id is kept if the rebuild comes back blank. A null entry gives
        /// null.
        /// </summary>
        public static SurvivorMissionRecord FromEntry(string dictionaryKey, SurvivorJsonEntry entry)
        {
            if (entry == null) return null;

            string bodyName = string.IsNullOrWhiteSpace(entry.BodyName) ? (dictionaryKey ?? "") : entry.BodyName;
            string id = entry.SurvivorId;
            if (string.IsNullOrWhiteSpace(id) || SurvivorIdentity.IsBodyFallback(id))
            {
                string resolved = SurvivorIdentity.Build(entry.Source, bodyName);
                if (!string.IsNullOrWhiteSpace(resolved)) id = resolved;
            }

            return new SurvivorMissionRecord
            {
                SurvivorId = id ?? "",
                BodyName = bodyName,
                Source = entry.Source ?? "",
                State = PendingContentState,
                Challenge = entry.Challenge
            };
        }

        /// <summary>
        /// Restores only what the record holds: a blank SurvivorId or a null Challenge leaves the
        /// entry's own value in place. A null entry is ignored.
        /// </summary>
        public void ApplyMissionTo(SurvivorJsonEntry entry)
        {
            if (entry == null) return;
            if (!string.IsNullOrWhiteSpace(SurvivorId)) entry.SurvivorId = SurvivorId;
            if (Challenge != null) entry.Challenge = Challenge;
        }
    }
}
