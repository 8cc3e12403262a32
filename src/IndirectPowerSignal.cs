/*
 * Holds one indirect power signal tied to a skill id, with a raw contribution that starts at 0 and
 * a confidence that defaults to Low.
 */
namespace UniversalSurvivorUnlocks
{
    public sealed class IndirectPowerSignal
    {
        public IndirectPowerSignalKind Kind { get; set; } = IndirectPowerSignalKind.Unknown;
        public string SkillStableId { get; set; } = "";
        public string Detail { get; set; } = "";

        public float RawContribution { get; set; }
        public MissionEvidenceConfidence Confidence { get; set; } = MissionEvidenceConfidence.Low;
    }
}
