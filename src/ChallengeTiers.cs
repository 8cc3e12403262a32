/*
 * Turns each local power assessment into a survivor challenge assessment and keeps the results in
 * a static, searchable index. ChallengeTierResolver builds a complexity index from skill,
 * versatility, indirect-signal and coverage figures, a power band from LocalPowerScore, and a
 * bounded delta from the gap between resolved and local power. It blends these into a challenge
 * score and a tier that stays within one of the local band. ChallengeTierService runs the resolver
 * on Initialize or Rebuild, replaces its list and two case-insensitive lookup tables, sorts the
 * list by display name and writes a summary plus optional per-survivor audit lines. Initialize is
 * what sets the logger that Rebuild's logging uses.
 */
using System;
using System.Collections.Generic;
using BepInEx.Logging;

namespace UniversalSurvivorUnlocks
{
    /// <summary>
    /// Resolves a survivor challenge only from already-calculated local power.
    ///
    /// The challenge tier uses the powerAssessments (LocalPowerTier -> LocalPowerScore)
    /// and semantic profile as its input. Community evidence may shift the
    /// effective power by at most one band, and only counts as integrated when
    /// it comes from at least two independent sources.
    /// </summary>
    public static class ChallengeTierResolver
    {
        /// <summary>
        /// Copied into every assessment the resolver produces.
        /// </summary>
        public const int ResolverVersion = 2;

        /// <summary>
        /// Local power points per band, matching the 10-point spacing of the band thresholds (85,
        /// 95, 105, 115), so dividing a delta by this expresses it in bands.
        /// </summary>
        private const float PowerPointsPerBand = 10f;
        /// <summary>
        /// Caps the community delta at plus or minus 10 points, which, with 10 points per band,
        /// limits any shift to one band either way.
        /// </summary>
        private const float MaximumResolvedDelta = 10f;

        /// <summary>
        /// Produces one assessment per non-null input, in input order; a null list yields an empty
        /// list rather than an exception.
        /// </summary>
        public static List<ChallengeTierAssessment> ResolveSurvivors(
            IReadOnlyList<LocalPowerAssessment> powerAssessments)
        {
            var output = new List<ChallengeTierAssessment>();
            if (powerAssessments == null) return output;

            for (int i = 0; i < powerAssessments.Count; i++)
            {
                LocalPowerAssessment power = powerAssessments[i];
                if (power == null) continue;

                float complexityIndex = CalculateGameplayComplexityIndex(power);
                GameplayComplexityLevel complexity = ResolveComplexityLevel(complexityIndex);

                // The band comes from the local score only, so the tier limits applied in
                // ResolveTier stay tied to local power whatever the resolved score says.
                int powerBand = ResolvePowerBand(power.LocalPowerScore);
                float powerScore = ResolvePowerScore(power);
                // Example: local 100 and resolved 118 give 18, clamped to 10; resolved 96 gives
                // -4.
                float communityDelta =
                    Clamp(powerScore - power.LocalPowerScore,
                          -MaximumResolvedDelta, MaximumResolvedDelta);

                // Example: local 100 is band 3; a delta of +10 adds 1 and gives 4.0, while -4
                // gives 2.6; the result is kept in 1..5.
                float effectivePowerIndex =
                    Clamp(powerBand + communityDelta / PowerPointsPerBand, 1f, 5f);
                float challengeScore = ResolveChallengeScore(
                    effectivePowerIndex, complexity,
                    power.Confidence, power.SemanticCoverage);
                ChallengeTier tier = ResolveTier(challengeScore, powerBand);

                // This check only chooses the ResolutionSource text; the delta above is applied
                // whether or not it holds.
                bool communityIntegrated =
                    power.CommunityPowerTier != CommunityPowerTier.Unknown &&
                    power.CommunityIndependentSourceCount >= 2;

                // Null strings become empty, and the service skips blank keys, so such entries
                // appear in the list but not in the lookups.
                output.Add(new ChallengeTierAssessment
                {
                    ResolverVersion = ResolverVersion,
                    TargetKind = ChallengeTargetKind.Survivor,
                    TargetId = power.SurvivorId ?? "",
                    OwnerSurvivorId = power.SurvivorId ?? "",
                    BodyName = power.BodyName ?? "",
                    DisplayName = power.DisplayName ?? "",
                    IsModded = power.IsModded,
                    LocalPowerScore = power.LocalPowerScore,
                    ResolvedPowerScore = powerScore,
                    PowerBand = powerBand,
                    EffectivePowerIndex = effectivePowerIndex,

                    CommunityPowerTier = power.CommunityPowerTier,
                    CommunitySourceCount = power.CommunitySourceCount,
                    CommunityIndependentSourceCount = power.CommunityIndependentSourceCount,
                    CommunityConfidence = power.CommunityConfidence,
                    CommunityConsensus = power.CommunityConsensus,
                    CommunityAdjustment = communityDelta,

                    ComplexityIndex = complexityIndex,
                    GameplayComplexity = complexity,
                    ChallengeScore = challengeScore,
                    ResolvedTier = tier,
                    Confidence = power.Confidence,
                    Coverage = power.SemanticCoverage,
                    ResolutionSource =
                        communityIntegrated
                            ? "G4LocalAnchor+CommunityDelta"
                            : "G4LocalAnchor"
                });
            }

            return output;
        }

