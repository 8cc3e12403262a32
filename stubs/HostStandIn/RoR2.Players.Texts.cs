// Stand-in for the players the victory records read: player masters with their body prefab and network user, the local user's network user, the profile's file name and unlock event.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using UnityEngine;

namespace RoR2
{
    public partial class CharacterMaster : MonoBehaviour
    {
        private CharacterBody body;

        public GameObject bodyPrefab { get; set; }
        public PlayerCharacterMasterController playerCharacterMasterController => GetComponent<PlayerCharacterMasterController>();

        public CharacterBody GetBody() => body != null ? body : null;
    }

    public partial class PlayerCharacterMasterController : MonoBehaviour
    {
        private static readonly List<PlayerCharacterMasterController> instancesList = new List<PlayerCharacterMasterController>();

        public static ReadOnlyCollection<PlayerCharacterMasterController> instances { get; } = instancesList.AsReadOnly();

        public CharacterMaster master => GetComponent<CharacterMaster>();
        public NetworkUser networkUser { get; set; }

        private void Awake()
        {
            instancesList.Add(this);
        }

        private void OnDestroy()
        {
            instancesList.Remove(this);
        }
    }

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

        private static void RaiseUnlockableGranted(UserProfile profile, UnlockableDef unlockableDef) => onUnlockableGranted?.Invoke(profile, unlockableDef);
    }
}
