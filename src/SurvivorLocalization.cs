using System;
using System.Text;

namespace UniversalSurvivorUnlocks
{
    /// <summary>
    /// Claves de texto de los desafíos oficiales: un desafío oficial toma su nombre y descripción de
    /// la localización integrada (su localizationKey del registro), no del texto del archivo.
    /// </summary>
    public static class SurvivorLocalization
    {
        /// <summary>"USU_OFFICIAL_" and the body name in capitals, letters and digits only.</summary>
        public static string GetOfficialTokenPrefix(string bodyName)
        {
            StringBuilder builder = new StringBuilder("USU_OFFICIAL_");
            foreach (char c in (bodyName ?? "").Trim())
            {
                if (char.IsLetterOrDigit(c))
                {
                    builder.Append(char.ToUpperInvariant(c));
                }
            }

            return builder.ToString();
        }

        public static bool UsesBuiltInLocalization(string body, SurvivorChallengeJson challenge)
        {
            string key = challenge?.LocalizationKey?.Trim() ?? "";
            if (key.Length == 0 || string.IsNullOrWhiteSpace(body))
            {
                return false;
            }

            foreach (OfficialMissionPresetDescriptor descriptor in OfficialMissionPresetRegistry.GetAll())
            {
                if (string.Equals(descriptor.BodyName, body.Trim(), StringComparison.OrdinalIgnoreCase) &&
                    string.Equals(descriptor.LocalizationKey, key, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }

            return false;
        }
    }
}
