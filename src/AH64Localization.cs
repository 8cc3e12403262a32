/*
 * Holds the Spanish description of the AH-64 as one compile-time constant. It is built from
 * adjacent string literals so that each gameplay tip sits on its own group of source lines.
 */
namespace UniversalSurvivorUnlocks {
    internal static class AH64Localization {
        /// <summary>
        /// Concatenating only literals keeps the result a const. The opening summary comes before
        /// the rich-text color tag, and each tip starts with "&lt; ! &gt;" and ends with a blank
        /// line.
        /// </summary>
        internal const string SpanishDescription =
            "El AH-64 es una aeronave de ataque que nunca aterriza: " +
            "sacrifica movilidad terrestre a cambio de altura y armamento completo." +
            "<color=#CCD3E0>\n\n" +
            "< ! > El cañón M230 lleva un tambor fijo y recarga toda la munición a la vez. " +
            "Inflige más daño a más de 30 m y solo un 75% a menos de 10 m. " +
            "Dispara ráfagas cortas a distancia; recarga antes de comprometerte.\n\n" +
            "< ! > Las cápsulas Hydra disparan una salva escalonada: mantén la puntería durante " +
            "los cohetes. Infligen un 75% del daño antes de recorrer 8 m y el daño completo a " +
            "partir de 25 m. Pueden dispararse mientras recargas el cañón.\n\n" +
            "< ! > El tonel evasivo asciende en diagonal hacia delante, izquierda o derecha. " +
            "Concede invulnerabilidad durante la primera mitad y armadura adicional durante " +
            "la maniobra. Mantén salto para ganar altura y descender para perderla; suelta " +
            "ambos para mantenerla. El tiempo por encima de la altura de reposo es limitado.\n\n" +
            "< ! > El radar de control de tiro marca la amenaza más importante. Mantén Longbow " +
            "para fijar objetivos mientras sigues usando el cañón y los Hydra; suelta para " +
            "lanzar los misiles. Hellfire es una variante del equipamiento." +
            "\n\n";
    }
}
