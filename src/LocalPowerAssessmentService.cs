/*
 * Turns each mission profile into a power assessment. Per-skill magnitudes become a quantitative
 * index, their signals become indirect signals, body stats become a body index, and capability
 * strength plus magnitudes become six dimension indices. These blend into a local score clamped to
 * 50-150. Confidence mixes quantitative reliability, evidence counts and semantic coverage. A
 * known community rating then pulls the resolved score toward its tier. Initialize rebuilds the
 * shared Assessments list from scratch, and GetAll returns that same list.
 */
using System;
using System.Collections.Generic;
using BepInEx.Logging;

namespace UniversalSurvivorUnlocks
{
    /// <summary>
    /// Builds each survivor's LocalPowerAssessment from its mission profile. Body stats,
    /// the skills' quantified magnitudes (SkillMagnitudeAnalyzer), the indirect power signals
    /// they imply and the profile's capabilities give a local power score anchored at 100 (the
    /// reference survivor); community evidence (CommunityPowerCatalog) only resolves a delta
    /// around it. Scores, confidence and coverage are on a 0-100 scale.
    /// </summary>
    public static class LocalPowerAssessmentService
    {
        /// <summary>
        /// Reference body: a plain ranged survivor (110 health, 1 regen, 12 damage, 7 speed).
        /// </summary>
        private const float ReferenceHealth = 110f;
        private const float ReferenceRegen = 1f;
        private const float ReferenceDamage = 12f;
        private const float ReferenceMoveSpeed = 7f;

        /// <summary>
        /// Sum of raw skill contributions that reads as the reference kit (four skills near 1.25).
        /// </summary>
        private const float ReferenceRawContribution = 5f;

        /// <summary>
        /// Filled only by Initialize; GetAll hands out this same list, so callers see its contents
        /// change if Initialize runs again.
        /// </summary>
        private static readonly List<LocalPowerAssessment> Assessments = new List<LocalPowerAssessment>();
        private static ManualLogSource logger;

        public static void Initialize(IReadOnlyList<MissionProfile> profiles, ManualLogSource activeLogger)
        {
            logger = activeLogger;
            // Cleared first so a second call replaces rather than appends; a null profiles list
            // leaves it empty.
            Assessments.Clear();
            if (profiles != null)
            {
                for (int i = 0; i < profiles.Count; i++)
                {
                    // Every profile is scored against the shared CommunityPowerCatalog instance;
                    // null profiles make Assess return null and are skipped.
                    LocalPowerAssessment assessment = Assess(profiles[i], CommunityPowerCatalog.Instance);
                    if (assessment != null)
                        Assessments.Add(assessment);
                }
            }

            // Summary only: the mean prints 0 for an empty list, and a profile counts as
            // community-backed whenever its tier is not Unknown, even if the rating was not
            // applied.
            int community = 0;
            float sum = 0f;
            for (int i = 0; i < Assessments.Count; i++)
            {
                sum += Assessments[i].LocalPowerScore;
                if (Assessments[i].CommunityPowerTier != CommunityPowerTier.Unknown)
                    community++;
            }

            logger?.LogInfo(
                "[LOCAL POWER] G4 construido | " +
                $"Survivors: {Assessments.Count} | " +
                $"Media LocalPower: {(Assessments.Count > 0 ? sum / Assessments.Count : 0f):0.0} | " +
                $"Con evidencia comunitaria: {community}");
            if (UsuLog.ExtendedAuditEnabled)
            {
                for (int i = 0; i < Assessments.Count; i++)
                {
                    LocalPowerAssessment a = Assessments[i];
                    UsuLog.ExtendedAudit(logger,
                        "[LOCAL POWER] " + a.DisplayName +
                        $" | Local: {a.LocalPowerScore:0.0} | Resuelto: {a.ResolvedPowerScore:0.0} | " +
                        $"Cuerpo: {a.BodyIndex:0.0} | Cuantitativo: {a.QuantitativePowerIndex:0.0} | " +
                        $"Indirecto: {a.IndirectPowerIndex:0.0} | Confianza: {a.Confidence:0.0}");
                }
            }
        }

        public static IReadOnlyList<LocalPowerAssessment> GetAll()
        {
            return Assessments;
        }

