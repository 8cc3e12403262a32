/*
 * Scores each survivor profile against sixteen mission template families and returns one
 * assessment for each profile and family. For each non-null profile, Resolve looks up one
 * challenge assessment by id or body name. It then blends three parts per family: a theme score
 * from the profile's capability and skill-effect strengths, a feasibility score from how many
 * other profiles could also perform the family, and a tier-fit score from the challenge tier.
 * Supporting signals and skill ids are appended to each assessment after it is built. All members
 * are static, and the only shared state is the read-only Families array.
 */
using System;
using System.Collections.Generic;

namespace UniversalSurvivorUnlocks
{
    public static class MissionTemplateCompatibilityResolver
    {
        /// <summary>
        /// Copied into the ResolverVersion field of every assessment that Resolve builds.
        /// </summary>
        public const int ResolverVersion = 1;

        /// <summary>
        /// The order of this array sets the order of each profile's assessments in Resolve's
        /// output. The output therefore holds sixteen entries per non-null profile, in this order.
        /// </summary>
        private static readonly MissionTemplateFamily[] Families =
        {
            MissionTemplateFamily.CombatKills,
            MissionTemplateFamily.BossFinisher,
            MissionTemplateFamily.Execution,
            MissionTemplateFamily.CriticalHit,
            MissionTemplateFamily.Backstab,
            MissionTemplateFamily.StatusEffect,
            MissionTemplateFamily.HealingSupport,
            MissionTemplateFamily.DefenseSurvival,
            MissionTemplateFamily.MobilityTraversal,
            MissionTemplateFamily.AirborneCombat,
            MissionTemplateFamily.SummonMinion,
            MissionTemplateFamily.ResourceMastery,
            MissionTemplateFamily.MeleeCombat,
            MissionTemplateFamily.ProjectileCombat,
            MissionTemplateFamily.AreaControl,
            MissionTemplateFamily.SelfBuffMastery
        };

