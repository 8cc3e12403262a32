/*
 * Holds data only, with no behaviour. Strings default to empty and Body to a profile whose stats
 * are zero. The three lists are get-only and start empty, so whatever fills the profile adds to
 * them rather than replacing them.
 */
using System.Collections.Generic;

namespace UniversalSurvivorUnlocks
{
    /// <summary>
    /// A survivor's descriptive profile (MissionProfileAnalyzer): identity, unlock state, body
    /// stats, skills and the capabilities merged from them.
    /// </summary>
    public sealed class MissionProfile
    {
        public string SurvivorId { get; set; } = "";
        public string BodyName { get; set; } = "";
        public string DisplayName { get; set; } = "";
        public string SourceIdentifier { get; set; } = "";
        public string SourceAssembly { get; set; } = "";
        public bool IsModded { get; set; }
        public SurvivorStatus Status { get; set; }
        public bool HasOriginalUnlock { get; set; }
        public SurvivorContentUnlockSource UnlockSource { get; set; }
        public bool IsUnlocked { get; set; }
        public MissionBodyProfile Body { get; set; } = new MissionBodyProfile();
        /// <summary>
        /// These counts are plain settable values; nothing here keeps them in step with the Skills
        /// list.
        /// </summary>
        public int SkillGroupCount { get; set; }
        public int SkillVariantCount { get; set; }
        public int AlternateSkillVariantCount { get; set; }
        public int LockedSkillVariantCount { get; set; }
        public bool HasPassive { get; set; }
        public bool HasExtraSkillSlots { get; set; }
        public List<MissionSkillProfile> Skills { get; } = new List<MissionSkillProfile>();
        public List<MissionProfileCapability> Capabilities { get; } = new List<MissionProfileCapability>();
        public List<MissionCapabilityEvidence> Evidence { get; } = new List<MissionCapabilityEvidence>();
    }
}
