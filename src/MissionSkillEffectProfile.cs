/*
 * Data holder for one observed skill effect: its kind, source, detail and confidence. These
 * default to Unknown, empty strings and Low.
 */
namespace UniversalSurvivorUnlocks
{
    public sealed class MissionSkillEffectProfile
    {
        public MissionSkillEffectKind Kind { get; set; } = MissionSkillEffectKind.Unknown;
        public string Source { get; set; } = "";
        public string Detail { get; set; } = "";
        public MissionEvidenceConfidence Confidence { get; set; } = MissionEvidenceConfidence.Low;
    }
}
