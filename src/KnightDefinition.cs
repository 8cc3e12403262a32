/*
 * Describes the modded Knight survivor: matching its body, registering its diary and skill
 * localization, and choosing subtitle, description and lore by the current language.
 */
using System;
using BepInEx.Logging;
using RoR2;

namespace UniversalSurvivorUnlocks
{
    /// <summary>
    /// Configuración verificada para Caballerito en USU
    /// (KnightBody).
    /// </summary>
    public sealed class KnightDefinition : SurvivorDefinition
    {
        public override string SourceIdentifier => "com.modauthor.TheKnight";
        public override string BodyName => "KnightBody";
        public override string DefinitionName => "Knight";

        /// <summary>
        /// Only modded survivors qualify, and the body name is compared ignoring case, so
        /// knightbody also matches.
        /// </summary>
        public override bool Matches(SurvivorInfo survivor)
        {
            return survivor != null && survivor.IsModded &&
                string.Equals(survivor.BodyName, BodyName,
                    StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Does nothing for other survivors; both lore variants go to the diary resolver before the
        /// skill overlays are added.
        /// </summary>
        public override void RegisterInstalledLocalization(SurvivorInfo survivor, ManualLogSource logger)
        {
            if (!Matches(survivor)) return;
            NewSurvivorDiaryTokenResolver.Register(
                survivor, BodyName,
                USURexKnightEncounterGate.ResolveKnight(true),
                USURexKnightEncounterGate.ResolveKnight(false), logger);
            KnightSkillLocalization.RegisterFor(survivor, logger);
        }

        /// <summary>
        /// Any language whose name starts with es gets the fixed Spanish subtitle; others get the
        /// fallback, or an empty string when it is null.
        /// </summary>
        public override string ResolveSubtitle(SurvivorContentProfile profile, string fallback) =>
            KnightSkillLocalization.IsSpanish() ? "Receptáculo del Abismo" : (fallback ?? "");

        /// <summary>
        /// Same language test as the subtitle; Spanish returns the shared overview text.
        /// </summary>
        public override string ResolveDescription(SurvivorContentProfile profile, string fallback) =>
            KnightSkillLocalization.IsSpanish()
                ? KnightSkillLocalization.SpanishOverview
                : (fallback ?? "");

        /// <summary>
        /// Passes true to ResolveKnight for languages starting with es and false for every other
        /// language, including a null name read as empty.
        /// </summary>
        public override string ResolveLore(SurvivorContentProfile profile, string fallback)
        {
            string culture = Language.currentLanguageName ?? "";
            if (culture.StartsWith("es", StringComparison.OrdinalIgnoreCase))
                return USURexKnightEncounterGate.ResolveKnight(true);
            if (culture.StartsWith("en", StringComparison.OrdinalIgnoreCase))
                return USURexKnightEncounterGate.ResolveKnight(false);
            return USURexKnightEncounterGate.ResolveKnight(false);
        }
    }
}
