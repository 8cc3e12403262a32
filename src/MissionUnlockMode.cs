namespace UniversalSurvivorUnlocks
{
    /// <summary>
    /// A quién recompensa una misión completada.
    /// </summary>
    public enum MissionUnlockMode
    {
        Individual,
        Cooperative,
        Mixed
    }
}
