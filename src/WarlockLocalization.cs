/*
 * Holds the Warlock's Spanish overview as one rich-text string. WarlockDefinition uses it both as
 * the description token it registers and as the result of ResolveDescription, so editing it
 * changes both.
 */
namespace UniversalSurvivorUnlocks
{
    internal static class WarlockLocalization
    {
        /// <summary>
        /// Color tags highlight the two resources, and each tip starts with "&lt; ! &gt;" after a
        /// blank line.
        /// </summary>
        internal static readonly string SpanishOverview =
            "Warlock es un superviviente pequeño pero poderoso que recupera y potencia sus " +
            "habilidades con la sangre de sus enemigos." +
            "<color=#CCD3E0>\n\n< ! > Combina <color=#981e33>Maná carmesí</color> con " +
            "<color=#b97f8a>Metamagia</color> para conseguir efectos todavía más poderosos." +
            "\n\n< ! > Oleada sobrenatural sirve para desplazarte por el escenario, pero " +
            "recuerda que también es tu principal fuente de daño." +
            "\n\n< ! > Maleficio permite aumentar considerablemente el daño y los ataques " +
            "en área." +
            "\n\n< ! > Puedes acumular Maná carmesí y Metamagia sin límite. Reservarlos " +
            "para desatar una gran descarga de habilidades puede ser devastador." +
            "\n\n";
    }
}
