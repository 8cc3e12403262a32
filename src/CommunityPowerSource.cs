/*
 * Carries one piece of tier evidence for a survivor as mutable properties, with non-null string
 * defaults. The catalog reads SurvivorId, SourceId, IndependentGroupId, Tier, Weight and
 * IsPowerFocused from it.
 */
namespace UniversalSurvivorUnlocks
{
    public sealed class CommunityPowerSource
    {
        public string SurvivorId { get; set; } = "";
        public string SourceId { get; set; } = "";
        public CommunityPowerSourceKind Kind { get; set; } = CommunityPowerSourceKind.Unknown;
        public CommunityPowerTier Tier { get; set; } = CommunityPowerTier.Unknown;
        public string IndependentGroupId { get; set; } = "";
        public string SourceTitle { get; set; } = "";
        public string SourceReference { get; set; } = "";
        public string EvidenceLabel { get; set; } = "";
        public string NormalizationBasis { get; set; } = "";
        public string Context { get; set; } = "General";
        public string ObservedVersion { get; set; } = "";
        public string PublishedDate { get; set; } = "";
        /// <summary>
        /// Register clamps this value into 0.1..1 in place, so the default of 1 is already the
        /// maximum.
        /// </summary>
        public float Weight { get; set; } = 1f;
        public bool IsPowerFocused { get; set; } = true;
    }
}
