/*
 * Supplies Gwen's survivor-screen text: a Spanish subtitle, description and lore, plus English
 * fallbacks. RegisterInstalledLocalization pushes overlays onto the installed mod's own tokens,
 * which it finds by reading members of the SurvivorDef and CharacterBody by name through
 * reflection, and then hands skill, passive and skin text to GwenSkillLocalization. The Resolve
 * methods pick text for the current language when asked, and replace fallbacks that look like raw
 * tokens or placeholder text. AddNative and RegisteredOverlayKeys keep one overlay for each
 * language and token pair across calls.
 */
using System.Collections.Generic;
using System.Reflection;
using BepInEx.Logging;
using UnityEngine;

namespace UniversalSurvivorUnlocks
{
    public sealed class GwenDefinition : SurvivorDefinition
    {
        /// <summary>
        /// Used both as the subtitle overlay value and as the value ResolveSubtitle returns for
        /// Spanish.
        /// </summary>
        private const string IsSpanishSubtitle = "La Costurera Sagrada";
        private static readonly string SpanishDescription = GwenLocalization.SpanishDescription;
        private static readonly string EnglishDescription = GwenLocalization.EnglishDescription;
        /// <summary>
        /// Lore is formatted once, when the type is initialised, and the same strings are reused
        /// for every overlay and Resolve call.
        /// </summary>
        private static readonly string SpanishLore = LoreDialogueLineFormatter.Format(GwenLore.SpanishLore);
        private static readonly string EnglishLore = LoreDialogueLineFormatter.Format(GwenLore.EnglishLore);
        private static readonly List<object> NativeOverlays = new List<object>();
        /// <summary>
        /// Keys are "language:token"; a key already present makes AddNative do nothing.
        /// </summary>
        private static readonly HashSet<string> RegisteredOverlayKeys = new HashSet<string>(
            System.StringComparer.OrdinalIgnoreCase);

        public override string SourceIdentifier => "com.Garterio.Gwen";
        public override string BodyName => "GwenBody";
        public override string DefinitionName => "Gwen";

        /// <summary>
        /// Native token overlays come first; passive text is registered only when its name and
        /// description tokens can be found, and skins come last.
        /// </summary>
        public override void RegisterInstalledLocalization(SurvivorInfo? survivor, ManualLogSource logger)
        {
            if (survivor is null || !Matches(survivor)) return;

            RegisterNativeTextTokens(survivor, logger);
            GwenSkillLocalization.RegisterFor(logger);
            if (TryGetPassiveLocalizationTokens(survivor, out string passiveName, out string passiveDescription))
            {
                GwenSkillLocalization.RegisterPassive(
                    passiveName,
                    passiveDescription,
                    logger);
            }
            GwenSkillLocalization.RegisterSkins(survivor, logger);
        }

        /// <summary>
        /// In Spanish the fallback is ignored; otherwise the fallback is kept unless it looks like
        /// an unresolved token.
        /// </summary>
        public override string ResolveSubtitle(SurvivorContentProfile profile, string fallback) =>
            IsSpanish()
                ? IsSpanishSubtitle
                : (IsMissing(fallback) ? "The Hallowed Seamstress" : fallback);

        /// <summary>
        /// The English fallback is also replaced when it has too little visible text (see
        /// IsBrokenDescription).
        /// </summary>
        public override string ResolveDescription(SurvivorContentProfile profile, string fallback) =>
            IsSpanish()
                ? SpanishDescription
                : (IsMissing(fallback) || IsBrokenDescription(fallback) ? EnglishDescription : fallback);

        /// <summary>
        /// English lore is also replaced when the fallback is the game's placeholder text that
        /// mentions Datascraper or "No parece haber datos".
        /// </summary>
        public override string ResolveLore(SurvivorContentProfile profile, string fallback) =>
            IsSpanish()
                ? SpanishLore
                : (IsMissing(fallback) || IsDatascraper(fallback) ? EnglishLore : fallback);

