/*
 * Holds Gwen's fixed Spanish and English survivor descriptions, which GwenDefinition uses for
 * overlays and fallbacks.
 */
namespace UniversalSurvivorUnlocks
{
    internal static class GwenLocalization
    {
        /// <summary>
        /// The "&lt;style=cSub&gt;" and "&lt; ! &gt;" markers are the ones
        /// GwenDefinition.IsBrokenDescription strips before it measures visible length.
        /// </summary>
        internal static readonly string SpanishDescription =
            "Gwen combate con grandes tijeras y agujas encantadas. Alterna cortes "
            + "rápidos con movimientos evasivos para enfrentar a enemigos poderosos."
            + "<style=cSub>\n\n"
            + "< ! > Cortes sagrados remata cada tercer golpe con una estocada y acumula Snippy.\n\n"
            + "< ! > Aprovecha ¡Corta, corta! para golpear al objetivo con el centro de las tijeras.\n\n"
            + "< ! > Usa Salto y corte para reposicionarte y Labores de aguja para atacar a distancia.";

        /// <summary>
        /// Plain text with no style markers; it is returned when the installed English description
        /// is missing or too short.
        /// </summary>
        internal static readonly string EnglishDescription =
            "Gwen is a doll brought to life by the Hallowed Mist. Armed with "
            + "oversized scissors, needles, and enchanted thread, she combines "
            + "agile attacks with protective magic.";
    }
}
