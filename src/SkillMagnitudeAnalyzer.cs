/*
 * Turns a skill's name, description and internal name into numeric magnitudes and one power score.
 * Analyze normalizes the combined text once. It then runs regex passes that each pull out numbers
 * and read a fixed-radius window of nearby text to decide what each number means. Each pass keeps
 * the largest value per category and records a deduplicated signal. Later steps read what earlier
 * steps wrote: fixed leverage weights come from effect kinds and keywords, synergy reads those
 * weights, the contribution step sums every term and scales it by availability, and confidence is
 * computed last from the recorded signals.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Reflection.Emit;
using System.Security;
using System.Security.Policy;
using System.Security.Permissions;
using System.Runtime.InteropServices.ComTypes;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Timers;

using Newtonsoft.Json;

using BepInEx;
using BepInEx.Bootstrap;
using BepInEx.Configuration;
using HarmonyLib;

using R2API;

using RoR2;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;
using Random = System.Random;
using TMPro;


namespace UniversalSurvivorUnlocks
{
    /// <summary>
    /// Resultado del análisis del texto de un skill: magnitudes comparables
    /// (porcentajes, duraciones, recursos, cantidad de impactos, modificadores de stats)
    /// junto con su contribución de poder y la confianza de la lectura.
    /// </summary>
    public sealed class SkillMagnitudeProfile
    {
        public string SkillStableId { get; set; } = "";
        public SurvivorContentSkillSlot Slot { get; set; } = SurvivorContentSkillSlot.Extra;
        public string DisplayName { get; set; } = "";
        public MissionSkillUsageKind UsageKind { get; set; } = MissionSkillUsageKind.Active;
        public bool ContributesToAggregate { get; set; } = true;
        public float RechargeInterval { get; set; }
        public int MaxStock { get; set; }
        /// <summary>
        /// Stays 1 unless explicit double, triple or quadruple wording is found. A value above 1
        /// feeds both the commitment term and a separate multiplier term of the power score.
        /// </summary>
        public float DamageMultiplier { get; set; } = 1f;
        /// <summary>
        /// Holds the first plain damage percentage in text order, while PeakDamagePercent keeps the
        /// largest one. Only the peak enters the power score.
        /// </summary>
        public float BaseDamagePercent { get; set; }
        public float PeakDamagePercent { get; set; }
        /// <summary>
        /// Starts at 1, which is the single-hit assumption. Parsing only raises it, and only with
        /// counts from 2 to 100.
        /// </summary>
        public int HitCount { get; set; } = 1;
        public float HealingPercent { get; set; }
        public float BarrierPercent { get; set; }
        public float MaxHealthDamagePercent { get; set; }
        public float InvulnerabilitySeconds { get; set; }
        public float InvisibilitySeconds { get; set; }
        public float CrowdControlSeconds { get; set; }
        public float ResourceGain { get; set; }
        /// <summary>
        /// Lowers the score only when no resource gain was found.
        /// </summary>
        public float ResourceCost { get; set; }
        public float ScalingPerTargetPercent { get; set; }
        public float ScalingPerStackPercent { get; set; }
        public float AttackSpeedBonusPercent { get; set; }
        public float MoveSpeedBonusPercent { get; set; }
        public float ArmorBonusFlat { get; set; }
        public float ArmorReductionFlat { get; set; }
        public float DamageReductionPercent { get; set; }
        /// <summary>
        /// The leverage fields hold fixed weights that are added straight into the raw power sum.
        /// </summary>
        public float CriticalLeverage { get; set; }
        public float ExecutionLeverage { get; set; }
        public float CooldownLeverage { get; set; }
        public float AreaLeverage { get; set; }
        public float SynergyLeverage { get; set; }
        /// <summary>
        /// Zero when the summed terms are not positive. Otherwise it is that sum times the
        /// availability factor.
        /// </summary>
        public float RawPowerContribution { get; set; }
        /// <summary>
        /// Zero when there are no signals. A single Low signal gives 62.5, and reaching 100 needs
        /// four or more signals that are all High.
        /// </summary>
        public float Confidence { get; set; }
        public bool HasQuantitativeSignal { get; set; }
        /// <summary>
        /// Holds one entry per distinct kind and value pair, because AddSignal drops
        /// near-duplicates.
        /// </summary>
        public List<SkillMagnitudeSignal> Signals { get; } = new List<SkillMagnitudeSignal>();
    }

    public static class SkillMagnitudeAnalyzer
    {
        /// <summary>
        /// Tags are replaced with a space rather than removed, so words on either side of a tag do
        /// not run together.
        /// </summary>
        private static readonly Regex RichTextRegex = new Regex("<[^>]*>", RegexOptions.Compiled | RegexOptions.CultureInvariant);
        /// <summary>
        /// The lookbehind stops a match from starting in the middle of a longer number. A comma or
        /// a dot is accepted as the decimal mark, for example "12,5 %".
        /// </summary>
        private static readonly Regex PercentRegex = new Regex(@"(?<!\d)(\d+(?:[\.,]\d+)?)\s*%", RegexOptions.Compiled | RegexOptions.CultureInvariant);
        /// <summary>
        /// The word boundary after the unit means "3s" and "3 seconds" match, but "3 shots" does
        /// not.
        /// </summary>
        private static readonly Regex SecondsRegex = new Regex(@"(?<!\d)(\d+(?:[\.,]\d+)?)\s*(?:s|sec|secs|second|seconds|segundo|segundos)\b", RegexOptions.Compiled | RegexOptions.CultureInvariant | RegexOptions.IgnoreCase);
        /// <summary>
        /// The number must sit directly before the resource word, with only whitespace between
        /// them.
        /// </summary>
        private static readonly Regex ResourceRegex = new Regex(@"(?<!\d)(\d+(?:[\.,]\d+)?)\s*(?:mp|ammo|municion|munición|energy|energia|energía)\b", RegexOptions.Compiled | RegexOptions.CultureInvariant | RegexOptions.IgnoreCase);
        /// <summary>
        /// Group 1 captures the "x 5" form and group 2 captures the "5 hits" form. Exactly one of
        /// them succeeds per match.
        /// </summary>
        private static readonly Regex HitCountRegex = new Regex(@"(?:\bx\s*(\d+)\b|\b(\d+)\s*(?:hits|hit|golpes|golpe|impacts|impact|impactos|impacto|veces)\b)", RegexOptions.Compiled | RegexOptions.CultureInvariant | RegexOptions.IgnoreCase);
        /// <summary>
        /// Captures the count in phrasings such as "up to 6", "maximum of 6" or "hasta un maximo de
        /// 6".
        /// </summary>
        private static readonly Regex MaximumCountRegex = new Regex(@"(?:up\s+to|max(?:imum)?\s+of|hasta\s+(?:un\s+)?maximo\s+de)\s*(\d+)", RegexOptions.Compiled | RegexOptions.CultureInvariant | RegexOptions.IgnoreCase);
        /// <summary>
        /// Group 1 is a number written before the armor word, and group 2 is a number written after
        /// it. A leading sign is kept outside the group, so values are always parsed as positive.
        /// </summary>
        private static readonly Regex ArmorValueRegex = new Regex(@"(?<!\d)(\d+(?:[\.,]\d+)?)\s*(?:de\s+)?(?:armor|armadura)\b|(?:armor|armadura)\s*(?:(?:of\s+the\s+target|del\s+objetivo)\s*)?(?:by|de|en)?\s*[+-]?\s*(\d+(?:[\.,]\d+)?)", RegexOptions.Compiled | RegexOptions.CultureInvariant | RegexOptions.IgnoreCase);

        /// <summary>
        /// A null skill yields a default profile with zero confidence and no quantitative signal.
        /// </summary>
        public static SkillMagnitudeProfile Analyze(MissionSkillProfile skill)
        {
            SkillMagnitudeProfile result = new SkillMagnitudeProfile();
            if (skill == null) return result;

            result.SkillStableId = skill.StableId ?? "";
            result.Slot = skill.Slot;
            result.DisplayName = skill.DisplayName ?? "";
            result.UsageKind = skill.UsageKind;
            result.ContributesToAggregate = skill.ContributesToAggregate;
            result.RechargeInterval = skill.RechargeInterval;
            result.MaxStock = skill.MaxStock;

            // Null parts concatenate as empty strings. Because all three parts are joined into one
            // string, a context window can reach across from the name into the description.
            string searchable = NormalizeText(skill.DisplayName + " " + skill.Description + " " + skill.InternalName);

            // The order matters: synergy reads values that parsing and leverage have already set,
            // the raw contribution adds in SynergyLeverage, and confidence counts every signal
            // added before it.
            ParsePercentSignals(searchable, result);
            ParseDurationSignals(searchable, result);
            ParseResourceSignals(searchable, result);
            ParseHitCount(searchable, result);
            ParseDamageMultiplier(searchable, result);
            ParseStatModifiers(searchable, result);
            ApplySemanticLeverage(skill, searchable, result);
            ApplyConditionalSynergy(skill, result);
            CalculateRawContribution(skill, result);
            CalculateConfidence(result);

            // A skill can have a positive contribution without signals, for example through the
            // Backstab leverage, which records no signal.
            result.HasQuantitativeSignal = result.Signals.Count > 0 || result.RawPowerContribution > 0f;
            return result;
        }

        /// <summary>
        /// Each percentage is assigned to at most one category by the if/else chain below, and each
        /// category keeps its maximum.
        /// </summary>
        private static void ParsePercentSignals(string text, SkillMagnitudeProfile result)
        {
            MatchCollection matches = PercentRegex.Matches(text ?? "");
            for (int i = 0; i < matches.Count; i++)
            {
                Match match = matches[i];
                if (!TryParseFloat(match.Groups[1].Value, out float value)) continue;

                // Two windows are used: 78 characters on each side to judge meaning, and 34
                // characters so that "per enemy" or "per stack" wording must sit close to the
                // number.
                string context = GetContext(text, match.Index, match.Length, 78);
                string perEntityContext = GetContext(text, match.Index, match.Length, 34);

                // Un porcentaje ligado a una probabilidad o a una reducción de daño no
                // cuenta como daño infligido.
                bool mentionsDamage = ContainsDamageWord(context);
                bool mentionsChance = ContainsAny(context,
                    " chance", "probability", "probabilidad");
                bool mentionsDamageReduction = ContainsAny(context,
                    "damage reduction", "reduces damage taken", "reduce el dano recibido", "reduccion de dano");
                bool plainDamage = mentionsDamage && !mentionsChance && !mentionsDamageReduction;

                bool maximumHealthDamage = ContainsAny(context, "maximum health", "max health", "salud maxima", "vida maxima") && mentionsDamage;
                bool healing = ContainsAny(context, "heal", "healing", "heals", "restore health", "restores health", "curar", "cura ", "curarse", "curacion", "recupera salud", "restaura salud");
                bool barrier = ContainsAny(context, "barrier", "barrera");
                bool perTarget = ContainsAny(perEntityContext, "per enemy", "for each enemy", "per target", "for each target", "por enemigo", "por cada enemigo", "por objetivo", "por cada objetivo");
                bool perStack = ContainsAny(perEntityContext, "per stack", "for each stack", "por acumulacion", "por cada acumulacion", "por carga", "por cada carga");

                // Earlier branches win. For example, "200% damage per enemy" goes to per-target
                // scaling and not to plain damage, and a max-health damage percent wins over every
                // other branch.
                if (maximumHealthDamage)
                {
                    result.MaxHealthDamagePercent = Math.Max(result.MaxHealthDamagePercent, value);
                    AddSignal(result, SkillMagnitudeSignalKind.MaxHealthDamagePercent, value, MissionEvidenceConfidence.Medium, "target max-health damage percent");
                }
                else if (perTarget && plainDamage)
                {
                    result.ScalingPerTargetPercent = Math.Max(result.ScalingPerTargetPercent, value);
                    AddSignal(result, SkillMagnitudeSignalKind.ScalingPerTarget, value, MissionEvidenceConfidence.Medium, "damage scaling per target");
                }
                else if (perStack && plainDamage)
                {
                    result.ScalingPerStackPercent = Math.Max(result.ScalingPerStackPercent, value);
                    AddSignal(result, SkillMagnitudeSignalKind.ScalingPerStack, value, MissionEvidenceConfidence.Medium, "damage scaling per stack");
                }
                else if (healing)
                {
                    result.HealingPercent = Math.Max(result.HealingPercent, value);
                    AddSignal(result, SkillMagnitudeSignalKind.HealingPercent, value, MissionEvidenceConfidence.Medium, "healing percent");
                }
                else if (barrier)
                {
                    result.BarrierPercent = Math.Max(result.BarrierPercent, value);
                    AddSignal(result, SkillMagnitudeSignalKind.BarrierPercent, value, MissionEvidenceConfidence.Medium, "barrier percent");
                }
                else if (mentionsDamage && !mentionsChance && !mentionsDamageReduction)
                {
                    // Only the first plain damage value sets the base. For "300% damage, then 600%
                    // damage", the base is 300 and the peak is 600.
                    if (result.BaseDamagePercent <= 0f) result.BaseDamagePercent = value;
                    result.PeakDamagePercent = Math.Max(result.PeakDamagePercent, value);
                    AddSignal(result, SkillMagnitudeSignalKind.DamagePercent, value, MissionEvidenceConfidence.Medium, "damage percent");
                }
            }
        }

        /// <summary>
        /// Unlike percentages, a duration can count toward several categories at once if its window
        /// has, for example, both stun and invulnerability wording.
        /// </summary>
        private static void ParseDurationSignals(string text, SkillMagnitudeProfile result)
        {
            MatchCollection matches = SecondsRegex.Matches(text ?? "");
            for (int i = 0; i < matches.Count; i++)
            {
                Match match = matches[i];
                if (!TryParseFloat(match.Groups[1].Value, out float seconds)) continue;
                string context = GetContext(text, match.Index, match.Length, 70);

                if (ContainsAny(context, "invulnerab", "immune to damage", "inmune al dano", "block all damage", "blocks all damage", "bloquear todo el dano", "bloquea todo el dano"))
                {
                    result.InvulnerabilitySeconds = Math.Max(result.InvulnerabilitySeconds, seconds);
                    AddSignal(result, SkillMagnitudeSignalKind.InvulnerabilityWindow, seconds, MissionEvidenceConfidence.Medium, "invulnerability seconds");
                }
                if (ContainsAny(context, "invisible", "invisibility", "invisibilidad"))
                {
                    result.InvisibilitySeconds = Math.Max(result.InvisibilitySeconds, seconds);
                    AddSignal(result, SkillMagnitudeSignalKind.InvisibilityWindow, seconds, MissionEvidenceConfidence.Medium, "invisibility seconds");
                }
                if (ContainsAny(context, "stun", "stunned", "freeze", "frozen", "root", "snare", "aturd", "congel", "inmovil"))
                {
                    result.CrowdControlSeconds = Math.Max(result.CrowdControlSeconds, seconds);
                    AddSignal(result, SkillMagnitudeSignalKind.CrowdControlDuration, seconds, MissionEvidenceConfidence.Medium, "crowd-control seconds");
                }
            }
        }

        private static void ParseResourceSignals(string text, SkillMagnitudeProfile result)
        {
            MatchCollection matches = ResourceRegex.Matches(text ?? "");
            for (int i = 0; i < matches.Count; i++)
            {
                Match match = matches[i];
                if (!TryParseFloat(match.Groups[1].Value, out float value)) continue;
                string context = GetContext(text, match.Index, match.Length, 72);
                bool gain = ContainsAny(context, "restore", "restores", "gain", "gains", "replenish", "recupera", "restaura", "obtiene", "gana");
                bool cost = ContainsAny(context, "cost", "costs", "consume", "consumes", "spend", "gasta", "cuesta", "a cambio de");

                // Gain and cost are tested independently, so one number can be recorded as both.
                if (gain)
                {
                    result.ResourceGain = Math.Max(result.ResourceGain, value);
                    AddSignal(result, SkillMagnitudeSignalKind.ResourceGain, value, MissionEvidenceConfidence.Medium, "resource gain");
                }
                if (cost)
                {
                    result.ResourceCost = Math.Max(result.ResourceCost, value);
                    AddSignal(result, SkillMagnitudeSignalKind.ResourceCost, value, MissionEvidenceConfidence.Medium, "resource cost");
                }
            }
        }

        /// <summary>
        /// Takes the highest credible count from the two regexes, so HitCount only grows from its
        /// default of 1.
        /// </summary>
        private static void ParseHitCount(string text, SkillMagnitudeProfile result)
        {
            MatchCollection matches = HitCountRegex.Matches(text ?? "");
            for (int i = 0; i < matches.Count; i++)
            {
                Match match = matches[i];
                int value = 0;
                if (match.Groups[1].Success) int.TryParse(match.Groups[1].Value, out value);
                else if (match.Groups[2].Success) int.TryParse(match.Groups[2].Value, out value);
                // Counts of 0 or 1 add nothing over the default. Counts above 100, and failed
                // parses that leave 0, are skipped.
                if (value <= 1 || value > 100) continue;
                string context = GetContext(text, match.Index, match.Length, 65);
                // For the "hits", "golpes" and "impactos" forms, the match already contains a
                // listed word, so this check only filters the "x N" and "N veces" forms.
                if (!ContainsAny(context, "damage", "dano", "hit", "golpe", "attack", "ataque", "impact")) continue;
                result.HitCount = Math.Max(result.HitCount, value);
                AddSignal(result, SkillMagnitudeSignalKind.MultiHit, value, MissionEvidenceConfidence.Low, "multi-hit count");
            }

            MatchCollection maximumMatches = MaximumCountRegex.Matches(text ?? "");
            for (int i = 0; i < maximumMatches.Count; i++)
            {
                Match match = maximumMatches[i];
                if (!int.TryParse(match.Groups[1].Value, out int value)) continue;
                if (value <= 1 || value > 100) continue;
                string context = GetContext(text, match.Index, match.Length, 80);
                // The "up to N" wording does not name what is counted, so a hit or attack word
                // must appear within 80 characters.
                if (!ContainsAny(context, "hits", "hit", "golpes", "golpe", "impacts", "impact", "impactos", "impacto", "attacks", "ataques"))
                    continue;
                result.HitCount = Math.Max(result.HitCount, value);
                AddSignal(result, SkillMagnitudeSignalKind.MultiHit, value, MissionEvidenceConfidence.Low, "maximum multi-hit count");
            }
        }

        /// <summary>
        /// Wordings are tested from largest to smallest, so the highest multiplier present wins and
        /// smaller ones are ignored.
        /// </summary>
        private static void ParseDamageMultiplier(string text, SkillMagnitudeProfile result)
        {
            float multiplier = 1f;
            if (ContainsAny(text, "quadruple damage", "cuadruple dano", "cuatro veces el dano")) multiplier = 4f;
            else if (ContainsAny(text, "triple damage", "triple dano", "tres veces el dano")) multiplier = 3f;
            else if (ContainsAny(text, "double damage", "doubles damage", "doble dano", "duplica el dano", "el doble de dano")) multiplier = 2f;

            if (multiplier <= 1f) return;
            result.DamageMultiplier = multiplier;
            AddSignal(result, SkillMagnitudeSignalKind.DamageMultiplier, multiplier, MissionEvidenceConfidence.Medium, "explicit damage multiplier");
        }

        private static void ParseStatModifiers(string text, SkillMagnitudeProfile result)
        {
            // Attack speed and movement speed are only taken when the stat wording and
            // effect wording ("gain", "increase", "+", ...) appear near the percentage.
            MatchCollection percentMatches = PercentRegex.Matches(text ?? "");
            for (int i = 0; i < percentMatches.Count; i++)
            {
                Match match = percentMatches[i];
                if (!TryParseFloat(match.Groups[1].Value, out float value)) continue;
                // This second pass over the same percentages uses a tighter 52-character window. A
                // percentage already classified above can also be recorded here.
                string context = GetContext(text, match.Index, match.Length, 52);
                bool effectLanguage = ContainsAny(context,
                    "gain", "gains", "increase", "bonus", "obtiene", "gana", "aumenta", "otorga", "+");

                if (ContainsAny(context, "attack speed", "velocidad de ataque") &&
                    effectLanguage)
                {
                    result.AttackSpeedBonusPercent = Math.Max(result.AttackSpeedBonusPercent, value);
                    AddSignal(result, SkillMagnitudeSignalKind.AttackSpeedBonusPercent, value, MissionEvidenceConfidence.Medium, "attack-speed bonus percent");
                }
                if (ContainsAny(context, "movement speed", "move speed", "velocidad de movimiento") &&
                    effectLanguage)
                {
                    result.MoveSpeedBonusPercent = Math.Max(result.MoveSpeedBonusPercent, value);
                    AddSignal(result, SkillMagnitudeSignalKind.MoveSpeedBonusPercent, value, MissionEvidenceConfidence.Medium, "movement-speed bonus percent");
                }
                // Damage reduction does not require effect wording, and it runs independently of
                // the two speed checks.
                if (ContainsAny(context, "damage reduction", "reduces damage taken", "reduced damage taken", "reduccion de dano", "reduce el dano recibido"))
                {
                    result.DamageReductionPercent = Math.Max(result.DamageReductionPercent, value);
                    AddSignal(result, SkillMagnitudeSignalKind.DamageReductionPercent, value, MissionEvidenceConfidence.Medium, "damage-reduction percent");
                }
            }

            MatchCollection armorMatches = ArmorValueRegex.Matches(text ?? "");
            for (int i = 0; i < armorMatches.Count; i++)
            {
                Match match = armorMatches[i];
                // Whichever group matched supplies the number, as described for ArmorValueRegex.
                string raw = match.Groups[1].Success ? match.Groups[1].Value : match.Groups[2].Value;
                if (!TryParseFloat(raw, out float value)) continue;
                string context = GetContext(text, match.Index, match.Length, 62);
                bool reduction = ContainsAny(context,
                    "reduce armor", "reduces armor", "lower armor", "reduces the armor", "armor reduction",
                    "reduce la armadura", "reduce armadura", "reduccion de armadura");
                // Reduction wording is tested first, so a window with both reduction and gain
                // wording counts as armor reduction.
                if (reduction)
                {
                    result.ArmorReductionFlat = Math.Max(result.ArmorReductionFlat, value);
                    AddSignal(result, SkillMagnitudeSignalKind.ArmorReductionFlat, value, MissionEvidenceConfidence.Medium, "armor reduction");
                }
                else if (ContainsAny(context, "gain", "gains", "grant", "grants", "obtiene", "gana", "otorga", "concede", "+"))
                {
                    result.ArmorBonusFlat = Math.Max(result.ArmorBonusFlat, value);
                    AddSignal(result, SkillMagnitudeSignalKind.ArmorBonusFlat, value, MissionEvidenceConfidence.Medium, "armor bonus");
                }
            }
        }

        /// <summary>
        /// Sets fixed leverage weights from the skill's effect kinds and from keywords. No numbers
        /// are read from the text here.
        /// </summary>
        private static void ApplySemanticLeverage(MissionSkillProfile skill, string text, SkillMagnitudeProfile result)
        {
            bool critical = HasEffect(skill, MissionSkillEffectKind.CriticalHit);
            if (critical)
            {
                result.CriticalLeverage = 0.35f;
                // Keyword wording can only raise critical leverage on a skill that already has the
                // CriticalHit effect.
                if (ContainsAny(text, "guaranteed critical", "guarantees a critical", "always critical", "asesta un golpe critico", "golpe critico garantizado", "critico garantizado"))
                    result.CriticalLeverage = 0.65f;
                AddSignal(result, SkillMagnitudeSignalKind.CriticalLeverage, result.CriticalLeverage, MissionEvidenceConfidence.Medium, "critical-hit leverage");
            }

            // Records no signal, but it makes CriticalLeverage positive, which later turns on the
            // critical checks in ApplyConditionalSynergy.
            if (HasEffect(skill, MissionSkillEffectKind.Backstab))
                result.CriticalLeverage = Math.Max(result.CriticalLeverage, 0.5f);

            bool execution = ContainsAny(text, "instantly kill", "instantly kills", "kill instantly", "mata al instante", "matar al instante", "execute", "execution");
            if (HasEffect(skill, MissionSkillEffectKind.Execution) || execution)
            {
                // Explicit kill wording weighs 0.9 even without the effect kind. The effect kind
                // alone gives 0.55.
                result.ExecutionLeverage = execution ? 0.9f : 0.55f;
                AddSignal(result, SkillMagnitudeSignalKind.ExecutionLeverage, result.ExecutionLeverage, MissionEvidenceConfidence.Medium, "execution leverage");
            }

            bool cooldownReset = ContainsAny(text, "reset the cooldown", "resets the cooldown", "reset cooldown", "reinicia el enfriamiento", "reiniciar el enfriamiento", "reinicia el tiempo de recarga", "reiniciar el tiempo de recarga");
            bool cooldownReduction = ContainsAny(text, "cooldown reduction", "reduce cooldown", "reduces cooldown", "reduce el enfriamiento", "reduce el tiempo de recarga", "reduccion de enfriamiento", "reduccion del tiempo de recarga");
            // A reset outranks a reduction, so only one cooldown weight and one cooldown signal
            // are recorded. The signal value is 1, not the weight.
            if (cooldownReset)
            {
                result.CooldownLeverage = 0.6f;
                AddSignal(result, SkillMagnitudeSignalKind.CooldownReset, 1f, MissionEvidenceConfidence.Medium, "cooldown reset/refund");
            }
            else if (cooldownReduction)
            {
                result.CooldownLeverage = 0.30f;
                AddSignal(result, SkillMagnitudeSignalKind.CooldownEfficiency, 1f, MissionEvidenceConfidence.Medium, "cooldown reduction");
            }

            if (HasEffect(skill, MissionSkillEffectKind.AreaEffect) ||
                ContainsAny(text,
                    "nearby enemies", "all nearby", "large area", "wide area", "enemies nearby",
                    "enemigos cercanos", "zona amplia", "gran area", "todo lo cercano"))
            {
                // Recorded with Low confidence, which lowers the average in CalculateConfidence.
                result.AreaLeverage = 0.25f;
                AddSignal(result, SkillMagnitudeSignalKind.AreaCoverage, 1f, MissionEvidenceConfidence.Low, "area/multi-target coverage");
            }
        }

        /// <summary>
        /// Suma un peso extra cuando el mismo skill combina dos mecánicas que se potencian
        /// entre sí (daño con crítico, ejecución, backstab, enfriamiento o escalado, etc.).
        /// </summary>
        private static void ApplyConditionalSynergy(MissionSkillProfile skill, SkillMagnitudeProfile result)
        {
            if (skill == null || result == null) return;

            // Each flag accepts either a parsed value or the matching effect kind, so a skill with
            // no numbers can still earn synergy.
            bool damage = result.PeakDamagePercent > 0f || HasEffect(skill, MissionSkillEffectKind.Damage);
            bool critical = result.CriticalLeverage > 0f || HasEffect(skill, MissionSkillEffectKind.CriticalHit);
            bool backstab = HasEffect(skill, MissionSkillEffectKind.Backstab);
            bool execution = result.ExecutionLeverage > 0f || HasEffect(skill, MissionSkillEffectKind.Execution);
            bool cooldown = result.CooldownLeverage > 0f;
            bool scaled = result.ScalingPerTargetPercent > 0f || result.ScalingPerStackPercent > 0f ||
                          result.DamageMultiplier > 1f || result.MaxHealthDamagePercent > 0f;

            float synergy = 0f;
            // For example, damage with Backstab alone gives damage+critical 0.18, damage+backstab
            // 0.16 and backstab+critical 0.18, for a total of 0.52.
            if (damage && critical) synergy += 0.18f;
            if (damage && execution) synergy += 0.28f;
            if (damage && backstab) synergy += 0.16f;
            if (backstab && critical) synergy += 0.18f;
            if (backstab && execution) synergy += 0.22f;
            if (damage && cooldown) synergy += 0.18f;
            if (damage && scaled) synergy += 0.14f;
            if (result.InvulnerabilitySeconds > 0f && cooldown) synergy += 0.10f;
            if (result.HealingPercent > 0f && result.ResourceGain > 0f) synergy += 0.08f;
            // All nine pairs together would add up to 1.52, so the cap of 1.15 only applies when
            // most pairs are present.
            synergy = Clamp(synergy, 0f, 1.15f);
            if (synergy <= 0f) return;

            result.SynergyLeverage = synergy;
            AddSignal(result, SkillMagnitudeSignalKind.ConditionalSynergy, synergy, MissionEvidenceConfidence.Medium, "conditional mechanic synergy");
        }

        /// <summary>
        /// Every term grows with diminishing returns (a square root) or linearly up to a cap, so no
        /// single large number can dominate the sum.
        /// </summary>
        private static void CalculateRawContribution(MissionSkillProfile skill, SkillMagnitudeProfile result)
        {
            float commitment = 0f;
            if (result.PeakDamagePercent > 0f)
            {
                // For example, a peak of 300% with double damage gives sqrt(600 / 100), about
                // 2.45.
                float multipliedDamage = result.PeakDamagePercent * Math.Max(1f, result.DamageMultiplier);
                commitment = (float)Math.Sqrt(Math.Max(0f, multipliedDamage) / 100f);
                // The factor is sqrt(2), about 1.41, for two hits, and it reaches the cap of 1.65
                // from three hits on. In the example above, four hits give about 4.04.
                if (result.HitCount > 1) commitment *= Math.Min(1.65f, (float)Math.Sqrt(result.HitCount));
            }

            // A 5% max-health value gives 0.55, and the 1.75 cap is reached at about 50%. Healing
            // at 10% likewise gives 0.55.
            float maximumHealthDamage = result.MaxHealthDamagePercent > 0f
                ? Math.Min(1.75f, 0.55f * (float)Math.Sqrt(result.MaxHealthDamagePercent / 5f))
                : 0f;
            float healing = result.HealingPercent > 0f
                ? Math.Min(1.35f, 0.55f * (float)Math.Sqrt(result.HealingPercent / 10f))
                : 0f;
            float barrier = result.BarrierPercent > 0f
                ? Math.Min(0.9f, 0.35f * (float)Math.Sqrt(result.BarrierPercent / 10f))
                : 0f;
            // One second of invulnerability is worth 0.85, and the value caps at 1.0 from about
            // 1.18 seconds. Invisibility caps at about 8.3 seconds and crowd control at about 4.4
            // seconds.
            float invulnerability = Math.Min(1.0f, result.InvulnerabilitySeconds * 0.85f);
            float invisibility = Math.Min(0.75f, result.InvisibilitySeconds * 0.09f);
            float controlDuration = Math.Min(0.8f, result.CrowdControlSeconds * 0.18f);
            float perTarget = result.ScalingPerTargetPercent > 0f
                ? Math.Min(0.9f, 0.35f * (float)Math.Sqrt(result.ScalingPerTargetPercent / 25f))
                : 0f;
            float perStack = result.ScalingPerStackPercent > 0f
                ? Math.Min(0.7f, 0.28f * (float)Math.Sqrt(result.ScalingPerStackPercent / 20f))
                : 0f;
            float attackSpeed = result.AttackSpeedBonusPercent > 0f
                ? Math.Min(0.7f, result.AttackSpeedBonusPercent / 120f)
                : 0f;
            float moveSpeed = result.MoveSpeedBonusPercent > 0f
                ? Math.Min(0.45f, result.MoveSpeedBonusPercent / 150f)
                : 0f;
            float armor = result.ArmorBonusFlat > 0f
                ? Math.Min(0.7f, result.ArmorBonusFlat / 120f)
                : 0f;
            float armorReduction = result.ArmorReductionFlat > 0f
                ? Math.Min(0.65f, result.ArmorReductionFlat / 80f)
                : 0f;
            float damageReduction = result.DamageReductionPercent > 0f
                ? Math.Min(0.85f, result.DamageReductionPercent / 70f)
                : 0f;
            float multiplier = result.DamageMultiplier > 1f
                ? Math.Min(0.85f, (result.DamageMultiplier - 1f) * 0.45f)
                : 0f;
            float resource = result.ResourceGain > 0f
                ? Math.Min(0.35f, result.ResourceGain / 50f)
                : 0f;
            // The cost penalty applies only when there is no gain, and it is at most 0.12, reached
            // at a cost of 24.
            if (result.ResourceCost > 0f && result.ResourceGain <= 0f)
                resource -= Math.Min(0.12f, result.ResourceCost / 200f);

            float raw = commitment + maximumHealthDamage + healing + barrier +
                        invulnerability + invisibility + controlDuration +
                        perTarget + perStack + attackSpeed + moveSpeed + armor + armorReduction +
                        damageReduction + multiplier + resource +
                        result.CriticalLeverage + result.ExecutionLeverage + result.CooldownLeverage + result.AreaLeverage + result.SynergyLeverage;
            // The raw sum can be non-positive only when nothing else was found, for example when a
            // resource cost is the only term.
            if (raw <= 0f)
            {
                result.RawPowerContribution = 0f;
                return;
            }

            result.RawPowerContribution = Math.Max(0f, raw * AvailabilityMultiplier(skill));
        }

        /// <summary>
        /// Returns the product of three factors. For example, an Active skill with an 8-second
        /// recharge and 3 stocks gives 1 × 0.85 × 1.12 = 0.952.
        /// </summary>
        private static float AvailabilityMultiplier(MissionSkillProfile skill)
        {
            if (skill == null) return 1f;

            float usage = 1f;
            if (skill.UsageKind == MissionSkillUsageKind.Passive)
                usage = 0.95f;
            else if (skill.UsageKind == MissionSkillUsageKind.AuxiliaryActive)
                usage = 0.85f;

            float recharge = 1f;
            if (skill.UsageKind != MissionSkillUsageKind.Passive)
            {
                // A recharge of zero or less, meaning no cooldown, gets the largest bonus. Passive
                // skills skip the recharge tiers entirely.
                if (skill.RechargeInterval <= 0f) recharge = 1.15f;
                else if (skill.RechargeInterval <= 2f) recharge = 1.10f;
                else if (skill.RechargeInterval <= 6f) recharge = 1.0f;
                else if (skill.RechargeInterval <= 12f) recharge = 0.85f;
                else recharge = 0.70f;
            }

            int extraStocks = Math.Max(0, skill.MaxStock - 1);
            // Each stock beyond the first adds 6%, capped at 24%, which is reached at five stocks.
            // A MaxStock of 0 or 1 adds nothing.
            float stock = 1f + Math.Min(0.24f, extraStocks * 0.06f);
            return usage * recharge * stock;
        }

        /// <summary>
        /// Blends the average rating of the signals with how many there are. Coverage is full at
        /// four signals.
        /// </summary>
        private static void CalculateConfidence(SkillMagnitudeProfile result)
        {
            if (result == null) return;
            if (result.Signals.Count == 0)
            {
                result.Confidence = 0f;
                return;
            }

            float sum = 0f;
            for (int i = 0; i < result.Signals.Count; i++)
            {
                SkillMagnitudeSignal signal = result.Signals[i];
                if (signal == null) continue;
                switch (signal.Confidence)
                {
                    case MissionEvidenceConfidence.High: sum += 1.0f; break;
                    case MissionEvidenceConfidence.Medium: sum += 0.78f; break;
                    default: sum += 0.50f; break;
                }
            }
            // Null entries add nothing to the sum but still count in the divisor.
            float averageConfidence = sum / Math.Max(1, result.Signals.Count);
            float coverage = Math.Min(1f, result.Signals.Count / 4f);
            // For example, two Medium signals give 35 + 0.78 × 45 + 0.5 × 20 = 80.1. With four or
            // more Medium signals the result is 90.1.
            result.Confidence = Clamp(35f + averageConfidence * 45f + coverage * 20f, 0f, 100f);
        }

        /// <summary>
        /// Dropping near-duplicates keeps a repeated value from inflating the signal count, and
        /// with it the coverage part of confidence. A different value of the same kind is still
        /// added.
        /// </summary>
        private static void AddSignal(SkillMagnitudeProfile result, SkillMagnitudeSignalKind kind, float value, MissionEvidenceConfidence confidence, string detail)
        {
            if (result == null || kind == SkillMagnitudeSignalKind.None) return;
            for (int i = 0; i < result.Signals.Count; i++)
            {
                SkillMagnitudeSignal existing = result.Signals[i];
                if (existing != null && existing.Kind == kind && Math.Abs(existing.Value - value) < 0.001f)
                    return;
            }
            result.Signals.Add(new SkillMagnitudeSignal
            {
                Kind = kind,
                Value = value,
                Confidence = confidence,
                Detail = detail ?? ""
            });
        }

        /// <summary>
        /// Linear scan that returns true on the first effect of the given kind. Null entries are
        /// skipped.
        /// </summary>
        private static bool HasEffect(MissionSkillProfile skill, MissionSkillEffectKind kind)
        {
            if (skill == null) return false;
            for (int i = 0; i < skill.Effects.Count; i++)
            {
                MissionSkillEffectProfile effect = skill.Effects[i];
                if (effect != null && effect.Kind == kind)
                    return true;
            }
            return false;
        }

        private static bool ContainsDamageWord(string text)
        {
            return ContainsAny(text, "damage", "dano");
        }

        /// <summary>
        /// Tags are stripped, the text is lowercased, and accents are removed by FormD
        /// decomposition followed by dropping non-spacing marks. For example, "Daño" becomes
        /// "dano", which is why every keyword list is written without accents.
        /// </summary>
        private static string NormalizeText(string value)
        {
            if (string.IsNullOrWhiteSpace(value)) return "";
            string withoutTags = RichTextRegex.Replace(value, " ");
            string lower = withoutTags.ToLowerInvariant().Normalize(System.Text.NormalizationForm.FormD);
            StringBuilder builder = new StringBuilder(lower.Length);
            for (int i = 0; i < lower.Length; i++)
            {
                char c = lower[i];
                if (System.Globalization.CharUnicodeInfo.GetUnicodeCategory(c) != System.Globalization.UnicodeCategory.NonSpacingMark)
                    builder.Append(c);
            }
            return builder.ToString();
        }

        /// <summary>
        /// Returns up to radius characters on each side of the match, clamped to the bounds of the
        /// text. For example, index 10, length 4 and radius 34 give characters 0 to 47.
        /// </summary>
        private static string GetContext(string text, int index, int length, int radius)
        {
            if (string.IsNullOrEmpty(text)) return "";
            int start = Math.Max(0, index - radius);
            int end = Math.Min(text.Length, index + length + radius);
            if (end <= start) return "";
            return text.Substring(start, end - start);
        }

        private static bool TryParseFloat(string value, out float result)
        {
            result = 0f;
            if (string.IsNullOrWhiteSpace(value)) return false;
            // A comma is turned into a dot and the text is parsed with the invariant culture, so
            // "2,5" and "2.5" both give 2.5.
            return float.TryParse(value.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out result);
        }

        /// <summary>
        /// Does a case-insensitive substring test that returns true on the first hit. Because it is
        /// substring matching, "heal" also matches "healing", and null or empty patterns are
        /// skipped.
        /// </summary>
        private static bool ContainsAny(string text, params string[] patterns)
        {
            if (string.IsNullOrEmpty(text) || patterns == null) return false;
            for (int i = 0; i < patterns.Length; i++)
            {
                string pattern = patterns[i];
                if (string.IsNullOrEmpty(pattern)) continue;
                if (text.IndexOf(pattern, StringComparison.OrdinalIgnoreCase) >= 0) return true;
            }
            return false;
        }

        private static float Clamp(float value, float minimum, float maximum)
        {
            if (value < minimum) return minimum;
            if (value > maximum) return maximum;
            return value;
        }
    }
}
