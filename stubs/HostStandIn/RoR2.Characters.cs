// Stand-in for the game's characters: masters, player controllers, network users' masters and unlock delivery, bodies' runtime parts, teams and minions.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using UnityEngine;

namespace RoR2
{
    public enum TeamIndex
    {
        None = -1,
        Neutral = 0,
        Player = 1,
        Monster = 2
    }

    public partial class TeamComponent : MonoBehaviour
    {
        public TeamIndex teamIndex { get; set; } = TeamIndex.None;
    }

    public partial class MinionOwnership : MonoBehaviour
    {
        public CharacterMaster ownerMaster { get; set; }
    }

    public partial class CharacterMaster : MonoBehaviour
    {
        private CharacterBody body;

        public GameObject bodyPrefab { get; set; }
        public TeamIndex teamIndex { get; set; } = TeamIndex.Neutral;
        public bool isBoss { get; set; }
        public Inventory inventory => GetComponent<Inventory>();
        public MinionOwnership minionOwnership => GetComponent<MinionOwnership>();
        public PlayerCharacterMasterController playerCharacterMasterController => GetComponent<PlayerCharacterMasterController>();

        public CharacterBody GetBody() => body != null ? body : null;

        /// <summary>Runs the OnInventoryChanged hook chain; the inventory calls it after each change.</summary>
        public void OnInventoryChanged()
        {
            On.RoR2.CharacterMaster.Invoke_OnInventoryChanged(this, self => { });
        }

        /// <summary>The host spawns this master's body from its body prefab (or a bare body named after it).</summary>
        public CharacterBody SpawnBody()
        {
            if (body != null)
            {
                Destroy(body.gameObject);
            }

            GameObject bodyObject = bodyPrefab != null ? Instantiate(bodyPrefab) : new GameObject("Body");
            CharacterBody spawned = bodyObject.GetComponent<CharacterBody>() ?? bodyObject.AddComponent<CharacterBody>();
            TeamComponent team = bodyObject.GetComponent<TeamComponent>() ?? bodyObject.AddComponent<TeamComponent>();
            team.teamIndex = teamIndex;
            if (bodyObject.GetComponent<HealthComponent>() == null)
            {
                bodyObject.AddComponent<HealthComponent>();
            }

            if (bodyObject.GetComponent<CharacterMotor>() == null)
            {
                bodyObject.AddComponent<CharacterMotor>();
            }

            if (bodyObject.GetComponent<Interactor>() == null)
            {
                bodyObject.AddComponent<Interactor>();
            }

            spawned.master = this;
            body = spawned;
            return spawned;
        }

        /// <summary>The host creates a non-player master of the given team and spawns its body.</summary>
        public static CharacterMaster Spawn(string bodyName, TeamIndex team, CharacterMaster owner = null)
        {
            GameObject masterObject = new GameObject(bodyName.Replace("Body", "") + "Master");
            CharacterMaster master = masterObject.AddComponent<CharacterMaster>();
            masterObject.AddComponent<Inventory>();
            master.teamIndex = team;
            if (owner != null)
            {
                masterObject.AddComponent<MinionOwnership>().ownerMaster = owner;
            }

            master.bodyPrefab = BodyCatalog.GetBodyPrefab(BodyCatalog.FindBodyIndex(bodyName));
            CharacterBody spawned = master.SpawnBody();
            if (master.bodyPrefab == null)
            {
                spawned.gameObject.name = bodyName;
            }

            return master;
        }

        public static CharacterMaster SpawnMonster(string bodyName) => Spawn(bodyName, TeamIndex.Monster);

        public CharacterMaster SpawnMinion(string bodyName) => Spawn(bodyName, teamIndex, this);

        internal static CharacterMaster CreatePlayerMaster(NetworkUser user)
        {
            GameObject masterObject = new GameObject("PlayerMaster");
            CharacterMaster master = masterObject.AddComponent<CharacterMaster>();
            masterObject.AddComponent<Inventory>();
            master.teamIndex = TeamIndex.Player;
            master.bodyPrefab = BodyCatalog.GetBodyPrefab(user.bodyIndexPreference);
            PlayerCharacterMasterController pcm = masterObject.AddComponent<PlayerCharacterMasterController>();
            pcm.networkUser = user;
            user.masterObject = masterObject;
            return master;
        }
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

