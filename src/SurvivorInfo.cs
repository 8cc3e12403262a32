using RoR2;

namespace UniversalSurvivorUnlocks
{
    /// <summary>
    /// Datos de un survivor instalado, leídos del SurvivorCatalog del juego y de su content pack.
    /// </summary>
    public class SurvivorInfo
    {
        public SurvivorDef SurvivorDef { get; set; }
        public string BodyName { get; set; } = "";
        public string DisplayName { get; set; } = "";
        public string InternalName { get; set; } = "";
        public string ContentPackIdentifier { get; set; } = "";
        public string SourceAssembly { get; set; } = "";
        public bool IsModded { get; set; }
        public SurvivorStatus Status { get; set; }

        /// <summary>True when the game itself locks the survivor behind an unlockable.</summary>
        public bool HasOriginalUnlock { get; set; }
    }
}
