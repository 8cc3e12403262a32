/*
 * Checks in one pass that the official mission table, the visible official and legacy libraries,
 * the built-in preset catalog and the survivor definitions agree with each other. Validate walks
 * each descriptor from OfficialMissionPresetRegistry and cross-checks it against the catalog
 * preset, the definition registry and a freshly prepared challenge, then checks the legacy list on
 * its own. No check returns early; each one only clears a shared flag, so a single call logs every
 * problem it finds. It then logs one summary line and returns true only when no check fired.
 */
using System;
using System.Collections.Generic;
using BepInEx.Logging;

namespace UniversalSurvivorUnlocks;

public static class MissionAuthorityIntegrityValidator
{
    /// <summary>
    /// Base official count; Validate adds one when the optional campaign identity is detected, so
    /// 23 becomes 24.
    /// </summary>
    private const int ExpectedOfficialCount = 23;
    /// <summary>
    /// Exact size the legacy list must have; a list that is either shorter or longer fails.
    /// </summary>
    private const int ExpectedLegacyCount = 12;

    /// <summary>
    /// Returns false without logging when logger is null, since every other outcome is reported
    /// through it. The official argument is checked only by its count; the per-entry checks run on
    /// the registry's own list.
    /// </summary>
    public static bool Validate(
        ManualLogSource logger,
        IReadOnlyList<MissionPreset> official,
        IReadOnlyList<MissionPreset> legacy)
    {
        if (logger == null) return false;

        bool valid = true;
        int expectedOfficial = ExpectedOfficialCount + (CWTCampaignIdentity.Detected ? 1 : 0);
        var registry = OfficialMissionPresetRegistry.GetAll();

        // Registry size and visible library size are checked separately, so a library that drops
        // an entry is caught even when the registry itself is complete.
        if (registry.Count != expectedOfficial)
        {
            valid = false;
            logger.LogWarning(
                "[MISSION AUTHORITY] Cantidad oficial inesperada | " +
                $"Esperada: {expectedOfficial} | Registry: {registry.Count}");
        }

        if (official == null || official.Count != expectedOfficial)
        {
            valid = false;
            logger.LogWarning(
                "[MISSION AUTHORITY] Biblioteca oficial incompleta | " +
                $"Esperada: {expectedOfficial} | Visible: {official?.Count ?? 0}");
        }

        if (legacy == null || legacy.Count != ExpectedLegacyCount)
        {
            valid = false;
            logger.LogWarning(
                "[MISSION AUTHORITY] Cantidad Legacy inesperada | " +
                $"Esperada: {ExpectedLegacyCount} | Encontrada: {legacy?.Count ?? 0}");
        }

        // Preset ids and bindings compare ignoring case, but body names compare exactly. So two
        // bodies that differ only in case and share a source pass the body set but collide as
        // bindings.
        var presetIds = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        var bodies = new HashSet<string>(StringComparer.Ordinal);
        var bindings = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        int directExceptionCount = 0;

        for (int i = 0; i < registry.Count; i++)
        {
            var descriptor = registry[i];
            if (descriptor == null)
            {
                valid = false;
                logger.LogWarning("[MISSION AUTHORITY] Descriptor oficial null.");
                continue;
            }

            string presetId = descriptor.PresetId?.Trim() ?? "";
            string body = descriptor.BodyName?.Trim() ?? "";
            string source = descriptor.ContentPackIdentifier?.Trim() ?? "";
            string locKey = descriptor.LocalizationKey?.Trim() ?? "";

            // A descriptor with any blank field is logged and skipped, so it never enters the
            // duplicate sets and gets none of the later checks.
            if (string.IsNullOrWhiteSpace(presetId) ||
                string.IsNullOrWhiteSpace(body) ||
                string.IsNullOrWhiteSpace(source) ||
                string.IsNullOrWhiteSpace(locKey))
            {
                valid = false;
                logger.LogWarning(
                    $"[MISSION AUTHORITY] Descriptor oficial incompleto | Body: {body} | Preset: {presetId} | Source: {source}");
                continue;
            }

            if (!presetIds.Add(presetId))
            {
                valid = false;
                logger.LogWarning($"[MISSION AUTHORITY] Preset oficial duplicado | {presetId}");
            }

            if (!bodies.Add(body))
            {
                valid = false;
                logger.LogWarning($"[MISSION AUTHORITY] Body oficial duplicado | {body}");
            }

            string binding = $"{body}|{source}";
            if (!bindings.Add(binding))
            {
                valid = false;
                logger.LogWarning($"[MISSION AUTHORITY] Binding Body/Source duplicado | {binding}");
            }

            // Rewards from 0 to 10 inclusive pass; for example 10 passes, while 11 or -1 fails.
            if (descriptor.LunarCoinReward < 0 || descriptor.LunarCoinReward > 10)
            {
                valid = false;
                logger.LogWarning(
                    $"[MISSION AUTHORITY] Recompensa fuera de rango | Body: {body} | Reward: {descriptor.LunarCoinReward}");
            }

            var preset = BuiltInMissionPresetCatalog.Get(presetId);
            // The catalog preset must exist, be assignable, not be legacy, be in the
            // CharacterRecipe category and target this body with exact case. The description check
            // runs only when all of these hold, because it needs a non-null preset.
            bool properOfficialMission = preset != null &&
                                         MissionPresetLibraryService.IsAssignable(preset) &&
                                         !preset.IsLegacy &&
                                         string.Equals(preset.Category, "CharacterRecipe", StringComparison.OrdinalIgnoreCase) &&
                                         string.Equals(preset.TargetBody ?? "", body, StringComparison.Ordinal);

            if (!properOfficialMission)
            {
                valid = false;
                logger.LogWarning(
                    $"[MISSION AUTHORITY] Misión oficial inválida o desalineada | Body: {body} | Preset: {presetId}");
            }
            else if (!ValidateVisibleDescription(preset, logger))
            {
                valid = false;
            }

            if (!HasMatchingDefinition(body, source))
            {
                valid = false;
                logger.LogWarning($"[MISSION AUTHORITY] Descriptor sin Definition coincidente | Body: {body} | Source: {source}");
            }

            if (!ValidatePreparedChallenge(descriptor, logger)) valid = false;

            // Every flagged descriptor is counted, expected or not, so the comparison with 2 below
            // also catches a missing one. For example, the two expected pairs plus one other
            // flagged entry give that entry its own warning, and the total of 3 adds a second
            // warning.
            if (descriptor.AllowDirectUsuWithOriginal)
            {
                directExceptionCount++;
                bool expected =
                    (string.Equals(body, "MinerBody", StringComparison.Ordinal) && string.Equals(presetId, "creator.official.miner.excavation", StringComparison.OrdinalIgnoreCase)) ||
                    (string.Equals(body, "WarlockBody", StringComparison.Ordinal) && string.Equals(presetId, "creator.official.warlock.tribute_to_throne", StringComparison.OrdinalIgnoreCase));
                if (!expected)
                {
                    valid = false;
                    logger.LogWarning($"[MISSION AUTHORITY] Excepción Original ↔ USU inesperada | Body: {body} | Preset: {presetId}");
                }
            }
        }

        if (directExceptionCount != 2)
        {
            valid = false;
            logger.LogWarning(
                "[MISSION AUTHORITY] Excepciones directas Original ↔ USU inesperadas | " +
                $"Esperadas: 2 (Miner, Warlock) | Encontradas: {directExceptionCount}");
        }

        // Runs after the loop, so it cannot cut it short. A null legacy list fails here as well as
        // in the count check above.
        if (!ValidateLegacyIsolation(legacy, logger)) valid = false;

        if (valid)
        {
            logger.LogInfo(
                "[MISSION AUTHORITY] Integridad final OK | " +
                $"Oficiales: {expectedOfficial} | " +
                $"Legacy: {ExpectedLegacyCount} | " +
                "Original ↔ USU directo: Miner, Warlock");
        }
        else
        {
            logger.LogWarning("[MISSION AUTHORITY] Integridad final INCOMPLETA. Revisar warnings anteriores antes de continuar.");
        }

        return valid;
    }

