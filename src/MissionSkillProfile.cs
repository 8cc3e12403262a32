/*
 * Per-variant skill data filled in by MissionProfileAnalyzer: identity, slot and variant position,
 * cooldown and stock figures, activation state, usage kind, keyword tokens, capabilities,
 * evidence, effects and status effects. Strings default to empty. Collection properties are
 * get-only, so they are never null and cannot be swapped for another list.
 */
using System.Collections.Generic;

namespace UniversalSurvivorUnlocks
{
    /// <summary>
    /// One skill variant as MissionProfileAnalyzer reads it. The lists are created with the object
    /// and filled in place.
    /// </summary>
    public sealed class MissionSkillProfile
    {
        public string StableId { get; set; } = "";
        public SurvivorContentSkillSlot Slot { get; set; }
        public int VariantIndex { get; set; }
        public bool IsDefaultVariant { get; set; }
        public string InternalName { get; set; } = "";
        public string SkillDefType { get; set; } = "";
        public string DisplayName { get; set; } = "";
        public string Description { get; set; } = "";
        public string NameToken { get; set; } = "";
        public bool HasUnlockRequirement { get; set; }
        /// <summary>
        /// Defaults to true, so a new profile counts as unlocked until something sets it otherwise.
        /// </summary>
        public bool IsUnlocked { get; set; } = true;
        public float RechargeInterval { get; set; }
        public int MaxStock { get; set; }
        public int RequiredStock { get; set; }
        public int StockToConsume { get; set; }
        public bool BeginCooldownOnSkillEnd { get; set; }
        public bool CancelSprintingOnActivation { get; set; }
        public bool ForceSprintDuringState { get; set; }
        public string ActivationStateMachineName { get; set; } = "";
        public string ActivationStateType { get; set; } = "";
        /// <summary>
        /// Starts as Active, the enum's zero value.
        /// </summary>
        public MissionSkillUsageKind UsageKind { get; set; } = MissionSkillUsageKind.Active;
        /// <summary>
        /// Defaults to true, like IsUnlocked, so a variant contributes unless explicitly set false.
        /// </summary>
        public bool ContributesToAggregate { get; set; } = true;
        public List<string> KeywordTokens { get; } = new List<string>();
        public List<MissionProfileCapability> Capabilities { get; } = new List<MissionProfileCapability>();
        public List<MissionCapabilityEvidence> Evidence { get; } = new List<MissionCapabilityEvidence>();
        public List<MissionSkillEffectProfile> Effects { get; } = new List<MissionSkillEffectProfile>();
        public List<string> StatusEffects { get; } = new List<string>();
    }
}
