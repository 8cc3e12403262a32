namespace UniversalSurvivorUnlocks
{
    /// <summary>
    /// The effect a skill shows. Unknown is the default and is never recorded.
    /// </summary>
    public enum MissionSkillEffectKind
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
        Resource,
        CriticalHit,
        Backstab,
        Execution,
        Projectile,
        AreaEffect,
        Melee,
        CrowdControl
    }
}
