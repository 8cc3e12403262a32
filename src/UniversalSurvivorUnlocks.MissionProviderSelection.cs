/*
 * Works out, for one survivor entry, which unlock provider is active and which USU mission preset
 * can be offered or assigned. The two Resolve methods differ only in how they decide whether the
 * original unlock is available and which provider is effective: one uses the stored entry, the
 * other a content profile. Both then hand off to BuildState. BuildState fills a
 * MissionProviderSelectionState from the entry's mission config, the slot store, the official
 * preset registry and the preset library. The state's boolean properties are all derived from
 * those filled values.
 */
using Newtonsoft.Json.Linq;
using RoR2;
using System;

namespace UniversalSurvivorUnlocks;

/// <summary>
/// Setters are internal, so code outside the assembly can only read the computed selection.
/// </summary>
public sealed class MissionProviderSelectionState
{
    public UnlockProviderKind ActiveProvider { get; internal set; }
    public bool OriginalAvailable { get; internal set; }
    public bool CustomAvailable { get; internal set; }
    public bool GeneratedAvailable { get; internal set; }
    public OfficialMissionPresetDescriptor DirectUsuDescriptor { get; internal set; }
    public MissionPreset DirectUsuPreset { get; internal set; }
    public MissionPreset RememberedPreset { get; internal set; }
    public MissionPreset UsuTargetPreset { get; internal set; }
    public string ActiveSource { get; internal set; } = "";
    public string RememberedPresetId { get; internal set; } = "";
    public string UsuTargetPresetId { get; internal set; } = "";
    public bool DirectUsuAlternativeDeclared => DirectUsuDescriptor != null && DirectUsuDescriptor.AllowDirectUsuWithOriginal;
    /// <summary>
    /// Requires all three of the following: the descriptor allows direct USU, the library returned
    /// the preset, and the descriptor's id is not blank.
    /// </summary>
    public bool DirectUsuPresetAvailable => DirectUsuAlternativeDeclared && DirectUsuPreset != null && !string.IsNullOrWhiteSpace(DirectUsuDescriptor?.PresetId);
    public bool RememberedUsuPresetAvailable => RememberedPreset != null && !string.IsNullOrWhiteSpace(RememberedPresetId);
    public bool UsuTargetAvailable => UsuTargetPreset != null && !string.IsNullOrWhiteSpace(UsuTargetPresetId);
    /// <summary>
    /// USU may be offered when no original unlock is available, or when the descriptor explicitly
    /// allows direct USU alongside the original.
    /// </summary>
    public bool CanOfferUsuProvider => !OriginalAvailable || DirectUsuAlternativeDeclared;
    public bool CanSelectUsuImmediately => UsuTargetAvailable;
    /// <summary>
    /// Generated missions belong to the USU family but are told apart by a case-insensitive Source
    /// of "Generated". IsUsuActive excludes them, so at most one of the two flags is true.
    /// </summary>
    public bool IsGeneratedActive =>
        UnlockProviderPolicy.IsUsuFamily(ActiveProvider) &&
        string.Equals(ActiveSource, "Generated", StringComparison.OrdinalIgnoreCase);
    public bool IsCustomActive => ActiveProvider == UnlockProviderKind.Custom;
    public bool IsUsuActive => UnlockProviderPolicy.IsUsuFamily(ActiveProvider) && !IsGeneratedActive;
}

public static class MissionProviderSelectionPolicy
{
    public static MissionProviderSelectionState ResolveFromStoredEntry(SurvivorJsonEntry entry)
    {
        bool originalAvailable = UnlockProviderPolicy.HasStoredOriginalUnlock(entry);
        UnlockProviderKind activeProvider = UnlockProviderPolicy.ResolveEffectiveProvider(entry, originalAvailable);
        return BuildState(entry, activeProvider, originalAvailable);
    }

    public static MissionProviderSelectionState ResolveFromContentProfile(
        SurvivorJsonEntry entry,
        SurvivorContentUnlockSource contentSource)
    {
        bool originalAvailable = UnlockProviderPolicy.IsOriginalAvailable(entry, contentSource);
        UnlockProviderKind activeProvider = UnlockProviderPolicy.ResolveEffectiveProvider(entry, contentSource);
        return BuildState(entry, activeProvider, originalAvailable);
    }

    public static bool CanAssignUsuPreset(SurvivorJsonEntry entry, string presetId)
    {
        if (entry == null) return false;
        // Without a stored original unlock, any preset id is accepted, including a blank one.
        if (!UnlockProviderPolicy.HasStoredOriginalUnlock(entry)) return true;
        return IsOfficialUsuPresetForEntry(entry, presetId) ||
               IsDirectOfficialUsuPreset(entry, presetId);
    }

