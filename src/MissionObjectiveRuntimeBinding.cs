namespace UniversalSurvivorUnlocks
{
    /// <summary>
    /// One objective of one mission bound for the current run. MissionId is the body name of the
    /// survivor the mission unlocks.
    /// </summary>
    public sealed class MissionObjectiveRuntimeBinding
    {
        public string MissionId { get; set; }
        public string BodyName { get; set; } = "";
        public MissionDefinition Mission { get; set; }
        public MissionRoute Route { get; set; }
        public int RouteIndex { get; set; }
        public MissionObjective Objective { get; set; }
        public int ObjectiveIndex { get; set; }
        public string StorageObjectiveId { get; set; } = "";
    }
}
