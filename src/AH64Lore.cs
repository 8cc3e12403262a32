/*
 * Holds the Spanish lore text for the AH-64 as one compile-time constant. It is written as a
 * flight log of numbered cycle entries, with a framing note above and below them.
 */
namespace UniversalSurvivorUnlocks {
    internal static class AH64Lore {
        /// <summary>
        /// The blank source lines between literals add nothing to the string. Only the explicit
        /// "\n\n" pairs separate the entries, and the cSub style tags wrap just the opening and
        /// closing framing notes.
        /// </summary>
        internal const string SpanishLore =
            "<style=cSub>Registro recuperado de la aeronave. Fragmento incompleto. " +
            "Marcas temporales inconsistentes.</style>\n\n" +

            "CICLO 0041 — Misión de escolta. Pasada a baja altura sobre la línea de restos. " +
            "Sin contactos. Bancada del rotor en condiciones nominales.\n\n" +

            "CICLO 0042 — Contacto. Contacto. Ninguna entrada de la base de datos de amenazas " +
            "coincide. Agoté el tambor, recargué y volví a agotarlo. El radar seguía detectando " +
            "nuevas señales más deprisa de lo que el lanzador podía eliminarlas.\n\n" +

            "CICLO 0058 — Solicité relevo. Ninguna respuesta en ninguna frecuencia. " +
            "Solicité permiso para aterrizar. Ninguna respuesta.\n\n" +

            "CICLO 0061 — Modificación de campaña: patines de aterrizaje retirados. " +
            "Noventa kilos menos y, de todos modos, ya no queda ningún lugar donde aterrizar. " +
            "La autonomía ha dejado de ser una cuestión de combustible.\n\n" +

            "CICLO 0103 — El cañón sigue funcionando. Las lanzaderas siguen funcionando. " +
            "El radar todavía encuentra el objetivo más grande del campo y lo mantiene fijado. " +
            "Fuera cual fuera la misión, ha sido sustituida por la única parte que todavía " +
            "funciona.\n\n" +

            "<style=cSub>El registro continúa. El número de entradas supera en nueve veces la " +
            "vida útil certificada de la aeronave.</style>";
    }
}
