/*
 * Enums that describe catalog entries: where the content comes from, what kind it is, its body
 * category, its discovery state, and runtime target flags that can be combined.
 */
using System;

namespace UniversalSurvivorUnlocks;

public enum ContentCatalogSourceKind
{
    Unknown = 0,
    Vanilla,
    Dlc,
    Mod,
    Usu
}

public enum ContentCatalogKind
{
    Unknown = 0,
    Survivor,
    Skill,
    Item,
    Equipment,
    Enemy,
    Boss,
    Stage,
    Interactable,
    Skin,
    Weapon,
    /// <summary>
    /// Other is pinned at 100, so members added after Weapon (10) take values from 11 upward and
    /// don't collide with it.
    /// </summary>
    Other = 100
}

public enum ContentCatalogBodyCategory
{
    NotApplicable = 0,
    Enemy,
    Champion,
    Drone,
    Summon,
    Decoy,
    Special,
    Internal = 100
}

public enum ContentCatalogDiscoveryState
{
    Unknown = 0,
    Discovered,
    Undiscovered,
    NotApplicable
}

/// <summary>
/// Each flag is a single bit, so flags combine with |; for example, TeleporterBoss | Elite is 3.
/// </summary>
[Flags]
public enum ContentRuntimeTargetFlags
{
    None = 0,
    TeleporterBoss = 1 << 0,
    Elite = 1 << 1,
    Umbra = 1 << 2,
    Summon = 1 << 3
}
