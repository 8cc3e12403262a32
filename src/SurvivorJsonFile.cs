/*
 * Holds the whole Survivors.json document as Newtonsoft.Json reads and writes it. The Order values
 * fix the key order in the written file. Every property starts with a default, so keys missing
 * from a loaded file keep their defaults. Survivor entries and dormant missions sit in
 * dictionaries whose keys are compared without regard to case.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace UniversalSurvivorUnlocks
{
    /// <summary>
    /// Raíz de Survivors.json. Un archivo nuevo trae valores por defecto en todos los campos.
    /// </summary>
    public class SurvivorJsonFile
    {
        /// <summary>
        /// Version stamped on a file built from scratch; on load, the file's own schemaVersion
        /// value replaces it.
        /// </summary>
        public const int CurrentSchemaVersion = 2;

        [JsonProperty("schemaVersion", Order = 1)]
        public int SchemaVersion { get; set; } = CurrentSchemaVersion;

        [JsonProperty("guide", Order = 2)]
        public SurvivorJsonGuide Guide { get; set; } = new SurvivorJsonGuide();

        [JsonProperty("availableTitle", Order = 3)]
        public string AvailableTitle { get; set; } = "Survivors disponibles";

        [JsonProperty("availableMessage", Order = 4)]
        public string AvailableMessage { get; set; } = "Survivors instalados en esta sesión. Edita su challenge para cambiar cómo se desbloquean.";

        /// <summary>
        /// The deserializer fills existing collections by default, so a loaded file reuses this
        /// instance and keeps its case-insensitive comparer.
        /// </summary>
        [JsonProperty("availableSurvivors", Order = 5)]
        public Dictionary<string, SurvivorJsonEntry> AvailableSurvivors { get; set; } =
            new Dictionary<string, SurvivorJsonEntry>(StringComparer.OrdinalIgnoreCase);

        [JsonProperty("unavailableTitle", Order = 6)]
        public string UnavailableTitle { get; set; } = "Survivors no disponibles";

        [JsonProperty("unavailableMessage", Order = 7)]
        public string UnavailableMessage { get; set; } = "Survivors ocultos o ya no instalados. Su misión se conserva en dormantMissions.";

        [JsonProperty("unavailableSurvivors", Order = 8)]
        public Dictionary<string, SurvivorJsonEntry> UnavailableSurvivors { get; set; } =
            new Dictionary<string, SurvivorJsonEntry>(StringComparer.OrdinalIgnoreCase);

        [JsonProperty("dormantMissions", Order = 9)]
        public Dictionary<string, SurvivorMissionRecord> DormantMissions { get; set; } =
            new Dictionary<string, SurvivorMissionRecord>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Top-level keys this class does not declare are collected here on read and written back
        /// on save.
        /// </summary>
        [JsonExtensionData]
        public IDictionary<string, JToken> ExtraData { get; set; } = new Dictionary<string, JToken>();
    }
}
