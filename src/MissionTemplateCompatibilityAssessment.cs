using System.Collections.Generic;

namespace UniversalSurvivorUnlocks
{
    public sealed class MissionTemplateCompatibilityAssessment
    {
        public int ResolverVersion { get; set; } = 1;
        public string SurvivorId { get; set; } = "";
        public string BodyName { get; set; } = "";
        public string DisplayName { get; set; } = "";
        public MissionTemplateFamily Family { get; set; } = MissionTemplateFamily.Unknown;
        public bool IsModded { get; set; }
        public bool HasOriginalUnlock { get; set; }
        public bool LacksOriginalUnlock { get; set; }
        public float ThemeScore { get; set; }
        public float PerformerFeasibilityScore { get; set; }
        public float TierFitScore { get; set; }
        public float CompatibilityScore { get; set; }
        public MissionTemplateCompatibilityLevel CompatibilityLevel { get; set; } = MissionTemplateCompatibilityLevel.Incompatible;
        public ChallengeTier ChallengeTier { get; set; } = ChallengeTier.Tier3;
        public GameplayComplexityLevel GameplayComplexity { get; set; } = GameplayComplexityLevel.Level3;
        public List<string> SupportingSignals { get; } = new List<string>();
        public List<string> SupportingSkillIds { get; } = new List<string>();
        public bool RequiresTargetUsage { get; set; }
        public int AlternativePerformerCount { get; set; }
        public int UnlockedAlternativePerformerCount { get; set; }
    }
}
