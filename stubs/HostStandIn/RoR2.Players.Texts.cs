// Stand-in for the players the victory records read: the local user's network user, the profile's file name and unlock event.
using System;

namespace RoR2
{
    public partial class LocalUser
    {
        /// <summary>The network user this local player plays as in the current session.</summary>
        public NetworkUser currentNetworkUser { get; set; }
    }

    public partial class UserProfile
    {
        /// <summary>The profile's save file name.</summary>
        public string fileName;

        /// <summary>Raised when a profile gains an unlockable it did not hold.</summary>
        public static event Action<UserProfile, UnlockableDef> onUnlockableGranted;
    }
}
