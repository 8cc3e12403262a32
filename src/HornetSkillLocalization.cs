/*
 * Registers Spanish (es-419 and es-ES) language overlays for the HornetBody survivor's skill
 * names, skill descriptions, passive, subtitle, mastery text, character overview and default or
 * alternate skin names. RegisterFor is the entry point: it gathers the SkillDefs found in the
 * variants of each GenericSkill family on the body prefab and translates them, then the
 * SkillLocator passive, then a fixed set of native tokens, then skins. Names are matched by their
 * current English text against the Skills table, falling back to NativeNames keyed by raw token.
 * Descriptions are rewritten phrase by phrase for known tokens, or else looked up as exact
 * normalized English. Every write goes through AddSpanish, whose Applied set makes the first
 * translation registered for a token and language the one that stays.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text.RegularExpressions;
using R2API;
using RoR2;
using RoR2.Skills;
using UnityEngine;

namespace UniversalSurvivorUnlocks
{
    /// <summary>
    /// Traducción específica de las habilidades nativas de Hornet.
    /// </summary>
    internal static class HornetSkillLocalization
    {
        /// <summary>
        /// Spanish name for a skill plus Spanish descriptions keyed by normalized English
        /// description text; the descriptions are only consulted when phrase rewriting produced
        /// nothing.
        /// </summary>
        private sealed class Entry
        {
            internal readonly string Name;
            /// <summary>
            /// Keys are stored already normalized, so a lookup must pass its text through
            /// NormalizeDescription first or it will not match.
            /// </summary>
            internal readonly Dictionary<string, string> Descriptions =
                new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

            /// <summary>
            /// Pairs are read as English, Spanish, English, Spanish; an odd trailing element is
            /// ignored by the i + 1 bound, and an entry built with only a name gets an empty map.
            /// </summary>
            internal Entry(string name, params string[] pairs)
            {
                Name = name;
                // The English side is normalized here so that markup, curly apostrophes and extra
                // spacing in the live text do not prevent an exact match later.
                for (int i = 0; i + 1 < pairs.Length; i += 2)
                    Descriptions[NormalizeDescription(pairs[i])] = pairs[i + 1];
            }
        }

        /// <summary>
        /// Keys are compared with NormalizeName output, so they are written lowercase with single
        /// spaces. Several keys share one Spanish name (for example "silk spear" and "silkspear")
        /// so different English spellings resolve alike. Only the entries given English/Spanish
        /// pairs can translate a description through the fallback path.
        /// </summary>
        private static readonly Dictionary<string, Entry> Skills =
            new Dictionary<string, Entry>(StringComparer.OrdinalIgnoreCase)
        {
            { "silk spool", new Entry("Carrete de seda",
                "Needle hits fill a silk spool (max 9). When health drops low, Hornet binds herself and heals.",
                "Los golpes con la aguja llenan un carrete de seda (máximo 9). Cuando su salud baja demasiado, Hornet utiliza seda para vendarse y curarse.") },
            { "needle", new Entry("Aguja",
                "Three-hit combo. Each crest is a variant: Hunter, Reaper, Wanderer, Beast, Witch, Architect, Shaman.",
                "Combo de tres golpes. Cada cresta ofrece una variante: Cazador, Segador, Errante, Bestia, Bruja, Arquitecto y Chamán.") },
            { "pogo", new Entry("Golpe rebotador",
                "Attack while airborne and looking down: dive, strike and bounce off the enemy, refreshing your jumps.",
                "Ataca en el aire mientras miras hacia abajo: desciende, golpea y rebota sobre el enemigo para recuperar los saltos.") },
            { "silk spear", new Entry("Lanza de seda",
                "Costs silk. Piercing spear throw.",
                "Consume seda. Lanza una aguja que atraviesa a los enemigos.") },
            { "silkspear", new Entry("Lanza de seda") },
            { "thread storm", new Entry("Tormenta de hilos",
                "Costs silk. Spinning storm of threads (hold to extend).",
                "Consume seda. Gira en medio de una tormenta de hilos; mantén pulsado para prolongarla.") },
            { "silk dash", new Entry("Impulso de seda",
                "Dash in any direction with no cooldown.",
                "Desplázate rápidamente en cualquier dirección, sin tiempo de reutilización.") },
            { "clawline", new Entry("Arpón de seda",
                "Harpoon toward a target.",
                "Lanza la aguja a modo de arpón hacia un objetivo para impulsarte hasta él.") },
            { "cross stitch", new Entry("Punto de cruz",
                "Parry counter.",
                "Para un ataque y contraataca de inmediato.") },
            { "rune rage", new Entry("Furia rúnica",
                "Runic blasts around you.",
                "Desata explosiones rúnicas a tu alrededor.") },
            { "pale nails", new Entry("Aguijones pálidos",
                "Homing nails.",
                "Lanza aguijones que persiguen a los enemigos.") },
            { "hunter crest", new Entry("Cresta del cazador") },
            { "reaper crest", new Entry("Cresta del segador") },
            { "wanderer crest", new Entry("Cresta del errante") },
            { "beast crest", new Entry("Cresta de la bestia") },
            { "witch crest", new Entry("Cresta de la bruja") },
            { "architect crest", new Entry("Cresta del arquitecto") },
            { "shaman crest", new Entry("Cresta del chamán") },
            { "hunter", new Entry("Cazador") },
            { "reaper", new Entry("Segador") },
            { "wanderer", new Entry("Errante") },
            { "beast", new Entry("Bestia") },
            { "witch", new Entry("Bruja") },
            { "architect", new Entry("Arquitecto") },
            { "shaman", new Entry("Chamán") },
            { "needle (hunter crest)", new Entry("Aguja (cresta del cazador)") },
            { "needle (reaper crest)", new Entry("Aguja (cresta del segador)") },
            { "needle (wanderer crest)", new Entry("Aguja (cresta del errante)") },
            { "needle (beast crest)", new Entry("Aguja (cresta de la bestia)") },
            { "needle (witch crest)", new Entry("Aguja (cresta de la bruja)") },
            { "needle (architect crest)", new Entry("Aguja (cresta del arquitecto)") },
            { "needle (shaman crest)", new Entry("Aguja (cresta del chamán)") },
            { "needle - hunter", new Entry("Aguja del cazador") },
            { "needle - reaper", new Entry("Aguja del segador") },
            { "needle - wanderer", new Entry("Aguja del errante") },
            { "needle - beast", new Entry("Aguja de la bestia") },
            { "needle - witch", new Entry("Aguja de la bruja") },
            { "needle - architect", new Entry("Aguja del arquitecto") },
            { "needle - shaman", new Entry("Aguja del chamán") }
        };
        /// <summary>
        /// Holds each value returned by LanguageAPI.AddOverlay so the registered overlays stay
        /// referenced; nothing in this class reads it back.
        /// </summary>
        private static readonly List<object> Overlays = new List<object>();
        /// <summary>
        /// Keys look like "es-ES:VIBON_HORNET_PASSIVE_NAME"; once a key is present, no later call
        /// can register another translation for that token in that language.
        /// </summary>
        private static readonly HashSet<string> Applied = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Does nothing unless the survivor, its def and body prefab exist and its body name is
        /// HornetBody in any case. Any exception during the pass is caught and logged as a warning,
        /// so overlays already added stay in place and nothing propagates to the caller.
        /// </summary>
        internal static void RegisterFor(SurvivorInfo survivor, BepInEx.Logging.ManualLogSource logger)
        {
            if (survivor == null || survivor.SurvivorDef == null || survivor.SurvivorDef.bodyPrefab == null ||
                !string.Equals(survivor.BodyName, "HornetBody", StringComparison.OrdinalIgnoreCase)) return;
            try
            {
                GameObject prefab = survivor.SurvivorDef.bodyPrefab;
                // A set, because the same SkillDef can appear in several families or slots and
                // should be translated once.
                HashSet<SkillDef> skills = new HashSet<SkillDef>();
                // Passing true includes inactive children, so disabled skill slots are scanned
                // too.
                foreach (GenericSkill gs in prefab.GetComponentsInChildren<GenericSkill>(true))
                {
                    if (gs == null) continue;
                    // Family and variants are read by member name through reflection; a missing
                    // member yields null and that GenericSkill is skipped.
                    object family = ReadMember(gs, "skillFamily");
                    IEnumerable variants = ReadMember(family, "variants") as IEnumerable;
                    if (variants == null) continue;
                    foreach (object variant in variants)
                    {
                        SkillDef def = ReadMember(variant, "skillDef") as SkillDef;
                        if (def != null) skills.Add(def);
                    }
                }

                // Passed by ref into TranslateSkill and only incremented when AddSpanish actually
                // registered something new, so the log does not count repeats.
                int names = 0, descriptions = 0;
                foreach (SkillDef skill in skills) TranslateSkill(skill, logger, ref names, ref descriptions);
                SkillLocator locator = prefab.GetComponent<SkillLocator>();
                // ReadMember returns null for a null locator, so a prefab without a SkillLocator
                // simply skips the passive.
                object passive = ReadMember(locator, "passiveSkill");
                if (passive != null)
                {
                    // Tries skillNameToken first and nameToken second, taking the first non-blank
                    // string.
                    string passiveToken = ReadString(passive, "skillNameToken", "nameToken");
                    Entry passiveEntry;
                    // The passive is matched by its displayed English name, then by its raw name
                    // field; if neither is a Skills key nothing is added here, and the passive
                    // name token can still be covered by NativeNames in RegisterNativeTokens.
                    if (FindEntry(VisibleText(passiveToken), out passiveEntry) ||
                        FindEntry(ReadString(passive, "skillName", "skillNameString"), out passiveEntry))
                    {
                        if (AddSpanish(passiveToken, passiveEntry.Name)) names++;
                        if (TranslateDescription(ReadString(passive, "skillDescriptionToken", "descriptionToken"), passiveEntry))
                            descriptions++;
                    }
                }
                // Runs after the skill and passive pass, so tokens translated above keep those
                // translations; AddSpanish ignores the repeats.
                RegisterNativeTokens(logger);
                int skins = TranslateSkins(prefab, logger);
                UsuLog.Verbose(logger, "[HORNET LOCALIZATION] Skills=" + skills.Count.ToString() +
                    " | nombres=" + names.ToString() + " | descripciones verificadas=" +
                    descriptions.ToString() + " | skins=" + skins.ToString() + " | ES-419/ES-ES");
            }
            catch (Exception ex) { logger?.LogWarning("[HORNET LOCALIZATION] " + ex.GetType().Name + ": " + ex.Message); }
        }

        /// <summary>
        /// Chooses an Entry in three steps: the displayed English name, the skill's skillName
        /// member, then NativeNames keyed by the raw token. If all three fail, the skill is logged
        /// and left untouched and its description is not attempted.
        /// </summary>
        private static void TranslateSkill(SkillDef skill, BepInEx.Logging.ManualLogSource logger, ref int names, ref int descriptions)
        {
            if (skill == null) return;
            string token = skill.skillNameToken;
            Entry entry;
            if (!FindEntry(VisibleText(token), out entry) && !FindEntry(ReadString(skill, "skillName"), out entry))
            {
                string nativeName;
                // The token ?? "" guard keeps TryGetValue from throwing on a null token. A
                // fallback Entry built here has no English descriptions, so only the phrase
                // rewriter can translate this skill's description.
                if (NativeNames.TryGetValue(token ?? "", out nativeName)) entry = new Entry(nativeName);
                else
                {
                    UsuLog.Verbose(logger, "[HORNET AUDIT] Nombre no identificado: " + token + " | " + VisibleText(token));
                    return;
                }
            }
            // Names and descriptions are counted separately; a name can be added even when the
            // description finds no match, which is then logged.
            if (AddSpanish(token, entry.Name)) names++;
            if (TranslateDescription(skill.skillDescriptionToken, entry)) descriptions++;
            else UsuLog.Verbose(logger, "[HORNET AUDIT] Descripcion sin equivalencia exacta: " +
                skill.skillDescriptionToken + " | " + VisibleText(skill.skillDescriptionToken));
        }

        /// <summary>
        /// Returns false when the token is blank, when it resolves to no visible English text, or
        /// when neither translation route produced text that AddSpanish accepted.
        /// </summary>
        private static bool TranslateDescription(string token, Entry entry)
        {
            if (string.IsNullOrWhiteSpace(token) || entry == null) return false;
            string english = VisibleText(token);
            if (string.IsNullOrWhiteSpace(english)) return false;
            // Phrase rewriting is tried first; only when it yields nothing is the exact normalized
            // English looked up in the entry's own map.
            string translated = TranslateNativeDescription(token, english);
            if (string.IsNullOrWhiteSpace(translated)) entry.Descriptions.TryGetValue(NormalizeDescription(english), out translated);
            // AddSpanish returning false, for example because both languages already hold a
            // translation for this token, also reports no description here.
            return !string.IsNullOrWhiteSpace(translated) && AddSpanish(token, translated);
        }

            /// <summary>
            /// Rewrites the live English description of a known VIBON_HORNET_ token by swapping
            /// English phrases for Spanish ones in place, leaving numbers and style markup between
            /// them untouched. Returns null for other tokens, for blank English and when no phrase
            /// matched, so callers can tell "no translation" apart from "translated".
            /// </summary>
            private static string TranslateNativeDescription(string token, string english)
            {
                // The token is non-null here because TranslateDescription checks it first and
                // RegisterNativeTokens passes fixed tokens.
                if (string.IsNullOrWhiteSpace(english) || !token.StartsWith("VIBON_HORNET_", StringComparison.OrdinalIgnoreCase)) return null;
                // Upper-casing once lets the checks below use exact ordinal comparison while still
                // accepting any casing of the token.
                string typed = token.ToUpperInvariant();
                string translated = english;

            // This generic pass runs for every PRIMARY_..._DESCRIPTION before the crest-specific
            // branch below, so the crest lists work on its output; a crest pair whose English was
            // already replaced here simply finds nothing.
            if (typed.StartsWith("VIBON_HORNET_PRIMARY_", StringComparison.Ordinal) && typed.EndsWith("_DESCRIPTION", StringComparison.Ordinal))
            {
                translated = ReplacePhrases(translated,
                    "Look down in the air to", "Mira hacia abajo mientras estás en el aire para",
                    "pogo", "rebotar", "off enemies", "sobre los enemigos");
            }
            // At most one branch of this chain runs per token. Within a list, a longer phrase
            // comes before a word it contains: "max health" is replaced before "health", so "20%
            // max health" becomes "20% de la salud máxima" rather than "20% max de salud".
            if (typed == "VIBON_HORNET_PASSIVE_DESCRIPTION") translated = ReplacePhrases(translated,
                "Needle hits weave", "Los golpes de aguja generan", "Silk Skills spend it.", "Las habilidades de seda la consumen.",
                "With a full spool, dropping below", "Con el carrete lleno, bajar del", "Binds", "activa el vendaje",
                ", consuming all silk to heal", ", consumiendo toda la seda para recuperar", "max health", "de la salud máxima",
                "health", "de salud", "(max", "(máximo", "silk", "seda");
            else if (typed == "VIBON_HORNET_PRIMARY_HUNTER_DESCRIPTION") translated = ReplacePhrases(translated,
                "Slash with the needle for", "Ataca con la aguja e inflige", "Look down in the air to", "Mira hacia abajo en el aire para",
                "off enemies", "sobre los enemigos", "pogo", "rebotar", "damage", "de daño");
            else if (typed == "VIBON_HORNET_PRIMARY_REAPER_DESCRIPTION") translated = ReplacePhrases(translated,
                "Swing a wide, slow scythe arc for", "Realiza un amplio barrido lento de guadaña e inflige",
                "Hits weave", "Los impactos generan", "double silk", "el doble de seda", "damage", "de daño");
            else if (typed == "VIBON_HORNET_PRIMARY_WANDERER_DESCRIPTION") translated = ReplacePhrases(translated,
                "Rapid short stabs for", "Realiza estocadas cortas y rápidas que infligen",
                "critical chance", "de probabilidad de golpe crítico", "with", "con", "damage", "de daño");
            else if (typed == "VIBON_HORNET_PRIMARY_BEAST_DESCRIPTION") translated = ReplacePhrases(translated,
                "Savage claws for", "Ataca con garras feroces e inflige", "healing", "recuperando",
                "of damage dealt", "del daño infligido", "damage", "de daño");
            else if (typed == "VIBON_HORNET_PRIMARY_WITCH_DESCRIPTION") translated = ReplacePhrases(translated,
                "Lash a long silk whip for", "Azota con un largo látigo de seda e inflige", "damage", "de daño");
            else if (typed == "VIBON_HORNET_PRIMARY_ARCHITECT_DESCRIPTION") translated = ReplacePhrases(translated,
                "Drill forward, hitting", "Perfora hacia delante y golpea", "times", "veces", "for", "e inflige",
                "each", "por impacto", "damage", "de daño");
            else if (typed == "VIBON_HORNET_PRIMARY_SHAMAN_DESCRIPTION") translated = ReplacePhrases(translated,
                "While equipped, Silk Skills deal", "Mientras llevas esta cresta, las habilidades de seda infligen",
                "Slash for", "Ataca e inflige", "damage", "de daño");
            else if (typed == "VIBON_HORNET_SECONDARY_SPEAR_DESCRIPTION") translated = ReplacePhrases(translated,
                "Hurl the needle in a", "Lanza la aguja en una trayectoria", "piercing", "perforante", "line for", "que inflige",
                "Costs", "Consume", "silk", "unidades de seda", "damage", "de daño");
            else if (typed == "VIBON_HORNET_SECONDARY_STORM_DESCRIPTION") translated = ReplacePhrases(translated,
                "Spin a storm of silk around you, hitting repeatedly for", "Gira en una tormenta de seda que golpea repetidamente e inflige",
                "Hold to extend it.", "Mantén pulsado para prolongarla.", "Costs", "Consume", "silk", "unidades de seda", "damage", "de daño");
            else if (typed == "VIBON_HORNET_UTILITY_DASH_DESCRIPTION") translated = ReplacePhrases(translated,
                "No cooldown.", "Sin tiempo de reutilización.", "Dash in any direction.", "Impúlsate en cualquier dirección.",
                "In the air, dash where you aim.", "En el aire, impúlsate hacia donde apuntas.");
            else if (typed == "VIBON_HORNET_UTILITY_HARPOON_DESCRIPTION") translated = ReplacePhrases(translated,
                "Fire a harpoon and reel yourself to it, striking nearby enemies for", "Lanza un arpón y atráete hacia él, golpeando a los enemigos cercanos e infligiendo",
                "on arrival.", "al llegar.", "damage", "de daño");
            else if (typed == "VIBON_HORNET_SPECIAL_CROSS_DESCRIPTION") translated = ReplacePhrases(translated,
                "Take a parry stance.", "Adopta una postura de parada.", "a hit unleashes an invulnerable stitching dash that", "un golpe desencadena una embestida invulnerable que",
                "Parrying", "Parar", "stuns", "aturde", "for", "e inflige", "Costs", "Consume", "silk", "unidades de seda", "damage", "de daño");
            else if (typed == "VIBON_HORNET_SPECIAL_RUNE_DESCRIPTION") translated = ReplacePhrases(translated,
                "waves of silk runes around you, each blast dealing", "oleadas de runas de seda a tu alrededor; cada explosión inflige",
                "Erupt", "Desata", "damage", "de daño", "Costs", "Consume", "silk", "unidades de seda");
            else if (typed == "VIBON_HORNET_SPECIAL_NAILS_DESCRIPTION")
            {
                // Traced on "Summon 3 homing nails for 100% damage each. Costs 2 silk.", the pairs
                // in order give "Invoca 3 teledirigidos aguijones que infligen 100% de daño cada
                // uno. Consume 2 unidades de seda.".
                translated = ReplacePhrases(translated,
                    "Summon", "Invoca", "homing", "teledirigidos", "nails for", "aguijones que infligen", "each", "cada uno",
                    "damage", "de daño", "Costs", "Consume", "silk", "unidades de seda");
                // Spanish places the adjective after the noun, so when the adjective is wrapped in
                // a style tag this moves the noun ahead of it: "<style=X>teledirigidos</style>
                // aguijones que infligen" becomes "aguijones <style=X>teledirigidos</style> que
                // infligen". Without a style tag the pattern does not match and the text is left
                // as it is.
                translated = Regex.Replace(translated, @"(<style[^>]*>teledirigidos</style>)\s+aguijones que infligen",
                    "aguijones $1 que infligen", RegexOptions.IgnoreCase);
            }
            // An unchanged string means no phrase matched, which is reported as null rather than
            // as an English "translation".
            return translated == english ? null : translated;
        }

        /// <summary>
        /// Applies English-to-Spanish pairs in order, each on the output of the previous one, so a
        /// later pattern can match text produced by an earlier replacement and the list order
        /// decides which phrase wins.
        /// </summary>
        private static string ReplacePhrases(string value, params string[] pairs)
        {
            string result = value;
            for (int i = 0; i + 1 < pairs.Length; i += 2)
            {
                string pattern = pairs[i];
                string escaped = Regex.Escape(pattern);
                // Purely alphabetic patterns get word boundaries, so "for" does not match inside
                // "force" nor "each" inside "reach"; patterns with spaces or punctuation such as
                // "(max" match literally anywhere.
                if (Regex.IsMatch(pattern, @"^[A-Za-z]+$")) escaped = @"\b" + escaped + @"\b";
                // A MatchEvaluator inserts the Spanish text verbatim, with no $ substitution; the
                // lambda runs during this same Replace call, so it reads the current pair.
                // Matching ignores case.
                result = Regex.Replace(result, escaped, match => pairs[i + 1], RegexOptions.CultureInvariant | RegexOptions.IgnoreCase);
            }
            return result;
        }

        /// <summary>
        /// Description tokens translated directly by RegisterNativeTokens; each one has its own
        /// branch in TranslateNativeDescription.
        /// </summary>
        private static readonly string[] NativeDescriptionTokens = new string[]
        {
            "VIBON_HORNET_PASSIVE_DESCRIPTION", "VIBON_HORNET_PRIMARY_HUNTER_DESCRIPTION",
            "VIBON_HORNET_PRIMARY_REAPER_DESCRIPTION", "VIBON_HORNET_PRIMARY_WANDERER_DESCRIPTION",
            "VIBON_HORNET_PRIMARY_BEAST_DESCRIPTION", "VIBON_HORNET_PRIMARY_WITCH_DESCRIPTION",
            "VIBON_HORNET_PRIMARY_ARCHITECT_DESCRIPTION", "VIBON_HORNET_PRIMARY_SHAMAN_DESCRIPTION",
            "VIBON_HORNET_SECONDARY_SPEAR_DESCRIPTION", "VIBON_HORNET_SECONDARY_STORM_DESCRIPTION",
            "VIBON_HORNET_UTILITY_DASH_DESCRIPTION", "VIBON_HORNET_UTILITY_HARPOON_DESCRIPTION",
            "VIBON_HORNET_SPECIAL_CROSS_DESCRIPTION", "VIBON_HORNET_SPECIAL_RUNE_DESCRIPTION",
            "VIBON_HORNET_SPECIAL_NAILS_DESCRIPTION"
        };

        /// <summary>
        /// Fixed Spanish texts keyed by token, used both as the last-resort name source in
        /// TranslateSkill and registered directly by RegisterNativeTokens; the comparer lets the
        /// mixed-case mastery keys match any casing.
        /// </summary>
        private static readonly Dictionary<string, string> NativeNames = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "VIBON_HORNET_SUBTITLE", "Princesa protectora de Hallownest" },
            { "VIBON_HORNET_PASSIVE_NAME", "Carrete de seda" },
            { "VIBON_HORNET_PRIMARY_HUNTER_NAME", "Cresta del cazador" },
            { "VIBON_HORNET_PRIMARY_REAPER_NAME", "Cresta del segador" },
            { "VIBON_HORNET_PRIMARY_WANDERER_NAME", "Cresta del errante" },
            { "VIBON_HORNET_PRIMARY_BEAST_NAME", "Cresta de la bestia" },
            { "VIBON_HORNET_PRIMARY_WITCH_NAME", "Cresta de la bruja" },
            { "VIBON_HORNET_PRIMARY_ARCHITECT_NAME", "Cresta del arquitecto" },
            { "VIBON_HORNET_PRIMARY_SHAMAN_NAME", "Cresta del chamán" },
            { "VIBON_HORNET_SECONDARY_SPEAR_NAME", "Lanza de seda" },
            { "VIBON_HORNET_SECONDARY_STORM_NAME", "Tormenta de hilos" },
            { "VIBON_HORNET_UTILITY_DASH_NAME", "Impulso de seda" },
            { "VIBON_HORNET_UTILITY_HARPOON_NAME", "Arpón de seda" },
            { "VIBON_HORNET_SPECIAL_CROSS_NAME", "Punto de cruz" },
            { "VIBON_HORNET_SPECIAL_RUNE_NAME", "Furia rúnica" },
            { "VIBON_HORNET_SPECIAL_NAILS_NAME", "Aguijones pálidos" },
            { "VIBON_HORNET_MASTERY_SKIN_NAME", "Alternativa" },
            { "VIBON_HORNET_masteryAchievement_NAME", "Hornet: Maestría" },
            { "VIBON_HORNET_masteryAchievement_DESCRIPTION", "Con Hornet, gana una partida o oblitérate en dificultad Monzón." }
        };

        /// <summary>
        /// Registers NativeNames, the native description tokens and then the character overview. A
        /// token is only overlaid when the current language resolves it to some text, so tokens the
        /// loaded content never defines are skipped.
        /// </summary>
        private static void RegisterNativeTokens(BepInEx.Logging.ManualLogSource logger)
        {
            foreach (KeyValuePair<string, string> pair in NativeNames)
            {
                string english = VisibleText(pair.Key);
                if (string.IsNullOrWhiteSpace(english)) continue;
                AddSpanish(pair.Key, pair.Value);
            }
            foreach (string token in NativeDescriptionTokens)
            {
                // Skipped when either Spanish variant of this description is already registered,
                // for example by the skill pass.
                if (Applied.Contains("es-ES:" + token) || Applied.Contains("es-419:" + token)) continue;
                string english = VisibleText(token);
                string translated = TranslateNativeDescription(token, english);
                if (string.IsNullOrWhiteSpace(translated))
                    UsuLog.Verbose(logger, "[HORNET L10N] Sin traduccion nativa: " + token);
                else AddSpanish(token, translated);
            }
            // The overview is replaced wholesale with SpanishOverview rather than rewritten phrase
            // by phrase.
            if (!string.IsNullOrWhiteSpace(VisibleText("VIBON_HORNET_DESCRIPTION")))
                AddSpanish("VIBON_HORNET_DESCRIPTION", SpanishOverview);
        }

        /// <summary>
        /// Collects skins from the model's ModelSkinController and from SkinCatalog, merged in a
        /// set so a skin listed in both is handled once. Only skins whose token contains HORNET and
        /// whose English name is one of the default or alternate labels are translated. Returns how
        /// many tokens received a new overlay.
        /// </summary>
        private static int TranslateSkins(GameObject prefab, BepInEx.Logging.ManualLogSource logger)
        {
            HashSet<SkinDef> defs = new HashSet<SkinDef>();
            ModelLocator locator = prefab.GetComponent<ModelLocator>();
            if (locator != null && locator.modelTransform != null)
            {
                ModelSkinController controller = locator.modelTransform.GetComponent<ModelSkinController>();
                // The controller's skins member is read by reflection and iterated as IEnumerable;
                // items that are not SkinDef are dropped.
                IEnumerable skins = controller != null ? ReadMember(controller, "skins") as IEnumerable : null;
                if (skins != null) foreach (object skin in skins) { SkinDef def = skin as SkinDef; if (def != null) defs.Add(def); }
            }
            CharacterBody body = prefab.GetComponent<CharacterBody>();
            if (body != null)
            {
                try
                {
                    // GetBodySkins is looked up by reflection with a BodyIndex parameter and any
                    // visibility. If it is not found, catalog stays null; an exception from the
                    // lookup or invoke is only logged, so the controller's skins are still
                    // processed.
                    MethodInfo method = typeof(SkinCatalog).GetMethod("GetBodySkins", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static, null, new[] { typeof(BodyIndex) }, null);
                    IEnumerable catalog = method != null ? method.Invoke(null, new object[] { body.bodyIndex }) as IEnumerable : null;
                    if (catalog != null) foreach (object skin in catalog) { SkinDef def = skin as SkinDef; if (def != null) defs.Add(def); }
                }
                catch (Exception ex) { UsuLog.Verbose(logger, "[HORNET SKINS] Catalogo: " + ex.Message); }
            }

            int translated = 0;
            foreach (SkinDef skin in defs)
            {
                if (skin == null || string.IsNullOrWhiteSpace(skin.nameToken)) continue;
                string token = skin.nameToken;
                string name = VisibleText(token);
                // Skins with any other English name, or whose token lacks HORNET, are logged and
                // skipped rather than guessed at.
                if (token.IndexOf("HORNET", StringComparison.OrdinalIgnoreCase) < 0 ||
                    (!EqualsText(name, "Default") && !EqualsText(name, "Default Hornet") &&
                     !EqualsText(name, "Hornet Default") && !EqualsText(name, "Default Skin") &&
                     !EqualsText(name, "Alternate")))
                {
                    UsuLog.Verbose(logger, "[HORNET SKINS] Sin skin verificada: " + token + " | " + name);
                    continue;
                }
                // Only "Alternate" maps to "Alternativa"; each accepted default label maps to
                // "Predeterminada".
                if (AddSpanish(token, EqualsText(name, "Alternate") ? "Alternativa" : "Predeterminada")) translated++;
            }
            return translated;
        }

        /// <summary>
        /// Registers one translation for both es-419 and es-ES and returns true if at least one of
        /// the two was new. A blank token or translation registers nothing and returns false.
        /// </summary>
        private static bool AddSpanish(string token, string translation)
        {
            if (string.IsNullOrWhiteSpace(token) || string.IsNullOrWhiteSpace(translation)) return false;
            bool changed = false;
            foreach (string language in new[] { "es-419", "es-ES" })
            {
                string key = language + ":" + token;
                // HashSet.Add returns false for a key already present, so a token keeps its first
                // translation per language and repeated calls are no-ops.
                if (!Applied.Add(key)) continue;
                Overlays.Add(LanguageAPI.AddOverlay(token, translation, language));
                changed = true;
            }
            return changed;
        }

        /// <summary>
        /// Rich-text overview assigned to VIBON_HORNET_DESCRIPTION; the hints sit inside a color
        /// tag and are separated by blank lines.
        /// </summary>
        internal static readonly string SpanishOverview =
            "Hornet es una cazadora veloz que convierte la seda en artes letales." +
            "<color=#CCD3E0>\n\n< ! > Los golpes de aguja llenan tu carrete de seda; las habilidades de seda la consumen." +
            "\n\n< ! > Mira hacia abajo mientras estás en el aire para rebotar sobre enemigos: cada rebote restaura tus saltos." +
            "\n\n< ! > Impulso de seda no tiene tiempo de reutilización. Encadena impulsos en cualquier dirección." +
            "\n\n< ! > Las crestas cambian la forma de atacar con la aguja: elige la que mejor se adapte a la partida.</color>";

        /// <summary>
        /// True only when the normalized name is a Skills key; blank input normalizes to "", which
        /// is not a key.
        /// </summary>
        private static bool FindEntry(string raw, out Entry entry)
        {
            return Skills.TryGetValue(NormalizeName(raw), out entry);
        }

        private static bool EqualsText(string a, string b) { return string.Equals(a, b, StringComparison.OrdinalIgnoreCase); }
        /// <summary>
        /// Trims, swaps the curly apostrophe for a straight one, collapses whitespace runs to one
        /// space and lowercases, e.g. "  Silk   Spool " becomes "silk spool".
        /// </summary>
        private static string NormalizeName(string name)
        {
            return string.IsNullOrWhiteSpace(name) ? "" : Regex.Replace(name.Trim().Replace('’', '\''), @"\s+", " ").ToLowerInvariant();
        }
        private static string NormalizeDescription(string text)
        {
            if (string.IsNullOrWhiteSpace(text)) return "";
            // Each tag becomes a space rather than nothing, so words on either side stay apart;
            // the collapse below then removes the extras. For example "<style=x>Costs</style>
            // silk." becomes "costs silk.".
            string plain = Regex.Replace(text, @"<[^>]+>", " ");
            return Regex.Replace(plain.Trim().Replace('’', '\''), @"\s+", " ").ToLowerInvariant();
        }
        /// <summary>
        /// Returns the current-language text for a token, or "" when the token is blank or when the
        /// lookup hands back the token itself, which is treated as an unknown token.
        /// </summary>
        private static string VisibleText(string token)
        {
            if (string.IsNullOrWhiteSpace(token)) return "";
            string value = Language.GetString(token) ?? "";
            return EqualsText(value, token) ? "" : value;
        }
        /// <summary>
        /// Returns the first of the named members that holds a non-blank string, or "" when none
        /// does or the source is null.
        /// </summary>
        private static string ReadString(object source, params string[] fields)
        {
            foreach (string name in fields)
            {
                string value = ReadMember(source, name) as string;
                if (value != null && !string.IsNullOrWhiteSpace(value)) return value;
            }
            return "";
        }
        /// <summary>
        /// Reads an instance field, or else a non-indexed property, by name regardless of
        /// visibility. A null source, absent member, indexed property or any exception while
        /// reading all give null, so callers can chain reads without null checks.
        /// </summary>
        private static object ReadMember(object source, string key)
        {
            if (source == null) return null;
            try
            {
                Type type = source.GetType();
                FieldInfo field = type.GetField(key, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (field != null) return field.GetValue(source);
                PropertyInfo prop = type.GetProperty(key, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (prop != null && prop.GetIndexParameters().Length == 0) return prop.GetValue(source, null);
            }
            catch { }
            return null;
        }
    }
}
