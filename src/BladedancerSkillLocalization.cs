/*
 * Adds Spanish overlays for one modded survivor's text tokens in both the es-419 and es-ES
 * locales. RegisterFor is the entry point: it checks the survivor's body name, then overlays the
 * overview, the fixed skill and skin names, and each skill description. Descriptions are
 * translated by replacing phrases in the English text the token currently returns. A translation
 * is dropped with a warning unless the source has its expected opening phrase and no listed
 * English word is left. Overlay records each locale and token pair in a shared set, so repeated
 * registration adds nothing twice and the counters only count new overlays.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using BepInEx.Logging;

namespace UniversalSurvivorUnlocks
{
    internal static class BladedancerSkillLocalization
    {
        /// <summary>
        /// Overlay and OverlayOverview refuse any token that does not start with this prefix, so
        /// text belonging to other content is never touched.
        /// </summary>
        private const string Prefix = "SLENDYKRAY_IRELIA_";
        private const string BodyName = "IreliaBody";
        internal const string SpanishOverview =
            "Entrenada en las antiguas danzas de su provincia, Bladedancer adaptó su arte para el combate. Con movimientos elegantes y cuidadosamente practicados, hace levitar numerosas hojas mortales.\n\n< ! > Oleada de cuchillas puede darte el alcance adicional necesario contra enemigos voladores.\n\n< ! > Filo de la vanguardia puede aturdir zonas enteras y ayudarte a salir de una multitud de enemigos.\n\n< ! > Danza desafiante te vuelve invulnerable, pero también te deja inmóvil. Elige bien tu posición.\n\n< ! > Nunca dejes de aprender. Siempre hay una forma que todavía no conoces.";
        /// <summary>
        /// Each overlay is added once per locale listed here, so a single new token yields two
        /// overlays.
        /// </summary>
        private static readonly string[] Locales = new[] { "es-419", "es-ES" };
        /// <summary>
        /// Keys have the form locale:token and are compared without case; a key already present
        /// makes Overlay skip that locale.
        /// </summary>
        private static readonly HashSet<string> Applied = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Holds each object returned by LanguageAPI.AddOverlay for as long as this static class
        /// lives.
        /// </summary>
        private static readonly List<object> ActiveOverlays = new List<object>();
        /// <summary>
        /// Keys are suffixes that RegisterFor appends to Prefix; these names are overlaid as fixed
        /// text, without reading the English source.
        /// </summary>
        private static readonly Dictionary<string, string> SpanishNames = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "PASSIVE_STRIKE_NAME", "Fervor jonio" },
            { "PASSIVE_SHURIKEN_NAME", "Shuriken jonio" },
            { "PRIMARY_SLASH_NAME", "Corte adaptado" },
            { "SECONDARY_DASH_NAME", "Oleada de cuchillas" },
            { "UTILITY_EDGE_NAME", "Filo de la vanguardia" },
            { "SPECIAL_SHIELD_NAME", "Danza desafiante" },
            { "MASTERY_SKIN_NAME", "Alternativa" },
            { "GUARDIAN_SKIN_NAME", "Guardiana estelar" },
            { "SUBTITLE", "La Danzarina de las Hojas" }
        };
        internal static void RegisterFor(SurvivorInfo survivor, ManualLogSource logger)
        {
            // Any survivor whose body name differs, ignoring case, is left untouched.
            if (survivor == null || survivor.SurvivorDef == null || !string.Equals(survivor.BodyName, BodyName, StringComparison.OrdinalIgnoreCase))
                return;
            // The definition's own description token, read by reflection, is also overlaid when it
            // carries Prefix; if it equals the fixed token, Applied makes the second call return
            // false, so overview stays at 1.
            string descriptionToken = ReadString(survivor.SurvivorDef, "descriptionToken");
            int overview = 0;
            if (OverlayOverview("SLENDYKRAY_IRELIA_DESCRIPTION")) overview++;
            if (IsOwnToken(descriptionToken) && OverlayOverview(descriptionToken)) overview++;

            int names = 0;
            int descriptions = 0;
            foreach (KeyValuePair<string, string> pair in SpanishNames)
                if (Overlay(Prefix + pair.Key, pair.Value)) names++;
            // These descriptions are translated from the live English text rather than stored
            // whole, so the numbers and markup in the source are kept.
            string[] suffixes =
            {
                "PASSIVE_STRIKE_DESCRIPTION", "PASSIVE_SHURIKEN_DESCRIPTION", "PRIMARY_SLASH_DESCRIPTION",
                "SECONDARY_DASH_DESCRIPTION", "UTILITY_EDGE_DESCRIPTION", "SPECIAL_SHIELD_DESCRIPTION"
            };
            foreach (string suffix in suffixes)
            {
                string token = Prefix + suffix;
                // An unresolved token reads as empty, and TranslateDescription answers that with
                // null.
                string source = ReadToken(token);
                string translated = TranslateDescription(suffix, source);
                if (translated != null)
                {
                    if (Overlay(token, translated)) descriptions++;
                }
                else
                {
                    // On a null result the English text stays in place for this token.
                    logger?.LogWarning("[BLADEDANCER I18N] Descripcion sin traduccion segura: " + token);
                }
            }
            UsuLog.Verbose(logger, "[BLADEDANCER I18N] DLL IreliaMod: overview=" + overview.ToString()
                + "; nombres y skins=" + names.ToString() + "; descripciones=" + descriptions.ToString()
                + "/6. Sin modificar tokens globales ni la mision.");
        }
        /// <summary>
        /// Overlays the fixed Spanish overview only when the current text contains both expected
        /// English phrases, so a changed or already translated text is left as it is.
        /// </summary>
        private static bool OverlayOverview(string token)
        {
            if (!IsOwnToken(token)) return false;
            string source = ReadToken(token);
            if (source.IndexOf("Trained in the ancient dances", StringComparison.OrdinalIgnoreCase) < 0
                || source.IndexOf("Bladesurge may help", StringComparison.OrdinalIgnoreCase) < 0) return false;
            return Overlay(token, SpanishOverview);
        }
        /// <summary>
        /// Returns the translated text, or null when the source is blank, lacks the suffix's
        /// expected phrase, has an unknown suffix, still contains a listed English word, or came
        /// out unchanged.
        /// </summary>
        private static string TranslateDescription(string suffix, string source)
        {
            if (string.IsNullOrWhiteSpace(source)) return null;
            string text = source;
            switch (suffix)
            {
                case "PASSIVE_STRIKE_DESCRIPTION":
                    if (!Has(source, "Every fourth attack becomes")) return null;
                    text = Replace(text, "Every fourth attack becomes a quick double attack",
                        "Cada cuarto ataque se convierte en un rápido ataque doble");
                    break;
                case "PASSIVE_SHURIKEN_DESCRIPTION":
                    if (!Has(source, "Every third attack")) return null;
                    text = Replace(text, "Every third attack fire shuriken for", "Cada tercer ataque lanza shurikens que infligen");
                    text = Replace(text, "damage", "de daño");
                    break;
                case "PRIMARY_SLASH_DESCRIPTION":
                    if (!Has(source, "Attack with 6 blades")) return null;
                    text = Replace(text, "Agile", "Ágil"); text = Replace(text, "Attack with 6 blades, for", "Ataca con 6 hojas e inflige");
                    text = Replace(text, "Attacking repeatedly", "Atacar repetidamente"); text = Replace(text, "increases attack speed", "aumenta la velocidad de ataque");
                    // These single words come after the longer phrases that contain them, such as
                    // "Attack with 6 blades, for"; run first, they would break those phrase
                    // matches.
                    text = Replace(text, "by", "en un"); text = Replace(text, "for", "durante"); text = Replace(text, "seconds", "segundos"); text = Replace(text, "damage", "de daño");
                    break;
                case "SECONDARY_DASH_DESCRIPTION":
                    if (!Has(source, "Dash forward")) return null;
                    text = Replace(text, "Agile", "Ágil"); text = Replace(text, "Dash forward, for", "Avanza con una embestida e inflige");
                    text = Replace(text, "Hitting enemy", "Golpear a un enemigo"); text = Replace(text, "lowers Special cooldown by 1s, up to 3s", "reduce la recarga de la habilidad especial en 1 s, hasta 3 s");
                    text = Replace(text, "Eliminations", "Las eliminaciones"); text = Replace(text, "reset the dash", "restablecen la embestida");
                    text = Replace(text, "Enemies are", "Los enemigos quedan"); text = Replace(text, "marked", "marcados");
                    text = Replace(text, "when within execution threshold", "cuando están dentro del umbral de ejecución"); text = Replace(text, "damage", "de daño");
                    break;
                case "UTILITY_EDGE_DESCRIPTION":
                    if (!Has(source, "Fly backwards")) return null;
                    text = Replace(text, "Stunning", "Aturdimiento"); text = Replace(text, "Fly backwards, then release a diamond-shaped volley of blades for", "Retrocede de un salto y lanza una ráfaga de hojas en forma de diamante que inflige");
                    text = Replace(text, "damage", "de daño");
                    break;
                case "SPECIAL_SHIELD_DESCRIPTION":
                    if (!Has(source, "Form a defensive barrier of blades")) return null;
                    text = Replace(text, "Stunning", "Aturdimiento"); text = Replace(text, "Form a defensive barrier of blades that makes you", "Forma una barrera defensiva de hojas que te vuelve");
                    text = Replace(text, "After", "Después de"); text = Replace(text, "seconds", "segundos");
                    text = Replace(text, "the blades explode for up to", "las hojas explotan e infligen hasta"); text = Replace(text, "Press again to explode early", "Vuelve a pulsar para provocar la explosión antes de tiempo");
                    text = Replace(text, "damage", "de daño");
                    break;
                default: return null;
            }
            // Markup tags are blanked only for the check, so tag contents are not mistaken for
            // leftover English; the returned text keeps its tags.
            string plain = System.Text.RegularExpressions.Regex.Replace(text, "<[^>]*>", " ");
            // Any whole listed word left, in any case, means part of the sentence was not covered;
            // for example, a source reading "Dash forward quickly, for" passes Has but keeps
            // "Dash" and "forward", so it is rejected.
            if (System.Text.RegularExpressions.Regex.IsMatch(plain,
                "\\b(?:Every|Attack|Attacking|Agile|Stunning|Fly|After|Seconds|Dash|forward|damage|Press|Special|Eliminations|Enemies|Hitting|marked|for|by|cooldown|blades|shuriken|release|increases|when)\\b",
                System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.CultureInvariant))
                return null;
            // Text that no replacement changed counts as having no translation.
            return string.Equals(text, source, StringComparison.Ordinal) ? null : text;
        }
        private static bool Has(string value, string fragment) { return value.IndexOf(fragment, StringComparison.OrdinalIgnoreCase) >= 0; }
        /// <summary>
        /// Matches the phrase in any case only when no ASCII letter touches either end, so "for"
        /// does not hit "forward" or "before"; the delegate inserts newText literally, with none of
        /// the $ substitutions a replacement string would get.
        /// </summary>
        private static string Replace(string text, string oldText, string newText)
        {
            return System.Text.RegularExpressions.Regex.Replace(text,
                "(?<![A-Za-z])" + System.Text.RegularExpressions.Regex.Escape(oldText) + "(?![A-Za-z])",
                delegate { return newText; },
                System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.CultureInvariant);
        }
        /// <summary>
        /// Returns the token's current text, or empty when the token is blank or the lookup gives
        /// back the token itself, which is read here as having no text.
        /// </summary>
        private static string ReadToken(string token)
        {
            if (string.IsNullOrWhiteSpace(token)) return "";
            string value = RoR2.Language.GetString(token) ?? "";
            return string.Equals(value, token, StringComparison.OrdinalIgnoreCase) ? "" : value;
        }
        private static bool IsOwnToken(string token)
        {
            return !string.IsNullOrWhiteSpace(token) && token.StartsWith(Prefix, StringComparison.OrdinalIgnoreCase);
        }
        /// <summary>
        /// Looks up a string field, and then a non-indexed string property, by name among public
        /// and non-public instance members; a missing member, a non-string type or any exception
        /// gives empty.
        /// </summary>
        private static string ReadString(object source, string name)
        {
            if (source == null) return "";
            try
            {
                FieldInfo field = source.GetType().GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
                if (field != null && field.FieldType == typeof(string)) return field.GetValue(source) as string ?? "";
                PropertyInfo property = source.GetType().GetProperty(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
                if (property != null && property.PropertyType == typeof(string) && property.GetIndexParameters().Length == 0)
                    return property.GetValue(source, null) as string ?? "";
            }
            catch { }
            return "";
        }
        /// <summary>
        /// Returns true when at least one locale received a new overlay; a blank translation or a
        /// foreign token adds nothing.
        /// </summary>
        private static bool Overlay(string token, string spanish)
        {
            if (!IsOwnToken(token) || string.IsNullOrWhiteSpace(spanish)) return false;
            bool applied = false;
            foreach (string locale in Locales)
            {
                if (!Applied.Add(locale + ":" + token)) continue;
                ActiveOverlays.Add(R2API.LanguageAPI.AddOverlay(token, spanish, locale));
                applied = true;
            }
            return applied;
        }
    }
}
