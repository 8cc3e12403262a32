/*
 * Detect gathers the survivor's catalog info, its Survivors.json entry and that entry's challenge
 * and mission configuration. It then checks four kinds of authority in a fixed order and returns
 * the first that applies, together with a Spanish detail text. None means a generated mission may
 * govern the survivor. FindSurvivor matches the catalog list by body name or by survivor id.
 */
using System;
using System.Collections.Generic;

namespace UniversalSurvivorUnlocks
{
    /// <summary>
    /// Decides whether something other than a generated mission already governs a survivor's
    /// unlock: the game's own unlock, a user's custom mission, an official USU preset or another
    /// USU mission in Survivors.json. A Generated challenge of its own is no authority.
    /// </summary>
    public static class GeneratedMissionAuthorityProbe
    {
        public static GeneratedMissionAuthorityKind Detect(
            IReadOnlyList<SurvivorInfo> survivors,
            string survivorId,
            string bodyName,
            out string detail)
        {
            detail = "";
            SurvivorInfo info = FindSurvivor(survivors, survivorId, bodyName);
            // A blank body name skips the Survivors.json lookup, so only the catalog info can then
            // report an original unlock.
            SurvivorJsonEntry entry = string.IsNullOrWhiteSpace(bodyName) ? null : SurvivorJsonManager.GetEntryAnywhere(bodyName);
            SurvivorChallengeJson challenge = entry?.Challenge;
            MissionConfiguration config = challenge?.MissionConfig;

            // Checked first, so an original unlock outranks a custom mission or an official preset
            // stored for the same body.
            if ((info != null && info.HasOriginalUnlock) || UnlockProviderPolicy.HasStoredOriginalUnlock(entry))
            {
                detail = "Desbloqueo original: " + (entry?.OriginalUnlock ?? "");
                return GeneratedMissionAuthorityKind.OriginalUnlock;
            }

            // Either marker makes the mission Custom: a Source of Custom in any case, or the
            // Custom provider kind.
            if (config != null &&
                (string.Equals(config.Source, "Custom", StringComparison.OrdinalIgnoreCase) ||
                 config.Provider == UnlockProviderKind.Custom))
            {
                detail = "Misión Custom del usuario";
                return GeneratedMissionAuthorityKind.UsuCustom;
            }

            // The installed pack identifier is preferred. When the survivor is missing from the
            // catalog list or has a blank pack, the entry's stored Source is used as the pack.
            string contentPack = !string.IsNullOrWhiteSpace(info?.ContentPackIdentifier) ? info.ContentPackIdentifier : entry?.Source;
            if (OfficialMissionPresetRegistry.TryResolve(bodyName, contentPack, out OfficialMissionPresetDescriptor descriptor))
            {
                detail = "Preset oficial: " + descriptor.PresetId;
                return GeneratedMissionAuthorityKind.UsuOfficialPreset;
            }

            // An enabled challenge that is neither the original placeholder nor a Generated one is
            // a USU mission already in place.
            if (challenge != null && challenge.Enabled &&
                !string.Equals(config?.Source, "Generated", StringComparison.OrdinalIgnoreCase) &&
                !string.Equals(challenge.Type, "Original", StringComparison.OrdinalIgnoreCase) &&
                !string.Equals(challenge.Type, "GeneratedMission", StringComparison.OrdinalIgnoreCase))
            {
                detail = "Misión USU existente: " + (config?.BasePresetId ?? challenge.Type);
                return GeneratedMissionAuthorityKind.ExistingUsuMission;
            }

            // Also reached when the only challenge is disabled, is of type Original or
            // GeneratedMission, or comes from a Generated config.
            return GeneratedMissionAuthorityKind.None;
        }

        private static SurvivorInfo FindSurvivor(IReadOnlyList<SurvivorInfo> survivors, string survivorId, string bodyName)
        {
            if (survivors == null)
                return null;

            for (int i = 0; i < survivors.Count; i++)
            {
                SurvivorInfo info = survivors[i];
                if (info == null)
                    continue;
                // One pass checks both keys on each entry, so an earlier survivor matching by id
                // wins over a later one matching by body name.
                if (!string.IsNullOrWhiteSpace(bodyName) && string.Equals(info.BodyName, bodyName, StringComparison.OrdinalIgnoreCase))
                    return info;
                if (!string.IsNullOrWhiteSpace(survivorId) && string.Equals(SurvivorIdentity.Build(info), survivorId, StringComparison.OrdinalIgnoreCase))
                    return info;
            }

            return null;
        }
    }
}
