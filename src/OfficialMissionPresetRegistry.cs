/*
 * Holds the fixed table of official mission descriptors. Each descriptor ties a survivor body and
 * its content pack identifier to one preset id, a localization key, a lunar coin reward and the
 * AllowDirectUsuWithOriginal flag. One extra descriptor is included only while CWTCampaignIdentity
 * reports detection, and GetAll, Count and both lookups apply that same condition. Lookups work
 * either by preset id or by body and source. MissionAuthorityIntegrityValidator reads GetAll and
 * IsOfficialPresetId to cross-check this table against the preset catalog and the survivor
 * definitions.
 */
using System;
using System.Collections.Generic;

namespace UniversalSurvivorUnlocks;

public sealed class OfficialMissionPresetDescriptor
{
    public string BodyName { get; }
    public string ContentPackIdentifier { get; }
    public string PresetId { get; }
    public string LocalizationKey { get; }
    public int LunarCoinReward { get; }
    public bool AllowDirectUsuWithOriginal { get; }

    /// <summary>
    /// Defaults the AllowDirectUsuWithOriginal flag to false.
    /// </summary>
    internal OfficialMissionPresetDescriptor(
        string bodyName,
        string contentPackIdentifier,
        string presetId,
        string localizationKey,
        int lunarCoinReward)
        : this(bodyName, contentPackIdentifier, presetId, localizationKey, lunarCoinReward, false)
    {
    }

    /// <summary>
    /// Null strings become empty, so readers never see a null property. The reward is stored
    /// without a range check; the validator applies the 0 to 10 range instead.
    /// </summary>
    internal OfficialMissionPresetDescriptor(
        string bodyName,
        string contentPackIdentifier,
        string presetId,
        string localizationKey,
        int lunarCoinReward,
        bool allowDirectUsuWithOriginal)
    {
        BodyName = bodyName ?? "";
        ContentPackIdentifier = contentPackIdentifier ?? "";
        PresetId = presetId ?? "";
        LocalizationKey = localizationKey ?? "";
        LunarCoinReward = lunarCoinReward;
        AllowDirectUsuWithOriginal = allowDirectUsuWithOriginal;
    }
}

public static class OfficialMissionPresetRegistry
{
    /// <summary>
    /// Lookups scan this array in order and return the first match.
    /// </summary>
    private static readonly OfficialMissionPresetDescriptor[] Entries =
    {
        new("DarthVaderBody", "com.PopcornFactory.DarthVaderMod", "creator.official.darthvader.counterorder_66", "official.darthvader", 5, true),
        new("KnightBody", "com.fanto.TheKnight", "creator.official.knight.beyond_the_shell", "official.knight", 4, true),
        new("ShadowBody", "com.ds_gaming.Shadow", "creator.official.shadow.omega_protocol", "official.shadow", 4, true),
        new("SonicBody", "com.ds_gaming.Sonic", "creator.official.sonic.rolling_at_speed_of_sound", "official.sonic", 4, true),
        new("HornetBody", "com.fanto.HornetSilksong", "creator.official.hornet.wind_loom", "official.hornet", 4, true),
        new("IreliaBody", "com.slendykray.BladedancerMod", "creator.official.bladedancer.edge_of_navori", "official.bladedancer", 0),
        new("SoraBody", "com.Dragonyck.Sora", "creator.official.sora.keyblade_chosen", "official.sora", 4),
        new("RalseiBody", "com.GodRayProd.RalseiMod", "creator.official.ralsei.power_of_kindness", "official.ralsei", 3),
        new("JhinBody", "com.seroronin.JhinMod", "creator.official.jhin.fourth_act", "official.jhin", 4),
        new("ScoutBody", "com.kenko.Scout", "creator.official.scout.thermonuclear_thirst", "official.scout", 2),
        new("SpyBody", "com.kenko.Spy", "creator.official.spy.unseen_approach", "official.spy", 3),
        new("RocketSurvivorBody", "com.EnforcerGang.RocketSurvivor", "creator.official.rocket.gravity_optional", "official.rocket", 4),
        new("RobHunkBody", "com.rob.Hunk", "creator.official.hunk.reaper_never_misses", "official.hunk", 5),
        new("RobUltronBody", "com.rob.Ultron", "creator.official.help.reconstruction_clean_v2", "official.help", 3),
        new("TinkatonBody", "com.Dragonyck.Tinkaton", "creator.official.tinkaton.forged_in_scrap", "official.tinkaton", 5),
        new("WooperBody", "com.Dragonyck.Wooper", "creator.official.wooper.back_to_water", "official.wooper", 2),
        new("GwenBody", "com.Dragonyck.Gwen", "creator.official.gwen.threads_and_needles", "official.gwen", 3),
        new("KindredBody", "com.Dragonyck.Kindred", "creator.official.kindred.mark_of_fate", "official.kindred", 4),
        new("SeamstressBody", "com.kenko.Seamstress", "creator.official.seamstress.crimson_thread", "official.seamstress", 3),
        new("BansheeBody", "com.kenko.Banshee", "creator.official.banshee.omen_from_above", "official.banshee", 3),
        new("UnforgivenBody", "com.kenko.Unforgiven", "creator.official.wanderer.last_breath", "official.wanderer", 4),
        new("WarlockBody", "com.kenko.Warlock", "creator.official.warlock.tribute_to_throne", "official.warlock", 4, true),
        new("BayoBody", "com.psyche.BayoMod", "creator.official.bayonetta.dance_without_wounds", "official.bayonetta", 4),
        new("AH64Body", "com.JohnstonStu.AH64", "creator.official.ah64.air_supremacy", "official.ah64", 10),
        new("MinerBody", "DiggerUnearthed.DiggerContent", "creator.official.miner.excavation", "official.miner", 3, true)
    };

