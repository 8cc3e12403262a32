/*
 * Builds and indexes mission profiles for the survivors in the content catalog. Initialize passes
 * each content profile to MissionProfileAnalyzer.Analyze. It keeps every non-null result, in input
 * order, in Profiles, and also in ProfilesByBody when the result has a body name. It then logs the
 * totals and, when extended audit is on, one line per profile. GetAll and TryGetByBodyName read
 * this shared state, so they find nothing before Initialize, and each later Initialize call
 * replaces everything built before.
 */
using System;
using System.Collections.Generic;
using BepInEx.Logging;

namespace UniversalSurvivorUnlocks
{
    /// <summary>
    /// In-memory index of the mission profiles built by MissionProfileAnalyzer from the content
    /// catalog's survivor profiles, looked up by body name.
    /// </summary>
    public static class MissionProfileService
    {
        private static readonly List<MissionProfile> Profiles = new List<MissionProfile>();

        /// <summary>
        /// Keys ignore case. When two profiles share a body name, the later one in the input
        /// replaces the earlier here, while both stay in Profiles.
        /// </summary>
        private static readonly Dictionary<string, MissionProfile> ProfilesByBody =
            new Dictionary<string, MissionProfile>(StringComparer.OrdinalIgnoreCase);

        private static ManualLogSource logger;

        /// <summary>
        /// Content profiles without SurvivorDef or BodyPrefab give no mission profile and are
        /// counted as skipped.
        /// </summary>
        public static void Initialize(IReadOnlyList<SurvivorContentProfile> contentProfiles, ManualLogSource activeLogger)
        {
            logger = activeLogger;
            Profiles.Clear();
            ProfilesByBody.Clear();

            int skipped = 0;
            int capabilities = 0;
            int skills = 0;
            if (contentProfiles != null)
            {
                for (int i = 0; i < contentProfiles.Count; i++)
                {
                    MissionProfile profile = MissionProfileAnalyzer.Analyze(contentProfiles[i]);
                    if (profile == null)
                    {
                        skipped++;
                        continue;
                    }

                    Profiles.Add(profile);
                    // Totals sum over every kept profile; for example, two profiles with 4 and 5
                    // skills log Skills: 9.
                    skills += profile.Skills.Count;
                    capabilities += profile.Capabilities.Count;
                    if (!string.IsNullOrWhiteSpace(profile.BodyName))
                        ProfilesByBody[profile.BodyName] = profile;
                }
            }

            logger?.LogInfo(
                "[MISSION PROFILE] Perfiles construidos | " +
                $"Survivors: {Profiles.Count} | Omitidos: {skipped} | Skills: {skills} | " +
                $"Capacidades: {capabilities} | Versión: {MissionProfileAnalyzer.AnalysisVersion}");
            if (UsuLog.ExtendedAuditEnabled)
            {
                for (int i = 0; i < Profiles.Count; i++)
                {
                    MissionProfile profile = Profiles[i];
                    UsuLog.ExtendedAudit(logger,
                        "[MISSION PROFILE] " + profile.DisplayName + " | Id: " + profile.SurvivorId +
                        $" | Skills: {profile.Skills.Count} | Capacidades: " + string.Join(",", profile.Capabilities));
                }
            }
        }

        public static IReadOnlyList<MissionProfile> GetAll()
        {
            // Returns the live list, not a copy, so a later Initialize changes what an earlier
            // caller sees.
            return Profiles;
        }

        public static bool TryGetByBodyName(string bodyName, out MissionProfile profile)
        {
            profile = null;
            // Null or blank names return false with profile left null; the query is trimmed and
            // matched without regard to case.
            return !string.IsNullOrWhiteSpace(bodyName) && ProfilesByBody.TryGetValue(bodyName.Trim(), out profile);
        }
    }
}
