using System;

namespace UniversalSurvivorUnlocks
{
    /// <summary>
    /// Picks the tank survivor from modded survivors by display name, or by pack or assembly naming
    /// plus "tank" in the body or internal name. BodyName stays "TankBody" until a match.
    /// </summary>
    internal static class CWTCampaignIdentity
    {
        internal static bool Detected { get; private set; }
        internal static string BodyName { get; private set; } = "TankBody";
        internal static string ContentPackIdentifier { get; private set; } = "";

        internal static bool Observe(SurvivorInfo info)
        {
            if (info == null || !info.IsModded || string.IsNullOrWhiteSpace(info.BodyName)) return false;
            string display = (info.DisplayName ?? "").ToLowerInvariant();
            string pack = (info.ContentPackIdentifier ?? "").ToLowerInvariant();
            string asm = (info.SourceAssembly ?? "").ToLowerInvariant();
            string internalName = (info.InternalName ?? "").ToLowerInvariant();
            // The exclusions are checked first, so related vehicles that also mention "tank" or
            // "celestial" are never picked.
            if (display.Contains("mega") || display.Contains("scout car") || display.Contains("helicopter") || internalName.Contains("mega")) return false;
            bool identityMatches = display.Contains("celestial war tank") || (display.Contains("celestial") && display.Contains("tank"));
            bool separatedInternalMatches = (pack.Contains("samplemodder") || pack.Contains("celestial") || asm.Contains("celestial")) && (info.BodyName.IndexOf("tank", StringComparison.OrdinalIgnoreCase) >= 0 || internalName.Contains("tank"));
            if (!identityMatches && !separatedInternalMatches) return false;
            // Each match overwrites the last one, so the last match observed wins.
            BodyName = info.BodyName;
            ContentPackIdentifier = info.ContentPackIdentifier ?? "";
            // Detected is reassigned on every match. A match with a blank pack identifier still
            // updates BodyName and returns true, but it leaves IsBody false.
            Detected = !string.IsNullOrWhiteSpace(ContentPackIdentifier);
            return true;
        }
        internal static bool IsBody(string bodyName) => Detected && string.Equals(bodyName, BodyName, StringComparison.OrdinalIgnoreCase);
    }
}
