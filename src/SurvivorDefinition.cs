using System;
using System.Text.RegularExpressions;
using BepInEx.Logging;
using RoR2;
using UnityEngine;

namespace UniversalSurvivorUnlocks
{
    /// <summary>
    /// Identity of one supported survivor (body name and content pack) with its texts: the
    /// localization it registers once the survivor is installed and the texts it resolves for the
    /// logbook and the survivor browser. Every Resolve* returns the fallback unless overridden.
    /// </summary>
    public abstract class SurvivorDefinition
    {
        /// <summary>
        /// Visible length above which a skill description is laid out one sentence per line.
        /// </summary>
        private const int LongSkillTextLength = 160;
        private static readonly Regex RichTextTag = new Regex("<[^>]+>", RegexOptions.Compiled);
        private static readonly Regex SentenceEnd = new Regex(@"(?<=[.!?](?:</[a-z]+>)?) +(?=[<¡¿\p{Lu}])", RegexOptions.Compiled);

        public abstract string SourceIdentifier { get; }
        public abstract string BodyName { get; }
        public abstract string DefinitionName { get; }

        /// <summary>
        /// Modded or not, the body name (ignoring case) and the content pack (ignoring case) must
        /// both match.
        /// </summary>
        public virtual bool Matches(SurvivorInfo survivor)
        {
            return survivor != null
                && string.Equals(survivor.BodyName, BodyName, StringComparison.OrdinalIgnoreCase)
                && string.Equals(survivor.ContentPackIdentifier, SourceIdentifier, StringComparison.OrdinalIgnoreCase);
        }

        public abstract void RegisterInstalledLocalization(SurvivorInfo survivor, ManualLogSource logger);

        public virtual string ResolveSubtitle(SurvivorContentProfile profile, string fallback) => fallback;

        public virtual string ResolveDescription(SurvivorContentProfile profile, string fallback) => fallback;

        public virtual string ResolveLore(SurvivorContentProfile profile, string fallback) => fallback;

        public virtual string ResolveOriginalMissionName(SurvivorContentProfile profile, string fallback) => fallback;

        public virtual string ResolveOriginalMissionDescription(SurvivorContentProfile profile, string fallback) => fallback;

        /// <summary>
        /// Lays out a long skill description for the tooltip: runs of spaces collapse to one and,
        /// when the visible text (tags left out) is longer than <see cref="LongSkillTextLength"/>,
        /// each sentence starts on its own line. Short texts only lose the extra spaces.
        /// </summary>
        protected static string FormatLongSkillText(string text)
        {
            if (string.IsNullOrWhiteSpace(text))
            {
                return text;
            }

            string compact = Regex.Replace(text.Trim(), " {2,}", " ");
            if (RichTextTag.Replace(compact, "").Length <= LongSkillTextLength)
            {
                return compact;
            }

            return SentenceEnd.Replace(compact, "\n");
        }

        /// <summary>
        /// Reads the name and description tokens of the body's passive skill (SkillLocator's
        /// passiveSkill). True only when both are present.
        /// </summary>
        protected bool TryGetPassiveLocalizationTokens(SurvivorInfo survivor, out string nameToken, out string descriptionToken)
        {
            nameToken = null;
            descriptionToken = null;
            GameObject body = survivor?.SurvivorDef?.bodyPrefab;
            SkillLocator locator = body != null ? body.GetComponent<SkillLocator>() : null;
            object passive = MissionProfileAnalyzer.ReadMemberValue(locator, "passiveSkill");
            nameToken = MissionProfileAnalyzer.ReadMemberValue(passive, "skillNameToken") as string;
            descriptionToken = MissionProfileAnalyzer.ReadMemberValue(passive, "skillDescriptionToken") as string;
            return !string.IsNullOrWhiteSpace(nameToken) && !string.IsNullOrWhiteSpace(descriptionToken);
        }
    }
}