        /// <summary>
        /// Public so one profile can be scored with any provider; a null provider leaves the
        /// resolved score equal to the local one.
        /// </summary>
        public static LocalPowerAssessment Assess(MissionProfile profile, ICommunityPowerProvider community)
        {
            if (profile == null)
                return null;

            LocalPowerAssessment power = new LocalPowerAssessment
            {
                SurvivorId = profile.SurvivorId ?? "",
                BodyName = profile.BodyName ?? "",
                DisplayName = profile.DisplayName ?? "",
                IsModded = profile.IsModded
            };

            float rawSum = 0f;
            float reliabilitySum = 0f;
            int skillsWithSemantics = 0;
            // Skills, Evidence and Capabilities are iterated without null checks, so the profile
            // must supply all three lists; null skill entries are skipped.
            for (int i = 0; i < profile.Skills.Count; i++)
            {
                MissionSkillProfile skill = profile.Skills[i];
                if (skill == null)
                    continue;
                // Default variants are counted before the aggregate filter, so they count even
                // when they do not contribute to the score.
                if (skill.IsDefaultVariant)
                    power.DefaultLoadoutOptionCount++;
                if (!skill.ContributesToAggregate)
                    continue;

                power.AggregateSkillCount++;
                // A skill has semantics when it lists any effect or capability; this feeds
                // SemanticCoverage.
                if (skill.Effects.Count > 0 || skill.Capabilities.Count > 0)
                    skillsWithSemantics++;

                SkillMagnitudeProfile magnitude = SkillMagnitudeAnalyzer.Analyze(skill);
                power.SkillMagnitudes.Add(magnitude);
                // QuantitativeSkillCount counts every analyzed skill, ScoredSkillCount those with
                // any quantitative signal, and QuantitativeScoredSkillCount only those with a
                // positive raw contribution, which alone feed the sum and the reliability.
                power.QuantitativeSkillCount++;
                if (magnitude.HasQuantitativeSignal)
                    power.ScoredSkillCount++;
                if (magnitude.RawPowerContribution > 0f)
                {
                    power.QuantitativeScoredSkillCount++;
                    rawSum += magnitude.RawPowerContribution;
                    reliabilitySum += magnitude.Confidence;
                }

                // Indirect signals are collected for every aggregate skill, even one with no
                // positive contribution.
                AddIndirectSignals(skill, magnitude, power);
            }

            power.BodyIndex = CalculateBodyIndex(profile.Body);
            power.QuantitativeRawIndex = rawSum;
            // A raw sum of 5 maps to 100; for example, 6.25 gives 125, and any sum of 10 or more
            // caps at 200.
            power.QuantitativePowerIndex = Clamp(100f * rawSum / ReferenceRawContribution, 0f, 200f);
            power.QuantitativeReliability = power.QuantitativeScoredSkillCount > 0
                ? reliabilitySum / power.QuantitativeScoredSkillCount
                : 0f;
            // Share of aggregate skills with a positive contribution; for example, 3 of 4 gives
            // 75.
            power.QuantitativeCoverage = power.AggregateSkillCount > 0
                ? 100f * power.QuantitativeScoredSkillCount / power.AggregateSkillCount
                : 0f;
            power.SemanticCoverage = power.AggregateSkillCount > 0
                ? 100f * skillsWithSemantics / power.AggregateSkillCount
                : 0f;

            // Dimensions must come after the skill loop because they read power.SkillMagnitudes.
            CountEvidence(profile, power);
            CalculateDimensions(profile, power);

            float indirectRaw = 0f;
            for (int i = 0; i < power.IndirectSignals.Count; i++)
                indirectRaw += power.IndirectSignals[i].RawContribution;
            // Each unit of raw contribution adds 12.5, so eight signals contributing 1 each reach
            // the 100 cap.
            power.IndirectPowerIndex = Clamp(indirectRaw * 12.5f, 0f, 100f);

            // The quantitative reading moves the score away from 100 only as far as it is reliable
            // and covers the kit; an unread kit stays at the reference.
            float quantitativeWeight = (power.QuantitativeReliability / 100f) * (power.QuantitativeCoverage / 100f);
            // For example, index 150 with reliability 80 and coverage 50 gives weight 0.4 and a
            // quantitative term of 120.
            float quantitative = 100f + (power.QuantitativePowerIndex - 100f) * quantitativeWeight;
            // The composite index of 0-100 maps to 70-130 and the indirect index to 90-120,
            // narrowing their pull around the 100 anchor.
            float composite = 70f + 0.6f * power.CompositeIndex;
            float indirect = 90f + 0.3f * power.IndirectPowerIndex;
            // The weights sum to 1, so a reference body, an unread kit, composite 50 and indirect
            // 33.3 give exactly 100.
            power.LocalPowerScore = Clamp(
                0.25f * power.BodyIndex + 0.40f * quantitative + 0.25f * composite + 0.10f * indirect,
                50f, 150f);

            // High, medium and low evidence score 3, 2 and 1 points, times 6; for example, 2 high
            // plus 3 medium make 12 points and 72, and 17 points or more cap at 100.
            float evidenceScore = Clamp(
                (power.HighConfidenceEvidence * 3f + power.MediumConfidenceEvidence * 2f + power.LowConfidenceEvidence) * 6f,
                0f, 100f);
            // Reliability enters scaled by coverage, so a fully reliable reading that covers half
            // the kit adds 0.45 times 50.
            power.Confidence = Clamp(
                0.45f * power.QuantitativeReliability * (power.QuantitativeCoverage / 100f) +
                0.35f * evidenceScore + 0.20f * power.SemanticCoverage,
                0f, 100f);

            // The community step runs last, so its adjustment is measured from the final local
            // score.
            ApplyCommunity(community, power);
            return power;
        }

