using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace UniversalSurvivorUnlocks
{
    /// <summary>
    /// Quién gobierna el desbloqueo de un survivor.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum UnlockProviderKind
    {
        Original,
        USU,
        Custom,
        Community
    }
}
