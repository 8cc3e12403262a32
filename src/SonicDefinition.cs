/*
 * Recognises a modded survivor by its body name alone, with no check on the content pack. It
 * passes the Spanish and English lore from ResolveSonic, called with true and with false, to the
 * diary token registration. ResolveLore returns the same two texts according to the current
 * language.
 */
namespace UniversalSurvivorUnlocks
{
    public sealed class SonicDefinition : SurvivorDefinition
    {
        public override string SourceIdentifier => "com.exampleauthor.Sonic";
        public override string BodyName => "SonicBody";
        public override string DefinitionName => "Sonic";
        public override bool Matches(SurvivorInfo survivor) => survivor != null && survivor.IsModded && System.String.Equals(survivor.BodyName, BodyName, System.StringComparison.OrdinalIgnoreCase);
        public override void RegisterInstalledLocalization(SurvivorInfo survivor, BepInEx.Logging.ManualLogSource logger)
        {
            if (Matches(survivor)) NewSurvivorDiaryTokenResolver.Register(survivor, BodyName, USUMultSonicEncounterGate.ResolveSonic(true), USUMultSonicEncounterGate.ResolveSonic(false), logger);
        }
        public override string ResolveLore(SurvivorContentProfile profile, string fallback)
        {
            var lang = RoR2.Language.currentLanguageName ?? "";
            if (lang.StartsWith("es", System.StringComparison.OrdinalIgnoreCase)) return USUMultSonicEncounterGate.ResolveSonic(true);
            if (lang.StartsWith("en", System.StringComparison.OrdinalIgnoreCase)) return USUMultSonicEncounterGate.ResolveSonic(false);
            // A language other than Spanish or English uses the caller's lore if it has any. If
            // the fallback is blank, the English text is returned instead of the empty string.
            return System.String.IsNullOrWhiteSpace(fallback) ? USUMultSonicEncounterGate.ResolveSonic(false) : fallback;
        }
    }
}
