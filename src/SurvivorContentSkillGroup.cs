using System.Collections.Generic;

namespace UniversalSurvivorUnlocks
{
    /// <summary>
    /// Las variantes de una ranura de habilidad (GenericSkill) del cuerpo.
    /// </summary>
    public class SurvivorContentSkillGroup
    {
        public SurvivorContentSkillSlot Slot { get; set; }

        public List<SurvivorContentSkillVariant> Variants { get; } = new List<SurvivorContentSkillVariant>();
    }
}
