/*
 * Gathers every lore token a survivor might use and puts its diary text on each one through
 * R2API's LanguageAPI overlays. Register reads token members by name through
 * MissionProfileAnalyzer.ReadMemberValue from both the SurvivorDef and the body's CharacterBody.
 * It collects the lore tokens read directly and the ones derived from name tokens into one set,
 * then hands each token to Add three times. Add skips any language and token pair already seen, so
 * repeated calls for the same survivor add no second overlay.
 */
using System;
using System.Collections.Generic;
using BepInEx.Logging;
using R2API;
using RoR2;

namespace UniversalSurvivorUnlocks
{
    /// <summary>
    /// Puts a modded survivor's diary ("Diario I") on its logbook lore tokens: the survivor's own
    /// lore token and the ones derived from its name tokens ("X_NAME" or "X_DISPLAYNAME" give
    /// "X_LORE"), Spanish under es-419 and es-ES and English under en.
    /// </summary>
    internal static class NewSurvivorDiaryTokenResolver
    {
        /// <summary>
        /// Holds each overlay handle LanguageAPI.AddOverlay returns, one per accepted language and
        /// token pair.
        /// </summary>
        private static readonly List<object> Overlays = new List<object>();
        /// <summary>
        /// Keys are "language:token", so each lore token gets one overlay per language.
        /// </summary>
        private static readonly HashSet<string> Registered = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        internal static void Register(SurvivorInfo survivor, string bodyName, string spanishLore, string englishLore, ManualLogSource logger)
        {
            SurvivorDef def = survivor?.SurvivorDef;
            CharacterBody body = def != null && def.bodyPrefab != null ? def.bodyPrefab.GetComponent<CharacterBody>() : null;
            // Case-insensitive, so a lore token read directly and the same token derived from a
            // name token count once, even when their casing differs.
            var tokens = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            AddToken(tokens, MissionProfileAnalyzer.ReadMemberValue(def, "loreToken") as string);
            AddToken(tokens, MissionProfileAnalyzer.ReadMemberValue(body, "loreToken") as string);
            // Example: displayNameToken "FOO_DISPLAYNAME" and baseNameToken "FOO_NAME" both give
            // "FOO_LORE", which the set keeps once.
            AddDerived(tokens, MissionProfileAnalyzer.ReadMemberValue(def, "displayNameToken") as string);
            AddDerived(tokens, MissionProfileAnalyzer.ReadMemberValue(body, "baseNameToken") as string);
            // With no token there is nowhere to put the text, so nothing is registered for this
            // survivor.
            if (tokens.Count == 0)
            {
                logger?.LogWarning("[DIARIO I] Sin token de lore para " + bodyName + "; diario no registrado.");
                return;
            }

            // Both Spanish locales receive the same spanishLore text.
            foreach (string token in tokens)
            {
                Add(token, spanishLore, "es-419");
                Add(token, spanishLore, "es-ES");
                Add(token, englishLore, "en");
            }

            UsuLog.Verbose(logger, "[DIARIO I] " + bodyName + " | lore: " + string.Join(",", tokens));
        }

        private static void Add(string token, string text, string language)
        {
            // The key is marked only when the text is not blank, because the || stops before
            // Registered.Add. A blank text therefore leaves "es-419:FOO_LORE" free for a later
            // call that does have text.
            if (string.IsNullOrWhiteSpace(text) || !Registered.Add(language + ":" + token))
            {
                return;
            }

            Overlays.Add(LanguageAPI.AddOverlay(token, text, language));
        }

        private static void AddToken(HashSet<string> tokens, string token)
        {
            if (!string.IsNullOrWhiteSpace(token))
            {
                tokens.Add(token);
            }
        }

        private static void AddDerived(HashSet<string> tokens, string nameToken)
        {
            if (string.IsNullOrWhiteSpace(nameToken))
            {
                return;
            }

            // Example: "FOO_DISPLAYNAME" loses its 12-character suffix and becomes "FOO_LORE". A
            // name token with neither ending adds nothing.
            if (nameToken.EndsWith("_DISPLAYNAME", StringComparison.OrdinalIgnoreCase))
            {
                tokens.Add(nameToken.Substring(0, nameToken.Length - "_DISPLAYNAME".Length) + "_LORE");
            }
            else if (nameToken.EndsWith("_NAME", StringComparison.OrdinalIgnoreCase))
            {
                tokens.Add(nameToken.Substring(0, nameToken.Length - "_NAME".Length) + "_LORE");
            }
        }
    }
}
