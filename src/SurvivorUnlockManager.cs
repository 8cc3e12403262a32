using System;
using System.Collections.Generic;
using System.Linq;
using BepInEx.Logging;
using RoR2;

namespace UniversalSurvivorUnlocks
{
    /// <summary>
    /// Decides whether a survivor's unlock is governed by its USU challenge, keeps such survivors
    /// locked behind an unlockable, and tells whether a player still lacks it.
    /// </summary>
    public static class SurvivorUnlockManager
    {
        /// <summary>
        /// An enabled challenge governs unless the effective provider is the survivor's own
        /// original unlock.
        /// </summary>
        public static bool RequiresCustomUnlock(SurvivorJsonEntry entry)
        {
            if (entry?.Challenge == null || !entry.Challenge.Enabled)
                return false;

            UnlockProviderKind provider = UnlockProviderPolicy.ResolveEffectiveProvider(entry, UnlockProviderPolicy.HasStoredOriginalUnlock(entry));
            return provider != UnlockProviderKind.Original;
        }

        public static SurvivorDef FindSurvivorDef(string bodyName)
        {
            if (string.IsNullOrWhiteSpace(bodyName))
                return null;

            return SurvivorCatalog.survivorDefs.FirstOrDefault(d => d != null && d.bodyPrefab != null
                && string.Equals(d.bodyPrefab.name, bodyName.Trim(), StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Gives a governed survivor without an unlockable one of its own, so it stays locked until
        /// its mission grants it. Returns the survivor's unlockable, or null when it is not installed.
        /// </summary>
        public static UnlockableDef EnsureUnlockable(string bodyName, ManualLogSource logger)
        {
            SurvivorDef survivor = FindSurvivorDef(bodyName);
            if (survivor == null)
                return null;

            if (survivor.unlockableDef == null)
            {
                survivor.unlockableDef = new UnlockableDef
                {
                    cachedName = "Characters.USU." + bodyName.Trim(),
                    nameToken = survivor.displayNameToken
                };
                UsuLog.Verbose(logger, "[UNLOCK] Superviviente bloqueado por su misión | Body: " + bodyName + " | Unlockable: " + survivor.unlockableDef.cachedName);
            }

            return survivor.unlockableDef;
        }

        /// <summary>
        /// Registers one achievement per enabled challenge that governs an installed survivor, with
        /// ChallengeManager's types, rewarding the survivor's unlockable. Returns how many were added.
        /// </summary>
        public static int RegisterChallengeAchievements(ManualLogSource logger)
        {
            SurvivorJsonFile config = SurvivorJsonManager.CurrentConfig;
            if (config?.AvailableSurvivors == null)
                return 0;

            int registered = 0;
            foreach (KeyValuePair<string, SurvivorJsonEntry> pair in config.AvailableSurvivors)
            {
                SurvivorJsonEntry entry = pair.Value;
                string body = string.IsNullOrWhiteSpace(entry?.BodyName) ? pair.Key : entry.BodyName.Trim();
                if (!RequiresCustomUnlock(entry))
                    continue;

                UnlockableDef unlockable = EnsureUnlockable(body, logger);
                string identifier = "USU_" + body + "_UNLOCK";
                if (unlockable == null || AchievementManager.allAchievementDefs.Any(d => d != null && d.identifier == identifier))
                    continue;

                string tokenPrefix = SurvivorLocalization.GetOfficialTokenPrefix(body);
                AchievementManager.AddAchievementDef(new AchievementDef
                {
                    identifier = identifier,
                    unlockableRewardIdentifier = unlockable.cachedName,
                    nameToken = tokenPrefix + "_ACHIEVEMENT_NAME",
                    descriptionToken = tokenPrefix + "_ACHIEVEMENT_DESCRIPTION",
                    type = ChallengeManager.GetAchievementType(entry.Challenge),
                    serverTrackerType = ChallengeManager.GetServerTrackerType(entry.Challenge)
                });
                registered++;
            }

            logger?.LogInfo("[ACHIEVEMENTS] Logros de desafíos registrados: " + registered);
            return registered;
        }

        /// <summary>True while the player's profile lacks the survivor's unlockable (or cannot be read).</summary>
        public static bool IsLockedFor(string bodyName, NetworkUser user)
        {
            UnlockableDef unlockable = FindSurvivorDef(bodyName)?.unlockableDef;
            if (unlockable == null)
                return false;

            UserProfile profile = user?.localUser?.userProfile;
            return profile == null || !profile.HasUnlockable(unlockable);
        }
    }
}