    public static bool IsOfficialUsuPresetForEntry(SurvivorJsonEntry entry, string presetId)
    {
        if (entry == null ||
            string.IsNullOrWhiteSpace(presetId) ||
            !OfficialMissionPresetRegistry.TryResolve(
                entry.BodyName,
                entry.Source,
                out OfficialMissionPresetDescriptor descriptor) ||
            descriptor == null)
        {
            return false;
        }

        // The caller's id is trimmed and compared ignoring case; the descriptor's id is compared
        // as stored.
        return string.Equals(
            descriptor.PresetId,
            presetId.Trim(),
            StringComparison.OrdinalIgnoreCase);
    }

    public static bool IsDirectOfficialUsuPreset(SurvivorJsonEntry entry, string presetId)
    {
        if (entry == null) return false;
        return OfficialMissionPresetRegistry.AllowsDirectUsuWithOriginal(
            entry.BodyName,
            entry.Source,
            presetId);
    }

    public static bool TryResolveDirectOfficialUsuDescriptor(
        SurvivorJsonEntry entry,
        out OfficialMissionPresetDescriptor descriptor)
    {
        descriptor = null;
        if (entry == null) return false;
        // Succeeds only for a resolved descriptor that allows direct USU with the original unlock
        // and has a non-blank PresetId.
        return OfficialMissionPresetRegistry.TryResolve(
            entry.BodyName,
            entry.Source,
            out descriptor) &&
            descriptor != null &&
            descriptor.AllowDirectUsuWithOriginal &&
            !string.IsNullOrWhiteSpace(descriptor.PresetId);
    }

    private static MissionProviderSelectionState BuildState(
        SurvivorJsonEntry entry,
        UnlockProviderKind activeProvider,
        bool originalAvailable)
    {
        // A null entry still yields a state carrying the given provider and original flag. Its
        // availability flags are false and its preset fields stay null.
        MissionConfiguration missionConfig = entry?.Challenge?.MissionConfig;
        var state = new MissionProviderSelectionState
        {
            ActiveProvider = activeProvider,
            OriginalAvailable = originalAvailable,
            ActiveSource = missionConfig?.Source ?? "",
            CustomAvailable = MissionProviderSlotStore.HasCustomMission(entry?.Challenge),
            GeneratedAvailable = MissionProviderSlotStore.HasGeneratedMission(entry?.Challenge)
        };

        if (entry == null) return state;

        if (TryResolveDirectOfficialUsuDescriptor(entry, out OfficialMissionPresetDescriptor directDescriptor))
        {
            state.DirectUsuDescriptor = directDescriptor;
            // The descriptor is stored even when the library lacks its preset.
            // DirectUsuAlternativeDeclared can therefore be true while DirectUsuPresetAvailable is
            // false.
            if (MissionPresetLibraryService.TryGetAssignableMissionPreset(
                    directDescriptor.PresetId,
                    out MissionPreset directPreset) &&
                directPreset != null)
            {
                state.DirectUsuPreset = directPreset;
            }
        }

        // The slot store's remembered id is the saved UsuPresetId, falling back to a BasePresetId
        // that does not start with "generated.".
        string rememberedPresetId =
            MissionProviderSlotStore.ResolveRememberedUsuPresetId(entry.Challenge);
        state.RememberedPresetId = rememberedPresetId;
        if (!string.IsNullOrWhiteSpace(rememberedPresetId) &&
            MissionPresetLibraryService.TryGetAssignableMissionPreset(
                rememberedPresetId,
                out MissionPreset rememberedPreset) &&
            rememberedPreset != null)
        {
            state.RememberedPreset = rememberedPreset;
        }

        // The USU target is picked in priority order: first the registry's official preset if the
        // library can assign it, then the direct preset, then the remembered one. For example,
        // with no original unlock and no registry match, the remembered id "x" becomes the target.
        if (OfficialMissionPresetRegistry.TryResolve(
                entry.BodyName,
                entry.Source,
                out OfficialMissionPresetDescriptor officialDescriptor) &&
            officialDescriptor != null &&
            MissionPresetLibraryService.TryGetAssignableMissionPreset(
                officialDescriptor.PresetId,
                out MissionPreset officialPreset) &&
            officialPreset != null)
        {
            // The id is trimmed here, so the target id may differ in whitespace from the
            // descriptor's raw PresetId.
            state.UsuTargetPresetId = officialDescriptor.PresetId?.Trim() ?? "";
            state.UsuTargetPreset = officialPreset;
        }
        else if (state.DirectUsuPresetAvailable)
        {
            state.UsuTargetPresetId = state.DirectUsuDescriptor.PresetId?.Trim() ?? "";
            state.UsuTargetPreset = state.DirectUsuPreset;
        }
        else if (!originalAvailable || CanAssignUsuPreset(entry, state.RememberedPresetId))
        {
            // RememberedPreset may be null when the library could not assign it. In that case
            // UsuTargetAvailable stays false even though an id is set.
            state.UsuTargetPresetId = state.RememberedPresetId;
            state.UsuTargetPreset = state.RememberedPreset;
        }

        return state;
    }
}
