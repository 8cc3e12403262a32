/*
 * Keeps per-survivor copies of the USU preset id, the generated mission and the custom mission
 * inside a challenge's MissionConfiguration, so the active mission can be switched and later
 * brought back. The Capture methods copy from the active challenge into the matching slot, but
 * only when the config's Source names that kind. The Restore methods copy a slot back onto the
 * challenge and set the provider, selection mode and Source, then refresh the slot from the
 * result. A mission counts as valid only when it has at least one route. Copies go through JSON
 * round trips, so slots and the active challenge do not share mission or parameter objects.
 */
using System;
using Newtonsoft.Json.Linq;
using RoR2;

namespace UniversalSurvivorUnlocks;

/// <summary>
/// Gestiona las ranuras independientes de misión usadas por cada survivor.
///
/// Cada ranura conserva una copia completa y reutilizable de su misión
/// correspondiente (USU, Generated o Custom), que puede capturarse desde el
/// estado activo o restaurarse sobre él.
/// </summary>
public static class MissionProviderSlotStore
{
    public static bool HasCustomMission(SurvivorChallengeJson challenge)
    {
        MissionConfiguration config = challenge?.MissionConfig;
        // The bare CustomMission is checked first and the snapshot's mission second, the same
        // order RestoreCustom uses.
        return IsValidMission(config?.CustomMission) ||
               IsValidMission(config?.CustomMissionSnapshot?.Mission);
    }

    public static bool HasGeneratedMission(SurvivorChallengeJson challenge)
    {
        MissionConfiguration config = challenge?.MissionConfig;
        if (config == null) return false;

        // An active generated mission counts even before any snapshot has been captured.
        if (string.Equals(config.Source, "Generated", StringComparison.OrdinalIgnoreCase) &&
            IsValidMission(challenge.Mission))
        {
            return true;
        }

        return IsValidGeneratedSnapshot(config.GeneratedMission);
    }

    public static bool IsGeneratedActiveSource(SurvivorChallengeJson challenge)
    {
        return challenge?.MissionConfig != null &&
               string.Equals(
                   challenge.MissionConfig.Source,
                   "Generated",
                   StringComparison.OrdinalIgnoreCase);
    }

    public static bool IsPresetActiveSource(SurvivorChallengeJson challenge)
    {
        return challenge?.MissionConfig != null &&
               string.Equals(
                   challenge.MissionConfig.Source,
                   "Preset",
                   StringComparison.OrdinalIgnoreCase);
    }

    public static bool IsCustomActiveSource(SurvivorChallengeJson challenge)
    {
        return challenge?.MissionConfig != null &&
               string.Equals(
                   challenge.MissionConfig.Source,
                   "Custom",
                   StringComparison.OrdinalIgnoreCase);
    }

    public static void CaptureActiveUsuPreset(SurvivorChallengeJson challenge)
    {
        MissionConfiguration config = challenge?.MissionConfig;
        if (config == null ||
            !string.Equals(config.Source, "Preset", StringComparison.OrdinalIgnoreCase))
        {
            return;
        }

        string presetId = config.BasePresetId?.Trim() ?? "";
        // Ids starting with "generated." belong to generated missions and are never remembered as
        // a USU preset.
        if (string.IsNullOrWhiteSpace(presetId) ||
            presetId.StartsWith("generated.", StringComparison.OrdinalIgnoreCase))
        {
            return;
        }

        config.UsuPresetId = presetId;
    }

    public static void CaptureActiveGenerated(SurvivorChallengeJson challenge)
    {
        MissionConfiguration config = challenge?.MissionConfig;
        if (config == null ||
            !string.Equals(config.Source, "Generated", StringComparison.OrdinalIgnoreCase) ||
            !IsValidMission(challenge.Mission))
        {
            return;
        }

        // Overwrites any earlier generated snapshot with a fresh copy of the active challenge.
        config.GeneratedMission = CreateGeneratedSnapshot(challenge);
    }

