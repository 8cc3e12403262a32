namespace UniversalSurvivorUnlocks
{
    /// <summary>
    /// What a survivor or one of its skills can do. Unknown is the default and is never recorded.
    /// </summary>
    public enum MissionProfileCapability
    {
        Unknown = 0,
        Damage,
        Mobility,
        Airborne,
        StatusEffect,
        SummonMinion,
        Healing,
        Defense,
        SelfBuff,
        ResourceMechanic,
        CriticalHit,
        Backstab,
        Execution
    }
}
