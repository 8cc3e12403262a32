namespace UniversalSurvivorUnlocks
{
    /// <summary>
    /// De dónde viene el desbloqueo de un survivor o de una variante de habilidad.
    /// </summary>
    public enum SurvivorContentUnlockSource
    {
        None,
        Original,
        UnlockedByDefault
    }
}
