// Stand-in for the game's survivor, body, skill and unlockable catalogs, its content packs and the local user profiles.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using RoR2.Skills;
using UnityEngine;

namespace UnityEngine
{
    public partial class ScriptableObject : Object
    {
    }
}

namespace RoR2
{
    public enum BodyIndex
    {
        None = -1
    }

    public partial class SurvivorDef : ScriptableObject
    {
        public string cachedName;
        public GameObject bodyPrefab;
        public UnlockableDef unlockableDef;
        public string displayNameToken;
        public string descriptionToken;
        public bool hidden;
    }

    public partial class UnlockableDef : ScriptableObject
    {
        public string cachedName;
        public string nameToken;
    }

    /// <summary>Survivors in load order; the host fills it from the loaded content packs.</summary>
    public static partial class SurvivorCatalog
    {
        private static readonly List<SurvivorDef> defs = new List<SurvivorDef>();

        public static SurvivorDef[] survivorDefs => defs.ToArray();

        internal static void Register(SurvivorDef def) => defs.Add(def);
    }

    /// <summary>Body prefabs by index and name; registering a prefab stamps its CharacterBody's bodyIndex.</summary>
    public static partial class BodyCatalog
    {
        private static readonly List<GameObject> prefabs = new List<GameObject>();

        public static IEnumerable<GameObject> allBodyPrefabs => prefabs;

        public static BodyIndex FindBodyIndex(string bodyName)
        {
            int i = prefabs.FindIndex(p => string.Equals(p.name, bodyName, StringComparison.Ordinal));
            return i < 0 ? BodyIndex.None : (BodyIndex)i;
        }

        public static string GetBodyName(BodyIndex index) => GetBodyPrefab(index)?.name;

        public static GameObject GetBodyPrefab(BodyIndex index) => index >= 0 && (int)index < prefabs.Count ? prefabs[(int)index] : null;

        public static GameObject FindBodyPrefab(string bodyName) => GetBodyPrefab(FindBodyIndex(bodyName));

        internal static void Register(GameObject prefab)
        {
            if (prefab == null || prefabs.Contains(prefab))
            {
                return;
            }

            prefabs.Add(prefab);
            CharacterBody body = prefab.GetComponent<CharacterBody>();
            if (body != null)
            {
                body.bodyIndex = (BodyIndex)(prefabs.Count - 1);
            }
        }
    }

    public partial class CharacterBody : MonoBehaviour
    {
        public BodyIndex bodyIndex = BodyIndex.None;
        public string baseNameToken;
        public string subtitleNameToken;
        public float baseMaxHealth;
        public float baseRegen;
        public float baseDamage;
        public float baseMoveSpeed;
        public float baseAcceleration;
        public float baseJumpPower;
        public float baseArmor;
        public float baseAttackSpeed = 1f;
        public float baseCrit = 1f;
        public int baseJumpCount = 1;

        public SkillLocator skillLocator => GetComponent<SkillLocator>();
    }

    public partial class SkillLocator : MonoBehaviour
    {
        public GenericSkill primary;
        public GenericSkill secondary;
        public GenericSkill utility;
        public GenericSkill special;
        public PassiveSkill passiveSkill;

        [Serializable]
        public partial struct PassiveSkill
        {
            public bool enabled;
            public string skillNameToken;
            public string skillDescriptionToken;
        }
    }

    public partial class GenericSkill : MonoBehaviour
    {
        private SkillDef overrideSkill;

        public string skillName;
        public SkillFamily skillFamily { get; set; }

        /// <summary>The skill in use: the family's default variant unless the host set another.</summary>
        public SkillDef skillDef
        {
            get => overrideSkill ?? skillFamily?.defaultSkillDef;
            set => overrideSkill = value;
        }

    }

    /// <summary>One local player's saved profile: its name and the unlockables it holds.</summary>
    public partial class UserProfile
    {
        private readonly HashSet<string> unlocks = new HashSet<string>(StringComparer.Ordinal);

        public string name;