        private static float CalculateBodyIndex(MissionBodyProfile body)
        {
            // A missing body or non-positive health returns the neutral 100; other non-positive
            // stats fall back to a ratio of 1.
            if (body == null || body.BaseMaxHealth <= 0f)
                return 100f;

            float health = body.BaseMaxHealth / ReferenceHealth;
            float regen = body.BaseRegen > 0f ? body.BaseRegen / ReferenceRegen : 1f;
            float damage = body.BaseDamage > 0f ? body.BaseDamage / ReferenceDamage : 1f;
            float speed = body.BaseMoveSpeed > 0f ? body.BaseMoveSpeed / ReferenceMoveSpeed : 1f;
            // Armor is clamped to -50..100 and mapped to a factor of 0.5..2, with 0 armor giving
            // 1.
            float armor = 1f + Clamp(body.BaseArmor, -50f, 100f) / 100f;
            // The weights sum to 1, so reference stats give 100; doubling health alone gives a
            // ratio of 1.3 and 130, and the result is clamped to 60-140.
            float ratio = 0.30f * health + 0.30f * damage + 0.15f * speed + 0.10f * regen + 0.15f * armor;
            return Clamp(100f * ratio, 60f, 140f);
        }

        private static void CountEvidence(MissionProfile profile, LocalPowerAssessment power)
        {
            // Versatility counts distinct capabilities other than Unknown; duplicates in the list
            // count once.
            var capabilities = new HashSet<MissionProfileCapability>();
            for (int i = 0; i < profile.Evidence.Count; i++)
            {
                MissionCapabilityEvidence evidence = profile.Evidence[i];
                if (evidence == null)
                    continue;
                // Any confidence other than High or Medium counts as low evidence.
                if (evidence.Confidence == MissionEvidenceConfidence.High) power.HighConfidenceEvidence++;
                else if (evidence.Confidence == MissionEvidenceConfidence.Medium) power.MediumConfidenceEvidence++;
                else power.LowConfidenceEvidence++;
            }

            for (int i = 0; i < profile.Capabilities.Count; i++)
            {
                if (profile.Capabilities[i] != MissionProfileCapability.Unknown)
                    capabilities.Add(profile.Capabilities[i]);
            }

            power.VersatilityCount = capabilities.Count;
        }

