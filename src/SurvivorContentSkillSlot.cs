namespace UniversalSurvivorUnlocks
{
    /// <summary>
    /// Ranura de una habilidad en el SkillLocator del cuerpo.
    /// </summary>
    public enum SurvivorContentSkillSlot
    {
        Primary,
        Secondary,
        Utility,
        Special,
        Passive,
        Extra
    }
}
