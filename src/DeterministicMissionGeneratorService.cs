using System;
using System.Collections.Generic;
using BepInEx.Logging;
using Newtonsoft.Json.Linq;

namespace UniversalSurvivorUnlocks
{
    /// <summary>
    /// Generation coordinator: one generated candidate per modded survivor without an original unlock,
    /// from its template compatibility assessments and the nonce stored with its generated mission in Survivors.json
    /// (empty for a first generation), so the same survivor and nonce give the same mission.
    /// </summary>
    public static class DeterministicMissionGeneratorService
    {
        private const string NonceKey = "generationNonce";

        private static readonly List<GeneratedMissionCandidate> Candidates = new List<GeneratedMissionCandidate>();
        private static IReadOnlyList<MissionProfile> currentProfiles;
        private static ManualLogSource logger;

        public static void Initialize(IReadOnlyList<MissionProfile> profiles, ManualLogSource activeLogger)
        {
            currentProfiles = profiles;
            logger = activeLogger;
            RebuildCurrent();
        }

        /// <summary>
        /// Regenerates every candidate from the current compatibility index and the stored nonces. False when
        /// Initialize never ran.
        /// </summary>
        public static bool RebuildCurrent()
        {
            if (currentProfiles == null)
            {
                return false;
            }

            Candidates.Clear();
            int eligible = 0;
            for (int i = 0; i < currentProfiles.Count; i++)
            {
                MissionProfile profile = currentProfiles[i];
                if (!IsAutomaticTarget(profile))
                {
                    continue;
                }

                eligible++;
                GeneratedMissionCandidate candidate = Generate(profile, ReadStoredNonce(profile.BodyName));
                if (candidate != null)
                {
                    Candidates.Add(candidate);
                }
            }

            logger?.LogInfo(
                "[GENERATED MISSION] G7 construido | " +
                $"Elegibles: {eligible} | Candidatos: {Candidates.Count} | Versión: {DeterministicMissionGenerator.GeneratorVersion}");
            if (UsuLog.ExtendedAuditEnabled)
            {
                for (int i = 0; i < Candidates.Count; i++)
                {
                    GeneratedMissionCandidate c = Candidates[i];
                    UsuLog.ExtendedAudit(logger,
                        "[GENERATED CANDIDATE] " + c.DisplayName + " | Id: " + c.CandidateId +
                        $" | Family: {c.Family} | Amount: {c.Parameters?.Amount} | Nonce: " + c.GenerationNonce);
                }
            }

            return true;
        }

        public static IReadOnlyList<GeneratedMissionCandidate> GetAll()
        {
            return Candidates;
        }

        /// <summary>
        /// Generates without storing anything. A survivor outside the automatic targets (vanilla,
        /// or with an original unlock) is previewed only when manual regeneration is allowed.
        /// </summary>
        public static bool TryPreviewForBody(
            string bodyName,
            string nonce,
            out GeneratedMissionCandidate candidate,
            bool allowManualRegeneration = false)
        {
            candidate = null;
            if (!MissionProfileService.TryGetByBodyName(bodyName, out MissionProfile profile)
                || (!allowManualRegeneration && !IsAutomaticTarget(profile)))
            {
                return false;
            }

            candidate = Generate(profile, nonce);
            return candidate != null;
        }

        private static bool IsAutomaticTarget(MissionProfile profile)
        {
            return profile != null && profile.IsModded && !profile.HasOriginalUnlock &&
                   !string.IsNullOrWhiteSpace(profile.BodyName);
        }

        private static GeneratedMissionCandidate Generate(MissionProfile profile, string nonce)
        {
            return DeterministicMissionGenerator.GenerateForSurvivor(
                MissionTemplateCompatibilityService.GetForSurvivor(profile.SurvivorId),
                nonce ?? "");
        }

        /// <summary>
        /// The nonce of the body's active Generated challenge, else of its Generated slot, else "".
        /// </summary>
        private static string ReadStoredNonce(string bodyName)
        {
            SurvivorChallengeJson challenge = SurvivorJsonManager.GetEntryAnywhere(bodyName)?.Challenge;
            MissionConfiguration config = challenge?.MissionConfig;
            JObject parameters = config != null && string.Equals(config.Source, "Generated", StringComparison.OrdinalIgnoreCase)
                ? challenge.Parameters
                : config?.GeneratedMission?.Parameters;
            return parameters?.Value<string>(NonceKey)?.Trim() ?? "";
        }
    }
}
