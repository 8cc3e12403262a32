namespace UniversalSurvivorUnlocks
{
    /// <summary>
    /// Whose progress an objective counts: each player's own, the session's shared count, or one
    /// count for everyone read without a user.
    /// </summary>
    public enum MissionProgressScope
    {
        PerPlayer,
        Shared,
        Global
    }
}
