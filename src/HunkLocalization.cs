/*
 * Holds one Spanish description of HUNK as a verbatim literal, so its line breaks and its inline
 * colour tag reach the game exactly as they are written in the source.
 */
namespace UniversalSurvivorUnlocks
{
    internal static class HunkLocalization
    {
        /// <summary>
        /// The text ends after the last hint with a line break and an empty line, and that trailing
        /// space is part of the value.
        /// </summary>
        internal static readonly string HunkSpanishDescription =
@"HUNK es un infiltrador de élite que porta un gran arsenal de armas obtenidas mediante OSP (aprovisionamiento en el sitio).<color=#CCD3E0>

< ! > Usa tu Cuchillo de combate contra enemigos más débiles para conservar munición.

< ! > Asegurar la Muestra del virus G te otorgará una tarjeta, permitiéndote acceder a cajas de armas en cada escenario.

< ! > Usa Paso rápido cerca de un enemigo que ataque o de un proyectil para realizar una Esquiva perfecta; después, ejecuta un Contraataque con la Primaria.

< ! > La munición es escasa, pero puede encontrarse en cofres abiertos. Las cargas de Secundaria y la reducción de enfriamiento también afectan a la munición.

< ! > Esto es la guerra. Sobrevivir es tu responsabilidad.

";
    }
}
