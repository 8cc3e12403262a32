using System;

namespace UniversalSurvivorUnlocks
{
    /// <summary>
    /// Id estable de un survivor: "survivor:&lt;source&gt;:&lt;body&gt;" en minúsculas. Sin source se usa
    /// un id de respaldo por cuerpo, que un id con source reemplaza más tarde.
    /// </summary>
    public static class SurvivorIdentity
    {
        private const string Prefix = "survivor:";
        private const string BodyFallbackPrefix = "survivor:body:";

        public static string Build(SurvivorInfo info)
        {
            return info == null ? "" : Build(info.ContentPackIdentifier, info.BodyName);
        }

        public static string Build(string source, string bodyName)
        {
            string body = (bodyName ?? "").Trim().ToLowerInvariant();
            if (body.Length == 0)
            {
                return "";
            }

            string src = (source ?? "").Trim().ToLowerInvariant();
            return src.Length == 0 ? BodyFallbackPrefix + body : Prefix + src + ":" + body;
        }

        public static bool IsBodyFallback(string id)
        {
            return !string.IsNullOrWhiteSpace(id) && id.Trim().StartsWith(BodyFallbackPrefix, StringComparison.OrdinalIgnoreCase);
        }
    }
}
