/*
 * Confidence levels with Low at zero, so an unset value reads as Low.
 */
namespace UniversalSurvivorUnlocks;

public enum MissionEvidenceConfidence
{
    Low = 0,
    Medium = 10,
    High = 20
}
