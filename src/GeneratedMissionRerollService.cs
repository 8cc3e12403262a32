/*
 * Rerolls the Generated mission of one survivor body outside a run. It checks the body name, finds
 * its challenge entry and refuses when the mission is not Generated or a stored Original unlock
 * exists. It then tries fresh GUID nonces through the generator preview, preferring one whose
 * family, amount and reset-scope signature differs from the current one. It writes that nonce,
 * restamps the edit fingerprint, rebuilds the generator and materializer contexts, persists, and
 * re-reads the entry to report old and new presentation. Each outcome comes back as a RerollResult
 * with a short code rather than an exception.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using R2API;
using RoR2;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.Events;

namespace UniversalSurvivorUnlocks
{
    public static class GeneratedMissionRerollService
    {
        /// <summary>
        /// Bounds the preview loop; if all 12 previews share the old signature, the last successful
        /// one is still used and signatureChanged stays false.
        /// </summary>
        private const int MaxPreviewAttempts = 12;

        public static RerollResult Reroll(string bodyName, BepInEx.Logging.ManualLogSource logger = null)
        {
            var result = new RerollResult();

            string body = bodyName?.Trim() ?? "";
            if (string.IsNullOrWhiteSpace(body))
            {
                result.Code = "invalid_body";
                result.Message = "BodyName vacío.";
                return result;
            }

            // Rerolling is refused whenever a Run instance exists.
            if (Run.instance != null)
            {
                result.Code = "run_active";
                result.Message = "No se puede rerollear una misión Generated durante una run.";
                return result;
            }

            SurvivorJsonEntry entry = SurvivorJsonManager.GetEntryAnywhere(body);
            SurvivorChallengeJson challenge = entry?.Challenge;
            MissionConfiguration mission = challenge?.MissionConfig;
            if (entry == null || challenge == null || mission == null
                || !string.Equals(mission.Source, "Generated", StringComparison.OrdinalIgnoreCase))
            {
                result.Code = "not_generated";
                result.Message = "La misión activa no está administrada como Generated.";
                return result;
            }

            // A stored Original unlock blocks the reroll even though the mission itself is
            // Generated.
            if (UnlockProviderPolicy.HasStoredOriginalUnlock(entry))
            {
                result.Code = "original_available";
                result.Message = "Existe un Original y la Generated no puede rerollearse.";
                return result;
            }

            // Parameters must exist because the nonce is read here and written after the loop by
            // indexer.
            if (challenge.Parameters == null)
                challenge.Parameters = new JObject();

            result.OldNonce = challenge.Parameters.Value<string>("generationNonce")?.Trim() ?? "";
            ResolvePresentation(challenge, out result.OldName, out result.OldDescription);

            GeneratedMissionCandidate candidate = null;
            string newNonce = "";
            bool signatureChanged = false;
            // Captured before any change so each candidate is compared against the mission as it
            // was.
            string oldSignature = BuildChallengeSignature(challenge);

            for (int attempt = 0; attempt < MaxPreviewAttempts; attempt++)
            {
                // Format "N" gives 32 hex digits with no hyphens, and a new GUID each pass gives
                // the generator a different seed.
                string nonce = Guid.NewGuid().ToString("N");
                if (!DeterministicMissionGeneratorService.TryPreviewForBody(body, nonce, out GeneratedMissionCandidate previewCandidate)
                    || previewCandidate == null)
                {
                    // A failed preview leaves candidate and newNonce from earlier attempts
                    // untouched.
                    continue;
                }

                // Overwritten on every successful preview, so when no signature differs the last
                // good attempt wins.
                candidate = previewCandidate;
                newNonce = nonce;

                if (!string.Equals(oldSignature, BuildCandidateSignature(previewCandidate), StringComparison.OrdinalIgnoreCase))
                {
                    signatureChanged = true;
                    break;
                }
            }

            // Reached only when every one of the attempts failed to preview.
            if (candidate == null || string.IsNullOrWhiteSpace(newNonce))
            {
                result.Code = "generation_failed";
                result.Message = "G7 no pudo producir un candidato Generated válido.";
                return result;
            }

            // The nonce is set before Stamp so the stored hash covers it; Calculate hashes the
            // parameters, and a stale hash would make a later TryPromoteEditedGeneratedToCustom
            // read the reroll as a manual edit and turn the mission into Custom.
            challenge.Parameters["generationNonce"] = newNonce;

            // El fingerprint de edición manual no forma parte de la semilla,
            // pero debe acompañar el JSON cuando la misión sigue siendo Generated.
            GeneratedMissionPersistenceFingerprint.Stamp(challenge);

            // The generator context is rebuilt before the materializer and persistence; each
            // failure returns early with its own code.
            if (!DeterministicMissionGeneratorService.RebuildCurrent())
            {
                result.Code = "generator_context_missing";
                result.Message = "El contexto de G7 no está disponible para reroll.";
                return result;
            }

            if (!GeneratedMissionRuntimeMaterializer.RebuildCurrent())
            {
                result.Code = "materializer_context_missing";
                result.Message = "El contexto de G8 no está disponible para reroll.";
                return result;
            }

            GeneratedMissionRuntimeMaterializer.PersistGeneratedMissions();

            // The entry is looked up again so the checks and the reported values reflect what
            // persistence left, not the local reference.
            entry = SurvivorJsonManager.GetEntryAnywhere(body);
            challenge = entry?.Challenge;
            if (challenge == null || challenge.MissionConfig == null
                || !string.Equals(challenge.MissionConfig.Source, "Generated", StringComparison.OrdinalIgnoreCase))
            {
                result.Code = "persistence_failed";
                result.Message = "La nueva misión no quedó persistida como Generated.";
                return result;
            }

            // Falls back to the nonce chosen here when the stored one cannot be read.
            result.NewNonce = challenge.Parameters?.Value<string>("generationNonce")?.Trim() ?? newNonce;
            ResolvePresentation(challenge, out result.NewName, out result.NewDescription);
            // Ordinal comparison, so even a change in letter case counts as a new presentation.
            result.PresentationChanged =
                !string.Equals(result.OldName, result.NewName, StringComparison.Ordinal)
                || !string.Equals(result.OldDescription, result.NewDescription, StringComparison.Ordinal);

            MissionRuntimeRefreshService.ApplyBodyConfiguration(
                body,
                logger,
                "generated reroll");

            result.Success = true;
            // A changed signature alone still yields "rerolled"; for example, same name and
            // description but a different amount gives this code, while Message, which looks only
            // at PresentationChanged, reports an equivalent presentation.
            result.Code = result.PresentationChanged || signatureChanged
                ? "rerolled"
                : "rerolled_same_presentation";
            result.Message = result.PresentationChanged
                ? "Misión Generated actualizada."
                : "Reroll aplicado; el perfil sólo ofreció una presentación equivalente.";

            logger?.LogInfo(
                "[GENERATED REROLL] Body: " + body +
                " | Old: " + result.OldName +
                " | New: " + result.NewName +
                " | PresentationChanged: " + (result.PresentationChanged ? "yes" : "no") +
                " | Nonce: " + result.OldNonce + " -> " + result.NewNonce);

            return result;
        }

        /// <summary>
        /// Builds "family|amount|scope"; missing values become "" and 0, so a challenge with no
        /// parameters gives "|0|".
        /// </summary>
        private static string BuildChallengeSignature(SurvivorChallengeJson challenge)
        {
            if (challenge == null)
                return "";

            string family = challenge.Parameters?.Value<string>("generatedFamily")?.Trim() ?? "";
            int amount = challenge.Parameters?.Value<int?>("amount") ?? 0;
            string scope = challenge.Parameters?.Value<string>("resetScope")?.Trim() ?? "";
            return family + "|" + amount + "|" + scope;
        }

        private static string BuildCandidateSignature(GeneratedMissionCandidate candidate)
        {
            if (candidate == null)
                return "";

            // Uses the same layout as the challenge signature so the two compare directly; a null
            // ResetScope concatenates as empty, like the "" fallback above.
            return candidate.Family + "|" + (candidate.Parameters?.Amount ?? 0) + "|" + candidate.Parameters?.ResetScope;
        }

        /// <summary>
        /// Starts from the raw name and description and replaces them only when the formatter
        /// resolves, mapping nulls to "".
        /// </summary>
        private static void ResolvePresentation(SurvivorChallengeJson challenge, out string name, out string description)
        {
            name = challenge?.Name ?? "";
            description = challenge?.Description ?? "";

            if (challenge != null && GeneratedMissionPresentationFormatter.TryResolve(challenge, out string presentedName, out string presentedDescription))
            {
                name = presentedName ?? "";
                description = presentedDescription ?? "";
            }
        }

        /// <summary>
        /// Success is set only at the very end of Reroll, so every early return carries false with
        /// a code and message.
        /// </summary>
        public sealed class RerollResult
        {
            public bool Success;
            public bool PresentationChanged;
            public string Code = "";
            public string Message = "";
            public string OldName = "";
            public string OldDescription = "";
            public string NewName = "";
            public string NewDescription = "";
            public string OldNonce = "";
            public string NewNonce = "";
        }
    }
}
