/*
 * Counts the entries of the currently loaded survivor JSON configuration and writes one summary
 * line to the log. Audit reads SurvivorJsonManager.CurrentConfig and passes the available and
 * unavailable dictionaries in turn to AuditEntries, which adds into counters shared by reference.
 * The status is OK only when neither list has an inconsistency, otherwise REVIEW. Dormant missions
 * are only counted, never inspected.
 */
using BepInEx.Logging;

namespace UniversalSurvivorUnlocks
{
    public static class PersistenceMigrationAuditService
    {
        public static void Audit(ManualLogSource logger)
        {
            SurvivorJsonFile file = SurvivorJsonManager.CurrentConfig;
            // With no configuration loaded, only a warning is logged and nothing is counted.
            if (file == null)
            {
                logger?.LogWarning("[PERSISTENCE MIGRATION] C5 sin configuración cargada; auditoría omitida.");
                return;
            }

            int available = 0;
            int unavailable = 0;
            // A null DormantMissions list counts as zero.
            int dormant = file.DormantMissions?.Count ?? 0;
            int missions = 0;
            int explicitProviders = 0;
            int legacyProviders = 0;
            int generatedActive = 0;
            int generatedDormant = 0;
            int customActive = 0;
            int customDormant = 0;
            int rememberedUsu = 0;
            int invalid = 0;

            // Both calls share every counter except the first one, so mission, provider, source
            // and preset totals span both lists while the available and unavailable counts stay
            // separate.
            AuditEntries(file.AvailableSurvivors, ref available, ref missions, ref explicitProviders, ref legacyProviders, ref generatedActive, ref generatedDormant, ref customActive, ref customDormant, ref rememberedUsu, ref invalid);
            AuditEntries(file.UnavailableSurvivors, ref unavailable, ref missions, ref explicitProviders, ref legacyProviders, ref generatedActive, ref generatedDormant, ref customActive, ref customDormant, ref rememberedUsu, ref invalid);

            string status = invalid == 0 ? "OK" : "REVIEW";
            logger?.LogInfo(
                $"[PERSISTENCE MIGRATION] C5 {status} | " +
                $"Schema: {file.SchemaVersion}/{2} | " +
                $"Disponibles: {available} | No disponibles: {unavailable} | Dormant: {dormant} | " +
                $"MissionConfig: {missions} | Provider explícito: {explicitProviders} | " +
                $"Legacy compatible: {legacyProviders} | Generated activa/dormida: {generatedActive}/{generatedDormant} | " +
                $"Custom activa/dormida: {customActive}/{customDormant} | USU recordado: {rememberedUsu} | " +
                $"Inconsistencias: {invalid} | ReadOnly: {SurvivorPersistenceCompatibility.IsReadOnly}");
        }

        /// <summary>
        /// Classifies each entry of one dictionary by adding into the caller's counters. A null
        /// dictionary adds nothing.
        /// </summary>
        private static void AuditEntries(System.Collections.Generic.Dictionary<string, SurvivorJsonEntry> entries, ref int entryCount, ref int missionConfigs, ref int providerExplicit, ref int providerLegacy, ref int generatedActive, ref int generatedDormant, ref int customActive, ref int customDormant, ref int usuRemembered, ref int invalid)
        {
            if (entries == null)
            {
                return;
            }

            foreach (var pair in entries)
            {
                SurvivorJsonEntry entry = pair.Value;
                // A null entry counts as invalid but not in entryCount, while an entry with a null
                // Challenge counts in both.
                if (entry == null)
                {
                    invalid++;
                    continue;
                }

                entryCount++;
                SurvivorChallengeJson challenge = entry.Challenge;
                if (challenge == null)
                {
                    invalid++;
                    continue;
                }

                MissionConfiguration config = challenge.MissionConfig;
                // An entry without a MissionConfig counts as a legacy provider, not as a mission
                // config, and skips the source checks below.
                if (config == null)
                {
                    providerLegacy++;
                    continue;
                }

                missionConfigs++;
                // Every entry that has a MissionConfig adds to exactly one of the explicit or
                // legacy provider counts.
                if (config.Provider.HasValue)
                {
                    providerExplicit++;
                }
                else
                {
                    providerLegacy++;
                }

                // Source is compared case-insensitively. An active Generated source is invalid
                // when neither GeneratedMission nor the challenge's Mission is set, and generated
                // data kept under another source counts as dormant.
                if (string.Equals(config.Source, "Generated", System.StringComparison.OrdinalIgnoreCase))
                {
                    generatedActive++;
                    if (config.GeneratedMission == null && challenge.Mission == null)
                    {
                        invalid++;
                    }
                }
                else if (config.GeneratedMission != null)
                {
                    generatedDormant++;
                }

                // An active Custom source is valid if any of CustomMission, the snapshot's Mission
                // or the challenge's Mission is set. For example, Source "Generated" with a
                // CustomMissionSnapshot adds one to generatedActive and one to customDormant.
                if (string.Equals(config.Source, "Custom", System.StringComparison.OrdinalIgnoreCase))
                {
                    customActive++;
                    if (config.CustomMission == null && config.CustomMissionSnapshot?.Mission == null && challenge.Mission == null)
                    {
                        invalid++;
                    }
                }
                else if (config.CustomMission != null || config.CustomMissionSnapshot != null)
                {
                    customDormant++;
                }

                // A preset id made only of whitespace is not counted as remembered.
                if (!string.IsNullOrWhiteSpace(config.UsuPresetId))
                {
                    usuRemembered++;
                }
            }
        }
    }
}