        /// <summary>
        /// Returns an empty list when profiles is null and skips null entries. challengeAssessments
        /// may be null, in which case each profile falls back to the tier and complexity defaults.
        /// Work grows with the square of the profile count, because each profile and family pair
        /// rescans every profile to count alternatives.
        /// </summary>
        public static List<MissionTemplateCompatibilityAssessment> Resolve(
            IReadOnlyList<MissionProfile> profiles,
            IReadOnlyList<ChallengeTierAssessment> challengeAssessments)
        {
            var results = new List<MissionTemplateCompatibilityAssessment>();
            if (profiles == null)
                return results;

            for (int i = 0; i < profiles.Count; i++)
            {
                var profile = profiles[i];
                if (profile == null)
                    continue;

                // Looked up once per profile, not per family, so all sixteen assessments of a
                // profile share the same tier and complexity.
                var challenge = FindChallengeAssessment(profile, challengeAssessments);
                for (int f = 0; f < Families.Length; f++)
                {
                    var family = Families[f];
                    float theme = ResolveThemeScore(profile, family);
                    // Both counts leave out the profile itself and any other entry that
                    // SameSurvivor treats as the same survivor.
                    ResolveAlternativePerformers(profile, family, profiles, out var alternativePerformers, out var unlockedAlternativePerformers);
                    float feasibility = ResolvePerformerFeasibilityScore(family, alternativePerformers, unlockedAlternativePerformers);
                    // Without a matching challenge assessment, tier defaults to Tier3 and
                    // complexity to Level3.
                    var tier = challenge != null ? challenge.ResolvedTier : ChallengeTier.Tier3;
                    var complexity = challenge != null ? challenge.GameplayComplexity : GameplayComplexityLevel.Level3;
                    float tierFit = ResolveTierFitScore(family, tier);
                    // Worked example: theme 80, feasibility 95 and tierFit 85 give 56 + 19 + 8.5 =
                    // 83.5, which is Strong. Because CombatKills theme tops out at 70, that family
                    // scores at most 49 + 20 + 10 = 79 and can never reach Preferred.
                    float score = Clamp(theme * 0.70f + feasibility * 0.20f + tierFit * 0.10f, 0f, 100f);
                    // Theme 34 with full feasibility and tier fit gives 23.8 + 20 + 10 = 53.8,
                    // which is lowered to 49. The uncapped maximum below theme 35 is about 54.5,
                    // so the level stays Weak either way and only the number drops.
                    if (theme < 35f)
                        score = Math.Min(score, 49f);

                    // Null names become empty strings. LacksOriginalUnlock is true only for a
                    // modded profile without an original unlock, and RequiresTargetUsage is always
                    // false from this resolver.
                    var assessment = new MissionTemplateCompatibilityAssessment
                    {
                        ResolverVersion = ResolverVersion,
                        SurvivorId = profile.SurvivorId ?? "",
                        BodyName = profile.BodyName ?? "",
                        DisplayName = profile.DisplayName ?? "",
                        IsModded = profile.IsModded,
                        HasOriginalUnlock = profile.HasOriginalUnlock,
                        LacksOriginalUnlock = profile.IsModded && !profile.HasOriginalUnlock,
                        Family = family,
                        ThemeScore = theme,
                        PerformerFeasibilityScore = feasibility,
                        TierFitScore = tierFit,
                        CompatibilityScore = score,
                        CompatibilityLevel = ResolveCompatibilityLevel(score),
                        ChallengeTier = tier,
                        GameplayComplexity = complexity,
                        RequiresTargetUsage = false,
                        AlternativePerformerCount = alternativePerformers,
                        UnlockedAlternativePerformerCount = unlockedAlternativePerformers
                    };
                    // Runs after construction because it appends into the assessment's own lists.
                    // If those lists are null, AddUnique silently records nothing.
                    AddSupportingSignals(profile, family, assessment);
                    results.Add(assessment);
                }
            }

            return results;
        }

        /// <summary>
        /// Scans in list order and, for each entry, tests SurvivorId before BodyName. The first
        /// entry matching either one wins, so an earlier body-name match beats a later id match. A
        /// blank id or body name on the profile never matches.
        /// </summary>
        private static ChallengeTierAssessment FindChallengeAssessment(
            MissionProfile profile,
            IReadOnlyList<ChallengeTierAssessment> assessments)
        {
            if (profile == null || assessments == null)
                return null;

            for (int i = 0; i < assessments.Count; i++)
            {
                var assessment = assessments[i];
                if (assessment == null)
                    continue;

                if (!string.IsNullOrWhiteSpace(profile.SurvivorId) &&
                    string.Equals(profile.SurvivorId, assessment.TargetId, StringComparison.OrdinalIgnoreCase))
                {
                    return assessment;
                }

                if (!string.IsNullOrWhiteSpace(profile.BodyName) &&
                    string.Equals(profile.BodyName, assessment.BodyName, StringComparison.OrdinalIgnoreCase))
                {
                    return assessment;
                }
            }

            return null;
        }

