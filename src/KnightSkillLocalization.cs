/*
 * Adds Spanish (es-419 and es-ES) overlays for the Knight survivor's tokens. Names, subtitle and
 * overview are fixed texts, while each description is rebuilt from the live English string by
 * swapping known phrases, so its numbers and style tags carry over. A description is translated
 * only when both its anchor phrases are found; otherwise the English stays and a verbose line is
 * logged. All writes go through Add, which records each locale and token pair so repeated
 * registration adds nothing.
 */
using System;
using System.Collections.Generic;
using BepInEx.Logging;
using RoR2;
using R2API;
using UnityEngine;

namespace UniversalSurvivorUnlocks
{
    internal static class KnightSkillLocalization
    {
        /// <summary>
        /// Joined with each description suffix to form the token, e.g.
        /// VIBON_KNIGHT_PASSIVE_DESCRIPTION.
        /// </summary>
        private const string Prefix = "VIBON_KNIGHT_";
        internal const string SpanishOverview = "El Caballerito es un receptáculo silencioso que combate con su Aguijón y convierte ALMA en hechizos.\n\n< ! > Los golpes del Aguijón reúnen ALMA; los hechizos la consumen.\n\n< ! > Apunta hacia abajo mientras estás en el aire para rebotar sobre enemigos. Cada rebote recupera tus saltos.\n\n< ! > La Capa de ala de polilla no tiene tiempo de reutilización. Desplázate en cualquier dirección.\n\n< ! > Concentración convierte ALMA en salud. Busca un momento seguro.";
        /// <summary>
        /// True for es, es-ES, es-419 or any name starting with es, ignoring case; a null language
        /// name counts as empty and gives false.
        /// </summary>
        internal static bool IsSpanish() => (Language.currentLanguageName ?? "")
            .StartsWith("es", StringComparison.OrdinalIgnoreCase);

        internal static void RegisterFor(SurvivorInfo survivor, ManualLogSource logger)
        {
            // Returns without overlays unless the survivor has a definition with a body prefab and
            // the body name is KnightBody ignoring case.
            if (survivor == null || survivor.SurvivorDef == null ||
                survivor.SurvivorDef.bodyPrefab == null ||
                !string.Equals(survivor.BodyName, "KnightBody",
                    StringComparison.OrdinalIgnoreCase)) return;

            // Fixed names are added without checking that the token exists; Add only skips blank
            // values.
            Add("VIBON_KNIGHT_SUBTITLE", "Receptáculo del Abismo");
            Add("VIBON_KNIGHT_DESCRIPTION", SpanishOverview);
            Add("VIBON_KNIGHT_PASSIVE_NAME", "Recipiente de ALMA");
            Add("VIBON_KNIGHT_PRIMARY_NAIL_NAME", "Aguijón");
            Add("VIBON_KNIGHT_SECONDARY_SPIRIT_NAME", "Espíritu vengativo");
            Add("VIBON_KNIGHT_SECONDARY_WRAITHS_NAME", "Espectros aulladores");
            Add("VIBON_KNIGHT_SECONDARY_FOCUS_NAME", "Concentración");
            Add("VIBON_KNIGHT_UTILITY_DASH_NAME", "Capa de ala de polilla");
            Add("VIBON_KNIGHT_UTILITY_SHADE_NAME", "Capa sombría");
            Add("VIBON_KNIGHT_SPECIAL_DIVE_NAME", "Salto desolador");
            Add("VIBON_KNIGHT_MASTERY_SKIN_NAME", "Alternativa");
            // Added only when the token resolves to something other than itself, which the code
            // treats as the token being present.
            AddIfExists("VIBON_KNIGHT_DEFAULT_SKIN", "Predeterminado");

            string[] descriptions = { "PASSIVE_DESCRIPTION",
                "PRIMARY_NAIL_DESCRIPTION", "SECONDARY_SPIRIT_DESCRIPTION",
                "SECONDARY_WRAITHS_DESCRIPTION", "SECONDARY_FOCUS_DESCRIPTION",
                "UTILITY_DASH_DESCRIPTION", "UTILITY_SHADE_DESCRIPTION",
                "SPECIAL_DIVE_DESCRIPTION" };
            int translated = 0;
            // Each description is read in the current language, translated only if verified, and
            // counted for the summary line.
            for (int i = 0; i < descriptions.Length; i++)
            {
                string suffix = descriptions[i];
                string token = Prefix + suffix;
                string source = Language.GetString(token) ?? "";
                string translation = TranslateVerifiedDescription(suffix, source);
                if (!string.IsNullOrEmpty(translation))
                {
                    Add(token, translation);
                    translated++;
                }
                else UsuLog.Verbose(logger, "[KNIGHT I18N] Texto dinámico no disponible; se conserva el original: " + token);
            }
            UsuLog.Verbose(logger, "[KNIGHT I18N] tokens nativos verificados; descripciones=" + translated + "/" + descriptions.Length + " | skins: alternativa + predeterminada (si es exclusiva)");
        }

