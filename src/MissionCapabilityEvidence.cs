namespace UniversalSurvivorUnlocks
{
    /// <summary>
    /// Why a capability was recorded: the skill, the pass that found it and its confidence.
    /// </summary>
    public sealed class MissionCapabilityEvidence
    {
        public MissionProfileCapability Capability { get; set; } = MissionProfileCapability.Unknown;
        public string SkillStableId { get; set; } = "";
        public string Source { get; set; } = "";
        public string Detail { get; set; } = "";
        public MissionEvidenceConfidence Confidence { get; set; } = MissionEvidenceConfidence.Low;
    }
}
