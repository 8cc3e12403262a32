/*
 * Builds a descriptive MissionProfile for one survivor by copying identity and unlock fields,
 * reading base body stats and skill numbers through reflection, and scoring each skill variant
 * with keyword and type-name heuristics. Analyze drives the flow: it builds the body profile, then
 * AnalyzeSkills walks the skill groups and their variants, and BuildSkillProfile runs a text pass,
 * a runtime-member pass and a description pass in a fixed order. Each pass writes into the
 * per-skill Effects, Evidence, Capabilities and StatusEffects lists, and later passes may prune
 * them. MergeSkillSignals then folds each contributing skill into the survivor-level capability
 * list and evidence. Matching runs on lowered, single-spaced text against English and Spanish
 * keyword tables.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using RoR2;
using RoR2.Skills;
using UnityEngine;

namespace UniversalSurvivorUnlocks
{
    /// <summary>
    /// Builds a descriptive mission profile from the canonical survivor content profile.
    /// This stage does not assign jobs or award progress; it only records surface,
    /// pressure, capability, and evidence signals for later mission layers.
    /// </summary>
    public static class MissionProfileAnalyzer
    {
        /// <summary>
        /// Public constant for callers. Nothing in this class reads it, so changing the heuristics
        /// below does not change its value.
        /// </summary>
        public const int AnalysisVersion = 5;

        /// <summary>
        /// Produces the survivor-level profile in two stages. The object initializer copies
        /// identity, unlock and body-stat data. AnalyzeSkills then fills the skill list, the
        /// counters and the merged capabilities. Returns null instead of a partial profile when the
        /// required content is missing, so callers must handle a null result.
        /// </summary>
        public static MissionProfile Analyze(SurvivorContentProfile contentProfile)
        {
            // A missing SurvivorDef or BodyPrefab returns null, even when a SurvivorInfo or skill
            // groups are present.
            if (contentProfile == null || contentProfile.SurvivorDef == null || contentProfile.BodyPrefab == null)
            {
                return null;
            }

            SurvivorInfo survivorInfo = contentProfile.SurvivorInfo;
            // When the identity built from SurvivorInfo comes back null or whitespace, a second
            // identity is built from the source identifier and body name. A result that is still
            // null is stored as an empty string in the initializer below.
            string survivorId = SurvivorIdentity.Build(survivorInfo);
            if (string.IsNullOrWhiteSpace(survivorId))
            {
                survivorId = SurvivorIdentity.Build(contentProfile.SourceIdentifier, contentProfile.BodyName);
            }

            // Each string is coalesced to "" so downstream consumers never see null text fields
            // here. Missing SurvivorInfo yields IsModded false, default Status and no original
            // unlock. Missing SurvivorUnlock yields UnlockSource None and IsUnlocked true, so a
            // survivor with no unlock data is treated as unlocked.
            MissionProfile missionProfile = new MissionProfile
            {
                SurvivorId = survivorId ?? "",
                BodyName = contentProfile.BodyName ?? "",
                DisplayName = contentProfile.DisplayName ?? "",
                SourceIdentifier = contentProfile.SourceIdentifier ?? "",
                SourceAssembly = contentProfile.SourceAssembly ?? "",
                IsModded = survivorInfo != null && survivorInfo.IsModded,
                Status = survivorInfo != null ? survivorInfo.Status : default(SurvivorStatus),
                HasOriginalUnlock = survivorInfo != null && survivorInfo.HasOriginalUnlock,
                UnlockSource = contentProfile.SurvivorUnlock != null
                    ? contentProfile.SurvivorUnlock.Source
                    : SurvivorContentUnlockSource.None,
                IsUnlocked = contentProfile.SurvivorUnlock == null || contentProfile.SurvivorUnlock.IsUnlocked,
                Body = BuildBodyProfile(contentProfile)
            };

            // Runs after the profile exists because it appends to its Skills, counters,
            // Capabilities and Evidence in place.
            AnalyzeSkills(contentProfile, missionProfile);
            return missionProfile;
        }

        /// <summary>
        /// Reads the CharacterBody component from the body prefab and copies its base stats by
        /// member name. Any stat that is missing or cannot be converted stays 0. When the prefab
        /// has no CharacterBody, the returned profile keeps all of its default values.
        /// </summary>
        private static MissionBodyProfile BuildBodyProfile(SurvivorContentProfile contentProfile)
        {
            MissionBodyProfile bodyProfile = new MissionBodyProfile();
            CharacterBody body = contentProfile.BodyPrefab != null
                ? contentProfile.BodyPrefab.GetComponent<CharacterBody>()
                : null;
            if (body == null)
            {
                return bodyProfile;
            }

            // ReadFloat looks for a readable instance property of that name first and then a
            // field. A lookup or conversion failure returns the fallback 0 instead of throwing.
            bodyProfile.BaseMaxHealth = ReadFloat(body, 0f, "baseMaxHealth");
            bodyProfile.BaseRegen = ReadFloat(body, 0f, "baseRegen");
            bodyProfile.BaseDamage = ReadFloat(body, 0f, "baseDamage");
            bodyProfile.BaseMoveSpeed = ReadFloat(body, 0f, "baseMoveSpeed");
            bodyProfile.BaseAcceleration = ReadFloat(body, 0f, "baseAcceleration");
            bodyProfile.BaseJumpPower = ReadFloat(body, 0f, "baseJumpPower");
            bodyProfile.BaseArmor = ReadFloat(body, 0f, "baseArmor");
            bodyProfile.BaseAttackSpeed = ReadFloat(body, 0f, "baseAttackSpeed");
            bodyProfile.BaseCrit = ReadFloat(body, 0f, "baseCrit");
            // The jump count goes through Convert.ToInt32, so a non-integer value is rounded to
            // the nearest whole number with ties to even. For example, 2.5 becomes 2 and 1.6
            // becomes 2.
            bodyProfile.BaseJumpCount = ReadInt(body, 0, "baseJumpCount");
            return bodyProfile;
        }

        /// <summary>
        /// Turns every non-null variant of every non-null group into a MissionSkillProfile and
        /// keeps four counters. SkillVariantCount counts built profiles, AlternateSkillVariantCount
        /// counts non-default ones, and LockedSkillVariantCount counts those with an unmet unlock
        /// requirement. Every built skill lands in Skills, but only contributing ones are merged
        /// into the survivor-level signals.
        /// </summary>
        private static void AnalyzeSkills(SurvivorContentProfile contentProfile, MissionProfile missionProfile)
        {
            if (contentProfile == null || missionProfile == null)
            {
                return;
            }

            // Counts all group entries, including null ones that the loop skips, so it can be
            // larger than the number of groups that actually yield skills.
            missionProfile.SkillGroupCount = contentProfile.SkillGroups.Count;
            for (int g = 0; g < contentProfile.SkillGroups.Count; g++)
            {
                SurvivorContentSkillGroup group = contentProfile.SkillGroups[g];
                if (group == null)
                {
                    continue;
                }

                // The Passive and Extra flags are set from the slot alone, even for a group whose
                // variant list is empty.
                if (group.Slot == SurvivorContentSkillSlot.Passive)
                {
                    missionProfile.HasPassive = true;
                }

                if (group.Slot == SurvivorContentSkillSlot.Extra)
                {
                    missionProfile.HasExtraSkillSlots = true;
                }

                for (int v = 0; v < group.Variants.Count; v++)
                {
                    SurvivorContentSkillVariant variant = group.Variants[v];
                    // Passing the group's total variant count, null entries included, lets
                    // ClassifySkillUsage tell a single extra-slot skill from one option among
                    // several.
                    MissionSkillProfile skillProfile = BuildSkillProfile(
                        group,
                        variant,
                        group.Variants.Count);
                    if (skillProfile == null)
                    {
                        continue;
                    }

                    missionProfile.Skills.Add(skillProfile);
                    missionProfile.SkillVariantCount++;
                    if (!skillProfile.IsDefaultVariant)
                    {
                        missionProfile.AlternateSkillVariantCount++;
                    }

                    // A variant with no unlock data is built with HasUnlockRequirement false, so
                    // it is never counted as locked here.
                    if (skillProfile.HasUnlockRequirement && !skillProfile.IsUnlocked)
                    {
                        missionProfile.LockedSkillVariantCount++;
                    }

                    // Merging happens per variant, after BuildSkillProfile has finished all
                    // pruning passes. This way negated status evidence removed there never reaches
                    // the survivor-level lists.
                    MergeSkillSignals(missionProfile, skillProfile);
                }
            }
        }

        /// <summary>
        /// Builds one skill profile in a fixed order. First it copies variant text and unlock data,
        /// then reads SkillDef numbers and flags by reflection. Next come the additive passes: text
        /// capabilities, text effects and runtime members. Description overrides follow; they can
        /// add and remove signals, so they run after everything that adds. ClassifySkillUsage runs
        /// last. Returns null for a null group or variant, which AnalyzeSkills skips.
        /// </summary>
        private static MissionSkillProfile BuildSkillProfile(
            SurvivorContentSkillGroup group,
            SurvivorContentSkillVariant variant,
            int groupVariantCount)
        {
            if (group == null || variant == null)
            {
                return null;
            }

            SkillDef skillDef = variant.SkillDef;
            MissionSkillProfile skillProfile = new MissionSkillProfile
            {
                StableId = variant.StableId ?? "",
                Slot = group.Slot,
                VariantIndex = variant.VariantIndex,
                IsDefaultVariant = variant.IsDefaultVariant,
                InternalName = variant.InternalName ?? "",
                SkillDefType = skillDef != null ? skillDef.GetType().FullName ?? skillDef.GetType().Name ?? "" : "",
                DisplayName = variant.DisplayName ?? "",
                Description = variant.Description ?? "",
                NameToken = variant.NameToken ?? "",
                HasUnlockRequirement = variant.Unlock != null && variant.Unlock.HasRequirement,
                IsUnlocked = variant.Unlock == null || variant.Unlock.IsUnlocked
            };

            // Without a SkillDef there is nothing to reflect over. The numeric fields, metadata
            // flags, activation state type and keyword tokens are left unfilled, and the
            // runtime-member pass is skipped. The text passes then see only the variant's names
            // and description.
            if (skillDef == null)
            {
                DetectCapabilities(variant, skillProfile);
                AnalyzeSkillTextSemantics(variant, skillProfile);
                ApplyDescriptionSemanticOverrides(variant.Description, skillProfile);
                ClassifySkillUsage(group, groupVariantCount, skillProfile);
                return skillProfile;
            }

            // Every SkillDef value is read by member name, so a SkillDef subtype lacking a member
            // yields 0 or false instead of an error.
            skillProfile.RechargeInterval = ReadFloat(skillDef, 0f, "baseRechargeInterval");
            skillProfile.MaxStock = ReadInt(skillDef, 0, "baseMaxStock");
            skillProfile.RequiredStock = ReadInt(skillDef, 0, "requiredStock");
            skillProfile.StockToConsume = ReadInt(skillDef, 0, "stockToConsume");
            skillProfile.BeginCooldownOnSkillEnd = ContentCatalogReflection.ReadBool(
                skillDef,
                false,
                "beginSkillCooldownOnSkillEnd");
            skillProfile.CancelSprintingOnActivation = ContentCatalogReflection.ReadBool(
                skillDef,
                false,
                "cancelSprintingOnActivation");
            skillProfile.ForceSprintDuringState = ContentCatalogReflection.ReadBool(
                skillDef,
                false,
                "forceSprintDuringState");
            skillProfile.ActivationStateMachineName = ContentCatalogReflection.ReadString(
                skillDef,
                "activationStateMachineName");

            // The resolved state type feeds three places: the search text of both text passes, the
            // runtime-member pass, and ClassifySkillUsage, which reads its short name to decide
            // whether an extra-slot skill is static. An unresolved type becomes "".
            Type activationStateType = ResolveActivationStateTypeObject(skillDef);
            skillProfile.ActivationStateType = activationStateType != null
                ? activationStateType.FullName ?? activationStateType.Name ?? ""
                : "";
            // keywordTokens may be a single string or any enumerable. Each item is added once,
            // with case ignored, and the tokens join the search text of both text passes below.
            AppendStringValues(ReadMemberValue(skillDef, "keywordTokens"), skillProfile.KeywordTokens);

            // This is the one High-confidence signal taken straight from SkillDef metadata.
            // AddEvidence keeps the highest confidence per capability, so Low-confidence Mobility
            // evidence found later in the skill text cannot replace this entry.
            if (skillProfile.ForceSprintDuringState)
            {
                AddEvidence(
                    skillProfile,
                    MissionProfileCapability.Mobility,
                    "SkillMetadata",
                    "forceSprintDuringState",
                    MissionEvidenceConfidence.High);
                AddEffect(
                    skillProfile,
                    MissionSkillEffectKind.Mobility,
                    "SkillMetadata",
                    "forceSprintDuringState",
                    MissionEvidenceConfidence.High);
            }

            // DetectCapabilities and AnalyzeSkillTextSemantics must run after KeywordTokens and
            // ActivationStateType are filled above, because both include them in their search
            // text.
            DetectCapabilities(variant, skillProfile);
            AnalyzeSkillTextSemantics(variant, skillProfile);
            AnalyzeRuntimeSemantics(skillDef, activationStateType, skillProfile);
            // Description overrides run after the runtime pass so that
            // ApplyExplicitStatusNegations can remove status names that any earlier pass added.
            ApplyDescriptionSemanticOverrides(variant.Description, skillProfile);
            ClassifySkillUsage(group, groupVariantCount, skillProfile);
            return skillProfile;
        }

        /// <summary>
        /// Records Low-confidence capability evidence, but no effects, from the variant's names,
        /// description, activation state type and keyword tokens. For each capability rule the
        /// first matching keyword becomes the evidence detail. The SkillDef type name is not part
        /// of this text, though AnalyzeSkillTextSemantics does include it, so a keyword found only
        /// there yields an effect without matching evidence from this pass.
        /// </summary>
        private static void DetectCapabilities(
            SurvivorContentSkillVariant variant,
            MissionSkillProfile skillProfile)
        {
            if (variant == null || skillProfile == null)
            {
                return;
            }

            StringBuilder text = new StringBuilder();
            AppendSearchText(text, variant.InternalName);
            AppendSearchText(text, variant.NameToken);
            AppendSearchText(text, variant.DisplayName);
            AppendSearchText(text, variant.Description);
            AppendSearchText(text, skillProfile.ActivationStateType);
            for (int k = 0; k < skillProfile.KeywordTokens.Count; k++)
            {
                AppendSearchText(text, skillProfile.KeywordTokens[k]);
            }

            string searchable = NormalizeSearchText(text.ToString());
            // Suppression checks use the description alone, so negation words in internal names or
            // tokens do not suppress anything.
            string descriptionSearchable = NormalizeSearchText(variant.Description ?? "");
            foreach (KeyValuePair<MissionProfileCapability, string[]> capabilityRule in CapabilityKeywords)
            {
                string matchedKeyword = FindCapabilityKeyword(searchable, capabilityRule.Key, capabilityRule.Value);
                if (string.IsNullOrWhiteSpace(matchedKeyword))
                {
                    continue;
                }

                // A negation suppresses the whole capability for this skill. For example, "Slows
                // enemies but does not stun" matches StatusEffect through "stun", and " not " in
                // the text before "stun" makes IsCapabilityExplicitlyNegated true. No StatusEffect
                // evidence is added, despite the slow.
                if (ShouldSuppressTextCapability(descriptionSearchable, capabilityRule.Key))
                {
                    continue;
                }

                AddEvidence(skillProfile, capabilityRule.Key, "SkillText", matchedKeyword, MissionEvidenceConfidence.Low);
            }
        }

        /// <summary>
        /// Adds Low-confidence effects from the same text as DetectCapabilities, plus the SkillDef
        /// type name. For each capability keyword match it adds the mapped effect, but not
        /// evidence. It then adds a few pairs that also carry evidence: whole-word MP,
        /// outgoing-damage phrases and status names. Projectile, area and melee effects are added
        /// last, without any negation check.
        /// </summary>
        private static void AnalyzeSkillTextSemantics(
            SurvivorContentSkillVariant variant,
            MissionSkillProfile skillProfile)
        {
            if (variant == null || skillProfile == null)
            {
                return;
            }

            StringBuilder text = new StringBuilder();
            AppendSearchText(text, variant.InternalName);
            AppendSearchText(text, variant.NameToken);
            AppendSearchText(text, variant.DisplayName);
            AppendSearchText(text, variant.Description);
            AppendSearchText(text, skillProfile.SkillDefType);
            AppendSearchText(text, skillProfile.ActivationStateType);
            for (int keywordIndex = 0; keywordIndex < skillProfile.KeywordTokens.Count; keywordIndex++)
            {
                AppendSearchText(text, skillProfile.KeywordTokens[keywordIndex]);
            }

            string searchable = NormalizeSearchText(text.ToString());
            string descriptionSearchable = NormalizeSearchText(variant.Description ?? "");
            foreach (KeyValuePair<MissionProfileCapability, string[]> capabilityRule in CapabilityKeywords)
            {
                string matchedKeyword = FindCapabilityKeyword(searchable, capabilityRule.Key, capabilityRule.Value);
                if (string.IsNullOrWhiteSpace(matchedKeyword))
                {
                    continue;
                }

                if (ShouldSuppressTextCapability(descriptionSearchable, capabilityRule.Key))
                {
                    continue;
                }

                // Every key in CapabilityKeywords has a mapping. An Unknown result would be
                // dropped by AddEffect anyway.
                MissionSkillEffectKind effectKind = MapCapabilityToEffect(capabilityRule.Key);
                AddEffect(skillProfile, effectKind, "SkillText", matchedKeyword, MissionEvidenceConfidence.Low);
            }

            // Whole-word matching keeps "mp" from firing inside words such as "jump", where the
            // letter before "mp" fails the boundary test in ContainsWholeWord.
            if (ContainsWholeWord(searchable, "mp") &&
                !ShouldSuppressTextCapability(descriptionSearchable, MissionProfileCapability.ResourceMechanic))
            {
                AddSemanticEvidence(
                    skillProfile,
                    MissionSkillEffectKind.Resource,
                    MissionProfileCapability.ResourceMechanic,
                    "SkillText",
                    "MP",
                    MissionEvidenceConfidence.Low);
            }

            // In this pass, Damage evidence comes only from these phrase-level checks. The
            // CapabilityKeywords loop above adds a Damage effect for the same nouns but no
            // evidence.
            if (HasOutgoingDamageText(searchable) &&
                !ShouldSuppressTextCapability(descriptionSearchable, MissionProfileCapability.Damage))
            {
                AddSemanticEvidence(
                    skillProfile,
                    MissionSkillEffectKind.Damage,
                    MissionProfileCapability.Damage,
                    "SkillText",
                    "explicit outgoing damage",
                    MissionEvidenceConfidence.Low);
            }

            // The description is passed as negation text, so each status name is skipped on its
            // own when its keywords are negated. The capability-level suppression above drops all
            // statuses together.
            DetectStatusNames(
                searchable,
                skillProfile,
                "SkillText",
                MissionEvidenceConfidence.Low,
                descriptionSearchable);

            // These three checks use fixed labels as details, so repeated hits dedupe into one
            // effect each. Entries with different details from other passes stay separate.
            if (ContainsAny(searchable, "projectile", "proyectil", "missile", "misil", "bullet", "bala"))
            {
                AddEffect(
                    skillProfile,
                    MissionSkillEffectKind.Projectile,
                    "SkillText",
                    "projectile/ranged",
                    MissionEvidenceConfidence.Low);
            }

            // Matching is by substring, so "explos" covers explosion, explosive and the Spanish
            // explosión.
            if (ContainsAny(
                searchable,
                "blast",
                "explosion",
                "explode",
                "radius",
                "area of effect",
                "aoe",
                "explos",
                "radio",
                "area"))
            {
                AddEffect(
                    skillProfile,
                    MissionSkillEffectKind.AreaEffect,
                    "SkillText",
                    "area/blast",
                    MissionEvidenceConfidence.Low);
            }

            if (ContainsAny(
                searchable,
                "melee",
                "slash",
                "swing",
                "punch",
                "kick",
                "hammer",
                "knife",
                "cuchillo",
                "martillo",
                "corte",
                "golpe cuerpo"))
            {
                AddEffect(
                    skillProfile,
                    MissionSkillEffectKind.Melee,
                    "SkillText",
                    "melee",
                    MissionEvidenceConfidence.Low);
            }
        }

        /// <summary>
        /// Adds signals from code rather than text. Type names are scored at Medium confidence and
        /// field values at High. SkillDef fields are read from the actual instance.
        /// </summary>
        private static void AnalyzeRuntimeSemantics(
            SkillDef skillDef,
            Type activationStateType,
            MissionSkillProfile skillProfile)
        {
            if (skillDef == null || skillProfile == null)
            {
                return;
            }

            AnalyzeTypeNameSemantics(skillDef.GetType(), skillProfile, "SkillDefType");
            if (activationStateType != null)
            {
                AnalyzeTypeNameSemantics(activationStateType, skillProfile, "ActivationStateType");
            }

            InspectRuntimeMembers(skillDef.GetType(), skillDef, skillProfile, "SkillDefField");
            if (activationStateType != null)
            {
                // No state instance exists here, so with a null target only static fields of the
                // state type can be read. Instance fields are counted toward the limit but
                // skipped.
                InspectRuntimeMembers(activationStateType, null, skillProfile, "StateField");
            }
        }

        /// <summary>
        /// Scores a type's full name as text. Namespace dots become spaces after normalization.
        /// Because the source is not a field source, AnalyzeSemanticText uses its broader term
        /// lists, where plain "damage", "slow" and "movespeed" count. Melee and projectile hits
        /// record the short type name as their detail.
        /// </summary>
        private static void AnalyzeTypeNameSemantics(
            Type type,
            MissionSkillProfile skillProfile,
            string source)
        {
            if (type == null || skillProfile == null)
            {
                return;
            }

            string typeName = NormalizeSearchText(type.FullName ?? type.Name ?? "");
            if (string.IsNullOrWhiteSpace(typeName))
            {
                return;
            }

            AnalyzeSemanticText(typeName, skillProfile, source, MissionEvidenceConfidence.Medium);
            if (ContainsAny(typeName, "hammer", "melee", "slash", "swing", "knife"))
            {
                AddEffect(skillProfile, MissionSkillEffectKind.Melee, source, type.Name, MissionEvidenceConfidence.Medium);
            }

            if (ContainsAny(typeName, "projectile", "missile", "bullet"))
            {
                AddEffect(skillProfile, MissionSkillEffectKind.Projectile, source, type.Name, MissionEvidenceConfidence.Medium);
            }
        }

        /// <summary>
        /// Walks from the given type up through its base types and reads every declared field. Only
        /// fields whose values are read and meaningful are passed to AnalyzeSemanticText, at High
        /// confidence. The detail has the form "name=value". The walk stops at object, at a
        /// framework base type above the starting type, or after 96 fields in total across all
        /// levels.
        /// </summary>
        private static void InspectRuntimeMembers(
            Type initialType,
            object target,
            MissionSkillProfile skillProfile,
            string source)
        {
            if (initialType == null || skillProfile == null)
            {
                return;
            }

            Type currentType = initialType;
            int inspected = 0;
            // The 96 count is shared across the whole hierarchy and includes fields whose values
            // could not be read.
            while (currentType != null && currentType != typeof(object) && inspected < 96)
            {
                // The starting type is exempt, so a plain SkillDef still has its own fields
                // inspected. For a subclass, the walk covers the subclass fields and then stops on
                // reaching SkillDef.
                if (currentType != initialType && IsFrameworkBaseType(currentType))
                {
                    break;
                }

                FieldInfo[] fields;
                // An exception from GetFields skips only this level. The walk still moves on to
                // the base type.
                try
                {
                    // DeclaredOnly makes each level list only its own fields, so inherited fields
                    // are not visited twice while climbing BaseType.
                    fields = currentType.GetFields(
                        BindingFlags.Instance |
                        BindingFlags.Static |
                        BindingFlags.Public |
                        BindingFlags.NonPublic |
                        BindingFlags.DeclaredOnly);
                }
                catch
                {
                    fields = null;
                }

                if (fields != null)
                {
                    for (int fieldIndex = 0; fieldIndex < fields.Length && inspected < 96; fieldIndex++)
                    {
                        FieldInfo field = fields[fieldIndex];
                        if (field == null)
                        {
                            continue;
                        }

                        inspected++;
                        object value = null;
                        bool valueRead = false;
                        // Static fields are read with a null target. Instance fields are read only
                        // when the target really is an instance of the declaring type.
                        if (field.IsStatic || (target != null && field.DeclaringType != null && field.DeclaringType.IsInstanceOfType(target)))
                        {
                            try
                            {
                                value = field.GetValue(field.IsStatic ? null : target);
                                valueRead = true;
                            }
                            catch
                            {
                                value = null;
                            }
                        }

                        // Default-looking values are skipped. For example, a stun duration field
                        // holding 0 adds nothing, while the same field holding 1.5 adds
                        // High-confidence status and crowd-control signals through its name.
                        if (!valueRead || !IsMeaningfulRuntimeValue(value))
                        {
                            continue;
                        }

                        string detail = BuildMemberDetail(field, value, true);
                        // Numbers and bools add no search text, so numeric fields are judged by
                        // their name alone. String, enum, Type and Unity object values add their
                        // text to the name.
                        string searchable = NormalizeSearchText(field.Name + " " + BuildValueSearchText(value));
                        if (string.IsNullOrWhiteSpace(searchable))
                        {
                            continue;
                        }

                        AnalyzeSemanticText(searchable, skillProfile, source, MissionEvidenceConfidence.High, detail);
                    }
                }

                currentType = currentType.BaseType;
            }
        }

        /// <summary>
        /// Marks the base types where the runtime-member walk stops: SkillDef and the EntityStates
        /// types EntityState, BaseState and BaseSkillState. Namespace and name are matched exactly
        /// and with case respected. A null type also counts, which ends the walk.
        /// </summary>
        private static bool IsFrameworkBaseType(Type type)
        {
            if (type == null)
            {
                return true;
            }

            if (type == typeof(SkillDef))
            {
                return true;
            }

            string typeNamespace = type.Namespace ?? "";
            string typeName = type.Name ?? "";
            if (string.Equals(typeNamespace, "EntityStates", StringComparison.Ordinal) &&
                (string.Equals(typeName, "EntityState", StringComparison.Ordinal) ||
                 string.Equals(typeName, "BaseState", StringComparison.Ordinal) ||
                 string.Equals(typeName, "BaseSkillState", StringComparison.Ordinal)))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Central keyword classifier for type names and field text. Each category check is
        /// independent, so one string can yield damage, status, mobility and other signals at once.
        /// Text from the two field sources uses narrower term lists than type-name text. The detail
        /// defaults to the searched text itself.
        /// </summary>
        private static void AnalyzeSemanticText(
            string searchable,
            MissionSkillProfile skillProfile,
            string source,
            MissionEvidenceConfidence confidence,
            string detailOverride = null)
        {
            if (string.IsNullOrWhiteSpace(searchable) || skillProfile == null)
            {
                return;
            }

            string detail = string.IsNullOrWhiteSpace(detailOverride) ? searchable : detailOverride;
            bool isRuntimeMemberText =
                string.Equals(source, "SkillDefField", StringComparison.Ordinal) ||
                string.Equals(source, "StateField", StringComparison.Ordinal);
            // For field text, a bare "damage" does not count. For example, a field named
            // impactDamageType normalizes to "impactdamagetype", which matches none of the narrow
            // terms. The same word in a type name would match through "damage".
            bool hasExplicitDamageSignal = isRuntimeMemberText
                ? ContainsAny(
                    searchable,
                    "damagecoefficient",
                    "damage coefficient",
                    "basedamage",
                    "bonusdamage",
                    "attackdamage")
                : ContainsAny(
                    searchable,
                    "damagecoefficient",
                    "damage coefficient",
                    "basedamage",
                    "bonusdamage",
                    "damage",
                    "attackdamage",
                    "damagetype");

            if (hasExplicitDamageSignal)
            {
                AddSemanticEvidence(skillProfile, MissionSkillEffectKind.Damage, MissionProfileCapability.Damage, source, detail, confidence);
            }

            // HasHealingSemanticSignal removes the word "health" before searching, so a field
            // named healthFraction does not count as healing just because "health" contains
            // "heal".
            if (HasHealingSemanticSignal(searchable))
            {
                AddSemanticEvidence(skillProfile, MissionSkillEffectKind.Healing, MissionProfileCapability.Healing, source, detail, confidence);
            }

            // For fields, plain "slow" is replaced by slowbuff, slowduration and slowed. Every
            // crowd-control hit also counts as a status signal below.
            bool hasExplicitCrowdControlSignal = isRuntimeMemberText
                ? ContainsAny(
                    searchable,
                    "stun",
                    "freeze",
                    "frozen",
                    "slowbuff",
                    "slowduration",
                    "slowed",
                    "root",
                    "knockback",
                    "knockup",
                    "tangle",
                    "immobil")
                : ContainsAny(
                    searchable,
                    "stun",
                    "freeze",
                    "frozen",
                    "slow",
                    "root",
                    "knockback",
                    "knockup",
                    "tangle",
                    "immobil");
            bool hasExplicitStatusSignal = hasExplicitCrowdControlSignal ||
                ContainsAny(
                    searchable,
                    "buffdef",
                    "buffindex",
                    "debuff",
                    "dotindex",
                    "dotcontroller",
                    "poison",
                    "venom",
                    "bleed",
                    "burn",
                    "ignite",
                    "soaked",
                    "armorbreak",
                    "armor break",
                    "status");
            if (hasExplicitStatusSignal)
            {
                // Status names are added without negation text here. Description-based removal of
                // negated names happens later, in ApplyExplicitStatusNegations.
                AddSemanticEvidence(skillProfile, MissionSkillEffectKind.StatusEffect, MissionProfileCapability.StatusEffect, source, detail, confidence);
                DetectStatusNames(searchable, skillProfile, source, confidence);
            }

            if (hasExplicitCrowdControlSignal)
            {
                // Crowd control has no capability counterpart, so it is recorded only as an
                // effect.
                AddEffect(skillProfile, MissionSkillEffectKind.CrowdControl, source, detail, confidence);
            }

            bool hasExplicitMobilitySignal = isRuntimeMemberText
                ? ContainsAny(
                    searchable,
                    "dash",
                    "blink",
                    "teleport",
                    "leap",
                    "lunge",
                    "grapple",
                    "jump",
                    "flight",
                    "hover",
                    "airdash")
                : ContainsAny(
                    searchable,
                    "dash",
                    "blink",
                    "teleport",
                    "leap",
                    "lunge",
                    "grapple",
                    "movespeed",
                    "move speed",
                    "velocity",
                    "jump",
                    "flight",
                    "hover",
                    "airdash");
            if (hasExplicitMobilitySignal)
            {
                AddSemanticEvidence(skillProfile, MissionSkillEffectKind.Mobility, MissionProfileCapability.Mobility, source, detail, confidence);
            }

            // Checked apart from mobility, so "flight" or "hover" adds both Mobility and Airborne
            // signals.
            if (ContainsAny(
                searchable,
                "airborne",
                "aerial",
                "flight",
                "flying",
                "hover",
                "midair",
                "airdash",
                "air dash"))
            {
                AddSemanticEvidence(skillProfile, MissionSkillEffectKind.Airborne, MissionProfileCapability.Airborne, source, detail, confidence);
            }

            // Armor-break wording contains "armor", so without this guard a debuff that lowers
            // enemy armor would also register as Defense.
            bool looksLikeArmorBreak =
                ContainsAny(
                    searchable,
                    "armorbreak",
                    "armor break",
                    "armourbreak",
                    "armour break",
                    "armorreduction",
                    "armor reduction",
                    "reducearmor",
                    "reduce armor");
            if (!looksLikeArmorBreak && ContainsAny(
                searchable,
                "barrier",
                "shield",
                "armor",
                "armour",
                "block",
                "parry",
                "reflect",
                "invulner",
                "immune",
                "guard"))
            {
                AddSemanticEvidence(skillProfile, MissionSkillEffectKind.Defense, MissionProfileCapability.Defense, source, detail, confidence);
            }

            if (ContainsAny(
                searchable,
                "summon",
                "minion",
                "deployable",
                "turret",
                "drone",
                "companion",
                "allymaster",
                "spawnally",
                "masterprefab",
                "mastersummon"))
            {
                AddSemanticEvidence(skillProfile, MissionSkillEffectKind.SummonMinion, MissionProfileCapability.SummonMinion, source, detail, confidence);
            }

            // "mp" is matched as a whole word here for the same reason as in the skill-text pass.
            if (ContainsAny(
                    searchable,
                    "ammo",
                    "ammunition",
                    "mana",
                    "energy",
                    "resource",
                    "meter",
                    "gauge",
                    "stockpile",
                    "rage",
                    "fuel",
                    "stardust",
                    "heat",
                    "overheat")
                || ContainsWholeWord(searchable, "mp"))
            {
                AddSemanticEvidence(skillProfile, MissionSkillEffectKind.Resource, MissionProfileCapability.ResourceMechanic, source, detail, confidence);
            }

            if (ContainsAny(searchable, "critical", "crit", "weakpoint", "headshot"))
            {
                AddSemanticEvidence(skillProfile, MissionSkillEffectKind.CriticalHit, MissionProfileCapability.CriticalHit, source, detail, confidence);
            }

            // A bare "behind" anywhere in the text is enough to record Backstab.
            if (ContainsAny(searchable, "backstab", "frombehind", "from behind", "behind"))
            {
                AddSemanticEvidence(skillProfile, MissionSkillEffectKind.Backstab, MissionProfileCapability.Backstab, source, detail, confidence);
            }

            if (ContainsAny(searchable, "execute", "execution", "finisher", "killingblow", "killing blow", "fatalhit", "fatal hit"))
            {
                AddSemanticEvidence(skillProfile, MissionSkillEffectKind.Execution, MissionProfileCapability.Execution, source, detail, confidence);
            }

            // These last three checks add effects only, with no capability evidence.
            if (ContainsAny(searchable, "projectile", "missile", "bullet", "orb"))
            {
                AddEffect(skillProfile, MissionSkillEffectKind.Projectile, source, detail, confidence);
            }

            if (ContainsAny(searchable, "blast", "radius", "aoe", "areaeffect", "area effect", "explosion"))
            {
                AddEffect(skillProfile, MissionSkillEffectKind.AreaEffect, source, detail, confidence);
            }

            if (ContainsAny(searchable, "melee", "slash", "swing", "hammer", "knife", "punch", "kick"))
            {
                AddEffect(skillProfile, MissionSkillEffectKind.Melee, source, detail, confidence);
            }
        }

        /// <summary>
        /// Records an effect and a capability evidence entry from the same signal. Each is
        /// deduplicated by its own rule, so one may be added while the other only has its
        /// confidence raised or is left unchanged.
        /// </summary>
        private static void AddSemanticEvidence(
            MissionSkillProfile skillProfile,
            MissionSkillEffectKind effectKind,
            MissionProfileCapability capability,
            string source,
            string detail,
            MissionEvidenceConfidence confidence)
        {
            AddEffect(skillProfile, effectKind, source, detail, confidence);
            AddEvidence(skillProfile, capability, source, detail, confidence);
        }

        /// <summary>
        /// Keeps one effect per kind and detail, comparing details with case ignored. A repeat with
        /// higher confidence raises the stored confidence and replaces the source, but keeps the
        /// detail. For example, Melee "melee" at Low followed by Melee "MELEE" at Medium leaves one
        /// Medium entry. Unknown kinds and a null profile are ignored.
        /// </summary>
        private static void AddEffect(
            MissionSkillProfile skillProfile,
            MissionSkillEffectKind kind,
            string source,
            string detail,
            MissionEvidenceConfidence confidence)
        {
            if (skillProfile == null || kind == MissionSkillEffectKind.Unknown)
            {
                return;
            }

            string normalizedDetail = detail ?? "";
            for (int i = 0; i < skillProfile.Effects.Count; i++)
            {
                MissionSkillEffectProfile existing = skillProfile.Effects[i];
                if (existing == null ||
                    existing.Kind != kind ||
                    !string.Equals(existing.Detail ?? "", normalizedDetail, StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }

                if (confidence > existing.Confidence)
                {
                    existing.Confidence = confidence;
                    existing.Source = source ?? "";
                }

                return;
            }

            // The limit of 32 is checked after the duplicate scan, so existing entries can still
            // be raised when the list is full. New distinct effects beyond 32 are dropped without
            // notice.
            if (skillProfile.Effects.Count >= 32)
            {
                return;
            }

            skillProfile.Effects.Add(new MissionSkillEffectProfile
            {
                Kind = kind,
                Source = source ?? "",
                Detail = normalizedDetail,
                Confidence = confidence
            });
        }

        /// <summary>
        /// Maps capabilities to effect kinds for the text pass. Capabilities without a case map to
        /// Unknown, which AddEffect ignores.
        /// </summary>
        private static MissionSkillEffectKind MapCapabilityToEffect(MissionProfileCapability capability)
        {
            switch (capability)
            {
                case MissionProfileCapability.Damage:
                    return MissionSkillEffectKind.Damage;
                case MissionProfileCapability.Mobility:
                    return MissionSkillEffectKind.Mobility;
                case MissionProfileCapability.Airborne:
                    return MissionSkillEffectKind.Airborne;
                case MissionProfileCapability.StatusEffect:
                    return MissionSkillEffectKind.StatusEffect;
                case MissionProfileCapability.SummonMinion:
                    return MissionSkillEffectKind.SummonMinion;
                case MissionProfileCapability.Healing:
                    return MissionSkillEffectKind.Healing;
                case MissionProfileCapability.Defense:
                    return MissionSkillEffectKind.Defense;
                case MissionProfileCapability.SelfBuff:
                    return MissionSkillEffectKind.SelfBuff;
                case MissionProfileCapability.ResourceMechanic:
                    return MissionSkillEffectKind.Resource;
                case MissionProfileCapability.CriticalHit:
                    return MissionSkillEffectKind.CriticalHit;
                case MissionProfileCapability.Backstab:
                    return MissionSkillEffectKind.Backstab;
                case MissionProfileCapability.Execution:
                    return MissionSkillEffectKind.Execution;
                default:
                    return MissionSkillEffectKind.Unknown;
            }
        }

        /// <summary>
        /// Adds named statuses from StatusEffectKeywords. Each name is added to StatusEffects once,
        /// and each gets an effect whose detail is "Name:keyword". For example, searchable text
        /// "ignites enemies" matches Burn through "ignite", giving the status "Burn" and the effect
        /// detail "Burn:ignite".
        /// </summary>
        private static void DetectStatusNames(
            string searchable,
            MissionSkillProfile skillProfile,
            string source,
            MissionEvidenceConfidence confidence,
            string negationText = null)
        {
            if (string.IsNullOrWhiteSpace(searchable) || skillProfile == null)
            {
                return;
            }

            foreach (KeyValuePair<string, string[]> statusRule in StatusEffectKeywords)
            {
                string matchedKeyword = FindKeyword(searchable, statusRule.Value);
                if (string.IsNullOrWhiteSpace(matchedKeyword))
                {
                    continue;
                }

                // Negation is checked only when negation text is given, and then against all
                // keywords of that status, not just the one that matched.
                if (!string.IsNullOrWhiteSpace(negationText) && IsAnyTermNegated(negationText, statusRule.Value))
                {
                    continue;
                }

                AddUniqueString(skillProfile.StatusEffects, statusRule.Key);
                AddEffect(skillProfile, MissionSkillEffectKind.StatusEffect, source, statusRule.Key + ":" + matchedKeyword, confidence);
            }
        }

        /// <summary>
        /// Builds the detail stored for a field-based signal. It is either the field name alone, or
        /// "name=value" when the value has display text; for example, 1.5f gives
        /// "stunDuration=1.5".
        /// </summary>
        private static string BuildMemberDetail(FieldInfo field, object value, bool valueRead)
        {
            if (field == null)
            {
                return "";
            }

            string memberName = field.Name ?? "";
            if (!valueRead || value == null)
            {
                return memberName;
            }

            string valueText = BuildValueDisplayText(value);
            if (string.IsNullOrWhiteSpace(valueText))
            {
                return memberName;
            }

            return memberName + "=" + valueText;
        }

        private static string BuildValueDisplayText(object value)
        {
            if (value == null)
            {
                return "";
            }

            // Comparing through object bypasses Unity's overloaded equality, so this is a plain
            // reference test. Unity objects display as "TypeName:objectName", or as the type name
            // alone when the object name is blank.
            UnityEngine.Object unityObject = value as UnityEngine.Object;
            if ((object)unityObject != null)
            {
                string sceneName = unityObject.name ?? "";
                string typeName = unityObject.GetType().Name ?? "";
                return string.IsNullOrWhiteSpace(sceneName) ? typeName : typeName + ":" + sceneName;
            }

            if (value is string || value is Enum || value is bool || value is byte || value is sbyte || value is short ||
                value is ushort || value is int || value is uint || value is long || value is ulong || value is float ||
                value is double || value is decimal)
            {
                try
                {
                    // Invariant culture keeps decimals as "1.5" whatever the game's locale. Value
                    // types not listed here display as "", so their detail falls back to the field
                    // name.
                    return Convert.ToString(value, CultureInfo.InvariantCulture) ?? "";
                }
                catch
                {
                    return value.ToString();
                }
            }

            return "";
        }

        /// <summary>
        /// Decides whether a field value is worth scoring. Null, false, blank strings, zero-valued
        /// enums and numbers within 1e-6 of zero are rejected. Type and Unity object values are
        /// accepted. Any other value, such as an array or struct, is rejected.
        /// </summary>
        private static bool IsMeaningfulRuntimeValue(object value)
        {
            if (value == null)
            {
                return false;
            }

            if (value is bool)
            {
                return (bool)value;
            }

            if (value is string)
            {
                return !string.IsNullOrWhiteSpace((string)value);
            }

            if (value is Enum)
            {
                try
                {
                    // An enum is meaningful when its numeric value is not zero. If that conversion
                    // throws, the value is still accepted.
                    return Convert.ToInt64(value, CultureInfo.InvariantCulture) != 0L;
                }
                catch
                {
                    return true;
                }
            }

            if (value is byte || value is sbyte || value is short || value is ushort || value is int || value is uint ||
                value is long || value is ulong || value is float || value is double || value is decimal)
            {
                try
                {
                    // For example, 0.0000005 is treated as zero and rejected, while 0.01 is
                    // accepted.
                    double number = Convert.ToDouble(value, CultureInfo.InvariantCulture);
                    return Math.Abs(number) > 1e-06;
                }
                catch
                {
                    return false;
                }
            }

            if (value is Type)
            {
                return true;
            }

            if (value is UnityEngine.Object)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Produces the value part of a field's search text. A Unity object gives its full type
        /// name plus its object name, a Type gives its full name, and a string or enum gives its
        /// text. Numbers and bools give "", so they add no keywords.
        /// </summary>
        private static string BuildValueSearchText(object value)
        {
            if (value == null)
            {
                return "";
            }

            UnityEngine.Object unityObject = value as UnityEngine.Object;
            if ((object)unityObject != null)
            {
                return (unityObject.GetType().FullName ?? unityObject.GetType().Name ?? "") + " " + unityObject.name;
            }

            Type typeValue = value as Type;
            if (typeValue != null)
            {
                return typeValue.FullName ?? typeValue.Name ?? "";
            }

            if (value is string || value is Enum)
            {
                return value.ToString();
            }

            return "";
        }

        /// <summary>
        /// Description-only pass that runs after every additive pass. It adds healing and
        /// enemy-to-ally conversion signals. It then handles self-empowerment and finally removes
        /// status names that the description negates. Nothing happens when the normalized
        /// description is empty.
        /// </summary>
        private static void ApplyDescriptionSemanticOverrides(string description, MissionSkillProfile skillProfile)
        {
            if (skillProfile == null)
            {
                return;
            }

            string descriptionSearchable = NormalizeSearchText(description ?? "");
            if (string.IsNullOrWhiteSpace(descriptionSearchable))
            {
                return;
            }

            if (HasExplicitHealingDescription(descriptionSearchable) &&
                !ShouldSuppressTextCapability(descriptionSearchable, MissionProfileCapability.Healing))
            {
                AddSemanticEvidence(
                    skillProfile,
                    MissionSkillEffectKind.Healing,
                    MissionProfileCapability.Healing,
                    "SkillDescription",
                    "explicit health recovery",
                    MissionEvidenceConfidence.Low);
            }

            // Conversion is recorded as SummonMinion, and no negation check is applied.
            if (HasEnemyToAllyConversion(descriptionSearchable))
            {
                AddSemanticEvidence(
                    skillProfile,
                    MissionSkillEffectKind.SummonMinion,
                    MissionProfileCapability.SummonMinion,
                    "SkillDescription",
                    "enemy-to-ally conversion",
                    MissionEvidenceConfidence.Low);
            }

            // Self-empowerment cleanup runs before negations. The Empowered status it removes is
            // therefore already gone when ApplyExplicitStatusNegations checks whether the status
            // list became empty.
            ApplySelfEmpowermentSemantics(descriptionSearchable, skillProfile);
            ApplyExplicitStatusNegations(descriptionSearchable, skillProfile);
        }

        /// <summary>
        /// Returns the keyword that proves a capability, or "". Healing is a special case: compact
        /// forms such as "restorehealth" win outright, and otherwise "health" is blanked out so
        /// that it cannot match "heal". For example, "restores health" yields no keyword here,
        /// although HasExplicitHealingDescription accepts it later through its recovery verb.
        /// </summary>
        private static string FindCapabilityKeyword(
            string searchable,
            MissionProfileCapability capability,
            string[] keywords)
        {
            if (capability != MissionProfileCapability.Healing)
            {
                return FindKeyword(searchable, keywords);
            }

            if (ContainsAny(searchable, "restorehealth", "healthrestore"))
            {
                return "restorehealth";
            }

            string searchableWithoutHealthReference = RemoveHealthReferenceForHealing(searchable);
            return FindKeyword(searchableWithoutHealthReference, keywords);
        }

        private static bool HasHealingSemanticSignal(string searchable)
        {
            if (string.IsNullOrWhiteSpace(searchable))
            {
                return false;
            }

            // Normalization does not split camel case, so an identifier such as RestoreHealth
            // becomes the single word "restorehealth".
            if (ContainsAny(searchable, "restorehealth", "healthrestore"))
            {
                return true;
            }

            string searchableWithoutHealthReference = RemoveHealthReferenceForHealing(searchable);
            return ContainsAny(
                searchableWithoutHealthReference,
                "heal",
                "healing",
                "regeneration",
                "regen",
                "lifesteal",
                "leech");
        }

        private static string RemoveHealthReferenceForHealing(string searchable)
        {
            if (string.IsNullOrWhiteSpace(searchable))
            {
                return "";
            }

            // A space replaces the word so the text on either side does not join into a new word,
            // and the result is still searched by substring.
            return searchable.Replace("health", " ");
        }

        /// <summary>
        /// When the description says the skill empowers the user or their next skill, this records
        /// SelfBuff and removes the Empowered status name. It also removes Low-confidence status
        /// effects whose detail mentions empowering. Medium and High status effects and any
        /// StatusEffect capability evidence are kept.
        /// </summary>
        private static void ApplySelfEmpowermentSemantics(
            string descriptionSearchable,
            MissionSkillProfile skillProfile)
        {
            if (skillProfile == null || !HasSelfSkillEmpowerment(descriptionSearchable))
            {
                return;
            }

            AddSemanticEvidence(
                skillProfile,
                MissionSkillEffectKind.SelfBuff,
                MissionProfileCapability.SelfBuff,
                "SkillDescription",
                "self/skill empowerment",
                MissionEvidenceConfidence.Low);

            // Lists are walked backwards so that RemoveAt does not shift entries that have not
            // been checked yet.
            for (int index = skillProfile.StatusEffects.Count - 1; index >= 0; index--)
            {
                if (string.Equals(
                        skillProfile.StatusEffects[index],
                        "Empowered",
                        StringComparison.OrdinalIgnoreCase))
                {
                    skillProfile.StatusEffects.RemoveAt(index);
                }
            }

            for (int index = skillProfile.Effects.Count - 1; index >= 0; index--)
            {
                MissionSkillEffectProfile effect = skillProfile.Effects[index];
                if (effect == null ||
                    effect.Kind != MissionSkillEffectKind.StatusEffect ||
                    effect.Confidence != MissionEvidenceConfidence.Low)
                {
                    continue;
                }

                string normalizedDetail = NormalizeSearchText(effect.Detail ?? "");
                // Details from DetectStatusNames look like "Empowered:empower", which normalize to
                // "empowered empower" and so match here.
                if (ContainsAny(normalizedDetail, "empower", "potenciad"))
                {
                    skillProfile.Effects.RemoveAt(index);
                }
            }
        }

        /// <summary>
        /// Requires a possessive or "next" after the verb. "Empowers your next attack" matches, but
        /// a bare "empowered" does not.
        /// </summary>
        private static bool HasSelfSkillEmpowerment(string searchable)
        {
            if (string.IsNullOrWhiteSpace(searchable))
            {
                return false;
            }

            return ContainsAny(
                searchable,
                "empower your",
                "empowers your",
                "empower her",
                "empowers her",
                "empower his",
                "empowers his",
                "empower their",
                "empowers their",
                "empower next",
                "empowers next",
                "potencia tu",
                "potencia tus",
                "potencia su",
                "potencia sus",
                "potenciar tu",
                "potenciar su",
                "potencia la siguiente",
                "potencia el siguiente");
        }

        /// <summary>
        /// Accepts healing in three ways: a healing keyword with "health" excluded, Spanish cure
        /// words including "cura" as a whole word, or a health reference together with a recovery
        /// verb. For example, "Recover 10% of your health" has no "heal" once "health" is blanked,
        /// but " health" and "recover" together return true.
        /// </summary>
        private static bool HasExplicitHealingDescription(string searchable)
        {
            if (string.IsNullOrWhiteSpace(searchable))
            {
                return false;
            }

            if (HasHealingSemanticSignal(searchable) ||
                ContainsAny(searchable, "curar", "curan", "curarse", "sanar", "robo de vida") ||
                ContainsWholeWord(searchable, "cura"))
            {
                return true;
            }

            // The spaces are part of the terms, so " hp " matches only with a space on each side
            // and does not match at the very start or end of the trimmed text.
            bool hasHealthReference = ContainsAny(
                searchable,
                " health",
                "health ",
                "salud",
                " hp ",
                "hit points",
                "puntos de vida");
            bool hasRecoveryVerb = ContainsAny(
                searchable,
                "recover",
                "recovers",
                "recovered",
                "restore",
                "restores",
                "restored",
                "recupera",
                "recuperar",
                "restaura",
                "restaurar");
            return hasHealthReference && hasRecoveryVerb;
        }

        /// <summary>
        /// Matches fixed English and Spanish phrases only, so any other wording of ally conversion
        /// is not detected.
        /// </summary>
        private static bool HasEnemyToAllyConversion(string searchable)
        {
            if (string.IsNullOrWhiteSpace(searchable))
            {
                return false;
            }

            return ContainsAny(
                searchable,
                "convert enemies into allies",
                "converts enemies into allies",
                "converted into allies",
                "become allies",
                "becomes an ally",
                "se convierten en aliados",
                "se convierte en aliado",
                "convierte enemigos en aliados",
                "convertir enemigos en aliados");
        }

        /// <summary>
        /// For each status whose keywords are negated anywhere in the description, removes that
        /// status name from StatusEffects. Only when something was removed and no status names
        /// remain are the StatusEffect and CrowdControl effects, the StatusEffect evidence and the
        /// StatusEffect capability removed as well. For example, with {Stun, Burn} and "stuns but
        /// does not burn", only Burn is removed and everything else stays.
        /// </summary>
        private static void ApplyExplicitStatusNegations(
            string descriptionSearchable,
            MissionSkillProfile skillProfile)
        {
            if (string.IsNullOrWhiteSpace(descriptionSearchable) || skillProfile == null)
            {
                return;
            }

            bool removedStatus = false;
            foreach (KeyValuePair<string, string[]> statusRule in StatusEffectKeywords)
            {
                if (!IsAnyTermNegated(descriptionSearchable, statusRule.Value))
                {
                    continue;
                }

                for (int index = skillProfile.StatusEffects.Count - 1; index >= 0; index--)
                {
                    if (!string.Equals(
                            skillProfile.StatusEffects[index],
                            statusRule.Key,
                            StringComparison.OrdinalIgnoreCase))
                    {
                        continue;
                    }

                    skillProfile.StatusEffects.RemoveAt(index);
                    removedStatus = true;
                }
            }

            if (!removedStatus)
            {
                return;
            }

            if (skillProfile.StatusEffects.Count == 0)
            {
                for (int index = skillProfile.Effects.Count - 1; index >= 0; index--)
                {
                    MissionSkillEffectProfile effect = skillProfile.Effects[index];
                    if (effect == null ||
                        (effect.Kind != MissionSkillEffectKind.StatusEffect &&
                         effect.Kind != MissionSkillEffectKind.CrowdControl))
                    {
                        continue;
                    }

                    skillProfile.Effects.RemoveAt(index);
                }

                // Runs before MergeSkillSignals, so removed evidence never reaches the
                // survivor-level evidence list.
                for (int index = skillProfile.Evidence.Count - 1; index >= 0; index--)
                {
                    MissionCapabilityEvidence evidence = skillProfile.Evidence[index];
                    if (evidence == null || evidence.Capability != MissionProfileCapability.StatusEffect)
                    {
                        continue;
                    }

                    skillProfile.Evidence.RemoveAt(index);
                }

                skillProfile.Capabilities.Remove(MissionProfileCapability.StatusEffect);
            }
        }

        /// <summary>
        /// Used only by AnalyzeSkillTextSemantics, which adds a Damage effect and evidence pair
        /// with the fixed detail "explicit outgoing damage" when this returns true.
        /// </summary>
        private static bool HasOutgoingDamageText(string searchable)
        {
            if (string.IsNullOrWhiteSpace(searchable))
            {
                return false;
            }

            // SkillDef tokens such as DAMAGE_SPECIAL_BODY are text identifiers,
            // not proof that this activation or variant causes outgoing damage.
            return ContainsAny(searchable,
                "deal damage",
                "deals damage",
                "dealing damage",
                "inflict",
                "inflig",
                "% damage",
                "% de daño",
                "damage per",
                "daño por",
                "damage to",
                "daño a",
                "strike",
                "slash",
                "shot",
                "blast",
                "explosion",
                "explode",
                "projectile",
                "bullet",
                "missile",
                "bomb",
                "fireball",
                "golpe",
                "disparo",
                "corte",
                "explos",
                "proyectil",
                "misil",
                "bomba");
        }

        /// <summary>
        /// Finds a term whose neighbours are not letters or digits, ignoring case. For example,
        /// "mp" matches in "50 mp cost" but not in "jump", where the letter "u" precedes it.
        /// </summary>
        private static bool ContainsWholeWord(string searchable, string term)
        {
            if (string.IsNullOrWhiteSpace(searchable) || string.IsNullOrWhiteSpace(term))
            {
                return false;
            }

            int index = 0;
            while (index < searchable.Length)
            {
                index = searchable.IndexOf(term, index, StringComparison.OrdinalIgnoreCase);
                if (index < 0)
                {
                    return false;
                }

                int before = index - 1;
                int after = index + term.Length;
                bool leftBoundary = before < 0 || !char.IsLetterOrDigit(searchable[before]);
                bool rightBoundary = after >= searchable.Length || !char.IsLetterOrDigit(searchable[after]);
                if (leftBoundary && rightBoundary)
                {
                    return true;
                }

                // After a match that fails the boundary test, the search resumes past that match.
                // Overlapping matches starting inside it are not tried.
                index += Math.Max(1, term.Length);
            }

            return false;
        }

        /// <summary>
        /// Suppresses a text-derived capability when the description negates it. Mobility is also
        /// suppressed when the description only moves someone else.
        /// </summary>
        private static bool ShouldSuppressTextCapability(
            string descriptionSearchable,
            MissionProfileCapability capability)
        {
            if (IsCapabilityExplicitlyNegated(descriptionSearchable, capability))
            {
                return true;
            }

            if (capability == MissionProfileCapability.Mobility &&
                IsExternalTargetMobilityOnly(descriptionSearchable))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns true when the description mentions another party and a teleport, pull or push,
        /// but no movement of the user. "Teleport an enemy to you" is suppressed, for example,
        /// while "Dash forward and push enemies" is not, because "dash" counts as the user's own
        /// movement.
        /// </summary>
        private static bool IsExternalTargetMobilityOnly(string descriptionSearchable)
        {
            if (string.IsNullOrWhiteSpace(descriptionSearchable))
            {
                return false;
            }

            bool hasExternalTargetSignal = ContainsAny(
                descriptionSearchable,
                "ally",
                "allies",
                "enemy",
                "enemies",
                "target",
                "aliado",
                "aliados",
                "enemigo",
                "enemigos",
                "objetivo");
            if (!hasExternalTargetSignal)
            {
                return false;
            }

            bool hasExternalTeleport = ContainsAny(
                descriptionSearchable,
                "teleport",
                "teletrans",
                "pull",
                "push",
                "knockback",
                "atrae",
                "empuja");
            if (!hasExternalTeleport)
            {
                return false;
            }

            bool hasExplicitOwnMobility = ContainsAny(
                descriptionSearchable,
                "dash",
                "blink",
                "roll",
                "leap",
                "lunge",
                "grapple",
                "slide",
                "dodge",
                "evade",
                "glide",
                "salto",
                "embestida",
                "desplaz",
                "esquiv",
                "desliz",
                "impuls",
                "abalanz",
                "te teletransport",
                "teleport yourself");
            return !hasExplicitOwnMobility;
        }

        /// <summary>
        /// Picks negation terms for six capabilities. Any other capability, such as Mobility,
        /// Airborne, CriticalHit, Backstab, Execution or SelfBuff, returns false here. Terms,
        /// including "mp", are matched by substring in IsAnyTermNegated, not as whole words.
        /// </summary>
        private static bool IsCapabilityExplicitlyNegated(
            string descriptionSearchable,
            MissionProfileCapability capability)
        {
            if (string.IsNullOrWhiteSpace(descriptionSearchable))
            {
                return false;
            }

            string[] terms;
            switch (capability)
            {
                case MissionProfileCapability.Damage:
                    terms = new[] { "damage", "daño", "attack", "ataque", "hit", "golpe" };
                    break;
                case MissionProfileCapability.Healing:
                    terms = new[] { "heal", "healing", "regen", "regener", "curar", "cura", "sanar" };
                    break;
                case MissionProfileCapability.StatusEffect:
                    terms = new[]
                    {
                        "stun",
                        "aturd",
                        "freeze",
                        "congel",
                        "slow",
                        "ralent",
                        "root",
                        "inmov",
                        "poison",
                        "enven",
                        "bleed",
                        "sangr",
                        "burn",
                        "quem"
                    };
                    break;
                case MissionProfileCapability.SummonMinion:
                    terms = new[] { "summon", "minion", "companion", "invoc", "esbirro", "compañero" };
                    break;
                case MissionProfileCapability.Defense:
                    terms = new[]
                    {
                        "shield",
                        "barrier",
                        "armor",
                        "armour",
                        "block",
                        "parry",
                        "invulner",
                        "escudo",
                        "barrera",
                        "armadura",
                        "bloque",
                        "parada",
                        "invulner"
                    };
                    break;
                case MissionProfileCapability.ResourceMechanic:
                    terms = new[]
                    {
                        "mana",
                        "energy",
                        "resource",
                        "ammo",
                        "munición",
                        "municion",
                        "energía",
                        "energia",
                        "recurso",
                        "mp"
                    };
                    break;
                default:
                    return false;
            }

            return IsAnyTermNegated(descriptionSearchable, terms);
        }

        /// <summary>
        /// Looks at each occurrence of each term. A negation word within the 42 characters before
        /// an occurrence makes the term negated. For example, "does not deal damage" has "does not
        /// deal " before "damage", which contains " not ". Normalization turns "doesn't" into
        /// "doesn t", which is why that spaced form is in the list.
        /// </summary>
        private static bool IsAnyTermNegated(string searchable, string[] terms)
        {
            if (string.IsNullOrWhiteSpace(searchable) || terms == null)
            {
                return false;
            }

            for (int i = 0; i < terms.Length; i++)
            {
                string term = terms[i];
                if (string.IsNullOrWhiteSpace(term))
                {
                    continue;
                }

                int searchIndex = 0;
                while (searchIndex < searchable.Length)
                {
                    int termIndex = searchable.IndexOf(term, searchIndex, StringComparison.OrdinalIgnoreCase);
                    if (termIndex < 0)
                    {
                        break;
                    }

                    // Only text before the term counts, so a negation after the term, or more than
                    // 42 characters before it, is ignored.
                    int windowStart = Math.Max(0, termIndex - 42);
                    string precedingText = searchable.Substring(windowStart, termIndex - windowStart);
                    // Padding with spaces lets a negation at the very edge of the window still
                    // match its spaced form.
                    if (ContainsAny(
                        " " + precedingText + " ",
                        " no ",
                        " not ",
                        " never ",
                        " nunca ",
                        " sin ",
                        " cannot ",
                        " can t ",
                        " does not ",
                        " doesn t ",
                        " en realidad no "))
                    {
                        return true;
                    }

                    searchIndex = termIndex + Math.Max(1, term.Length);
                }
            }

            return false;
        }

        /// <summary>
        /// Case-insensitive ordinal substring test that returns at the first term found. Null or
        /// blank terms are skipped, and blank text returns false.
        /// </summary>
        private static bool ContainsAny(string searchable, params string[] terms)
        {
            if (string.IsNullOrWhiteSpace(searchable) || terms == null)
            {
                return false;
            }

            for (int i = 0; i < terms.Length; i++)
            {
                string term = terms[i];
                if (!string.IsNullOrWhiteSpace(term) && searchable.IndexOf(term, StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Sets how a skill is used and whether it feeds the survivor-level signals. Passive groups
        /// and all ordinary slots contribute. Extra-slot skills are split by whether their
        /// activation state is static, meaning blank, Idle or BaseState, and by how many variants
        /// the group has.
        /// </summary>
        private static void ClassifySkillUsage(
            SurvivorContentSkillGroup group,
            int groupVariantCount,
            MissionSkillProfile skillProfile)
        {
            if (group == null || skillProfile == null)
            {
                return;
            }

            if (group.Slot == SurvivorContentSkillSlot.Passive)
            {
                skillProfile.UsageKind = MissionSkillUsageKind.Passive;
                skillProfile.ContributesToAggregate = true;
                return;
            }

            if (group.Slot != SurvivorContentSkillSlot.Extra)
            {
                skillProfile.UsageKind = MissionSkillUsageKind.Active;
                skillProfile.ContributesToAggregate = true;
                return;
            }

            // Compares the short type name, so "EntityStates.Idle" is treated as "Idle". A skill
            // without a SkillDef has a blank state and counts as static.
            string activationStateName = ShortTypeName(skillProfile.ActivationStateType);
            bool hasStaticActivationState =
                string.IsNullOrWhiteSpace(activationStateName) ||
                string.Equals(activationStateName, "Idle", StringComparison.OrdinalIgnoreCase) ||
                string.Equals(activationStateName, "BaseState", StringComparison.OrdinalIgnoreCase);

            // A grouped extra slot with no active state is a passive loadout option
            // and does not contribute to the aggregate profile.
            if (hasStaticActivationState && groupVariantCount > 1)
            {
                skillProfile.UsageKind = MissionSkillUsageKind.LoadoutOption;
                skillProfile.ContributesToAggregate = false;
                return;
            }

            // A single static variant in an extra slot is treated as an always-on passive that
            // contributes.
            if (hasStaticActivationState)
            {
                skillProfile.UsageKind = MissionSkillUsageKind.Passive;
                skillProfile.ContributesToAggregate = true;
                return;
            }

            skillProfile.UsageKind = MissionSkillUsageKind.AuxiliaryActive;
            skillProfile.ContributesToAggregate = true;
        }

        /// <summary>
        /// Returns the text after the last dot. A name without a dot, or one ending in a dot, is
        /// returned unchanged. A nested name keeps its plus sign; for example, "Ns.Outer+Inner"
        /// becomes "Outer+Inner".
        /// </summary>
        private static string ShortTypeName(string fullName)
        {
            if (string.IsNullOrWhiteSpace(fullName))
            {
                return "";
            }

            int lastDot = fullName.LastIndexOf('.');
            if (lastDot < 0 || lastDot >= fullName.Length - 1)
            {
                return fullName;
            }

            return fullName.Substring(lastDot + 1);
        }

        /// <summary>
        /// Adds a contributing skill's capabilities to the survivor list, each at most once.
        /// Evidence entries are appended without deduplication, so the survivor list can hold one
        /// entry per contributing skill for the same capability, each tagged with its
        /// SkillStableId.
        /// </summary>
        private static void MergeSkillSignals(MissionProfile missionProfile, MissionSkillProfile skillProfile)
        {
            if (missionProfile == null || skillProfile == null || !skillProfile.ContributesToAggregate)
            {
                return;
            }

            for (int i = 0; i < skillProfile.Capabilities.Count; i++)
            {
                MissionProfileCapability capability = skillProfile.Capabilities[i];
                if (!missionProfile.Capabilities.Contains(capability))
                {
                    missionProfile.Capabilities.Add(capability);
                }
            }

            for (int i = 0; i < skillProfile.Evidence.Count; i++)
            {
                MissionCapabilityEvidence evidence = skillProfile.Evidence[i];
                if (evidence == null)
                {
                    continue;
                }

                missionProfile.Evidence.Add(evidence);
            }
        }

        /// <summary>
        /// Keeps one evidence entry per capability in each skill and adds the capability to the
        /// skill's list at most once. A repeat with strictly higher confidence replaces source,
        /// detail and confidence, while an equal or lower one is ignored, so the first detail wins
        /// ties. For example, High "forceSprintDuringState" Mobility evidence is kept when Low
        /// "dash" text evidence arrives later.
        /// </summary>
        private static void AddEvidence(
            MissionSkillProfile skillProfile,
            MissionProfileCapability capability,
            string source,
            string detail,
            MissionEvidenceConfidence confidence = MissionEvidenceConfidence.Low)
        {
            if (skillProfile == null || capability == MissionProfileCapability.Unknown)
            {
                return;
            }

            if (!skillProfile.Capabilities.Contains(capability))
            {
                skillProfile.Capabilities.Add(capability);
            }

            for (int i = 0; i < skillProfile.Evidence.Count; i++)
            {
                MissionCapabilityEvidence existing = skillProfile.Evidence[i];
                if (existing != null && existing.Capability == capability)
                {
                    if (confidence > existing.Confidence)
                    {
                        existing.Source = source ?? "";
                        existing.Detail = detail ?? "";
                        existing.Confidence = confidence;
                    }
                    return;
                }
            }

            skillProfile.Evidence.Add(new MissionCapabilityEvidence
            {
                Capability = capability,
                SkillStableId = skillProfile.StableId ?? "",
                Source = source ?? "",
                Detail = detail ?? "",
                Confidence = confidence
            });
        }

        /// <summary>
        /// Reads the SkillDef's activationState member and then that object's stateType member.
        /// Returns null when either is missing or the second is not a Type.
        /// </summary>
        private static Type ResolveActivationStateTypeObject(SkillDef skillDef)
        {
            object activationState = ReadMemberValue(skillDef, "activationState");
            if (activationState == null)
            {
                return null;
            }

            object stateTypeObject = ReadMemberValue(activationState, "stateType");
            Type stateType = stateTypeObject as Type;
            if (stateType != null)
            {
                return stateType;
            }

            return null;
        }

        /// <summary>
        /// Joins non-blank pieces with single spaces so adjacent words stay separate before
        /// normalization.
        /// </summary>
        private static void AppendSearchText(StringBuilder builder, string value)
        {
            if (builder == null || string.IsNullOrWhiteSpace(value))
            {
                return;
            }

            if (builder.Length > 0)
            {
                builder.Append(' ');
            }

            builder.Append(value);
        }

        /// <summary>
        /// Strips rich-text tags, lowercases with the invariant culture, and turns the listed
        /// punctuation and whitespace into single spaces. For example,
        /// "&lt;style=cIsDamage&gt;Stunning.&lt;/style&gt; Deal 300% damage" becomes "stunning deal
        /// 300% damage". Camel case is not split, and characters such as '%', '+', '=' and accented
        /// letters are kept. The keyword tables therefore list compact and accented forms
        /// separately.
        /// </summary>
        private static string NormalizeSearchText(string value)
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                return "";
            }

            string withoutRichTextTags = StripRichTextTags(value);
            StringBuilder normalized = new StringBuilder(withoutRichTextTags.Length);
            bool lastWasSeparator = false;
            for (int i = 0; i < withoutRichTextTags.Length; i++)
            {
                char current = char.ToLowerInvariant(withoutRichTextTags[i]);
                bool separator =
                    char.IsWhiteSpace(current) ||
                    current == '_' ||
                    current == '-' ||
                    current == '\\' ||
                    current == '/' ||
                    current == ':' ||
                    current == ';' ||
                    current == ',' ||
                    current == '.' ||
                    current == '(' ||
                    current == ')' ||
                    current == '[' ||
                    current == ']' ||
                    current == '{' ||
                    current == '}' ||
                    current == '!' ||
                    current == '?' ||
                    current == '"' ||
                    current == '\'';

                if (separator)
                {
                    // A run of separators collapses into one space, and no space is added before
                    // the first kept character.
                    if (normalized.Length > 0 && !lastWasSeparator)
                    {
                        normalized.Append(' ');
                        lastWasSeparator = true;
                    }
                }
                else
                {
                    normalized.Append(current);
                    lastWasSeparator = false;
                }
            }

            return normalized.ToString().Trim();
        }

        /// <summary>
        /// Drops everything from a '&lt;' up to the next '&gt;'. An unmatched '&lt;' drops the rest
        /// of the string; for example, "a &lt; b" becomes "a ".
        /// </summary>
        private static string StripRichTextTags(string value)
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                return "";
            }

            StringBuilder stripped = new StringBuilder(value.Length);
            bool insideTag = false;
            for (int i = 0; i < value.Length; i++)
            {
                char current = value[i];
                if (current == '<')
                {
                    insideTag = true;
                    continue;
                }

                if (insideTag)
                {
                    if (current == '>')
                    {
                        insideTag = false;
                    }
                    continue;
                }

                stripped.Append(current);
            }

            return stripped.ToString();
        }

        /// <summary>
        /// Returns the first keyword in array order that occurs in the text, so table order decides
        /// which keyword is recorded as the detail. For example, "dash and roll" against the
        /// Mobility list returns "dash".
        /// </summary>
        private static string FindKeyword(string searchable, string[] keywords)
        {
            if (string.IsNullOrWhiteSpace(searchable) || keywords == null)
            {
                return "";
            }

            for (int i = 0; i < keywords.Length; i++)
            {
                string keyword = keywords[i];
                if (!string.IsNullOrWhiteSpace(keyword) && searchable.IndexOf(keyword, StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    return keyword;
                }
            }

            return "";
        }

        /// <summary>
        /// Converts with the invariant culture, so a string "1.5" reads as 1.5 in any locale. A
        /// missing member or a failed conversion returns the fallback.
        /// </summary>
        private static float ReadFloat(object target, float fallback, params string[] memberNames)
        {
            object value = ReadFirstMemberValue(target, memberNames);
            if (value == null)
            {
                return fallback;
            }

            try
            {
                return Convert.ToSingle(value, CultureInfo.InvariantCulture);
            }
            catch
            {
                return fallback;
            }
        }

        /// <summary>
        /// Convert.ToInt32 rounds fractional values to the nearest integer with ties to even, and
        /// an out-of-range value throws and returns the fallback.
        /// </summary>
        private static int ReadInt(object target, int fallback, params string[] memberNames)
        {
            object value = ReadFirstMemberValue(target, memberNames);
            if (value == null)
            {
                return fallback;
            }

            try
            {
                return Convert.ToInt32(value, CultureInfo.InvariantCulture);
            }
            catch
            {
                return fallback;
            }
        }

        /// <summary>
        /// Tries the names in order and returns the first non-null value, or null when none
        /// resolve.
        /// </summary>
        private static object ReadFirstMemberValue(object target, string[] memberNames)
        {
            if (target == null || memberNames == null)
            {
                return null;
            }

            for (int i = 0; i < memberNames.Length; i++)
            {
                object value = ReadMemberValue(target, memberNames[i]);
                if (value != null)
                {
                    return value;
                }
            }

            return null;
        }

        /// <summary>
        /// Looks up an instance property that can be read, then an instance field, public or not,
        /// on the target's runtime type. Private members declared only on a base class are not
        /// found this way. Any reflection exception returns null. An exception thrown while looking
        /// up the property also skips the field lookup, since both share one try block.
        /// </summary>
        internal static object ReadMemberValue(object target, string memberName)
        {
            if (target == null || string.IsNullOrWhiteSpace(memberName))
            {
                return null;
            }

            Type targetType = target.GetType();
            try
            {
                PropertyInfo property = targetType.GetProperty(memberName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
                if (property != null && property.CanRead)
                {
                    return property.GetValue(target, null);
                }

                FieldInfo field = targetType.GetField(memberName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
                if (field != null)
                {
                    return field.GetValue(target);
                }
            }
            catch
            {
            }

            return null;
        }

        /// <summary>
        /// Adds text values to the destination list. A single string is added as one value; any
        /// other enumerable adds each non-null item's ToString.
        /// </summary>
        private static void AppendStringValues(object rawValue, List<string> destination)
        {
            if (rawValue == null || destination == null)
            {
                return;
            }

            string single = rawValue as string;
            // The string check must come first because a string is itself enumerable and would
            // otherwise be added one character at a time.
            if (single != null)
            {
                AddUniqueString(destination, single);
                return;
            }

            System.Collections.IEnumerable enumerable = rawValue as System.Collections.IEnumerable;
            if (enumerable == null)
            {
                return;
            }

            foreach (object item in enumerable)
            {
                if (item == null)
                {
                    continue;
                }

                AddUniqueString(destination, item.ToString());
            }
        }

        /// <summary>
        /// Linear, case-insensitive duplicate check that keeps the first spelling seen. Blank
        /// values are ignored.
        /// </summary>
        private static void AddUniqueString(List<string> destination, string value)
        {
            if (destination == null || string.IsNullOrWhiteSpace(value))
            {
                return;
            }

            for (int i = 0; i < destination.Count; i++)
            {
                if (string.Equals(destination[i], value, StringComparison.OrdinalIgnoreCase))
                {
                    return;
                }
            }

            destination.Add(value);
        }

        /// <summary>
        /// Keyword lists used by DetectCapabilities and AnalyzeSkillTextSemantics, searched by
        /// substring in array order. Some entries appear under two capabilities: dodge, evade and
        /// esquiv under Mobility and Defense, and ascend and float under Mobility and Airborne. One
        /// word can therefore add several capabilities, and short entries also match inside longer
        /// words.
        /// </summary>
        private static readonly Dictionary<MissionProfileCapability, string[]> CapabilityKeywords =
            new Dictionary<MissionProfileCapability, string[]>
            {
                {
                    MissionProfileCapability.Mobility,
                    new[]
                    {
                        "dash",
                        "blink",
                        "teleport",
                        "roll",
                        "leap",
                        "lunge",
                        "grapple",
                        "sprint",
                        "movement",
                        "mobility",
                        "chargeforward",
                        "slide",
                        "dodge",
                        "evade",
                        "glide",
                        "salto",
                        "embestida",
                        "carrera",
                        "movilidad",
                        "teletrans",
                        "desplaz",
                        "esquiv",
                        "desliz",
                        "impuls",
                        "abalanz",
                        "ascend",
                        "asciend",
                        "float",
                        "flot"
                    }
                },
                {
                    MissionProfileCapability.Airborne,
                    new[]
                    {
                        "airborne",
                        "aerial",
                        "flight",
                        "flying",
                        "fly",
                        "hover",
                        "midair",
                        "airstrike",
                        "sky",
                        "aereo",
                        "aéreo",
                        "volar",
                        "vuelo",
                        "cielo",
                        "suspendid",
                        "en el aire",
                        "ascend",
                        "asciend",
                        "float",
                        "flot",
                        "gran altura"
                    }
                },
                {
                    MissionProfileCapability.StatusEffect,
                    new[]
                    {
                        "poison",
                        "venom",
                        "bleed",
                        "burn",
                        "ignite",
                        "stun",
                        "freeze",
                        "frozen",
                        "chill",
                        "shock",
                        "debuff",
                        "dot",
                        "slow",
                        "root",
                        "enven",
                        "sangr",
                        "quem",
                        "aturd",
                        "congel",
                        "ralent",
                        "estado"
                    }
                },
                {
                    MissionProfileCapability.SummonMinion,
                    new[]
                    {
                        "minion",
                        "turret",
                        "drone",
                        "companion",
                        "familiar",
                        "spawnally",
                        "allymaster",
                        "dummy",
                        "decoy",
                        "esbirro",
                        "torreta",
                        "dron",
                        "compañero",
                        "muñeco de práctica",
                        "muneco de practica",
                        "señuelo",
                        "senuelo"
                    }
                },
                {
                    MissionProfileCapability.Healing,
                    new[]
                    {
                        "heal",
                        "healing",
                        "regenerate",
                        "regeneration",
                        "restorehealth",
                        "lifesteal",
                        "leech",
                        "curar",
                        "curan",
                        "curarse",
                        "curacion",
                        "curación",
                        "sanar",
                        "regener",
                        "robo de vida"
                    }
                },
                {
                    MissionProfileCapability.Defense,
                    new[]
                    {
                        "barrier",
                        "shield",
                        "armor",
                        "armour",
                        "block",
                        "parry",
                        "invulner",
                        "immune",
                        "guard",
                        "dodge",
                        "evade",
                        "barrera",
                        "escudo",
                        "armadura",
                        "bloque",
                        "parada",
                        "invulner",
                        "inmune",
                        "esquiv",
                        "proteccion",
                        "protección",
                        "protection",
                        "evitar un ataque"
                    }
                },
                {
                    MissionProfileCapability.ResourceMechanic,
                    new[]
                    {
                        "ammo",
                        "ammunition",
                        "energy",
                        "mana",
                        "rage",
                        "fuel",
                        "meter",
                        "resource",
                        "combo",
                        "stardust",
                        "battery",
                        "heat",
                        "overheat",
                        "chargecounter",
                        "municion",
                        "munición",
                        "energia",
                        "energía",
                        "furia",
                        "combustible",
                        "recurso",
                        "polvo estelar",
                        "bateria",
                        "batería",
                        "sobrecal"
                    }
                },
                {
                    MissionProfileCapability.CriticalHit,
                    new[] { "critical", "crit", "headshot", "weakpoint", "critico", "crítico", "punto debil", "punto débil" }
                },
                {
                    MissionProfileCapability.Backstab,
                    new[] { "backstab", "back stab", "from behind", "behind", "por la espalda", "desde atras", "desde atrás" }
                },
                {
                    MissionProfileCapability.Execution,
                    new[] { "execute", "execution", "finisher", "fatal hit", "killing blow", "rematar", "ejecut", "golpe final" }
                },
                {
                    MissionProfileCapability.Damage,
                    new[]
                    {
                        "strike",
                        "shot",
                        "slash",
                        "blast",
                        "explosion",
                        "explode",
                        "projectile",
                        "bullet",
                        "missile",
                        "bomb",
                        "fireball",
                        "golpe",
                        "disparo",
                        "corte",
                        "explos",
                        "proyectil",
                        "misil",
                        "bomba"
                    }
                }
            };

        /// <summary>
        /// Status names and their keywords, with keys compared case-insensitively. The keys become
        /// StatusEffects entries and the prefix of effect details. ApplySelfEmpowermentSemantics
        /// compares against the literal "Empowered" and the words "empower" and "potenciad", so
        /// renaming that entry means changing that method too.
        /// </summary>
        private static readonly Dictionary<string, string[]> StatusEffectKeywords =
            new Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase)
            {
                { "Poison", new[] { "poison", "venom", "enven" } },
                { "Bleed", new[] { "bleed", "sangr" } },
                { "Burn", new[] { "burn", "ignite", "quem" } },
                { "Stun", new[] { "stun", "aturd" } },
                { "Freeze", new[] { "freeze", "frozen", "congel" } },
                { "Slow", new[] { "slow", "ralent" } },
                { "Root", new[] { "root", "immobil", "inmov" } },
                { "Soaked", new[] { "soaked", "empap" } },
                { "Tangled", new[] { "tangle", "tangled", "enred" } },
                { "ArmorBreak", new[] { "armorbreak", "armor break", "armourbreak", "armour break", "rompearmadura", "reduces armor", "reduce armor" } },
                { "Protect", new[] { "protect", "proteg" } },
                { "Reflect", new[] { "reflect", "reflej" } },
                { "Sleep", new[] { "sleep", "sleeping", "sueñ" } },
                { "Fatigued", new[] { "fatigue", "fatig" } },
                { "Empowered", new[] { "empower", "potenciad" } }
            };
    }
}
