namespace UniversalSurvivorUnlocks
{
    /// <summary>
    /// Estado del desbloqueo original del contenido.
    /// </summary>
    public enum OriginalUnlockState
    {
        NoUnlockSystem,
        HasUnlockSystem,
        UnlockedByDefault
    }
}