        /// <summary>
        /// Each dimension is 0-100: its capabilities weighted by their strongest evidence, plus the
        /// magnitudes that quantify it.
        /// </summary>
        private static void CalculateDimensions(MissionProfile profile, LocalPowerAssessment power)
        {
            float damagePeak = 0f;
            float healing = 0f;
            float mitigation = 0f;
            float speed = 0f;
            float control = 0f;
            float utility = 0f;
            for (int i = 0; i < power.SkillMagnitudes.Count; i++)
            {
                SkillMagnitudeProfile m = power.SkillMagnitudes[i];
                // Each per-skill term is capped (peak damage at 1.5, the rest at 1) before
                // summing, though the critical and execution leverage terms sit outside that cap;
                // 300% peak at multiplier 2 gives 1.0.
                damagePeak += Math.Min(1.5f, m.PeakDamagePercent * Math.Max(1f, m.DamageMultiplier) / 600f) +
                              m.CriticalLeverage * 0.3f + m.ExecutionLeverage * 0.3f;
                healing += Math.Min(1f, (m.HealingPercent + m.BarrierPercent * 0.6f) / 40f);
                mitigation += Math.Min(1f, m.InvulnerabilitySeconds * 0.5f + m.DamageReductionPercent / 70f + m.ArmorBonusFlat / 100f);
                speed += Math.Min(1f, m.MoveSpeedBonusPercent / 100f);
                control += Math.Min(1f, m.CrowdControlSeconds / 4f + m.AreaLeverage);
                utility += Math.Min(1f, m.CooldownLeverage + m.ResourceGain / 50f + m.AttackSpeedBonusPercent / 100f);
            }

            // Each sum is capped at 2 and scaled by 20, so magnitudes add at most 40 points to a
            // dimension.
            power.OffenseIndex = Dimension(profile, 20f * Math.Min(2f, damagePeak),
                MissionProfileCapability.Damage, MissionProfileCapability.CriticalHit,
                MissionProfileCapability.Backstab, MissionProfileCapability.Execution);
            power.SustainIndex = Dimension(profile, 20f * Math.Min(2f, healing), MissionProfileCapability.Healing);
            power.DefenseIndex = Dimension(profile, 20f * Math.Min(2f, mitigation), MissionProfileCapability.Defense);
            power.MobilityIndex = Dimension(profile, 20f * Math.Min(2f, speed),
                MissionProfileCapability.Mobility, MissionProfileCapability.Airborne);
            power.ControlIndex = Dimension(profile, 20f * Math.Min(2f, control), MissionProfileCapability.StatusEffect);
            power.UtilityIndex = Dimension(profile, 20f * Math.Min(2f, utility),
                MissionProfileCapability.SummonMinion, MissionProfileCapability.ResourceMechanic,
                MissionProfileCapability.SelfBuff);
            // The weights sum to 1, keeping CompositeIndex on 0-100 with offense weighted most.
            power.CompositeIndex =
                0.35f * power.OffenseIndex + 0.15f * power.SustainIndex + 0.15f * power.DefenseIndex +
                0.15f * power.MobilityIndex + 0.10f * power.ControlIndex + 0.10f * power.UtilityIndex;
        }

        private static float Dimension(MissionProfile profile, float magnitude, params MissionProfileCapability[] capabilities)
        {
            float best = 0f;
            float extra = 0f;
            for (int i = 0; i < capabilities.Length; i++)
            {
                float strength = MissionTemplateCompatibilityResolver.CapabilityStrength(profile, capabilities[i]);
                if (strength <= 0f)
                    continue;
                // The strongest capability counts 50 per unit and every other one 10; a new best
                // pushes the old best into extra, so strengths 0.5 then 1 give 50 + 5 + magnitude.
                if (strength > best)
                {
                    extra += best;
                    best = strength;
                }
                else
                {
                    extra += strength;
                }
            }

            return Clamp(50f * best + 10f * extra + magnitude, 0f, 100f);
        }

        /// <summary>
        /// One signal per kind and skill, read off the skill's quantified magnitudes.
        /// </summary>
        private static void AddIndirectSignals(MissionSkillProfile skill, SkillMagnitudeProfile magnitude, LocalPowerAssessment power)
        {
            // seen is local to one skill, so a kind can still appear once for each skill across
            // the kit.
            var seen = new HashSet<IndirectPowerSignalKind>();
            for (int i = 0; i < magnitude.Signals.Count; i++)
            {
                SkillMagnitudeSignal signal = magnitude.Signals[i];
                IndirectPowerSignalKind kind = MapSignal(signal.Kind, out float weight);
                // Unmapped kinds and repeats of a kind already seen for this skill add nothing;
                // the first occurrence wins.
                if (kind == IndirectPowerSignalKind.Unknown || !seen.Add(kind))
                    continue;

                power.IndirectSignals.Add(new IndirectPowerSignal
                {
                    Kind = kind,
                    SkillStableId = skill.StableId ?? "",
                    Detail = signal.Detail ?? "",
                    RawContribution = weight * MissionTemplateCompatibilityResolver.ConfidenceStrength(signal.Confidence),
                    Confidence = signal.Confidence
                });
                power.IndirectSignalCount++;
                if (signal.Confidence == MissionEvidenceConfidence.High) power.HighConfidenceIndirectSignals++;
                else if (signal.Confidence == MissionEvidenceConfidence.Medium) power.MediumConfidenceIndirectSignals++;
                else power.LowConfidenceIndirectSignals++;
            }
        }

