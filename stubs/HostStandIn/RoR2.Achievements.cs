// Stand-in for the game's achievements: their definitions, the achievement manager's list and the base class of achievement trackers.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using RoR2.ContentManagement;

namespace RoR2
{
    public partial class AchievementDef
    {
        public string identifier;
        public string unlockableRewardIdentifier;
        public string nameToken;
        public string descriptionToken;
        public System.Type type;
        public System.Type serverTrackerType;
    }

    public static partial class AchievementManager
    {
        private static readonly List<AchievementDef> achievementDefs = new List<AchievementDef>();

        public static ReadOnlyCollection<AchievementDef> allAchievementDefs => achievementDefs.AsReadOnly();

        /// <summary>
        /// The host's content: an achievement the game or another mod defines. Like the game's
        /// collection step, it gives the rewarded unlockable its how-to and unlocked texts.
        /// </summary>
        public static void AddAchievementDef(AchievementDef achievementDef)
        {
            achievementDefs.Add(achievementDef);
            UnlockableDef reward = ContentManager.allLoadedContentPacks
                .SelectMany(pack => pack.unlockableDefs)
                .FirstOrDefault(unlockable => unlockable != null && unlockable.cachedName == achievementDef.unlockableRewardIdentifier);
            if (reward == null)
            {
                return;
            }

            reward.getHowToUnlockString = () => Language.GetStringFormatted("UNLOCK_VIA_ACHIEVEMENT_FORMAT", Language.GetString(achievementDef.nameToken), Language.GetString(achievementDef.descriptionToken));
            reward.getUnlockedString = () => Language.GetStringFormatted("UNLOCKED_FORMAT", Language.GetString(achievementDef.nameToken), Language.GetString(achievementDef.descriptionToken));
        }
    }
}

namespace RoR2.Achievements
{
    public abstract partial class BaseAchievement
    {
    }
}