    public static void CaptureActiveCustom(SurvivorChallengeJson challenge)
    {
        MissionConfiguration config = challenge?.MissionConfig;
        if (config == null ||
            !string.Equals(config.Source, "Custom", StringComparison.OrdinalIgnoreCase) ||
            !IsValidMission(challenge.Mission))
        {
            return;
        }

        // The mission is stored twice, as two separate clones: once on its own and once inside the
        // full snapshot.
        config.CustomMission = CloneMission(challenge.Mission);
        config.CustomMissionSnapshot = new CustomMissionSnapshot
        {
            Enabled = challenge.Enabled,
            Name = challenge.Name ?? "",
            Description = challenge.Description ?? "",
            LocalizationKey = challenge.LocalizationKey ?? "",
            LunarCoinReward = challenge.LunarCoinReward,
            Type = challenge.Type ?? "MissionV2",
            Parameters = CloneJObject(challenge.Parameters),
            Mission = CloneMission(challenge.Mission),
            BasePresetId = config.BasePresetId ?? ""
        };
    }

    /// <summary>
    /// Each capture checks Source first, so at most one slot changes per call.
    /// </summary>
    public static void CaptureActiveSlots(SurvivorChallengeJson challenge)
    {
        CaptureActiveUsuPreset(challenge);
        CaptureActiveGenerated(challenge);
        CaptureActiveCustom(challenge);
    }

    public static bool RestoreCustom(SurvivorChallengeJson challenge)
    {
        MissionConfiguration config = challenge?.MissionConfig;
        if (challenge == null || config == null) return false;

        CustomMissionSnapshot snapshot = config.CustomMissionSnapshot;
        // The bare CustomMission is preferred over the snapshot's copy. The other challenge fields
        // still come from the snapshot when one exists.
        MissionDefinition mission = IsValidMission(config.CustomMission)
            ? CloneMission(config.CustomMission)
            : CloneMission(snapshot?.Mission);
        if (!IsValidMission(mission)) return false;

        if (snapshot != null)
        {
            challenge.Enabled = snapshot.Enabled;
            challenge.Name = snapshot.Name ?? "";
            challenge.Description = snapshot.Description ?? "";
            challenge.LocalizationKey = snapshot.LocalizationKey ?? "";
            challenge.LunarCoinReward = snapshot.LunarCoinReward;
            challenge.Type = string.IsNullOrWhiteSpace(snapshot.Type)
                ? "MissionV2"
                : snapshot.Type;
            challenge.Parameters = CloneJObject(snapshot.Parameters);
        }
        else
        {
            // Without a snapshot, Name, Description, LunarCoinReward and Parameters keep their
            // current values; only these three fields are reset.
            challenge.Enabled = true;
            challenge.LocalizationKey = "";
            challenge.Type = "MissionV2";
        }

        challenge.Mission = mission;
        config.Provider = UnlockProviderKind.Custom;
        config.SelectionMode = UnlockSelectionMode.UserSelected;
        config.Source = "Custom";
        config.CustomMission = CloneMission(mission);
        // A blank snapshot BasePresetId leaves the current BasePresetId as it is.
        if (snapshot != null && !string.IsNullOrWhiteSpace(snapshot.BasePresetId))
        {
            config.BasePresetId = snapshot.BasePresetId;
        }

        // With Source now "Custom" and a valid mission, this rebuilds both custom slots from the
        // restored state, including the current BasePresetId.
        CaptureActiveCustom(challenge);
        return true;
    }

    public static bool RestoreGenerated(SurvivorChallengeJson challenge)
    {
        MissionConfiguration config = challenge?.MissionConfig;
        if (challenge == null || config == null) return false;

        GeneratedMissionSnapshot snapshot = config.GeneratedMission;
        if (!IsValidGeneratedSnapshot(snapshot))
        {
            // If the slot is empty but a generated mission is currently active, it is captured
            // first so the restore can proceed.
            if (string.Equals(config.Source, "Generated", StringComparison.OrdinalIgnoreCase) &&
                IsValidMission(challenge.Mission))
            {
                CaptureActiveGenerated(challenge);
                snapshot = config.GeneratedMission;
            }
        }

        if (!IsValidGeneratedSnapshot(snapshot)) return false;

        challenge.Enabled = snapshot.Enabled;
        challenge.Name = snapshot.Name ?? "";
        challenge.Description = snapshot.Description ?? "";
        challenge.LocalizationKey = snapshot.LocalizationKey ?? "";
        challenge.LunarCoinReward = snapshot.LunarCoinReward;
        challenge.Type = string.IsNullOrWhiteSpace(snapshot.Type)
            ? "GeneratedMission"
            : snapshot.Type;
        challenge.Parameters = CloneJObject(snapshot.Parameters);
        challenge.Mission = CloneMission(snapshot.Mission);

        // Generated missions run under the USU provider and are marked by Source "Generated",
        // which the selection state uses to tell them apart from USU presets.
        config.Provider = UnlockProviderKind.USU;
        config.SelectionMode = UnlockSelectionMode.UserSelected;
        config.Source = "Generated";
        // BasePresetId takes the generated id, which CreateGeneratedSnapshot reads back on the
        // next line when it refreshes the slot.
        config.BasePresetId = snapshot.GeneratedId ?? "";
        config.GeneratedMission = CreateGeneratedSnapshot(challenge);
        // Runs last, after the challenge and config are fully updated.
        GeneratedMissionPersistenceFingerprint.Stamp(challenge);
        return true;
    }

