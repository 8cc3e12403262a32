/*
 * Holds the built-in Spanish and English description texts that KindredDefinition uses as
 * replacements.
 */
namespace UniversalSurvivorUnlocks
{
    internal static class KindredLocalization
    {
        /// <summary>
        /// The "&lt;style=cSub&gt;" tag and the "&lt; ! &gt;" alert lines are the same markers that
        /// IsBrokenDescription strips before measuring length.
        /// </summary>
        internal static readonly string SpanishDescription =
@"Kindred combina la precisión de Cordero con la persecución incansable de Lobo. Marca presas y aprovecha sus habilidades para sobrevivir a la cacería.<style=cSub>

< ! > La Marca de Kindred recompensa la eliminación de presas designadas.

< ! > Alterna Danza de flechas con la presión de Lobo sobre enemigos cercanos.

< ! > Tregua de Cordero permite retrasar la muerte en un área durante un breve período.";

        internal static readonly string EnglishDescription =
            "Kindred embodies two inseparable aspects of death. Lamb offers a swift end to those who accept their fate, while Wolf hunts those who try to escape.";
    }
}
