namespace UniversalSurvivorUnlocks
{
    /// <summary>
    /// The tunable numbers of a generated mission: objective kind, amount, reset scope and
    /// limits, as DeterministicMissionGenerator plans them for the candidate's tier.
    /// </summary>
    public sealed class GeneratedMissionParameterPlan
    {
        public string PerformerPolicy { get; set; } = "";
        public string ObjectiveKind { get; set; } = "Unknown";
        public string ResetScope { get; set; } = "Run";
        public int Amount { get; set; } = 1;
        public int RepeatCount { get; set; } = 1;
        public float TimeLimitSeconds { get; set; }
        public string Notes { get; set; } = "";
    }
}
