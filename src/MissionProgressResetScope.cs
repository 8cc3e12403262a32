namespace UniversalSurvivorUnlocks
{
    /// <summary>
    /// When an objective's unfinished progress is cleared: at run start only, or also at each new
    /// stage.
    /// </summary>
    public enum MissionProgressResetScope
    {
        Run,
        Stage
    }
}
