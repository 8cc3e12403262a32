using RoR2;

namespace UniversalSurvivorUnlocks
{
    /// <summary>
    /// Decides what the logbook may show of a survivor for the local player: its lore is revealed
    /// once the survivor is unlocked on the first local profile.
    /// </summary>
    internal static class SurvivorLogbookResolver
    {
        internal sealed class Entry
        {
            internal Entry(bool canRevealLore)
            {
                CanRevealLore = canRevealLore;
            }

            internal bool CanRevealLore { get; }
        }

        /// <summary>
        /// A survivor without an unlockable is always revealed. Otherwise the first local profile
        /// decides; with no profile signed in, the unlock state the catalog recorded is used.
        /// </summary>
        internal static Entry Resolve(SurvivorContentProfile profile)
        {
            if (profile == null)
            {
                return new Entry(false);
            }

            UnlockableDef unlockable = profile.SurvivorDef != null ? profile.SurvivorDef.unlockableDef : null;
            if (unlockable == null)
            {
                return new Entry(true);
            }

            UserProfile local = LocalUserManager.GetFirstLocalUser()?.userProfile;
            if (local != null)
            {
                return new Entry(local.HasUnlockable(unlockable));
            }

            return new Entry(profile.SurvivorUnlock != null && profile.SurvivorUnlock.IsUnlocked);
        }
    }
}