    public static string ResolveRememberedUsuPresetId(SurvivorChallengeJson challenge)
    {
        MissionConfiguration config = challenge?.MissionConfig;
        if (config == null) return "";

        // The explicit UsuPresetId wins. For example, with a blank UsuPresetId and a BasePresetId
        // of "generated.abc", the result is "".
        string usuPresetId = config.UsuPresetId?.Trim() ?? "";
        if (!string.IsNullOrWhiteSpace(usuPresetId)) return usuPresetId;

        string basePresetId = config.BasePresetId?.Trim() ?? "";
        if (string.IsNullOrWhiteSpace(basePresetId) ||
            basePresetId.StartsWith("generated.", StringComparison.OrdinalIgnoreCase))
        {
            return "";
        }

        return basePresetId;
    }

    public static void RememberUsuPresetId(SurvivorChallengeJson challenge, string presetId)
    {
        MissionConfiguration config = challenge?.MissionConfig;
        string resolvedId = presetId?.Trim() ?? "";
        // Blank ids are ignored, so this never clears an already remembered preset.
        if (config == null || string.IsNullOrWhiteSpace(resolvedId)) return;
        config.UsuPresetId = resolvedId;
    }

    public static GeneratedMissionSnapshot CreateGeneratedSnapshot(SurvivorChallengeJson challenge)
    {
        if (challenge == null || !IsValidMission(challenge.Mission)) return null;

        // The generated id comes from BasePresetId, then from the "generatedMissionId" parameter,
        // and otherwise is "".
        string generatedId = challenge.MissionConfig?.BasePresetId?.Trim() ?? "";
        if (string.IsNullOrWhiteSpace(generatedId))
        {
            generatedId = challenge.Parameters?
                .Value<string>("generatedMissionId")?
                .Trim() ?? "";
        }

        return new GeneratedMissionSnapshot
        {
            Enabled = challenge.Enabled,
            Name = challenge.Name ?? "",
            Description = challenge.Description ?? "",
            LocalizationKey = challenge.LocalizationKey ?? "",
            LunarCoinReward = challenge.LunarCoinReward,
            Type = challenge.Type ?? "GeneratedMission",
            Parameters = CloneJObject(challenge.Parameters),
            Mission = CloneMission(challenge.Mission),
            GeneratedId = generatedId
        };
    }

    private static bool IsValidGeneratedSnapshot(GeneratedMissionSnapshot snapshot)
    {
        return snapshot != null && IsValidMission(snapshot.Mission);
    }

    private static bool IsValidMission(MissionDefinition mission)
    {
        // A mission with a null or empty route list is treated the same as no mission.
        return mission != null && mission.Routes != null && mission.Routes.Count > 0;
    }

    private static MissionDefinition CloneMission(MissionDefinition mission)
    {
        if (mission == null) return null;
        // Deep copy by JSON round trip; it carries over only what MissionDefinition serializes.
        var token = JToken.FromObject(mission);
        return token.ToObject<MissionDefinition>();
    }

    private static JObject CloneJObject(JObject value)
    {
        // A null input yields an empty JObject, so captured and restored challenges never end up
        // with null Parameters.
        if (value == null) return new JObject();
        var token = JToken.FromObject(value);
        return token.ToObject<JObject>() ?? new JObject();
    }
}
