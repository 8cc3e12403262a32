/*
 * Category names for mission presets, kept as string constants whose values equal their own
 * identifiers.
 */
using Newtonsoft.Json;
using RoR2;
using UnityEngine;

namespace UniversalSurvivorUnlocks;

/// <summary>
/// Because they are const, these names can be used as switch labels and attribute arguments. String
/// == compares them ordinally and case-sensitively, so "combat" does not match Combat.
/// </summary>
public static class MissionPresetCategories
{
    public const string Combat = "Combat";
    public const string Progression = "Progression";
    public const string Healing = "Healing";
    public const string StatusEffects = "StatusEffects";
    public const string Items = "Items";
    public const string Skills = "Skills";
    public const string Movement = "Movement";
    public const string Survivor = "Survivor";
    public const string Stage = "Stage";
    public const string Damage = "Damage";
    public const string HitRules = "HitRules";
    public const string Restrictions = "Restrictions";
    public const string Allies = "Allies";
    public const string Interaction = "Interaction";
    public const string Legacy = "Legacy";
    public const string CharacterRecipe = "CharacterRecipe";
}