        /// <summary>
        /// Each family is a base constant plus weights times strengths in 0 to 1, then clamped to 0
        /// to 100. A profile with no relevant signal still gets the base, for example 15 for
        /// CombatKills, which is under 35 and so triggers the cap in Resolve.
        /// </summary>
        private static float ResolveThemeScore(MissionProfile profile, MissionTemplateFamily family)
        {
            if (profile == null)
                return 0f;

            // Every strength is computed up front, even those the chosen family ignores, so each
            // call pays the full evidence and skill scan cost.
            float damage = CapabilityStrength(profile, MissionProfileCapability.Damage);
            float mobility = CapabilityStrength(profile, MissionProfileCapability.Mobility);
            float airborne = CapabilityStrength(profile, MissionProfileCapability.Airborne);
            float status = CapabilityStrength(profile, MissionProfileCapability.StatusEffect);
            float summon = CapabilityStrength(profile, MissionProfileCapability.SummonMinion);
            float healing = CapabilityStrength(profile, MissionProfileCapability.Healing);
            float defense = CapabilityStrength(profile, MissionProfileCapability.Defense);
            float selfBuff = CapabilityStrength(profile, MissionProfileCapability.SelfBuff);
            float resource = CapabilityStrength(profile, MissionProfileCapability.ResourceMechanic);
            float critical = CapabilityStrength(profile, MissionProfileCapability.CriticalHit);
            float backstab = CapabilityStrength(profile, MissionProfileCapability.Backstab);
            float execution = CapabilityStrength(profile, MissionProfileCapability.Execution);

            float melee = EffectStrength(profile, MissionSkillEffectKind.Melee);
            float projectile = EffectStrength(profile, MissionSkillEffectKind.Projectile);
            float area = EffectStrength(profile, MissionSkillEffectKind.AreaEffect);
            float crowdControl = EffectStrength(profile, MissionSkillEffectKind.CrowdControl);

            switch (family)
            {
                case MissionTemplateFamily.CombatKills:
                    // Weights sum to 70, so this family's theme never exceeds 70. Example: Damage
                    // at High (1.0) and a Medium melee effect (0.9) give 15 + 50 + 4.5 = 69.5.
                    return Clamp(15f + 50f * damage + 5f * Max(melee, projectile, area), 0f, 100f);
                case MissionTemplateFamily.BossFinisher:
                    // Weights sum to 95, so BossFinisher theme peaks at 95, not 100.
                    return Clamp(10f + 45f * damage + 20f * execution + 10f * critical + 10f * backstab, 0f, 100f);
                case MissionTemplateFamily.Execution:
                    return Clamp(5f + 85f * execution + 10f * damage, 0f, 100f);
                case MissionTemplateFamily.CriticalHit:
                    return Clamp(5f + 90f * critical + 5f * damage, 0f, 100f);
                case MissionTemplateFamily.Backstab:
                    return Clamp(5f + 90f * backstab + 5f * damage, 0f, 100f);
                case MissionTemplateFamily.StatusEffect:
                    return Clamp(10f + 80f * status + 10f * crowdControl, 0f, 100f);
                case MissionTemplateFamily.HealingSupport:
                    return Clamp(5f + 90f * healing + 5f * summon, 0f, 100f);
                case MissionTemplateFamily.DefenseSurvival:
                    return Clamp(10f + 80f * defense + 10f * selfBuff, 0f, 100f);
                case MissionTemplateFamily.MobilityTraversal:
                    return Clamp(10f + 80f * mobility + 10f * airborne, 0f, 100f);
                case MissionTemplateFamily.AirborneCombat:
                    return Clamp(5f + 65f * airborne + 20f * damage + 10f * mobility, 0f, 100f);
                case MissionTemplateFamily.SummonMinion:
                    return Clamp(5f + 90f * summon + 5f * healing, 0f, 100f);
                case MissionTemplateFamily.ResourceMastery:
                    return Clamp(5f + 90f * resource + 5f * selfBuff, 0f, 100f);
                case MissionTemplateFamily.MeleeCombat:
                    return Clamp(10f + 80f * melee + 10f * damage, 0f, 100f);
                case MissionTemplateFamily.ProjectileCombat:
                    return Clamp(10f + 80f * projectile + 10f * damage, 0f, 100f);
                case MissionTemplateFamily.AreaControl:
                    // Status is the StatusEffect capability strength, while area and crowdControl
                    // come from skill effects, so this family mixes both sources.
                    return Clamp(5f + 40f * area + 30f * crowdControl + 25f * status, 0f, 100f);
                case MissionTemplateFamily.SelfBuffMastery:
                    return Clamp(5f + 85f * selfBuff + 10f * resource, 0f, 100f);
                default:
                    return 0f;
            }
        }