    public partial struct NetworkUserId
    {
        public ulong value;
        public byte subId;
        public string strValue;
    }

    public partial class NetworkUser : MonoBehaviour
    {
        private static readonly List<NetworkUser> instancesList = new List<NetworkUser>();

        public static ReadOnlyCollection<NetworkUser> readOnlyInstancesList { get; } = instancesList.AsReadOnly();

        public NetworkUserId id { get; set; }
        public LocalUser localUser { get; set; }
        public BodyIndex bodyIndexPreference { get; set; } = BodyIndex.None;
        public GameObject masterObject { get; set; }
        public CharacterMaster master => masterObject != null ? masterObject.GetComponent<CharacterMaster>() : null;

        /// <summary>
        /// The host connects a player: its id comes from its name (a platform id is stable across
        /// sessions), its body preference from the body name.
        /// </summary>
        public static NetworkUser Connect(string userName, string bodyName, LocalUser localUser = null)
        {
            NetworkUser user = new GameObject("NetworkUser " + userName, typeof(UnityEngine.Networking.NetworkIdentity)).AddComponent<NetworkUser>();
            user.userName = userName ?? "";
            user.localUser = localUser;
            if (localUser != null)
            {
                localUser.currentNetworkUser = user;
            }
            user.bodyIndexPreference = BodyCatalog.FindBodyIndex(bodyName);
            ulong hash = 14695981039346656037UL;
            foreach (char c in user.userName)
            {
                hash = (hash ^ c) * 1099511628211UL;
            }

            user.id = new NetworkUserId { value = hash, subId = 0, strValue = user.userName };
            return user;
        }

        /// <summary>The server grants an unlockable; this machine is the player's client, so it lands in the player's profile.</summary>
        public void ServerHandleUnlock(UnlockableDef unlockableDef)
        {
            if (unlockableDef != null && localUser?.userProfile != null)
            {
                localUser.userProfile.GrantUnlockable(unlockableDef);
            }
        }

        public void AwardLunarCoins(uint count)
        {
            if (localUser?.userProfile != null)
            {
                localUser.userProfile.coins += count;
            }
        }

        /// <summary>The host disconnects the player.</summary>
        public void Disconnect()
        {
            Destroy(gameObject);
        }

        private void Awake()
        {
            instancesList.Add(this);
        }

        private void OnDestroy()
        {
            instancesList.Remove(this);
        }
    }

    public partial class UserProfile
    {
        public uint coins { get; set; }
    }

    public partial class CharacterBody : MonoBehaviour
    {
        public CharacterMaster master { get; internal set; }
        public Inventory inventory => master != null ? master.inventory : null;
        public TeamComponent teamComponent => GetComponent<TeamComponent>();
        public HealthComponent healthComponent => GetComponent<HealthComponent>();
        public bool isBoss => master != null && master.isBoss;

        /// <summary>Runs the OnSkillActivated hook chain; a skill's execution calls it.</summary>
        public void OnSkillActivated(GenericSkill skill)
        {
            On.RoR2.CharacterBody.Invoke_OnSkillActivated(this, skill, (self, s) => { });
        }
    }

    public partial class GenericSkill : MonoBehaviour
    {
        public int stock { get; set; } = 1;
        public int maxStock { get; set; } = 1;
        public CharacterBody characterBody => GetComponent<CharacterBody>();

        /// <summary>The host fires the skill: its SkillDef's stockToConsume is spent (when it has stock) and the body is told.</summary>
        public bool ExecuteIfReady()
        {
            // Only stock above zero is checked here, unlike the game's GenericSkill, which first
            // asks its SkillDef whether it can execute. That check covers required stock, the
            // stock delay and the skill's state machine.
            if (stock <= 0)
            {
                return false;
            }

            stock -= skillDef?.stockToConsume ?? 1;
            characterBody?.OnSkillActivated(this);
            return true;
        }

        public void RestoreStock()
        {
            stock = maxStock;
        }
    }
}
