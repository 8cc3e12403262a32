/*
 * Adds Spanish text (es-419 and es-ES) for the BayoBody survivor's skill names and descriptions,
 * passive, skins, overview and keyword tokens. BayonettaSkillLocalization walks the body prefab by
 * reflection and collects the SkillDefs in each GenericSkill family, the passive and the skins. It
 * overlays a token only when the loaded English text matches a known name or description pattern,
 * and copies that text's percentages into the Spanish. BayonettaVerifiedLocalization writes fixed
 * Spanish to known token names and fills keyword and combo values from the loaded text. Each class
 * records the tokens it has overlaid, so repeated calls add nothing new, but the two records are
 * separate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using BepInEx;
using RoR2;
using RoR2.Skills;
using UnityEngine;
using R2API;

namespace UniversalSurvivorUnlocks
{
    // Spanish names, descriptions and skin names for Bayonetta, applied only
    // when the loaded English text matches a known description.
    internal static class BayonettaSkillLocalization
    {
        /// <summary>
        /// Keys are English names in NormalizeName form, and lookups also ignore case. The matched
        /// key is passed to TranslateDescription, whose branches compare it with these exact
        /// strings, so renaming a key means renaming the branch that uses it.
        /// </summary>
        private static readonly Dictionary<string, string> Names = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "bullet arts", "Artes balísticas" },
            { "umbran techniques", "Técnicas de Umbra" },
            { "dodge", "Esquiva" },
            { "witch time", "Tiempo Brujo" },
            { "tetsuzanko/heel stomp", "Tetsuzanko / Pisotón de tacón" },
            { "tetsuzanko", "Tetsuzanko" },
            { "heel stomp", "Pisotón de tacón" },
            { "after burner kick", "Patada propulsora" },
            { "heel tornado", "Tornado de tacones" },
            { "death drop", "Caída mortal" },
            { "heel slide", "Deslizamiento de tacón" },
            { "breakdance", "Baile acrobático" },
            { "full moon shoot", "Disparo de luna llena" },
            { "wicked weave", "Tejido infernal" },
            { "punish attack", "Ataque de castigo" },
            { "punish", "Castigo" }
        };

        /// <summary>
        /// Holds "language:token" pairs already overlaid, so AddSpanish writes each token at most
        /// once per culture and the first translation stays. Later attempts return false and are
        /// not counted.
        /// </summary>
        private static readonly HashSet<string> Applied = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Keeps a reference to every handle returned by LanguageAPI.AddOverlay.
        /// </summary>
        private static readonly List<object> Overlays = new List<object>();

        /// <summary>
        /// Returns at once for null input, a missing body prefab or any body name other than
        /// BayoBody. It handles skills, the passive, then skins. Any exception from the pass is
        /// logged as a single warning, and overlays added before it stay in place.
        /// </summary>
        internal static void RegisterFor(SurvivorInfo survivor, BepInEx.Logging.ManualLogSource logger)
        {
            if (survivor == null || survivor.SurvivorDef == null || survivor.SurvivorDef.bodyPrefab == null ||
                !string.Equals(survivor.BodyName, "BayoBody", StringComparison.OrdinalIgnoreCase)) return;
            try
            {
                GameObject prefab = survivor.SurvivorDef.bodyPrefab;
                HashSet<SkillDef> skillDefs = new HashSet<SkillDef>();
                // The true argument also finds GenericSkill components on inactive children. A
                // SkillDef shared by several slots is handled once because skillDefs is a set.
                foreach (GenericSkill slot in prefab.GetComponentsInChildren<GenericSkill>(true))
                {
                    if (slot == null) continue;
                    // A missing family, or a variants member that is not enumerable, leaves
                    // variants null and the slot is skipped.
                    object family = ReadMember(slot, "skillFamily");
                    System.Collections.IEnumerable variants = ReadMember(family, "variants") as System.Collections.IEnumerable;
                    if (variants == null) continue;
                    foreach (object variant in variants)
                    {
                        SkillDef skillDef = ReadMember(variant, "skillDef") as SkillDef;
                        if (skillDef != null) skillDefs.Add(skillDef);
                    }
                }

                // When a name token has no visible text, the skill's own name
                // field is used to look up the translation.
                int names = 0, desc = 0;
                foreach (SkillDef skillDef in skillDefs)
                {
                    string source = VisibleText(skillDef.skillNameToken);
                    if (string.IsNullOrWhiteSpace(source)) source = ReadString(skillDef, "skillName");
                    TranslateSkill(source, skillDef.skillNameToken, skillDef.skillDescriptionToken, logger, ref names, ref desc);
                }

                SkillLocator locator = prefab.GetComponent<SkillLocator>();
                // With no SkillLocator, ReadMember gets null and the passive is skipped. Each
                // passive field is tried under two possible names, and ReadString takes the first
                // non-blank one.
                object passive = ReadMember(locator, "passiveSkill");
                if (passive != null)
                {
                    string nameToken = ReadString(passive, "skillNameToken", "nameToken");
                    string source = VisibleText(nameToken);
                    if (string.IsNullOrWhiteSpace(source)) source = ReadString(passive, "skillName", "skillNameString");
                    TranslateSkill(source, nameToken, ReadString(passive, "skillDescriptionToken", "descriptionToken"), logger, ref names, ref desc);
                }

                // Returns the number of skin tokens that received a new overlay, for the summary
                // log line.
                int skins = TranslateSkins(prefab, logger);
                UsuLog.Verbose(logger, "[BAYONETTA LOCALIZATION] SkillDefs=" + skillDefs.Count + "; nombres=" + names + "; descripciones=" + desc + "; skins=" + skins + "; ES-419/ES-ES.");
            }
            catch (Exception e)
            {
                if (logger != null) logger.LogWarning("[BAYONETTA LOCALIZATION] " + e.GetType().Name + ": " + e.Message);
            }
        }

        /// <summary>
        /// An unrecognised name is only logged. The name and description are handled separately, so
        /// a description can still be translated when the name token is shared or was already
        /// applied. Tokens without BAYO or PSYCHE are never overwritten.
        /// </summary>
        private static void TranslateSkill(string name, string nameToken, string descriptionToken, BepInEx.Logging.ManualLogSource logger, ref int names, ref int descriptions)
        {
            string key = NormalizeName(name);
            string spanish;
            if (!Names.TryGetValue(key, out spanish))
            {
                UsuLog.Verbose(logger, "[BAYONETTA AUDIT] Skill no reconocida: " + nameToken + " | " + name);
                return;
            }
            if (IsCharacterToken(nameToken) && AddSpanish(nameToken, spanish)) names++;
            else if (!IsCharacterToken(nameToken))
                UsuLog.Verbose(logger, "[BAYONETTA AUDIT] Token de nombre no exclusivo: " + nameToken);

            // The description is replaced only when three things hold: its token is specific to
            // this character, a pattern matched, and every styled percentage could be carried
            // across. Otherwise the English text stays and the token is logged.
            if (string.IsNullOrWhiteSpace(descriptionToken) || !IsCharacterToken(descriptionToken)) return;
            string source = VisibleText(descriptionToken);
            string translated = TranslateDescription(key, source);
            if (!string.IsNullOrWhiteSpace(translated) && TryRestoreStyledNumbers(source, ref translated) && AddSpanish(descriptionToken, translated)) descriptions++;
            else UsuLog.Verbose(logger, "[BAYONETTA AUDIT] Descripción conservada (sin equivalencia segura): " + descriptionToken + " | " + source);
        }

        /// <summary>
        /// Returns Spanish text only when the normalized English matches the expected opening
        /// words, key phrases and percentage count for this name key, and null otherwise. If the
        /// English wording changes, the description falls back to English instead of getting a
        /// wrong sentence.
        /// </summary>
        private static string TranslateDescription(string name, string source)
        {
            if (string.IsNullOrWhiteSpace(source)) return null;
            string n = NormalizeDescription(source);
            // Text shorter than ten characters after normalization cannot hold any of the patterns
            // below.
            if (n.Length < 10) return null;
            // Percentages are collected in reading order from the tag-free text, so "deals 160%
            // ... 80%" gives 160% then 80%. Branches insert them by index, so each Spanish
            // sentence must name the values in the English order. Forms such as {0}% are not
            // matched here.
            MatchCollection all = System.Text.RegularExpressions.Regex.Matches(n, @"\d+(?:[.,]\d+)?%");

            // ── Exact English descriptions from Bayonetta's own bundle ──
            // Dynamic percentages remain on the same lines and are preserved.
            if (name == "umbran techniques" &&
                n.StartsWith("perform a variety of different moves depending on movement inputs") &&
                n.EndsWith("whether or not bayonetta is grounded."))
                return "Realiza diferentes técnicas según la dirección de movimiento y si Bayonetta está en el suelo o en el aire.";

            // Needs at least four percentages and uses the first four: the punches, the burst
            // hits, the woven attack and the gunshots. Each optional sentence is added only when
            // the English mentions that mechanic.
            if (name == "bullet arts" && all.Count >= 4 && n.Contains("5 hit punch sequence") &&
                n.Contains("wicked weave when released") && n.Contains("fire her guns"))
            {
                string t = "Ejecuta una secuencia de cinco puñetazos: los primeros cuatro infligen " + ef(0, all) +
                           " de daño cada uno. El remate es una ráfaga que inflige " + ef(1, all) + " por golpe y, al soltar el botón, invoca un Tejido infernal de " +
                           ef(2, all) + " de daño. Durante la combinación también dispara sus armas: " + ef(3, all) + " de daño por disparo.";
                if (n.Contains("if dodge is used during this sequence")) t += " Si esquivas y mantienes pulsado el ataque principal, reanudas la combinación donde la interrumpiste.";
                if (n.Contains("airborne enemies") && n.Contains("juggle")) t += " Contra enemigos en el aire, los mantiene suspendidos, los aturde y los impulsa hacia arriba.";
                return t;
            }
            // Each single-move branch requires exactly the number of percentages it inserts, so ef
            // stays within the matches.
            if (name == "after burner kick" && all.Count == 1 && n.StartsWith("launch into the air with a blazing kick") && n.Contains("lighter enemies"))
                return "Lánzate por el aire con una patada ardiente que empuja a los enemigos ligeros e inflige " + ef(0, all) +
                       " de daño. Si apuntas hacia abajo, no los elevarás y conservarás tu impulso.";
            if (name == "heel tornado" && all.Count == 1 && n.StartsWith("perform a spinning kick") && n.Contains("jump cancellable"))
                return "Ejecuta una patada giratoria que inflige continuamente " + ef(0, all) +
                       " de daño, aparta a los enemigos ligeros y puede cancelarse con un salto.";
            if (name == "death drop" && all.Count == 1 && n.StartsWith("quickly descend with a downwards kick") && n.Contains("spiking enemies"))
                return "Desciende rápidamente con una patada hacia abajo que inflige continuamente " + ef(0, all) +
                       " de daño y lanza a los enemigos contra el suelo.";
            if (name == "heel slide" && all.Count == 2 && n.StartsWith("slide forwards at high speed") && n.Contains("rising kick"))
                return "Deslízate hacia delante a gran velocidad e inflige " + ef(0, all) +
                       " de daño. Mantén pulsada la habilidad al detenerte para ejecutar una patada ascendente de " + ef(1, all) +
                       " de daño que eleva a los enemigos ligeros.";
            if (name == "breakdance" && all.Count == 1 && n.StartsWith("perform a breakdance") && n.Contains("jump cancellable"))
                return "Realiza una danza acrobática que inflige continuamente " + ef(0, all) +
                       " de daño por impacto a los enemigos cercanos. Mantiene suspendidos a los enemigos aéreos y puede cancelarse con un salto.";
            if (name == "full moon shoot" && all.Count == 2 && n.StartsWith("perform a backflip") && n.Contains("keep spinning"))
                return "Ejecuta una voltereta hacia atrás que eleva a los enemigos ligeros e inflige " + ef(0, all) +
                       " de daño. Mantén pulsado el botón para seguir girando e infligir " + ef(1, all) + " de daño de forma continua.";
            // All three special-name keys share the one woven-attack description pattern.
            if ((name == "tetsuzanko/heel stomp" || name == "tetsuzanko" || name == "heel stomp") &&
                all.Count == 1 && n.StartsWith("lock onto enemies") && n.Contains("wicked weave"))
                return "Fija a un enemigo y pulsa el ataque principal o secundario para invocar un Tejido infernal sobre su posición e infligir " + ef(0, all) + " de daño.";
            // Dodge only has flat armor values, so this branch requires zero percentages and
            // writes 100 and 350 as literal text.
            if (name == "dodge" && n.StartsWith("dodge a short distance") && n.Contains("witch time") &&
                all.Count == 0 && n.Contains("100 armor") && n.Contains("350 armor"))
            {
                string t = "Esquiva una corta distancia y obtén invulnerabilidad momentánea y 100 de armadura. Si recibes un ataque durante la invulnerabilidad, activas Tiempo Brujo. " +
                           "Durante Tiempo Brujo obtienes 350 de armadura: los enemigos y proyectiles cercanos se ralentizan drásticamente.";
                if (n.Contains("gravity altered")) t += " Los ataques que elevan enemigos ligeros afectan ahora a todos los enemigos que no son jefes, y la gravedad de los enemigos cambia para permitir nuevas combinaciones.";
                return t;
            }
            return null;
        }

        /// <summary>
        /// Returns the match at index, or null when the index is out of range. String concatenation
        /// turns that null into empty text.
        /// </summary>
        private static string ef(int index, MatchCollection all) { return index < all.Count ? all[index].Value : null; }

        /// <summary>
        /// Merges skins from the model's ModelSkinController and from SkinCatalog.GetBodySkins into
        /// one set, so a skin found in both is handled once.
        /// </summary>
        private static int TranslateSkins(GameObject prefab, BepInEx.Logging.ManualLogSource logger)
        {
            HashSet<SkinDef> skins = new HashSet<SkinDef>();
            ModelLocator ml = prefab.GetComponent<ModelLocator>();
            if (ml != null && ml.modelTransform != null)
            {
                ModelSkinController controller = ml.modelTransform.GetComponent<ModelSkinController>();
                System.Collections.IEnumerable list = ReadMember(controller, "skins") as System.Collections.IEnumerable;
                if (list != null) foreach (object o in list) { SkinDef s = o as SkinDef; if (s != null) skins.Add(s); }
            }
            CharacterBody body = prefab.GetComponent<CharacterBody>();
            if (body != null)
            {
                try
                {
                    // The method is looked up by reflection with an exact BodyIndex parameter. If
                    // it is not found, the catalog is skipped. A failure while invoking it is
                    // logged, and the skins already gathered are still translated.
                    System.Reflection.MethodInfo method = typeof(SkinCatalog).GetMethod("GetBodySkins", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, null, new Type[] { typeof(BodyIndex) }, null);
                    if (method != null)
                    {
                        System.Collections.IEnumerable catalog = method.Invoke(null, new object[] { body.bodyIndex }) as System.Collections.IEnumerable;
                        if (catalog != null) foreach (object o in catalog) { SkinDef s = o as SkinDef; if (s != null) skins.Add(s); }
                    }
                }
                catch (Exception e) { UsuLog.Verbose(logger, "[BAYONETTA SKINS] Catálogo no disponible: " + e.Message); }
            }
            int count = 0;
            foreach (SkinDef skin in skins)
            {
                if (skin == null || string.IsNullOrWhiteSpace(skin.nameToken)) continue;
                string token = skin.nameToken;
                // Skin names are normalized like skill names, so "Famed  Witch" becomes "famed
                // witch".
                string source = NormalizeName(VisibleText(token));
                if (!IsCharacterToken(token)) { UsuLog.Verbose(logger, "[BAYONETTA SKINS] Token compartido, se conserva: " + token); continue; }
                string spanish = null;
                if (source == "famed" || source == "famed witch") spanish = "Bruja célebre";
                else if (source == "default" || source == "default skin" || source == "bayonetta" || source == "classic") spanish = "Clásica";
                // A recognised skin that was already overlaid gets false from AddSpanish and is
                // neither counted nor logged.
                if (spanish != null && AddSpanish(token, spanish)) count++;
                else if (spanish == null) UsuLog.Verbose(logger, "[BAYONETTA SKINS] Apariencia no reconocida: " + token + " | " + source);
            }
            return count;
        }

        /// <summary>
        /// Matches BAYO or PSYCHE anywhere in the token, ignoring case. For example,
        /// PSYCHE_BAYO_UTILITY_DODGE_NAME qualifies, while a blank token never does.
        /// </summary>
        private static bool IsCharacterToken(string token)
        {
            return !string.IsNullOrWhiteSpace(token) && (token.IndexOf("BAYO", StringComparison.OrdinalIgnoreCase) >= 0 || token.IndexOf("PSYCHE", StringComparison.OrdinalIgnoreCase) >= 0);
        }

        private static string NormalizeName(string source)
        {
            if (string.IsNullOrWhiteSpace(source)) return "";
            // Curly apostrophes become straight ones and runs of whitespace collapse to one space
            // before lower-casing. The second replace removes spaces around slashes, so "
            // Tetsuzanko / Heel Stomp " becomes "tetsuzanko/heel stomp", which is a key in Names.
            string normal = System.Text.RegularExpressions.Regex.Replace(source.Trim().Replace('’', '\''), @"\s+", " ").ToLowerInvariant();
            return System.Text.RegularExpressions.Regex.Replace(normal, @"\s*/\s*", "/");
        }

        private static string NormalizeDescription(string source)
        {
            if (string.IsNullOrWhiteSpace(source)) return "";
            // Tags are replaced with a space, not removed, so the words on either side of a tag
            // stay apart. The collapse that follows reduces the extra spaces to one.
            string withoutMarkup = System.Text.RegularExpressions.Regex.Replace(source, @"<[^>]+>", " ");
            return System.Text.RegularExpressions.Regex.Replace(withoutMarkup.Trim().Replace('’', '\''), @"\s+", " ").ToLowerInvariant();
        }

        /// <summary>
        /// Puts the English style tags back around the matching percentages in the Spanish text. It
        /// returns false whenever that cannot be done in full, so the caller keeps the English
        /// description.
        /// </summary>
        private static bool TryRestoreStyledNumbers(string original, ref string translated)
        {
            if (string.IsNullOrWhiteSpace(original)) return false;
            string stripped = System.Text.RegularExpressions.Regex.Replace(original, @"</?style(?:\s+[^>]*|=[^>]*)?>", "", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            // Any tag other than a style tag would be lost in the Spanish text, so such a
            // description is refused.
            if (System.Text.RegularExpressions.Regex.IsMatch(stripped, @"<[^>]+>")) return false;

            MatchCollection styled = System.Text.RegularExpressions.Regex.Matches(original, @"<style(?:\s+[^>]*|=[^>]*)>\s*(\d+(?:[.,]\d+)?%)\s*</style>", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            MatchCollection styleCount = System.Text.RegularExpressions.Regex.Matches(original, @"<style(?:\s+[^>]*|=[^>]*)>", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            // Each opening style tag must wrap exactly one percentage. A styled word such as a
            // keyword name makes the two counts differ, and the restore fails.
            if (styleCount.Count != styled.Count) return false;

            int offset = 0;
            // Each search starts after the previous insertion, which keeps the order. For example,
            // the English "<style=cIsDamage>200%</style> ... <style=cIsDamage>50%</style>" against
            // the Spanish "inflige 200% ... 50%" finds "200%" at index 8 and replaces it with the
            // whole styled match. The search for "50%" then begins after the inserted tag. If a
            // value is missing, the result is false and the partly changed text goes unused.
            foreach (Match match in styled)
            {
                string value = match.Groups[1].Value;
                int at = translated.IndexOf(value, offset, StringComparison.Ordinal);
                if (at < 0) return false;
                translated = translated.Substring(0, at) + match.Value + translated.Substring(at + value.Length);
                offset = at + match.Value.Length;
            }
            return true;
        }

        private static string VisibleText(string token)
        {
            if (string.IsNullOrWhiteSpace(token)) return "";
            string visible = Language.GetString(token) ?? "";
            // A result equal to the token, ignoring case, counts as untranslated and becomes empty
            // text, so callers fall back to other sources.
            return string.Equals(visible, token, StringComparison.OrdinalIgnoreCase) ? "" : visible;
        }

        /// <summary>
        /// Tries each name in order and returns the first non-blank string. A member that is
        /// missing or not a string is passed over, and the result is empty rather than null when
        /// nothing fits.
        /// </summary>
        private static string ReadString(object source, params string[] fields)
        {
            foreach (string field in fields)
            {
                string value = ReadMember(source, field) as string;
                if (value != null && !string.IsNullOrWhiteSpace(value)) return value;
            }
            return "";
        }

        /// <summary>
        /// Reads an instance field by name from the runtime type, public or not, or else a property
        /// with no index parameters. Null input, a missing member or an exception during the read
        /// all give null, so callers can chain reads without checks.
        /// </summary>
        private static object ReadMember(object source, string name)
        {
            if (source == null) return null;
            try
            {
                var field = source.GetType().GetField(name, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                if (field != null) return field.GetValue(source);
                var property = source.GetType().GetProperty(name, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                if (property != null && property.GetIndexParameters().Length == 0) return property.GetValue(source, null);
            }
            catch { }
            return null;
        }

        /// <summary>
        /// Writes the same value for es-419 and es-ES. It returns true if at least one culture was
        /// new, and a blank token or value adds nothing.
        /// </summary>
        private static bool AddSpanish(string token, string value)
        {
            if (string.IsNullOrWhiteSpace(token) || string.IsNullOrWhiteSpace(value)) return false;
            bool added = false;
            foreach (string lang in new string[] { "es-419", "es-ES" })
            {
                string key = lang + ":" + token;
                if (!Applied.Add(key)) continue;
                Overlays.Add(LanguageAPI.AddOverlay(token, value, lang));
                added = true;
            }
            return added;
        }
    }
}

namespace UniversalSurvivorUnlocks
{
    // Fixed Spanish overlays for Bayonetta's known tokens; descriptions with
    // dynamic values take their percentages from the loaded text.
    internal static class BayonettaVerifiedLocalization
    {
        /// <summary>
        /// Two handles per token, one for each Spanish culture.
        /// </summary>
        private static readonly List<object> Overlays = new List<object>();
        /// <summary>
        /// Tokens already overlaid by this class. The first value for a token wins, and later
        /// values are dropped.
        /// </summary>
        private static readonly HashSet<string> Seen = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Replacement text for the survivor's description token. The double newlines put blank
        /// lines between the paragraphs.
        /// </summary>
        internal const string SpanishOverview =
            "Bayonetta combina ataques cuerpo a cuerpo y a distancia. Puede entrar y salir del peligro para infligir un gran daño.\n\n" +
            "• Si esquivas mientras usas Artes balísticas y mantienes pulsado el botón de ataque, el combo continuará desde donde quedó.\n\n" +
            "• La armadura y ralentización de Tiempo Brujo la protegen de las amenazas cercanas. Aprovecha ese efecto para acercarte y usar sus técnicas de corto alcance.\n\n" +
            "• Muchos movimientos pueden cancelarse antes de tiempo con un salto. Todos pueden cancelarse con Esquiva.\n\n" +
            "• Los enemigos pesados con menos de la mitad de su salud también reciben mayor empuje de los ataques de Bayonetta.\n\n" +
            "• Pulsa repetidamente el ataque principal durante un castigo para acelerar el remate.";

        /// <summary>
        /// Writes the fixed overlays without condition. Keywords and the primary combo depend on
        /// the loaded text. Unlike the skill pass, this method does not require a body prefab.
        /// </summary>
        internal static void RegisterFor(SurvivorInfo survivor, BepInEx.Logging.ManualLogSource logger)
        {
            if (survivor == null || survivor.SurvivorDef == null ||
                !string.Equals(survivor.BodyName, "BayoBody", StringComparison.OrdinalIgnoreCase)) return;

            Overlay("PSYCHE_BAYO_DESCRIPTION", SpanishOverview);
            Overlay("PSYCHE_BAYO_SUBTITLE", "El Ojo Izquierdo de la Oscuridad");
            Overlay("PSYCHE_BAYO_PUNISH_PROMPT", "¡Castigar!");

            Overlay("PSYCHE_BAYO_BAYO1_SKIN_NAME", "Reminiscencia");
            Overlay("PSYCHE_BAYO_BAYO2_SKIN_NAME", "Bruja célebre");
            Overlay("PSYCHE_BAYO_ART_SKIN_NAME", "Forajida");
            Overlay("PSYCHE_BAYO_PRIMARY_COMBO_NAME", "Artes balísticas");
            Overlay("PSYCHE_BAYO_SECONDARY_ABK_NAME", "Técnicas de Umbra");
            Overlay("PSYCHE_BAYO_UTILITY_DODGE_NAME", "Esquiva");
            Overlay("PSYCHE_BAYO_SPECIAL_WEAVEIN_NAME", "Tetsuzanko / Pisotón de tacón");
            Overlay("PSYCHE_BAYO_SPECIAL_TETSU_NAME", "Tetsuzanko");
            Overlay("PSYCHE_BAYO_SPECIAL_STOMP_NAME", "Pisotón de tacón");
            Overlay("PSYCHE_BAYO_SPECIAL_WEEAVEOUT_NAME", "Cancelar");

            Overlay("PSYCHE_BAYO_SECONDARY_ABK_DESCRIPTION",
                "Realiza diferentes técnicas según la dirección de movimiento y si Bayonetta está en tierra o en el aire.");
            Overlay("PSYCHE_BAYO_SPECIAL_WEAVEIN_DESCRIPTION",
                "Fija a un enemigo y utiliza el ataque principal o secundario para invocar un Tejido infernal sobre su posición.");

            // Each keyword is overlaid only if its token resolves to text with at least as many
            // percentages as its body has placeholders. {0} and {1} take the first and second
            // values.
            Keyword("KEYWORD_BAYO_ABK", "Patada propulsora", "En el aire: mantén adelante + secundaria.",
                "Impúlsate con una patada ardiente que empuja a los enemigos ligeros e inflige {0} de daño.");
            Keyword("KEYWORD_BAYO_SPIN", "Tornado de tacones", "En el aire: mantén neutral + secundaria.",
                "Ejecuta una patada giratoria que inflige {0} de daño continuamente y empuja a los enemigos ligeros.");
            Keyword("KEYWORD_BAYO_DOWN", "Caída mortal", "En el aire: mantén atrás + secundaria.",
                "Desciende rápidamente con una patada que inflige {0} de daño continuamente y derriba a los enemigos.");
            Keyword("KEYWORD_BAYO_HEEL", "Deslizamiento de tacón", "En tierra: mantén adelante + secundaria.",
                "Deslízate hacia delante a gran velocidad e inflige {0} de daño. Mantén pulsado al detenerte para ejecutar una patada ascendente que eleva a los enemigos ligeros e inflige {1} de daño.");
            Keyword("KEYWORD_BAYO_BREAK", "Baile acrobático", "En tierra: mantén neutral + secundaria.",
                "Realiza un baile que inflige {0} de daño por impacto de forma continua.");
            Keyword("KEYWORD_BAYO_RISE", "Disparo de luna llena", "En tierra: mantén atrás + secundaria.",
                "Haz una voltereta hacia atrás que eleva a los enemigos ligeros e inflige {0} de daño. Mantén pulsado para seguir girando e infligir {1} de daño de forma continua.");
            // Bodies without placeholders need only resolved text.
            Keyword("KEYWORD_BAYO_WT", "Tiempo Brujo", "",
                "Obtienes 350 de armadura. Los enemigos y proyectiles cercanos se ralentizan considerablemente; las técnicas que normalmente elevan a enemigos ligeros afectan ahora a todos los que no sean jefes.");
            Keyword("KEYWORD_BAYO_TETS", "Tetsuzanko", "Ataque principal (M1).",
                "Invoca un puño demoníaco que empuja a los enemigos e inflige {0} de daño.");
            Keyword("KEYWORD_BAYO_HSTOMP", "Pisotón de tacón", "Ataque secundario (M2).",
                "Invoca un pie demoníaco que derriba a los enemigos, los empuja hacia abajo e inflige {0} de daño.");
            Keyword("KEYWORD_BAYO_KD", "Derribado", "",
                "Los enemigos derribados permanecen aturdidos durante un periodo prolongado. Si Bayonetta está en tierra y suficientemente cerca, puede pulsar Interactuar para ejecutar un ataque de castigo.");

            // Uses fixed style tags and no percentages, because the dodge values are flat armor
            // numbers.
            Overlay("PSYCHE_BAYO_UTILITY_DODGE_DESCRIPTION",
                "Esquiva una corta distancia, obtén una breve invulnerabilidad y <style=cIsUtility>100 de armadura</style>. Si recibes un golpe durante la invulnerabilidad, activas <style=cIsUtility>Tiempo Brujo</style>.");

            // The combo is rewritten only while the loaded text still contains the English phrase
            // "5 hit punch sequence" and at least four percentages. Otherwise the token keeps its
            // current text.
            string combo = SafeGet("PSYCHE_BAYO_PRIMARY_COMBO_DESCRIPTION");
            if (combo.IndexOf("5 hit punch sequence", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                // Unlike the skill pass, this pattern also accepts forms such as {0}%, which are
                // copied unchanged into the styled Spanish values.
                MatchCollection all = System.Text.RegularExpressions.Regex.Matches(combo, @"(?:\d+(?:[.,]\d+)?|\{\d+\})%");
                if (all.Count >= 4)
                {
                    Overlay("PSYCHE_BAYO_PRIMARY_COMBO_DESCRIPTION",
                        "Ejecuta una combinación de cinco puñetazos. Los cuatro primeros infligen " + Damage(all[0].Value) +
                        " de daño cada uno. El quinto es una ráfaga de " + Damage(all[1].Value) + " por golpe; al soltar el botón, invoca un Tejido infernal de " + Damage(all[2].Value) +
                        " de daño. Sus armas también disparan durante el combo e infligen " + Damage(all[3].Value) + " de daño por bala.");
                }
            }

            UsuLog.Verbose(logger, "[BAYONETTA] Overview + keywords + skins verificados en BayoMod.dll; preservadas cifras dinamicas.");
        }

        private static string Damage(string value) { return "<style=cIsDamage>" + value + "</style>"; }

        // Replaces a keyword token only when it has loaded text, filling the
        // placeholders with the percentages found in that text.
        private static void Keyword(string token, string title, string instruction, string body)
        {
            string source = SafeGet(token);
            if (string.IsNullOrWhiteSpace(source) || string.Equals(source, token, StringComparison.OrdinalIgnoreCase)) return;

            MatchCollection all = System.Text.RegularExpressions.Regex.Matches(source, @"(?:\d+(?:[.,]\d+)?|\{\d+\})%");
            // Example: a body containing {0} and {1} gives placeholders=2. A source holding "300%"
            // and "120%" then turns {0} into "<style=cIsDamage>300%</style>" and {1} into the
            // styled "120%".
            int placeholders = System.Text.RegularExpressions.Regex.Matches(body, @"\{\d+\}").Count;
            if (all.Count < placeholders) return;
            for (int i = 0; i < placeholders; i++)
                body = body.Replace("{" + i + "}", Damage(all[i].Value));

            // Builds the keyword layout: the name in cKeywordName, the optional input hint in
            // cIsUtility, and the body in cSub. An empty instruction leaves out its span.
            string spanish = "<style=cKeywordName>" + title + "</style> ";
            if (!string.IsNullOrEmpty(instruction)) spanish += "<style=cIsUtility>" + instruction + "</style> ";
            spanish += "<style=cSub>" + body + "</style>";
            Overlay(token, spanish);
        }

        private static string SafeGet(string token)
        {
            // An exception or a null result from Language.GetString gives empty text.
            try { return Language.GetString(token) ?? ""; } catch { return ""; }
        }

        private static void Overlay(string token, string spanish)
        {
            // Blank text or an already seen token is skipped, so this class writes each token
            // once, for both es-419 and es-ES.
            if (string.IsNullOrWhiteSpace(spanish) || !Seen.Add(token)) return;
            Overlays.Add(LanguageAPI.AddOverlay(token, spanish, "es-419"));
            Overlays.Add(LanguageAPI.AddOverlay(token, spanish, "es-ES"));
        }
    }
}
