/*
 * Recognizes a modded body named ShadowBody, compared case-insensitively, and supplies its Spanish
 * and English lore both for registration through NewSurvivorDiaryTokenResolver and for lookup by
 * the current language.
 */
using BepInEx.Logging;
using RoR2;

namespace UniversalSurvivorUnlocks
{
    public sealed class ShadowDefinition : SurvivorDefinition
    {
        public override string SourceIdentifier => "com.samplemodder.Shadow";
        public override string BodyName => "ShadowBody";
        public override string DefinitionName => "Shadow";

        public override bool Matches(SurvivorInfo survivor) => survivor != null && survivor.IsModded && string.Equals(survivor.BodyName, BodyName, System.StringComparison.OrdinalIgnoreCase);

        public override void RegisterInstalledLocalization(SurvivorInfo survivor, ManualLogSource logger)
        {
            if (Matches(survivor)) NewSurvivorDiaryTokenResolver.Register(survivor, BodyName, ShadowLore.SpanishLore, ShadowLore.EnglishLore, logger);
        }

        public override string ResolveLore(SurvivorContentProfile profile, string fallback)
        {
            // The ?? "" keeps StartsWith from throwing when no language is set. Spanish is tested
            // first, so any name starting with "es" gets the Spanish text.
            var language = Language.currentLanguageName ?? "";
            if (language.StartsWith("es", System.StringComparison.OrdinalIgnoreCase)) return ShadowLore.SpanishLore;
            if (language.StartsWith("en", System.StringComparison.OrdinalIgnoreCase)) return ShadowLore.EnglishLore;
            return string.IsNullOrWhiteSpace(fallback) ? ShadowLore.EnglishLore : fallback;
        }
    }
}
