using System;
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
