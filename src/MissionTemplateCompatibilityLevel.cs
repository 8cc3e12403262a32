namespace UniversalSurvivorUnlocks
{
    /// <summary>
    /// Declared in ascending order; callers compare levels with &lt; and &gt;=.
    /// </summary>
    public enum MissionTemplateCompatibilityLevel
    {
        Incompatible = 0,
        Weak = 1,
        Compatible = 2,
        Strong = 3,
        Preferred = 4
    }
}
