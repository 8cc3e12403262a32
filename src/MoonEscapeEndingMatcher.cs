using System;
using RoR2;

namespace UniversalSurvivorUnlocks
{
    /// <summary>
    /// Tells whether a run ended by escaping the Moon: the game's "MainEnding". Obliteration,
    /// a failed escape and every loss are other endings.
    /// </summary>
    internal static class MoonEscapeEndingMatcher
    {
        private const string MoonEscapeEnding = "MainEnding";

        internal static bool IsMoonEscape(GameEndingDef ending)
        {
            if (ending == null)
            {
                return false;
            }

            return string.Equals((ending.cachedName ?? "").Trim(), MoonEscapeEnding, StringComparison.OrdinalIgnoreCase);
        }
    }
}
