/*
 * Repairs a deserialized Survivors.json model in place. NormalizeAfterLoad raises an old schema to
 * 2, switches to read-only mode for a newer schema, and fills null sections with defaults. It then
 * walks the dormant mission records and both survivor dictionaries, and each challenge inside
 * them, replacing nulls and resolving survivor ids through SurvivorIdentity. Every helper reports
 * whether it touched anything, and the results are OR-ed so the caller learns whether the
 * in-memory copy now differs from what was read. CopyFileMetadata moves file-level fields from one
 * model to another and starts the target with an empty dormant mission set.
 */
using BepInEx.Logging;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;

namespace UniversalSurvivorUnlocks
{
    /// <summary>
    /// Compatibilidad de persistencia de las misiones.
    /// Esta clase no ejecuta misiones ni decide recompensas; sólo protege el
    /// archivo y deja el estado suficiente para que los pasos siguientes
    /// puedan hacerse sobre un modelo consistente.
    /// </summary>
    public static class SurvivorPersistenceCompatibility
    {
        /// <summary>
        /// Static state shared by every call: it is cleared at the start of each NormalizeAfterLoad
        /// and set only for a schema above 2, so it describes the most recently normalized file.
        /// </summary>
        public static bool IsReadOnly { get; private set; }

        /// <summary>
        /// Normaliza el archivo sin borrar datos desconocidos. Si el schema
        /// es futuro, sanea la copia en memoria para evitar NRE, pero cambia a
        /// modo sólo lectura y no escribe encima del archivo más nuevo.
        /// </summary>
        public static bool NormalizeAfterLoad(SurvivorJsonFile file, ManualLogSource logger)
        {
            // The reset comes before the null check, so a null file also leaves read-only mode off
            // rather than keeping the flag from a previous load.
            IsReadOnly = false;
            if (file == null) return false;

            bool changed = false;
            // Example: schema 1 becomes 2 and counts as a change. Schema 3 stays 3 and only sets
            // IsReadOnly, but the repairs below still run, so the method can return true for a
            // read-only file.
            if (file.SchemaVersion < 2)
            {
                file.SchemaVersion = 2;
                changed = true;
            }
            else if (file.SchemaVersion > 2)
            {
                IsReadOnly = true;
                logger?.LogWarning(
                    "[PERSISTENCE] Survivors.json usa schema " + file.SchemaVersion +
                    ", superior al soportado (" + 2 + "). " +
                    "Se cargará en modo sólo lectura para evitar pérdida de datos.");
            }

            // Fallback texts come from the initializers of a freshly built SurvivorJsonFile, so
            // they match what a new file would contain.
            SurvivorJsonFile defaults = new SurvivorJsonFile();
            if (file.Guide == null)
            {
                file.Guide = new SurvivorJsonGuide();
                changed = true;
            }
            if (file.Guide.Title == null) { file.Guide.Title = defaults.Guide.Title; changed = true; }
            if (file.Guide.Instructions == null) { file.Guide.Instructions = defaults.Guide.Instructions; changed = true; }
            if (file.Guide.ExampleChallenge == null) { file.Guide.ExampleChallenge = defaults.Guide.ExampleChallenge; changed = true; }
            // Runs after the null fallback, so the example challenge is repaired whether it was
            // loaded or just defaulted. NormalizeChallenge returns false on null.
            changed |= NormalizeChallenge(file.Guide.ExampleChallenge);

            if (file.AvailableTitle == null) { file.AvailableTitle = defaults.AvailableTitle; changed = true; }
            if (file.AvailableMessage == null) { file.AvailableMessage = defaults.AvailableMessage; changed = true; }
            if (file.UnavailableTitle == null) { file.UnavailableTitle = defaults.UnavailableTitle; changed = true; }
            if (file.UnavailableMessage == null) { file.UnavailableMessage = defaults.UnavailableMessage; changed = true; }
            if (file.AvailableSurvivors == null)
            {
                file.AvailableSurvivors = new Dictionary<string, SurvivorJsonEntry>();
                changed = true;
            }
            if (file.UnavailableSurvivors == null)
            {
                file.UnavailableSurvivors = new Dictionary<string, SurvivorJsonEntry>();
                changed = true;
            }
            if (file.DormantMissions == null)
            {
                // Only a dictionary created here is case-insensitive. A deserialized one keeps
                // whatever comparer the deserializer gave it.
                file.DormantMissions = new Dictionary<string, SurvivorMissionRecord>(
                    StringComparer.OrdinalIgnoreCase);
                changed = true;
            }
            // Dormant records may be removed or re-keyed here, so this must run on a non-null
            // dictionary, which the block above guarantees.
            changed |= NormalizeDormantMissions(file.DormantMissions);
            if (file.ExtraData == null)
            {
                file.ExtraData = new Dictionary<string, JToken>();
                changed = true;
            }

            // Both dictionaries get the same treatment. Each call is evaluated even when changed
            // is already true, because |= does not short-circuit.
            changed |= NormalizeEntries(file.AvailableSurvivors);
            changed |= NormalizeEntries(file.UnavailableSurvivors);

            if (changed)
            {
                UsuLog.Verbose(logger, "[PERSISTENCE] Survivors.json normalizado sin cambiar provider/preset del jugador.");
            }

            return changed;
        }

