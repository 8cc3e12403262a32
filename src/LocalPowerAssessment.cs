/*
 * Collects a survivor's power assessment: identity, a community tier, many float indices, evidence
 * counts, and lists of skill magnitudes and indirect signals. Every scalar property is freely
 * settable and nothing here computes or checks values. The two lists are created once per instance
 * and are meant to be filled in place.
 */
using System.Collections.Generic;

namespace UniversalSurvivorUnlocks
{
    public sealed class LocalPowerAssessment
    {
        /// <summary>
        /// Each new instance starts at 7 unless a caller overwrites it.
        /// </summary>
        public int AssessmentVersion { get; set; } = 7;
        public string SurvivorId { get; set; } = "";
        public string BodyName { get; set; } = "";
        public string DisplayName { get; set; } = "";
        public bool IsModded { get; set; }

        /// <summary>
        /// The property shares its type's name. C# still resolves CommunityPowerTier.Unknown in the
        /// initializer to the enum member.
        /// </summary>
        public CommunityPowerTier CommunityPowerTier { get; set; } = CommunityPowerTier.Unknown;

        public float LocalPowerScore { get; set; }
        public float CompositeIndex { get; set; }
        public float BodyIndex { get; set; }
        public float OffenseIndex { get; set; }
        public float SustainIndex { get; set; }
        public float DefenseIndex { get; set; }
        public float MobilityIndex { get; set; }
        public float ControlIndex { get; set; }
        public float UtilityIndex { get; set; }
        public float IndirectPowerIndex { get; set; }
        public float QuantitativePowerIndex { get; set; }
        public float QuantitativeRawIndex { get; set; }
        public float QuantitativeReliability { get; set; }
        public float QuantitativeCoverage { get; set; }
        public int QuantitativeSkillCount { get; set; }
        public int QuantitativeScoredSkillCount { get; set; }
        public int IndirectSignalCount { get; set; }
        public int HighConfidenceIndirectSignals { get; set; }
        public int MediumConfidenceIndirectSignals { get; set; }
        public int LowConfidenceIndirectSignals { get; set; }
        public float ResolvedPowerScore { get; set; }

        /// <summary>
        /// Four of these names match the SourceCount, IndependentSourceCount, Confidence and
        /// Consensus values that the catalog's TryGet sets on its assessment.
        /// </summary>
        public int CommunitySourceCount { get; set; }
        public int CommunityIndependentSourceCount { get; set; }
        public float CommunityConfidence { get; set; }
        public float CommunityConsensus { get; set; }
        public float CommunityAdjustment { get; set; }

        public float Confidence { get; set; }
        public float SemanticCoverage { get; set; }
        public int AggregateSkillCount { get; set; }
        public int DefaultLoadoutOptionCount { get; set; }
        public int ScoredSkillCount { get; set; }
        public int VersatilityCount { get; set; }
        public int HighConfidenceEvidence { get; set; }
        public int MediumConfidenceEvidence { get; set; }
        public int LowConfidenceEvidence { get; set; }
        /// <summary>
        /// These lists are get-only and start empty, so callers add to the existing lists instead
        /// of replacing them, and neither is null on a new instance.
        /// </summary>
        public List<SkillMagnitudeProfile> SkillMagnitudes { get; } = new List<SkillMagnitudeProfile>();
        public List<IndirectPowerSignal> IndirectSignals { get; } = new List<IndirectPowerSignal>();
    }
}