        /// <summary>
        /// All four weights sum to 1.0, so the index tops out at 100. Example: 8 skills and 6
        /// versatility give 1 each, 2 high plus 1 medium signal weigh 3.5 for 0.875, and coverage
        /// 80 gives 0.8: 100 × (0.32 + 0.28 + 0.21875 + 0.12) ≈ 93.9, which is Level5.
        /// </summary>
        private static float CalculateGameplayComplexityIndex(LocalPowerAssessment power)
        {
            if (power == null) return 0f;

            float skillScore = Clamp01(power.AggregateSkillCount / 8f);
            float versatilityScore = Clamp01(power.VersatilityCount / 6f);
            float weightedIndirectSignals =
                power.HighConfidenceIndirectSignals * 1.25f +
                power.MediumConfidenceIndirectSignals * 1.0f +
                power.LowConfidenceIndirectSignals * 0.55f;
            float missionVarietyScore = Clamp01(weightedIndirectSignals / 4f);
            float coverageScore = Clamp01(power.SemanticCoverage / 100f);

            float index = 100f *
                (0.32f * skillScore +
                 0.28f * versatilityScore +
                 0.25f * missionVarietyScore +
                 0.15f * coverageScore);
            return Clamp(index, 0f, 100f);
        }

        /// <summary>
        /// Bands are 10 points wide around 100: below 85 is 1, 85 to under 95 is 2, 95 to under 105
        /// is 3, 105 to under 115 is 4, 115 and above is 5.
        /// </summary>
        private static int ResolvePowerBand(float localPowerScore)
        {
            if (localPowerScore < 85f) return 1;
            if (localPowerScore < 95f) return 2;
            if (localPowerScore < 105f) return 3;
            if (localPowerScore < 115f) return 4;
            return 5;
        }

        /// <summary>
        /// Uses ResolvedPowerScore only when it is finite and positive; zero, negative, NaN or
        /// infinite values fall back to the local score, which makes the community delta zero.
        /// </summary>
        private static float ResolvePowerScore(LocalPowerAssessment power)
        {
            if (power == null) return 100f;

            if (power.ResolvedPowerScore > 0f &&
                !float.IsNaN(power.ResolvedPowerScore) &&
                !float.IsInfinity(power.ResolvedPowerScore))
            {
                return power.ResolvedPowerScore;
            }

            return power.LocalPowerScore;
        }

        /// <summary>
        /// Thresholds 45, 60, 75 and 90 split the 0..100 index, so an index of 93.9 is Level5 and
        /// 50 is Level2.
        /// </summary>
        private static GameplayComplexityLevel ResolveComplexityLevel(float complexityIndex)
        {
            if (complexityIndex < 45f) return GameplayComplexityLevel.Level1;
            if (complexityIndex < 60f) return GameplayComplexityLevel.Level2;
            if (complexityIndex < 75f) return GameplayComplexityLevel.Level3;
            if (complexityIndex < 90f) return GameplayComplexityLevel.Level4;
            return GameplayComplexityLevel.Level5;
        }

        /// <summary>
        /// weightedTier is 80% effective power and 20% the complexity level's numeric value.
        /// Evidence strength maps min(confidence, coverage) from 55..90 onto 0..1, so the factor
        /// runs from 0.90 to 1.00 and pulls weak-evidence scores toward 3. Example: weightedTier
        /// 4.5 with a minimum of 55 gives 3 + 1.5 × 0.9 = 4.35; with 90 or more it stays 4.5.
        /// </summary>
        private static float ResolveChallengeScore(
            float effectivePowerIndex,
            GameplayComplexityLevel complexityLevel,
            float confidence,
            float coverage)
        {
            float weightedTier = effectivePowerIndex * 0.80f +
                                 (float)complexityLevel * 0.20f;
            float evidenceStrength = Clamp01((Math.Min(confidence, coverage) - 55f) / 35f);
            float confidenceFactor = 0.90f + 0.10f * evidenceStrength;
            return Clamp(3f + (weightedTier - 3f) * confidenceFactor, 1f, 5f);
        }

