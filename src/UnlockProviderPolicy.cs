/*
 * Picks which unlock provider governs a survivor from three inputs: the original-unlock text
 * stored on its JSON entry, the content's unlock source, and an optional mission config.
 * HasStoredOriginalUnlock is the base check that the other methods build on. The two
 * ResolveEffectiveProvider overloads differ in how they learn that an original unlock exists. The
 * first takes that answer precomputed, for example from IsOriginalAvailable, while the second
 * works it out from the content source.
 */
using System;

namespace UniversalSurvivorUnlocks
{
    public static class UnlockProviderPolicy
    {
        public static bool HasStoredOriginalUnlock(SurvivorJsonEntry entry)
        {
            if (entry == null)
                return false;

            // Trimming first means text such as " none " counts as a placeholder. A null field
            // becomes empty and is rejected by the blank check below.
            string stored = entry.OriginalUnlock?.Trim() ?? "";
            if (string.IsNullOrWhiteSpace(stored))
                return false;

            // Placeholder words match case-insensitively, so "NONE" also counts as no unlock,
            // while any other non-blank text counts as a stored unlock.
            return !string.Equals(stored, "Ninguno", StringComparison.OrdinalIgnoreCase) &&
                   !string.Equals(stored, "None", StringComparison.OrdinalIgnoreCase) &&
                   !string.Equals(stored, "Null", StringComparison.OrdinalIgnoreCase);
        }

        public static bool IsOriginalContentSource(SurvivorContentUnlockSource source)
        {
            return source == SurvivorContentUnlockSource.Original ||
                   source == SurvivorContentUnlockSource.UnlockedByDefault;
        }

        public static bool IsOriginalAvailable(
            SurvivorJsonEntry entry,
            SurvivorContentUnlockSource contentSource)
        {
            return HasStoredOriginalUnlock(entry) || IsOriginalContentSource(contentSource);
        }

        public static UnlockProviderKind ResolveEffectiveProvider(
            SurvivorJsonEntry entry,
            bool originalAvailable)
        {
            // A null entry, Challenge or MissionConfig all fall through to the path without a
            // config.
            var mc = entry?.Challenge?.MissionConfig;
            if (mc != null)
            {
                // When a config exists, Original is chosen only under AutomaticFallback with an
                // original available. In every other case the config's own provider wins.
                if (mc.EffectiveSelectionMode == UnlockSelectionMode.AutomaticFallback && originalAvailable)
                    return UnlockProviderKind.Original;

                return mc.EffectiveProvider;
            }

            return originalAvailable
                ? UnlockProviderKind.Original
                : UnlockProviderKind.USU;
        }

        public static UnlockProviderKind ResolveEffectiveProvider(
            SurvivorJsonEntry entry,
            SurvivorContentUnlockSource contentSource)
        {
            // UnlockedByDefault wins before any config is read. In the other overload, a config
            // can still override it.
            if (contentSource == SurvivorContentUnlockSource.UnlockedByDefault)
                return UnlockProviderKind.Original;

            var mc = entry?.Challenge?.MissionConfig;
            if (mc != null)
            {
                // Only stored text triggers the fallback here. For example, an AutomaticFallback
                // config with no stored text and source Original returns mc.EffectiveProvider.
                if (mc.EffectiveSelectionMode == UnlockSelectionMode.AutomaticFallback &&
                    HasStoredOriginalUnlock(entry))
                    return UnlockProviderKind.Original;

                return mc.EffectiveProvider;
            }

            if (HasStoredOriginalUnlock(entry))
                return UnlockProviderKind.Original;

            if (contentSource == SurvivorContentUnlockSource.Original)
                return UnlockProviderKind.Original;

            return UnlockProviderKind.USU;
        }

        /// <summary>
        /// Never yields UnlockedByDefault, because stored text maps only to the two unlock-system
        /// states.
        /// </summary>
        public static OriginalUnlockState ResolveStoredOriginalState(SurvivorJsonEntry entry)
        {
            return HasStoredOriginalUnlock(entry)
                ? OriginalUnlockState.HasUnlockSystem
                : OriginalUnlockState.NoUnlockSystem;
        }

        public static UnlockProviderKind ResolveProviderAfterRestore(OriginalUnlockState originalState)
        {
            // NoUnlockSystem, and any other state, resolve to USU.
            return originalState == OriginalUnlockState.HasUnlockSystem ||
                   originalState == OriginalUnlockState.UnlockedByDefault
                ? UnlockProviderKind.Original
                : UnlockProviderKind.USU;
        }

        public static bool IsUsuFamily(UnlockProviderKind provider)
        {
            // Community is grouped with USU, so callers treat both as non-original providers.
            return provider == UnlockProviderKind.USU || provider == UnlockProviderKind.Community;
        }
    }
}
