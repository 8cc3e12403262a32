/*
 * Immutable record of one skill activation: the player's master and body, the skill with its slot
 * and labels, and the run time at which it fired. The constructor turns null strings into empty
 * ones, so readers can compare text without null checks.
 */
using RoR2;

namespace UniversalSurvivorUnlocks
{
    /// <summary>
    /// Recent skill activation record with the run time at which it happened.
    /// </summary>
    public sealed class MissionRecentSkillUse
    {
        public RoR2.CharacterMaster PlayerMaster { get; }
        public RoR2.CharacterBody PlayerBody { get; }
        public RoR2.GenericSkill Skill { get; }
        public string Slot { get; }
        public string SkillToken { get; }
        public string SkillName { get; }
        public float RunTime { get; }

        public MissionRecentSkillUse(RoR2.CharacterMaster playerMaster, RoR2.CharacterBody playerBody, RoR2.GenericSkill skill,
                                     string slot, string skillToken, string skillName, float runTime)
        {
            PlayerMaster = playerMaster;
            PlayerBody = playerBody;
            Skill = skill;
            // Only the three strings are normalized; master, body, skill and run time are stored
            // exactly as passed, so they may be null.
            Slot = slot ?? "";
            SkillToken = skillToken ?? "";
            SkillName = skillName ?? "";
            RunTime = runTime;
        }
    }
}