    /// <summary>
    /// Builds the challenge for this body and source and requires it to be an enabled MissionV2
    /// challenge. It must use the USU provider in automatic-fallback mode, take this exact preset
    /// as its base, and match the descriptor's localization key and reward. Any exception is logged
    /// and turned into false, so one broken preset cannot abort Validate.
    /// </summary>
    private static bool ValidatePreparedChallenge(OfficialMissionPresetDescriptor descriptor, ManualLogSource logger)
    {
        try
        {
            if (!SurvivorChallengePresets.TryCreatePreset(descriptor.BodyName, descriptor.ContentPackIdentifier, out var challenge) || challenge == null)
            {
                logger.LogWarning($"[MISSION AUTHORITY] No se pudo preparar challenge oficial | Body: {descriptor.BodyName} | Preset: {descriptor.PresetId}");
                return false;
            }

            var cfg = challenge.MissionConfig;
            bool valid = challenge.Enabled
                         && string.Equals(challenge.Type, "MissionV2", StringComparison.Ordinal)
                         && challenge.Mission != null
                         && cfg != null
                         && cfg.Provider == UnlockProviderKind.USU
                         && cfg.SelectionMode == UnlockSelectionMode.AutomaticFallback
                         && string.Equals(cfg.Source, "Preset", StringComparison.OrdinalIgnoreCase)
                         && string.Equals(cfg.BasePresetId, descriptor.PresetId, StringComparison.OrdinalIgnoreCase)
                         && string.Equals(challenge.LocalizationKey, descriptor.LocalizationKey, StringComparison.OrdinalIgnoreCase)
                         && challenge.LunarCoinReward == descriptor.LunarCoinReward
                         && SurvivorLocalization.UsesBuiltInLocalization(descriptor.BodyName, challenge);

            if (!valid)
            {
                logger.LogWarning($"[MISSION AUTHORITY] Challenge preparado desalineado | Body: {descriptor.BodyName} | Preset: {descriptor.PresetId}");
            }

            return valid;
        }
        catch (Exception ex)
        {
            logger.LogWarning($"[MISSION AUTHORITY] Excepción validando challenge oficial | Body: {descriptor.BodyName} | Preset: {descriptor.PresetId} | {ex.Message}");
            return false;
        }
    }

