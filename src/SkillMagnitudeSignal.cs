namespace UniversalSurvivorUnlocks
{
    /// <summary>
    /// One number read from a skill's text: what it measures, its value and how sure the reading is.
    /// </summary>
    public sealed class SkillMagnitudeSignal
    {
        public SkillMagnitudeSignalKind Kind { get; set; } = SkillMagnitudeSignalKind.None;
        public float Value { get; set; }
        public MissionEvidenceConfidence Confidence { get; set; } = MissionEvidenceConfidence.Low;
        public string Detail { get; set; } = "";
    }
}
