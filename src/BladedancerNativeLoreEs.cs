/*
 * Recognises the survivor's English native lore and supplies a Spanish rendering of it.
 * JoinOriginalWithAddition uses the two members together. For Spanish, when MatchesKnownOriginal
 * accepts the current lore text, Text replaces it before the Spanish continuation is appended. Any
 * other lore text is left as it was.
 */
namespace UniversalSurvivorUnlocks {
    internal static class BladedancerNativeLoreEs {
        /// <summary>
        /// All three phrases must appear, compared case-insensitively; blank input is rejected at
        /// once. A text missing any phrase is treated as unrecognised and keeps its own wording.
        /// Requiring all three keeps other lore from being swapped out.
        /// </summary>
        internal static bool MatchesKnownOriginal(string original) {
            return !string.IsNullOrWhiteSpace(original)
                && original.IndexOf("Elegy of the Blade Dancer", System.StringComparison.OrdinalIgnoreCase) >= 0
                && original.IndexOf("DIGITIZING ENTRY", System.StringComparison.OrdinalIgnoreCase) >= 0
                && original.IndexOf("MESSAGE SENT", System.StringComparison.OrdinalIgnoreCase) >= 0;
        }
        /// <summary>
        /// Keeps the same rich-text markup as the lore it replaces: cMono style blocks, sub and sup
        /// tags, and command lines prefixed with "&gt;". Only the prose is in Spanish. It ends
        /// without a trailing newline, and the join then adds the continuation, whose leading
        /// "\n\n" supplies the blank line between them.
        /// </summary>
        internal static readonly string Text =
"<style=cMono>>> PROCESANDO CONSULTA...\n" +
">> RESULTADOS OBTENIDOS: 0</style>\n\n" +
"> searchmod archivalscan\n\n" +
"<style=cMono>>> PROCESANDO CONSULTA: EXPLORACIÓN DE ARCHIVOS...\n" +
">> ESPERE...\n" +
">> RESULTADOS OBTENIDOS: 1 ENTRADA. ÚLTIMO ACCESO: HACE 12010 DÍAS</style>\n\n" +
"> view\n\n" +
"<style=cMono>>> DIGITALIZANDO ENTRADA...\n" +
">> MOSTRANDO RESULTADO:</style>\n\n" +
"Elegía de la Danzarina de las Hojas\n\n" +
"Una tierra donde la sangre riega los árboles recuerda\n" +
"La historia que las voces ancestrales llevan por colinas, valles y mares\n" +
"Vientos que susurran sobre <sub>una niña indefensa una insurgente un baluarte</sub> una heroína\n" +
"La elegante Danzarina de las Hojas, que gira, danza y vuelve a girar\n\n" +
"Donde las tumbas superan en número a granjas, molinos, pozos y colinas\n" +
"Una tierra desgarrada, quemada y ensangrentada\n" +
"Donde ella se alzó <sub>y danzó</sub> y luchó <sub>y danzó</sub> y triunfó\n" +
"Donde campesinos, carpinteros, ganaderos, mendigos y niños\n" +
"Se alzaron junto a ella en desafío\n\n" +
"Los vientos se aquietan al acercarse su pareja de baile\n" +
"Pasos pesados, brazos rígidos, mente cerrada\n" +
"Los movimientos se tambalean —\n" +
"    y se sacuden —\n" +
"        y vacilan —\n" +
"y se detienen. Un giro hábil, una vuelta y una torsión de cadera, hombro y brazo\n" +
"    <sup>hoja tras hoja tras hoja</sup>\n" +
"Terminan la danza demasiado pronto\n\n" +
"Y así se mantuvo en pie la protectora de aquella tierra\n" +
"Donde había perdido, encontrado, sangrado, matado y resistido\n" +
"Hasta que dejó de estar allí\n" +
"La danzarina no puede permanecer inmóvil\n" +
"    <sup>no puede conformarse no puede ser rígida no puede estancarse</sup>\n" +
"Esta desea bailar sola\n\n" +
"<style=cMono>>> FIN DEL RESULTADO</style>\n\n" +
"> composemsg to 'C'\n\n" +
"<style=cMono>>> INTRODUCIENDO MENSAJE</style>\n\n" +
"Oye, esto es todo lo que he podido encontrar. Los únicos registros relacionados que hallé hablan de un antiguo clan del este, aniquilado hace siglos. Pero sigue sin tener nada que ver con nuestra chica, así que no tengo nada más. Revisa tus otras fuentes y mira si puedes descubrir algo sobre ella que las bases de datos no nos muestren.\n\n" +
"> send\n\n" +
"<style=cMono>>> MENSAJE ENVIADO</style>";
    }
}
