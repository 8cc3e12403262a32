/*
 * Lists what a SkillMagnitudeSignal's Value measures, from percentages and flat armor amounts to
 * time windows, counts and leverage markers.
 */
namespace UniversalSurvivorUnlocks
{
    /// <summary>
    /// None is the sentinel that SkillMagnitudeAnalyzer refuses to record.
    /// </summary>
    public enum SkillMagnitudeSignalKind
    {
        /// <summary>
        /// None is 0, so a default value of this enum is None. The members after it number upward
        /// in declared order, and reordering them changes their values.
        /// </summary>
        None = 0,
        MaxHealthDamagePercent,
        ScalingPerTarget,
        ScalingPerStack,
        HealingPercent,
        BarrierPercent,
        DamagePercent,
        InvulnerabilityWindow,
        InvisibilityWindow,
        CrowdControlDuration,
        ResourceGain,
        ResourceCost,
        MultiHit,
        DamageMultiplier,
        AttackSpeedBonusPercent,
        MoveSpeedBonusPercent,
        DamageReductionPercent,
        ArmorReductionFlat,
        ArmorBonusFlat,
        CriticalLeverage,
        ExecutionLeverage,
        CooldownReset,
        CooldownEfficiency,
        AreaCoverage,
        ConditionalSynergy
    }
}