    /// <summary>
    /// Turns CRLF into LF, then allows at most two lines of at most 50 characters each. For
    /// example, "ab\r\ncd" splits into two lines and passes, while a single 51-character line
    /// fails. A null or empty description splits into one empty line and passes, because Split
    /// always returns at least one element.
    /// </summary>
    private static bool ValidateVisibleDescription(MissionPreset preset, ManualLogSource logger)
    {
        if (preset == null) return false;
        string normalized = preset.Description ?? "";
        string[] lines = normalized
            .Replace("\r", "")
            .Split('\n');

        bool valid = lines.Length > 0 && lines.Length <= 2;
        for (int i = 0; i < lines.Length; i++)
        {
            if (lines[i].Length > 50)
            {
                valid = false;
            }
        }

        if (!valid)
        {
            logger.LogWarning(
                "[MISSION AUTHORITY] Descripción oficial fuera del contrato visual | " +
                $"Preset: {preset.PresetId} | Líneas: {lines.Length} | " +
                "Máximo: 2 líneas / 50 caracteres por línea");
        }

        return valid;
    }

    /// <summary>
    /// True only when exactly one definition matches, comparing the body exactly and the source
    /// ignoring case. Zero matches fail, and so do duplicate registrations; null entries are
    /// skipped.
    /// </summary>
    private static bool HasMatchingDefinition(string bodyName, string source)
    {
        var definitions = SurvivorDefinitionRegistry.Registered;
        int count = 0;
        for (int i = 0; i < definitions.Count; i++)
        {
            var def = definitions[i];
            if (def == null) continue;
            if (string.Equals(def.BodyName, bodyName, StringComparison.Ordinal)
                && string.Equals(def.SourceIdentifier, source, StringComparison.OrdinalIgnoreCase))
            {
                count++;
            }
        }
        return count == 1;
    }

    /// <summary>
    /// Each legacy preset must have an id, be marked legacy, not be assignable and not reuse an
    /// official preset id. Ids must also be unique after trimming, ignoring case. A null list
    /// returns false without a warning of its own.
    /// </summary>
    private static bool ValidateLegacyIsolation(IReadOnlyList<MissionPreset> legacy, ManualLogSource logger)
    {
        if (legacy == null) return false;

        bool valid = true;
        var ids = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        for (int i = 0; i < legacy.Count; i++)
        {
            var preset = legacy[i];
            if (preset == null
                || string.IsNullOrWhiteSpace(preset.PresetId)
                || !preset.IsLegacy
                || MissionPresetLibraryService.IsAssignable(preset)
                || OfficialMissionPresetRegistry.IsOfficialPresetId(preset?.PresetId))
            {
                valid = false;
                logger.LogWarning($"[MISSION AUTHORITY] Preset Legacy fuera de aislamiento | Preset: {preset?.PresetId ?? "<null>"}");
                continue;
            }

            // Trimmed first, so " a" and "a " count as the same id.
            if (!ids.Add(preset.PresetId.Trim()))
            {
                valid = false;
                logger.LogWarning($"[MISSION AUTHORITY] ID Legacy duplicado | {preset.PresetId}");
            }
        }

        return valid;
    }
}
