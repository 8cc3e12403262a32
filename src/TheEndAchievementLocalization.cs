/*
 * Adds Spanish overlays (es-419 and es-ES) for one achievement's name and description, and for the
 * skins and unlockables tied to it. Register first finds achievements whose resolved name and
 * description match the English texts and collects their reward identifiers. It then scans every
 * body's skins for related ones, renames matching skins and wraps the unlockables' text delegates
 * so that the text is translated when it is shown. Only text is changed, and the static sets keep
 * repeated calls from adding duplicate overlays or nesting wrappers. Any exception is caught and
 * logged as a warning.
 */
using System;
using System.Collections.Generic;
using BepInEx.Logging;
using R2API;
using RoR2;
using UnityEngine;

namespace UniversalSurvivorUnlocks
{
    internal static class TheEndAchievementLocalization
    {
        /// <summary>
        /// These English texts are matched against resolved strings and also serve as overlay keys
        /// and as replacement targets.
        /// </summary>
        private const string OriginalName = "Free the End";
        private const string SpanishName = "Liberar el End";
        private const string OriginalDescription = "Defeat the Ender Dragon and leave The End through its exit portal.";
        private const string SpanishDescription = "Derrota al Dragón del End y abandona el End a través de su portal de salida.";

        /// <summary>
        /// Overlays holds each returned overlay for the life of the process, Registered holds
        /// "language:token" keys compared case-insensitively, and Wrapped allows one wrap per
        /// UnlockableDef.
        /// </summary>
        private static readonly List<object> Overlays = new List<object>();
        private static readonly HashSet<string> Registered = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        private static readonly HashSet<UnlockableDef> Wrapped = new HashSet<UnlockableDef>();

        internal static void Register(ManualLogSource logger)
        {
            try
            {
                // Registers the English texts themselves as tokens, so a lookup keyed by that
                // literal text also resolves to Spanish.
                AddSpanish(OriginalName, SpanishName);
                AddSpanish(OriginalDescription, SpanishDescription);

                var unlocks = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                int achievements = 0;
                // A null catalog is treated as empty, and the cast gives both operands of ?? the
                // same type.
                foreach (var def in (IEnumerable<AchievementDef>)AchievementManager.allAchievementDefs ?? Array.Empty<AchievementDef>())
                {
                    if (def == null)
                    {
                        continue;
                    }

                    string nameSource = Source(def.nameToken);
                    string descriptionSource = Source(def.descriptionToken);
                    // An achievement matches only on an exact name (trimmed, case-insensitive)
                    // together with a description that mentions both "Ender Dragon" and "portal".
                    if (!IsName(nameSource) || !IsEndDescription(descriptionSource))
                    {
                        continue;
                    }

                    AddSpanish(def.nameToken, SpanishName);
                    AddSpanish(def.descriptionToken, SpanishDescription);
                    // The reward identifiers are kept so that skins unlocked by them are
                    // recognised in the scan below.
                    if (!string.IsNullOrWhiteSpace(def.unlockableRewardIdentifier))
                    {
                        unlocks.Add(def.unlockableRewardIdentifier);
                    }

                    achievements++;
                }

                int skins = 0;
                int rewards = 0;
                foreach (var body in BodyCatalog.allBodyPrefabs ?? Array.Empty<GameObject>())
                {
                    if (body == null)
                    {
                        continue;
                    }

                    // Passing true also finds skin controllers on inactive children.
                    foreach (var models in body.GetComponentsInChildren<ModelSkinController>(true))
                    {
                        if (models == null || models.skins == null)
                        {
                            continue;
                        }

                        foreach (var skin in models.skins)
                        {
                            if (skin == null)
                            {
                                continue;
                            }

                            var unlock = skin.unlockableDef;
                            string skinName = Source(skin.nameToken);
                            string unlockName = unlock == null ? "" : Source(unlock.nameToken);
                            string unlockToken = unlock == null ? "" : unlock.cachedName ?? "";
                            string how = GetHow(unlock);
                            // A skin is related when its name is "Ender Dragon" or "Ender Dragon
                            // Skin", when its unlockable's cachedName is a matched reward, when
                            // the unlockable is named "Free the End" and its how-to text describes
                            // the End or its cachedName contains "end" (e.g. "Legendary" contains
                            // it), or when the how-to text contains the name and the description.
                            bool related = IsEndSkinName(skinName) || (!string.IsNullOrEmpty(unlockToken) && unlocks.Contains(unlockToken)) ||
                                 (IsName(unlockName) && (IsEndDescription(how) || unlockToken.IndexOf("end", StringComparison.OrdinalIgnoreCase) >= 0)) ||
                                 (ContainsName(how) && IsEndDescription(how));
                            if (!related)
                            {
                                continue;
                            }

                            skins++;
                            // Only skins with these exact names are renamed, and skins matched
                            // only through their unlockable keep their names.
                            if (IsEndSkinName(skinName))
                            {
                                AddSpanish(skin.nameToken, "Dragón del End");
                            }

                            // When Add returns false, the unlockable was wrapped by an earlier
                            // skin or call, so the skin still counts but the reward does not.
                            if (unlock == null || !Wrapped.Add(unlock))
                            {
                                continue;
                            }

                            rewards++;
                            if (IsName(unlockName))
                            {
                                AddSpanish(unlock.nameToken, SpanishName);
                            }
                            WrapHowToUnlock(unlock);
                        }
                    }
                }

                UsuLog.Verbose(logger, "[THEEND ES] Logros: " + achievements + ", skins: " + skins + ", unlockables: " + rewards + ". Requisito conservado.");
            }
            catch (Exception ex)
            {
                logger?.LogWarning("[THEEND ES] Error localizando TheEnd: " + ex.GetType().Name + " - " + ex.Message);
            }
        }

