using RoR2;

namespace UniversalSurvivorUnlocks
{
    /// <summary>
    /// One game event as a handler hands it to the evaluator: the player who earns it, the body
    /// that acted (the player's or a minion's), the target and, for skill events, the skill.
    /// </summary>
    public sealed class MissionEventContext
    {
        public CharacterMaster PlayerMaster { get; set; }
        public CharacterBody PlayerBody { get; set; }
        public CharacterBody ActionBody { get; set; }
        public CharacterBody TargetBody { get; set; }
        public GenericSkill ActivatedSkill { get; set; }
        public string EventType { get; set; } = "";
        public bool IsFatalHit { get; set; }
    }
}
