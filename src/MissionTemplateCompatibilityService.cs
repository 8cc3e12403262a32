/*
 * Rebuilds and caches mission-template compatibility assessments computed by
 * MissionTemplateCompatibilityResolver from mission profiles and challenge-tier assessments, then
 * serves them as one flat list or grouped per survivor. Initialize stores the logger and runs a
 * first Rebuild. Each later Rebuild discards all cached state and replaces it. Within Rebuild,
 * non-null results go into the flat list, those with a survivor id are also grouped by that id,
 * each group is sorted best first, and then a summary line and optional extended audit lines are
 * written. All state is static and shared by every caller.
 */
using BepInEx.Logging;
using System;
using System.Collections.Generic;

namespace UniversalSurvivorUnlocks
{
    /// <summary>
    /// Coordinador de la compatibilidad mission-template.
    /// Conserva una lectura consistente de la evaluacion reconstruida desde
    /// los perfiles de survivors y la intencion de tier de challenge. No
    /// elige candidatos finales, resuelve targets, genera pickups, evalua
    /// completions ni toca UI/network/persistencia.
    /// </summary>
    public static class MissionTemplateCompatibilityService
    {
        /// <summary>
        /// Flat list in resolver order, without nulls. The same instance is cleared and refilled on
        /// each Rebuild, so a reference obtained from GetAll reflects later rebuilds.
        /// </summary>
        private static readonly List<MissionTemplateCompatibilityAssessment> Assessments
            = new List<MissionTemplateCompatibilityAssessment>();

        /// <summary>
        /// Groups keyed with OrdinalIgnoreCase, so ids differing only in letter case share one
        /// group. Each rebuild creates fresh group lists, so a list returned earlier by
        /// GetForSurvivor keeps its old contents.
        /// </summary>
        private static readonly Dictionary<string, List<MissionTemplateCompatibilityAssessment>> AssessmentsBySurvivorId
            = new Dictionary<string, List<MissionTemplateCompatibilityAssessment>>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Assigned only by Initialize. Rebuild logs through whatever logger was stored last.
        /// </summary>
        private static ManualLogSource logger;

        /// <summary>Numero de evaluaciones activas de la ultima reconstruccion.</summary>
        public static int Count
        {
            get
            {
                return Assessments.Count;
            }
        }

        public static void Initialize(
            IReadOnlyList<MissionProfile> profiles,
            IReadOnlyList<ChallengeTierAssessment> challengeAssessments,
            ManualLogSource activeLogger)
        {
            // The logger is stored before Rebuild so that the summary written during this first
            // rebuild already uses it.
            logger = activeLogger;
            Rebuild(profiles, challengeAssessments);
        }

        public static void Rebuild(
            IReadOnlyList<MissionProfile> profiles,
            IReadOnlyList<ChallengeTierAssessment> challengeAssessments)
        {
            // Both collections are cleared together so the flat list and the index always describe
            // the same rebuild. Without this, results of successive rebuilds would accumulate.
            Assessments.Clear();
            AssessmentsBySurvivorId.Clear();

            var resolved = MissionTemplateCompatibilityResolver.Resolve(profiles, challengeAssessments);
            for (int i = 0; i < resolved.Count; i++)
            {
                var assessment = resolved[i];
                // Skipping nulls here keeps them out of both collections, so the sort and the
                // logging loops receive only real entries.
                if (assessment == null)
                {
                    continue;
                }

                Assessments.Add(assessment);

                // An assessment without a survivor id still counts in Count and GetAll, but
                // GetForSurvivor can never return it.
                if (string.IsNullOrWhiteSpace(assessment.SurvivorId))
                {
                    continue;
                }

                List<MissionTemplateCompatibilityAssessment> survivorAssessments;
                if (!AssessmentsBySurvivorId.TryGetValue(assessment.SurvivorId, out survivorAssessments))
                {
                    survivorAssessments = new List<MissionTemplateCompatibilityAssessment>();
                    AssessmentsBySurvivorId[assessment.SurvivorId] = survivorAssessments;
                }

                survivorAssessments.Add(assessment);
            }

            // Sorting happens once, after every assessment is grouped, putting the highest
            // CompatibilityScore first in each group.
            foreach (var pair in AssessmentsBySurvivorId)
            {
                pair.Value.Sort(CompareAssessmentDescending);
            }

            // Logging runs after sorting because the verbose output treats the first entries of
            // each group as its top matches.
            LogSummary(profiles);
            LogVerboseProfiles();
        }

