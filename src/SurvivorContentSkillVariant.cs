/*
 * Holds one skill variant: its SkillDef, its texts and name token, its stable id, its position in
 * the family, whether it is the default, and its unlock record. Unlock starts as a fresh record,
 * which defaults to unlocked.
 */
using RoR2.Skills;

namespace UniversalSurvivorUnlocks
{
    /// <summary>
    /// Una variante de la familia de habilidades de una ranura.
    /// </summary>
    public class SurvivorContentSkillVariant
    {
        public SkillDef SkillDef { get; set; }
        public string StableId { get; set; } = "";
        public string InternalName { get; set; } = "";
        public string DisplayName { get; set; } = "";
        public string Description { get; set; } = "";
        public string NameToken { get; set; } = "";
        public int VariantIndex { get; set; }
        public bool IsDefaultVariant { get; set; }
        public SurvivorContentUnlock Unlock { get; set; } = new SurvivorContentUnlock();
    }
}