        /// <summary>
        /// Unlocked alternatives take precedence over the total count. CombatKills and BossFinisher
        /// have a floor of 75 even with no alternatives, while every other family drops to 45.
        /// Example: two alternatives, none unlocked, on StatusEffect gives 75.
        /// </summary>
        private static float ResolvePerformerFeasibilityScore(
            MissionTemplateFamily family,
            int alternativePerformers,
            int unlockedAlternativePerformers)
        {
            bool generic = family == MissionTemplateFamily.CombatKills || family == MissionTemplateFamily.BossFinisher;
            if (generic)
            {
                if (unlockedAlternativePerformers >= 1)
                    return 100f;
                if (alternativePerformers >= 1)
                    return 90f;
                return 75f;
            }

            if (unlockedAlternativePerformers >= 3)
                return 100f;
            if (unlockedAlternativePerformers >= 1)
                return 95f;
            if (alternativePerformers >= 3)
                return 85f;
            if (alternativePerformers >= 1)
                return 75f;
            return 45f;
        }

        private static float ResolveTierFitScore(MissionTemplateFamily family, ChallengeTier challengeTier)
        {
            // The difference is measured in ChallengeTier's underlying integer values. A
            // difference of 2 gives 70, and a difference of 3 or more hits the 55 floor.
            int difference = Math.Abs((int)challengeTier - PreferredTier(family));
            return Clamp(100f - 15f * difference, 55f, 100f);
        }

        /// <summary>
        /// Returns an int so the result can be subtracted from the challenge tier's integer value
        /// without further casts. Families without a case fall back to Tier3.
        /// </summary>
        private static int PreferredTier(MissionTemplateFamily family)
        {
            switch (family)
            {
                // CombatKills prefers Tier2, the same tier as HealingSupport and
                // ProjectileCombat.
                case MissionTemplateFamily.CombatKills:
                    return (int)ChallengeTier.Tier2;
                case MissionTemplateFamily.HealingSupport:
                case MissionTemplateFamily.ProjectileCombat:
                    return (int)ChallengeTier.Tier2;
                case MissionTemplateFamily.BossFinisher:
                case MissionTemplateFamily.StatusEffect:
                case MissionTemplateFamily.DefenseSurvival:
                case MissionTemplateFamily.MobilityTraversal:
                case MissionTemplateFamily.MeleeCombat:
                case MissionTemplateFamily.AreaControl:
                case MissionTemplateFamily.SelfBuffMastery:
                    return (int)ChallengeTier.Tier3;
                case MissionTemplateFamily.Execution:
                case MissionTemplateFamily.CriticalHit:
                case MissionTemplateFamily.Backstab:
                case MissionTemplateFamily.AirborneCombat:
                case MissionTemplateFamily.SummonMinion:
                case MissionTemplateFamily.ResourceMastery:
                    return (int)ChallengeTier.Tier4;
                default:
                    return (int)ChallengeTier.Tier3;
            }
        }

        /// <summary>
        /// Lower bounds are inclusive: a score of exactly 88 is Preferred and 87.9 is Strong. A
        /// score of exactly 45 is Weak.
        /// </summary>
        private static MissionTemplateCompatibilityLevel ResolveCompatibilityLevel(float score)
        {
            if (score < 45f)
                return MissionTemplateCompatibilityLevel.Incompatible;
            if (score < 60f)
                return MissionTemplateCompatibilityLevel.Weak;
            if (score < 75f)
                return MissionTemplateCompatibilityLevel.Compatible;
            if (score < 88f)
                return MissionTemplateCompatibilityLevel.Strong;
            return MissionTemplateCompatibilityLevel.Preferred;
        }