        /// <summary>Todas las evaluaciones de la ultima reconstruccion activa.</summary>
        public static IReadOnlyList<MissionTemplateCompatibilityAssessment> GetAll()
        {
            return Assessments;
        }

        public static IReadOnlyList<MissionTemplateCompatibilityAssessment> GetForSurvivor(string survivorId)
        {
            // A null, blank or unknown id yields a new empty array rather than null, so callers
            // can iterate the result without checking it.
            if (string.IsNullOrWhiteSpace(survivorId))
            {
                return new MissionTemplateCompatibilityAssessment[0];
            }

            List<MissionTemplateCompatibilityAssessment> assessments;
            if (AssessmentsBySurvivorId.TryGetValue(survivorId, out assessments))
            {
                return assessments;
            }

            return new MissionTemplateCompatibilityAssessment[0];
        }

        private static void LogSummary(IReadOnlyList<MissionProfile> profiles)
        {
            // Profile figures are taken from the input, not from the assessments, so they include
            // profiles that produced no assessment.
            int profileCount = profiles != null ? profiles.Count : 0;
            int moddedCount = 0;
            int missingOriginalCount = 0;
            int compatibleCount = 0;
            int strongCount = 0;
            int preferredCount = 0;

            if (profiles != null)
            {
                for (int i = 0; i < profiles.Count; i++)
                {
                    var profile = profiles[i];
                    // Only non-null modded profiles are counted, so missingOriginalCount is always
                    // at most moddedCount.
                    if (profile == null || !profile.IsModded)
                    {
                        continue;
                    }

                    moddedCount++;
                    if (!profile.HasOriginalUnlock)
                    {
                        missingOriginalCount++;
                    }
                }
            }

            for (int i = 0; i < Assessments.Count; i++)
            {
                var assessment = Assessments[i];
                if (assessment == null)
                {
                    continue;
                }

                // The >= comparison depends on enum declaration order: every level declared at or
                // after Compatible is counted here.
                if (assessment.CompatibilityLevel >= MissionTemplateCompatibilityLevel.Compatible)
                {
                    compatibleCount++;
                }

                if (assessment.CompatibilityLevel == MissionTemplateCompatibilityLevel.Strong)
                {
                    strongCount++;
                }

                if (assessment.CompatibilityLevel == MissionTemplateCompatibilityLevel.Preferred)
                {
                    preferredCount++;
                }
            }

            // The line mixes the computed counts with fixed text segments that do not change with
            // the data.
            UsuLog.Diagnostic(
                logger,
                "[MISSION COMPATIBILITY] G6 Phase 1 construido | " +
                string.Format("Profiles: {0} | ", profileCount) +
                string.Format("Modded: {0} | ", moddedCount) +
                "Families: 16 | " +
                string.Format("Assessments: {0} | ", Assessments.Count) +
                string.Format("Compatible+: {0} | ", compatibleCount) +
                string.Format("Strong: {0} | ", strongCount) +
                string.Format("Preferred: {0} | ", preferredCount) +
                string.Format("Modded without original unlock: {0} | ", missingOriginalCount) +
                "Target usage: no | Kit weight: 70% | Performer feasibility: 20% | ChallengeTier fit: 10% | Generation: no | Assignment: no | Persistencia: no");
        }

