using System;
using System.Collections.Generic;
using System.Linq;
using RoR2;
using RoR2.ContentManagement;
using RoR2.Skills;
using UnityEngine;

namespace UniversalSurvivorUnlocks.Tests
{
    /// <summary>One skill of a survivor made by <see cref="HostContent.AddSurvivor"/>.</summary>
    /// <param name="Slot">"primary", "secondary", "utility", "special", "passive" or any other name for an extra slot.
    /// Several skills with the same slot become the variants of that slot's family, the first one the default.</param>
    /// <param name="SkillName">The SkillDef's skillName, e.g. "FireShotgun".</param>
    /// <param name="EnglishName">English name text (token BODY_SKILLNAME_NAME).</param>
    /// <param name="EnglishDescription">English description text (token BODY_SKILLNAME_DESCRIPTION).</param>
    /// <param name="Unlockable">Optional unlockable that locks this variant.</param>
    public sealed record HostSkill(string Slot, string SkillName, string EnglishName, string EnglishDescription, string Unlockable = null);

    /// <summary>
    /// Does what a content pack does when the game loads: puts a survivor into the host's catalogs.
    /// Call it from your part's Place*Content (before the start) or from a test. Use a body name of
    /// your own, so tests do not disturb each other.
    /// </summary>
    public static class HostContent
    {
        /// <summary>The game's own content pack; survivors in it count as vanilla, any other pack as modded.</summary>
        public const string VanillaPack = "RoR2.BaseContent";

        /// <summary>
        /// Adds a survivor: a body prefab named <paramref name="bodyName"/> with CharacterBody,
        /// SkillLocator and one GenericSkill per slot, a SurvivorDef (tokens BODY_NAME,
        /// BODY_DESCRIPTION, BODY_LORE), an optional survivor unlockable, all in the content pack
        /// <paramref name="contentPack"/> (<see cref="VanillaPack"/> for a vanilla survivor).
        /// </summary>
        public static SurvivorDef AddSurvivor(string bodyName, string englishName, string contentPack, string unlockable = null, params HostSkill[] skills)
        {
            string prefix = bodyName.ToUpperInvariant();
            ContentPack pack = new ContentPack { identifier = contentPack };
            GameObject prefab = new GameObject(bodyName);
            CharacterBody body = prefab.AddComponent<CharacterBody>();
            body.baseNameToken = Token(prefix + "_NAME", englishName);
            body.subtitleNameToken = Token(prefix + "_SUBTITLE", "The " + englishName);
            body.baseMaxHealth = 110f;
            body.baseDamage = 12f;
            body.baseMoveSpeed = 7f;
            SkillLocator locator = prefab.AddComponent<SkillLocator>();

            foreach (IGrouping<string, HostSkill> slot in skills.GroupBy(s => s.Slot.ToLowerInvariant()))
            {
                if (slot.Key == "passive")
                {
                    HostSkill passive = slot.First();
                    locator.passiveSkill = new SkillLocator.PassiveSkill
                    {
                        enabled = true,
                        skillNameToken = Token(prefix + "_" + passive.SkillName.ToUpperInvariant() + "_NAME", passive.EnglishName),
                        skillDescriptionToken = Token(prefix + "_" + passive.SkillName.ToUpperInvariant() + "_DESCRIPTION", passive.EnglishDescription)
                    };
                    continue;
                }

                SkillFamily family = new SkillFamily { name = bodyName + slot.Key + "Family" };
                family.variants = slot.Select(s => new SkillFamily.Variant
                {
                    skillDef = MakeSkill(prefix, s, pack),
                    unlockableDef = s.Unlockable == null ? null : MakeUnlockable(s.Unlockable, pack)
                }).ToArray();
                pack.skillFamilies.Add(family);
                GenericSkill generic = prefab.AddComponent<GenericSkill>();
                generic.skillName = slot.Key;
                generic.skillFamily = family;
                switch (slot.Key)
                {
                    case "primary": locator.primary = generic; break;
                    case "secondary": locator.secondary = generic; break;
                    case "utility": locator.utility = generic; break;
                    case "special": locator.special = generic; break;
                }
            }

            SurvivorDef def = new SurvivorDef
            {
                name = bodyName.Replace("Body", ""),
                cachedName = bodyName.Replace("Body", ""),
                bodyPrefab = prefab,
                displayNameToken = Token(prefix + "_NAME", englishName),
                descriptionToken = Token(prefix + "_DESCRIPTION", englishName + " fights with every skill they have."),
                unlockableDef = unlockable == null ? null : MakeUnlockable(unlockable, pack)
            };
            Token(prefix + "_LORE", "Field notes about " + englishName + ".");
            pack.bodyPrefabs.Add(prefab);
            pack.survivorDefs.Add(def);
            ContentManager.AddContentPack(pack);
            return def;
        }

        /// <summary>The first local user, signed in on first use with the profile "TestProfile".</summary>
        public static LocalUser LocalUser =>
            LocalUserManager.GetFirstLocalUser() ?? LocalUserManager.AddLocalUser(new UserProfile { name = "TestProfile" });

        private static SkillDef MakeSkill(string prefix, HostSkill skill, ContentPack pack)
        {
            string key = prefix + "_" + skill.SkillName.ToUpperInvariant();
            SkillDef def = new SkillDef
            {
                name = skill.SkillName,
                skillName = skill.SkillName,
                skillNameToken = Token(key + "_NAME", skill.EnglishName),
                skillDescriptionToken = Token(key + "_DESCRIPTION", skill.EnglishDescription),
                baseRechargeInterval = 4f
            };
            pack.skillDefs.Add(def);
            return def;
        }

        private static UnlockableDef MakeUnlockable(string name, ContentPack pack)
        {
            UnlockableDef def = new UnlockableDef { name = name, cachedName = name, nameToken = name.ToUpperInvariant().Replace('.', '_') + "_NAME" };
            pack.unlockableDefs.Add(def);
            return def;
        }

        private static string Token(string token, string english)
        {
            // The game's English language file holds the survivor's texts.
            Language.english.SetStringByToken(token, english ?? "");
            return token;
        }
    }
}
