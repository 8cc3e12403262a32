using System.Collections.Generic;
using RoR2;
using UnityEngine;

namespace UniversalSurvivorUnlocks
{
    /// <summary>
    /// Perfil de contenido de un survivor instalado: cuerpo, origen, habilidades por ranura y
    /// variante, y estado de desbloqueo del perfil local.
    /// </summary>
    public class SurvivorContentProfile
    {
        public SurvivorInfo SurvivorInfo { get; set; }
        public SurvivorDef SurvivorDef { get; set; }
        public GameObject BodyPrefab { get; set; }
        public string BodyName { get; set; } = "";
        public string DisplayName { get; set; } = "";
        public string SourceIdentifier { get; set; } = "";
        public string SourceAssembly { get; set; } = "";
        public SurvivorContentUnlock SurvivorUnlock { get; set; }
        public List<SurvivorContentSkillGroup> SkillGroups { get; } = new List<SurvivorContentSkillGroup>();
    }
}
