/*
 * Carries, as plain settable properties with defaults and no behaviour of its own, one challenge
 * target's identity, its power and community figures, its complexity, and its resolved tier
 * together with the label and version of the resolver that produced it.
 */
using Newtonsoft.Json;

namespace UniversalSurvivorUnlocks
{
    public sealed class ChallengeTierAssessment
    {
        public bool IsModded { get; set; }
        /// <summary>
        /// Defaults describe a survivor target at Tier3 and complexity Level3 with an Unknown
        /// community tier, so an instance whose properties are never set reads as that.
        /// </summary>
        public ChallengeTargetKind TargetKind { get; set; } = ChallengeTargetKind.Survivor;
        public string TargetId { get; set; } = "";
        public string OwnerSurvivorId { get; set; } = "";
        public string BodyName { get; set; } = "";
        public string DisplayName { get; set; } = "";
        public float LocalPowerScore { get; set; }
        public float ResolvedPowerScore { get; set; }
        public int PowerBand { get; set; }
        public float EffectivePowerIndex { get; set; }
        public int CommunitySourceCount { get; set; }
        public int CommunityIndependentSourceCount { get; set; }
        public float CommunityConfidence { get; set; }
        public CommunityPowerTier CommunityPowerTier { get; set; } = CommunityPowerTier.Unknown;
        public float CommunityConsensus { get; set; }
        public float CommunityAdjustment { get; set; }
        public float ComplexityIndex { get; set; }
        public GameplayComplexityLevel GameplayComplexity { get; set; } = GameplayComplexityLevel.Level3;
        public float ChallengeScore { get; set; }
        public float Confidence { get; set; }
        public float Coverage { get; set; }
        public ChallengeTier ResolvedTier { get; set; } = ChallengeTier.Tier3;
        /// <summary>
        /// ResolutionSource and ResolverVersion keep these fixed values unless a caller sets them.
        /// </summary>
        public string ResolutionSource { get; set; } = "G4LocalAnchor+ResolvedDelta";
        public int ResolverVersion { get; set; } = 2;
    }
}
