/*
 * Supplies Spanish text for the Warlock survivor and adds a continuation section to its lore.
 * RegisterInstalledLocalization registers fixed Spanish tokens through LanguageAPI, but only for a
 * survivor that matches. It then installs a hook on Language.GetLocalizedStringByToken, and that
 * hook is guarded by the static loreHookRegistered flag. On each lookup the hook first lets
 * WarlockSkillLocalization replace Spanish text. For the lore token it then appends the
 * continuation block unless that block's heading is already present. The Resolve overrides check
 * the current language on every call and return either Spanish text or the caller's fallback.
 */
using System;
using BepInEx.Logging;
using R2API;
using RoR2;
using RoR2.UI;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;

namespace UniversalSurvivorUnlocks
{
    public sealed class WarlockDefinition : SurvivorDefinition
    {
        /// <summary>
        /// The same overview text is registered as KENKO_WARLOCK_DESCRIPTION and returned by
        /// ResolveDescription, so the token path and the resolve path show identical Spanish text.
        /// </summary>
        private static readonly string SpanishOverview =
            WarlockLocalization.SpanishOverview;
        private static readonly string SpanishLore =
            WarlockLore.SpanishLore;

        /// <summary>
        /// These headings also serve as markers: AppendLoreIfMissing searches for them,
        /// case-insensitively, to decide whether the continuation is already present.
        /// </summary>
        private const string UsuLoreStartSpanish =
            "-- CONTINUACIÓN USU: EL PRECIO DE LA LIBERTAD --";
        private const string UsuLoreStartEnglish =
            "-- USU CONTINUATION: THE PRICE OF FREEDOM --";

        private static readonly string SpanishContinuation =
            WarlockLore.SpanishContinuation;
        private static readonly string EnglishContinuation =
            WarlockLore.EnglishContinuation;

        /// <summary>
        /// This flag is static, so it is shared by every instance; it keeps the lookup from being
        /// wrapped by a second subscription when RegisterInstalledLocalization runs more than once.
        /// </summary>
        private static bool loreHookRegistered;

        public override string SourceIdentifier => "com.kenko.Warlock";
        public override string BodyName => "WarlockBody";
        public override string DefinitionName => "Warlock";

        private static void EnsureLoreHook()
        {
            if (loreHookRegistered)
            {
                return;
            }

            // The flag is set before subscribing, and nothing resets it, so the hook is added at
            // most once per process.
            loreHookRegistered = true;
            On.RoR2.Language.GetLocalizedStringByToken += AppendNativeWarlockLore;
        }

        private static string AppendNativeWarlockLore(
            On.RoR2.Language.orig_GetLocalizedStringByToken orig,
            Language language,
            string token)
        {
            // The original lookup runs first, so both the skill override and the lore append work
            // on the text the game already resolved.
            string result = orig(language, token);
            // A token handled by the runtime skill localization returns here. It never reaches the
            // lore check, so such text never gets the continuation.
            if (IsSpanish() &&
                WarlockSkillLocalization.TryLocalizeRuntime(token, result, out string localized))
                return localized;
            // The comparison is ordinal, so only the exact, case-sensitive lore token is changed;
            // every other token passes through untouched.
            if (!string.Equals(token, "KENKO_WARLOCK_LORE", StringComparison.Ordinal))
                return result;
            return AppendLoreIfMissing(result, IsSpanish());
        }

        private static string AppendLoreIfMissing(string original, bool spanish)
        {
            // A failed lookup usually yields the raw token or blank text. Returning early avoids
            // attaching the continuation to a bare token name, and a null input becomes "".
            if (string.IsNullOrWhiteSpace(original) ||
                string.Equals(original.Trim(), "KENKO_WARLOCK_LORE",
                              StringComparison.OrdinalIgnoreCase))
            {
                return original ?? "";
            }

            string start = spanish ? UsuLoreStartSpanish : UsuLoreStartEnglish;
            // The heading check makes the append idempotent: ResolveLore output, or lore text the
            // hook has already extended, comes back unchanged.
            if (original.IndexOf(
                    start,
                    StringComparison.OrdinalIgnoreCase) >= 0)
            {
                return original;
            }

            // For original "A" in English, the result is "A", a blank line, the English heading
            // wrapped in cStack style, another blank line, and then EnglishContinuation.
            return original
                + "\n\n<style=cStack>" + start + "</style>\n\n"
                + (spanish ? SpanishContinuation : EnglishContinuation);
        }


