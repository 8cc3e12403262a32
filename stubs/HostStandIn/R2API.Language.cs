// Stand-in for R2API's LanguageAPI: custom tokens (first value kept) and overlays (later one wins) served through its token lookup hook.
using System;
using System.Collections.Generic;

namespace R2API
{
    public static partial class LanguageAPI
    {
        private const string GenericLanguage = "generic";
        private static readonly Dictionary<string, Dictionary<string, string>> customTokens = new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);
        private static readonly Dictionary<string, Dictionary<string, string>> overlayTokens = new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);
        private static bool hooked;

        public static void Add(string key, string value) => Add(key, value, GenericLanguage);

        /// <summary>Adds a token for a language; a token already added for that language keeps its first value.</summary>
        public static void Add(string key, string value, string language)
        {
            Dictionary<string, string> table = Table(customTokens, language);
            if (!table.ContainsKey(key))
            {
                table[key] = value;
            }
        }

        /// <summary>An overlay wins over the game's and the added tokens; a later overlay replaces an earlier one.</summary>
        public static LanguageOverlay AddOverlay(string key, string value, string language)
        {
            Table(overlayTokens, language)[key] = value;
            return new LanguageOverlay();
        }

        private static Dictionary<string, string> Table(Dictionary<string, Dictionary<string, string>> tables, string language)
        {
            language = string.IsNullOrEmpty(language) ? GenericLanguage : language;
            if (!tables.TryGetValue(language, out Dictionary<string, string> table))
            {
                table = new Dictionary<string, string>(StringComparer.Ordinal);
                tables[language] = table;
            }

            return table;
        }

        /// <summary>R2API's set-hooks stage: the chain loader starts R2API before the plug-ins that depend on it.</summary>
        internal static void SetHooks()
        {
            if (hooked)
            {
                return;
            }

            hooked = true;
            On.RoR2.Language.GetLocalizedStringByToken += OnGetLocalizedStringByToken;
        }

        private static string OnGetLocalizedStringByToken(On.RoR2.Language.orig_GetLocalizedStringByToken orig, RoR2.Language self, string token)
        {
            if (token != null)
            {
                foreach (Dictionary<string, Dictionary<string, string>> tables in new[] { overlayTokens, customTokens })
                {
                    if (TryGet(tables, self.name, token, out string value) || TryGet(tables, GenericLanguage, token, out value))
                    {
                        return value;
                    }
                }
            }

            return orig(self, token);
        }

        private static bool TryGet(Dictionary<string, Dictionary<string, string>> tables, string language, string token, out string value)
        {
            value = null;
            return language != null && tables.TryGetValue(language, out Dictionary<string, string> table) && table.TryGetValue(token, out value);
        }
    }

    /// <summary>The handle AddOverlay returns; the plug-in only keeps it.</summary>
    public partial class LanguageOverlay
    {
    }
}
