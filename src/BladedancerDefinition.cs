/*
 * Adds Spanish and English text for one modded survivor: a Spanish description and subtitle, plus
 * a lore continuation appended to its existing lore. RegisterInstalledLocalization starts the
 * process when the survivor matches. It stores the survivor, registers skill text, collects
 * candidate lore tokens, subscribes to language changes and then overlays the current language.
 * Each overlay is stored under a "language:token" key, so a token gets at most one overlay per
 * language, even when the handler re-runs. The Resolve methods build the same texts on demand,
 * from a fallback string and the current language.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using HarmonyLib;
using BepInEx.Logging;
using R2API;
using RoR2;
using UnityEngine;
using LLanguage = RoR2.Language;

namespace UniversalSurvivorUnlocks {

    public sealed class BladedancerDefinition : SurvivorDefinition {

        /// <summary>
        /// Candidate lore token names, filled once by FindNativeLoreTokens. Duplicates are dropped
        /// case-insensitively, and insertion order is kept. Overlays are attempted in this order.
        /// </summary>
        private static readonly List<string> NativeLoreTokens = new List<string>();
        /// <summary>
        /// First text read for each "language:token" key, before any overlay is added for that key.
        /// Written only when the text does not look like a missing-token placeholder.
        /// </summary>
        private static readonly Dictionary<string, string> OriginalLoreByLanguageAndToken = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Handles returned by LanguageAPI.AddOverlay, using the same "language:token" keys. A
        /// key's presence means that overlay already exists, so later passes skip it.
        /// </summary>
        private static readonly Dictionary<string, object> NativeOverlays = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Last matching survivor passed to registration. While it is null, language changes add no
        /// overlays.
        /// </summary>
        private static SurvivorInfo installed;
        /// <summary>
        /// Makes sure the language-change handler is attached once, even if registration runs
        /// repeatedly.
        /// </summary>
        private static bool subscribed;

        public override string SourceIdentifier => "com.jaltazo.BladedancerMod";
        public override string BodyName => "IreliaBody";
        public override string DefinitionName => "Bladedancer";

        /// <summary>
        /// Non-matching or null survivors are ignored. Token discovery must run before the overlay
        /// pass, because that pass only walks NativeLoreTokens; an empty list yields no overlays at
        /// all.
        /// </summary>
        public override void RegisterInstalledLocalization(SurvivorInfo survivor, ManualLogSource logger) {
            if (survivor == null || !Matches(survivor)) return;
            installed = survivor;
            BladedancerSkillLocalization.RegisterFor(survivor, logger);
            FindNativeLoreTokens(survivor);
            if (!subscribed) {
                subscribed = true;
                LLanguage.onCurrentLanguageChanged += OnLanguageChanged;
            }
            AddCurrentLanguageLoreOverlay();
            UsuLog.Verbose(logger, "[BLADEDANCER LORE] Traduccion ES del original + continuacion USU EN/ES; tokens nativos detectados: " + NativeLoreTokens.Count);
        }

        /// <summary>
        /// Only languages whose name starts with "es" get the fixed Spanish description. Every
        /// other language receives the fallback, with null turned into "".
        /// </summary>
        public override string ResolveDescription(SurvivorContentProfile profile, string fallback)
        {
            if (!IsSpanish()) return fallback ?? "";
            return
            "Entrenada en las antiguas danzas de su provincia, Bladedancer adaptó su arte para el combate. " +
            "Con movimientos elegantes y cuidadosamente practicados, hace levitar numerosas hojas mortales." +
            "\n\n" +
            "< ! > Oleada de cuchillas puede darte el alcance adicional necesario contra enemigos voladores." +
            "\n\n" +
            "< ! > Filo de la vanguardia puede aturdir zonas enteras y ayudarte a salir de una multitud de enemigos." +
            "\n\n" +
            "< ! > Danza desafiante te vuelve invulnerable, pero también te deja inmóvil. Elige bien tu posición." +
            "\n\n" +
            "< ! > Nunca dejes de aprender. Siempre hay una forma que todavía no conoces.";
        }

        public override string ResolveSubtitle(SurvivorContentProfile profile, string fallback)
        {
            return IsSpanish() ? "La Danzarina de las Hojas" : fallback ?? "";
        }

        /// <summary>
        /// The continuation is appended for every language. Non-Spanish languages get the English
        /// addition, including languages that the overlay pass skips.
        /// </summary>
        public override string ResolveLore(SurvivorContentProfile profile, string fallback) {
            return JoinOriginalWithAddition(fallback ?? "", IsSpanish());
        }
        /// <summary>
        /// Case-insensitive prefix test, so any language name beginning with "es" counts. A null
        /// name becomes "" and yields false.
        /// </summary>
        private static bool IsSpanish() {
            return (LLanguage.currentLanguageName ?? "").StartsWith("es", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Re-runs the overlay pass for the newly selected language. The keys carry the language,
        /// so switching back and forth adds nothing twice.
        /// </summary>
        private static void OnLanguageChanged() {
            if (installed != null) AddCurrentLanguageLoreOverlay();
        }

        /// <summary>
        /// Spanish with the recognised English native lore swaps in the Spanish rendering first.
        /// Text already holding the marker is returned as is, which prevents a second append. Empty
        /// or placeholder text becomes just the addition, with its leading blank line trimmed.
        /// Otherwise the right-trimmed original is followed by the addition, which begins with
        /// "\n\n". For example, "Old lore  " becomes "Old lore", a blank line, then the marker
        /// line.
        /// </summary>
        private static string JoinOriginalWithAddition(string original, bool spanish) {
            string addition = spanish ? BladedancerLore.SpanishAddition : BladedancerLore.EnglishAddition;
            string baseText = original ?? "";
            if (spanish && BladedancerNativeLoreEs.MatchesKnownOriginal(baseText)) baseText = BladedancerNativeLoreEs.Text;
            if (baseText.IndexOf("[USU: BLADEDANCER — CONTINUACION]", StringComparison.Ordinal) >= 0) return baseText;
            if (string.IsNullOrWhiteSpace(baseText) || LooksLikeMissing(baseText, "")) return addition.TrimStart();
            return baseText.TrimEnd() + addition;
        }

        /// <summary>
        /// Treats text as a missing-token placeholder when it is blank, "??" or "???", or equals
        /// the token. It also counts a short, space-free, all-caps string containing an underscore.
        /// For example, "IRELIA_LORE" (11 chars, no space, has "_", upper case) counts as missing,
        /// while "The dancer" does not, because it contains a space.
        /// </summary>
        private static bool LooksLikeMissing(string value, string token) {
            if (string.IsNullOrWhiteSpace(value)) return true;
            string trimmed = value.Trim();
            if (trimmed == "???" || trimmed == "??") return true;
            if (!string.IsNullOrEmpty(token) && string.Equals(trimmed, token, StringComparison.OrdinalIgnoreCase)) return true;
            return trimmed.Length < 160 && trimmed.IndexOf(' ') < 0 && trimmed.IndexOf('_') >= 0 && string.Equals(trimmed, trimmed.ToUpperInvariant(), StringComparison.Ordinal);
        }

        /// <summary>
        /// Only language names starting with "en" or "es" get overlays; a blank or other language
        /// returns without changes. Tokens whose current text looks missing are skipped without
        /// caching, so a later pass reads them again.
        /// </summary>
        private static void AddCurrentLanguageLoreOverlay() {
            string language = LLanguage.currentLanguageName ?? "";
            if (string.IsNullOrWhiteSpace(language)) return;
            bool spanish = language.StartsWith("es", StringComparison.OrdinalIgnoreCase);
            bool english = language.StartsWith("en", StringComparison.OrdinalIgnoreCase);
            if (!spanish && !english) return;

            foreach (string token in NativeLoreTokens) {
                string key = language + ":" + token;
                // Dictionary.Add below would throw on a repeated key; this check keeps each key
                // added once.
                if (NativeOverlays.ContainsKey(key)) continue;
                string original;
                if (!OriginalLoreByLanguageAndToken.TryGetValue(key, out original)) {
                    original = LLanguage.GetString(token) ?? "";
                    if (LooksLikeMissing(original, token)) continue;
                    OriginalLoreByLanguageAndToken[key] = original;
                }
                string value = JoinOriginalWithAddition(original, spanish);
                // The stored handle marks this key as done for every later call, including calls
                // triggered by language changes.
                NativeOverlays.Add(key, LanguageAPI.AddOverlay(token, value, language));
            }
        }
        /// <summary>
        /// Runs only while the list is empty, so the first matching survivor fixes the candidates.
        /// Order: the definition's lore token, a lore token derived from its display-name token,
        /// one derived from the body's base-name token, then three fixed names.
        /// </summary>
        private static void FindNativeLoreTokens(SurvivorInfo survivor) {
            if (NativeLoreTokens.Count > 0) return;
            object definition = survivor?.SurvivorDef;
            if (definition == null) return;
            AddTokenCandidate(ReadString(definition, "loreToken"));
            AddDerivedTokenCandidate(ReadString(definition, "displayNameToken"));
            // GetComponent can find no CharacterBody; ReadString then gets null and returns "",
            // which adds nothing.
            if (survivor.SurvivorDef.bodyPrefab != null) {
                CharacterBody body = survivor.SurvivorDef.bodyPrefab.GetComponent<CharacterBody>();
                AddDerivedTokenCandidate(ReadString(body, "baseNameToken"));
            }
            AddTokenCandidate("JALTAZO_IRELIA_LORE");
            AddTokenCandidate("IRELIA_LORE");
            AddTokenCandidate("IRELIA_BODY_LORE");
        }
        /// <summary>
        /// Maps a name token to a lore token by suffix, matched case-insensitively. "IRELIA_NAME"
        /// drops 5 characters and becomes "IRELIA_LORE"; "X_DISPLAYNAME" drops 12 and becomes
        /// "X_LORE". A "_DISPLAYNAME" token has "Y" before "NAME", so only one branch can fire.
        /// </summary>
        private static void AddDerivedTokenCandidate(string nameToken) {
            if (string.IsNullOrWhiteSpace(nameToken)) return;
            if (nameToken.EndsWith("_NAME", StringComparison.OrdinalIgnoreCase)) AddTokenCandidate(nameToken.Substring(0, nameToken.Length - 5) + "_LORE");
            if (nameToken.EndsWith("_DISPLAYNAME", StringComparison.OrdinalIgnoreCase)) AddTokenCandidate(nameToken.Substring(0, nameToken.Length - 12) + "_LORE");
        }
        private static void AddTokenCandidate(string token) {
            if (string.IsNullOrWhiteSpace(token)) return;
            // Linear, case-insensitive duplicate scan. A token differing only in case from an
            // earlier one is not added.
            foreach (string known in NativeLoreTokens) if (string.Equals(known, token, StringComparison.OrdinalIgnoreCase)) return;
            NativeLoreTokens.Add(token);
        }
        /// <summary>
        /// Reads an instance member by name, public or not. A string field is tried first, then a
        /// string property without index parameters. A missing member, a non-string member, null
        /// values and reflection exceptions all yield "".
        /// </summary>
        private static string ReadString(object target, string member) {
            if (target == null) return "";
            try {
                FieldInfo field = target.GetType().GetField(member, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (field != null && field.FieldType == typeof(string)) return field.GetValue(target) as string ?? "";
                PropertyInfo prop = target.GetType().GetProperty(member, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (prop != null && prop.PropertyType == typeof(string) && prop.GetIndexParameters().Length == 0) return prop.GetValue(target, null) as string ?? "";
            } catch { }
            return "";
        }
    }
}