        /// <summary>
        /// Both out values are zeroed first, so a null target or list yields zero alternatives. The
        /// caller then receives the lowest feasibility for the family.
        /// </summary>
        private static void ResolveAlternativePerformers(
            MissionProfile target,
            MissionTemplateFamily family,
            IReadOnlyList<MissionProfile> profiles,
            out int alternativePerformers,
            out int unlockedAlternativePerformers)
        {
            alternativePerformers = 0;
            unlockedAlternativePerformers = 0;
            if (target == null || profiles == null)
                return;

            for (int i = 0; i < profiles.Count; i++)
            {
                var candidate = profiles[i];
                // Excludes the target itself and any duplicate sharing its id or body name, so a
                // duplicate entry never counts as an alternative.
                if (candidate == null || SameSurvivor(target, candidate))
                    continue;
                if (!CanPerformFamily(candidate, family))
                    continue;

                alternativePerformers++;
                if (candidate.IsUnlocked)
                    unlockedAlternativePerformers++;
            }
        }

        /// <summary>
        /// A pure presence test, independent of how strong the capability or effect is.
        /// AirborneCombat also accepts Mobility alone, and AreaControl accepts the StatusEffect
        /// capability. MeleeCombat and ProjectileCombat depend only on qualifying skill effects,
        /// never on capabilities.
        /// </summary>
        private static bool CanPerformFamily(MissionProfile profile, MissionTemplateFamily family)
        {
            if (profile == null)
                return false;

            switch (family)
            {
                case MissionTemplateFamily.CombatKills:
                case MissionTemplateFamily.BossFinisher:
                    return HasCapability(profile, MissionProfileCapability.Damage);
                case MissionTemplateFamily.Execution:
                    return HasCapability(profile, MissionProfileCapability.Execution);
                case MissionTemplateFamily.CriticalHit:
                    return HasCapability(profile, MissionProfileCapability.CriticalHit);
                case MissionTemplateFamily.Backstab:
                    return HasCapability(profile, MissionProfileCapability.Backstab);
                case MissionTemplateFamily.StatusEffect:
                    return HasCapability(profile, MissionProfileCapability.StatusEffect);
                case MissionTemplateFamily.HealingSupport:
                    return HasCapability(profile, MissionProfileCapability.Healing);
                case MissionTemplateFamily.DefenseSurvival:
                    return HasCapability(profile, MissionProfileCapability.Defense);
                case MissionTemplateFamily.MobilityTraversal:
                    return HasCapability(profile, MissionProfileCapability.Mobility);
                case MissionTemplateFamily.AirborneCombat:
                    return HasCapability(profile, MissionProfileCapability.Airborne) ||
                           HasCapability(profile, MissionProfileCapability.Mobility);
                case MissionTemplateFamily.SummonMinion:
                    return HasCapability(profile, MissionProfileCapability.SummonMinion);
                case MissionTemplateFamily.ResourceMastery:
                    return HasCapability(profile, MissionProfileCapability.ResourceMechanic);
                case MissionTemplateFamily.MeleeCombat:
                    return HasEffect(profile, MissionSkillEffectKind.Melee);
                case MissionTemplateFamily.ProjectileCombat:
                    return HasEffect(profile, MissionSkillEffectKind.Projectile);
                case MissionTemplateFamily.AreaControl:
                    return HasEffect(profile, MissionSkillEffectKind.AreaEffect) ||
                           HasEffect(profile, MissionSkillEffectKind.CrowdControl) ||
                           HasCapability(profile, MissionProfileCapability.StatusEffect);
                case MissionTemplateFamily.SelfBuffMastery:
                    return HasCapability(profile, MissionProfileCapability.SelfBuff);
                default:
                    return false;
            }
        }