        private static IndirectPowerSignalKind MapSignal(SkillMagnitudeSignalKind kind, out float weight)
        {
            // Max-health, execute, invulnerability and invisibility signals keep weight 1;
            // unmapped kinds return Unknown, which the caller discards.
            weight = 1f;
            switch (kind)
            {
                case SkillMagnitudeSignalKind.MaxHealthDamagePercent:
                    return IndirectPowerSignalKind.MaxHealthDamage;
                case SkillMagnitudeSignalKind.ExecutionLeverage:
                    return IndirectPowerSignalKind.ExecuteThreshold;
                case SkillMagnitudeSignalKind.DamageMultiplier:
                    weight = 0.8f;
                    return IndirectPowerSignalKind.DamageAmplification;
                case SkillMagnitudeSignalKind.AttackSpeedBonusPercent:
                    weight = 0.7f;
                    return IndirectPowerSignalKind.AttackSpeedBoost;
                case SkillMagnitudeSignalKind.CooldownReset:
                case SkillMagnitudeSignalKind.CooldownEfficiency:
                    weight = 0.8f;
                    return IndirectPowerSignalKind.CooldownAcceleration;
                case SkillMagnitudeSignalKind.DamageReductionPercent:
                case SkillMagnitudeSignalKind.ArmorBonusFlat:
                    weight = 0.8f;
                    return IndirectPowerSignalKind.StrongMitigation;
                case SkillMagnitudeSignalKind.InvulnerabilityWindow:
                case SkillMagnitudeSignalKind.InvisibilityWindow:
                    return IndirectPowerSignalKind.InvulnerabilityOrNegation;
                case SkillMagnitudeSignalKind.ResourceGain:
                    weight = 0.6f;
                    return IndirectPowerSignalKind.ArsenalOrResourceAccess;
                case SkillMagnitudeSignalKind.CriticalLeverage:
                    weight = 0.7f;
                    return IndirectPowerSignalKind.WeakPointExposure;
                case SkillMagnitudeSignalKind.ScalingPerStack:
                case SkillMagnitudeSignalKind.ScalingPerTarget:
                    weight = 0.7f;
                    return IndirectPowerSignalKind.StackingOrScaling;
                case SkillMagnitudeSignalKind.ArmorReductionFlat:
                    weight = 0.7f;
                    return IndirectPowerSignalKind.ArmorShredOrBypass;
                case SkillMagnitudeSignalKind.MultiHit:
                    weight = 0.5f;
                    return IndirectPowerSignalKind.MultiHitOrChannelScaling;
                default:
                    return IndirectPowerSignalKind.Unknown;
            }
        }

        /// <summary>
        /// A community rating needs MinimumIndependentSources groups; its tier is read on the local
        /// scale (C 80 ... S+ 120) and moves the score by the rating's confidence (0-1).
        /// </summary>
        private static void ApplyCommunity(ICommunityPowerProvider community, LocalPowerAssessment power)
        {
            // The resolved score starts equal to the local one, so every early return leaves the
            // two matching.
            power.ResolvedPowerScore = power.LocalPowerScore;
            if (community == null || !community.TryGet(power.SurvivorId, out CommunityPowerAssessment rating) || rating == null)
            {
                return;
            }

            // Rating fields are copied even when the rating is unknown, so an unapplied rating
            // still shows its tier and counts.
            power.CommunityPowerTier = rating.Tier;
            power.CommunitySourceCount = rating.SourceCount;
            power.CommunityIndependentSourceCount = rating.IndependentSourceCount;
            power.CommunityConfidence = rating.Confidence;
            power.CommunityConsensus = rating.Consensus;
            if (!rating.IsKnown || rating.Tier == CommunityPowerTier.Unknown)
                return;

            // A tier whose underlying number is 3 reads as 100; with local 90, a community score
            // of 110 and confidence 0.5 give an adjustment of +10 and a resolved score of 100.
            float communityScore = 70f + 10f * (int)rating.Tier;
            power.CommunityAdjustment = (communityScore - power.LocalPowerScore) * Clamp(rating.Confidence, 0f, 1f);
            power.ResolvedPowerScore = power.LocalPowerScore + power.CommunityAdjustment;
        }

        /// <summary>
        /// The minimum is checked first, so an inverted range returns the minimum.
        /// </summary>
        private static float Clamp(float value, float minimum, float maximum)
        {
            if (value < minimum) return minimum;
            if (value > maximum) return maximum;
            return value;
        }
    }
}