        /// <summary>
        /// Replaces each non-null delegate with one that calls the captured original and translates
        /// only if the language is Spanish at call time, so a later language switch needs no
        /// rewrap. A null delegate is left as it is.
        /// </summary>
        private static void WrapHowToUnlock(UnlockableDef unlock)
        {
            var original = unlock.getHowToUnlockString;
            if (original != null)
            {
                unlock.getHowToUnlockString = delegate
                {
                    string value = original();
                    return IsSpanish() ? TranslateHowTo(value) : value;
                };
            }

            var unlocked = unlock.getUnlockedString;
            if (unlocked != null)
            {
                unlock.getUnlockedString = delegate
                {
                    string value = unlocked();
                    return IsSpanish() ? TranslateHowTo(value) : value;
                };
            }
        }

        private static string TranslateHowTo(string english)
        {
            if (string.IsNullOrEmpty(english)) return english;
            // Replace is ordinal and case-sensitive, so only exact English spellings are swapped
            // and the rest of the text is kept.
            return english.Replace(OriginalName, SpanishName).Replace(OriginalDescription, SpanishDescription);
        }

        private static string GetHow(UnlockableDef unlock)
        {
            // A throwing delegate yields "", so one bad unlockable does not abort the whole scan.
            try { return unlock == null || unlock.getHowToUnlockString == null ? "" : unlock.getHowToUnlockString() ?? ""; }
            catch { return ""; }
        }

        private static bool ContainsName(string text) => !string.IsNullOrEmpty(text) && text.IndexOf(OriginalName, StringComparison.OrdinalIgnoreCase) >= 0;
        private static bool IsName(string text) => string.Equals((text ?? "").Trim(), OriginalName, StringComparison.OrdinalIgnoreCase);
        private static bool IsEndDescription(string text) => !string.IsNullOrEmpty(text) && text.IndexOf("Ender Dragon", StringComparison.OrdinalIgnoreCase) >= 0 && text.IndexOf("portal", StringComparison.OrdinalIgnoreCase) >= 0;
        private static bool IsEndSkinName(string text) => string.Equals((text ?? "").Trim(), "Ender Dragon", StringComparison.OrdinalIgnoreCase) ||
           string.Equals((text ?? "").Trim(), "Ender Dragon Skin", StringComparison.OrdinalIgnoreCase);
        /// <summary>
        /// Any language name starting with "es", in any case, counts as Spanish.
        /// </summary>
        private static bool IsSpanish() => (Language.currentLanguageName ?? "").StartsWith("es", StringComparison.OrdinalIgnoreCase);

        private static string Source(string token)
        {
            if (string.IsNullOrWhiteSpace(token)) return "";
            string value = Language.GetString(token);
            // A blank value or "???" means the token did not resolve, so the raw token is
            // returned.
            return string.IsNullOrWhiteSpace(value) || value == "???" ? token : value;
        }

        private static void AddSpanish(string token, string value)
        {
            if (string.IsNullOrWhiteSpace(token) || string.IsNullOrWhiteSpace(value)) return;
            foreach (string language in new[] { "es-419", "es-ES" })
            {
                // The language-prefixed key adds each token at most once per Spanish variant.
                if (!Registered.Add(language + ":" + token)) continue;
                Overlays.Add(LanguageAPI.AddOverlay(token, value, language));
            }
        }
    }
}
