/*
 * Adds Spanish overlay text, for both es-419 and es-ES, to the skill keyword tooltips of the
 * survivor bodies that TryTranslate knows, and to a survivor's description. Register gathers
 * SkillDefs from the body prefab's GenericSkill components and, for SeamstressBody, also from the
 * SkillCatalog. It then passes each keyword token through TranslateKeyword, which looks up the
 * current string, strips markup and asks TryTranslate for a fixed Spanish text chosen by body name
 * and English key phrases. AddSpanish registers that text once per locale. The Applied set is
 * shared by every call, so a token already overlaid for a locale is skipped and not counted again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using BepInEx.Logging;
using R2API;
using RoR2;
using RoR2.Skills;
using UnityEngine;

namespace UniversalSurvivorUnlocks
{
    /// <summary>
    /// Its collections live for the whole process, so calling Register again for the same body adds
    /// no new overlays and reports zero translations.
    /// </summary>
    internal static class VerifiedExtraTooltipLocalization
    {
        /// <summary>
        /// Holds each overlay object returned by LanguageAPI.AddOverlay, one per newly applied
        /// locale and token pair; entries are only appended.
        /// </summary>
        private static readonly List<object> Overlays = new List<object>();
        /// <summary>
        /// Keys have the form "locale:token" and are compared case-insensitively, so "es-ES:Foo"
        /// and "ES-es:foo" are the same entry; this set is what makes AddSpanish idempotent.
        /// </summary>
        private static readonly HashSet<string> Applied =
            new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Every translation is registered for each of these locales in turn, so one AddSpanish
        /// call can create up to two overlays.
        /// </summary>
        private static readonly string[] Locales = { "es-419", "es-ES" };

        /// <summary>
        /// Needs a survivor with a SurvivorDef and a body prefab, and otherwise returns without
        /// logging. The final log reports translated as the number of tokens that got at least one
        /// new overlay, and found as the number of distinct SkillDefs gathered.
        /// </summary>
        internal static void Register(SurvivorInfo survivor, ManualLogSource logger)
        {
            if (survivor == null || survivor.SurvivorDef == null ||
                survivor.SurvivorDef.bodyPrefab == null) return;

            // A null BodyName becomes empty, which matches no body branch in TryTranslate, so
            // every keyword attempt then returns false and nothing is translated.
            string body = survivor.BodyName ?? "";
            var prefab = survivor.SurvivorDef.bodyPrefab;
            // A set, so a SkillDef shared by several slots, or found both here and in the catalog,
            // is processed only once.
            var defs = new HashSet<SkillDef>();
            // The true argument includes inactive children; a slot whose family is missing, or has
            // no enumerable variants member, is skipped because Get returns null.
            foreach (var slot in prefab.GetComponentsInChildren<GenericSkill>(true))
            {
                var family = Get(slot, "skillFamily");
                if (!(Get(family, "variants") is IEnumerable variants)) continue;
                foreach (var variant in variants)
                    if (Get(variant, "skillDef") is SkillDef d && d != null) defs.Add(d);
            }

            // Adds catalog SkillDefs that the prefab's skill families do not reference, selected
            // by a name or description token containing KENKO_SEAMSTRESS.
            if (body.Equals("SeamstressBody", StringComparison.OrdinalIgnoreCase))
            {
                Type skillCatalogType = typeof(SkillCatalog);
                IEnumerable rawSkillDefs = null;
                // Each candidate name is tried first as a static field and then as a static
                // property; the loop stops at the first one that yields an IEnumerable, and if
                // neither name exists the catalog scan is skipped.
                foreach (string candidate in new[] { "allSkillDefs", "skillDefs" })
                {
                    FieldInfo field = skillCatalogType.GetField(candidate, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
                    if (field != null) rawSkillDefs = field.GetValue(null) as IEnumerable;
                    if (rawSkillDefs == null)
                    {
                        PropertyInfo property = skillCatalogType.GetProperty(candidate, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
                        if (property != null) rawSkillDefs = property.GetValue(null, null) as IEnumerable;
                    }
                    if (rawSkillDefs != null) break;
                }
                if (rawSkillDefs != null)
                {
                    foreach (object rawSkillDef in rawSkillDefs)
                    {
                        // Entries that are not SkillDefs, nulls included, are skipped.
                        var skillDef = rawSkillDef as SkillDef;
                        if (skillDef == null) continue;
                        if ((skillDef.skillNameToken ?? "").IndexOf("KENKO_SEAMSTRESS", StringComparison.OrdinalIgnoreCase) >= 0 ||
                            (skillDef.skillDescriptionToken ?? "").IndexOf("KENKO_SEAMSTRESS", StringComparison.OrdinalIgnoreCase) >= 0)
                            defs.Add(skillDef);
                    }
                }
            }

            int translated = 0;
            if (body.Equals("SeamstressBody", StringComparison.OrdinalIgnoreCase))
            {
                // Registers the literal token Insatiable rather than a lookup key, and this call
                // is not counted in translated.
                AddSpanish("Insatiable", "Insaciable");
                string raw = Language.GetString("KENKO_SEAMSTRESS_KEYWORD_PLANE_BOUND") ?? "";
                // Unlike in TranslateKeyword, the token name is not prepended, so the Plane Bound
                // branch matches only if the looked-up string itself contains both Plane Bound and
                // missing health.
                string plaintext = Regex.Replace(raw, "<[^>]*>", " ");
                if (TryTranslate(body, plaintext, out string translation) &&
                    AddSpanish("KENKO_SEAMSTRESS_KEYWORD_PLANE_BOUND", translation)) translated++;
            }
            // A token that fails to translate, or whose overlays were already applied (for example
            // the Plane Bound token above), goes to the else branch and, for SeamstressBody, is
            // logged with its first 85 characters.
            foreach (var sd in defs)
            {
                if (sd.keywordTokens == null) continue;
                foreach (string token in sd.keywordTokens)
                    if (TranslateKeyword(body, token)) translated++;
                    else if (body.Equals("SeamstressBody", StringComparison.OrdinalIgnoreCase) &&
                             !string.IsNullOrWhiteSpace(token))
                        UsuLog.Verbose(logger, "[USU KEYWORDS SEAMSTRESS] Sin coincidencia: " +
                            token.Substring(0, Math.Min(token.Length, 85)));
            }

            // If the prefab has no SkillLocator, Get returns null at every step and the passive
            // checks below do nothing.
            var locator = prefab.GetComponent<SkillLocator>();
            var passive = Get(locator, "passiveSkill");
            // Both a keywordTokens collection and a single keywordToken member are tried on the
            // passive; items that are not strings become null and are rejected by
            // TranslateKeyword.
            if (Get(passive, "keywordTokens") is IEnumerable passiveTokens)
                foreach (object raw in passiveTokens)
                    if (TranslateKeyword(body, raw as string)) translated++;
            if (TranslateKeyword(body, Get(passive, "keywordToken") as string)) translated++;
            UsuLog.Verbose(logger, "[USU KEYWORDS] " + body + " | traducidos=" +
                translated + " | encontrados=" + defs.Count + " SkillDef.");
        }

        /// <summary>
        /// Overlays the survivor's description token with the given text in both locales, unless it
        /// was overlaid already; a blank token or text does nothing.
        /// </summary>
        internal static void Overview(SurvivorInfo survivor, string spanish)
        {
            if (survivor == null || survivor.SurvivorDef == null) return;
            AddSpanish(survivor.SurvivorDef.descriptionToken, spanish);
        }

        /// <summary>
        /// Example: for SeamstressBody, the token KEYWORD_AGILE with the string
        /// "&lt;style=cKeywordName&gt;Agile&lt;/style&gt;Can be used while sprinting." becomes
        /// "KEYWORD_AGILE  Agile Can be used while sprinting.", which passes the Agile check and
        /// yields the Ágil text.
        /// </summary>
        private static bool TranslateKeyword(string body, string token)
        {
            if (string.IsNullOrWhiteSpace(token)) return false;
            string raw = Language.GetString(token) ?? "";
            // An empty result or "???" is treated as a missing string, and the token itself is
            // used, so the phrase checks can still match words in the token name.
            if (string.IsNullOrWhiteSpace(raw) || raw == "???") raw = token;
            string plain = Regex.Replace(raw, "<[^>]*>", " ");
            string text = Regex.Replace(token + " " + plain, "<[^>]*>", " ");
            return TryTranslate(body, text, out string translated) && AddSpanish(token, translated);
        }

        /// <summary>
        /// Returns true only when at least one locale received a new overlay; when both locales are
        /// already in Applied it returns false, and callers treat that like a failed translation.
        /// </summary>
        private static bool AddSpanish(string token, string value)
        {
            if (string.IsNullOrWhiteSpace(token) || string.IsNullOrWhiteSpace(value)) return false;
            bool any = false;
            foreach (string locale in Locales)
            {
                // HashSet.Add returns false for a key already present, so that locale is skipped
                // before a second overlay can be created.
                if (!Applied.Add(locale + ":" + token)) continue;
                Overlays.Add(LanguageAPI.AddOverlay(token, value, locale));
                any = true;
            }
            return any;
        }

        /// <summary>
        /// Ordinal, case-insensitive substring test; callers always pass non-null text built from
        /// Regex.Replace output.
        /// </summary>
        private static bool Has(string text, string key)
        {
            return text.IndexOf(key, StringComparison.OrdinalIgnoreCase) >= 0;
        }

        /// <summary>
        /// Branches are grouped by body name and checked top to bottom, so the first branch whose
        /// phrases all appear wins. With no branch for the body, or no match, translated stays null
        /// and the method returns false.
        /// </summary>
        private static bool TryTranslate(string body, string text, out string translated)
        {
            translated = null;
            if (body.Equals("SeamstressBody", StringComparison.OrdinalIgnoreCase))
            {
                // Example: "Gain 0.15 base damage ... missing health ... Heal up to 10%" gives
                // "0.15 de daño base" and "hasta el 10%"; the numbers are copied as written, dot
                // or comma included.
                if (Has(text, "Plane Bound") && Has(text, "missing health"))
                {
                    var damage = Regex.Match(text, @"Gain\s+([0-9.,]+)\s+base\s+damage", RegexOptions.IgnoreCase);
                    var heal = Regex.Match(text, @"Heal\s+up\s+to\s+([0-9.,]+)%", RegexOptions.IgnoreCase);
                    // If either number is missing, nothing is produced, and the later Seamstress
                    // branches are not tried because this is part of an if/else chain.
                    if (damage.Success && heal.Success)
                        translated = "[ Vinculada al plano ]\nObtén <style=cIsDamage>" +
                            damage.Groups[1].Value + " de daño base</style> por cada punto de <style=cIsHealth>salud faltante</style>. Al golpear, recuperas hasta el <style=cIsHealing>" +
                            heal.Groups[1].Value + "%</style> de la salud que te falte.";
                }
                else if (Has(text, "Needles") && Has(text, "picking up") && Has(text, "Insatiable"))
                    translated = "[ Agujas ]\nObtén <color=#9B3737>agujas</color> al recoger tus armas <color=#9B3737>simbióticas</color> o golpear enemigos durante <color=#9B3737>Insaciable</color>.";
                else if (Has(text, "Agile") && Has(text, "used while sprinting"))
                    translated = "[ Ágil ]\nPuedes utilizar esta habilidad mientras corres.";
                else if (Has(text, "Ruthless") && Has(text, "additional strike"))
                    translated = "[ Despiadado ]\nCuando tienes disponibles tus tijeras <color=#9B3737>simbióticas</color>, realizas un golpe adicional.";
                else if (Has(text, "Attacks") && Has(text, "bleed") && Has(text, "Healing") && Has(text, "converted") && Has(text, "Barrier"))
                    translated = "[ Insaciable ]\nLos ataques causan <style=cIsHealth>hemorragia</style> y otorgan <color=#9B3737>agujas</color>. La <style=cIsHealing>curación</style> se transforma en <style=cIsHealing>barrera</style>.";
                else if (Has(text, "Symbiotic") && Has(text, "each stock missing"))
                    translated = "[ Simbiótico ]\nObtienes <style=cIsDamage>velocidad de ataque</style> y <style=cIsUtility>velocidad de movimiento</style> por cada carga que te falte. Las cargas adicionales se convierten en cargas faltantes.";
                else if (Has(text, "Lost and Found") && Has(text, "Scissors return"))
                    translated = "[ Perdido y recuperado ]\nAl recoger unas tijeras, ejecutas un corte y obtienes una <color=#9B3737>aguja</color>. Las tijeras regresan cuando su objetivo muere.";
                else if (Has(text, "Crush") && Has(text, "velocity") && Has(text, "max health"))
                    translated = "[ Aplastamiento ]\nInflige daño adicional según la velocidad y la <style=cIsHealth>salud máxima</style> del enemigo.";
            }
            else if (body.Equals("AurielBody", StringComparison.OrdinalIgnoreCase))
            {
                // The checks include literal values such as 100% and 2s, so the Spanish text,
                // which repeats those same values, is used only while the English wording still
                // states them.
                if (Has(text, "Divine Beam") && Has(text, "100%") && Has(text, "Energy"))
                    translated = "[ Rayo divino (25) ]\nAuriel canaliza su poder divino y atraviesa a los enemigos con un potente haz de luz que inflige <style=cIsDamage>100% + Energía</style> por impacto y los quema.";
                else if (Has(text, "Resurrect") && Has(text, "2s") && Has(text, "full health"))
                    translated = "[ Resurrección (100) ]\nAuriel canaliza el espíritu de un aliado caído. Tras <style=cIsUtility>2 s</style>, lo devuelve a la vida. Si no hay ningún aliado que resucitar, Auriel recupera toda su salud.";
            }
            else if (body.Equals("WooperBody", StringComparison.OrdinalIgnoreCase))
            {
                // Ranges such as 25%-100% and 450%-1350% must appear exactly as written, with no
                // spaces around the hyphen.
                if (Has(text, "Stockpile") && Has(text, "armor by 5"))
                    translated = "[ Pulsar: Reserva ]\nWooper almacena poder y aumenta su armadura en <style=cIsUtility>5</style>. Puede usar este movimiento hasta <style=cIsUtility>3</style> veces.";
                else if (Has(text, "Swallow") && Has(text, "25%-100%"))
                    translated = "[ Mantener: Tragar ]\nAbsorbe el poder almacenado mediante Reserva para curarse entre un <style=cIsHealing>25% y un 100%</style>.";
                else if (Has(text, "Spit Up") && Has(text, "450%-1350%"))
                    translated = "[ Pulsación doble: Escupir ]\nLibera de golpe el poder almacenado mediante Reserva en un ataque que inflige entre <style=cIsDamage>450% y 1350%</style> de daño.";
            }
            else if (body.Equals("WarlockBody", StringComparison.OrdinalIgnoreCase))
            {
                // Needs the exact phrase "Primary: 1 cast", so a different English layout of the
                // same keyword stays untranslated.
                if (Has(text, "Crimson Mana Empowerment") && Has(text, "Primary: 1 cast"))
                    translated = "[ Potenciación de Maná carmesí ]\nLas activaciones potenciadas se acumulan hasta que se usan.\nPrincipal: 1 activación.\nSecundaria: la mitad de las cargas máximas.\nUtilidad: 1 activación.";
            }
            else if (body.Equals("DarthVaderBody", StringComparison.OrdinalIgnoreCase))
            {
                if (Has(text, "Cooldown Passive") && Has(text, "reduces all cooldowns"))
                    translated = "[ Pasiva de recargas ]\nGolpear enemigos reduce todos los tiempos de reutilización en <style=cIsUtility>1 segundo</style>.";
                else if (Has(text, "Energy Passive") && Has(text, "regens 10 energy"))
                    translated = "[ Pasiva de energía ]\nGolpear enemigos regenera <style=cIsHealing>10 de energía</style>, cantidad que aumenta con la velocidad de ataque.";
            }
            // A true result always comes with a non-blank string, which AddSpanish requires.
            return translated != null;
        }

        /// <summary>
        /// Looks up an instance field first and then a property, public or not, by exact name, so a
        /// field hides a property with the same name. A null instance, an unknown name or any
        /// reflection exception all give null, which lets callers chain Get calls without null
        /// checks.
        /// </summary>
        private static object Get(object instance, string name)
        {
            if (instance == null) return null;
            try
            {
                var f = instance.GetType().GetField(name, BindingFlags.Instance |
                    BindingFlags.NonPublic | BindingFlags.Public);
                if (f != null) return f.GetValue(instance);
                var p = instance.GetType().GetProperty(name, BindingFlags.Instance |
                    BindingFlags.NonPublic | BindingFlags.Public);
                // Indexed properties are skipped because reading them needs arguments.
                if (p != null && p.GetIndexParameters().Length == 0) return p.GetValue(instance, null);
            }
            catch { }
            return null;
        }
    }
}