        public bool HasUnlockable(UnlockableDef unlockableDef) => unlockableDef != null && unlocks.Contains(unlockableDef.cachedName ?? "");

        public void GrantUnlockable(UnlockableDef unlockableDef)
        {
            if (unlockableDef != null && unlocks.Add(unlockableDef.cachedName ?? ""))
            {
                onUnlockableGranted?.Invoke(this, unlockableDef);
            }
        }
    }

    public partial class LocalUser
    {
        public UserProfile userProfile;
    }

    public static partial class LocalUserManager
    {
        private static readonly List<LocalUser> users = new List<LocalUser>();

        public static ReadOnlyCollection<LocalUser> readOnlyLocalUsersList => users.AsReadOnly();

        public static LocalUser GetFirstLocalUser() => users.Count > 0 ? users[0] : null;

        /// <summary>Host side: a player signs in locally with this profile.</summary>
        public static LocalUser AddLocalUser(UserProfile profile)
        {
            LocalUser user = new LocalUser { userProfile = profile };
            users.Add(user);
            return user;
        }
    }
}

namespace RoR2.Skills
{
    public partial class SkillDef : ScriptableObject
    {
        public string skillName;
        public string skillNameToken;
        public string skillDescriptionToken;
        public string[] keywordTokens = Array.Empty<string>();
        public string activationStateMachineName;
        public float baseRechargeInterval;
        public int baseMaxStock = 1;
        public int requiredStock = 1;
        public int stockToConsume = 1;
        public bool beginSkillCooldownOnSkillEnd;
        public bool cancelSprintingOnActivation = true;
        public bool forceSprintDuringState;
    }

    public partial class SkillFamily : ScriptableObject
    {
        public Variant[] variants = Array.Empty<Variant>();
        public uint defaultVariantIndex;

        public SkillDef defaultSkillDef => defaultVariantIndex < variants.Length ? variants[defaultVariantIndex].skillDef : null;

        [Serializable]
        public partial struct Variant
        {
            public SkillDef skillDef;
            public UnlockableDef unlockableDef;
        }
    }
}

namespace RoR2.ContentManagement
{
    /// <summary>A mod's or the game's bundle of content; the host loads it with <see cref="ContentManager.AddContentPack"/>.</summary>
    public partial class ContentPack
    {
        public string identifier;
        public readonly List<SurvivorDef> survivorDefs = new List<SurvivorDef>();
        public readonly List<GameObject> bodyPrefabs = new List<GameObject>();
        public readonly List<UnlockableDef> unlockableDefs = new List<UnlockableDef>();
        public readonly List<SkillDef> skillDefs = new List<SkillDef>();
        public readonly List<SkillFamily> skillFamilies = new List<SkillFamily>();
    }

    public partial class ReadOnlyContentPack
    {
        private readonly ContentPack src;

        internal ReadOnlyContentPack(ContentPack src)
        {
            this.src = src;
        }

        public string identifier => src.identifier;
        public IEnumerable<SurvivorDef> survivorDefs => src.survivorDefs;
        public IEnumerable<UnlockableDef> unlockableDefs => src.unlockableDefs;
        public IEnumerable<SkillDef> skillDefs => src.skillDefs;
        public IEnumerable<SkillFamily> skillFamilies => src.skillFamilies;
    }

    public static partial class ContentManager
    {
        private static readonly List<ReadOnlyContentPack> packs = new List<ReadOnlyContentPack>();

        public static IEnumerable<ReadOnlyContentPack> allLoadedContentPacks => packs;

        /// <summary>Host side: loads a content pack and registers its bodies and survivors in the game's catalogs.</summary>
        public static void AddContentPack(ContentPack pack)
        {
            packs.Add(new ReadOnlyContentPack(pack));
            foreach (GameObject prefab in pack.bodyPrefabs)
            {
                BodyCatalog.Register(prefab);
            }

            foreach (SurvivorDef def in pack.survivorDefs)
            {
                BodyCatalog.Register(def.bodyPrefab);
                SurvivorCatalog.Register(def);
            }
        }
    }
}
