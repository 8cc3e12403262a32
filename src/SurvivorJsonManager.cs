/*
 * Reads Survivors.json, or builds a fresh SurvivorJsonFile when the file is missing or cannot be
 * parsed. It then runs compatibility normalization and the Generated-to-Custom promotion, syncs
 * the entries with the installed survivors, and saves only when something changed and the file is
 * not read-only. Initialize runs this for the default path and keeps the result in CurrentConfig,
 * CurrentPath and IsReadOnly; until then GetEntryAnywhere returns null and TrySaveCurrentConfig
 * returns false. Sync places each installed survivor in the available or unavailable list by its
 * catalog status and parks missions of survivors that are gone in dormantMissions until they
 * return.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BepInEx;
using BepInEx.Logging;
using Newtonsoft.Json;

namespace UniversalSurvivorUnlocks
{
    /// <summary>
    /// Dueño de &lt;config&gt;/UniversalSurvivorUnlocks/Survivors.json: lo carga o lo crea, lo normaliza
    /// y migra, lo sincroniza con los survivors instalados (las misiones de los que ya no están se
    /// aparcan en dormantMissions y vuelven cuando regresan) y lo guarda salvo en modo sólo lectura.
    /// </summary>
    public static class SurvivorJsonManager
    {
        /// <summary>
        /// Status written on parked entries; Sync uses it to skip entries that are already parked.
        /// </summary>
        public const string NotInstalledStatus = "NotInstalled";

        private static readonly JsonSerializerSettings ReadSettings = new JsonSerializerSettings();

        /// <summary>
        /// Null properties are left out of the written file, and the output is indented.
        /// </summary>
        private static readonly JsonSerializerSettings WriteSettings = new JsonSerializerSettings
        {
            NullValueHandling = NullValueHandling.Ignore,
            Formatting = Formatting.Indented
        };

        public static SurvivorJsonFile CurrentConfig { get; private set; }

        public static string CurrentPath { get; private set; }

        /// <summary>True when the loaded file has a newer schema: it is never written.</summary>
        public static bool IsReadOnly { get; private set; }

        public static string DefaultPath => Path.Combine(Paths.ConfigPath, "UniversalSurvivorUnlocks", "Survivors.json");

        public static void Initialize(IReadOnlyList<SurvivorInfo> survivors, ManualLogSource logger)
        {
            CurrentPath = DefaultPath;
            CurrentConfig = LoadAndSync(CurrentPath, survivors, logger, out bool readOnly);
            IsReadOnly = readOnly;
        }

        /// <summary>
        /// Loads the file at <paramref name="path"/> (or starts a new one), normalizes it, brings
        /// its entries in line with <paramref name="survivors"/> and saves it when anything changed,
        /// unless its schema is newer than this version's.
        /// </summary>
        public static SurvivorJsonFile LoadAndSync(string path, IReadOnlyList<SurvivorInfo> survivors, ManualLogSource logger, out bool readOnly)
        {
            // Read returns null both for a missing file and for one it could not parse. Either way
            // a default file is built and marked changed, so it is written below unless read-only.
            SurvivorJsonFile file = Read(path, logger);
            bool changed = file == null;
            file = file ?? new SurvivorJsonFile();

            // Normalization reports whether it altered the file, and readOnly is taken from the
            // compatibility class right after it runs.
            changed |= SurvivorPersistenceCompatibility.NormalizeAfterLoad(file, logger);
            readOnly = SurvivorPersistenceCompatibility.IsReadOnly;
            // A Generated mission whose text no longer matches its stamp was edited by hand and is
            // kept as the player's Custom mission.
            foreach (SurvivorJsonEntry entry in file.AvailableSurvivors.Values.Concat(file.UnavailableSurvivors.Values))
            {
                // This runs over both lists before Sync, so Sync, and any parking it does, sees
                // the promoted mission. A null entry passes null values through.
                changed |= GeneratedMissionPersistenceFingerprint.TryPromoteEditedGeneratedToCustom(entry?.Challenge, entry?.BodyName, logger);
            }

            // A null survivor list counts as empty. Nothing is then installed, so every available
            // entry, and every unavailable one not yet marked NotInstalled, gets parked.
            SyncCounts counts = Sync(file, survivors ?? Array.Empty<SurvivorInfo>(), logger);
            changed |= counts.Changed;

            string saved = "sin cambios";
            // A read-only file is not saved here, even when normalization, promotion or sync
            // changed the object in memory.
            if (readOnly)
            {
                saved = "sólo lectura";
            }
            else if (changed)
            {
                saved = Save(path, file, logger) ? "guardado" : "error al guardar";
            }

            logger?.LogInfo("[SURVIVORS JSON] Survivors.json listo | Schema: " + file.SchemaVersion +
                " | Disponibles: " + file.AvailableSurvivors.Count + " | No disponibles: " + file.UnavailableSurvivors.Count +
                " | Dormidas: " + file.DormantMissions.Count + " | Nuevas: " + counts.Added + " | Oficiales: " + counts.Official +
                " | Aparcadas: " + counts.Parked + " | Restauradas: " + counts.Restored + " | Archivo: " + saved);
            return file;
        }

        /// <summary>The entry for a body among the available survivors first, then the unavailable ones.</summary>
        public static SurvivorJsonEntry GetEntryAnywhere(string body)
        {
            // The lookup trims the body and matches either dictionary keys or stored body names,
            // ignoring case; the available list is searched first.
            if (CurrentConfig == null || string.IsNullOrWhiteSpace(body))
            {
                return null;
            }

            return Find(CurrentConfig.AvailableSurvivors, body) ?? Find(CurrentConfig.UnavailableSurvivors, body);
        }

        public static bool TrySaveCurrentConfig(ManualLogSource logger)
        {
            if (CurrentConfig == null || string.IsNullOrWhiteSpace(CurrentPath))
            {
                logger?.LogWarning("[SURVIVORS JSON] No hay configuración cargada; no se guarda.");
                return false;
            }

            // Explicit saves respect the same read-only state that the load decided.
            if (IsReadOnly)
            {
                logger?.LogWarning("[SURVIVORS JSON] Survivors.json está en modo sólo lectura (schema " + CurrentConfig.SchemaVersion + "); no se guarda.");
                return false;
            }

            return Save(CurrentPath, CurrentConfig, logger);
        }

        private static SurvivorJsonFile Read(string path, ManualLogSource logger)
        {
            if (!File.Exists(path))
            {
                return null;
            }

            try
            {
                // Empty content or the JSON literal null also yields null here, so LoadAndSync
                // starts from defaults.
                return JsonConvert.DeserializeObject<SurvivorJsonFile>(File.ReadAllText(path), ReadSettings);
            }
            catch (Exception ex)
            {
                // The unreadable file is kept beside the new one, so the player's edits are not lost.
                string backup = path + ".invalid-" + DateTime.UtcNow.ToString("yyyyMMddHHmmss");
                // The backup name adds the UTC time down to the second, so each failed load gets
                // its own copy. If the copy fails, only the logged name changes and the file is
                // still recreated.
                try
                {
                    File.Copy(path, backup, true);
                }
                catch (Exception)
                {
                    backup = "(sin copia)";
                }

                logger?.LogWarning("[SURVIVORS JSON] Survivors.json no se pudo leer y se crea de nuevo | Copia: " + backup + " | " + ex.Message);
                return null;
            }
        }

        private static bool Save(string path, SurvivorJsonFile file, ManualLogSource logger)
        {
            try
            {
                // The config subfolder may not exist yet.
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                // The JSON is written to a side file first and then moved over the target with
                // overwrite, so a failed write leaves the previous Survivors.json in place. Any
                // failure is logged and returned as false, not thrown.
                string temp = path + ".tmp";
                File.WriteAllText(temp, JsonConvert.SerializeObject(file, WriteSettings));
                File.Move(temp, path, true);
                return true;
            }
            catch (Exception ex)
            {
                logger?.LogWarning("[SURVIVORS JSON] No se pudo guardar Survivors.json | " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Tally of one Sync pass. Changed decides whether LoadAndSync saves; the counts only feed
        /// its log line.
        /// </summary>
        private sealed class SyncCounts
        {
            public bool Changed;
            public int Added;
            public int Official;
            public int Parked;
            public int Restored;
        }

        private static SyncCounts Sync(SurvivorJsonFile file, IReadOnlyList<SurvivorInfo> survivors, ManualLogSource logger)
        {
            SyncCounts counts = new SyncCounts();
            // Null and blank infos are ignored. A body already seen, including a case variant, is
            // skipped, so only its first occurrence is synced.
            HashSet<string> installed = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (SurvivorInfo info in survivors)
            {
                if (info == null || string.IsNullOrWhiteSpace(info.BodyName) || !installed.Add(info.BodyName))
                {
                    continue;
                }

                SyncInstalled(file, info, counts, logger);
            }

            // Both lists are copied into a snapshot because Park removes and re-adds entries in
            // the dictionaries during the loop.
            List<KeyValuePair<string, SurvivorJsonEntry>> known = file.AvailableSurvivors.ToList();
            // Unavailable entries already marked NotInstalled were parked on an earlier pass, so
            // they and their dormant records are left alone.
            known.AddRange(file.UnavailableSurvivors.Where(p => !string.Equals(p.Value?.Status, NotInstalledStatus, StringComparison.Ordinal)));
            foreach (KeyValuePair<string, SurvivorJsonEntry> pair in known)
            {
                // An entry counts as installed when either its key or its stored body name
                // matches, so an entry under a differing key is not parked.
                if (installed.Contains(pair.Key) || installed.Contains(pair.Value?.BodyName ?? ""))
                {
                    continue;
                }

                Park(file, pair.Key, pair.Value, logger);
                counts.Parked++;
                counts.Changed = true;
            }

            return counts;
        }

        private static void SyncInstalled(SurvivorJsonFile file, SurvivorInfo info, SyncCounts counts, ManualLogSource logger)
        {
            // Hidden and MissingBody survivors are installed but still go to the unavailable list.
            bool available = info.Status == SurvivorStatus.Available;
            Dictionary<string, SurvivorJsonEntry> target = available ? file.AvailableSurvivors : file.UnavailableSurvivors;
            Dictionary<string, SurvivorJsonEntry> other = available ? file.UnavailableSurvivors : file.AvailableSurvivors;

            string key = FindKey(target, info.BodyName);
            SurvivorJsonEntry entry = key != null ? target[key] : null;
            // The body may sit in the other list when its status changed since the last save. The
            // entry found there is moved rather than recreated, so its challenge is kept.
            string otherKey = FindKey(other, info.BodyName);
            if (entry == null && otherKey != null)
            {
                entry = other[otherKey];
                counts.Changed = true;
            }

            // Any copy in the other list is dropped, so a body ends up in only one of the two
            // lists.
            if (otherKey != null)
            {
                other.Remove(otherKey);
            }

            // Assigning through a case-insensitive dictionary keeps the old key's spelling. A key
            // that differs from the body name, such as "commandobody" for "CommandoBody", is
            // therefore removed before the entry is stored under the exact name.
            if (key != null && key != info.BodyName)
            {
                target.Remove(key);
                counts.Changed = true;
            }

            if (entry == null)
            {
                entry = new SurvivorJsonEntry();
                counts.Added++;
                counts.Changed = true;
            }

            target[info.BodyName] = entry;
            counts.Changed |= Refresh(entry, info);

            // A dormant record found for this survivor is applied to the entry and then removed,
            // so it is restored only once.
            string id = SurvivorIdentity.Build(info);
            string recordKey = FindRecord(file.DormantMissions, id, info.BodyName);
            if (recordKey != null)
            {
                file.DormantMissions[recordKey].ApplyMissionTo(entry);
                file.DormantMissions.Remove(recordKey);
                counts.Restored++;
                counts.Changed = true;
                logger?.LogInfo("[SURVIVORS JSON] Misión restaurada desde dormantMissions | " + info.BodyName + " | " + id);
            }

            // The preset check follows the restore, so a preset only fills a challenge still
            // unconfigured. A challenge with any configuration is kept; when no preset exists for
            // the body, the entry stays as it is.
            if (IsUnconfigured(entry.Challenge) && SurvivorChallengePresets.TryCreatePreset(info.BodyName, info.ContentPackIdentifier, out SurvivorChallengeJson official))
            {
                entry.Challenge = official;
                counts.Official++;
                counts.Changed = true;
                logger?.LogInfo("[SURVIVORS JSON] Desafío oficial asignado | " + info.BodyName + " | " + official.MissionConfig.BasePresetId);
            }
        }

        /// <summary>Catalog fields follow the game; the challenge and unknown keys stay as the player left them.</summary>
        private static bool Refresh(SurvivorJsonEntry entry, SurvivorInfo info)
        {
            bool changed = false;
            // The unlock label is the unlockable's cachedName, an empty string when that name is
            // null, or "Ninguno" when there is no SurvivorDef or unlockable.
            string unlock = info.SurvivorDef != null && info.SurvivorDef.unlockableDef != null
                ? info.SurvivorDef.unlockableDef.cachedName ?? ""
                : "Ninguno";
            // The reason is empty for Available; any status other than Available or Hidden gets
            // the missing-body text.
            string reason = info.Status == SurvivorStatus.Available ? ""
                : info.Status == SurvivorStatus.Hidden ? "Oculto en el catálogo del juego"
                : "Sin cuerpo en el catálogo del juego";
            // Set compares ordinally, so a case-only change in the catalog counts as a change, and
            // a null stored field receiving "" reports one change.
            changed |= Set(entry.DisplayName, info.DisplayName ?? "", v => entry.DisplayName = v);
            changed |= Set(entry.InternalName, info.InternalName ?? "", v => entry.InternalName = v);
            changed |= Set(entry.BodyName, info.BodyName, v => entry.BodyName = v);
            changed |= Set(entry.Source, info.ContentPackIdentifier ?? "", v => entry.Source = v);
            changed |= Set(entry.OriginalUnlock, unlock, v => entry.OriginalUnlock = v);
            changed |= Set(entry.Status, info.Status.ToString(), v => entry.Status = v);
            changed |= Set(entry.Reason, reason, v => entry.Reason = v);
            if (entry.Available != (info.Status == SurvivorStatus.Available))
            {
                entry.Available = info.Status == SurvivorStatus.Available;
                changed = true;
            }

            string id = SurvivorIdentity.Build(info);
            // SurvivorId is filled when blank, and replaced only when a body-fallback id can
            // become a non-fallback one. Any other stored id is kept, even when the catalog now
            // builds a different one.
            if (string.IsNullOrWhiteSpace(entry.SurvivorId) || (SurvivorIdentity.IsBodyFallback(entry.SurvivorId) && !SurvivorIdentity.IsBodyFallback(id)))
            {
                changed |= Set(entry.SurvivorId, id, v => entry.SurvivorId = v);
            }

            return changed;
        }

        /// <summary>
        /// The survivor is gone: its challenge waits in dormantMissions as PendingContent and the
        /// entry moves to the unavailable list with an empty challenge.
        /// </summary>
        private static void Park(SurvivorJsonFile file, string key, SurvivorJsonEntry entry, ManualLogSource logger)
        {
            // The entry is removed from both lists because it is re-added below under its body
            // name, which may differ from key.
            file.AvailableSurvivors.Remove(key);
            file.UnavailableSurvivors.Remove(key);
            SurvivorMissionRecord record = SurvivorMissionRecord.FromEntry(key, entry);
            // Records are keyed by SurvivorId, or by body name when the record has no id; an
            // existing record under the same key is overwritten.
            string recordKey = string.IsNullOrWhiteSpace(record.SurvivorId) ? record.BodyName : record.SurvivorId;
            file.DormantMissions[recordKey] = record;
            // The challenge is cleared only after the record was built from the entry.
            entry.Challenge = new SurvivorChallengeJson();
            entry.Available = false;
            entry.Status = NotInstalledStatus;
            entry.Reason = "Contenido no instalado en esta sesión; su misión espera en dormantMissions";
            // The entry is keyed by its stored body name when there is one, else by the original
            // key.
            file.UnavailableSurvivors[string.IsNullOrWhiteSpace(entry.BodyName) ? key : entry.BodyName] = entry;
            logger?.LogInfo("[SURVIVORS JSON] Misión aparcada en dormantMissions (PendingContent) | " + key + " | " + recordKey);
        }

        /// <summary>A challenge nobody configured yet: disabled, no mission config and no mission.</summary>
        private static bool IsUnconfigured(SurvivorChallengeJson challenge)
        {
            // A null challenge counts as unconfigured. An enabled challenge, or one with a mission
            // config or a mission, does not.
            return challenge == null || (!challenge.Enabled && challenge.MissionConfig == null && challenge.Mission == null);
        }

        private static bool Set(string current, string value, Action<string> assign)
        {
            if (string.Equals(current, value, StringComparison.Ordinal))
            {
                return false;
            }

            assign(value);
            return true;
        }

        private static string FindKey(Dictionary<string, SurvivorJsonEntry> entries, string body)
        {
            foreach (KeyValuePair<string, SurvivorJsonEntry> pair in entries)
            {
                // Returns the first pair in enumeration order whose key or stored body name
                // matches, ignoring case; a null entry can match only by its key.
                if (string.Equals(pair.Key, body, StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(pair.Value?.BodyName, body, StringComparison.OrdinalIgnoreCase))
                {
                    return pair.Key;
                }
            }

            return null;
        }

        private static SurvivorJsonEntry Find(Dictionary<string, SurvivorJsonEntry> entries, string body)
        {
            // The body is trimmed before matching, so callers must pass a non-null body, which
            // GetEntryAnywhere checks.
            string key = entries == null ? null : FindKey(entries, body.Trim());
            return key != null ? entries[key] : null;
        }

        /// <summary>The dormant record for this survivor: by its id, else by a body-fallback id or the body name.</summary>
        private static string FindRecord(Dictionary<string, SurvivorMissionRecord> records, string id, string body)
        {
            // The exact lookup uses the dictionary's own comparer.
            if (!string.IsNullOrWhiteSpace(id) && records.ContainsKey(id))
            {
                return id;
            }

            // Failing that, only a record for the same body whose id is blank or a body fallback
            // is taken, so a record holding a different full id is not restored onto this
            // survivor.
            foreach (KeyValuePair<string, SurvivorMissionRecord> pair in records)
            {
                bool sameBody = string.Equals(pair.Value?.BodyName, body, StringComparison.OrdinalIgnoreCase);
                if (sameBody && (string.IsNullOrWhiteSpace(pair.Value.SurvivorId) || SurvivorIdentity.IsBodyFallback(pair.Value.SurvivorId)))
                {
                    return pair.Key;
                }
            }

            return null;
        }
    }
}