        public override void RegisterInstalledLocalization(
            SurvivorInfo survivor,
            ManualLogSource logger)
        {
            // Any other survivor, or null, registers nothing and leaves the lore hook uninstalled.
            if (survivor == null || !Matches(survivor))
            {
                return;
            }

            // Each plain token is written under both Spanish language names by
            // RegisterSpanishToken.
            RegisterSpanishToken(
                "KENKO_WARLOCK_NAME",
                "Warlock");
            RegisterSpanishToken(
                "KENKO_WARLOCK_SUBTITLE",
                "Peón maldito");
            RegisterSpanishToken(
                "KENKO_WARLOCK_PRIMARY_SURGE_NAME",
                "Oleada sobrenatural");
            RegisterSpanishToken(
                "KENKO_WARLOCK_SECONDARY_HEX_NAME",
                "Maleficio");
            RegisterSpanishToken(
                "KENKO_WARLOCK_UTILITY_BLOOD_DASH_NAME",
                "Desplazamiento sangriento");
            RegisterSpanishToken(
                "KENKO_WARLOCK_SPECIAL_RITUAL_NAME",
                "Ritual");
            RegisterSpanishToken(
                "KENKO_WARLOCK_PASSIVE_NAME",
                "Maná carmesí");
            RegisterSpanishToken(
                "ACHIEVEMENT_KENKO_WARLOCK_UNLOCKACHIEVEMENT_NAME",
                "Su eminencia");
            RegisterSpanishToken(
                "ACHIEVEMENT_KENKO_WARLOCK_UNLOCKACHIEVEMENT_DESCRIPTION",
                "Derrota a un Señor de los diablillos dentro de los 5 segundos posteriores " +
                    "a su primer golpe dañino.");
            // Skill descriptions first pass through FormatLongSkillText; plain tokens above are
            // registered as written.
            RegisterSpanishSkill(
                "KENKO_WARLOCK_PRIMARY_SURGE_DESCRIPTION",
                "Dispara un rayo <style=cIsUtility>perforante</style> que inflige " +
                    "<style=cIsDamage>400% de daño</style>. " +
                    "<color=#981e33>\nMANÁ CARMESÍ: la siguiente activación debilita y repele " +
                    "a los enemigos.</color> " +
                    "<color=#b97f8a>\nMETAMAGIA: mantén pulsado para consumir acumulaciones " +
                    "y disparar 1 rayo adicional por cada una.</color>");
            RegisterSpanishSkill(
                "KENKO_WARLOCK_SECONDARY_HEX_DESCRIPTION",
                "Maldice a un enemigo durante <style=cIsUtility>7 segundos</style>. Las " +
                    "habilidades le infligen <style=cIsDamage>50% de daño adicional</style> " +
                    "por acumulación. <color=#981e33>\nMANÁ CARMESÍ: el daño adicional se " +
                    "vuelve un ataque en área que inflige el 50% del daño del impacto por " +
                    "acumulación.</color><color=#b97f8a>\nMETAMAGIA: mantén pulsado para " +
                    "consumir acumulaciones: +1 maldición y 2 s de hemorragia al impactar " +
                    "por cada una.</color>");
            RegisterSpanishSkill(
                "KENKO_WARLOCK_UTILITY_BLOOD_DASH_DESCRIPTION",
                "<style=cIsUtility>Desaparece</style> y " +
                    "<style=cIsUtility>teletranspórtate</style> una distancia corta." +
                    "<color=#981e33>\nMANÁ CARMESÍ: la siguiente activación inflige 200% de " +
                    "daño con aturdimiento en ambos extremos.</color>" +
                    "<color=#b97f8a>\nMETAMAGIA: mantén pulsado para consumir " +
                    "acumulaciones: mayor distancia y 200% de daño al llegar, +100% por " +
                    "cada acumulación.</color>");
            RegisterSpanishSkill(
                "KENKO_WARLOCK_SPECIAL_RITUAL_DESCRIPTION",
                "Abre un menú para recuperar las cargas de una habilidad elegida y " +
                    "potenciarla. Al volver a activarlo, mantén pulsado <color=#981e33>Ritual" +
                    "</color> para obtener <color=#b97f8a>1 acumulación de Metamagia</color> " +
                    "a cambio de <color=#981e33>1 de Maná carmesí</color>.");
            RegisterSpanishSkill(
                "KENKO_WARLOCK_PASSIVE_DESCRIPTION",
                "<color=#981e33>Warlock</color> puede potenciar o recuperar determinadas " +
                    "habilidades usando <color=#981e33>Maná carmesí</color>. Obtienes una " +
                    "acumulación de <color=#981e33>Maná carmesí</color> cada " +
                    "<style=cIsDamage>2</style> bajas.");
            // SpanishOverview and SpanishLore come from the helper classes; a blank value is
            // skipped by RegisterSpanishToken.
            RegisterSpanishToken(
                "KENKO_WARLOCK_DESCRIPTION",
                SpanishOverview);
            RegisterSpanishToken(
                "KENKO_WARLOCK_LORE",
                SpanishLore);
            // The runtime skill localization and the lore hook are set up after the static tokens,
            // followed by the extra tooltip registration for this survivor.
            WarlockSkillLocalization.Register();
            EnsureLoreHook();
            VerifiedExtraTooltipLocalization.Register(survivor, logger);
            UsuLog.Verbose(logger,
                "[LOCALIZATION] Definition activa | WarlockBody | ES Vista general + " +
                "pasiva + habilidades potenciadas + Ritual/Scepter + skins + Original + " +
                "Notas; EN preservado");
        }

