/*
 * Supplies Kindred's subtitle, description and lore, picking Spanish text whenever the game
 * language name starts with "es" and otherwise keeping the game's own English text unless it looks
 * unusable. RegisterInstalledLocalization runs only for a matching survivor. It reads text tokens
 * from the SurvivorDef and the body's CharacterBody through reflection, then registers language
 * overlays for them. Each language-and-token pair is registered once for the life of the process,
 * and the first value registered for it is the one kept.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using BepInEx.Logging;
using RoR2;
using R2API;

namespace UniversalSurvivorUnlocks
{
    /// <summary>
    /// Kindred: prioridades reales del texto nativo y lore literal del personaje.
    /// </summary>
    public sealed class KindredDefinition : SurvivorDefinition
    {
        private const string IsSpanishSubtitle = "Los Cazadores Eternos";
        private static readonly string SpanishDescription = KindredLocalization.SpanishDescription;
        private static readonly string EnglishDescription = KindredLocalization.EnglishDescription;
        private static readonly string SpanishLore = LoreDialogueLineFormatter.Format(KindredLore.SpanishLore);
        private static readonly string EnglishLore = LoreDialogueLineFormatter.Format(KindredLore.EnglishLore);
        /// <summary>
        /// Holds every object returned by LanguageAPI.AddOverlay, one for each overlay this class
        /// has registered.
        /// </summary>
        private static readonly List<object> NativeOverlays = new List<object>();
        /// <summary>
        /// Keys have the form "language:token" and are compared case-insensitively, so
        /// "es-ES:kindred_lore" and "es-ES:KINDRED_LORE" count as the same entry.
        /// </summary>
        private static readonly HashSet<string> RegisteredOverlayKeys =
            new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        public override string SourceIdentifier => "com.examplemodder.Kindred";
        public override string BodyName => "KindredBody";
        public override string DefinitionName => "Kindred";

        public override void RegisterInstalledLocalization(SurvivorInfo survivor, ManualLogSource logger)
        {
            if (survivor == null || !Matches(survivor))
                return;

            RegisterNativeTextTokens(survivor, logger);
            KindredSkillLocalization.RegisterFor(logger);
            // The passive is registered only when its tokens can be found, but keywords and skins
            // are registered either way.
            if (TryGetPassiveLocalizationTokens(survivor, out string passiveNameToken, out string passiveDescriptionToken))
                KindredSkillLocalization.RegisterPassive(passiveNameToken, passiveDescriptionToken, logger);
            KindredSkillLocalization.RegisterPassiveKeywords(survivor, logger);
            KindredSkillLocalization.RegisterSkins(survivor, logger);
        }

        public override string ResolveSubtitle(SurvivorContentProfile profile, string fallback)
            => IsSpanish() ? IsSpanishSubtitle : (IsMissing(fallback) ? "The Eternal Hunters" : fallback);

        public override string ResolveDescription(SurvivorContentProfile profile, string fallback)
            => IsSpanish()
                ? SpanishDescription
                : (!IsMissing(fallback) && !IsBrokenDescription(fallback) ? fallback : EnglishDescription);

        public override string ResolveLore(SurvivorContentProfile profile, string fallback)
            => IsSpanish()
                ? SpanishLore
                : (IsMissing(fallback) || IsDatascraper(fallback) ? EnglishLore : fallback);

        private static void RegisterNativeTextTokens(SurvivorInfo survivor, ManualLogSource logger)
        {
            if (survivor?.SurvivorDef == null) return;

            SurvivorDef def = survivor.SurvivorDef;
            string descriptionToken = ReadTextMember(def, "descriptionToken");
            string displayNameToken = ReadTextMember(def, "displayNameToken");
            CharacterBody body = def.bodyPrefab != null ? def.bodyPrefab.GetComponent<CharacterBody>() : null;
            // Several member names can be given; the first one that yields a string wins.
            string subtitleToken = ReadTextMember(body, "subtitleNameToken", "subtitleToken");
            string baseNameToken = ReadTextMember(body, "baseNameToken");

            AddSpanish(descriptionToken, SpanishDescription);
            AddSpanish(subtitleToken, IsSpanishSubtitle);

            var loreTokens = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            AddLoreToken(loreTokens, displayNameToken);
            AddLoreToken(loreTokens, baseNameToken);
            // Lore overlays go on the derived lore tokens and on KINDRED_LORE in every case. The
            // set merges any duplicates, so each token is handled once.
            loreTokens.Add("KINDRED_LORE");
            foreach (string token in loreTokens)
            {
                AddNative(token, SpanishLore, "es-419");
                AddNative(token, SpanishLore, "es-ES");
                AddNative(token, EnglishLore, "en");
            }
            UsuLog.Verbose(logger, "[KINDRED NATIVE] Tokens de ficha: " + descriptionToken + " | " + subtitleToken +
                " | lore: " + string.Join(",", loreTokens));
        }

        private static void AddLoreToken(HashSet<string> lore, string nameToken)
        {
            if (string.IsNullOrWhiteSpace(nameToken)) return;
            // Example: "KINDRED_NAME" drops 5 characters and becomes "KINDRED_LORE";
            // "X_DISPLAYNAME" drops 12 and becomes "X_LORE".
            if (nameToken.EndsWith("_NAME", StringComparison.OrdinalIgnoreCase))
                lore.Add(nameToken.Substring(0, nameToken.Length - 5) + "_LORE");
            if (nameToken.EndsWith("_DISPLAYNAME", StringComparison.OrdinalIgnoreCase))
                lore.Add(nameToken.Substring(0, nameToken.Length - 12) + "_LORE");
        }

        /// <summary>
        /// Tries each name in order, checking a field before a property, and returns the first
        /// string value found. Exceptions are swallowed, and "" means nothing was found, which
        /// AddNative then ignores.
        /// </summary>
        private static string ReadTextMember(object target, params string[] names)
        {
            if (target == null) return "";
            BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            foreach (string name in names)
            {
                try
                {
                    FieldInfo field = target.GetType().GetField(name, flags);
                    if (field != null && field.GetValue(target) is string fieldText) return fieldText;
                    PropertyInfo prop = target.GetType().GetProperty(name, flags);
                    if (prop != null && prop.GetIndexParameters().Length == 0 && prop.GetValue(target, null) is string propText) return propText;
                }
                catch { }
            }
            return "";
        }

        private static void AddSpanish(string token, string text)
        {
            AddNative(token, text, "es-419");
            AddNative(token, text, "es-ES");
        }

        private static void AddNative(string token, string value, string language)
        {
            if (string.IsNullOrWhiteSpace(token) || string.IsNullOrWhiteSpace(value)) return;
            // If the key is already present, the overlay is skipped, so a later value never
            // replaces an earlier one.
            if (!RegisteredOverlayKeys.Add(language + ":" + token)) return;
            NativeOverlays.Add(LanguageAPI.AddOverlay(token, value, language));
        }

        private static bool IsDatascraper(string text)
            => !string.IsNullOrWhiteSpace(text) && (text.IndexOf("Datascraper", StringComparison.OrdinalIgnoreCase) >= 0 ||
               text.IndexOf("No parece haber datos", StringComparison.OrdinalIgnoreCase) >= 0);

        private static bool IsBrokenDescription(string text)
        {
            if (string.IsNullOrWhiteSpace(text)) return true;
            string withoutAlerts = text
                .Replace("< ! >", "")
                .Replace("<style=cSub>", "")
                .Trim();
            // Example: "< ! > Hi" trims to "Hi", which has length 2 and is therefore broken.
            return withoutAlerts.Length < 20;
        }

        private static bool IsSpanish()
            => (Language.currentLanguageName ?? "").StartsWith("es", StringComparison.OrdinalIgnoreCase);

        private static bool IsMissing(string value)
        {
            if (string.IsNullOrWhiteSpace(value)) return true;
            string text = value.Trim();
            // Counts as a raw token when there is no space, at least one underscore, and no
            // lowercase letters, as in "KINDRED_LORE".
            return text.IndexOf(' ') < 0 && text.IndexOf('_') >= 0
                && string.Equals(text, text.ToUpperInvariant(), StringComparison.Ordinal);
        }
    }
}
