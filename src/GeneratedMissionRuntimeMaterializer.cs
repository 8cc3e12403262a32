/*
 * Turns generated mission candidates into runtime mission definitions, keyed by survivor body
 * name, and then either overlays them onto a survivor's entry JSON or writes them into the
 * survivor configuration. Initialize stores the survivors, profiles and logger in static fields,
 * clears the cache and builds one materialization for each candidate it accepts; RebuildCurrent
 * and TryGenerateForBodyOnDemand read those fields, so Initialize must run first. CombatKills
 * candidates get one Kill objective that excludes the target body, and the other handled families
 * get one objective limited by an AllowedPerformerSkill condition that lists skills of other
 * unlocked profiles. TryOverlay, PersistGeneratedMissions and TryGenerateForBodyOnDemand all call
 * GeneratedMissionAuthorityProbe.Detect. That result decides whether the generated mission
 * replaces the whole challenge, is attached only as a snapshot, or is not applied.
 */
using System;
using System.Collections.Generic;
using BepInEx.Logging;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace UniversalSurvivorUnlocks
{
    public static class GeneratedMissionRuntimeMaterializer
    {
        /// <summary>
        /// Pairs an accepted candidate with the mission built from it, plus the number of distinct
        /// performer bodies and the number of performer skill options used by its condition.
        /// CombatKills materializations always carry zero for both counts.
        /// </summary>
        private sealed class RuntimeMaterialization
        {
            public GeneratedMissionCandidate Candidate;
            public MissionDefinition Mission;
            public int PerformerCount;
            public int PerformerSkillCount;
        }

        /// <summary>
        /// Holds only candidates that BuildMaterialization accepted, keyed by body name ignoring
        /// case. When two candidates share a body name, the one later in GetAll order overwrites
        /// the earlier one. Initialize clears the dictionary and refills it.
        /// </summary>
        private static readonly Dictionary<string, RuntimeMaterialization> MaterializationsByBody =
            new Dictionary<string, RuntimeMaterialization>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Set only by Initialize. It is passed to GeneratedMissionAuthorityProbe.Detect in every
        /// path that decides whether Generated may take over.
        /// </summary>
        private static IReadOnlyList<SurvivorInfo> survivors;
        /// <summary>
        /// A null value means Initialize has not run yet, or ran with null profiles. RebuildCurrent
        /// and TryGenerateForBodyOnDemand both refuse to work in that state.
        /// </summary>
        private static IReadOnlyList<MissionProfile> currentProfiles;
        private static ManualLogSource logger;

        /// <summary>
        /// Reports the size after the last Initialize. It counts accepted candidates only, not
        /// rejected ones.
        /// </summary>
        public static int Count => MaterializationsByBody.Count;

        /// <summary>
        /// Rebuilds all cached state from scratch. Each non-null candidate goes through
        /// BuildMaterialization. A rejection is counted as invalid if its family is one of the six
        /// handled families, for example an Execution candidate with no matching performer skills
        /// or one that requires target usage. Any other family is counted as unsupported. Null
        /// candidates are skipped without being counted.
        /// </summary>
        public static void Initialize(
            IReadOnlyList<SurvivorInfo> installedSurvivors,
            IReadOnlyList<MissionProfile> profiles,
            ManualLogSource activeLogger)
        {
            survivors = installedSurvivors;
            currentProfiles = profiles;
            logger = activeLogger;

            // Clearing before the rebuild drops bodies whose candidate disappeared or now fails,
            // so TryOverlay and PersistGeneratedMissions stop acting on them.
            MaterializationsByBody.Clear();

            IReadOnlyList<GeneratedMissionCandidate> candidates = DeterministicMissionGeneratorService.GetAll();
            int unsupported = 0;
            int invalid = 0;

            // A null list from GetAll is handled like an empty one. The summary below then reports
            // zero candidates and zero materializations.
            if (candidates != null)
            {
                for (int i = 0; i < candidates.Count; i++)
                {
                    GeneratedMissionCandidate candidate = candidates[i];
                    if (candidate == null)
                    {
                        continue;
                    }

                    RuntimeMaterialization materialization = BuildMaterialization(candidate, profiles);
                    if (materialization == null)
                    {
                        // IsSupportedFamily is used only to split failures between the two
                        // counters. The candidate is still skipped either way.
                        if (IsSupportedFamily(candidate.Family))
                        {
                            invalid++;
                        }
                        else
                        {
                            unsupported++;
                        }

                        continue;
                    }

                    // Assigning through the indexer rather than Add lets a duplicate body name
                    // replace the earlier entry instead of throwing.
                    MaterializationsByBody[candidate.BodyName ?? ""] = materialization;
                }
            }

            // The summary is written after every rebuild. The fixed flag text in it is printed the
            // same way each time and is not computed.
            UsuLog.Diagnostic(
                logger,
                "[GENERATED RUNTIME] G8 Phase 1 construido | " +
                $"Candidates: {(candidates != null ? candidates.Count : 0)} | " +
                $"Materialized: {MaterializationsByBody.Count} | " +
                $"Unsupported families: {unsupported} | " +
                $"Invalid materializations: {invalid} | " +
                "Snapshot overlay: yes | Authored authority recheck: yes | Target usage: no | Persistencia: Generated JSON");
            // The per-candidate lines are written only when verbose logging is on.
            // LogVerboseMaterializations checks that itself.
            LogVerboseMaterializations();
        }

        /// <summary>
        /// Repeats Initialize with the survivors, profiles and logger stored by the last call.
        /// Returns false, and leaves the cache unchanged, when no profile list has been stored.
        /// </summary>
        public static bool RebuildCurrent()
        {
            if (currentProfiles == null)
            {
                return false;
            }

            Initialize(survivors, currentProfiles, logger);
            return true;
        }


        /// <summary>
        /// Builds a fresh mission for a single body and writes it into that body's Survivors.json
        /// entry, then saves. The result is not added to MaterializationsByBody, so TryOverlay does
        /// not see it until the next Initialize. Each failure returns false with a Spanish message
        /// in error. Every check happens before the entry is changed, except the final save: if
        /// saving fails, the in-memory entry already holds the change.
        /// </summary>
        public static bool TryGenerateForBodyOnDemand(
            string bodyName,
            ManualLogSource activeLogger,
            out string error)
        {
            error = "";
            // A null body name becomes "" and is then rejected by the blank check. Otherwise the
            // trimmed name is used for both the preview and the entry lookup.
            string cleanBodyName = bodyName?.Trim() ?? "";
            if (string.IsNullOrWhiteSpace(cleanBodyName))
            {
                error = "BodyName vacío.";
                return false;
            }

            if (currentProfiles == null)
            {
                error = "El contexto de perfiles G8 todavía no está disponible.";
                return false;
            }

            // A new 32-hex-digit nonce is made for each call and passed to TryPreviewForBody
            // together with allowManualRegeneration.
            string nonce = Guid.NewGuid().ToString("N");

            if (!DeterministicMissionGeneratorService.TryPreviewForBody(
                    cleanBodyName,
                    nonce,
                    out GeneratedMissionCandidate candidate,
                    allowManualRegeneration: true) || candidate == null)
            {
                error = "G7 no encontró una misión compatible para este survivor.";
                return false;
            }

            // Uses the profiles stored by the last Initialize. If no non-target profile offers a
            // matching skill, a skill-driven family yields null here and the request fails.
            RuntimeMaterialization materialization = BuildMaterialization(candidate, currentProfiles);
            if (materialization == null || materialization.Mission == null)
            {
                error = "G8 no pudo materializar la misión generada.";
                return false;
            }

            SurvivorJsonEntry entry = SurvivorJsonManager.GetEntryAnywhere(cleanBodyName);
            if (entry == null)
            {
                error = "El survivor no existe en Survivors.json.";
                return false;
            }

            // The current entry.Challenge is passed in so that its custom mission, custom
            // snapshot, remembered preset id and, for a previous Generated source, selection mode
            // carry over into the new challenge.
            SurvivorChallengeJson generated = BuildPersistedChallenge(
                candidate,
                materialization.Mission,
                entry.Challenge);
            // The initializer in BuildPersistedChallenge does not assign GeneratedMission. If it
            // is still null after that method returns, the request fails and the entry is left as
            // it was.
            GeneratedMissionSnapshot snapshot = generated?.MissionConfig?.GeneratedMission;
            if (generated == null || snapshot == null)
            {
                error = "No se pudo crear el snapshot Generated.";
                return false;
            }

            GeneratedMissionAuthorityKind authority =
                GeneratedMissionAuthorityProbe.Detect(
                    survivors,
                    candidate.SurvivorId,
                    candidate.BodyName,
                    out string authorityDetail);

            // With no other authority, the whole challenge is replaced by the Generated one. With
            // any authority, the existing challenge is kept and only the snapshot is attached to
            // its MissionConfig.
            if (authority == GeneratedMissionAuthorityKind.None)
            {
                entry.Challenge = generated;
            }
            else
            {
                if (entry.Challenge == null)
                {
                    // With no existing challenge, a MissionV2 shell without a mission is created
                    // only to carry the snapshot. Provider is Original for OriginalUnlock and USU
                    // for every other authority kind.
                    entry.Challenge = new SurvivorChallengeJson
                    {
                        Enabled = true,
                        Name = "",
                        Description = "",
                        LocalizationKey = "",
                        LunarCoinReward = 0,
                        Type = "MissionV2",
                        Mission = null,
                        MissionConfig = new MissionConfiguration
                        {
                            Provider = authority == GeneratedMissionAuthorityKind.OriginalUnlock
                                ? UnlockProviderKind.Original
                                : UnlockProviderKind.USU,
                            SelectionMode = UnlockSelectionMode.AutomaticFallback,
                            Source = "Preset",
                            GeneratedMission = snapshot,
                            GeneratedSuppressed = false
                        }
                    };
                }
                else
                {
                    // A missing MissionConfig is created and attached first, so the slot capture
                    // below works on the same config that receives the snapshot.
                    MissionConfiguration config = entry.Challenge.MissionConfig ?? new MissionConfiguration();
                    entry.Challenge.MissionConfig = config;

                    // Guardar el owner real de Generated antes de exponer el slot Generated.
                    // Esto mantiene Mercy/Commando/etc. cuando convivan un desbloqueo original y Generated.
                    MissionProviderSlotStore.CaptureActiveSlots(entry.Challenge);

                    config.GeneratedMission = snapshot;
                    // An explicit on-demand request sets GeneratedSuppressed back to false, even
                    // if it was true before.
                    config.GeneratedSuppressed = false;
                }
            }

            // Prefers the caller's logger and falls back to the one stored by Initialize.
            if (!SurvivorJsonManager.TrySaveCurrentConfig(activeLogger ?? logger))
            {
                error = "No se pudo guardar Survivors.json.";
                return false;
            }

            return true;
        }

        /// <summary>
        /// Writes every cached materialization into its Survivors.json entry and returns how many
        /// entries changed. Change is detected by comparing compact Json.NET serializations with
        /// ordinal equality. If a rebuild serializes to the same text, the entry is not counted and
        /// not touched. The file is saved once at the end, and only when something changed. A
        /// failed save only logs a warning, and the count is still returned.
        /// </summary>
        public static int PersistGeneratedMissions()
        {
            int updated = 0;

            foreach (KeyValuePair<string, RuntimeMaterialization> pair in MaterializationsByBody)
            {
                RuntimeMaterialization materialization = pair.Value;
                GeneratedMissionCandidate candidate = materialization?.Candidate;
                // Materializations without a candidate or mission are skipped. Bodies with no
                // entry in the configuration are skipped as well.
                if (candidate == null || materialization.Mission == null)
                {
                    continue;
                }

                SurvivorJsonEntry entry = SurvivorJsonManager.GetEntryAnywhere(candidate.BodyName);
                if (entry == null)
                {
                    continue;
                }

                GeneratedMissionAuthorityKind authority =
                    GeneratedMissionAuthorityProbe.Detect(
                        survivors,
                        candidate.SurvivorId,
                        candidate.BodyName,
                        out string authorityDetail);

                // When another unlock owns the body, the generated mission is attached alongside
                // it, and only if TemporaryGeneratedTestOptions.CanGenerateAlongside allows that
                // authority kind. Otherwise the body is left alone.
                if (authority != GeneratedMissionAuthorityKind.None)
                {
                    if (!TemporaryGeneratedTestOptions.CanGenerateAlongside(authority))
                    {
                        continue;
                    }

                    SurvivorChallengeJson generatedChallenge =
                        BuildPersistedChallenge(candidate, materialization.Mission, entry.Challenge);
                    // As in the on-demand path, a challenge whose built config has no
                    // GeneratedMission is skipped and not counted.
                    GeneratedMissionSnapshot generatedSnapshot = generatedChallenge?.MissionConfig?.GeneratedMission;
                    if (generatedSnapshot == null)
                    {
                        continue;
                    }

                    // With no existing challenge, a MissionV2 shell is created to carry the
                    // snapshot. In this path Provider is always Original, whatever the authority
                    // kind, and the entry counts as updated.
                    if (entry.Challenge == null)
                    {
                        entry.Challenge = new SurvivorChallengeJson
                        {
                            Enabled = true,
                            Name = "",
                            Description = "",
                            LocalizationKey = "",
                            LunarCoinReward = 0,
                            Type = "MissionV2",
                            Mission = null,
                            MissionConfig = new MissionConfiguration
                            {
                                Provider = UnlockProviderKind.Original,
                                SelectionMode = UnlockSelectionMode.AutomaticFallback,
                                Source = "Preset",
                                GeneratedMission = generatedSnapshot
                            }
                        };
                        updated++;
                        continue;
                    }

                    // A missing MissionConfig is created. Provider Original and AutomaticFallback
                    // are set only for OriginalUnlock; other authority kinds keep whatever
                    // MissionConfiguration's constructor leaves.
                    MissionConfiguration config = entry.Challenge.MissionConfig;
                    if (config == null)
                    {
                        config = new MissionConfiguration();
                        if (authority == GeneratedMissionAuthorityKind.OriginalUnlock)
                        {
                            config.Provider = UnlockProviderKind.Original;
                            config.SelectionMode = UnlockSelectionMode.AutomaticFallback;
                        }

                        entry.Challenge.MissionConfig = config;
                    }

                    // Only the snapshot is compared here, not the rest of the challenge. A missing
                    // snapshot compares as "", so any replacement counts as a change.
                    string currentGenerated = config.GeneratedMission == null
                        ? ""
                        : JsonConvert.SerializeObject(config.GeneratedMission, Formatting.None);
                    string replacementGenerated = JsonConvert.SerializeObject(generatedSnapshot, Formatting.None);

                    if (!string.Equals(currentGenerated, replacementGenerated, StringComparison.Ordinal))
                    {
                        config.GeneratedMission = generatedSnapshot;
                        updated++;
                    }

                    continue;
                }

                // With no other authority, the whole challenge is rebuilt and compared. A null
                // challenge compares as "", so it is always replaced and counted.
                SurvivorChallengeJson replacement = BuildPersistedChallenge(candidate, materialization.Mission, entry.Challenge);
                string current = entry.Challenge == null
                    ? ""
                    : JsonConvert.SerializeObject(entry.Challenge, Formatting.None);
                string replacementJson = JsonConvert.SerializeObject(replacement, Formatting.None);

                if (string.Equals(current, replacementJson, StringComparison.Ordinal))
                {
                    continue;
                }

                entry.Challenge = replacement;
                updated++;
                UsuLog.Verbose(
                    logger,
                    "[GENERATED PERSISTED] " + candidate.DisplayName +
                    " | Id: " + candidate.CandidateId +
                    " | Family: " + candidate.Family +
                    " | Nonce: " + candidate.GenerationNonce);
            }

            // The && short-circuits, so no save is attempted when nothing changed.
            if (updated > 0 && !SurvivorJsonManager.TrySaveCurrentConfig(logger))
            {
                logger?.LogWarning("[GENERATED PERSISTENCE] No se pudo guardar Survivors.json. Las Generated seguirán activas sólo durante esta sesión.");
            }

            UsuLog.Diagnostic(
                logger,
                "[GENERATED PERSISTENCE] G8 Phase 1.5 | " +
                $"Materialized: {MaterializationsByBody.Count} | " +
                $"Updated JSON: {updated} | Source: Generated | " +
                "Legacy KillEnemies100: disabled");

            return updated;
        }

        /// <summary>
        /// Builds the Generated challenge that gets persisted, carrying user state over from the
        /// previous challenge. The previous custom mission and custom snapshot are deep-copied
        /// through a JSON round trip, so the new challenge shares no objects with the old one. The
        /// formatter may then replace the default name and description. Stamp and
        /// CaptureActiveGenerated run last, after the name and description are final.
        /// </summary>
        private static SurvivorChallengeJson BuildPersistedChallenge(
            GeneratedMissionCandidate candidate,
            MissionDefinition mission,
            SurvivorChallengeJson previousChallenge)
        {
            MissionConfiguration previousConfig = previousChallenge?.MissionConfig;
            MissionDefinition previousMission = previousConfig?.CustomMission == null
                ? null
                : CloneMission(previousConfig.CustomMission);
            // Round-trips through JToken to produce an independent copy. Only the data that
            // Json.NET serializes survives.
            CustomMissionSnapshot previousSnapshot = previousConfig?.CustomMissionSnapshot == null
                ? null
                : JToken.FromObject(previousConfig.CustomMissionSnapshot)
                    .ToObject<CustomMissionSnapshot>();

            // Una Generated recién creada conoce su preset de origen. Si ya existía un progreso
            // mecánico, preserva el vínculo recordado para no reiniciar la barra al regenerar.
            string usuPresetId = MissionProviderSlotStore.ResolveRememberedUsuPresetId(previousChallenge);
            // A Generated source, in any letter case, keeps its effective selection mode, so a
            // user's choice survives regeneration. For example, Source "generated" keeps its mode,
            // while Source "Preset" or no previous config gives AutomaticFallback.
            UnlockSelectionMode selectionMode = previousConfig != null &&
                                               string.Equals(previousConfig.Source, "Generated", StringComparison.OrdinalIgnoreCase)
                ? previousConfig.EffectiveSelectionMode
                : UnlockSelectionMode.AutomaticFallback;

            // Provider is always USU and Source is always Generated. BasePresetId is the candidate
            // id. The mission is a copy, so editing the challenge never changes the cached
            // materialization.
            SurvivorChallengeJson challenge = new SurvivorChallengeJson
            {
                Enabled = true,
                Name = BuildChallengeName(candidate),
                Description = BuildChallengeDescription(candidate),
                LocalizationKey = "",
                LunarCoinReward = 0,
                Type = "GeneratedMission",
                Parameters = BuildGeneratedMetadata(candidate),
                Mission = CloneMission(mission),
                MissionConfig = new MissionConfiguration
                {
                    Provider = UnlockProviderKind.USU,
                    SelectionMode = selectionMode,
                    Source = "Generated",
                    BasePresetId = candidate?.CandidateId ?? "",
                    UsuPresetId = usuPresetId,
                    CustomMissionSnapshot = previousSnapshot,
                    CustomMission = previousMission
                }
            };

            if (GeneratedMissionPresentationFormatter.TryResolve(challenge, out string displayName, out string description))
            {
                challenge.Name = displayName;
                challenge.Description = description;
            }

            GeneratedMissionPersistenceFingerprint.Stamp(challenge);
            MissionProviderSlotStore.CaptureActiveGenerated(challenge);
            return challenge;
        }

        /// <summary>
        /// Rewrites the "challenge" property of one survivor's entry JSON with the cached generated
        /// mission. It returns false and leaves entryJson untouched when the body has no valid
        /// materialization, when another authority owns the body, when the JSON cannot be read, or
        /// when the current provider is Original. The cache lookup uses bodyName as given,
        /// untrimmed but ignoring case.
        /// </summary>
        public static bool TryOverlay(string bodyName, JObject entryJson)
        {
            if (string.IsNullOrWhiteSpace(bodyName) ||
                entryJson == null ||
                !MaterializationsByBody.TryGetValue(bodyName, out RuntimeMaterialization materialization) ||
                materialization == null ||
                materialization.Candidate == null ||
                materialization.Mission == null)
            {
                return false;
            }

            GeneratedMissionCandidate candidate = materialization.Candidate;
            GeneratedMissionAuthorityKind authority =
                GeneratedMissionAuthorityProbe.Detect(survivors, candidate.SurvivorId, candidate.BodyName, out string authorityDetail);

            // Any detected authority blocks the overlay completely. The authority and its detail
            // are logged at verbose level.
            if (authority != GeneratedMissionAuthorityKind.None)
            {
                UsuLog.Verbose(
                    logger,
                    "[GENERATED RUNTIME SUPPRESSED] " + candidate.DisplayName +
                    " | Id: " + candidate.CandidateId +
                    $" | Authority: {authority} | " +
                    "Detail: " + authorityDetail);
                return false;
            }

            SurvivorJsonEntry current;
            // A failed conversion is logged as a short warning, with the full exception at verbose
            // level, and the entry stays unchanged.
            try
            {
                current = entryJson.ToObject<SurvivorJsonEntry>();
            }
            catch (Exception exception)
            {
                logger?.LogWarning(
                    "[GENERATED RUNTIME] No se pudo leer la entrada temporal de " + bodyName +
                    "; Generated no se aplicó.");
                UsuLog.Verbose(logger, exception.ToString());
                return false;
            }

            if (current == null)
            {
                return false;
            }

            MissionConfiguration config = current.Challenge?.MissionConfig;
            // An entry whose effective provider is Original keeps its own challenge. An entry
            // without a challenge or MissionConfig goes ahead.
            if (config != null && config.EffectiveProvider == UnlockProviderKind.Original)
            {
                return false;
            }

            // Cloning keeps MissionConfig and any other fields of the current challenge. Only the
            // presentation, type, parameters and mission are overwritten. Unlike
            // BuildPersistedChallenge, the presentation formatter is not applied here.
            SurvivorChallengeJson generated = CloneChallenge(current.Challenge) ?? new SurvivorChallengeJson();
            generated.Enabled = true;
            generated.Name = BuildChallengeName(candidate);
            generated.Description = BuildChallengeDescription(candidate);
            generated.LocalizationKey = "";
            generated.LunarCoinReward = 0;
            generated.Type = "GeneratedMission";
            generated.Parameters = BuildGeneratedMetadata(candidate);
            generated.Mission = CloneMission(materialization.Mission);

            // The whole property is replaced by a fresh JObject, so nothing from the old challenge
            // JSON remains apart from what the clone carried.
            entryJson["challenge"] = JObject.FromObject(generated);

            UsuLog.Verbose(
                logger,
                "[GENERATED RUNTIME ACTIVE] " + candidate.DisplayName +
                " | Id: " + candidate.CandidateId +
                $" | Family: {candidate.Family} | " +
                $"Amount: {candidate.Parameters?.Amount} | " +
                "Reset: " + candidate.Parameters?.ResetScope + " | " +
                $"Performers: {materialization.PerformerCount} | " +
                $"Performer skills: {materialization.PerformerSkillCount} | " +
                "TargetUsage: no | Shared: yes | Source: Generated | " +
                "Persistencia: JSON+snapshot");
            return true;
        }

        /// <summary>
        /// Case-insensitive and untrimmed. It covers only candidates accepted by the last
        /// Initialize, not missions made on demand.
        /// </summary>
        public static bool IsMaterializedForBody(string bodyName)
        {
            return !string.IsNullOrWhiteSpace(bodyName) &&
                   MaterializationsByBody.ContainsKey(bodyName);
        }

        /// <summary>
        /// Lists the same six families that BuildMaterialization handles. Initialize uses it to
        /// tell invalid failures apart from unsupported ones, so both switches must change
        /// together.
        /// </summary>
        private static bool IsSupportedFamily(MissionTemplateFamily family)
        {
            switch (family)
            {
                case MissionTemplateFamily.CombatKills:
                case MissionTemplateFamily.Execution:
                case MissionTemplateFamily.HealingSupport:
                case MissionTemplateFamily.ResourceMastery:
                case MissionTemplateFamily.MeleeCombat:
                case MissionTemplateFamily.ProjectileCombat:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Rejects null candidates, blank body names, candidates that require target usage and
        /// candidates without parameters, then dispatches on family. Each skill-driven family fixes
        /// three things: the objective type, the objective id suffix and the target category. For
        /// example, HealingSupport becomes a Heal objective on Ally with id suffix healing_total.
        /// </summary>
        private static RuntimeMaterialization BuildMaterialization(
            GeneratedMissionCandidate candidate,
            IReadOnlyList<MissionProfile> profiles)
        {
            if (candidate == null ||
                string.IsNullOrWhiteSpace(candidate.BodyName) ||
                candidate.RequiresTargetUsage ||
                candidate.Parameters == null)
            {
                return null;
            }

            switch (candidate.Family)
            {
                case MissionTemplateFamily.CombatKills:
                    return BuildCombatKillsMaterialization(candidate);

                case MissionTemplateFamily.Execution:
                    return BuildSkillDrivenMaterialization(
                        candidate,
                        profiles,
                        objectiveType: "Kill",
                        objectiveSuffix: "executions",
                        targetCategory: "AnyEnemy");

                case MissionTemplateFamily.MeleeCombat:
                    return BuildSkillDrivenMaterialization(
                        candidate,
                        profiles,
                        objectiveType: "Kill",
                        objectiveSuffix: "melee_kills",
                        targetCategory: "AnyEnemy");

                case MissionTemplateFamily.ProjectileCombat:
                    return BuildSkillDrivenMaterialization(
                        candidate,
                        profiles,
                        objectiveType: "Kill",
                        objectiveSuffix: "projectile_kills",
                        targetCategory: "AnyEnemy");

                case MissionTemplateFamily.ResourceMastery:
                    return BuildSkillDrivenMaterialization(
                        candidate,
                        profiles,
                        objectiveType: "UseSkill",
                        objectiveSuffix: "resource_actions",
                        targetCategory: "Player");

                case MissionTemplateFamily.HealingSupport:
                    return BuildSkillDrivenMaterialization(
                        candidate,
                        profiles,
                        objectiveType: "Heal",
                        objectiveSuffix: "healing_total",
                        targetCategory: "Ally");

                default:
                    return null;
            }
        }

        /// <summary>
        /// Builds the CombatKills mission, which has no performer restriction. Amount is clamped to
        /// at least 1, so 0 or -5 becomes 1 and 250 stays 250. The ExcludedSurvivor condition lists
        /// only the candidate's own body.
        /// </summary>
        private static RuntimeMaterialization BuildCombatKillsMaterialization(GeneratedMissionCandidate candidate)
        {
            int amount = Math.Max(1, candidate?.Parameters?.Amount ?? 1);
            string resetScope = NormalizeResetScope(candidate?.Parameters?.ResetScope);

            MissionObjective objective = new MissionObjective
            {
                Id = candidate.CandidateId + ".objective.combat_kills",
                Type = "Kill",
                Amount = amount,
                ResetScope = resetScope,
                Target = new MissionTarget
                {
                    Category = "AnyEnemy",
                    Id = ""
                },
                Conditions = new List<MissionCondition>
                {
                    new MissionCondition
                    {
                        Type = "ExcludedSurvivor",
                        Parameters = new JObject
                        {
                            ["bodies"] = new JArray(candidate?.BodyName ?? "")
                        }
                    }
                },
                Parameters = BuildGeneratedMetadata(candidate)
            };

            // The route id suffix is "combatkills", while the objective suffix is "combat_kills";
            // both start with the candidate id.
            MissionRoute route = new MissionRoute
            {
                Id = candidate.CandidateId + ".route.combatkills",
                Objectives = new List<MissionObjective> { objective },
                Conditions = new List<MissionCondition>(),
                Rules = new MissionRules
                {
                    SingleRun = true,
                    ResetOnDeath = false,
                    IsStreak = false
                }
            };

            // One Shared-progress mission with a Session reward, schema version 2, and one route
            // that is single-run, does not reset on death and is not a streak. The skill-driven
            // builder uses the same shape.
            MissionDefinition mission = new MissionDefinition
            {
                SchemaVersion = 2,
                ProgressScope = "Shared",
                RewardScope = "Session",
                Routes = new List<MissionRoute> { route }
            };

            return new RuntimeMaterialization
            {
                Candidate = candidate,
                Mission = mission,
                PerformerCount = 0,
                PerformerSkillCount = 0
            };
        }

        /// <summary>
        /// Builds a mission for a skill-driven family. It returns null, keeping whatever the entry
        /// already had, when no performer skill qualifies. The sorted options become the
        /// AllowedPerformerSkill list, and PerformerSkillCount is their count.
        /// </summary>
        private static RuntimeMaterialization BuildSkillDrivenMaterialization(
            GeneratedMissionCandidate candidate,
            IReadOnlyList<MissionProfile> profiles,
            string objectiveType,
            string objectiveSuffix,
            string targetCategory)
        {
            List<JObject> options = BuildPerformerOptions(candidate, profiles, out int performerCount);
            if (options.Count == 0)
            {
                logger?.LogWarning(
                    "[GENERATED RUNTIME] No existen performers/skills " +
                    $"{candidate.Family} utilizables para {candidate.DisplayName}. " +
                    "Se conserva el fallback anterior.");
                return null;
            }

            // Copies the options in their sorted order, so the persisted JSON does not depend on
            // profile order.
            JArray skillOptions = new JArray();
            for (int i = 0; i < options.Count; i++)
            {
                skillOptions.Add(options[i]);
            }

            MissionCondition skillCondition = new MissionCondition
            {
                Type = "AllowedPerformerSkill",
                Parameters = new JObject
                {
                    ["options"] = skillOptions
                }
            };

            // BuildMaterialization already rejected null Parameters, so no null checks are needed
            // here.
            int amount = Math.Max(1, candidate.Parameters.Amount);
            string resetScope = NormalizeResetScope(candidate.Parameters.ResetScope);

            MissionObjective objective = new MissionObjective
            {
                Id = candidate.CandidateId + ".objective." + objectiveSuffix,
                Type = objectiveType,
                Amount = amount,
                ResetScope = resetScope,
                Target = new MissionTarget
                {
                    Category = targetCategory,
                    Id = ""
                },
                Conditions = new List<MissionCondition> { skillCondition },
                Parameters = BuildGeneratedMetadata(candidate)
            };

            MissionRoute route = new MissionRoute
            {
                Id = candidate.CandidateId + ".route." + candidate.Family.ToString().ToLowerInvariant(),
                Objectives = new List<MissionObjective> { objective },
                Conditions = new List<MissionCondition>(),
                Rules = new MissionRules
                {
                    SingleRun = true,
                    ResetOnDeath = false,
                    IsStreak = false
                }
            };

            MissionDefinition mission = new MissionDefinition
            {
                SchemaVersion = 2,
                ProgressScope = "Shared",
                RewardScope = "Session",
                Routes = new List<MissionRoute> { route }
            };

            return new RuntimeMaterialization
            {
                Candidate = candidate,
                Mission = mission,
                PerformerCount = performerCount,
                PerformerSkillCount = options.Count
            };
        }

        /// <summary>
        /// Collects the skills of other survivors that may count toward the objective. A profile
        /// qualifies only if it is unlocked, has a body name, is not the target and has skills. A
        /// skill qualifies only if it is usable, matches the family and sits in one of the four
        /// slots. Each option is {body, slot} plus skillToken, or skillName only when the token is
        /// blank. For example, body A with Primary token TOK_A and a Special skill named only
        /// fireball gives two options and performerCount 1.
        /// </summary>
        private static List<JObject> BuildPerformerOptions(
            GeneratedMissionCandidate candidate,
            IReadOnlyList<MissionProfile> profiles,
            out int performerCount)
        {
            performerCount = 0;
            List<JObject> options = new List<JObject>();

            if (profiles == null)
            {
                return options;
            }

            // Both sets ignore case. performers counts a body once even when several profiles
            // share it, and seenSkills drops repeated body|slot|token|name keys.
            HashSet<string> performers = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            HashSet<string> seenSkills = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

            for (int profileIndex = 0; profileIndex < profiles.Count; profileIndex++)
            {
                MissionProfile profile = profiles[profileIndex];
                if (profile == null ||
                    !profile.IsUnlocked ||
                    string.IsNullOrWhiteSpace(profile.BodyName) ||
                    IsTarget(candidate, profile) ||
                    profile.Skills == null)
                {
                    continue;
                }

                bool performerUsed = false;

                for (int skillIndex = 0; skillIndex < profile.Skills.Count; skillIndex++)
                {
                    MissionSkillProfile skill = profile.Skills[skillIndex];
                    if (skill == null ||
                        !IsUsableSkill(skill) ||
                        !SkillMatchesFamily(skill, candidate.Family) ||
                        !TryGetRuntimeSlot(skill.Slot, out string runtimeSlot))
                    {
                        continue;
                    }

                    string token = skill.NameToken?.Trim() ?? "";
                    string name = skill.InternalName?.Trim() ?? "";
                    // A skill with neither a token nor an internal name cannot be identified at
                    // runtime, so it is skipped.
                    if (string.IsNullOrWhiteSpace(token) && string.IsNullOrWhiteSpace(name))
                    {
                        continue;
                    }

                    string key = profile.BodyName.Trim() + "|" + runtimeSlot + "|" + token + "|" + name;
                    if (!seenSkills.Add(key))
                    {
                        continue;
                    }

                    JObject option = new JObject
                    {
                        ["body"] = profile.BodyName.Trim(),
                        ["slot"] = runtimeSlot
                    };

                    if (!string.IsNullOrWhiteSpace(token))
                    {
                        option["skillToken"] = token;
                    }
                    else if (!string.IsNullOrWhiteSpace(name))
                    {
                        option["skillName"] = name;
                    }

                    options.Add(option);
                    performerUsed = true;
                }

                // A body is counted as a performer only if at least one of its skills produced an
                // option.
                if (performerUsed)
                {
                    performers.Add(profile.BodyName.Trim());
                }
            }

            // Sorting by body|slot|token|name ignoring case makes the output independent of
            // profile order. Slots compare as text, so Primary < Secondary < Special < Utility.
            options.Sort(delegate(JObject left, JObject right)
            {
                string leftKey = BuildOptionSortKey(left);
                string rightKey = BuildOptionSortKey(right);
                return string.Compare(leftKey, rightKey, StringComparison.OrdinalIgnoreCase);
            });

            performerCount = performers.Count;
            return options;
        }

        /// <summary>
        /// Execution, HealingSupport and ResourceMastery accept a skill through either a declared
        /// capability or an effect. MeleeCombat and ProjectileCombat accept only an effect.
        /// CombatKills falls to false, but it never reaches this method because it uses no
        /// performer options.
        /// </summary>
        private static bool SkillMatchesFamily(MissionSkillProfile skill, MissionTemplateFamily family)
        {
            if (skill == null)
            {
                return false;
            }

            switch (family)
            {
                case MissionTemplateFamily.Execution:
                    return HasSkillCapability(skill, MissionProfileCapability.Execution) ||
                           HasSkillEffect(skill, MissionSkillEffectKind.Execution);

                case MissionTemplateFamily.HealingSupport:
                    return HasSkillCapability(skill, MissionProfileCapability.Healing) ||
                           HasSkillEffect(skill, MissionSkillEffectKind.Healing);

                case MissionTemplateFamily.ResourceMastery:
                    return HasSkillCapability(skill, MissionProfileCapability.ResourceMechanic) ||
                           HasSkillEffect(skill, MissionSkillEffectKind.Resource);

                case MissionTemplateFamily.MeleeCombat:
                    return HasSkillEffect(skill, MissionSkillEffectKind.Melee);

                case MissionTemplateFamily.ProjectileCombat:
                    return HasSkillEffect(skill, MissionSkillEffectKind.Projectile);

                default:
                    return false;
            }
        }

        /// <summary>
        /// Linear scan. A null skill or null capability list gives false.
        /// </summary>
        private static bool HasSkillCapability(MissionSkillProfile skill, MissionProfileCapability capability)
        {
            if (skill?.Capabilities == null)
            {
                return false;
            }

            for (int i = 0; i < skill.Capabilities.Count; i++)
            {
                if (skill.Capabilities[i] == capability)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Linear scan that skips null effect entries. A null skill or null effect list gives
        /// false.
        /// </summary>
        private static bool HasSkillEffect(MissionSkillProfile skill, MissionSkillEffectKind effectKind)
        {
            if (skill?.Effects == null)
            {
                return false;
            }

            for (int i = 0; i < skill.Effects.Count; i++)
            {
                MissionSkillEffectProfile effect = skill.Effects[i];
                if (effect != null && effect.Kind == effectKind)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Treats a profile as the target when the survivor ids match, both non-blank and ignoring
        /// case. Otherwise it falls back to the body names. Different non-blank ids still match
        /// when the body names are equal, so either match keeps the target from being its own
        /// performer.
        /// </summary>
        private static bool IsTarget(GeneratedMissionCandidate candidate, MissionProfile profile)
        {
            if (candidate == null || profile == null)
            {
                return false;
            }

            if (!string.IsNullOrWhiteSpace(candidate.SurvivorId) &&
                !string.IsNullOrWhiteSpace(profile.SurvivorId) &&
                string.Equals(candidate.SurvivorId, profile.SurvivorId, StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }

            return !string.IsNullOrWhiteSpace(candidate.BodyName) &&
                   !string.IsNullOrWhiteSpace(profile.BodyName) &&
                   string.Equals(candidate.BodyName, profile.BodyName, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// A skill without an unlock requirement is always usable; one with a requirement must be
        /// unlocked.
        /// </summary>
        private static bool IsUsableSkill(MissionSkillProfile skill)
        {
            if (skill == null)
            {
                return false;
            }

            return !skill.HasUnlockRequirement || skill.IsUnlocked;
        }

        /// <summary>
        /// Only the four standard slots map to runtime names. Any other slot value removes the
        /// skill from the options.
        /// </summary>
        private static bool TryGetRuntimeSlot(SurvivorContentSkillSlot slot, out string value)
        {
            value = "";
            switch (slot)
            {
                case SurvivorContentSkillSlot.Primary:
                    value = "Primary";
                    return true;
                case SurvivorContentSkillSlot.Secondary:
                    value = "Secondary";
                    return true;
                case SurvivorContentSkillSlot.Utility:
                    value = "Utility";
                    return true;
                case SurvivorContentSkillSlot.Special:
                    value = "Special";
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// A missing property reads as null and joins as empty text, so options with only
        /// skillToken or only skillName still get comparable keys.
        /// </summary>
        private static string BuildOptionSortKey(JObject option)
        {
            if (option == null)
            {
                return "";
            }

            return option.Value<string>("body") + "|" +
                   option.Value<string>("slot") + "|" +
                   option.Value<string>("skillToken") + "|" +
                   option.Value<string>("skillName");
        }

        /// <summary>
        /// Only "Stage", in any case, is kept. Everything else, including null, empty and unknown
        /// values such as "Sector", becomes "Run".
        /// </summary>
        private static string NormalizeResetScope(string value)
        {
            return string.Equals(value, "Stage", StringComparison.OrdinalIgnoreCase)
                ? "Stage"
                : "Run";
        }

        /// <summary>
        /// Builds a new JObject on each call, so the objective and the challenge never share one
        /// instance. Missing candidate data falls back to "", 0 or "Unknown". Unlike the objective,
        /// amount here is not clamped, so a candidate with Amount 0 records 0.
        /// </summary>
        private static JObject BuildGeneratedMetadata(GeneratedMissionCandidate candidate)
        {
            return new JObject
            {
                ["generatedMissionId"] = candidate?.CandidateId ?? "",
                ["generatorVersion"] = candidate?.GeneratorVersion ?? 0,
                ["generationNonce"] = candidate?.GenerationNonce ?? "",
                ["generatedTemplateId"] = candidate?.TemplateId ?? "",
                ["generatedFingerprint"] = candidate?.ProfileFingerprint ?? "",
                ["generatedFamily"] = candidate?.Family.ToString() ?? "Unknown",
                ["amount"] = candidate?.Parameters?.Amount ?? 0,
                ["resetScope"] = NormalizeResetScope(candidate?.Parameters?.ResetScope),
                ["temporary"] = false,
                ["managed"] = true,
                ["fallbackOnly"] = true,
                ["targetUsage"] = false
            };
        }

                /// <summary>
                /// Fixed Spanish titles for each family, and a generic one for a null candidate or
                /// another family. BuildPersistedChallenge may replace the title when the
                /// presentation formatter resolves one; TryOverlay keeps it.
                /// </summary>
                private static string BuildChallengeName(GeneratedMissionCandidate candidate)
        {
            switch (candidate?.Family)
            {
                case MissionTemplateFamily.CombatKills:
                    return "Cacería calculada";
                case MissionTemplateFamily.Execution:
                    return "Ejecución calculada";
                case MissionTemplateFamily.HealingSupport:
                    return "Apoyo calculado";
                case MissionTemplateFamily.ResourceMastery:
                    return "Dominio calculado";
                case MissionTemplateFamily.MeleeCombat:
                    return "Combate cercano calculado";
                case MissionTemplateFamily.ProjectileCombat:
                    return "Tiro calculado";
                default:
                    return "Misión generada";
            }
        }

        /// <summary>
        /// Uses the same clamping as the objective, so Amount 0 is shown as 1. Any reset scope
        /// other than "Stage" is described as a whole run, which matches NormalizeResetScope. For
        /// example, CombatKills with Amount 30 and Stage shows 30 enemies within a sector.
        /// </summary>
        private static string BuildChallengeDescription(GeneratedMissionCandidate candidate)
        {
            int amount = Math.Max(1, candidate?.Parameters?.Amount ?? 1);
            bool stageReset = string.Equals(
                candidate?.Parameters?.ResetScope,
                "Stage",
                StringComparison.OrdinalIgnoreCase);

            switch (candidate?.Family)
            {
                case MissionTemplateFamily.CombatKills:
                    return $"Derrota {amount} enemigos;\n" + (stageReset ? "hazlo en un sector." : "hazlo en una partida.");
                case MissionTemplateFamily.Execution:
                    return $"Consigue {amount} bajas con habilidades de ejecución;\n" + (stageReset ? "hazlas en un sector." : "hazlas en una partida.");
                case MissionTemplateFamily.HealingSupport:
                    return $"Restaura {amount} de salud con habilidades de apoyo;\n" + (stageReset ? "hazlo en un sector." : "hazlo en una partida.");
                case MissionTemplateFamily.ResourceMastery:
                    return $"Activa {amount} veces habilidades de recurso;\n" + (stageReset ? "hazlo en un sector." : "hazlo en una partida.");
                case MissionTemplateFamily.MeleeCombat:
                    return $"Consigue {amount} bajas con ataques cuerpo a cuerpo;\n" + (stageReset ? "hazlas en un sector." : "hazlas en una partida.");
                case MissionTemplateFamily.ProjectileCombat:
                    return $"Consigue {amount} bajas con habilidades de proyectil;\n" + (stageReset ? "hazlas en un sector." : "hazlas en una partida.");
                default:
                    return "Completa la misión temporal generada por USU.";
            }
        }

        /// <summary>
        /// Deep copy through a Json.NET round trip. A null challenge gives null, which TryOverlay
        /// replaces with a new challenge.
        /// </summary>
        private static SurvivorChallengeJson CloneChallenge(SurvivorChallengeJson challenge)
        {
            if (challenge == null)
            {
                return null;
            }

            return JObject.FromObject(challenge).ToObject<SurvivorChallengeJson>();
        }

        /// <summary>
        /// Deep copy through a Json.NET round trip, so each caller gets a mission it can change
        /// without touching the cached one.
        /// </summary>
        private static MissionDefinition CloneMission(MissionDefinition mission)
        {
            if (mission == null)
            {
                return null;
            }

            return JObject.FromObject(mission).ToObject<MissionDefinition>();
        }

        /// <summary>
        /// Writes one line per cached materialization, ordered by display name ignoring case in the
        /// current culture, and skips entries without a candidate. It copies the values first
        /// because a Dictionary cannot be sorted in place.
        /// </summary>
        private static void LogVerboseMaterializations()
        {
            if (!UsuLog.VerboseEnabled)
            {
                return;
            }

            List<RuntimeMaterialization> values = new List<RuntimeMaterialization>(MaterializationsByBody.Values);
            values.Sort(delegate(RuntimeMaterialization left, RuntimeMaterialization right)
            {
                return string.Compare(
                    left != null ? left.Candidate?.DisplayName : null,
                    right != null ? right.Candidate?.DisplayName : null,
                    StringComparison.CurrentCultureIgnoreCase);
            });

            for (int i = 0; i < values.Count; i++)
            {
                RuntimeMaterialization materialization = values[i];
                GeneratedMissionCandidate candidate = materialization != null ? materialization.Candidate : null;
                if (candidate == null)
                {
                    continue;
                }

                UsuLog.Diagnostic(
                    logger,
                    "[GENERATED RUNTIME MATERIALIZED] " + candidate.DisplayName +
                    " | Id: " + candidate.CandidateId +
                    $" | Family: {candidate.Family} | " +
                    "Objective: " + candidate.Parameters?.ObjectiveKind + " | " +
                    $"Amount: {candidate.Parameters?.Amount} | " +
                    "Reset: " + candidate.Parameters?.ResetScope + " | " +
                    $"Performers: {materialization.PerformerCount} | " +
                    $"Performer skills: {materialization.PerformerSkillCount} | " +
                    "Progress: Shared | TargetUsage: no | Managed Generated: yes | " +
                    "Persistencia: JSON");
            }
        }
    }
}
