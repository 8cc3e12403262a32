/*
 * Supplies Bayonetta's English and Spanish logbook lore and a Spanish description through the
 * SurvivorDefinition hooks, declaring BayoBody and com.psyche.BayoMod as the body and source it
 * applies to. Registration adds R2API language overlays for one lore token, once per language
 * code, and then passes the survivor to the skill and verified localization helpers. The two
 * resolve methods choose their text from the current RoR2 language name each time they are called.
 */
using BepInEx.Logging;
using RoR2;
using System;
using R2API;

namespace UniversalSurvivorUnlocks
{
public sealed class BayonettaDefinition : SurvivorDefinition
{
    /// <summary>
    /// All three overlays below replace the text of this one key, each under a different language
    /// code.
    /// </summary>
    private const string LoreToken = "PSYCHE_BAYO_LORE";
    /// <summary>
    /// Overlay handles, kept so that each language is added only once however often registration
    /// runs; null means that language has not been added yet.
    /// </summary>
    private static object englishOverlay;
    /// <summary>
    /// The Spanish text is registered twice, under es-419 and es-ES, and each registration has its
    /// own handle.
    /// </summary>
    private static object spanishOverlay419;
    private static object spanishOverlayES;

    public override string SourceIdentifier => "com.psyche.BayoMod";
    public override string BodyName => "BayoBody";
    public override string DefinitionName => "Bayonetta";

    public override void RegisterInstalledLocalization(SurvivorInfo survivor, ManualLogSource logger)
    {
        // Returns before adding anything when the survivor is null or is not the one this
        // definition describes.
        if (survivor == null || !Matches(survivor)) return;
        // Each null check guards one language: a second matching call finds all three fields set
        // and goes straight to the helper registrations.
        if (englishOverlay == null) englishOverlay = R2API.LanguageAPI.AddOverlay(LoreToken, USUCommandoBayonettaEncounterGate.ResolveBayonetta(false), "en");
        if (spanishOverlay419 == null) spanishOverlay419 = R2API.LanguageAPI.AddOverlay(LoreToken, USUCommandoBayonettaEncounterGate.ResolveBayonetta(true), "es-419");
        if (spanishOverlayES == null) spanishOverlayES = R2API.LanguageAPI.AddOverlay(LoreToken, USUCommandoBayonettaEncounterGate.ResolveBayonetta(true), "es-ES");
        // Overlays come first, then skill and verified localization; these two helper calls are
        // not guarded here and run on every matching call.
        BayonettaSkillLocalization.RegisterFor(survivor, logger);
        BayonettaVerifiedLocalization.RegisterFor(survivor, logger);
        UsuLog.Verbose(logger, "[BAYONETTA] Diario I registrado en EN/ES (Logbook y USU Notes).");
    }

    public override string ResolveDescription(SurvivorContentProfile profile, string fallback)
    {
        // A null language name becomes empty, which matches no prefix and so falls through to the
        // fallback.
        string language = RoR2.Language.currentLanguageName ?? "";
        // The prefix test ignores case, so es-419, es-ES and ES all get this Spanish text; any
        // other language uses the fallback.
        if (language.StartsWith("es", StringComparison.OrdinalIgnoreCase))
            return "Bayonetta combina ataques cuerpo a cuerpo y a distancia. Puede entrar y salir del peligro para infligir un gran daño.\n\n• Si esquivas mientras usas Artes balísticas y mantienes pulsado el botón de ataque, el combo continuará desde donde quedó.\n\n• La armadura y ralentización de Tiempo Brujo la protegen de las amenazas cercanas. Aprovecha ese efecto para acercarte y usar sus técnicas de corto alcance.\n\n• Muchos movimientos pueden cancelarse antes de tiempo con un salto. Todos pueden cancelarse con Esquiva.\n\n• Los enemigos pesados con menos de la mitad de su salud también reciben mayor empuje de los ataques de Bayonetta.\n\n• Pulsa repetidamente el ataque principal durante un castigo para acelerar el remate.";
        // A null fallback becomes an empty string, so callers never receive null.
        return fallback ?? "";
    }
    public override string ResolveLore(SurvivorContentProfile profile, string fallback)
    {
        string language = RoR2.Language.currentLanguageName ?? "";
        if (language.StartsWith("es", StringComparison.OrdinalIgnoreCase)) return USUCommandoBayonettaEncounterGate.ResolveBayonetta(true);
        if (language.StartsWith("en", StringComparison.OrdinalIgnoreCase)) return USUCommandoBayonettaEncounterGate.ResolveBayonetta(false);
        // Example: with language pt-BR and fallback "x" this returns "x"; with a null fallback it
        // returns the English lore.
        return fallback ?? USUCommandoBayonettaEncounterGate.ResolveBayonetta(false);
    }
}
}
