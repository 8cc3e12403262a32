namespace UniversalSurvivorUnlocks
{
    /// <summary>
    /// The community's rating of one survivor as CommunityPowerCatalog folds its sources.
    /// </summary>
    public sealed class CommunityPowerAssessment
    {
        public string SurvivorId { get; set; } = "";
        public CommunityPowerTier Tier { get; set; } = CommunityPowerTier.Unknown;
        public int SourceCount { get; set; }
        public int IndependentSourceCount { get; set; }
        public float Confidence { get; set; }
        public float Consensus { get; set; }
        public bool IsKnown { get; set; }
    }
}
