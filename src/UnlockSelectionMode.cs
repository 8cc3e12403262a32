using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace UniversalSurvivorUnlocks
{
    /// <summary>
    /// Cómo se eligió el proveedor: automáticamente o por el jugador.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum UnlockSelectionMode
    {
        AutomaticFallback,
        UserSelected
    }
}