        private static void RegisterNativeTextTokens(SurvivorInfo survivor, ManualLogSource logger)
        {
            if (survivor?.SurvivorDef == null) return;

            var definition = survivor.SurvivorDef;
            string descriptionToken = ReadTextMember(
                definition,
                "descriptionToken");
            // The display name token is read only so AddLoreToken can derive a lore token from it
            // by swapping the suffix.
            string lorePrimaryToken = ReadTextMember(
                definition,
                "displayNameToken");

            // With no prefab or no CharacterBody component, body is null and the next reads return
            // "", which AddNative then skips.
            RoR2.CharacterBody body = definition.bodyPrefab == null
                ? null
                : definition.bodyPrefab.GetComponent<RoR2.CharacterBody>();
            // Member names are tried in order, and the first one that holds a string wins.
            string subtitleToken = ReadTextMember(
                body,
                "subtitleNameToken",
                "subtitleToken");
            string loreFallbackToken = ReadTextMember(
                body,
                "baseNameToken");

            AddSpanish(descriptionToken, SpanishDescription);
            AddSpanish(subtitleToken, IsSpanishSubtitle);
            var loreTokens = new HashSet<string>(System.StringComparer.OrdinalIgnoreCase);
            AddLoreToken(loreTokens, lorePrimaryToken);
            AddLoreToken(loreTokens, loreFallbackToken);
            // This fixed token is always included, alongside any tokens derived from the
            // definition and body.
            loreTokens.Add("GWENGWEN_LORE");

            foreach (string loreToken in loreTokens)
            {
                // Each lore token gets Spanish lore for both Spanish locales and English lore for
                // "en".
                AddNative(loreToken, SpanishLore, "es-419");
                AddNative(loreToken, SpanishLore, "es-ES");
                AddNative(loreToken, EnglishLore, "en");
            }

            UsuLog.Verbose(
                logger,
                "[GWEN NATIVE] Tokens de ficha: " + descriptionToken + " | "
                + subtitleToken + " | lore: " + string.Join(",", loreTokens));
        }

        /// <summary>
        /// "GWEN_BODY_NAME" gives "GWEN_BODY_LORE", and "X_DISPLAYNAME" gives "X_LORE"; a token
        /// with neither suffix adds nothing.
        /// </summary>
        private static void AddLoreToken(HashSet<string> lore, string? nameToken)
        {
            if (string.IsNullOrWhiteSpace(nameToken)) return;
            if (nameToken!.EndsWith("_NAME", System.StringComparison.OrdinalIgnoreCase))
                lore.Add(nameToken.Substring(0, nameToken.Length - "_NAME".Length) + "_LORE");
            if (nameToken.EndsWith("_DISPLAYNAME", System.StringComparison.OrdinalIgnoreCase))
                lore.Add(nameToken.Substring(
                    0,
                    nameToken.Length - "_DISPLAYNAME".Length) + "_LORE");
        }

        /// <summary>
        /// For each name, a field is checked before a property; only properties without indexers
        /// that hold a string count. A target that is null, or has no match, gives "".
        /// </summary>
        private static string ReadTextMember(
            object? target,
            params string[] names)
        {
            if (target == null) return "";
            const BindingFlags flags = BindingFlags.Instance
                | BindingFlags.Public | BindingFlags.NonPublic;
            foreach (string name in names)
            {
                try
                {
                    FieldInfo? field = target.GetType().GetField(name, flags);
                    if (field?.GetValue(target) is string fieldValue)
                        return fieldValue;
                    PropertyInfo? property = target.GetType().GetProperty(name, flags);
                    if (property is not null
                        && property.GetIndexParameters().Length == 0)
                    {
                        if (property.GetValue(target, null) is string propertyValue)
                            return propertyValue;
                    }
                }
                catch { /* Installed body component may vary between Gwen builds. */ }
            }

            return "";
        }

        private static void AddSpanish(string token, string text)
        {
            AddNative(token, text, "es-419");
            AddNative(token, text, "es-ES");
        }

        private static void AddNative(
            string token,
            string value,
            string language)
        {
            if (string.IsNullOrWhiteSpace(token) || string.IsNullOrWhiteSpace(value)) return;
            if (!RegisteredOverlayKeys.Add(language + ":" + token)) return;
            NativeOverlays.Add(R2API.LanguageAPI.AddOverlay(token, value, language));
        }

        private static bool IsDatascraper(string text) =>
            !string.IsNullOrWhiteSpace(text) && (
                text.IndexOf("Datascraper", System.StringComparison.OrdinalIgnoreCase) >= 0
                || text.IndexOf("No parece haber datos", System.StringComparison.OrdinalIgnoreCase) >= 0);

        /// <summary>
        /// Strips the "&lt; ! &gt;" and "&lt;style=cSub&gt;" markers and trims. Fewer than 20
        /// visible characters is treated as broken, so "&lt;style=cSub&gt;&lt; ! &gt;" gives length
        /// 0 and is broken.
        /// </summary>
        private static bool IsBrokenDescription(string? text)
        {
            if (string.IsNullOrWhiteSpace(text)) return true;
            string visible = text.Replace("< ! >", "").Replace("<style=cSub>", "").Trim();
            return visible.Length < 20;
        }

        private static bool IsSpanish()
        {
            string language = RoR2.Language.currentLanguageName ?? "";
            // Any language name starting with "es" matches, which covers both "es-419" and
            // "es-ES".
            return language.StartsWith("es", System.StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Blank text, or a single word in capitals that holds an underscore, such as
        /// "GWEN_BODY_SUBTITLE", is treated as an unresolved token; text with a space never is.
        /// </summary>
        private static bool IsMissing(string? value)
        {
            if (string.IsNullOrWhiteSpace(value)) return true;
            string text = value.Trim();
            return text.IndexOf(' ') < 0 && text.IndexOf('_') >= 0
                && text == text.ToUpperInvariant();
        }
    }
}
