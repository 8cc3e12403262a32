// Stand-in for the game's Language: token tables per language, the current language and the token lookup the hook chain wraps.
using System;
using System.Collections.Generic;

namespace RoR2
{
    public partial class Language
    {
        private static readonly Dictionary<string, Language> languagesByName = new Dictionary<string, Language>(StringComparer.OrdinalIgnoreCase);
        private static Language current;
        private readonly Dictionary<string, string> stringsByToken = new Dictionary<string, string>(StringComparer.Ordinal);

        private Language(string name)
        {
            this.name = name;
        }

        public readonly string name;

        /// <summary>Raised after the current language changes.</summary>
        public static event Action onCurrentLanguageChanged;

        public static Language english => FindOrCreateLanguage("en");
        public static Language currentLanguage => current ?? english;
        public static string currentLanguageName => currentLanguage.name;

        /// <summary>Every language but English falls back to English for a token it lacks.</summary>
        public Language fallbackLanguage => string.Equals(name, "en", StringComparison.OrdinalIgnoreCase) ? null : english;

        public static Language FindLanguageByName(string languageName)
            => languageName != null && languagesByName.TryGetValue(languageName, out Language language) ? language : null;

        /// <summary>The host's language files: creates the language the first time a string is loaded into it.</summary>
        public static Language FindOrCreateLanguage(string languageName)
        {
            if (!languagesByName.TryGetValue(languageName, out Language language))
            {
                language = new Language(languageName);
                languagesByName[languageName] = language;
            }

            return language;
        }

        public static void SetCurrentLanguage(string languageName)
        {
            current = FindOrCreateLanguage(languageName);
            onCurrentLanguageChanged?.Invoke();
        }

        public void SetStringByToken(string token, string value)
        {
            stringsByToken[token] = value;
        }

        /// <summary>Runs the On.RoR2.Language.GetLocalizedStringByToken chain around the table lookup.</summary>
        public string GetLocalizedStringByToken(string token)
            => On.RoR2.Language.Invoke_GetLocalizedStringByToken(this, token, LookUpToken);

        private static string LookUpToken(Language self, string token)
        {
            if (token == null)
            {
                return null;
            }

            if (self.stringsByToken.TryGetValue(token, out string value))
            {
                return value;
            }

            Language fallback = self.fallbackLanguage;
            return fallback != null ? fallback.GetLocalizedStringByToken(token) : token;
        }

        public static string GetString(string token) => currentLanguage.GetLocalizedStringByToken(token);

        public static string GetString(string token, string languageName)
            => (FindLanguageByName(languageName) ?? english).GetLocalizedStringByToken(token);

        public static string GetStringFormatted(string token, params object[] args) => string.Format(GetString(token), args);
    }
}
