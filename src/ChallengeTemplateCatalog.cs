/*
 * Two enums for challenges: tiers valued 1 to 5, so a zero default names no tier, and the kind of
 * content a challenge targets.
 */
namespace UniversalSurvivorUnlocks;

public enum ChallengeTier
{
    Tier1 = 1,
    Tier2 = 2,
    Tier3 = 3,
    Tier4 = 4,
    Tier5 = 5
}

public enum ChallengeTargetKind
{
    Survivor = 0,
    Skill = 1,
    Skin = 2,
    Weapon = 3,
    Other = 4
}
