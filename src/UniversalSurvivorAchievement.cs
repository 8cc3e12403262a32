using RoR2;
using RoR2.Achievements;
using RoR2.Stats;

namespace UniversalSurvivorUnlocks
{
    /// <summary>
    /// Universal Survivor Achievement.
    /// </summary>
    public class UniversalSurvivorAchievement : BaseAchievement
    {
    }
}
