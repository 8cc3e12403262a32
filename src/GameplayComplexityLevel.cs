/*
 * Five complexity levels valued 1 to 5; the zero default matches no named level.
 */
namespace UniversalSurvivorUnlocks;

public enum GameplayComplexityLevel
{
    Level1 = 1,
    Level2 = 2,
    Level3 = 3,
    Level4 = 4,
    Level5 = 5
}