        /// <summary>
        /// Rounds half up, so 3.5 becomes 4 and 4.35 becomes 4, then keeps the tier within one of
        /// the local band. Example: score 1.2 in band 3 rounds to 1 and is raised to 2; band 1
        /// allows 1..2 and band 5 allows 4..5.
        /// </summary>
        private static ChallengeTier ResolveTier(float challengeScore, int localPowerBand)
        {
            int rounded = (int)Math.Floor(challengeScore + 0.5f);
            int minimum = Math.Max(1, localPowerBand - 1);
            int maximum = Math.Min(5, localPowerBand + 1);
            rounded = Math.Max(minimum, Math.Min(maximum, rounded));
            rounded = Math.Max(1, Math.Min(5, rounded));
            return (ChallengeTier)rounded;
        }

        private static float Clamp01(float value)
        {
            return Clamp(value, 0f, 1f);
        }

        private static float Clamp(float value, float minimum, float maximum)
        {
            if (value < minimum) return minimum;
            if (value > maximum) return maximum;
            return value;
        }
    }

    /// <summary>
    /// In-memory index for local ChallengeTierAssessments,
    /// looked up by target id or body name.
    /// </summary>
    public static class ChallengeTierService
    {
        /// <summary>
        /// Sorted by display name after each rebuild; GetAll returns this same list instance, so a
        /// held reference reflects later rebuilds.
        /// </summary>
        private static readonly List<ChallengeTierAssessment> Assessments =
            new List<ChallengeTierAssessment>();

