/*
 * Picks one mission family for a survivor from its template compatibility assessments and turns it
 * into a temporary, fallback-only mission blueprint whose choice and numbers depend only on the
 * inputs and an optional nonce. Eligible options are filtered and scored, put in family order,
 * narrowed to those within 8 points of the best score, and weighted. A seed string built from the
 * survivor id, generator version and nonce is hashed once to pick an option and again, with a
 * suffix, to vary its amounts. The same hash routine yields the candidate id and a fingerprint of
 * the whole assessment profile, and BuildParameterPlan maps the chosen family and challenge tier
 * to the objective settings.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UniversalSurvivorUnlocks
{
    /// <summary>
    /// Builds deterministic, temporary mission blueprints from the mission template compatibility.
    ///
    /// Only families that can be materialized at runtime and that do not require
    /// target usage are considered. Authored missions override the generated ones.
    /// </summary>
    public static class DeterministicMissionGenerator
    {
        /// <summary>
        /// Written into the seed string, the candidate id and the candidate itself, so changing it
        /// changes every pick and id.
        /// </summary>
        public const int GeneratorVersion = 1;
        /// <summary>
        /// Options scoring more than this below the best are dropped: with a best of 80, a 72 is
        /// kept and a 71.9 is not.
        /// </summary>
        private const float TopBandWidth = 8f;

        /// <summary>
        /// Returns null when the input is null or empty, nothing is eligible, or no option can be
        /// selected. A null nonce counts as empty and the nonce is trimmed, so " a " and "a" give
        /// the same seed.
        /// </summary>
        public static GeneratedMissionCandidate GenerateForSurvivor(
            IReadOnlyList<MissionTemplateCompatibilityAssessment> assessments,
            string generationNonce = "")
        {
            if (assessments == null || assessments.Count == 0) return null;

            List<WeightedOption> options = BuildEligibleOptions(assessments);
            if (options.Count == 0) return null;
            // Family order fixes the order the cumulative pick walks through and which option
            // supplies the seed's survivor id.
            options.Sort(CompareOptionByFamily);

            // Starting at 0 is enough because selection scores are clamped to 0..100.
            float best = 0f;
            for (int i = 0; i < options.Count; i++)
            {
                if (options[i].SelectionScore > best) best = options[i].SelectionScore;
            }

            var weighted = new List<WeightedOption>();
            for (int i = 0; i < options.Count; i++)
            {
                WeightedOption option = options[i];
                if (option.SelectionScore + TopBandWidth < best) continue;

                // Weight grows with the square of the distance above 45, floored at 5: a score of
                // 80 weighs 35² = 1225, a score of 72 weighs 729, and anything up to 50 weighs 25.
                float distance = Math.Max(5f, option.SelectionScore - 45f);
                option.Weight = distance * distance;
                weighted.Add(option);
            }

            if (weighted.Count == 0) return null;

            // The seed's survivor id comes from the first option in family order, so the seed
            // itself does not depend on any score.
            MissionTemplateCompatibilityAssessment first = weighted[0].Assessment;
            string nonce = (generationNonce ?? "").Trim();
            string stableSeed =
                "com.dalbelix.UniversalSurvivorUnlocks|" + first.SurvivorId +
                "|g7-v" + GeneratorVersion + "|nonce:" + nonce;
            uint seedHash = StableHash(stableSeed);

            WeightedOption selected = SelectWeighted(weighted, seedHash);
            if (selected == null || selected.Assessment == null) return null;
            MissionTemplateCompatibilityAssessment assessment = selected.Assessment;

            // CandidateId hashes the seed together with the chosen family and prints eight
            // lowercase hex digits; TemplateId is built from the lowercased family name.
            var candidate = new GeneratedMissionCandidate
            {
                GeneratorVersion = GeneratorVersion,
                CandidateId =
                    "generated.v" + GeneratorVersion +
                    "." + StableHash(stableSeed + "|" + assessment.Family).ToString("x8"),
                TemplateId =
                    "g7." + assessment.Family.ToString().ToLowerInvariant() + ".v1",
                SurvivorId = assessment.SurvivorId,
                BodyName = assessment.BodyName,
                DisplayName = assessment.DisplayName,
                Family = assessment.Family,
                ChallengeTier = assessment.ChallengeTier,
                GameplayComplexity = assessment.GameplayComplexity,
                CompatibilityScore = assessment.CompatibilityScore,
                DistinctivenessScore = selected.Distinctiveness,
                PerformerAvailabilityScore = selected.Availability,
                SelectionScore = selected.SelectionScore,
                AlternativePerformerCount = assessment.AlternativePerformerCount,
                UnlockedAlternativePerformerCount =
                    assessment.UnlockedAlternativePerformerCount,
                GenerationNonce = nonce,
                StableSeed = stableSeed,
                SeedHash = seedHash,
                ProfileFingerprint = BuildProfileFingerprint(assessments),
                RequiresTargetUsage = false,
                IsTemporary = true,
                IsFallbackOnly = true,
                AuthoredMissionOverridesGenerated = true
            };

            // A separate hash of the seed with a suffix drives the amount variation, so amounts
            // vary independently of which option was picked.
            candidate.Parameters = BuildParameterPlan(
                candidate, StableUnit(StableHash(stableSeed + "|parameters")));
            return candidate;
        }

        /// <summary>
        /// Returns only the Strong-or-better options when there are any, otherwise every Compatible
        /// option; both kinds are scored the same way.
        /// </summary>
        private static List<WeightedOption> BuildEligibleOptions(
            IReadOnlyList<MissionTemplateCompatibilityAssessment> assessments)
        {
            var strong = new List<WeightedOption>();
            var playable = new List<WeightedOption>();

            for (int i = 0; i < assessments.Count; i++)
            {
                MissionTemplateCompatibilityAssessment assessment = assessments[i];
                // Skips entries that are null, have an Unknown family, need target usage, or have
                // no unlocked alternative performer.
                if (assessment == null ||
                    assessment.Family == MissionTemplateFamily.Unknown ||
                    assessment.RequiresTargetUsage ||
                    assessment.UnlockedAlternativePerformerCount <= 0)
                {
                    continue;
                }

                if (!IsRuntimeMaterializableFamily(assessment.Family)) continue;
                // Options below Compatible are dropped. Those at Strong or above are also gathered
                // separately.
                if (assessment.CompatibilityLevel < MissionTemplateCompatibilityLevel.Compatible) continue;

                float distinctiveness =
                    CalculateDistinctiveness(assessment.AlternativePerformerCount);
                float availability =
                    CalculateAvailability(assessment.UnlockedAlternativePerformerCount);
                // The weights sum to 1.0. Example: compatibility 80, 10 alternatives
                // (distinctiveness 66.7), 2 unlocked (availability 58) and tier fit 50 give 49.6 +
                // 15.3 + 5.8 + 2.5 ≈ 73.2.
                float selectionScore = Clamp(
                    0.62f * assessment.CompatibilityScore +
                    0.23f * distinctiveness +
                    0.10f * availability +
                    0.05f * assessment.TierFitScore,
                    0f, 100f);

                var option = new WeightedOption
                {
                    Assessment = assessment,
                    Distinctiveness = distinctiveness,
                    Availability = availability,
                    SelectionScore = selectionScore
                };
                // The same option object goes into both lists, so the Weight set later is on the
                // object that is returned.
                playable.Add(option);
                if (assessment.CompatibilityLevel >= MissionTemplateCompatibilityLevel.Strong)
                    strong.Add(option);
            }

            // If any Strong option exists, Compatible-only options are excluded entirely rather than
            // just weighted lower.
            return strong.Count > 0 ? strong : playable;
        }

        /// <summary>
        /// Only the six families listed here can pass the eligibility filter.
        /// </summary>
        private static bool IsRuntimeMaterializableFamily(MissionTemplateFamily family)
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
        /// Fewer alternative performers means more distinctive: 0 or fewer gives 100, 15 gives 50,
        /// and 30 or more gives 0.
        /// </summary>
        private static float CalculateDistinctiveness(int alternativePerformerCount)
        {
            if (alternativePerformerCount <= 0) return 100f;
            return Clamp(100f * (1f - Math.Min(alternativePerformerCount, 30) / 30f),
                0f, 100f);
        }

        /// <summary>
        /// No unlocked performer gives 0; after that, 30 plus 14 each, so 1 gives 44, 2 gives 58,
        /// and 5 or more is capped at 100.
        /// </summary>
        private static float CalculateAvailability(int unlockedAlternativePerformerCount)
        {
            if (unlockedAlternativePerformerCount <= 0) return 0f;
            return Clamp(30f + 14f * unlockedAlternativePerformerCount, 0f, 100f);
        }

        /// <summary>
        /// Cumulative weighted pick: each weight is floored at 0.0001 and the unit value scales the
        /// total. Example: weights 1225 and 729 total 1954; a unit of 0.5 gives 977, which falls
        /// under 1225, so the first option is chosen.
        /// </summary>
        private static WeightedOption SelectWeighted(
            IReadOnlyList<WeightedOption> options, uint seedHash)
        {
            if (options == null || options.Count == 0) return null;

            double total = 0d;
            for (int i = 0; i < options.Count; i++)
                total += Math.Max(0.0001, options[i].Weight);
            if (total <= 0d) return options[0];

            double selector = StableUnit(seedHash) * total;
            double accumulated = 0d;
            for (int i = 0; i < options.Count; i++)
            {
                accumulated += Math.Max(0.0001, options[i].Weight);
                if (selector < accumulated) return options[i];
            }

            // Returns the last option if floating-point rounding leaves the selector at or above
            // the final cumulative sum.
            return options[options.Count - 1];
        }

        /// <summary>
        /// Tier is clamped to 1..5, and variation runs from 0.94 up to just under 1.06. Defaults
        /// are one repeat, an amount of 1, no time limit and a per-run reset; each case overrides
        /// only what it needs.
        /// </summary>
        private static GeneratedMissionParameterPlan BuildParameterPlan(
            GeneratedMissionCandidate candidate, double variationUnit)
        {
            int tier = ClampTier((int)candidate.ChallengeTier);
            float variation = 0.94f + 0.12f * (float)variationUnit;
            var plan = new GeneratedMissionParameterPlan
            {
                PerformerPolicy = "AnyCompatibleUnlockedAlternative",
                ResetScope = "Run",
                RepeatCount = 1,
                Amount = 1,
                TimeLimitSeconds = 0f,
                Notes = "Temporary G7 blueprint; authored USU mission overrides."
            };

            switch (candidate.Family)
            {
                case MissionTemplateFamily.CombatKills:
                    plan.ObjectiveKind = "CombatKills";
                    // Example: tier 3 gives 80; a variation of 0.94 gives 75.2, which rounds to
                    // 75.
                    plan.Amount = Vary(Scale(tier, 40, 60, 80, 100, 125), variation);
                    break;
                case MissionTemplateFamily.BossFinisher:
                    plan.ObjectiveKind = "BossFinalHits";
                    // Boss final hits and active minions are small counts and are used without
                    // variation.
                    plan.Amount = Scale(tier, 1, 1, 1, 2, 2);
                    break;
                case MissionTemplateFamily.Execution:
                    plan.ObjectiveKind = "Executions";
                    plan.Amount = Vary(Scale(tier, 3, 5, 8, 12, 16), variation);
                    // At tiers 4 and 5 the count resets every stage instead of every run.
                    plan.ResetScope = tier <= 3 ? "Run" : "Stage";
                    break;
                case MissionTemplateFamily.CriticalHit:
                    plan.ObjectiveKind = "CriticalHits";
                    plan.Amount = Vary(Scale(tier, 10, 20, 35, 50, 75), variation);
                    plan.ResetScope = "Stage";
                    break;
                case MissionTemplateFamily.Backstab:
                    plan.ObjectiveKind = "Backstabs";
                    plan.Amount = Vary(Scale(tier, 3, 5, 8, 12, 16), variation);
                    plan.ResetScope = "Stage";
                    break;
                case MissionTemplateFamily.StatusEffect:
                    plan.ObjectiveKind = "StatusApplications";
                    plan.Amount = Vary(Scale(tier, 20, 35, 50, 75, 100), variation);
                    break;
                case MissionTemplateFamily.HealingSupport:
                    plan.ObjectiveKind = "HealingTotal";
                    plan.Amount = Vary(Scale(tier, 2500, 5000, 10000, 18000, 30000),
                        variation);
                    break;
                case MissionTemplateFamily.DefenseSurvival:
                    plan.ObjectiveKind = "SurvivalWindow";
                    // Only the time limit is set here, so the amount stays at the default of 1.
                    plan.TimeLimitSeconds = Scale(tier, 30, 45, 60, 90, 120);
                    break;
                case MissionTemplateFamily.MobilityTraversal:
                    plan.ObjectiveKind = "FastStageCompletion";
                    // Time limits shrink as the tier rises, from 480 seconds down to 270, making
                    // higher tiers stricter.
                    plan.TimeLimitSeconds = Scale(tier, 480, 420, 360, 300, 270);
                    plan.ResetScope = "Stage";
                    break;
                case MissionTemplateFamily.AirborneCombat:
                    plan.ObjectiveKind = "AirborneKills";
                    plan.Amount = Vary(Scale(tier, 3, 4, 5, 6, 8), variation);
                    // Higher tiers also require the airborne target to be met more times.
                    plan.RepeatCount = Scale(tier, 1, 2, 2, 3, 3);
                    plan.ResetScope = "Stage";
                    break;
                case MissionTemplateFamily.SummonMinion:
                    plan.ObjectiveKind = "ActiveMinions";
                    plan.Amount = Scale(tier, 1, 2, 3, 3, 4);
                    break;
                case MissionTemplateFamily.ResourceMastery:
                    plan.ObjectiveKind = "ResourceActions";
                    plan.Amount = Vary(Scale(tier, 5, 8, 12, 16, 20), variation);
                    break;
                case MissionTemplateFamily.MeleeCombat:
                    plan.ObjectiveKind = "MeleeKills";
                    plan.Amount = Vary(Scale(tier, 15, 25, 40, 60, 80), variation);
                    plan.ResetScope = tier <= 3 ? "Run" : "Stage";
                    break;
                case MissionTemplateFamily.ProjectileCombat:
                    plan.ObjectiveKind = "ProjectileKills";
                    plan.Amount = Vary(Scale(tier, 20, 30, 45, 65, 90), variation);
                    break;
                case MissionTemplateFamily.AreaControl:
                    plan.ObjectiveKind = "AreaControlEvents";
                    plan.Amount = Vary(Scale(tier, 8, 12, 20, 30, 45), variation);
                    break;
                case MissionTemplateFamily.SelfBuffMastery:
                    plan.ObjectiveKind = "BuffedActions";
                    plan.Amount = Vary(Scale(tier, 5, 8, 12, 16, 20), variation);
                    break;
                default:
                    // An unmatched family still yields a plan, with default parameters and an
                    // Unknown objective.
                    plan.ObjectiveKind = "Unknown";
                    break;
            }

            return plan;
        }

        /// <summary>
        /// Non-null entries are sorted by family and written as family:score:tier; entries, with
        /// the score at one decimal. The invariant culture keeps the string, and therefore the
        /// eight-hex-digit hash, independent of locale.
        /// </summary>
        private static string BuildProfileFingerprint(
            IReadOnlyList<MissionTemplateCompatibilityAssessment> assessments)
        {
            var ordered = new List<MissionTemplateCompatibilityAssessment>();
            for (int i = 0; i < assessments.Count; i++)
            {
                if (assessments[i] != null) ordered.Add(assessments[i]);
            }
            ordered.Sort(delegate(
                MissionTemplateCompatibilityAssessment a,
                MissionTemplateCompatibilityAssessment b)
            {
                return ((int)a.Family).CompareTo((int)b.Family);
            });

            string profile = "";
            for (int i = 0; i < ordered.Count; i++)
            {
                MissionTemplateCompatibilityAssessment item = ordered[i];
                profile += ((int)item.Family).ToString(CultureInfo.InvariantCulture) + ":" +
                           item.CompatibilityScore.ToString("0.0", CultureInfo.InvariantCulture) + ":" +
                           ((int)item.ChallengeTier).ToString(CultureInfo.InvariantCulture) + ";";
            }
            return StableHash(profile).ToString("x8");
        }

        /// <summary>
        /// The result depends only on the characters, unlike string.GetHashCode. Each character
        /// XORs its low byte and then multiplies; characters above 0xFF add a second round for the
        /// high byte. Null hashes the same as an empty string.
        /// </summary>
        public static uint StableHash(string value)
        {
            unchecked
            {
                const uint seed = 2166136261u;
                uint hash = seed;
                string text = value ?? "";
                for (int i = 0; i < text.Length; i++)
                {
                    char c = text[i];
                    hash ^= (byte)(c & 0xFF);
                    hash *= 16777619u;
                    if (c > 0xFF)
                    {
                        hash ^= (byte)((c >> 8) & 0xFF);
                        hash *= 16777619u;
                    }
                }
                return hash;
            }
        }

        private static double StableUnit(uint hash)
        {
            // Dividing by 2^32 maps the hash into [0, 1); the result never reaches 1.
            return hash / 4294967296.0;
        }

        /// <summary>
        /// Null options or assessments get int.MaxValue, so they sort after every real family.
        /// </summary>
        private static int CompareOptionByFamily(WeightedOption a, WeightedOption b)
        {
            int left = a != null && a.Assessment != null
                ? (int)a.Assessment.Family
                : int.MaxValue;
            int right = b != null && b.Assessment != null
                ? (int)b.Assessment.Family
                : int.MaxValue;
            return left.CompareTo(right);
        }

        /// <summary>
        /// Picks one of five values by tier, clamping out-of-range tiers to 1 or 5 first.
        /// </summary>
        private static int Scale(int tier, int tier1, int tier2, int tier3,
            int tier4, int tier5)
        {
            switch (ClampTier(tier))
            {
                case 1: return tier1;
                case 2: return tier2;
                case 3: return tier3;
                case 4: return tier4;
                default: return tier5;
            }
        }

        /// <summary>
        /// Math.Round's default rounds midpoints to even; the floor of 1 keeps small counts from
        /// varying down to zero, so 1 × 0.94 still gives 1.
        /// </summary>
        private static int Vary(int value, float factor)
        {
            return Math.Max(1, (int)Math.Round(value * factor));
        }

        private static int ClampTier(int tier)
        {
            if (tier < 1) return 1;
            if (tier > 5) return 5;
            return tier;
        }

        private static float Clamp(float value, float minimum, float maximum)
        {
            if (value < minimum) return minimum;
            if (value > maximum) return maximum;
            return value;
        }

        /// <summary>
        /// Weight is set only for options that stay within the top band; the other fields are
        /// filled when the option is built.
        /// </summary>
        private sealed class WeightedOption
        {
            public MissionTemplateCompatibilityAssessment Assessment;
            public float Distinctiveness;
            public float Availability;
            public float SelectionScore;
            public double Weight;
        }
    }
}