    /// <summary>
    /// Evaluated on every read, so each access reflects the current detection state and builds a
    /// new object. Two reads give equal contents but different references.
    /// </summary>
    private static OfficialMissionPresetDescriptor CWTDescriptor => CWTCampaignIdentity.Detected
        ? new OfficialMissionPresetDescriptor(CWTCampaignIdentity.BodyName, CWTCampaignIdentity.ContentPackIdentifier, "creator.official.celestialwar_tank.steel_campaign", "official.celestial_war_tank", 10)
        : null;

    /// <summary>
    /// Uses the same inclusion rule as GetAll, so Count equals GetAll().Count as long as detection
    /// does not change between the two calls.
    /// </summary>
    public static int Count => Entries.Length + (CWTDescriptor == null ? 0 : 1);

    /// <summary>
    /// Returns a new list on each call, so a caller may change it without touching the table.
    /// </summary>
    public static List<OfficialMissionPresetDescriptor> GetAll()
    {
        var all = new List<OfficialMissionPresetDescriptor>(Entries);
        if (CWTDescriptor != null) all.Add(CWTDescriptor);
        return all;
    }

    public static bool IsOfficialPresetId(string presetId)
    {
        return TryGetByPresetId(presetId, out _);
    }

    /// <summary>
    /// True only when the body and source resolve to a flagged descriptor and the preset id either
    /// is blank or matches that descriptor after trimming, ignoring case. A blank preset id
    /// therefore accepts any flagged body.
    /// </summary>
    public static bool AllowsDirectUsuWithOriginal(string bodyName, string contentPackIdentifier, string presetId)
    {
        return TryResolve(bodyName, contentPackIdentifier, out var descriptor)
            && descriptor != null
            && descriptor.AllowDirectUsuWithOriginal
            && (string.IsNullOrWhiteSpace(presetId) || string.Equals(descriptor.PresetId, presetId.Trim(), StringComparison.OrdinalIgnoreCase));
    }

    /// <summary>
    /// Trims the id and compares it ignoring case, checking the fixed table before the campaign
    /// descriptor. Null or blank input returns false.
    /// </summary>
    public static bool TryGetByPresetId(string presetId, out OfficialMissionPresetDescriptor descriptor)
    {
        descriptor = null;
        string normalized = presetId?.Trim() ?? "";
        if (string.IsNullOrWhiteSpace(normalized)) return false;

        foreach (var entry in Entries)
        {
            if (entry != null && string.Equals(entry.PresetId, normalized, StringComparison.OrdinalIgnoreCase))
            {
                descriptor = entry;
                return true;
            }
        }

        if (CWTDescriptor != null && string.Equals(CWTDescriptor.PresetId, normalized, StringComparison.OrdinalIgnoreCase))
        {
            descriptor = CWTDescriptor;
            return true;
        }

        return false;
    }

    /// <summary>
    /// Resolves in three passes. First comes an exact match, with the body compared exactly and the
    /// source ignoring case. Next, for four named bodies only, the body is matched ignoring case
    /// and the source is ignored. Last comes the campaign descriptor. A blank body or source
    /// returns false at once.
    /// </summary>
    public static bool TryResolve(string bodyName, string contentPackIdentifier, out OfficialMissionPresetDescriptor descriptor)
    {
        descriptor = null;
        string body = bodyName?.Trim() ?? "";
        string source = contentPackIdentifier?.Trim() ?? "";
        if (string.IsNullOrWhiteSpace(body) || string.IsNullOrWhiteSpace(source)) return false;

        for (int i = 0; i < Entries.Length; i++)
        {
            var entry = Entries[i];
            if (entry == null) continue;
            if (string.Equals(entry.BodyName, body, StringComparison.Ordinal)
                && string.Equals(entry.ContentPackIdentifier, source, StringComparison.OrdinalIgnoreCase))
            {
                descriptor = entry;
                return true;
            }
        }

        // This fallback builds a new descriptor that carries the caller's trimmed source instead
        // of the table's. So one of these bodies paired with any other non-blank source still
        // resolves to the table's preset, key, reward and flag.
        if (string.Equals(body, "DarthVaderBody", StringComparison.OrdinalIgnoreCase)
            || string.Equals(body, "KnightBody", StringComparison.OrdinalIgnoreCase)
            || string.Equals(body, "HornetBody", StringComparison.OrdinalIgnoreCase)
            || string.Equals(body, "SonicBody", StringComparison.OrdinalIgnoreCase))
        {
            for (int i = 0; i < Entries.Length; i++)
            {
                var entry = Entries[i];
                if (entry != null && string.Equals(entry.BodyName, body, StringComparison.OrdinalIgnoreCase))
                {
                    descriptor = new OfficialMissionPresetDescriptor(body, source, entry.PresetId, entry.LocalizationKey, entry.LunarCoinReward, entry.AllowDirectUsuWithOriginal);
                    return true;
                }
            }
        }

        // Body and source both compare ignoring case here, unlike the exact body match in the
        // first pass.
        if (CWTDescriptor != null
            && string.Equals(CWTDescriptor.BodyName, body, StringComparison.OrdinalIgnoreCase)
            && string.Equals(CWTDescriptor.ContentPackIdentifier, source, StringComparison.OrdinalIgnoreCase))
        {
            descriptor = CWTDescriptor;
            return true;
        }

        return false;
    }
}