        /// <summary>
        /// Guide and ExtraData are assigned by reference, so target and source share those objects
        /// afterwards. Each text keeps the target's current value when the source's is null.
        /// DormantMissions is always replaced with a new empty case-insensitive dictionary: the
        /// target's records are dropped and the source's are not carried over.
        /// </summary>
        public static void CopyFileMetadata(SurvivorJsonFile source, SurvivorJsonFile target)
        {
            if (source == null || target == null) return;
            target.SchemaVersion = 2;
            target.Guide = source.Guide ?? new SurvivorJsonGuide();
            target.AvailableTitle = source.AvailableTitle ?? target.AvailableTitle;
            target.AvailableMessage = source.AvailableMessage ?? target.AvailableMessage;
            target.UnavailableTitle = source.UnavailableTitle ?? target.UnavailableTitle;
            target.UnavailableMessage = source.UnavailableMessage ?? target.UnavailableMessage;
            target.DormantMissions = new Dictionary<string, SurvivorMissionRecord>(
                StringComparer.OrdinalIgnoreCase);
            target.ExtraData = source.ExtraData ?? new Dictionary<string, JToken>();
        }

        private static bool NormalizeEntries(Dictionary<string, SurvivorJsonEntry> entries)
        {
            if (entries == null) return false;

            bool changed = false;
            // The loop walks a snapshot of the keys, so it can store replacement values into the
            // dictionary while iterating.
            List<string> keys = new List<string>(entries.Keys);
            foreach (string key in keys)
            {
                SurvivorJsonEntry entry = entries[key];
                if (entry == null)
                {
                    // A null entry becomes a stub whose display, internal and body names all come
                    // from the dictionary key, and the rest of the loop then repairs it like any
                    // other entry.
                    entry = new SurvivorJsonEntry
                    {
                        DisplayName = key ?? "",
                        InternalName = key ?? "",
                        BodyName = key ?? ""
                    };
                    entries[key] = entry;
                    changed = true;
                }

                if (entry.DisplayName == null) { entry.DisplayName = ""; changed = true; }
                if (entry.InternalName == null) { entry.InternalName = ""; changed = true; }
                // BodyName alone falls back to the key instead of an empty string, so the id
                // resolution below has a body name whenever the key supplies one.
                if (entry.BodyName == null) { entry.BodyName = key ?? ""; changed = true; }
                if (entry.Source == null) { entry.Source = ""; changed = true; }
                if (entry.OriginalUnlock == null) { entry.OriginalUnlock = ""; changed = true; }
                if (entry.Status == null) { entry.Status = ""; changed = true; }
                if (entry.Reason == null) { entry.Reason = ""; changed = true; }
                if (entry.Challenge == null) { entry.Challenge = new SurvivorChallengeJson(); changed = true; }

                // The id is replaced when it is blank, or when it is a body fallback and the
                // resolved id is not. If both are fallbacks the stored id is kept, which avoids
                // churning one fallback for another.
                string resolvedId = SurvivorIdentity.Build(entry.Source, entry.BodyName);
                if (string.IsNullOrWhiteSpace(entry.SurvivorId) ||
                    (SurvivorIdentity.IsBodyFallback(entry.SurvivorId) && !SurvivorIdentity.IsBodyFallback(resolvedId)))
                {
                    entry.SurvivorId = resolvedId;
                    changed = true;
                }

                if (entry.ExtraData == null) { entry.ExtraData = new Dictionary<string, JToken>(); changed = true; }

                // Challenge is non-null at this point because of the check above.
                changed |= NormalizeChallenge(entry.Challenge);
            }

            return changed;
        }

        private static bool NormalizeDormantMissions(Dictionary<string, SurvivorMissionRecord> records)
        {
            if (records == null) return false;

            bool changed = false;
            List<string> keys = new List<string>(records.Keys);
            foreach (string key in keys)
            {
                // A null record carries no mission, so it is removed rather than rebuilt.
                SurvivorMissionRecord record = records[key];
                if (record == null)
                {
                    records.Remove(key);
                    changed = true;
                    continue;
                }

                if (record.BodyName == null) { record.BodyName = ""; changed = true; }
                if (record.Source == null) { record.Source = ""; changed = true; }

                string resolvedId = SurvivorIdentity.Build(record.Source, record.BodyName);
                if (string.IsNullOrWhiteSpace(record.SurvivorId) ||
                    (SurvivorIdentity.IsBodyFallback(record.SurvivorId) && !SurvivorIdentity.IsBodyFallback(resolvedId)))
                {
                    record.SurvivorId = resolvedId;
                    changed = true;
                }

                // Any other state, including a case variant of the constant since the comparison
                // is ordinal, is rewritten to PendingContent, the only state these records allow.
                if (!string.Equals(record.State, SurvivorMissionRecord.PendingContentState, StringComparison.Ordinal))
                {
                    record.State = SurvivorMissionRecord.PendingContentState;
                    changed = true;
                }

                if (record.Challenge == null) { record.Challenge = new SurvivorChallengeJson(); changed = true; }
                changed |= NormalizeChallenge(record.Challenge);

                // Re-keys each record under its SurvivorId. Example: a record stored under key "a"
                // whose id is "b" is removed from "a" and written to "b", replacing any record
                // already at "b". Keys that differ from the id only in letter case are left alone.
                if (!string.IsNullOrWhiteSpace(record.SurvivorId) &&
                    !string.Equals(key, record.SurvivorId, StringComparison.OrdinalIgnoreCase))
                {
                    records.Remove(key);
                    records[record.SurvivorId] = record;
                    changed = true;
                }
            }

            return changed;
        }

