/*
 * Supplies the Spanish texts for the Wanderer survivor (body UnforgivenBody) and one English lore
 * text, both for token registration and for direct lookups. RegisterInstalledLocalization writes
 * each token for es-419 and es-ES, and the lore also for en, once the survivor passes the
 * inherited Matches check. The Resolve methods bypass the token tables and pick a stored text from
 * the current language name. WandererLocalization holds the long Spanish overview that both paths
 * use.
 */
using BepInEx.Logging;
using UnityEngine;

namespace UniversalSurvivorUnlocks
{
    /// <summary>
    /// Keeps no record of what it registered, so each call to RegisterInstalledLocalization repeats
    /// every LanguageAPI.Add.
    /// </summary>
    public sealed class WandererDefinition : SurvivorDefinition
    {
        /// <summary>
        /// Read once when the type is initialised; the token registration and the Resolve methods
        /// use these same texts.
        /// </summary>
        private static readonly string SpanishOverview = WandererLocalization.SpanishOverview;
        private static readonly string SpanishLore = WandererLore.SpanishLore;
        private static readonly string EnglishLore = WandererLore.EnglishLore;

        public override string SourceIdentifier => "com.kenko.Unforgiven";
        public override string BodyName => "UnforgivenBody";
        public override string DefinitionName => "Wanderer";

        /// <summary>
        /// Returns early for a null survivor or one that Matches rejects. Ability descriptions go
        /// through RegisterSpanishSkill, while names, the subtitle and the achievement strings are
        /// registered as given.
        /// </summary>
        public override void RegisterInstalledLocalization(SurvivorInfo survivor,
            ManualLogSource logger)
        {
            if (survivor == null || !Matches(survivor)) return;

            // The name stays Wanderer in Spanish; only the subtitle and the texts change.
            RegisterSpanishToken("KENKO_UNFORGIVEN_NAME", "Wanderer");
            RegisterSpanishToken("KENKO_UNFORGIVEN_SUBTITLE", "El Imperdonado");
            RegisterSpanishToken("KENKO_UNFORGIVEN_DESCRIPTION", SpanishOverview);
            RegisterSpanishToken("KENKO_UNFORGIVEN_LORE", SpanishLore);
            // The lore is the only token this class registers in English.
            RegisterEnglishToken("KENKO_UNFORGIVEN_LORE", EnglishLore);

            RegisterSpanishToken("KENKO_UNFORGIVEN_PASSIVE_NAME", "Senda del viento");
            RegisterSpanishSkill("KENKO_UNFORGIVEN_PASSIVE_DESCRIPTION",
                "Acumula un <style=cIsHealing>escudo</style> pasivo mientras te mueves. Al recibir un golpe con las acumulaciones al máximo, el <style=cIsHealing>escudo</style> se rompe y otorga una <style=cIsHealing>barrera</style>. La <style=cIsDamage>probabilidad de golpe crítico</style> se multiplica por <style=cIsDamage>1,5</style>.");

            RegisterSpanishToken("KENKO_UNFORGIVEN_PRIMARY_SWING_NAME", "Golpes veloces");
            RegisterSpanishSkill("KENKO_UNFORGIVEN_PRIMARY_SWING_DESCRIPTION",
                "Ataca con un corte frontal que inflige <style=cIsDamage>240% de daño</style>.");

            RegisterSpanishToken("KENKO_UNFORGIVEN_SECONDARY_STEEL_NAME", "Tempestad de acero");
            RegisterSpanishSkill("KENKO_UNFORGIVEN_SECONDARY_STEEL_DESCRIPTION",
                "<style=cIsUtility>Rápida</style>. Estocada frontal que inflige <style=cIsDamage>260% de daño</style>. Al impactar, obtienes una acumulación de <color=#FFBF66>Tormenta creciente</color>. Con 2 acumulaciones, tu siguiente <color=#FFBF66>Tempestad de acero</color> lanza un tornado que inflige <style=cIsDamage>400% de daño</style>.");

            RegisterSpanishToken("KENKO_UNFORGIVEN_UTILITY_SWEEP_NAME", "Hoja envolvente");
            RegisterSpanishSkill("KENKO_UNFORGIVEN_UTILITY_SWEEP_DESCRIPTION",
                "Te desplazas hacia un enemigo e infliges <style=cIsDamage>150% de daño</style>. Tras cada desplazamiento, el siguiente inflige <style=cIsDamage>50% de daño</style> adicional, hasta un máximo de <style=cIsDamage>200% de daño adicional</style>.");

            RegisterSpanishToken("KENKO_UNFORGIVEN_SPECIAL_BREATH_NAME", "Último aliento");
            RegisterSpanishSkill("KENKO_UNFORGIVEN_SPECIAL_BREATH_DESCRIPTION",
                "Te teletransportas a un enemigo <style=cIsUtility>en el aire</style>, seleccionado o cercano, y lo atacas rápidamente para infligir <style=cIsDamage>2 × 250% + 800% de daño</style>. Obtienes <style=cIsDamage>penetración de armadura</style> adicional durante 6 segundos.");

            RegisterSpanishToken("KENKO_UNFORGIVEN_MASTERY_SKIN_NAME", "Torbellino");
            RegisterSpanishToken("ACHIEVEMENT_KENKO_UNFORGIVEN_MASTERYACHIEVEMENT_NAME", "Wanderer: Maestría");
            RegisterSpanishToken("ACHIEVEMENT_KENKO_UNFORGIVEN_MASTERYACHIEVEMENT_DESCRIPTION",
                "Como Wanderer, termina el juego o sacrifícate en el Obelisco en dificultad Monzón.");
            UsuLog.Verbose(logger, "[LOCALIZATION] Definition activa | UnforgivenBody | ES Vista general + pasiva + 4 habilidades + skin Torbellino + Maestría + Diario I USU ES/EN y Notas");
        }

