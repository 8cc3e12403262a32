/*
 * Builds one SurvivorContentProfile per catalog survivor. ReadSurvivorProfiles first maps each
 * SurvivorDef to the loaded content pack that lists it, then walks SurvivorCatalog. For each def,
 * BuildProfile derives the names, the modded flag, the status and the unlock state, and
 * ReadSkillGroups with AddSlot turns the body's GenericSkill components into slot groups of
 * variants with stable ids. Unlocks are checked against the first local user's profile, which is
 * fetched once and passed down. ReadBool and ReadString read members by name through
 * MissionProfileAnalyzer.ReadMemberValue and are public for other callers.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using BepInEx.Logging;
using RoR2;
using RoR2.ContentManagement;
using RoR2.Skills;
using UnityEngine;

namespace UniversalSurvivorUnlocks
{
    /// <summary>
    /// Lee el catálogo de survivors del juego: cada SurvivorDef con su content pack, su cuerpo, sus
    /// habilidades por ranura y variante, y el estado de desbloqueo del perfil local. Los miembros
    /// que cambian entre versiones o mods se leen por nombre.
    /// </summary>
    public static class ContentCatalogReflection
    {
        /// <summary>Packs of the game itself; every other pack is a mod's.</summary>
        private const string VanillaPackPrefix = "RoR2.";

        public static IReadOnlyList<SurvivorContentProfile> ReadSurvivorProfiles(ManualLogSource logger)
        {
            // When one def appears in several packs, the first pack enumerated keeps it. A null
            // pack identifier is stored as empty.
            Dictionary<SurvivorDef, string> packBySurvivor = new Dictionary<SurvivorDef, string>();
            foreach (ReadOnlyContentPack pack in ContentManager.allLoadedContentPacks)
            {
                foreach (SurvivorDef def in pack.survivorDefs)
                {
                    if (def != null && !packBySurvivor.ContainsKey(def))
                    {
                        packBySurvivor[def] = pack.identifier ?? "";
                    }
                }
            }

            // Null before a local user exists; every unlock that has a requirement then reads as
            // locked.
            UserProfile profile = LocalUserManager.GetFirstLocalUser()?.userProfile;
            List<SurvivorContentProfile> profiles = new List<SurvivorContentProfile>();
            int modded = 0;
            int skills = 0;
            foreach (SurvivorDef def in SurvivorCatalog.survivorDefs)
            {
                if (def == null)
                {
                    continue;
                }

                // A def listed in no loaded pack gets an empty pack name, which does not start
                // with RoR2. and so counts as modded.
                packBySurvivor.TryGetValue(def, out string pack);
                SurvivorContentProfile content = BuildProfile(def, pack ?? "", profile);
                // The body name comes from the prefab, else from the def's cached name. When both
                // are blank, the survivor is logged and left out of the result.
                if (string.IsNullOrWhiteSpace(content.BodyName))
                {
                    logger?.LogWarning("[SURVIVOR CATALOG] SurvivorDef sin cuerpo ni nombre omitido.");
                    continue;
                }

                profiles.Add(content);
                if (content.SurvivorInfo.IsModded)
                {
                    modded++;
                    // Only modded survivors are passed to CWTCampaignIdentity.Observe.
                    CWTCampaignIdentity.Observe(content.SurvivorInfo);
                }

                foreach (SurvivorContentSkillGroup group in content.SkillGroups)
                {
                    // The variant total counts every group, including the passive and Extra slots;
                    // a body with four slots of two variants each plus a passive adds 9.
                    skills += group.Variants.Count;
                }

                UsuLog.Verbose(logger, "[SURVIVOR CATALOG] " + content.BodyName + " | Pack: " + content.SourceIdentifier +
                    " | Modded: " + content.SurvivorInfo.IsModded + " | Estado: " + content.SurvivorInfo.Status +
                    " | Ranuras: " + content.SkillGroups.Count + " | Desbloqueado: " + content.SurvivorUnlock.IsUnlocked);
            }

            // Vanilla is derived as installed minus modded, so 30 installed with 6 modded logs
            // Vanilla: 24.
            logger?.LogInfo("[SURVIVOR CATALOG] Survivors instalados: " + profiles.Count + " | Vanilla: " + (profiles.Count - modded) +
                " | Modded: " + modded + " | Variantes de habilidad: " + skills);
            return profiles;
        }

        private static SurvivorContentProfile BuildProfile(SurvivorDef def, string pack, UserProfile profile)
        {
            GameObject body = def.bodyPrefab;
            string bodyName = body != null ? body.name ?? "" : def.cachedName ?? "";
            string displayToken = def.displayNameToken;
            // The English text of the display token is used when a token exists; otherwise the
            // body name, which itself prefers the prefab's name over the cached name.
            string displayName = string.IsNullOrWhiteSpace(displayToken) ? bodyName : Language.GetString(displayToken, "en");
            SurvivorContentUnlock unlock = ReadUnlock(def.unlockableDef, profile);
            // Status checks for a missing body before checking hidden, so a hidden def without a
            // prefab reports MissingBody. HasOriginalUnlock is true exactly when the def has an
            // unlockable.
            SurvivorInfo info = new SurvivorInfo
            {
                SurvivorDef = def,
                BodyName = bodyName,
                DisplayName = displayName ?? bodyName,
                InternalName = def.cachedName ?? def.name ?? "",
                ContentPackIdentifier = pack,
                SourceAssembly = ReadSourceAssembly(body, pack),
                IsModded = !pack.StartsWith(VanillaPackPrefix, StringComparison.OrdinalIgnoreCase),
                Status = body == null ? SurvivorStatus.MissingBody : def.hidden ? SurvivorStatus.Hidden : SurvivorStatus.Available,
                HasOriginalUnlock = unlock.HasRequirement
            };

            SurvivorContentProfile content = new SurvivorContentProfile
            {
                SurvivorInfo = info,
                SurvivorDef = def,
                BodyPrefab = body,
                BodyName = bodyName,
                DisplayName = info.DisplayName,
                SourceIdentifier = pack,
                SourceAssembly = info.SourceAssembly,
                SurvivorUnlock = unlock
            };
            ReadSkillGroups(body, bodyName, profile, content.SkillGroups);
            return content;
        }

        /// <summary>
        /// A survivor without unlockable is unlocked by default; otherwise the local profile
        /// decides, and without a local profile it counts as locked.
        /// </summary>
        private static SurvivorContentUnlock ReadUnlock(UnlockableDef unlockable, UserProfile profile)
        {
            if (unlockable == null)
            {
                return new SurvivorContentUnlock { Source = SurvivorContentUnlockSource.UnlockedByDefault, HasRequirement = false, IsUnlocked = true };
            }

            return new SurvivorContentUnlock
            {
                Source = SurvivorContentUnlockSource.Original,
                HasRequirement = true,
                IsUnlocked = profile != null && profile.HasUnlockable(unlockable)
            };
        }

        /// <summary>
        /// The four SkillLocator slots first, then the passive, then any other GenericSkill of the
        /// body as Extra.
        /// </summary>
        private static void ReadSkillGroups(GameObject body, string bodyName, UserProfile profile, List<SurvivorContentSkillGroup> groups)
        {
            // No SkillLocator means no groups at all, the passive included, and the Extra scan
            // below is never reached.
            SkillLocator locator = body != null ? body.GetComponent<SkillLocator>() : null;
            if (locator == null)
            {
                return;
            }

            // Shared by every AddSlot call for this body, so a GenericSkill already taken as
            // primary, secondary, utility or special is not added again when the child scan finds
            // it.
            HashSet<GenericSkill> seen = new HashSet<GenericSkill>();
            AddSlot(locator.primary, SurvivorContentSkillSlot.Primary, bodyName, profile, groups, seen);
            AddSlot(locator.secondary, SurvivorContentSkillSlot.Secondary, bodyName, profile, groups, seen);
            AddSlot(locator.utility, SurvivorContentSkillSlot.Utility, bodyName, profile, groups, seen);
            AddSlot(locator.special, SurvivorContentSkillSlot.Special, bodyName, profile, groups, seen);

            // passiveSkill is read by member name and counts only when its enabled member is a
            // true bool. A missing or non-bool enabled value means no passive group.
            object passive = MissionProfileAnalyzer.ReadMemberValue(locator, "passiveSkill");
            if (passive != null && ReadBool(passive, false, "enabled"))
            {
                string nameToken = ReadString(passive, "skillNameToken");
                string descriptionToken = ReadString(passive, "skillDescriptionToken");
                SurvivorContentSkillGroup group = new SurvivorContentSkillGroup { Slot = SurvivorContentSkillSlot.Passive };
                group.Variants.Add(new SurvivorContentSkillVariant
                {
                    StableId = StableId(bodyName, "passive", 0, nameToken),
                    InternalName = nameToken,
                    DisplayName = Text(nameToken),
                    Description = Text(descriptionToken),
                    NameToken = nameToken,
                    VariantIndex = 0,
                    IsDefaultVariant = true
                });
                groups.Add(group);
            }

            // Passing true includes inactive objects, and the body object itself is scanned along
            // with its children.
            foreach (GenericSkill extra in body.GetComponentsInChildren<GenericSkill>(true))
            {
                AddSlot(extra, SurvivorContentSkillSlot.Extra, bodyName, profile, groups, seen);
            }
        }

        private static void AddSlot(GenericSkill skill, SurvivorContentSkillSlot slot, string bodyName, UserProfile profile, List<SurvivorContentSkillGroup> groups, HashSet<GenericSkill> seen)
        {
            // HashSet.Add returns false for a skill seen before, so each GenericSkill yields at
            // most one group.
            if (skill == null || !seen.Add(skill))
            {
                return;
            }

            SkillFamily family = skill.skillFamily;
            // The skill's own skillName names the slot in stable ids. Without one, the slot enum
            // is lowercased, so Extra becomes extra.
            string slotName = string.IsNullOrWhiteSpace(skill.skillName) ? slot.ToString().ToLowerInvariant() : skill.skillName;
            SurvivorContentSkillGroup group = new SurvivorContentSkillGroup { Slot = slot };
            // A missing family or variant array gives an empty loop. The group is still added
            // below with no variants, and family is never dereferenced in that case.
            SkillFamily.Variant[] variants = family != null && family.variants != null ? family.variants : Array.Empty<SkillFamily.Variant>();
            for (int i = 0; i < variants.Length; i++)
            {
                SkillDef def = variants[i].skillDef;
                if (def == null)
                {
                    // Null skill defs are skipped without renumbering, so VariantIndex and the
                    // stable id keep each variant's position in the family.
                    continue;
                }

                // skillName wins; a blank one falls back to the asset name, else to empty.
                string internalName = string.IsNullOrWhiteSpace(def.skillName) ? def.name ?? "" : def.skillName;
                UnlockableDef unlockable = variants[i].unlockableDef;
                // IsDefaultVariant compares i with the family's default index. A variant without
                // an unlockable gets a SurvivorContentUnlock with only Source set to
                // UnlockedByDefault, while any other variant goes through ReadUnlock against the
                // local profile.
                group.Variants.Add(new SurvivorContentSkillVariant
                {
                    SkillDef = def,
                    StableId = StableId(bodyName, slotName, i, internalName),
                    InternalName = internalName,
                    DisplayName = Text(def.skillNameToken),
                    Description = Text(def.skillDescriptionToken),
                    NameToken = def.skillNameToken ?? "",
                    VariantIndex = i,
                    IsDefaultVariant = i == family.defaultVariantIndex,
                    Unlock = unlockable == null
                        ? new SurvivorContentUnlock { Source = SurvivorContentUnlockSource.UnlockedByDefault }
                        : ReadUnlock(unlockable, profile)
                });
            }

            groups.Add(group);
        }

        /// <summary>
        /// The assembly of the first body component that is not the game's own; the game's own
        /// survivors give the game's assembly and a mod without its own component gives "".
        /// </summary>
        private static string ReadSourceAssembly(GameObject body, string pack)
        {
            // The game's own assembly, found through CharacterBody, is the reference every
            // component is compared against.
            Assembly host = typeof(CharacterBody).Assembly;
            if (body != null)
            {
                // Components are checked in the order Unity returns them, and the first foreign
                // assembly's name is returned.
                foreach (Component component in body.GetComponents<Component>())
                {
                    Assembly assembly = component?.GetType().Assembly;
                    if (assembly != null && assembly != host)
                    {
                        return assembly.GetName().Name ?? "";
                    }
                }
            }

            return pack.StartsWith(VanillaPackPrefix, StringComparison.OrdinalIgnoreCase) ? host.GetName().Name ?? "" : "";
        }

        private static string StableId(string bodyName, string slotName, int index, string name)
        {
            // The parts are joined by colons and lowercased, with null parts becoming empty:
            // ExampleBody, primary, 1 and FireShot give examplebody:primary:1:fireshot.
            return ((bodyName ?? "") + ":" + (slotName ?? "") + ":" + index + ":" + (name ?? "")).ToLowerInvariant();
        }

        /// <summary>English text of a token; "" for a blank token.</summary>
        private static string Text(string token)
        {
            return string.IsNullOrWhiteSpace(token) ? "" : Language.GetString(token, "en") ?? "";
        }

        public static bool ReadBool(object target, bool fallback, string member)
        {
            // Any value that is not a bool, a missing member included, yields the fallback.
            return MissionProfileAnalyzer.ReadMemberValue(target, member) is bool value ? value : fallback;
        }

        /// <summary>A string member's value; "" when missing.</summary>
        public static string ReadString(object target, string member)
        {
            // A member that is not a string is turned into text with ToString.
            return MissionProfileAnalyzer.ReadMemberValue(target, member)?.ToString() ?? "";
        }
    }
}