        /// <summary>
        /// Returns 0 when the capability is not listed. Otherwise it returns the strongest
        /// confidence among the matching evidence items, or 0.80 when there is none. The result is
        /// therefore 0 or between 0.80 and 1. When the capability is listed, Evidence must be
        /// non-null.
        /// </summary>
        internal static float CapabilityStrength(MissionProfile profile, MissionProfileCapability capability)
        {
            if (!HasCapability(profile, capability))
                return 0f;

            // Starts at Low and keeps the largest confidence by the enum's underlying order.
            // Evidence that is all Low maps to the same 0.80 as having no evidence.
            var strongest = MissionEvidenceConfidence.Low;
            bool hasEvidence = false;
            for (int i = 0; i < profile.Evidence.Count; i++)
            {
                var item = profile.Evidence[i];
                if (item == null || item.Capability != capability)
                    continue;
                hasEvidence = true;
                if (item.Confidence > strongest)
                    strongest = item.Confidence;
            }

            return hasEvidence ? ConfidenceStrength(strongest) : 0.80f;
        }

        /// <summary>
        /// Takes the highest confidence strength over matching effects in qualifying skills. The
        /// result is 0 when nothing matches, otherwise between 0.80 and 1.
        /// </summary>
        private static float EffectStrength(MissionProfile profile, MissionSkillEffectKind effectKind)
        {
            if (profile == null)
                return 0f;

            float strongest = 0f;
            for (int s = 0; s < profile.Skills.Count; s++)
            {
                var skill = profile.Skills[s];
                // A skill counts only if it contributes to the aggregate or is the default
                // variant. AddSupportingSignals applies the same filter, so signals line up with
                // what scoring saw.
                if (skill == null || (!skill.ContributesToAggregate && !skill.IsDefaultVariant))
                    continue;
                for (int e = 0; e < skill.Effects.Count; e++)
                {
                    var effect = skill.Effects[e];
                    if (effect != null && effect.Kind == effectKind)
                        strongest = Math.Max(strongest, ConfidenceStrength(effect.Confidence));
                }
            }

            return strongest;
        }

        /// <summary>
        /// Linear scan of the capability list. A null profile returns false, which also makes
        /// CapabilityStrength return 0 before it touches Evidence.
        /// </summary>
        private static bool HasCapability(MissionProfile profile, MissionProfileCapability capability)
        {
            if (profile == null)
                return false;
            for (int i = 0; i < profile.Capabilities.Count; i++)
            {
                if (profile.Capabilities[i] == capability)
                    return true;
            }
            return false;
        }

        private static bool HasEffect(MissionProfile profile, MissionSkillEffectKind effectKind)
        {
            // Because ConfidenceStrength never returns 0, this is true exactly when a qualifying
            // skill has a non-null effect of this kind.
            return EffectStrength(profile, effectKind) > 0f;
        }
        /// <summary>
        /// Any value other than High or Medium, including Low, maps to 0.80. Any listed signal
        /// therefore counts for at least 0.80.
        /// </summary>
        internal static float ConfidenceStrength(MissionEvidenceConfidence confidence)
        {
            switch (confidence)
            {
                case MissionEvidenceConfidence.High:
                    return 1f;
                case MissionEvidenceConfidence.Medium:
                    return 0.90f;
                default:
                    return 0.80f;
            }
        }

