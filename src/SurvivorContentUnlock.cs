namespace UniversalSurvivorUnlocks
{
    /// <summary>
    /// Registro de desbloqueo de un survivor o de una variante de habilidad, según el perfil local.
    /// </summary>
    public class SurvivorContentUnlock
    {
        public SurvivorContentUnlockSource Source { get; set; }

        /// <summary>True when an unlockable guards the content.</summary>
        public bool HasRequirement { get; set; }

        public bool IsUnlocked { get; set; } = true;
    }
}
