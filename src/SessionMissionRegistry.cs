using System;
using System.Collections.Generic;
using BepInEx.Logging;
using Newtonsoft.Json.Linq;

namespace UniversalSurvivorUnlocks
{
    /// <summary>
    /// The session's effective Survivors.json entries: a copy of each available entry with its
    /// generated mission overlaid, taken when the runtime refreshes, so the run reads a stable view
    /// and never edits the file's objects.
    /// </summary>
    public static class SessionMissionRegistry
    {
        private static readonly Dictionary<string, SurvivorJsonEntry> Effective = new Dictionary<string, SurvivorJsonEntry>(StringComparer.OrdinalIgnoreCase);
        private static ManualLogSource logger;
        private static bool initialized;

        public static void Initialize(ManualLogSource log)
        {
            if (initialized)
            {
                return;
            }

            initialized = true;
            logger = log;
            UsuLog.Verbose(logger, "[MISSION V2] SessionMissionRegistry inicializado.");
        }

        public static IReadOnlyCollection<SurvivorJsonEntry> Entries => Effective.Values;

        /// <summary>Rebuilds the effective entries from the loaded Survivors.json.</summary>
        public static void Refresh()
        {
            Effective.Clear();
            SurvivorJsonFile config = SurvivorJsonManager.CurrentConfig;
            if (config?.AvailableSurvivors == null)
            {
                return;
            }

            foreach (KeyValuePair<string, SurvivorJsonEntry> pair in config.AvailableSurvivors)
            {
                SurvivorJsonEntry effective = CreateEffectiveEntry(pair.Key, pair.Value);
                if (effective != null)
                {
                    Effective[effective.BodyName] = effective;
                }
            }
        }

        public static bool TryGetEffectiveEntry(string bodyName, out SurvivorJsonEntry entry)
        {
            entry = null;
            if (string.IsNullOrWhiteSpace(bodyName))
            {
                return false;
            }

            if (!Effective.TryGetValue(bodyName.Trim(), out entry))
            {
                // Outside a refreshed session the loaded file answers directly.
                SurvivorJsonEntry stored = SurvivorJsonManager.GetEntryAnywhere(bodyName.Trim());
                entry = stored != null ? CreateEffectiveEntry(bodyName.Trim(), stored) : null;
            }

            return entry != null;
        }

        private static SurvivorJsonEntry CreateEffectiveEntry(string key, SurvivorJsonEntry stored)
        {
            if (stored == null)
            {
                return null;
            }

            try
            {
                JObject json = JObject.FromObject(stored);
                string body = string.IsNullOrWhiteSpace(stored.BodyName) ? key : stored.BodyName.Trim();
                // A survivor no other authority governs runs its generated mission.
                GeneratedMissionRuntimeMaterializer.TryOverlay(body, json);
                SurvivorJsonEntry effective = json.ToObject<SurvivorJsonEntry>();
                effective.BodyName = body;
                return effective;
            }
            catch (Exception ex)
            {
                logger?.LogWarning("[MISSION V2] Entrada de sesión ilegible | Body: " + key + " | " + ex.Message);
                return null;
            }
        }
    }
}