        /// <summary>
        /// Two profiles are the same when either their ids or their body names match,
        /// case-insensitively and both non-blank. Different ids with an equal body name still count
        /// as the same survivor.
        /// </summary>
        private static bool SameSurvivor(MissionProfile a, MissionProfile b)
        {
            if (a == null || b == null)
                return false;
            if (!string.IsNullOrWhiteSpace(a.SurvivorId) &&
                !string.IsNullOrWhiteSpace(b.SurvivorId) &&
                string.Equals(a.SurvivorId, b.SurvivorId, StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }
            return !string.IsNullOrWhiteSpace(a.BodyName) &&
                   !string.IsNullOrWhiteSpace(b.BodyName) &&
                   string.Equals(a.BodyName, b.BodyName, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// First records the names of the family's relevant capabilities that the profile lists.
        /// Then it records the relevant effect kinds found on qualifying skills, plus the id of
        /// each skill that had one. Signal strings are enum member names from ToString. A
        /// capability and an effect kind sharing a name, such as Damage, collapse into one entry.
        /// </summary>
        private static void AddSupportingSignals(
            MissionProfile profile,
            MissionTemplateFamily family,
            MissionTemplateCompatibilityAssessment assessment)
        {
            if (profile == null || assessment == null)
                return;

            var relevantCapabilities = RelevantCapabilities(family);
            for (int i = 0; i < relevantCapabilities.Length; i++)
            {
                if (HasCapability(profile, relevantCapabilities[i]))
                    AddUnique(assessment.SupportingSignals, relevantCapabilities[i].ToString());
            }

            var relevantEffects = RelevantEffects(family);
            for (int s = 0; s < profile.Skills.Count; s++)
            {
                var skill = profile.Skills[s];
                if (skill == null || (!skill.ContributesToAggregate && !skill.IsDefaultVariant))
                    continue;
                // Gates the skill id: a skill is recorded only when at least one of its effects is
                // relevant. Skills with only unrelated effects are left out.
                bool contributed = false;
                for (int e = 0; e < skill.Effects.Count; e++)
                {
                    var effect = skill.Effects[e];
                    if (effect == null)
                        continue;
                    for (int r = 0; r < relevantEffects.Length; r++)
                    {
                        if (effect.Kind != relevantEffects[r])
                            continue;
                        AddUnique(assessment.SupportingSignals, effect.Kind.ToString());
                        contributed = true;
                    }
                }
                if (contributed)
                    AddUnique(assessment.SupportingSkillIds, string.IsNullOrWhiteSpace(skill.StableId) ? skill.DisplayName : skill.StableId);
            }
        }

        /// <summary>
        /// MeleeCombat, ProjectileCombat and AreaControl have no case and get an empty array, so
        /// their signals come only from skill effects. A new array is allocated on each call.
        /// </summary>
        private static MissionProfileCapability[] RelevantCapabilities(MissionTemplateFamily family)
        {
            switch (family)
            {
                case MissionTemplateFamily.CombatKills:
                case MissionTemplateFamily.BossFinisher:
                    return new[] { MissionProfileCapability.Damage };
                case MissionTemplateFamily.Execution:
                    return new[] { MissionProfileCapability.Execution, MissionProfileCapability.Damage };
                case MissionTemplateFamily.CriticalHit:
                    return new[] { MissionProfileCapability.CriticalHit, MissionProfileCapability.Damage };
                case MissionTemplateFamily.Backstab:
                    return new[] { MissionProfileCapability.Backstab, MissionProfileCapability.Damage };
                case MissionTemplateFamily.StatusEffect:
                    return new[] { MissionProfileCapability.StatusEffect };
                case MissionTemplateFamily.HealingSupport:
                    return new[] { MissionProfileCapability.Healing };
                case MissionTemplateFamily.DefenseSurvival:
                    return new[] { MissionProfileCapability.Defense, MissionProfileCapability.SelfBuff };
                case MissionTemplateFamily.MobilityTraversal:
                    return new[] { MissionProfileCapability.Mobility, MissionProfileCapability.Airborne };
                case MissionTemplateFamily.AirborneCombat:
                    return new[] { MissionProfileCapability.Airborne, MissionProfileCapability.Mobility, MissionProfileCapability.Damage };
                case MissionTemplateFamily.SummonMinion:
                    return new[] { MissionProfileCapability.SummonMinion };
                case MissionTemplateFamily.ResourceMastery:
                    return new[] { MissionProfileCapability.ResourceMechanic, MissionProfileCapability.SelfBuff };
                case MissionTemplateFamily.SelfBuffMastery:
                    return new[] { MissionProfileCapability.SelfBuff, MissionProfileCapability.ResourceMechanic };
                default:
                    return new MissionProfileCapability[0];
            }
        }

        /// <summary>
        /// Several families also list the Damage effect kind, so any damaging skill shows up as
        /// supporting them. Families without a case get an empty array.
        /// </summary>
        private static MissionSkillEffectKind[] RelevantEffects(MissionTemplateFamily family)
        {
            switch (family)
            {
                case MissionTemplateFamily.MeleeCombat:
                    return new[] { MissionSkillEffectKind.Melee, MissionSkillEffectKind.Damage };
                case MissionTemplateFamily.ProjectileCombat:
                    return new[] { MissionSkillEffectKind.Projectile, MissionSkillEffectKind.Damage };
                case MissionTemplateFamily.AreaControl:
                    return new[] { MissionSkillEffectKind.AreaEffect, MissionSkillEffectKind.CrowdControl, MissionSkillEffectKind.StatusEffect };
                case MissionTemplateFamily.Execution:
                    return new[] { MissionSkillEffectKind.Execution, MissionSkillEffectKind.Damage };
                case MissionTemplateFamily.CriticalHit:
                    return new[] { MissionSkillEffectKind.CriticalHit, MissionSkillEffectKind.Damage };
                case MissionTemplateFamily.Backstab:
                    return new[] { MissionSkillEffectKind.Backstab, MissionSkillEffectKind.Damage };
                case MissionTemplateFamily.StatusEffect:
                    return new[] { MissionSkillEffectKind.StatusEffect, MissionSkillEffectKind.CrowdControl };
                case MissionTemplateFamily.HealingSupport:
                    return new[] { MissionSkillEffectKind.Healing };
                case MissionTemplateFamily.DefenseSurvival:
                    return new[] { MissionSkillEffectKind.Defense, MissionSkillEffectKind.SelfBuff };
                case MissionTemplateFamily.MobilityTraversal:
                    return new[] { MissionSkillEffectKind.Mobility, MissionSkillEffectKind.Airborne };
                case MissionTemplateFamily.AirborneCombat:
                    return new[] { MissionSkillEffectKind.Airborne, MissionSkillEffectKind.Mobility, MissionSkillEffectKind.Damage };
                case MissionTemplateFamily.SummonMinion:
                    return new[] { MissionSkillEffectKind.SummonMinion };
                case MissionTemplateFamily.ResourceMastery:
                    return new[] { MissionSkillEffectKind.Resource, MissionSkillEffectKind.SelfBuff };
                case MissionTemplateFamily.SelfBuffMastery:
                    return new[] { MissionSkillEffectKind.SelfBuff, MissionSkillEffectKind.Resource };
                case MissionTemplateFamily.CombatKills:
                case MissionTemplateFamily.BossFinisher:
                    return new[] { MissionSkillEffectKind.Damage };
                default:
                    return new MissionSkillEffectKind[0];
            }
        }

        /// <summary>
        /// Ignores a null list and blank values. Duplicates are found by a case-insensitive linear
        /// scan, so the first spelling added is the one kept.
        /// </summary>
        private static void AddUnique(List<string> values, string value)
        {
            if (values == null || string.IsNullOrWhiteSpace(value))
                return;
            for (int i = 0; i < values.Count; i++)
            {
                if (string.Equals(values[i], value, StringComparison.OrdinalIgnoreCase))
                    return;
            }
            values.Add(value);
        }

        /// <summary>
        /// Used only by the CombatKills theme, which counts the strongest of the melee, projectile
        /// and area effects.
        /// </summary>
        private static float Max(float a, float b, float c) { return Math.Max(a, Math.Max(b, c)); }
        /// <summary>
        /// A NaN value fails both comparisons and is returned unchanged rather than clamped.
        /// </summary>
        private static float Clamp(float value, float minimum, float maximum)
        {
            if (value < minimum) return minimum;
            if (value > maximum) return maximum;
            return value;
        }
    }
}