        /// <summary>
        /// Case-insensitive; when two assessments share a TargetId, the later one in resolver
        /// output wins. Blank ids never become keys.
        /// </summary>
        private static readonly Dictionary<string, ChallengeTierAssessment>
            AssessmentsByTargetId =
            new Dictionary<string, ChallengeTierAssessment>(
                StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Same rules as the target-id table, keyed by body name.
        /// </summary>
        private static readonly Dictionary<string, ChallengeTierAssessment>
            AssessmentsByBody =
            new Dictionary<string, ChallengeTierAssessment>(
                StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Assigned only in Initialize; a Rebuild call passes whatever is stored here to the
        /// logging helpers.
        /// </summary>
        private static ManualLogSource logger;

        public static int Count
        {
            get { return Assessments.Count; }
        }

        public static void Initialize(
            IReadOnlyList<LocalPowerAssessment> powerAssessments,
            ManualLogSource activeLogger)
        {
            logger = activeLogger;
            Rebuild(powerAssessments);
        }

        /// <summary>
        /// Rebuild from the local power assessments. Community tiers remain
        /// inputs to the resolver, never the tier resolved here.
        /// </summary>
        public static void Rebuild(
            IReadOnlyList<LocalPowerAssessment> powerAssessments)
        {
            // All three collections are cleared first, so a rebuild replaces rather than merges,
            // and survivors missing from the new input drop out of every lookup.
            Assessments.Clear();
            AssessmentsByTargetId.Clear();
            AssessmentsByBody.Clear();

            var resolved = ChallengeTierResolver.ResolveSurvivors(powerAssessments);
            for (int i = 0; i < resolved.Count; i++)
            {
                ChallengeTierAssessment assessment = resolved[i];
                if (assessment == null) continue;

                Assessments.Add(assessment);
                if (!string.IsNullOrWhiteSpace(assessment.TargetId))
                    AssessmentsByTargetId[assessment.TargetId] = assessment;
                if (!string.IsNullOrWhiteSpace(assessment.BodyName))
                    AssessmentsByBody[assessment.BodyName] = assessment;
            }

            // Only the list is reordered; the dictionaries are unaffected. The comparison is
            // culture-aware and ignores case.
            Assessments.Sort(delegate(ChallengeTierAssessment left, ChallengeTierAssessment right)
            {
                return string.Compare(left?.DisplayName, right?.DisplayName,
                    StringComparison.CurrentCultureIgnoreCase);
            });

            // Logging runs after sorting, so audit lines come out in display-name order.
            LogSummary();
            LogVerboseAssessments();
        }

        public static IReadOnlyList<ChallengeTierAssessment> GetAll()
        {
            return Assessments;
        }

        /// <summary>
        /// Blank or null ids return false with a null result without consulting the table.
        /// </summary>
        public static bool TryGetByTargetId(string targetId,
            out ChallengeTierAssessment assessment)
        {
            assessment = null;
            if (string.IsNullOrWhiteSpace(targetId)) return false;
            return AssessmentsByTargetId.TryGetValue(targetId, out assessment);
        }

        /// <summary>
        /// Same behaviour as TryGetByTargetId, but keyed by body name.
        /// </summary>
        public static bool TryGetByBodyName(string bodyName,
            out ChallengeTierAssessment assessment)
        {
            assessment = null;
            if (string.IsNullOrWhiteSpace(bodyName)) return false;
            return AssessmentsByBody.TryGetValue(bodyName, out assessment);
        }

        /// <summary>
        /// Counts modded and vanilla entries, the per-tier and per-complexity distribution, and
        /// community integration using the same two-source rule as the resolver, then emits one
        /// diagnostic line.
        /// </summary>
        private static void LogSummary()
        {
            int modded = 0;
            int vanilla = 0;
            int withCommunityDelta = 0;
            // Sized 6 so tiers 1..5 index directly; slot 0 and out-of-range values are not
            // counted.
            int[] tierCounts = new int[6];
            int[] complexityCounts = new int[6];
            float deltaSum = 0f;

            for (int i = 0; i < Assessments.Count; i++)
            {
                ChallengeTierAssessment assessment = Assessments[i];
                if (assessment == null) continue;

                if (assessment.IsModded) modded++;
                else vanilla++;

                if (assessment.CommunityPowerTier != CommunityPowerTier.Unknown &&
                    assessment.CommunityIndependentSourceCount >= 2)
                {
                    withCommunityDelta++;
                }

                // Non-integrated entries still add their delta, so the average is the mean
                // absolute delta over every assessment.
                deltaSum += Math.Abs(assessment.CommunityAdjustment);

                int tier = (int)assessment.ResolvedTier;
                int complexity = (int)assessment.GameplayComplexity;
                if (tier >= 1 && tier <= 5) tierCounts[tier]++;
                if (complexity >= 1 && complexity <= 5) complexityCounts[complexity]++;
            }

            // An empty list reports 0 instead of dividing by zero.
            float averageDelta = Assessments.Count > 0
                ? deltaSum / Assessments.Count
                : 0f;

            UsuLog.Diagnostic(logger,
                "[CHALLENGE TIER] G5 Phase 1.1 construido | " +
                $"Targets: {Assessments.Count} | " +
                $"Survivor: {Assessments.Count} | " +
                $"Modded: {modded} | " +
                $"Vanilla reference: {vanilla} | " +
                $"Tier 1/2/3/4/5: {tierCounts[1]}/{tierCounts[2]}/{tierCounts[3]}/" +
                $"{tierCounts[4]}/{tierCounts[5]} | " +
                $"Complexity 1/2/3/4/5: {complexityCounts[1]}/{complexityCounts[2]}/" +
                $"{complexityCounts[3]}/{complexityCounts[4]}/{complexityCounts[5]} | " +
                $"Community integrated: {withCommunityDelta}/{modded} | " +
                "Community primary: no | LocalPower anchor: yes | " +
                $"Avg |community delta|: {Format(averageDelta)} | " +
                "Skill/Skin resolver: no | Generation: no | Assignment: no | " +
                "Persistencia: no");
        }

        /// <summary>
        /// Writes one line per assessment, only when extended audit is enabled.
        /// </summary>
        private static void LogVerboseAssessments()
        {
            if (!UsuLog.ExtendedAuditEnabled) return;

            for (int i = 0; i < Assessments.Count; i++)
            {
                ChallengeTierAssessment assessment = Assessments[i];
                if (assessment == null) continue;

                UsuLog.ExtendedAudit(logger,
                    "[CHALLENGE PROFILE] " +
                    $"{assessment.DisplayName} | " +
                    $"Target: {assessment.TargetKind} | " +
                    $"Id: {assessment.TargetId} | " +
                    $"LocalPower: {Format(assessment.LocalPowerScore)} | " +
                    $"ResolvedPower: {Format(assessment.ResolvedPowerScore)} | " +
                    $"CommunityDelta: {Format(assessment.CommunityAdjustment)} | " +
                    $"PowerBand(local): {assessment.PowerBand} | " +
                    $"EffectivePower: {Format(assessment.EffectivePowerIndex)} | " +
                    $"Complexity: {(int)assessment.GameplayComplexity} " +
                    $"({Format(assessment.ComplexityIndex)}) | " +
                    $"ChallengeScore: {Format(assessment.ChallengeScore)} | " +
                    $"ChallengeTier: {(int)assessment.ResolvedTier} | " +
                    $"Community: {assessment.CommunityPowerTier}" +
                    $"({assessment.CommunityIndependentSourceCount} independent, " +
                    $"conf {Format(assessment.CommunityConfidence)}, " +
                    $"consensus {Format(assessment.CommunityConsensus)}) | " +
                    $"Confidence: {Format(assessment.Confidence)} | " +
                    $"Coverage: {Format(assessment.Coverage)} | " +
                    $"Source: {assessment.ResolutionSource}");
            }
        }

        /// <summary>
        /// One decimal place using the current culture's number format, so the separator may be a
        /// comma.
        /// </summary>
        private static string Format(float value)
        {
            return value.ToString("0.0");
        }
    }
}
