/*
 * Holds one generated mission blueprint as plain settable properties with no logic of its own, so
 * whatever builds or reads a candidate fills in and interprets every field.
 */
namespace UniversalSurvivorUnlocks
{
    /// <summary>
    /// One generated mission blueprint for one survivor: the chosen family, the seed that
    /// chose it, its scores and its parameter plan.
    /// </summary>
    public sealed class GeneratedMissionCandidate
    {
        public int GeneratorVersion { get; set; }
        /// <summary>
        /// Every string property starts as empty rather than null, so readers can compare or
        /// concatenate them without a null check unless something later assigns null.
        /// </summary>
        public string CandidateId { get; set; } = "";
        public string TemplateId { get; set; } = "";
        public string SurvivorId { get; set; } = "";
        public string BodyName { get; set; } = "";
        public string DisplayName { get; set; } = "";
        public MissionTemplateFamily Family { get; set; } = MissionTemplateFamily.Unknown;
        public ChallengeTier ChallengeTier { get; set; } = ChallengeTier.Tier3;
        public GameplayComplexityLevel GameplayComplexity { get; set; } = GameplayComplexityLevel.Level3;
        public float CompatibilityScore { get; set; }
        public float DistinctivenessScore { get; set; }
        public float PerformerAvailabilityScore { get; set; }
        public float SelectionScore { get; set; }
        public int AlternativePerformerCount { get; set; }
        public int UnlockedAlternativePerformerCount { get; set; }
        public string GenerationNonce { get; set; } = "";
        public string StableSeed { get; set; } = "";
        public uint SeedHash { get; set; }
        public string ProfileFingerprint { get; set; } = "";
        public bool RequiresTargetUsage { get; set; }
        public bool IsTemporary { get; set; }
        public bool IsFallbackOnly { get; set; }
        public bool AuthoredMissionOverridesGenerated { get; set; }
        /// <summary>
        /// Parameters has no initializer, so it stays null until a plan is assigned; readers of a
        /// freshly constructed candidate must check it.
        /// </summary>
        public GeneratedMissionParameterPlan Parameters { get; set; }
    }
}