        /// <summary>
        /// Returns null for blank text, for text equal to the token itself, when either anchor
        /// phrase is missing, or for an unknown suffix. Anchors are checked ignoring case, but
        /// String.Replace matches exact case, so only exact-case phrases get rewritten.
        /// </summary>
        private static string TranslateVerifiedDescription(string suffix, string source)
        {
            if (string.IsNullOrWhiteSpace(source) || source == Prefix + suffix) return null;
            switch (suffix)
            {
                case "PASSIVE_DESCRIPTION":
                    if (!Contains(source, "Nail hits gather") || !Contains(source, "Monarch Wings")) return null;
                    return source
                        .Replace("Nail hits gather ", "Los golpes del Aguijón reúnen ")
                        .Replace(" (max ", " (máximo ")
                        .Replace("). Spells spend it.", "). Los hechizos la consumen.")
                        .Replace("Monarch Wings", "Alas de monarca")
                        .Replace(": you can jump twice.", ": puedes saltar dos veces.");
                // For a text such as Slash for <style=cIsDamage>300% damage</style>. the result is
                // Ataca e inflige <style=cIsDamage>300% de daño</style>. with the number kept.
                case "PRIMARY_NAIL_DESCRIPTION":
                    if (!Contains(source, "Slash for ") || !Contains(source, "Aim up to slash upward")) return null;
                    return source
                        .Replace("Slash for ", "Ataca e inflige ")
                        .Replace(" damage</style>.", " de daño</style>.")
                        .Replace("Aim up to slash upward; aim down in the air to ", "Apunta hacia arriba para atacar hacia arriba; apunta hacia abajo en el aire para ")
                        .Replace("pogo", "rebotar")
                        .Replace(" off enemies.", " sobre los enemigos.");
                case "SECONDARY_SPIRIT_DESCRIPTION":
                    if (!Contains(source, "Conjure a spirit") || !Contains(source, "piercing")) return null;
                    // The cost sentence is translated first, then the spell's own phrases.
                    return TranslateCost(source)
                        .Replace("Conjure a spirit that flies forward, ", "Invoca un espíritu que avanza y ")
                        .Replace("piercing", "atraviesa")
                        .Replace(" enemies for ", " a los enemigos e inflige ")
                        .Replace(" damage</style>.", " de daño</style>.");
                case "SECONDARY_WRAITHS_DESCRIPTION":
                    if (!Contains(source, "Scream, unleashing wraiths") || !Contains(source, " times</style>")) return null;
                    return TranslateCost(source)
                        .Replace("Scream, unleashing wraiths above you that strike ", "Grita y libera espectros sobre ti que golpean ")
                        .Replace(" times</style> for ", " veces</style> e infligen ")
                        .Replace(" damage</style>.", " de daño</style>.");
                case "SECONDARY_FOCUS_DESCRIPTION":
                    if (!Contains(source, "Hold to focus SOUL") || !Contains(source, "You cannot move while focusing")) return null;
                    // For a text such as every 1s spends 33 SOUL</style> to heal, the swaps give
                    // cada 1 s consume 33 de ALMA</style> para curar.
                    return source
                        .Replace("Hold to focus SOUL: every ", "Mantén pulsado para concentrar ALMA: cada ")
                        .Replace("s spends ", " s consume ")
                        .Replace(" SOUL</style> to ", " de ALMA</style> para ")
                        .Replace("heal ", "curar ")
                        .Replace(" max health", " de salud máxima")
                        .Replace("You cannot move while focusing.", "No puedes moverte mientras te concentras.");
                case "UTILITY_DASH_DESCRIPTION":
                    if (!Contains(source, "No cooldown.") || !Contains(source, "In the air, dash")) return null;
                    return source
                        .Replace("No cooldown.", "Sin tiempo de reutilización.")
                        .Replace("Dash in any direction.", "Desplázate en cualquier dirección.")
                        .Replace("In the air, dash where you aim.", "En el aire, desplázate hacia donde apuntes.");
                case "UTILITY_SHADE_DESCRIPTION":
                    if (!Contains(source, "as a shadow") || !Contains(source, "passing through enemies")) return null;
                    // The last swap turns every standalone and in the whole text into y, not just
                    // the one after the anchors.
                    return source
                        .Replace("Dash in any direction as a shadow:", "Desplázate en cualquier dirección como una sombra:")
                        .Replace("invulnerable", "invulnerable")
                        .Replace("passing through enemies", "atravesando enemigos")
                        .Replace(" and ", " y ");
                case "SPECIAL_DIVE_DESCRIPTION":
                    if (!Contains(source, "Plunge straight down") || !Contains(source, "The impact deals")) return null;
                    return TranslateCost(source)
                        .Replace("Plunge straight down, ", "Desciende en picado, ")
                        .Replace("The impact deals ", "El impacto inflige ")
                        .Replace(" damage</style> around you.", " de daño</style> a tu alrededor.");
            }
            return null;
        }

