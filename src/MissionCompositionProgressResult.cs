using RoR2;

namespace UniversalSurvivorUnlocks
{
    /// <summary>
    /// What the evaluator did with one event. When Accepted is false nothing was stored and the
    /// values describe the state as it was.
    /// </summary>
    public sealed class MissionCompositionProgressResult
    {
        public bool Accepted { get; set; }
        public string Reason { get; set; } = "";
        public double PreviousValue { get; set; }
        public double CurrentValue { get; set; }
        public double RequiredValue { get; set; }
        public MissionProgressScope ProgressScope { get; set; }
        public NetworkUser CompletingNetworkUser { get; set; }
        public bool ObjectiveCompleted { get; set; }
        public bool MissionCompleted { get; set; }
        public int RouteIndex { get; set; }
        public string RouteId { get; set; } = "";
        public string ObjectiveId { get; set; } = "";
    }
}
