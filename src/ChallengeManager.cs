using System;
using HarmonyLib;
using RoR2;
using RoR2.Achievements;
using RoR2.Stats;

namespace UniversalSurvivorUnlocks
{
    /// <summary>
    /// Supplies the achievement and server tracker types for survivor challenges.
    /// </summary>
    public static class ChallengeManager
    {
        /// <summary>
        /// Every challenge gets the same achievement type. The challenge argument is not read.
        /// </summary>
        public static Type GetAchievementType(SurvivorChallengeJson challenge)
        {
            return typeof(UniversalSurvivorAchievement);
        }

        public static Type GetServerTrackerType(SurvivorChallengeJson challenge)
        {
            return null;
        }
    }
}
