namespace UniversalSurvivorUnlocks
{
    /// <summary>
    /// How a skill variant is used in play. Active is the default.
    /// </summary>
    public enum MissionSkillUsageKind
    {
        Active = 0,
        Passive,
        AuxiliaryActive,
        LoadoutOption
    }
}
