/*
 * Adds Spanish (es-419 and es-ES) overlays for the Kindred survivor's skill names, skill and
 * passive descriptions, keyword text and skin names, but only where the live English text still
 * matches what the stored Spanish was written for. RegisterFor finds the skill catalog's
 * collection by reflection and keeps only skills whose name token contains Kindred. It matches
 * their English display names against Names and checks each description with StatsMatch before
 * using CompleteDescriptions. RegisterPassive, RegisterPassiveKeywords and RegisterSkins are
 * separate entry points for the passive and the skins. Every overlay goes through AddSpanish,
 * whose shared Applied set lets each token be overlaid at most once per locale, so the first
 * translation wins.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using BepInEx.Logging;
using RoR2;
using RoR2.Skills;
using R2API;
using UnityEngine;

namespace UniversalSurvivorUnlocks
{
    internal static class KindredSkillLocalization
    {
        /// <summary>
        /// Used only by RegisterPassive, and only when the English passive text still contains 60s,
        /// 45s, 100, 10% and 25%, the values this Spanish text states.
        /// </summary>
        private const string SpanishPassive = "Cada 60 s, un enemigo aleatorio queda marcado durante 45 s. Eliminarlo concede una acumulación de <style=cIsDamage>Marca de Kindred</style>.\nAl moverse y atacar, Kindred acumula hasta 100 cargas de <style=cIsDamage>Vigor del cazador</style>. Con 100 cargas, el siguiente golpe de Cordero la cura entre un <style=cIsHealing>10% y un 25%</style> de su salud máxima, según la salud que le falte.";
        /// <summary>
        /// Replacement for a keyword token whose English text mentions Mark of the Kindred, range
        /// and 5%; see RegisterKeyword.
        /// </summary>
        private const string SpanishMarkKeyword = "<style=cKeywordName>Marca de Kindred</style>\n<style=cSub>Aumenta el alcance de Kindred en 1, y el daño y la velocidad de movimiento en un 5%.</style>";

        /// <summary>
        /// Keyed by English display name, not token, after RegisterFor turns typographic
        /// apostrophes into ASCII and trims; lookups ignore case. A skill whose name is missing
        /// here gets neither a name nor a description overlay.
        /// </summary>
        private static readonly Dictionary<string, string> Names =
            new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "Mark of the Kindred", "Marca de Kindred" },
            { "Dance of Arrows", "Danza de flechas" },
            { "Wolf's Frenzy", "Frenesí de Lobo" },
            { "Mounting Dread", "Temor creciente" },
            { "Lamb's Respite", "Tregua de Cordero" }
        };

        /// <summary>
        /// Keyed by description token; each complete text is used only if StatsMatch finds every
        /// value listed under the same token in ExpectedStats.
        /// </summary>
        private static readonly Dictionary<string, string> CompleteDescriptions =
            new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "KINDRED_M1_DESCRIPTION", "<style=cIsUtility>Ágil</style>. Cordero dispara una flecha a su objetivo actual e inflige <style=cIsDamage>185% de daño</style>." },
            { "KINDRED_M2_DESCRIPTION", "Cordero se desplaza hacia delante y obtiene <style=cIsDamage>30% de velocidad de ataque</style> durante <style=cIsUtility>4 s</style>. Dispara una flecha a un máximo de 3 enemigos cercanos, priorizando los que estén en la dirección de apuntado, hasta el 150% de su alcance." },
            { "KINDRED_UTIL_DESCRIPTION", "Lobo se abalanza sobre el objetivo y se separa de Cordero durante <style=cIsUtility>8,5 s</style>. Ataca automáticamente al enemigo más cercano a su alcance. Sus ataques infligen <style=cIsDamage>180% de daño</style>. Tras eliminar a una presa, busca a la siguiente; si no quedan enemigos, regresa junto a Cordero." },
            { "KINDRED_SPEC_DESCRIPTION", "Cordero bendice el suelo bajo sus pies durante <style=cIsUtility>4 s</style>. Los aliados dentro de la zona no pueden bajar del <style=cIsHealing>10% de su salud máxima</style> y se vuelven <style=cIsDamage>inmunes</style> durante el tiempo restante. Cuando termina la bendición, todas las unidades seleccionables dentro del área se <style=cIsHealing>curan</style> por un valor equivalente al <style=cIsHealing>50%</style> de la <style=cIsHealth>salud máxima</style> de Cordero." }
        };

        /// <summary>
        /// Values each English description must still contain for its curated Spanish text to be
        /// applied, matched as plain substrings, so they must be spelled as the English writes
        /// them, as in 8.5s.
        /// </summary>
        private static readonly Dictionary<string, string[]> ExpectedStats =
            new Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase)
        {
            { "KINDRED_M1_DESCRIPTION", new[] { "185%" } },
            { "KINDRED_M2_DESCRIPTION", new[] { "30%", "4s", "150%" } },
            { "KINDRED_UTIL_DESCRIPTION", new[] { "8.5s", "180%" } },
            { "KINDRED_SPEC_DESCRIPTION", new[] { "4s", "10%", "50%" } }
        };

        /// <summary>
        /// Returns false for a token with no entry, otherwise true only if every listed value
        /// occurs in the English text ignoring case. For KINDRED_M2_DESCRIPTION, a text saying 35%
        /// attack speed instead of 30% lacks 30%, fails, and the English stays.
        /// </summary>
        private static bool StatsMatch(string source, string token)
        {
            string[] expected;
            if (!ExpectedStats.TryGetValue(token, out expected)) return false;
            foreach (string item in expected)
                if (source.IndexOf(item, StringComparison.OrdinalIgnoreCase) < 0) return false;
            return true;
        }

        internal static void RegisterFor(ManualLogSource logger)
        {
            // Any exception ends the whole pass with a warning; overlays added before the failure
            // stay in place.
            try
            {
                Type catalog = typeof(SkillCatalog);
                BindingFlags flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static;
                IEnumerable sequence = null;
                // Tries a static field, then a same-named parameterless property, first for
                // allSkillDefs and then skillDefs, stopping at the first that yields a sequence.
                foreach (string name in new[] { "allSkillDefs", "skillDefs" })
                {
                    FieldInfo field = catalog.GetField(name, flags);
                    if (field != null) sequence = field.GetValue(null) as IEnumerable;
                    if (sequence == null)
                    {
                        PropertyInfo property = catalog.GetProperty(name, flags);
                        if (property != null && property.GetIndexParameters().Length == 0)
                            sequence = property.GetValue(null, null) as IEnumerable;
                    }
                    if (sequence != null) break;
                }
                if (sequence == null)
                {
                    // Fallback: the first static field whose value is a sequence typed as holding
                    // SkillDef, as judged by ContainsSkillDef.
                    foreach (FieldInfo field in catalog.GetFields(flags))
                    {
                        // A string is itself IEnumerable of char, so string fields are skipped
                        // before the cast.
                        if (field.FieldType == typeof(string)) continue;
                        IEnumerable value = field.GetValue(null) as IEnumerable;
                        if (value != null && ContainsSkillDef(value))
                        {
                            sequence = value;
                            break;
                        }
                    }
                }
                if (sequence == null)
                {
                    if (logger != null) logger.LogWarning("[Kindred LOCALIZATION] SkillCatalog no ofrece una colección de skills; no se aplicaron traducciones.");
                    return;
                }

                int translatedNames = 0;
                int translatedDescriptions = 0;
                // Items that are not SkillDef, or whose name token is blank or lacks Kindred
                // ignoring case, are skipped.
                foreach (object item in sequence)
                {
                    SkillDef def = item as SkillDef;
                    if (def == null) continue;
                    string nameToken = def.skillNameToken;
                    if (string.IsNullOrWhiteSpace(nameToken) ||
                        nameToken.IndexOf("Kindred", StringComparison.OrdinalIgnoreCase) < 0) continue;

                    // The name is read through the current language table, typographic apostrophes
                    // become ASCII and whitespace is trimmed, so Wolf’s Frenzy finds the Names key
                    // Wolf's Frenzy.
                    string english = (Language.GetString(nameToken) ?? "").Replace('’', '\'').Trim();
                    string spanish;
                    if (!Names.TryGetValue(english, out spanish))
                    {
                        UsuLog.Verbose(logger, "[KINDRED AUDIT] Skill sin coincidencia | " + nameToken + " | " + english);
                        continue;
                    }
                    AddSpanish(nameToken, spanish);
                    translatedNames++;

                    // Descriptions and keywords are handled only for skills whose name matched,
                    // and keywords are skipped too when the description token is blank.
                    if (!string.IsNullOrWhiteSpace(def.skillDescriptionToken))
                    {
                        string descriptionToken = def.skillDescriptionToken;
                        string source = Language.GetString(descriptionToken) ?? "";
                        string translation = null;
                        string curated;
                        // Three outcomes: curated with matching stats uses the curated text;
                        // curated with changed stats logs a warning and keeps the English; not
                        // curated only logs the English for audit.
                        if (CompleteDescriptions.TryGetValue(descriptionToken, out curated))
                        {
                            if (StatsMatch(source, descriptionToken)) translation = curated;
                            else if (logger != null) logger.LogWarning("[KINDRED LOCALIZATION] Estadísticas cambiadas; no se sobrescribe el texto original: " + descriptionToken);
                        }
                        else UsuLog.Verbose(logger, "[KINDRED AUDIT] Descripción no curada | " + descriptionToken + " | EN=" + source);
                        if (!string.IsNullOrWhiteSpace(translation))
                        {
                            AddSpanish(descriptionToken, translation);
                            translatedDescriptions++;
                        }
                        // Runs whether or not a description overlay was added.
                        RegisterSkillKeywords(def, logger);
                    }
                }
                UsuLog.Verbose(logger, "[Kindred LOCALIZATION] ES: " + translatedNames + " nombres, " + translatedDescriptions + " descripciones completas verificadas contra estadísticas.");
            }
            catch (Exception ex)
            {
                if (logger != null) logger.LogWarning("[Kindred LOCALIZATION] " + ex.GetType().Name + ": " + ex.Message);
            }
        }

        /// <summary>
        /// The name token always gets Marca de Kindred when not blank. The description is replaced
        /// only when all five values appear as exact, case-sensitive substrings; otherwise a
        /// warning carries the English text, e.g. a cooldown changed to 90s loses the 60s match and
        /// the original stays.
        /// </summary>
        internal static void RegisterPassive(string nameToken, string descriptionToken, ManualLogSource logger)
        {
            if (!string.IsNullOrWhiteSpace(nameToken)) AddSpanish(nameToken, "Marca de Kindred");
            if (!string.IsNullOrWhiteSpace(descriptionToken))
            {
                string source = Language.GetString(descriptionToken) ?? "";
                if (source.Contains("60s") && source.Contains("45s") &&
                    source.Contains("100") && source.Contains("10%") && source.Contains("25%"))
                    AddSpanish(descriptionToken, SpanishPassive);
                else if (logger != null) logger.LogWarning("[KINDRED LOCALIZATION] Pasiva cambió; revisar texto nativo antes de traducir: " + source);
            }
            UsuLog.Verbose(logger, "[KINDRED LOCALIZATION] Pasiva detectada | " + nameToken + " / " + descriptionToken);
        }

        /// <summary>
        /// Follows survivor definition, body prefab, its SkillLocator and that locator's
        /// passiveSkill member read by reflection, returning quietly at the first missing link.
        /// </summary>
        internal static void RegisterPassiveKeywords(SurvivorInfo survivor, ManualLogSource logger)
        {
            GameObject body = survivor?.SurvivorDef?.bodyPrefab;
            if (body == null) return;
            SkillLocator locator = body.GetComponent<SkillLocator>();
            if (locator == null) return;
            object passive = ReadMember(locator, "passiveSkill");
            if (passive == null) return;
            RegisterKeywordMembers(passive, logger);
        }

        private static void RegisterSkillKeywords(SkillDef skill, ManualLogSource logger)
        {
            if (skill == null) return;
            RegisterKeywordMembers(skill, logger);
        }

        /// <summary>
        /// Reads both keywordToken and keywordTokens. A string is tested before IEnumerable because
        /// a string is also a sequence of chars, which would yield no tokens; non-string items in a
        /// sequence are ignored.
        /// </summary>
        private static void RegisterKeywordMembers(object owner, ManualLogSource logger)
        {
            foreach (string memberName in new[] { "keywordToken", "keywordTokens" })
            {
                object value = ReadMember(owner, memberName);
                string single = value as string;
                if (single != null) RegisterKeyword(single, logger);
                else if (value is IEnumerable sequence)
                    foreach (object token in sequence)
                        if (token is string text) RegisterKeyword(text, logger);
            }
        }

        /// <summary>
        /// Looks up an instance field first, then a non-indexed property, public or not, on the
        /// runtime type; a missing member or any exception while reading gives null.
        /// </summary>
        private static object ReadMember(object owner, string name)
        {
            if (owner == null) return null;
            BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            try
            {
                FieldInfo field = owner.GetType().GetField(name, flags);
                if (field != null) return field.GetValue(owner);
                PropertyInfo property = owner.GetType().GetProperty(name, flags);
                if (property != null && property.GetIndexParameters().Length == 0)
                    return property.GetValue(owner, null);
            }
            catch { }
            return null;
        }

        /// <summary>
        /// Overlays the keyword only when its English text contains Mark of the Kindred and range
        /// ignoring case, plus 5% exactly; any other keyword is logged as pending and left in
        /// English.
        /// </summary>
        private static void RegisterKeyword(string token, ManualLogSource logger)
        {
            if (string.IsNullOrWhiteSpace(token)) return;
            string value = Language.GetString(token) ?? "";
            if (value.IndexOf("Mark of the Kindred", StringComparison.OrdinalIgnoreCase) >= 0 &&
                value.IndexOf("range", StringComparison.OrdinalIgnoreCase) >= 0 && value.Contains("5%"))
            {
                AddSpanish(token, SpanishMarkKeyword);
                UsuLog.Verbose(logger, "[KINDRED KEYWORD] Traducción completa | " + token);
            }
            else UsuLog.Verbose(logger, "[KINDRED AUDIT] Keyword pendiente | " + token + " | " + value);
        }

        /// <summary>
        /// Writes the same text to both Spanish locales. Applied holds keys like es-419:TOKEN,
        /// compared ignoring case, so a later call for a token already overlaid in a locale is
        /// skipped even if its text differs.
        /// </summary>
        private static void AddSpanish(string token, string translation)
        {
            if (string.IsNullOrWhiteSpace(token) || string.IsNullOrWhiteSpace(translation)) return;
            foreach (string language in new[] { "es-419", "es-ES" })
            {
                if (!Applied.Add(language + ":" + token)) continue;
                Overlays.Add(LanguageAPI.AddOverlay(token, translation, language));
            }
        }

        /// <summary>
        /// Gathers the body's skins from two sources into one set, so a skin found in both is
        /// handled once: the skin catalog's GetBodySkins for the body index, called by reflection,
        /// and the skins field of the model's ModelSkinController.
        /// </summary>
        internal static void RegisterSkins(SurvivorInfo survivor, ManualLogSource logger)
        {
            if (survivor?.SurvivorDef?.bodyPrefab == null) return;
            HashSet<SkinDef> skins = new HashSet<SkinDef>();
            CharacterBody body = survivor.SurvivorDef.bodyPrefab.GetComponent<CharacterBody>();
            if (body != null)
            {
                try
                {
                    // A failure here only logs a warning; the model's skin controller is still
                    // searched.
                    MethodInfo getSkins = typeof(SkinCatalog).GetMethod("GetBodySkins", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static, null, new[] { typeof(BodyIndex) }, null);
                    if (getSkins != null && getSkins.Invoke(null, new object[] { body.bodyIndex }) is IEnumerable values)
                        foreach (object value in values) if (value is SkinDef skin) skins.Add(skin);
                }
                catch (Exception ex) { logger?.LogWarning("[KINDRED SKINS] Catálogo: " + ex.Message); }
            }
            ModelLocator locator = survivor.SurvivorDef.bodyPrefab.GetComponent<ModelLocator>();
            if (locator?.modelTransform != null)
            {
                ModelSkinController controller = locator.modelTransform.GetComponent<ModelSkinController>();
                if (controller != null)
                {
                    FieldInfo skinsField = controller.GetType().GetField("skins", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                    if (skinsField?.GetValue(controller) is IEnumerable values)
                        foreach (object value in values) if (value is SkinDef skin) skins.Add(skin);
                }
            }
            int translated = 0;
            // Skins with a blank token or an English name missing from SkinNames are logged and
            // skipped; tokens named Default or DEFAULT_SKIN are never overlaid.
            foreach (SkinDef skin in skins)
            {
                if (skin == null || string.IsNullOrWhiteSpace(skin.nameToken)) continue;
                string english = Language.GetString(skin.nameToken) ?? "";
                string spanish;
                if (!TryTranslateSkin(english, out spanish))
                {
                    UsuLog.Verbose(logger, "[KINDRED AUDIT] Skin sin traducción | " + skin.nameToken + " | " + english);
                    continue;
                }
                if (skin.nameToken == "Default" || skin.nameToken == "DEFAULT_SKIN") continue;
                AddSpanish(skin.nameToken, spanish);
                translated++;
            }
            UsuLog.Verbose(logger, "[KINDRED SKINS] Encontrados: " + skins.Count + "; traducidos: " + translated);
        }

        /// <summary>
        /// Matched by whole trimmed name ignoring case, so Prestige Porcelain and Porcelain are
        /// separate entries rather than prefixes of one another.
        /// </summary>
        private static readonly Dictionary<string, string> SkinNames =
            new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "Prestige Porcelain", "Porcelana de prestigio" },
            { "Porcelain", "Porcelana" },
            { "Spirit Blossom", "Flor espiritual" },
            { "Woof and Lamb", "Lobo y Cordero" },
            { "DRX", "DRX" },
            { "Shadowfire", "Fuego sombrío" },
            { "Super Galaxy", "Supergalácticos" },
            { "Star Guardian", "Guardianes estelares" },
            { "Default Kindred", "Kindred predeterminado" }
        };

        /// <summary>
        /// Gives false and null for a blank name; otherwise the result of an exact lookup after
        /// trimming.
        /// </summary>
        private static bool TryTranslateSkin(string name, out string spanish)
        {
            spanish = null;
            if (string.IsNullOrWhiteSpace(name)) return false;
            string normalized = name.Trim();
            return SkinNames.TryGetValue(normalized, out spanish);
        }

        /// <summary>
        /// Decides from the collection's type, not its items: an array whose element type is
        /// SkillDef or derived, or any type implementing IEnumerable&lt;T&gt; with such a T. A
        /// List&lt;SkillDef&gt; passes; a non-generic collection fails even if it holds skills.
        /// </summary>
        private static bool ContainsSkillDef(IEnumerable sequence)
        {
            Type type = sequence.GetType();
            if (type.IsArray) return typeof(SkillDef).IsAssignableFrom(type.GetElementType());
            foreach (Type iface in type.GetInterfaces())
            {
                if (iface.IsGenericType && iface.GetGenericTypeDefinition() == typeof(IEnumerable<>) &&
                    typeof(SkillDef).IsAssignableFrom(iface.GetGenericArguments()[0])) return true;
            }
            return false;
        }

        /// <summary>
        /// Every overlay handle returned by LanguageAPI.AddOverlay in this class.
        /// </summary>
        private static readonly List<object> Overlays = new List<object>();
        /// <summary>
        /// Locale:token keys already overlaid, shared by every entry point through AddSpanish.
        /// </summary>
        private static readonly HashSet<string> Applied = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
    }
}