        /// <summary>
        /// Replaces null members with the same defaults the SurvivorChallengeJson initializers use.
        /// A missing MissionConfig stays null; only an existing configuration is repaired, and
        /// Mission itself is never changed.
        /// </summary>
        private static bool NormalizeChallenge(SurvivorChallengeJson challenge)
        {
            if (challenge == null) return false;

            bool changed = false;
            if (challenge.Name == null) { challenge.Name = ""; changed = true; }
            if (challenge.Description == null) { challenge.Description = ""; changed = true; }
            if (challenge.LocalizationKey == null) { challenge.LocalizationKey = ""; changed = true; }
            if (challenge.Type == null) { challenge.Type = "Original"; changed = true; }
            if (challenge.Parameters == null) { challenge.Parameters = new JObject(); changed = true; }
            if (challenge.ExtraData == null) { challenge.ExtraData = new Dictionary<string, JToken>(); changed = true; }

            MissionConfiguration cfg = challenge.MissionConfig;
            if (cfg != null)
            {
                // A configuration without a source is treated as a preset, which feeds the legacy
                // preset migration below.
                if (cfg.Source == null) { cfg.Source = "Preset"; changed = true; }
                if (cfg.BasePresetId == null) { cfg.BasePresetId = ""; changed = true; }
                if (cfg.UsuPresetId == null) { cfg.UsuPresetId = ""; changed = true; }

                // Compatibilidad: los Presets viejos no guardaban Source/UsuPresetId.
                if (string.IsNullOrWhiteSpace(cfg.UsuPresetId) &&
                    string.Equals(cfg.Source, "Preset", StringComparison.OrdinalIgnoreCase) &&
                    !string.IsNullOrWhiteSpace(cfg.BasePresetId) &&
                    !cfg.BasePresetId.StartsWith("generated.", StringComparison.OrdinalIgnoreCase))
                {
                    // Example: Source "Preset", BasePresetId "abc" and an empty UsuPresetId give
                    // UsuPresetId "abc". A BasePresetId beginning with "generated." is skipped.
                    cfg.UsuPresetId = cfg.BasePresetId;
                    changed = true;
                }
                // A generated snapshot is built only when the challenge has a Mission with at
                // least one route, and it counts as a change only if the store returned a non-null
                // snapshot.
                if (cfg.GeneratedMission == null &&
                    string.Equals(cfg.Source, "Generated", StringComparison.OrdinalIgnoreCase) &&
                    challenge.Mission != null && challenge.Mission.Routes != null && challenge.Mission.Routes.Count > 0)
                {
                    cfg.GeneratedMission = MissionProviderSlotStore.CreateGeneratedSnapshot(challenge);
                    if (cfg.GeneratedMission != null) changed = true;
                }
                if (cfg.CustomMissionSnapshot == null &&
                    string.Equals(cfg.Source, "Custom", StringComparison.OrdinalIgnoreCase) &&
                    challenge.Mission != null && challenge.Mission.Routes != null && challenge.Mission.Routes.Count > 0)
                {
                    // No value comes back from this call, so the check below re-reads cfg, which
                    // was captured before the call. It counts as a change only if the call filled
                    // the snapshot on this same MissionConfiguration object.
                    MissionProviderSlotStore.CaptureActiveCustom(challenge);
                    if (cfg.CustomMissionSnapshot != null) changed = true;
                }
                // These repairs run after the snapshot creation above, so snapshots created a
                // moment ago also get non-null Parameters and ExtraData.
                if (cfg.GeneratedMission != null && cfg.GeneratedMission.Parameters == null)
                {
                    cfg.GeneratedMission.Parameters = new JObject();
                    changed = true;
                }
                if (cfg.GeneratedMission != null && cfg.GeneratedMission.ExtraData == null)
                {
                    cfg.GeneratedMission.ExtraData = new Dictionary<string, JToken>();
                    changed = true;
                }
                if (cfg.CustomMissionSnapshot != null && cfg.CustomMissionSnapshot.Parameters == null)
                {
                    cfg.CustomMissionSnapshot.Parameters = new JObject();
                    changed = true;
                }
                if (cfg.CustomMissionSnapshot != null && cfg.CustomMissionSnapshot.ExtraData == null)
                {
                    cfg.CustomMissionSnapshot.ExtraData = new Dictionary<string, JToken>();
                    changed = true;
                }
                if (cfg.ExtraData == null) { cfg.ExtraData = new Dictionary<string, JToken>(); changed = true; }
            }

            return changed;
        }
    }
}