        private static void LogVerboseProfiles()
        {
            // Returning early when extended audit is off avoids building any of the per-survivor
            // strings below.
            if (!UsuLog.ExtendedAuditEnabled)
            {
                return;
            }

            foreach (var pair in AssessmentsBySurvivorId)
            {
                var ranked = pair.Value;
                if (ranked == null || ranked.Count == 0)
                {
                    continue;
                }

                // Survivor-level fields such as DisplayName and tier are read from the
                // highest-ranked entry and stand for the whole group.
                var first = ranked[0];
                UsuLog.ExtendedAudit(
                    logger,
                    "[MISSION COMPATIBILITY PROFILE] " + first.DisplayName +
                    " | Id: " + first.SurvivorId +
                    " | Tier: " + ((int)first.ChallengeTier).ToString() +
                    " | Complexity: " + ((int)first.GameplayComplexity).ToString() +
                    " | OriginalUnlock: " + (first.HasOriginalUnlock ? "Sí" : "No") +
                    " | NoOriginalUnlock: " + (first.LacksOriginalUnlock ? "Sí" : "No") +
                    " | Top: " + JoinTop(ranked, 5));

                // At most five template lines are written per survivor. For example, a group of 3
                // logs 3 lines, and a group of 8 logs only its top 5.
                int listed = Math.Min(5, ranked.Count);
                for (int i = 0; i < listed; i++)
                {
                    var assessment = ranked[i];
                    UsuLog.ExtendedAudit(
                        logger,
                        "[MISSION TEMPLATE] " + assessment.DisplayName +
                        " | Family: " + assessment.Family.ToString() +
                        " | Score: " + Format(assessment.CompatibilityScore) +
                        " | Level: " + assessment.CompatibilityLevel.ToString() +
                        " | Theme: " + Format(assessment.ThemeScore) +
                        " | Performer: " + Format(assessment.PerformerFeasibilityScore) +
                        " | TierFit: " + Format(assessment.TierFitScore) +
                        " | AltPerformers: " + assessment.AlternativePerformerCount.ToString() +
                        " | UnlockedAlt: " + assessment.UnlockedAlternativePerformerCount.ToString() +
                        " | TargetUsage: no" +
                        " | Signals: " + JoinStrings(assessment.SupportingSignals) +
                        " | Skills: " + JoinStrings(assessment.SupportingSkillIds));
                }
            }
        }

        private static int CompareAssessmentDescending(
            MissionTemplateCompatibilityAssessment a,
            MissionTemplateCompatibilityAssessment b)
        {
            // Scores are compared as scoreB against scoreA to get descending order. For example,
            // 0.9 and 0.4 yield 0.9 first. A null counts as score 0 with an empty family name.
            float scoreA = a != null ? a.CompatibilityScore : 0f;
            float scoreB = b != null ? b.CompatibilityScore : 0f;
            int result = scoreB.CompareTo(scoreA);
            if (result != 0)
            {
                return result;
            }

            string familyA = a != null ? a.Family.ToString() : "";
            string familyB = b != null ? b.Family.ToString() : "";
            // Equal scores are ordered by the family enum name, ignoring case, so ties come out in
            // a repeatable order. List.Sort is not stable, though, so entries equal in both score
            // and family may swap between rebuilds.
            return string.Compare(familyA, familyB, StringComparison.OrdinalIgnoreCase);
        }

        private static string JoinTop(IReadOnlyList<MissionTemplateCompatibilityAssessment> ranked, int maximum)
        {
            if (ranked == null || ranked.Count == 0)
            {
                return "None";
            }

            string joined = "";
            // A null among the first maximum entries still uses up a slot, so fewer than maximum
            // items can appear.
            int count = Math.Min(maximum, ranked.Count);
            for (int i = 0; i < count; i++)
            {
                var assessment = ranked[i];
                if (assessment == null)
                {
                    continue;
                }

                if (!string.IsNullOrWhiteSpace(joined))
                {
                    joined += ",";
                }

                joined += assessment.Family.ToString() + "(" + Format(assessment.CompatibilityScore) + "/" + assessment.CompatibilityLevel.ToString() + ")";
            }

            // When every entry was skipped, the result is "None", the same as for an empty list.
            return string.IsNullOrWhiteSpace(joined) ? "None" : joined;
        }

        private static string JoinStrings(IReadOnlyList<string> values)
        {
            if (values == null || values.Count == 0)
            {
                return "None";
            }

            string joined = "";
            for (int i = 0; i < values.Count; i++)
            {
                string value = values[i];
                // Blank values are dropped without leaving an empty separator. For example,
                // ["Fire", "", "Ice"] becomes "Fire,Ice", and a list of only blanks becomes
                // "None".
                if (string.IsNullOrWhiteSpace(value))
                {
                    continue;
                }

                if (!string.IsNullOrWhiteSpace(joined))
                {
                    joined += ",";
                }

                joined += value;
            }

            return string.IsNullOrWhiteSpace(joined) ? "None" : joined;
        }

        private static string Format(float value)
        {
            // The "0.0" format gives one decimal using the current culture's separator. For
            // example, 0.84 becomes "0.8" and 2 becomes "2.0".
            return value.ToString("0.0");
        }
    }
}
