/*
 * Two enums for community power data; both put Unknown at zero so an unset value reads as Unknown,
 * and tiers rise from C up to SPlus.
 */
namespace UniversalSurvivorUnlocks;

public enum CommunityPowerSourceKind
{
    Unknown = 0,
    Reddit = 1,
    TierList = 2,
    CommunityAggregate = 3,
    GuideOrReview = 4,
}

public enum CommunityPowerTier
{
    Unknown = 0,
    C = 1,
    B = 2,
    A = 3,
    S = 4,
    SPlus = 5,
}