        public override string ResolveSubtitle(
            SurvivorContentProfile profile,
            string fallback)
        {
            // The language is checked at call time, not at registration, so switching language
            // changes the result; a null fallback becomes "".
            return IsSpanish() ?
                       "Peón maldito" :
                       fallback ?? "";
        }

        public override string ResolveDescription(
            SurvivorContentProfile profile,
            string fallback)
        {
            return IsSpanish() ?
                       SpanishOverview :
                       fallback ?? "";
        }

        public override string ResolveLore(
            SurvivorContentProfile profile,
            string fallback)
        {
            // Spanish ignores the fallback and extends SpanishLore. English extends the fallback,
            // and a blank or null fallback comes back as "" or unchanged.
            return IsSpanish() ?
                       AppendLoreIfMissing(SpanishLore, true) :
                       AppendLoreIfMissing(fallback, false);
        }

        public override string ResolveOriginalMissionName(
            SurvivorContentProfile profile,
            string fallback)
        {
            return IsSpanish() ?
                       "Su eminencia" :
                       fallback ?? "";
        }

        public override string ResolveOriginalMissionDescription(
            SurvivorContentProfile profile,
            string fallback)
        {
            return IsSpanish() ?
                       "Derrota a un Señor de los diablillos dentro de los 5 segundos " +
                       "posteriores a su primer golpe dañino." :
                       fallback ?? "";
        }

        private static bool IsSpanish()
        {
            // This is a prefix match: "es", "es-419" and "es-ES" all count as Spanish, and a null
            // language name counts as not Spanish.
            return (Language.currentLanguageName ?? "")
                .StartsWith("es", StringComparison.OrdinalIgnoreCase);
        }

        private static void RegisterSpanishSkill(
            string token,
            string value)
        {
            // This goes through the same blank check and dual-locale registration as plain tokens.
            RegisterSpanishToken(token, FormatLongSkillText(value));
        }

        private static void RegisterSpanishToken(string token, string value)
        {
            // A blank token or value registers nothing, so an empty text source never overwrites
            // an existing entry.
            if (string.IsNullOrWhiteSpace(token) || string.IsNullOrWhiteSpace(value))
            {
                return;
            }

            // The same text is added for both regional Spanish language names, so either choice
            // finds it.
            LanguageAPI.Add(token, value, "es-419");
            LanguageAPI.Add(token, value, "es-ES");
        }
    }
}
