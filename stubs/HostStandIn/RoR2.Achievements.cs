// Stand-in for the game's achievements: their definitions, the achievement manager's list and the base class of achievement trackers.
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace RoR2
{
    public partial class AchievementDef
    {
        public string identifier;
        public string unlockableRewardIdentifier;
        public string nameToken;
        public string descriptionToken;
    }

    public static partial class AchievementManager
    {
        private static readonly List<AchievementDef> achievementDefs = new List<AchievementDef>();

        public static ReadOnlyCollection<AchievementDef> allAchievementDefs => achievementDefs.AsReadOnly();

        /// <summary>The host's content: an achievement the game or another mod defines.</summary>
        public static void AddAchievementDef(AchievementDef achievementDef)
        {
            achievementDefs.Add(achievementDef);
        }
    }
}

namespace RoR2.Achievements
{
    public abstract partial class BaseAchievement
    {
    }
}