        /// <summary>
        /// Because ?? binds tighter than ?:, this reads IsSpanish() ? subtitle : (fallback ?? ""),
        /// so a null fallback gives an empty string outside Spanish; the profile argument is not
        /// used.
        /// </summary>
        public override string ResolveSubtitle(SurvivorContentProfile profile, string fallback)
        {
            return IsSpanish() ? "El Imperdonado" : fallback ?? "";
        }

        public override string ResolveDescription(SurvivorContentProfile profile, string fallback)
        {
            // Same pattern as ResolveSubtitle: Spanish gets the stored overview, and other
            // languages get the fallback or an empty string.
            return IsSpanish() ? SpanishOverview : fallback ?? "";
        }

        public override string ResolveLore(SurvivorContentProfile profile, string fallback)
        {
            // Unlike the other two methods, this one ignores the fallback: every non-Spanish
            // language gets EnglishLore.
            return IsSpanish() ? SpanishLore : EnglishLore;
        }

        private static bool IsSpanish()
        {
            // Prefix test: es-419 and es-ES give true, en gives false, and a null name becomes
            // empty and gives false; any other name starting with es also counts as Spanish.
            return (RoR2.Language.currentLanguageName ?? "")
                .StartsWith("es", System.StringComparison.OrdinalIgnoreCase);
        }

        private static void RegisterSpanishSkill(string token, string translation)
        {
            // Descriptions pass through FormatLongSkillText before the same two-locale
            // registration; the short names skip this step.
            RegisterSpanishToken(token, FormatLongSkillText(translation));
        }

        private static void RegisterSpanishToken(string token, string translation)
        {
            // A blank token or text is dropped silently, with nothing registered in either locale.
            if (string.IsNullOrWhiteSpace(token) || string.IsNullOrWhiteSpace(translation)) return;
            // The same text is written for both Spanish locales, matching the pair used by the
            // keyword overlays.
            R2API.LanguageAPI.Add(token, translation, "es-419");
            R2API.LanguageAPI.Add(token, translation, "es-ES");
        }

        private static void RegisterEnglishToken(string token, string translation)
        {
            if (string.IsNullOrWhiteSpace(token) || string.IsNullOrWhiteSpace(translation)) return;
            R2API.LanguageAPI.Add(token, translation, "en");
        }
    }

    /// <summary>
    /// Holds the Spanish overview used for the description token and returned by
    /// ResolveDescription.
    /// </summary>
    internal static class WandererLocalization
    {
        /// <summary>
        /// Each tip follows a blank line and starts with the marker "&lt; ! &gt;"; the text ends
        /// with two newlines.
        /// </summary>
        internal static readonly string SpanishOverview =
            "Wanderer es un superviviente fácil de comenzar a usar, pero difícil de dominar. Sus cancelaciones de animación permiten " +
            "encadenar ataques y mantener un daño constante.<color=#CCD3E0>" +
            "\n\n< ! > Intercala Tempestad de acero entre Golpes veloces para maximizar el daño." +
            "\n\n< ! > Vigila las acumulaciones de Tempestad de acero: su tornado puede acabar con grupos enteros de enemigos." +
            "\n\n< ! > Usar Tempestad de acero durante Hoja envolvente hace que el ataque gire y cause daño en área." +
            "\n\n< ! > Hoja aérea: prepara Tempestad de acero durante Hoja envolvente y ejecuta Último aliento antes de que termine el giro. El giro viajará contigo hasta el objetivo. Si impacta, también proporciona una acumulación de Tormenta creciente." +
            "\n\n";
    }
}