        /// <summary>
        /// Turns Costs ... 33 SOUL&lt;/style&gt;. into Cuesta ... 33 de ALMA&lt;/style&gt;.,
        /// leaving the amount and opening tag untouched.
        /// </summary>
        private static string TranslateCost(string value) => value
            .Replace("Costs ", "Cuesta ")
            .Replace(" SOUL</style>.", " de ALMA</style>.");

        /// <summary>
        /// Case-insensitive substring test used for the anchor checks.
        /// </summary>
        private static bool Contains(string source, string part) =>
            source.IndexOf(part, StringComparison.OrdinalIgnoreCase) >= 0;

        /// <summary>
        /// A token resolving to itself, compared ignoring case, is treated as absent and gets no
        /// overlay.
        /// </summary>
        private static void AddIfExists(string token, string value)
        {
            if (!string.Equals(Language.GetString(token), token,
                StringComparison.OrdinalIgnoreCase)) Add(token, value);
        }

        /// <summary>
        /// Writes to both Spanish locales once per token; a later call with different text for an
        /// already-applied token is ignored. Blank tokens are not checked here.
        /// </summary>
        private static void Add(string token, string value)
        {
            if (string.IsNullOrWhiteSpace(value)) return;
            foreach (string language in new[] { "es-419", "es-ES" })
            {
                if (!Applied.Add(language + ":" + token)) continue;
                Overlays.Add(LanguageAPI.AddOverlay(token, value, language));
            }
        }

        /// <summary>
        /// Every overlay handle returned by LanguageAPI.AddOverlay in this class.
        /// </summary>
        private static readonly List<object> Overlays = new List<object>();
        /// <summary>
        /// Locale:token keys already overlaid, compared ignoring case; kept apart from the Kindred
        /// class's own set.
        /// </summary>
        private static readonly HashSet<string> Applied =
            new HashSet<string>(StringComparer.OrdinalIgnoreCase);
    }
}
