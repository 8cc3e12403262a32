namespace UniversalSurvivorUnlocks
{
    /// <summary>
    /// The body's base stats as the CharacterBody declares them; 0 when a stat cannot be read.
    /// </summary>
    public sealed class MissionBodyProfile
    {
        public float BaseMaxHealth { get; set; }
        public float BaseRegen { get; set; }
        public float BaseDamage { get; set; }
        public float BaseMoveSpeed { get; set; }
        public float BaseAcceleration { get; set; }
        public float BaseJumpPower { get; set; }
        public float BaseArmor { get; set; }
        public float BaseAttackSpeed { get; set; }
        public float BaseCrit { get; set; }
        public int BaseJumpCount { get; set; }
    }
}
