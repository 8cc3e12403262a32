namespace UniversalSurvivorUnlocks
{
    /// <summary>
    /// Mission template families scored by the compatibility resolver. The numbers follow the resolver's order and feed
    /// the generator's sort and fingerprint, so they must not change.
    /// </summary>
    public enum MissionTemplateFamily
    {
        Unknown = 0,
        CombatKills = 1,
        BossFinisher = 2,
        Execution = 3,
        CriticalHit = 4,
        Backstab = 5,
        StatusEffect = 6,
        HealingSupport = 7,
        DefenseSurvival = 8,
        MobilityTraversal = 9,
        AirborneCombat = 10,
        SummonMinion = 11,
        ResourceMastery = 12,
        MeleeCombat = 13,
        ProjectileCombat = 14,
        AreaControl = 15,
        SelfBuffMastery = 16
    }
}
