/*
 * Stores eight fixed narrative texts: two first-person logs, each in Spanish and English and each
 * in a complete and a damaged form. Every field is a single string built from a chain of literals
 * joined with +, with inline <size=N> and <b> tags for headings and speaker names. Whatever reads
 * these fields has to interpret those tags itself. There are no methods and no mutable state. A
 * caller picks a text by narrator, variant and language and reads that field directly, so calls
 * can happen in any order.
 */
namespace UniversalSurvivorUnlocks
{
    /// <summary>
    /// Being static, the class cannot be instantiated. Being internal, only code in the same
    /// assembly can read its fields. Each field is set once by its initializer before first use and
    /// cannot be reassigned afterwards. The literals contain non-ASCII characters, such as accented
    /// letters, guillemets, em dashes and the shade and full block glyphs. The source file's
    /// encoding must keep them intact or the rendered text will show replacement characters. Paired
    /// fields share most of their prose verbatim, so an edit to a shared passage has to be repeated
    /// in the partner field for the two to stay alike.
    /// </summary>
    internal static class USUCommandoBayonettaTexts
    {
        internal static readonly string CommandoCompleteEs =
            "<size=22><b>Commando — Diario IV: Señales entre las ruinas</b></size>\n\n" +
            "<size=18><b>I. Una señal que todavía responde</b></size>\n\n" +
            "Desde mi llegada a Petrichor V, la misión no había cambiado: encontrar supervivientes de la UES Contact Light. Había inspeccionado sectores y recogido transmisiones incompletas, pero seguía sin una ubicación confirmada ni una lista de quienes podían seguir con vida. El comunicado de Captain nos había dado una frecuencia común y la referencia de un puesto avanzado. Respondí con mi posición y los datos disponibles. Aun así, la búsqueda no podía detenerse.\n\n" +
            "Detecté una señal intermitente procedente de un repetidor entre instalaciones abandonadas. Si su memoria seguía intacta, quizá conservaría mensajes anteriores a la avería. Avancé hacia él y encontré pequeñas luces incandescentes suspendidas sobre las estructuras. Una disparó en mi dirección. Rodé para evitar el proyectil y la derribé al incorporarme; otras dos aparecieron sobre las vigas. Conseguí despejar el paso, pero cada combate consumía tiempo que el repetidor podía no tener.\n\n" +
            "<size=18><b>II. Una aliada inesperada</b></size>\n\n" +
            "Cerca del acceso principal, una figura oscura de largas garras se materializó entre las columnas. Al disparar desapareció y reapareció detrás de mí. No disponía de ángulo para esquivarla. Antes de que alcanzara mi armadura, una enorme extremidad envuelta en sombra la golpeó contra una pared. Giré con ambas pistolas listas. Frente a mí estaba una mujer de negro, con gafas y armas en manos y pies; no había registrado el dispositivo que produjo aquella fuerza. No era de la expedición. Había intervenido para salvarme, pero necesitaba identificarla.\n\n" +
            "<b>COMMANDO:</b> «Identifíquese»\n\n" +
            "<b>BAYONETTA:</b> «¿Ni siquiera un agradecimiento? Qué caballeroso»\n\n" +
            "<b>COMMANDO:</b> «¿Es usted parte de la expedición?»\n\n" +
            "<b>BAYONETTA:</b> «Depende, cariño. ¿La expedición incluye una cena decente y alguien que sepa bailar?»\n\n" +
            "<b>COMMANDO:</b> «Commando. UES Safe Travels»\n\n" +
            "<b>BAYONETTA:</b> «Bayonetta. Encantada, señor Commando. Aunque creo que necesitas trabajar en tu presentación»\n\n" +
            "<b>BAYONETTA:</b> «Petrichor V... Bonito nombre para un lugar tan poco hospitalario»\n\n" +
            "<b>COMMANDO:</b> «Necesito llegar al repetidor antes de que pierda energía»\n\n" +
            "<b>BAYONETTA:</b> «Entonces no hagamos esperar a tu público»\n\n" +
            "Cuando mencioné la desaparición de la Contact Light, escuchó sin interrumpirme, aunque sus respuestas siguieron siendo burlonas. Le mostré el repetidor en el visor y le indiqué el nombre del planeta. No tenía un camino de vuelta conocido. Decidió acompañarme. No sabía de dónde venía su poder, pero había actuado contra una amenaza real y no contra mí. Por el momento, era suficiente.\n\n" +
            "<size=18><b>III. Cuatro segundos</b></size>\n\n" +
            "Durante el avance observé que mi acompañante esquivaba y atacaba sin una pausa visible entre ambos movimientos. Mi voltereta táctica servía para ganar distancia, pero al terminar necesitaba restablecer la postura para apuntar. Ella parecía convertir la propia evasión en el inicio de un ataque. Notó mi atención y habló de una técnica imposible de identificar con mis instrumentos.\n\n" +
            "<b>BAYONETTA:</b> «¿Sabes, cariño? En mi mundo tenemos una pequeña técnica llamada Witch Time. Consiste en convertir una esquiva perfecta en una oportunidad para castigar a quien intenta arruinarte el peinado»\n\n" +
            "<b>COMMANDO:</b> «Aquí basta con esquivar y disparar»\n\n" +
            "<b>BAYONETTA:</b> «¡Qué falta de romanticismo!»\n\n" +
            "Encontramos un terminal alimentado por el generador auxiliar. Su lectura señalaba cuarenta amenazas en el trayecto y contenía una rutina de evaluación: eliminaciones dentro de cuatro segundos después de activar una maniobra evasiva; penalización de dos puntos al recibir daño. Activé el seguimiento como referencia de entrenamiento, no como motivo para abandonar la búsqueda de supervivientes.\n\n" +
            "<b>BAYONETTA:</b> «¿Cuarenta adversarios y te descuentan puntos si te golpean? ¡Pero qué maravilla! Tus superiores han convertido una batalla en un concurso»\n\n" +
            "<b>COMMANDO:</b> «Es una evaluación de eficiencia. Prefiero saber cuándo estoy cometiendo errores»\n\n" +
            "<b>BAYONETTA:</b> «Oh, cariño, un error ocasional es parte del espectáculo. Lo importante es cómo te recuperas»\n\n" +
            "Los controles del repetidor seguían sin energía. Aseguramos el acceso al generador, conscientes de que encenderlo atraería más criaturas. Quería ganar tiempo y aprender a combatir sin detenerme después de cada evasión.\n\n" +
            "<size=18><b>IV. Ajuste en combate</b></size>\n\n" +
            "El generador se encendió. Las luces flotantes descendieron para disparar desde arriba y las figuras oscuras comenzaron a desaparecer y reaparecer entre los soportes. Una pasarela cedió cerca de los controles. Bayonetta cubrió un costado; yo avancé hacia la alimentación de la antena.\n\n" +
            "<b>BAYONETTA:</b> «Muy bien, señor Commando. Veamos qué tal bailas cuando la música se acelera»\n\n" +
            "Esquivé el primer proyectil mediante una voltereta. Me incorporé y abatí a su emisor dentro de la ventana de cuatro segundos. Repetí el procedimiento con otra criatura, pero una de las figuras oscuras me obligó a interrumpir la postura: otra luz me alcanzó en la armadura. El marcador descontó dos puntos.\n\n" +
            "<b>BAYONETTA:</b> «¡Oh, eso ha debido doler!»\n\n" +
            "<b>COMMANDO:</b> «He tenido días peores»\n\n" +
            "A mi lado, Bayonetta esquivó por centímetros unas garras que habían aparecido a su espalda. El entorno pareció ralentizarse. Vi proyectiles suspendidos y polvo casi inmóvil mientras ella seguía moviéndose. Una enorme extremidad oscura destruyó a la criatura que atacaba los controles; Bayonetta derribó también las luces que flotaban encima. El tiempo recuperó su ritmo. No podía explicar el fenómeno, pero sí reconocer una lección útil: no había separado defensa de ofensiva.\n\n" +
            "<b>BAYONETTA:</b> «Eso es lo que llamamos una entrada espectacular»\n\n" +
            "Al preparar otra voltereta reconsideré la maniobra. Flexioné las rodillas y bajé el centro de gravedad. Me impulsé por debajo de un proyectil y disparé mientras me deslizaba. Derribé la luz, pero el retroceso me desequilibró; apoyé una mano en el suelo para evitar caer. Era efectivo, no estable. La siguiente vez distribuí mejor el peso y mantuve ambas armas alineadas durante el desplazamiento lateral. Una figura oscura reapareció entre dos columnas y recibió la ráfaga antes de que terminara el movimiento. La voltereta seguía siendo útil para alejarme, pero el deslizamiento me permitía responder en marcha.\n\n" +
            "<b>BAYONETTA:</b> «¡Oh! Parece que alguien está aprendiendo unos pasos nuevos»\n\n" +
            "<b>COMMANDO:</b> «Adaptación táctica»\n\n" +
            "<b>BAYONETTA:</b> «Como quieras llamarlo, cariño. ¡No te detengas ahora!»\n\n" +
            "Practicamos bajo presión: ella cubría los accesos y yo alternaba las dos evasiones según la situación. El marcador alcanzó cuarenta puntos al caer el último enemigo. El camino al repetidor quedó libre; mi técnica nueva todavía requería trabajo, pero había probado que podía esquivar y disparar a la vez.\n\n" +
            "<b>BAYONETTA:</b> «Bravo, cariño. Sin trucos, sin hechizos y con un sentido del ritmo sorprendentemente decente»\n\n" +
            "<size=18><b>V. Los registros importan</b></size>\n\n" +
            "El repetidor conservaba rutas fragmentadas, identificadores de equipos y comunicaciones interrumpidas. No encontré la posición de la tripulación de la Contact Light ni una solicitud de auxilio verificable. Sí encontré coordenadas parciales y rutas comparables con los informes de otras unidades. Una sola señal incompleta decía poco; reunidas, quizá indicarían dónde continuar la búsqueda. Preparé una transferencia para la frecuencia de Captain, pero las interferencias impedían garantizar su recepción. Debía transportar la copia íntegra hasta un punto de coordinación.\n\n" +
            "<b>BAYONETTA:</b> «¿Todo eso pertenece a tu pequeña excursión?»\n\n" +
            "<b>COMMANDO:</b> «Son registros de nuestra expedición»\n\n" +
            "<b>BAYONETTA:</b> «Vaya... y yo que pensaba que ya habíamos conocido a todos los invitados»\n\n" +
            "Bayonetta observó las rutas sin fingir comprenderlas todas. Se había mantenido a mi lado cuando proteger el equipo exigía combatir en un espacio estrecho; ahora reconocía que esos archivos eran la razón de mi insistencia. Guardé una copia y verifiqué su integridad antes de abandonar el terminal.\n\n" +
            "<b>COMMANDO:</b> «Tenemos que seguir avanzando»\n\n" +
            "<b>BAYONETTA:</b> «Entonces procura no quedarte atrás, cariño»\n\n" +
            "Probé el deslizamiento sobre un tramo libre. El retroceso todavía afectaba el equilibrio al salir de la maniobra. Ajusté los apoyos y la posición de las pistolas. Ella lo notó. No había aprendido su magia: había utilizado el principio de su movimiento para modificar mi propia técnica.\n\n" +
            "<b>BAYONETTA:</b> «No está mal para alguien que decía que bastaba con esquivar y disparar»\n\n" +
            "<b>COMMANDO:</b> «Ahora puedo hacerlo al mismo tiempo»\n\n" +
            "<b>BAYONETTA:</b> «Ves, cariño. Solo necesitabas un poco de inspiración»\n\n" +
            "En cuanto terminé, indiqué una ruta hacia un teletransportador operativo. Necesitábamos salir del sector y llevar los datos para compararlos con los informes recibidos.\n\n" +
            "<size=18><b>VI. El camino de regreso</b></size>\n\n" +
            "Encontramos el dispositivo entre estructuras dañadas. Sus lecturas indicaban que podía trasladarnos a otro sector, pero no garantizaban una llegada directa al puesto avanzado. Bayonetta seguía sin una ruta de regreso a su mundo. Le di la opción de marcharse por su cuenta; eligió quedarse.\n\n" +
            "<b>COMMANDO:</b> «El terreno se vuelve más peligroso a partir de aquí»\n\n" +
            "<b>BAYONETTA:</b> «¿Eso es una advertencia o una invitación?»\n\n" +
            "<b>COMMANDO:</b> «Puede regresar por donde vino»\n\n" +
            "<b>BAYONETTA:</b> «Oh, cariño, si encontrara una puerta de regreso, quizá me lo pensaría. Pero sería una pena abandonar la función justo cuando empieza a ponerse interesante»\n\n" +
            "<b>COMMANDO:</b> «Entonces manténgase cerca»\n\n" +
            "<b>BAYONETTA:</b> «¿Me estás invitando a unirme a tu expedición? ¡Qué atrevido! Y ni siquiera me has ofrecido una copa»\n\n" +
            "Activé el teletransportador. Luces flotantes abrieron fuego desde las vigas y figuras oscuras aparecieron cerca de los accesos. Debíamos mantener despejada la zona hasta completar la carga. El enfrentamiento me ofreció la oportunidad de comprobar mi nueva maniobra sin interrumpir la defensa.\n\n" +
            "<b>BAYONETTA:</b> «Parece que tenemos prisa, cariño. ¿Qué tal si hacemos de esto nuestro último baile?»\n\n" +
            "<b>COMMANDO:</b> «Debemos cargar el teletransportador. Rápido»\n\n" +
            "<b>BAYONETTA:</b> «Entonces procura no perder el ritmo»\n\n" +
            "Deslicé el cuerpo bajo varios disparos y respondí sin levantarme. Cuando una de las figuras reapareció, cambié de dirección y disparé durante el desplazamiento. Alterné el deslizamiento con la voltereta cuando necesitaba alejarme de un golpe. Bayonetta evitaba los ataques a su manera; cubríamos ángulos distintos sin necesidad de explicar cada movimiento.\n\n" +
            "<b>BAYONETTA:</b> «¡Una última cosa, cariño! Si vamos a trabajar juntos, tendrás que aprender a seguirme el ritmo»\n\n" +
            "<b>COMMANDO:</b> «Eso intento»\n\n" +
            "<b>BAYONETTA:</b> «¡Pues vas mejorando!»\n\n" +
            "La carga se completó antes de los cinco minutos contados desde la activación del dispositivo. Revisé la munición y la integridad de los archivos. El puesto avanzado de Captain era el lugar adecuado para reunir registros y coordinar nuevas búsquedas. También permitiría informar sobre la aparición de una aliada que no figuraba en nuestra tripulación. Decidí orientar el regreso en esa dirección, aunque ignoraba cuántos sectores tendríamos que cruzar.\n\n" +
            "<b>BAYONETTA:</b> «Adelante, cariño. Esta vez intentaré seguirte el ritmo»\n\n" +
            "<b>COMMANDO:</b> «Cambio de ruta. Regresaremos al puesto avanzado»\n\n" +
            "<b>BAYONETTA:</b> «¿De vuelta a casa tan pronto, cariño? ¡Y yo que empezaba a divertirme!»\n\n" +
            "<b>COMMANDO:</b> «Tenemos información que entregar. Y necesitamos reorganizar la búsqueda»\n\n" +
            "<b>BAYONETTA:</b> «Muy bien, comandante. Supongo que también habrá alguien interesante esperando al otro lado»\n\n" +
            "Comprobé las referencias y guardé el visor. Atravesamos el portal juntos. No habíamos llegado al puesto avanzado, ni sabía cuánto nos faltaba. Pero esta vez tenía información que entregar, una compañera capaz de colaborar y una maniobra nueva con la que afrontar el siguiente tramo. La búsqueda de supervivientes continuaba.";

        /// <summary>
        /// This is the damaged Spanish counterpart of CommandoCompleteEs, identical until section
        /// IV's "Al preparar otra voltereta reconsideré la maniobra." From there, the description
        /// of the new movement is replaced by bracketed uppercase labels, runs of ▓ and █, and
        /// short ellipsis fragments. Inside each such block the lines end in a single "\n" rather
        /// than "\n\n", so they render as one tight group. The dialogue lines that name the new
        /// steps are reduced to fragments. The closing paragraph drops the mention of a new
        /// maneuver and adds a sentence saying the mobility evaluation could not be recovered. The
        /// digit groups in the markers are plain text; nothing here reads them.
        /// </summary>
        internal static readonly string CommandoCorruptEs =
            "<size=22><b>Commando — Diario IV: Señales entre las ruinas</b></size>\n\n" +
            "<size=18><b>I. Una señal que todavía responde</b></size>\n\n" +
            "Desde mi llegada a Petrichor V, la misión no había cambiado: encontrar supervivientes de la UES Contact Light. Había inspeccionado sectores y recogido transmisiones incompletas, pero seguía sin una ubicación confirmada ni una lista de quienes podían seguir con vida. El comunicado de Captain nos había dado una frecuencia común y la referencia de un puesto avanzado. Respondí con mi posición y los datos disponibles. Aun así, la búsqueda no podía detenerse.\n\n" +
            "Detecté una señal intermitente procedente de un repetidor entre instalaciones abandonadas. Si su memoria seguía intacta, quizá conservaría mensajes anteriores a la avería. Avancé hacia él y encontré pequeñas luces incandescentes suspendidas sobre las estructuras. Una disparó en mi dirección. Rodé para evitar el proyectil y la derribé al incorporarme; otras dos aparecieron sobre las vigas. Conseguí despejar el paso, pero cada combate consumía tiempo que el repetidor podía no tener.\n\n" +
            "<size=18><b>II. Una aliada inesperada</b></size>\n\n" +
            "Cerca del acceso principal, una figura oscura de largas garras se materializó entre las columnas. Al disparar desapareció y reapareció detrás de mí. No disponía de ángulo para esquivarla. Antes de que alcanzara mi armadura, una enorme extremidad envuelta en sombra la golpeó contra una pared. Giré con ambas pistolas listas. Frente a mí estaba una mujer de negro, con gafas y armas en manos y pies; no había registrado el dispositivo que produjo aquella fuerza. No era de la expedición. Había intervenido para salvarme, pero necesitaba identificarla.\n\n" +
            "<b>COMMANDO:</b> «Identifíquese»\n\n" +
            "<b>BAYONETTA:</b> «¿Ni siquiera un agradecimiento? Qué caballeroso»\n\n" +
            "<b>COMMANDO:</b> «¿Es usted parte de la expedición?»\n\n" +
            "<b>BAYONETTA:</b> «Depende, cariño. ¿La expedición incluye una cena decente y alguien que sepa bailar?»\n\n" +
            "<b>COMMANDO:</b> «Commando. UES Safe Travels»\n\n" +
            "<b>BAYONETTA:</b> «Bayonetta. Encantada, señor Commando. Aunque creo que necesitas trabajar en tu presentación»\n\n" +
            "<b>BAYONETTA:</b> «Petrichor V... Bonito nombre para un lugar tan poco hospitalario»\n\n" +
            "<b>COMMANDO:</b> «Necesito llegar al repetidor antes de que pierda energía»\n\n" +
            "<b>BAYONETTA:</b> «Entonces no hagamos esperar a tu público»\n\n" +
            "Cuando mencioné la desaparición de la Contact Light, escuchó sin interrumpirme, aunque sus respuestas siguieron siendo burlonas. Le mostré el repetidor en el visor y le indiqué el nombre del planeta. No tenía un camino de vuelta conocido. Decidió acompañarme. No sabía de dónde venía su poder, pero había actuado contra una amenaza real y no contra mí. Por el momento, era suficiente.\n\n" +
            "<size=18><b>III. Cuatro segundos</b></size>\n\n" +
            "Durante el avance observé que mi acompañante esquivaba y atacaba sin una pausa visible entre ambos movimientos. Mi voltereta táctica servía para ganar distancia, pero al terminar necesitaba restablecer la postura para apuntar. Ella parecía convertir la propia evasión en el inicio de un ataque. Notó mi atención y habló de una técnica imposible de identificar con mis instrumentos.\n\n" +
            "<b>BAYONETTA:</b> «¿Sabes, cariño? En mi mundo tenemos una pequeña técnica llamada Witch Time. Consiste en convertir una esquiva perfecta en una oportunidad para castigar a quien intenta arruinarte el peinado»\n\n" +
            "<b>COMMANDO:</b> «Aquí basta con esquivar y disparar»\n\n" +
            "<b>BAYONETTA:</b> «¡Qué falta de romanticismo!»\n\n" +
            "Encontramos un terminal alimentado por el generador auxiliar. Su lectura señalaba cuarenta amenazas en el trayecto y contenía una rutina de evaluación: eliminaciones dentro de cuatro segundos después de activar una maniobra evasiva; penalización de dos puntos al recibir daño. Activé el seguimiento como referencia de entrenamiento, no como motivo para abandonar la búsqueda de supervivientes.\n\n" +
            "<b>BAYONETTA:</b> «¿Cuarenta adversarios y te descuentan puntos si te golpean? ¡Pero qué maravilla! Tus superiores han convertido una batalla en un concurso»\n\n" +
            "<b>COMMANDO:</b> «Es una evaluación de eficiencia. Prefiero saber cuándo estoy cometiendo errores»\n\n" +
            "<b>BAYONETTA:</b> «Oh, cariño, un error ocasional es parte del espectáculo. Lo importante es cómo te recuperas»\n\n" +
            "Los controles del repetidor seguían sin energía. Aseguramos el acceso al generador, conscientes de que encenderlo atraería más criaturas. Quería ganar tiempo y aprender a combatir sin detenerme después de cada evasión.\n\n" +
            "<size=18><b>IV. Ajuste en combate</b></size>\n\n" +
            "El generador se encendió. Las luces flotantes descendieron para disparar desde arriba y las figuras oscuras comenzaron a desaparecer y reaparecer entre los soportes. Una pasarela cedió cerca de los controles. Bayonetta cubrió un costado; yo avancé hacia la alimentación de la antena.\n\n" +
            "<b>BAYONETTA:</b> «Muy bien, señor Commando. Veamos qué tal bailas cuando la música se acelera»\n\n" +
            "Esquivé el primer proyectil mediante una voltereta. Me incorporé y abatí a su emisor dentro de la ventana de cuatro segundos. Repetí el procedimiento con otra criatura, pero una de las figuras oscuras me obligó a interrumpir la postura: otra luz me alcanzó en la armadura. El marcador descontó dos puntos.\n\n" +
            "<b>BAYONETTA:</b> «¡Oh, eso ha debido doler!»\n\n" +
            "<b>COMMANDO:</b> «He tenido días peores»\n\n" +
            "A mi lado, Bayonetta esquivó por centímetros unas garras que habían aparecido a su espalda. El entorno pareció ralentizarse. Vi proyectiles suspendidos y polvo casi inmóvil mientras ella seguía moviéndose. Una enorme extremidad oscura destruyó a la criatura que atacaba los controles; Bayonetta derribó también las luces que flotaban encima. El tiempo recuperó su ritmo. No podía explicar el fenómeno, pero sí reconocer una lección útil: no había separado defensa de ofensiva.\n\n" +
            "<b>BAYONETTA:</b> «Eso es lo que llamamos una entrada espectacular»\n\n" +
            "Al preparar otra voltereta reconsideré la maniobra.\n\n" +
            "[SECUENCIA MOTRIZ NO RECUPERABLE]\n" +
            "▓▓▓▓▓▓... reducir altura... ▓▓▓▓▓▓\n" +
            "mov.seq = 19-12-09-04-██\n" +
            "...ambas armas... ...sin detener...\n" +
            "▓▓▓▓▓▓▓▓▓▓▓▓▓▓▓▓▓▓\n\n" +
            "Una criatura cayó; perdí el equilibrio. Un segundo intento terminó con otra eliminación. Mis instrumentos conservaron los resultados, pero no la secuencia completa del movimiento.\n\n" +
            "[AUDIO DAÑADO // 19-12-09-04]\n\n" +
            "▓▓▓▓▓... pasos nuevos... ▓▓▓▓▓\n\n" +
            "[RESPUESTA INCOMPLETA: 41 44 41 50 54]\n\n" +
            "▓▓▓▓▓... no te detengas... ▓▓▓▓▓\n\n" +
            "Continuamos combatiendo bajo presión, pero el tramo de mis registros motores está incompleto. El marcador alcanzó cuarenta puntos al caer el último enemigo. El acceso al repetidor quedó libre.\n\n" +
            "[DATOS DE MOVILIDAD: ▓▓▓▓▓▓▓▓▓]\n\n" +
            "<b>BAYONETTA:</b> «Bravo, cariño. Sin trucos, sin hechizos y con un sentido del ritmo sorprendentemente decente»\n\n" +
            "<size=18><b>V. Los registros importan</b></size>\n\n" +
            "El repetidor conservaba rutas fragmentadas, identificadores de equipos y comunicaciones interrumpidas. No encontré la posición de la tripulación de la Contact Light ni una solicitud de auxilio verificable. Sí encontré coordenadas parciales y rutas comparables con los informes de otras unidades. Una sola señal incompleta decía poco; reunidas, quizá indicarían dónde continuar la búsqueda. Preparé una transferencia para la frecuencia de Captain, pero las interferencias impedían garantizar su recepción. Debía transportar la copia íntegra hasta un punto de coordinación.\n\n" +
            "<b>BAYONETTA:</b> «¿Todo eso pertenece a tu pequeña excursión?»\n\n" +
            "<b>COMMANDO:</b> «Son registros de nuestra expedición»\n\n" +
            "<b>BAYONETTA:</b> «Vaya... y yo que pensaba que ya habíamos conocido a todos los invitados»\n\n" +
            "Bayonetta observó las rutas sin fingir comprenderlas todas. Se había mantenido a mi lado cuando proteger el equipo exigía combatir en un espacio estrecho; ahora reconocía que esos archivos eran la razón de mi insistencia. Guardé una copia y verifiqué su integridad antes de abandonar el terminal.\n\n" +
            "<b>COMMANDO:</b> «Tenemos que seguir avanzando»\n\n" +
            "<b>BAYONETTA:</b> «Entonces procura no quedarte atrás, cariño»\n\n" +
            "Probé de nuevo la maniobra en un tramo libre.\n\n" +
            "[TELEMETRÍA DAÑADA]\n" +
            "...peso... ...pistolas... ▓▓▓▓▓\n\n" +
            "Bayonetta observó los intentos. No había reproducido su magia: intentaba adaptar algo que había visto durante el combate.\n\n" +
            "[INTERCAMBIO DE AUDIO DAÑADO]\n\n" +
            "...esquivar... ▓▓▓▓▓... disparar...\n\n" +
            "[VOZ NO RECONSTRUIBLE: 04-??-██]\n\n" +
            "...inspiración... ▓▓▓▓▓\n\n" +
            "En cuanto terminé, indiqué una ruta hacia un teletransportador operativo. Necesitábamos salir del sector y llevar los datos para compararlos con los informes recibidos.\n\n" +
            "<size=18><b>VI. El camino de regreso</b></size>\n\n" +
            "Encontramos el dispositivo entre estructuras dañadas. Sus lecturas indicaban que podía trasladarnos a otro sector, pero no garantizaban una llegada directa al puesto avanzado. Bayonetta seguía sin una ruta de regreso a su mundo. Le di la opción de marcharse por su cuenta; eligió quedarse.\n\n" +
            "<b>COMMANDO:</b> «El terreno se vuelve más peligroso a partir de aquí»\n\n" +
            "<b>BAYONETTA:</b> «¿Eso es una advertencia o una invitación?»\n\n" +
            "<b>COMMANDO:</b> «Puede regresar por donde vino»\n\n" +
            "<b>BAYONETTA:</b> «Oh, cariño, si encontrara una puerta de regreso, quizá me lo pensaría. Pero sería una pena abandonar la función justo cuando empieza a ponerse interesante»\n\n" +
            "<b>COMMANDO:</b> «Entonces manténgase cerca»\n\n" +
            "<b>BAYONETTA:</b> «¿Me estás invitando a unirme a tu expedición? ¡Qué atrevido! Y ni siquiera me has ofrecido una copa»\n\n" +
            "Activé el teletransportador. Luces flotantes abrieron fuego desde las vigas y figuras oscuras aparecieron cerca de los accesos. Debíamos mantener despejada la zona hasta completar la carga. El enfrentamiento me ofreció la oportunidad de comprobar mi nueva maniobra sin interrumpir la defensa.\n\n" +
            "<b>BAYONETTA:</b> «Parece que tenemos prisa, cariño. ¿Qué tal si hacemos de esto nuestro último baile?»\n\n" +
            "<b>COMMANDO:</b> «Debemos cargar el teletransportador. Rápido»\n\n" +
            "<b>BAYONETTA:</b> «Entonces procura no perder el ritmo»\n\n" +
            "Avancé bajo una ráfaga de disparos.\n\n" +
            "[SECUENCIA DE MOVIMIENTO AUSENTE]\n" +
            "▓▓▓▓... mantener el ritmo... ▓▓▓▓\n" +
            "...sin detener el fuego...\n" +
            "mov.trace = 19-12-09-04 // ████\n\n" +
            "Bayonetta evitaba los ataques a su manera; cubríamos ángulos distintos sin necesidad de explicar cada movimiento.\n\n" +
            "<b>BAYONETTA:</b> «¡Una última cosa, cariño! Si vamos a trabajar juntos, tendrás que aprender a seguirme el ritmo»\n\n" +
            "<b>COMMANDO:</b> «Eso intento»\n\n" +
            "<b>BAYONETTA:</b> «¡Pues vas mejorando!»\n\n" +
            "La carga se completó.\n\n" +
            "[LECTURA DEL CRONÓMETRO DAÑADA]\n" +
            "00:04:██ // ▓▓▓▓▓▓\n" +
            "...antes del límite...\n\n" +
            "Revisé la munición y la integridad de los archivos. El puesto avanzado de Captain era el lugar adecuado para reunir registros y coordinar nuevas búsquedas. También permitiría informar sobre la aparición de una aliada que no figuraba en nuestra tripulación. Decidí orientar el regreso en esa dirección, aunque ignoraba cuántos sectores tendríamos que cruzar.\n\n" +
            "<b>BAYONETTA:</b> «Adelante, cariño. Esta vez intentaré seguirte el ritmo»\n\n" +
            "<b>COMMANDO:</b> «Cambio de ruta. Regresaremos al puesto avanzado»\n\n" +
            "<b>BAYONETTA:</b> «¿De vuelta a casa tan pronto, cariño? ¡Y yo que empezaba a divertirme!»\n\n" +
            "<b>COMMANDO:</b> «Tenemos información que entregar. Y necesitamos reorganizar la búsqueda»\n\n" +
            "<b>BAYONETTA:</b> «Muy bien, comandante. Supongo que también habrá alguien interesante esperando al otro lado»\n\n" +
            "Comprobé las referencias y guardé el visor. Atravesamos el portal juntos. No habíamos llegado al puesto avanzado, ni sabía cuánto nos faltaba. Pero esta vez tenía información que entregar y una compañera capaz de colaborar. El resto de la evaluación de movilidad no pudo recuperarse. La búsqueda de supervivientes continuaba.";

        /// <summary>
        /// This is the Spanish complete log in the BAYONETTA voice. It follows the same heading
        /// sizes and "\n\n" separation as the Commando texts and adds a RODIN speaker in section I.
        /// Some of that section's quotes place a period after the closing guillemet, as in
        /// «...raro»., unlike the rest, so matching the punctuation of a line means checking that
        /// particular line. The COMMANDO/BAYONETTA exchanges repeat the wording of
        /// CommandoCompleteEs exactly, so changing a shared line in one log and not the other makes
        /// the two scenes disagree.
        /// </summary>
        internal static readonly string BayonettaCompleteEs =
            "<size=22><b>Bayonetta — Diario I: Un público sin ángeles</b></size>\n\n" +
            "<size=18><b>I. Una puerta en Gates of Hell</b></size>\n\n" +
            "Gates of Hell estaba demasiado tranquilo. Rodin había puesto sobre la barra un fragmento de metal oscuro, lleno de marcas que parecían moverse cuando cambiaba la luz. No procedía de Paradiso ni de Inferno, aseguró, y lo habían recuperado junto a los restos de una máquina aparecida durante una anomalía. Eso sí que era una invitación interesante. Lo acerqué a mis dedos y una imagen se abrió sobre el mostrador: estructuras desconocidas bajo un cielo extraño.\n\n" +
            "<b>BAYONETTA:</b> «¿Y esperas que me impresione un pedazo de chatarra, cariño?»\n\n" +
            "<b>RODIN:</b> «No tiene nada de celestial ni de infernal. Eso es lo raro».\n\n" +
            "La vibración se convirtió en una grieta luminosa. Los vasos resbalaron por la barra y Rodin intentó apartar el fragmento antes de que todo el local empezara a temblar.\n\n" +
            "<b>RODIN:</b> «Cereza, aléjate de eso».\n\n" +
            "<b>BAYONETTA:</b> «Oh, Rodin. No seas tan aburrido. ¿Cuándo fue la última vez que tuvimos unas vacaciones sin ángeles?»\n\n" +
            "Atravesé la abertura por decisión propia. No esperaba que el suelo desapareciera inmediatamente. Aterricé sobre una pendiente de tierra, me incorporé y comprobé mis armas. Gates of Hell se había esfumado; el portal también. Mis poderes seguían funcionando. Con eso bastaba para empezar.\n\n" +
            "<b>BAYONETTA:</b> «Bueno, el servicio de transporte deja bastante que desear».\n\n" +
            "<size=18><b>II. Un público poco hospitalario</b></size>\n\n" +
            "No veía ángeles ni demonios reconocibles. Encontré primero una criatura pequeña y escamosa que lanzaba fuego; después, una masa de piedra capaz de golpear con un brazo descomunal. Las esquivé y seguí adelante. La magia respondía, pero las energías del entorno no se parecían a las de los reinos que conocía. Más tarde vi luces incandescentes que flotaban y disparaban desde las vigas, como adornos peligrosamente mal educados. Las derribé con mis pistolas.\n\n" +
            "Escuché entonces el tiroteo de alguien más. Desde una estructura elevada descubrí a un hombre de azul, casco y dos pistolas; peleaba contra las luces mientras seguía una ruta hacia unas instalaciones. No tenía magia, pero sí bastante precisión. Una criatura oscura de largas garras desapareció entre columnas y reapareció a su espalda. No llegaría a esquivarla. Bajé desde la altura y la golpeé contra una pared mediante una extremidad demoníaca convocada al instante. Él giró con las armas listas. Vaya: ni una ovación.\n\n" +
            "<b>COMMANDO:</b> «Identifíquese»\n\n" +
            "<b>BAYONETTA:</b> «¿Ni siquiera un agradecimiento? Qué caballeroso»\n\n" +
            "<b>COMMANDO:</b> «¿Es usted parte de la expedición?»\n\n" +
            "<b>BAYONETTA:</b> «Depende, cariño. ¿La expedición incluye una cena decente y alguien que sepa bailar?»\n\n" +
            "<b>COMMANDO:</b> «Commando. UES Safe Travels»\n\n" +
            "<b>BAYONETTA:</b> «Bayonetta. Encantada, señor Commando. Aunque creo que necesitas trabajar en tu presentación»\n\n" +
            "<b>BAYONETTA:</b> «Petrichor V... Bonito nombre para un lugar tan poco hospitalario»\n\n" +
            "<b>COMMANDO:</b> «Necesito llegar al repetidor antes de que pierda energía»\n\n" +
            "<b>BAYONETTA:</b> «Entonces no hagamos esperar a tu público»\n\n" +
            "El hombre se llamaba Commando. Pertenecía a la UES Safe Travels, buscaba supervivientes de la Contact Light y había encontrado una señal débil en un repetidor. También me dijo que aquel lugar se llamaba Petrichor V. Me observaba como si fuese una incógnita más que resolver. Decidí acompañarlo: buscaba respuestas, y su insistencia en encontrar a los desaparecidos era más interesante que sus modales.\n\n" +
            "<size=18><b>III. Una lección sin hechizos</b></size>\n\n" +
            "Lo vi desplazarse mediante volteretas, recuperando después la postura antes de disparar. No era torpe: era bueno. Pero perdía fracciones de segundo al separar la evasión del ataque. Se dio cuenta de que lo observaba y aproveché para hablarle de una de mis técnicas favoritas, aunque no esperaba que pudiera repetirla sin los poderes de una Bruja de Umbra.\n\n" +
            "<b>BAYONETTA:</b> «¿Sabes, cariño? En mi mundo tenemos una pequeña técnica llamada Witch Time. Consiste en convertir una esquiva perfecta en una oportunidad para castigar a quien intenta arruinarte el peinado»\n\n" +
            "<b>COMMANDO:</b> «Aquí basta con esquivar y disparar»\n\n" +
            "<b>BAYONETTA:</b> «¡Qué falta de romanticismo!»\n\n" +
            "En un terminal alimentado por un generador auxiliar apareció una evaluación bastante cómica: cuarenta amenazas detectadas, cuatro segundos después de cada evasión para sumar eliminaciones y una penalización de dos puntos por cada golpe. Commando activó el seguimiento para medir sus maniobras mientras intentábamos recuperar el repetidor. Yo veía un espectáculo; él, una forma de no desperdiciar tiempo.\n\n" +
            "<b>BAYONETTA:</b> «¿Cuarenta adversarios y te descuentan puntos si te golpean? ¡Pero qué maravilla! Tus superiores han convertido una batalla en un concurso»\n\n" +
            "<b>COMMANDO:</b> «Es una evaluación de eficiencia. Prefiero saber cuándo estoy cometiendo errores»\n\n" +
            "<b>BAYONETTA:</b> «Oh, cariño, un error ocasional es parte del espectáculo. Lo importante es cómo te recuperas»\n\n" +
            "Seguimos hacia los controles del generador. Podía advertir que el soldado estaba prestando atención a mis movimientos, aunque seguiría negándolo con toda la dignidad de su casco.\n\n" +
            "<size=18><b>IV. Cuarenta oportunidades</b></size>\n\n" +
            "Cuando encendió el generador, las luces flotantes descendieron de las vigas y criaturas oscuras aparecieron entre los soportes. Una pasarela cedió cerca de los controles. Commando avanzó hacia la antena; me encargué de cubrir el flanco por el que intentaban rodearlo.\n\n" +
            "<b>BAYONETTA:</b> «Muy bien, señor Commando. Veamos qué tal bailas cuando la música se acelera»\n\n" +
            "Esquivó un proyectil mediante una voltereta y abatió a la criatura antes de que se cerrara la ventana de cuatro segundos. Lo intentó otra vez, pero la siguiente figura de largas garras lo obligó a alterar su postura. Una luz aprovechó el momento para alcanzarlo en la armadura y el visor descontó dos puntos.\n\n" +
            "<b>BAYONETTA:</b> «¡Oh, eso ha debido doler!»\n\n" +
            "<b>COMMANDO:</b> «He tenido días peores»\n\n" +
            "Una de aquellas figuras apareció detrás de mí. Esperé hasta el último instante y esquivé sus garras. Witch Time respondió; el polvo y los proyectiles parecieron congelarse mientras yo avanzaba entre ellos. Disparé contra las luces suspendidas y convoqué una enorme extremidad para aplastar a la criatura que intentaba destruir los controles. Al recuperar el mundo su ritmo, Commando seguía apuntando, visiblemente atento a mis movimientos.\n\n" +
            "<b>BAYONETTA:</b> «Eso es lo que llamamos una entrada espectacular»\n\n" +
            "Entonces el soldado hizo algo interesante. Comenzó una voltereta y cambió de idea: redujo su altura, se impulsó bajo un disparo y atacó mientras se deslizaba. Derribó una luz, aunque el retroceso lo desestabilizó y tuvo que apoyarse con una mano. Volvió a intentarlo, esta vez con el peso mejor repartido y las pistolas alineadas. Una criatura oscura reapareció entre columnas y recibió la ráfaga antes de que él terminara de deslizarse. Había entendido que no hacía falta una pausa entre defensa y ataque.\n\n" +
            "<b>BAYONETTA:</b> «¡Oh! Parece que alguien está aprendiendo unos pasos nuevos»\n\n" +
            "<b>COMMANDO:</b> «Adaptación táctica»\n\n" +
            "<b>BAYONETTA:</b> «Como quieras llamarlo, cariño. ¡No te detengas ahora!»\n\n" +
            "Combatimos a ambos lados del acceso. Commando alternaba volteretas y deslizamientos según la amenaza; su puntería mejoraba con cada intento. Cuando el último enemigo cayó, su visor indicaba cuarenta puntos. Realicé una pequeña reverencia ante tan solemne competición.\n\n" +
            "<b>BAYONETTA:</b> «Bravo, cariño. Sin trucos, sin hechizos y con un sentido del ritmo sorprendentemente decente»\n\n" +
            "No había aprendido Witch Time. Mejor aún: había inventado una solución propia a partir de lo que había observado. Eso merece más respeto que una imitación.\n\n" +
            "<size=18><b>V. Una razón para continuar</b></size>\n\n" +
            "El repetidor conservaba comunicaciones dañadas y rutas incompletas. Commando las repasó en busca de la Contact Light, pero ninguna mostraba una posición segura de la tripulación. Observé cómo separaba los datos útiles de los registros inconclusos. Aquellas rutas podían servir si alguien las comparaba con los informes de otros supervivientes. Preparó una transmisión hacia la frecuencia de quien coordinaba su expedición, aunque la señal era demasiado débil para garantizar una entrega completa.\n\n" +
            "<b>BAYONETTA:</b> «¿Todo eso pertenece a tu pequeña excursión?»\n\n" +
            "<b>COMMANDO:</b> «Son registros de nuestra expedición»\n\n" +
            "<b>BAYONETTA:</b> «Vaya... y yo que pensaba que ya habíamos conocido a todos los invitados»\n\n" +
            "No necesitaba entender cada símbolo para advertir su importancia. No había conseguido rescatar a nadie todavía, pero estaba intentando que los datos no se perdieran. Me pareció una motivación bastante digna de aquel hombre tan poco conversador. Guardó una copia y comprobó que no estuviera dañada.\n\n" +
            "<b>COMMANDO:</b> «Tenemos que seguir avanzando»\n\n" +
            "<b>BAYONETTA:</b> «Entonces procura no quedarte atrás, cariño»\n\n" +
            "Antes de abandonar las instalaciones, practicó otra vez el deslizamiento en un corredor vacío. Ajustó el peso, la salida y la posición de sus armas, con la meticulosidad de alguien que no deja nada al azar. Tenía preparada una observación que era imposible guardarme.\n\n" +
            "<b>BAYONETTA:</b> «No está mal para alguien que decía que bastaba con esquivar y disparar»\n\n" +
            "<b>COMMANDO:</b> «Ahora puedo hacerlo al mismo tiempo»\n\n" +
            "<b>BAYONETTA:</b> «Ves, cariño. Solo necesitabas un poco de inspiración»\n\n" +
            "Encontró la ruta hacia un teletransportador todavía operativo. Al parecer esos dispositivos permitían avanzar de un sector a otro. Yo había atravesado una grieta dimensional sin un billete de regreso; un portal que al menos parecía tener instrucciones era una agradable novedad.\n\n" +
            "<size=18><b>VI. El último baile antes del regreso</b></size>\n\n" +
            "Llegamos al teletransportador sin conocer de antemano el destino exacto del salto. Commando me advirtió que el camino podía empeorar. Luego me ofreció regresar por donde había venido; encantador, considerando que la puerta hacia Gates of Hell había desaparecido. Le dije que pensaba continuar, y su respuesta fue una invitación tan seca como cabía esperar.\n\n" +
            "<b>COMMANDO:</b> «El terreno se vuelve más peligroso a partir de aquí»\n\n" +
            "<b>BAYONETTA:</b> «¿Eso es una advertencia o una invitación?»\n\n" +
            "<b>COMMANDO:</b> «Puede regresar por donde vino»\n\n" +
            "<b>BAYONETTA:</b> «Oh, cariño, si encontrara una puerta de regreso, quizá me lo pensaría. Pero sería una pena abandonar la función justo cuando empieza a ponerse interesante»\n\n" +
            "<b>COMMANDO:</b> «Entonces manténgase cerca»\n\n" +
            "<b>BAYONETTA:</b> «¿Me estás invitando a unirme a tu expedición? ¡Qué atrevido! Y ni siquiera me has ofrecido una copa»\n\n" +
            "Activó el aparato y, naturalmente, el mundo decidió enviarnos nuevos invitados: luces flotantes desde las vigas y criaturas oscuras entre las columnas. La carga comenzó a avanzar. Esta vez Commando parecía querer probar de verdad lo aprendido.\n\n" +
            "<b>BAYONETTA:</b> «Parece que tenemos prisa, cariño. ¿Qué tal si hacemos de esto nuestro último baile?»\n\n" +
            "<b>COMMANDO:</b> «Debemos cargar el teletransportador. Rápido»\n\n" +
            "<b>BAYONETTA:</b> «Entonces procura no perder el ritmo»\n\n" +
            "El soldado se deslizó bajo varios proyectiles mientras disparaba, cambiando de dirección cuando las criaturas reaparecían cerca. Ya no se apoyaba con una mano para recuperar el equilibrio. Alternó la maniobra con sus volteretas cuando necesitaba ganar distancia. Por mi parte, mantuve los accesos despejados; no todos los ataques merecían una demostración de Witch Time.\n\n" +
            "<b>BAYONETTA:</b> «¡Una última cosa, cariño! Si vamos a trabajar juntos, tendrás que aprender a seguirme el ritmo»\n\n" +
            "<b>COMMANDO:</b> «Eso intento»\n\n" +
            "<b>BAYONETTA:</b> «¡Pues vas mejorando!»\n\n" +
            "El teletransportador terminó de cargarse antes de que pasaran cinco minutos desde su activación. Commando comprobó el cronómetro, la munición y los archivos del repetidor. Lo vi comparar rutas y mirar la referencia de un puesto avanzado mencionado en sus comunicaciones. Lo que encontró en aquel dispositivo merecía entregarse completo; además, era razonable que presentara a su nueva aliada ante los responsables de su expedición. Tomó una decisión, aunque todavía no sabíamos cuánto camino quedaba.\n\n" +
            "<b>BAYONETTA:</b> «Adelante, cariño. Esta vez intentaré seguirte el ritmo»\n\n" +
            "<b>COMMANDO:</b> «Cambio de ruta. Regresaremos al puesto avanzado»\n\n" +
            "<b>BAYONETTA:</b> «¿De vuelta a casa tan pronto, cariño? ¡Y yo que empezaba a divertirme!»\n\n" +
            "<b>COMMANDO:</b> «Tenemos información que entregar. Y necesitamos reorganizar la búsqueda»\n\n" +
            "<b>BAYONETTA:</b> «Muy bien, comandante. Supongo que también habrá alguien interesante esperando al otro lado»\n\n" +
            "Atravesamos el portal juntos. No habíamos llegado al puesto avanzado, ni conocía a quienes podrían encontrarse allí. Había empezado el día en Gates of Hell, encontrado un mundo sin ángeles y conocido a un soldado cuya principal virtud no era su conversación: era su determinación de buscar a los desaparecidos y aprender lo que fuera necesario para hacerlo. Quizá aquel viaje todavía tuviera algo digno de ver.";

        internal static readonly string BayonettaCorruptEs =
            "<size=22><b>Bayonetta — Diario I: Un público sin ángeles</b></size>\n\n" +
            "<size=18><b>I. Una puerta en Gates of Hell</b></size>\n\n" +
            "Gates of Hell estaba demasiado tranquilo. Rodin había puesto sobre la barra un fragmento de metal oscuro, lleno de marcas que parecían moverse cuando cambiaba la luz. No procedía de Paradiso ni de Inferno, aseguró, y lo habían recuperado junto a los restos de una máquina aparecida durante una anomalía. Eso sí que era una invitación interesante. Lo acerqué a mis dedos y una imagen se abrió sobre el mostrador: estructuras desconocidas bajo un cielo extraño.\n\n" +
            "<b>BAYONETTA:</b> «¿Y esperas que me impresione un pedazo de chatarra, cariño?»\n\n" +
            "<b>RODIN:</b> «No tiene nada de celestial ni de infernal. Eso es lo raro».\n\n" +
            "La vibración se convirtió en una grieta luminosa. Los vasos resbalaron por la barra y Rodin intentó apartar el fragmento antes de que todo el local empezara a temblar.\n\n" +
            "<b>RODIN:</b> «Cereza, aléjate de eso».\n\n" +
            "<b>BAYONETTA:</b> «Oh, Rodin. No seas tan aburrido. ¿Cuándo fue la última vez que tuvimos unas vacaciones sin ángeles?»\n\n" +
            "Atravesé la abertura por decisión propia. No esperaba que el suelo desapareciera inmediatamente. Aterricé sobre una pendiente de tierra, me incorporé y comprobé mis armas. Gates of Hell se había esfumado; el portal también. Mis poderes seguían funcionando. Con eso bastaba para empezar.\n\n" +
            "<b>BAYONETTA:</b> «Bueno, el servicio de transporte deja bastante que desear».\n\n" +
            "<size=18><b>II. Un público poco hospitalario</b></size>\n\n" +
            "No veía ángeles ni demonios reconocibles. Encontré primero una criatura pequeña y escamosa que lanzaba fuego; después, una masa de piedra capaz de golpear con un brazo descomunal. Las esquivé y seguí adelante. La magia respondía, pero las energías del entorno no se parecían a las de los reinos que conocía. Más tarde vi luces incandescentes que flotaban y disparaban desde las vigas, como adornos peligrosamente mal educados. Las derribé con mis pistolas.\n\n" +
            "Escuché entonces el tiroteo de alguien más. Desde una estructura elevada descubrí a un hombre de azul, casco y dos pistolas; peleaba contra las luces mientras seguía una ruta hacia unas instalaciones. No tenía magia, pero sí bastante precisión. Una criatura oscura de largas garras desapareció entre columnas y reapareció a su espalda. No llegaría a esquivarla. Bajé desde la altura y la golpeé contra una pared mediante una extremidad demoníaca convocada al instante. Él giró con las armas listas. Vaya: ni una ovación.\n\n" +
            "<b>COMMANDO:</b> «Identifíquese»\n\n" +
            "<b>BAYONETTA:</b> «¿Ni siquiera un agradecimiento? Qué caballeroso»\n\n" +
            "<b>COMMANDO:</b> «¿Es usted parte de la expedición?»\n\n" +
            "<b>BAYONETTA:</b> «Depende, cariño. ¿La expedición incluye una cena decente y alguien que sepa bailar?»\n\n" +
            "<b>COMMANDO:</b> «Commando. UES Safe Travels»\n\n" +
            "<b>BAYONETTA:</b> «Bayonetta. Encantada, señor Commando. Aunque creo que necesitas trabajar en tu presentación»\n\n" +
            "<b>BAYONETTA:</b> «Petrichor V... Bonito nombre para un lugar tan poco hospitalario»\n\n" +
            "<b>COMMANDO:</b> «Necesito llegar al repetidor antes de que pierda energía»\n\n" +
            "<b>BAYONETTA:</b> «Entonces no hagamos esperar a tu público»\n\n" +
            "El hombre se llamaba Commando. Pertenecía a la UES Safe Travels, buscaba supervivientes de la Contact Light y había encontrado una señal débil en un repetidor. También me dijo que aquel lugar se llamaba Petrichor V. Me observaba como si fuese una incógnita más que resolver. Decidí acompañarlo: buscaba respuestas, y su insistencia en encontrar a los desaparecidos era más interesante que sus modales.\n\n" +
            "<size=18><b>III. Una lección sin hechizos</b></size>\n\n" +
            "Lo vi desplazarse mediante volteretas, recuperando después la postura antes de disparar. No era torpe: era bueno. Pero perdía fracciones de segundo al separar la evasión del ataque. Se dio cuenta de que lo observaba y aproveché para hablarle de una de mis técnicas favoritas, aunque no esperaba que pudiera repetirla sin los poderes de una Bruja de Umbra.\n\n" +
            "<b>BAYONETTA:</b> «¿Sabes, cariño? En mi mundo tenemos una pequeña técnica llamada Witch Time. Consiste en convertir una esquiva perfecta en una oportunidad para castigar a quien intenta arruinarte el peinado»\n\n" +
            "<b>COMMANDO:</b> «Aquí basta con esquivar y disparar»\n\n" +
            "<b>BAYONETTA:</b> «¡Qué falta de romanticismo!»\n\n" +
            "En un terminal alimentado por un generador auxiliar apareció una evaluación bastante cómica: cuarenta amenazas detectadas, cuatro segundos después de cada evasión para sumar eliminaciones y una penalización de dos puntos por cada golpe. Commando activó el seguimiento para medir sus maniobras mientras intentábamos recuperar el repetidor. Yo veía un espectáculo; él, una forma de no desperdiciar tiempo.\n\n" +
            "<b>BAYONETTA:</b> «¿Cuarenta adversarios y te descuentan puntos si te golpean? ¡Pero qué maravilla! Tus superiores han convertido una batalla en un concurso»\n\n" +
            "<b>COMMANDO:</b> «Es una evaluación de eficiencia. Prefiero saber cuándo estoy cometiendo errores»\n\n" +
            "<b>BAYONETTA:</b> «Oh, cariño, un error ocasional es parte del espectáculo. Lo importante es cómo te recuperas»\n\n" +
            "Seguimos hacia los controles del generador. Podía advertir que el soldado estaba prestando atención a mis movimientos, aunque seguiría negándolo con toda la dignidad de su casco.\n\n" +
            "<size=18><b>IV. Cuarenta oportunidades</b></size>\n\n" +
            "Cuando encendió el generador, las luces flotantes descendieron de las vigas y criaturas oscuras aparecieron entre los soportes. Una pasarela cedió cerca de los controles. Commando avanzó hacia la antena; me encargué de cubrir el flanco por el que intentaban rodearlo.\n\n" +
            "<b>BAYONETTA:</b> «Muy bien, señor Commando. Veamos qué tal bailas cuando la música se acelera»\n\n" +
            "Esquivó un proyectil mediante una voltereta y abatió a la criatura antes de que se cerrara la ventana de cuatro segundos. Lo intentó otra vez, pero la siguiente figura de largas garras lo obligó a alterar su postura. Una luz aprovechó el momento para alcanzarlo en la armadura y el visor descontó dos puntos.\n\n" +
            "<b>BAYONETTA:</b> «¡Oh, eso ha debido doler!»\n\n" +
            "<b>COMMANDO:</b> «He tenido días peores»\n\n" +
            "Una de aquellas figuras apareció detrás de mí. Esperé hasta el último instante y esquivé sus garras. Witch Time respondió; el polvo y los proyectiles parecieron congelarse mientras yo avanzaba entre ellos. Disparé contra las luces suspendidas y convoqué una enorme extremidad para aplastar a la criatura que intentaba destruir los controles. Al recuperar el mundo su ritmo, Commando seguía apuntando, visiblemente atento a mis movimientos.\n\n" +
            "<b>BAYONETTA:</b> «Eso es lo que llamamos una entrada espectacular»\n\n" +
            "Entonces el soldado hizo algo interesante. Comenzó una voltereta y cambió de idea.\n\n" +
            "[IMAGEN DAÑADA: 04/██/██]\n" +
            "▓▓▓▓▓... bajo el ataque... ▓▓▓▓▓\n" +
            "...armas todavía... 19 12 09 04\n" +
            "▓▓▓▓▓▓▓▓▓▓▓▓▓▓▓▓▓\n\n" +
            "Una luz cayó; él perdió el equilibrio. En el siguiente intento otra criatura también terminó en el suelo. La grabación no conserva la maniobra que realizó.\n\n" +
            "[AUDIO DAÑADO // 19-12-09-04]\n\n" +
            "▓▓▓▓▓... pasos nuevos... ▓▓▓▓▓\n\n" +
            "[RESPUESTA INCOMPLETA: 41 44 41 50 54]\n\n" +
            "▓▓▓▓▓... no te detengas... ▓▓▓▓▓\n\n" +
            "Combatimos a ambos lados del acceso. Commando seguía variando sus movimientos; la secuencia de su nueva maniobra se perdió entre interferencias. Cuando el último enemigo cayó, su visor indicaba cuarenta puntos. Realicé una pequeña reverencia ante tan solemne competición.\n\n" +
            "<b>BAYONETTA:</b> «Bravo, cariño. Sin trucos, sin hechizos y con un sentido del ritmo sorprendentemente decente»\n\n" +
            "No había aprendido Witch Time. Mejor aún: había inventado una solución propia a partir de lo que había observado. Eso merece más respeto que una imitación.\n\n" +
            "<size=18><b>V. Una razón para continuar</b></size>\n\n" +
            "El repetidor conservaba comunicaciones dañadas y rutas incompletas. Commando las repasó en busca de la Contact Light, pero ninguna mostraba una posición segura de la tripulación. Observé cómo separaba los datos útiles de los registros inconclusos. Aquellas rutas podían servir si alguien las comparaba con los informes de otros supervivientes. Preparó una transmisión hacia la frecuencia de quien coordinaba su expedición, aunque la señal era demasiado débil para garantizar una entrega completa.\n\n" +
            "<b>BAYONETTA:</b> «¿Todo eso pertenece a tu pequeña excursión?»\n\n" +
            "<b>COMMANDO:</b> «Son registros de nuestra expedición»\n\n" +
            "<b>BAYONETTA:</b> «Vaya... y yo que pensaba que ya habíamos conocido a todos los invitados»\n\n" +
            "No necesitaba entender cada símbolo para advertir su importancia. No había conseguido rescatar a nadie todavía, pero estaba intentando que los datos no se perdieran. Me pareció una motivación bastante digna de aquel hombre tan poco conversador. Guardó una copia y comprobó que no estuviera dañada.\n\n" +
            "<b>COMMANDO:</b> «Tenemos que seguir avanzando»\n\n" +
            "<b>BAYONETTA:</b> «Entonces procura no quedarte atrás, cariño»\n\n" +
            "Antes de abandonar las instalaciones, practicó de nuevo una maniobra en un corredor vacío.\n\n" +
            "[SECUENCIA VISUAL ALTERADA]\n" +
            "▓▓▓... apoyos... ...armas... ▓▓▓\n\n" +
            "Tenía preparada una observación que era imposible guardarme.\n\n" +
            "[INTERCAMBIO DE AUDIO DAÑADO]\n\n" +
            "...esquivar... ▓▓▓▓▓... disparar...\n\n" +
            "[VOZ NO RECONSTRUIBLE: 04-??-██]\n\n" +
            "...inspiración... ▓▓▓▓▓\n\n" +
            "Encontró la ruta hacia un teletransportador todavía operativo. Al parecer esos dispositivos permitían avanzar de un sector a otro. Yo había atravesado una grieta dimensional sin un billete de regreso; un portal que al menos parecía tener instrucciones era una agradable novedad.\n\n" +
            "<size=18><b>VI. El último baile antes del regreso</b></size>\n\n" +
            "Llegamos al teletransportador sin conocer de antemano el destino exacto del salto. Commando me advirtió que el camino podía empeorar. Luego me ofreció regresar por donde había venido; encantador, considerando que la puerta hacia Gates of Hell había desaparecido. Le dije que pensaba continuar, y su respuesta fue una invitación tan seca como cabía esperar.\n\n" +
            "<b>COMMANDO:</b> «El terreno se vuelve más peligroso a partir de aquí»\n\n" +
            "<b>BAYONETTA:</b> «¿Eso es una advertencia o una invitación?»\n\n" +
            "<b>COMMANDO:</b> «Puede regresar por donde vino»\n\n" +
            "<b>BAYONETTA:</b> «Oh, cariño, si encontrara una puerta de regreso, quizá me lo pensaría. Pero sería una pena abandonar la función justo cuando empieza a ponerse interesante»\n\n" +
            "<b>COMMANDO:</b> «Entonces manténgase cerca»\n\n" +
            "<b>BAYONETTA:</b> «¿Me estás invitando a unirme a tu expedición? ¡Qué atrevido! Y ni siquiera me has ofrecido una copa»\n\n" +
            "Activó el aparato y, naturalmente, el mundo decidió enviarnos nuevos invitados: luces flotantes desde las vigas y criaturas oscuras entre las columnas. La carga comenzó a avanzar. Esta vez Commando parecía querer probar de verdad lo aprendido.\n\n" +
            "<b>BAYONETTA:</b> «Parece que tenemos prisa, cariño. ¿Qué tal si hacemos de esto nuestro último baile?»\n\n" +
            "<b>COMMANDO:</b> «Debemos cargar el teletransportador. Rápido»\n\n" +
            "<b>BAYONETTA:</b> «Entonces procura no perder el ritmo»\n\n" +
            "El soldado esquivó varios proyectiles; había algo diferente en su forma de atacar.\n\n" +
            "[DATOS VISUALES RECUPERADOS: 27 %]\n" +
            "...sin perder... ▓▓▓▓▓▓\n" +
            "...durante el movimiento... ████\n\n" +
            "Por mi parte, mantuve los accesos despejados; no todos los ataques merecían una demostración de Witch Time.\n\n" +
            "<b>BAYONETTA:</b> «¡Una última cosa, cariño! Si vamos a trabajar juntos, tendrás que aprender a seguirme el ritmo»\n\n" +
            "<b>COMMANDO:</b> «Eso intento»\n\n" +
            "<b>BAYONETTA:</b> «¡Pues vas mejorando!»\n\n" +
            "El teletransportador terminó de cargarse. Commando comprobó el cronómetro.\n\n" +
            "[TELEMETRÍA: 00:0█:██]\n" +
            "▓▓▓▓▓ ...todavía a tiempo... ▓▓▓▓▓\n\n" +
            "Después revisó la munición y los archivos del repetidor. Lo vi comparar rutas y mirar la referencia de un puesto avanzado mencionado en sus comunicaciones. Lo que encontró en aquel dispositivo merecía entregarse completo; además, era razonable que presentara a su nueva aliada ante los responsables de su expedición. Tomó una decisión, aunque todavía no sabíamos cuánto camino quedaba.\n\n" +
            "<b>BAYONETTA:</b> «Adelante, cariño. Esta vez intentaré seguirte el ritmo»\n\n" +
            "<b>COMMANDO:</b> «Cambio de ruta. Regresaremos al puesto avanzado»\n\n" +
            "<b>BAYONETTA:</b> «¿De vuelta a casa tan pronto, cariño? ¡Y yo que empezaba a divertirme!»\n\n" +
            "<b>COMMANDO:</b> «Tenemos información que entregar. Y necesitamos reorganizar la búsqueda»\n\n" +
            "<b>BAYONETTA:</b> «Muy bien, comandante. Supongo que también habrá alguien interesante esperando al otro lado»\n\n" +
            "Atravesamos el portal juntos. No habíamos llegado al puesto avanzado, ni conocía a quienes podrían encontrarse allí. Había empezado el día en Gates of Hell, encontrado un mundo sin ángeles y conocido a un soldado cuya principal virtud no era su conversación: era su determinación de buscar a los desaparecidos y aprender lo que fuera necesario para hacerlo. Quizá aquel viaje todavía tuviera algo digno de ver.";

        /// <summary>
        /// This is the English complete log in the BAYONETTA voice. Unlike the Spanish fields,
        /// dialogue uses escaped \" quotes, and consecutive spoken lines in one exchange are joined
        /// by a single "\n". A blank line ("\n\n") appears only where narration resumes, so
        /// converting a Spanish edit into this field means changing the separators as well as the
        /// words. An em dash appears literally inside section II's last paragraph. The prose here
        /// is not a line-by-line translation of BayonettaCompleteEs: the scene order and details
        /// differ, for example the relay records and the teleporter arrival.
        /// </summary>
        internal static readonly string BayonettaCompleteEn =
            "<size=22><b>Bayonetta — Log I: An Audience Without Angels</b></size>\n\n" +
            "<size=18><b>I. A Door at Gates of Hell</b></size>\n\n" +
            "Gates of Hell was unusually quiet. Rodin was polishing a glass while I studied the strange dark metal fragment he'd placed on the counter. A contact had recovered it from a machine that appeared during a dimensional anomaly. Neither the lofty inhabitants of Paradiso nor his friends in Inferno had managed to identify it. How terribly disappointing. A mysterious artifact from nowhere, and even the demons had nothing entertaining to say.\n\n" +
            "<b>BAYONETTA:</b> \"And you expect me to be impressed by a piece of scrap, darling?\"\n" +
            "<b>RODIN:</b> \"It ain't celestial or infernal. That's what's strange about it.\"\n\n" +
            "I leaned closer. Fine markings seemed to shift on the metal. A scene appeared above the bar: an unfamiliar landscape beneath a sky filled with enormous celestial bodies.\n\n" +
            "<b>BAYONETTA:</b> \"Well, well... where exactly is this little paradise?\"\n\n" +
            "A luminous tear opened between us. Glasses began sliding across the counter and the room filled with wind.\n\n" +
            "<b>RODIN:</b> \"Cereza, get away from that.\"\n\n" +
            "I adjusted my glasses and looked into the opening. Whatever lay beyond certainly had a flair for dramatic entrances.\n\n" +
            "<b>BAYONETTA:</b> \"Oh, Rodin. Don't be so dull. When did we last have a holiday without angels?\"\n\n" +
            "I stepped forward of my own accord. Rodin caught the fragment as the light engulfed me. Then there was no floor, no bar, and no Gates of Hell. I landed on a slope of dark earth, rolled upright and found an alien skyline.\n\n" +
            "<b>BAYONETTA:</b> \"Well, the transportation service leaves much to be desired.\"\n\n" +
            "My weapons still worked, and so did my magic. No door home remained. A poor start to a holiday, perhaps, but an interesting one.\n\n" +
            "<size=18><b>II. A World Without Angels</b></size>\n\n" +
            "The first creature I found was small, scaly and apparently harmless until it spat a ball of fire at my face. I tilted my head and let it pass.\n\n" +
            "<b>BAYONETTA:</b> \"What charming manners.\"\n\n" +
            "More creatures approached. I turned on my heels and fired with the guns in my hands and on my feet. None carried the familiar signs of Paradiso or Inferno. A hulking stone-bodied beast rose between the rocks; I waited for its strike and evaded at the last instant. Witch Time took hold. Dust hung motionless while I moved around the enemy and finished it with a kick.\n\n" +
            "The world was unfamiliar, and the energies flowing through it were stranger still. My magic responded normally, but the machines scattered across the terrain didn't appear to be powered by any spell I recognized.\n\n" +
            "I found a damaged capsule, abandoned tools and a broken transmitter whose symbols meant nothing to me.\n\n" +
            "<b>BAYONETTA:</b> \"Technology, monsters, and not an angel in sight. I may have found the perfect place.\"\n\n" +
            "Then I heard controlled bursts of gunfire. Following them, I found a soldier in blue armor using two pistols against little lights that floated above the ruins. He dodged with disciplined rolls. A dark clawed creature appeared behind him after vanishing from his sight. He wasn't going to turn in time.\n\n" +
            "An opportunity for an introduction. How fortunate.\n\n" +
            "<size=18><b>III. The Gentleman with Two Pistols</b></size>\n\n" +
            "I summoned a demonic limb and struck the attacker into a wall. The soldier spun around and aimed both pistols at me. Not a smile. Not a thank-you. Such a difficult audience.\n\n" +
            "<b>COMMANDO:</b> \"Identify yourself.\"\n" +
            "<b>BAYONETTA:</b> \"Not even a thank-you? How gentlemanly.\"\n" +
            "<b>COMMANDO:</b> \"Are you part of the expedition?\"\n" +
            "<b>BAYONETTA:</b> \"Depends, darling. Does the expedition include a decent dinner and someone who knows how to dance?\"\n" +
            "<b>COMMANDO:</b> \"Commando. UES Safe Travels.\"\n" +
            "<b>BAYONETTA:</b> \"Bayonetta. Delighted, Mr. Commando. Though I think you could work on your introduction.\"\n\n" +
            "He lowered his weapons and explained that he was on a rescue expedition, looking for the survivors of a missing ship. I learned the world's name from him.\n\n" +
            "<b>BAYONETTA:</b> \"Petrichor V... Lovely name for such an inhospitable place.\"\n" +
            "<b>COMMANDO:</b> \"I need to reach the relay before it loses power.\"\n" +
            "<b>BAYONETTA:</b> \"Then let's not keep your audience waiting.\"\n\n" +
            "He looked around as if searching for an actual audience. I almost laughed. Behind that helmet was a man far more concerned with finding missing people than with explaining his own courage. I decided to accompany him.\n\n" +
            "Along the route I watched him roll clear of attacks and then reset his stance before firing. An opening just long enough for a quick enemy to exploit. He noticed how I kept shooting during evasive movements.\n\n" +
            "<b>BAYONETTA:</b> \"You know, darling, back in my world we have a little technique called Witch Time. You turn a perfect dodge into a chance to punish anyone trying to ruin your hair.\"\n" +
            "<b>COMMANDO:</b> \"Here, dodging and shooting is enough.\"\n" +
            "<b>BAYONETTA:</b> \"How terribly unromantic!\"\n\n" +
            "At an energized terminal, he retrieved a combat assessment. Forty hostiles, a four-second window after each evasive action, and two points lost for taking a hit. Oh, splendid.\n\n" +
            "<b>BAYONETTA:</b> \"Forty adversaries and you lose points if they hit you? Wonderful! Your superiors have turned a battle into a competition.\"\n" +
            "<b>COMMANDO:</b> \"It's an efficiency assessment. I'd rather know when I'm making mistakes.\"\n" +
            "<b>BAYONETTA:</b> \"Oh, darling, an occasional mistake is part of the show. What matters is how you recover.\"\n\n" +
            "He considered it tactical training. I saw a wonderful chance to enjoy ourselves—and perhaps teach him a step or two.\n\n" +
            "<size=18><b>IV. Forty Opportunities</b></size>\n\n" +
            "The generator came online and drew enemies from the ruins: floating lights firing from above, and dark long-clawed creatures slipping in and out of sight. My soldier checked his weapons.\n\n" +
            "<b>BAYONETTA:</b> \"Very well, Mr. Commando. Let's see how you dance when the music speeds up.\"\n\n" +
            "He rolled away from one shot and destroyed its source in the allotted four seconds, then brought down another. But one dark creature forced him to break his stance. A glowing shot struck his armor, and the marker fell by two points.\n\n" +
            "<b>BAYONETTA:</b> \"Oh, that must have hurt!\"\n" +
            "<b>COMMANDO:</b> \"I've had worse days.\"\n\n" +
            "I smiled. At least he could take a little teasing. A dark attacker emerged behind me, claws reaching for my hair. I waited until the last possible instant to dodge. Witch Time answered. The air, the projectiles and the enemies all slowed around me. I fired into the floating lights and called on a vast demonic limb to crush the creature threatening the generator.\n\n" +
            "<b>BAYONETTA:</b> \"Now that's what I call a spectacular entrance.\"\n\n" +
            "Then I saw Commando try something unexpected. He prepared a roll, paused, lowered his body and launched himself under a projectile while keeping his pistols aimed upward. He fired before stopping and a floating enemy dropped. His landing was clumsy; he had to brace himself with one hand. But he hadn't stopped attacking. He tried again, adjusted his balance and brought down a dark creature as it reappeared between the columns.\n\n" +
            "<b>BAYONETTA:</b> \"Oh! Looks like someone's learning some new steps.\"\n" +
            "<b>COMMANDO:</b> \"Tactical adaptation.\"\n" +
            "<b>BAYONETTA:</b> \"Call it what you like, darling. Just don't stop now!\"\n\n" +
            "Now the fight was becoming entertaining. He alternated his familiar roll with a low sliding motion, keeping both pistols ready. No magic. Just observation, practice and considerable determination. By the time the final threat fell, his indicator showed forty points.\n\n" +
            "<b>BAYONETTA:</b> \"Bravo, darling. No tricks, no spells, and a surprisingly decent sense of rhythm.\"\n\n" +
            "He immediately started checking his readings. Some people really do need lessons in accepting compliments.\n\n" +
            "<size=18><b>V. More Than a Mission</b></size>\n\n" +
            "Commando finally reached the relay and recovered damaged files: incomplete routes, scraps of messages and the expedition records he'd been seeking. No definite location for his missing people, but potentially valuable information.\n\n" +
            "<b>BAYONETTA:</b> \"Does all that belong to your little excursion?\"\n" +
            "<b>COMMANDO:</b> \"They're records from our expedition.\"\n" +
            "<b>BAYONETTA:</b> \"My, and I thought we'd already met all the guests.\"\n\n" +
            "He reviewed everything with great care. I learned that somebody had established a forward outpost where the expedition could share information. I didn't know who that person was or where the outpost stood, but the data clearly mattered to him.\n\n" +
            "<b>COMMANDO:</b> \"We have to keep moving.\"\n" +
            "<b>BAYONETTA:</b> \"Then try not to fall behind, darling.\"\n\n" +
            "As we left, I watched him practice the movement he'd discovered during combat. He was still working on his balance, but both pistols remained ready throughout the slide.\n\n" +
            "<b>BAYONETTA:</b> \"Not bad for someone who claimed dodging and shooting was enough.\"\n" +
            "<b>COMMANDO:</b> \"Now I can do both at once.\"\n" +
            "<b>BAYONETTA:</b> \"See, darling? You only needed a little inspiration.\"\n\n" +
            "I rather liked that. He couldn't borrow the powers of an Umbra Witch, but he could improve with his own strength and attention. Refreshing.\n\n" +
            "We reached a circular teleporter. I inspected its curious mechanisms while he studied the navigation data.\n\n" +
            "<b>COMMANDO:</b> \"The terrain gets more dangerous from here.\"\n" +
            "<b>BAYONETTA:</b> \"Is that a warning or an invitation?\"\n" +
            "<b>COMMANDO:</b> \"You can go back the way you came.\"\n" +
            "<b>BAYONETTA:</b> \"Oh, darling, if I found a door home, I might consider it. But it would be such a shame to leave just as the show's getting interesting.\"\n" +
            "<b>COMMANDO:</b> \"Then stay close.\"\n" +
            "<b>BAYONETTA:</b> \"Are you inviting me to join your expedition? How daring! And you haven't even offered me a drink.\"\n\n" +
            "He didn't answer. I was growing rather fond of his silences.\n\n" +
            "<size=18><b>VI. The Last Dance Before the Return</b></size>\n\n" +
            "He activated the teleporter. More hovering lights and dark creatures gathered around us. It seemed our audience had returned.\n\n" +
            "<b>BAYONETTA:</b> \"Looks like we're in a hurry, darling. How about one last dance?\"\n" +
            "<b>COMMANDO:</b> \"We need to charge the teleporter. Fast.\"\n" +
            "<b>BAYONETTA:</b> \"Then don't lose the rhythm.\"\n\n" +
            "Commando's technique had changed. He ducked beneath projectiles and slid while firing, alternating with rolls when he needed to move farther away. He wasn't performing Witch Time; he'd found a style of movement suited to his own equipment. I fought beside him, occasionally slowing the world when a threat came too close.\n\n" +
            "<b>BAYONETTA:</b> \"One last thing, darling! If we're going to work together, you'll have to learn to keep up.\"\n" +
            "<b>COMMANDO:</b> \"I'm trying.\"\n" +
            "<b>BAYONETTA:</b> \"Well, you're improving!\"\n\n" +
            "The device reached full charge, and he checked its timer. Less than five minutes had elapsed since activation.\n\n" +
            "<b>BAYONETTA:</b> \"After you, darling. This time I'll try to keep up.\"\n\n" +
            "Then he checked his saved records and made a decision.\n\n" +
            "<b>COMMANDO:</b> \"Change of route. We're heading back to the forward outpost.\"\n" +
            "<b>BAYONETTA:</b> \"Going home so soon, darling? And I was just starting to have fun!\"\n" +
            "<b>COMMANDO:</b> \"We have information to deliver. And we need to reorganize the search.\"\n" +
            "<b>BAYONETTA:</b> \"Very well, commander. I suppose there'll be someone interesting waiting on the other side, too.\"\n\n" +
            "I understood. He wanted to share what he'd recovered so his companions could look for the missing survivors. I'd known men who talked endlessly about duty without lifting a finger. This one preferred to act. We approached the portal together. I had no idea how far away the outpost was, whether I'd ever find my way back to Gates of Hell, or what new monsters waited beyond it. But I had met someone rather interesting, and our journey toward his companions was just beginning.";

        /// <summary>
        /// This is the damaged English counterpart of BayonettaCompleteEn. It differs in three
        /// places. After "spectacular entrance" the slide narration becomes a four-line bracketed
        /// block. In section V the practice sentence keeps its frame but has a ▓ run and a
        /// bracketed marker spliced into the middle. In section VI the sentence beginning "Commando
        /// moved differently:" carries a fragment inline and runs straight into the next sentence.
        /// Because two of these changes sit inside existing paragraphs rather than in separate
        /// blocks, a diff against the complete text shows them mid-line.
        /// </summary>
        internal static readonly string BayonettaCorruptEn =
            "<size=22><b>Bayonetta — Log I: An Audience Without Angels</b></size>\n\n" +
            "<size=18><b>I. A Door at Gates of Hell</b></size>\n\n" +
            "Gates of Hell was unusually quiet. Rodin was polishing a glass while I studied the strange dark metal fragment he'd placed on the counter. A contact had recovered it from a machine that appeared during a dimensional anomaly. Neither the lofty inhabitants of Paradiso nor his friends in Inferno had managed to identify it. How terribly disappointing. A mysterious artifact from nowhere, and even the demons had nothing entertaining to say.\n\n" +
            "<b>BAYONETTA:</b> \"And you expect me to be impressed by a piece of scrap, darling?\"\n" +
            "<b>RODIN:</b> \"It ain't celestial or infernal. That's what's strange about it.\"\n\n" +
            "I leaned closer. Fine markings seemed to shift on the metal. A scene appeared above the bar: an unfamiliar landscape beneath a sky filled with enormous celestial bodies.\n\n" +
            "<b>BAYONETTA:</b> \"Well, well... where exactly is this little paradise?\"\n\n" +
            "A luminous tear opened between us. Glasses began sliding across the counter and the room filled with wind.\n\n" +
            "<b>RODIN:</b> \"Cereza, get away from that.\"\n\n" +
            "I adjusted my glasses and looked into the opening. Whatever lay beyond certainly had a flair for dramatic entrances.\n\n" +
            "<b>BAYONETTA:</b> \"Oh, Rodin. Don't be so dull. When did we last have a holiday without angels?\"\n\n" +
            "I stepped forward of my own accord. Rodin caught the fragment as the light engulfed me. Then there was no floor, no bar, and no Gates of Hell. I landed on a slope of dark earth, rolled upright and found an alien skyline.\n\n" +
            "<b>BAYONETTA:</b> \"Well, the transportation service leaves much to be desired.\"\n\n" +
            "My weapons still worked, and so did my magic. No door home remained. A poor start to a holiday, perhaps, but an interesting one.\n\n" +
            "<size=18><b>II. A World Without Angels</b></size>\n\n" +
            "The first creature I found was small, scaly and apparently harmless until it spat a ball of fire at my face. I tilted my head and let it pass.\n\n" +
            "<b>BAYONETTA:</b> \"What charming manners.\"\n\n" +
            "More creatures approached. I turned on my heels and fired with the guns in my hands and on my feet. None carried the familiar signs of Paradiso or Inferno. A hulking stone-bodied beast rose between the rocks; I waited for its strike and evaded at the last instant. Witch Time took hold. Dust hung motionless while I moved around the enemy and finished it with a kick.\n\n" +
            "The world was unfamiliar, and the energies flowing through it were stranger still. My magic responded normally, but the machines scattered across the terrain didn't appear to be powered by any spell I recognized.\n\n" +
            "I found a damaged capsule, abandoned tools and a broken transmitter whose symbols meant nothing to me.\n\n" +
            "<b>BAYONETTA:</b> \"Technology, monsters, and not an angel in sight. I may have found the perfect place.\"\n\n" +
            "Then I heard controlled bursts of gunfire. Following them, I found a soldier in blue armor using two pistols against little lights that floated above the ruins. He dodged with disciplined rolls. A dark clawed creature appeared behind him after vanishing from his sight. He wasn't going to turn in time.\n\n" +
            "An opportunity for an introduction. How fortunate.\n\n" +
            "<size=18><b>III. The Gentleman with Two Pistols</b></size>\n\n" +
            "I summoned a demonic limb and struck the attacker into a wall. The soldier spun around and aimed both pistols at me. Not a smile. Not a thank-you. Such a difficult audience.\n\n" +
            "<b>COMMANDO:</b> \"Identify yourself.\"\n" +
            "<b>BAYONETTA:</b> \"Not even a thank-you? How gentlemanly.\"\n" +
            "<b>COMMANDO:</b> \"Are you part of the expedition?\"\n" +
            "<b>BAYONETTA:</b> \"Depends, darling. Does the expedition include a decent dinner and someone who knows how to dance?\"\n" +
            "<b>COMMANDO:</b> \"Commando. UES Safe Travels.\"\n" +
            "<b>BAYONETTA:</b> \"Bayonetta. Delighted, Mr. Commando. Though I think you could work on your introduction.\"\n\n" +
            "He lowered his weapons and explained that he was on a rescue expedition, looking for the survivors of a missing ship. I learned the world's name from him.\n\n" +
            "<b>BAYONETTA:</b> \"Petrichor V... Lovely name for such an inhospitable place.\"\n" +
            "<b>COMMANDO:</b> \"I need to reach the relay before it loses power.\"\n" +
            "<b>BAYONETTA:</b> \"Then let's not keep your audience waiting.\"\n\n" +
            "He looked around as if searching for an actual audience. I almost laughed. Behind that helmet was a man far more concerned with finding missing people than with explaining his own courage. I decided to accompany him.\n\n" +
            "Along the route I watched him roll clear of attacks and then reset his stance before firing. An opening just long enough for a quick enemy to exploit. He noticed how I kept shooting during evasive movements.\n\n" +
            "<b>BAYONETTA:</b> \"You know, darling, back in my world we have a little technique called Witch Time. You turn a perfect dodge into a chance to punish anyone trying to ruin your hair.\"\n" +
            "<b>COMMANDO:</b> \"Here, dodging and shooting is enough.\"\n" +
            "<b>BAYONETTA:</b> \"How terribly unromantic!\"\n\n" +
            "At an energized terminal, he retrieved a combat assessment. Forty hostiles, a four-second window after each evasive action, and two points lost for taking a hit. Oh, splendid.\n\n" +
            "<b>BAYONETTA:</b> \"Forty adversaries and you lose points if they hit you? Wonderful! Your superiors have turned a battle into a competition.\"\n" +
            "<b>COMMANDO:</b> \"It's an efficiency assessment. I'd rather know when I'm making mistakes.\"\n" +
            "<b>BAYONETTA:</b> \"Oh, darling, an occasional mistake is part of the show. What matters is how you recover.\"\n\n" +
            "He considered it tactical training. I saw a wonderful chance to enjoy ourselves—and perhaps teach him a step or two.\n\n" +
            "<size=18><b>IV. Forty Opportunities</b></size>\n\n" +
            "The generator came online and drew enemies from the ruins: floating lights firing from above, and dark long-clawed creatures slipping in and out of sight. My soldier checked his weapons.\n\n" +
            "<b>BAYONETTA:</b> \"Very well, Mr. Commando. Let's see how you dance when the music speeds up.\"\n\n" +
            "He rolled away from one shot and destroyed its source in the allotted four seconds, then brought down another. But one dark creature forced him to break his stance. A glowing shot struck his armor, and the marker fell by two points.\n\n" +
            "<b>BAYONETTA:</b> \"Oh, that must have hurt!\"\n" +
            "<b>COMMANDO:</b> \"I've had worse days.\"\n\n" +
            "I smiled. At least he could take a little teasing. A dark attacker emerged behind me, claws reaching for my hair. I waited until the last possible instant to dodge. Witch Time answered. The air, the projectiles and the enemies all slowed around me. I fired into the floating lights and called on a vast demonic limb to crush the creature threatening the generator.\n\n" +
            "<b>BAYONETTA:</b> \"Now that's what I call a spectacular entrance.\"\n\n" +
            "[CORRUPTED MOTION RECORD]\n" +
            "▓▓▓... lower... ▓▓▓ ...both pistols...\n" +
            "movement.seq = 19-12-09-04-██\n" +
            "[SEQUENCE UNREADABLE]\n\n" +
            "<b>BAYONETTA:</b> \"Oh! Looks like someone's learning some new steps.\"\n" +
            "<b>COMMANDO:</b> \"Tactical adaptation.\"\n" +
            "<b>BAYONETTA:</b> \"Call it what you like, darling. Just don't stop now!\"\n\n" +
            "Now the fight was becoming entertaining. He alternated his familiar roll with a low sliding motion, keeping both pistols ready. No magic. Just observation, practice and considerable determination. By the time the final threat fell, his indicator showed forty points.\n\n" +
            "<b>BAYONETTA:</b> \"Bravo, darling. No tricks, no spells, and a surprisingly decent sense of rhythm.\"\n\n" +
            "He immediately started checking his readings. Some people really do need lessons in accepting compliments.\n\n" +
            "<size=18><b>V. More Than a Mission</b></size>\n\n" +
            "Commando finally reached the relay and recovered damaged files: incomplete routes, scraps of messages and the expedition records he'd been seeking. No definite location for his missing people, but potentially valuable information.\n\n" +
            "<b>BAYONETTA:</b> \"Does all that belong to your little excursion?\"\n" +
            "<b>COMMANDO:</b> \"They're records from our expedition.\"\n" +
            "<b>BAYONETTA:</b> \"My, and I thought we'd already met all the guests.\"\n\n" +
            "He reviewed everything with great care. I learned that somebody had established a forward outpost where the expedition could share information. I didn't know who that person was or where the outpost stood, but the data clearly mattered to him.\n\n" +
            "<b>COMMANDO:</b> \"We have to keep moving.\"\n" +
            "<b>BAYONETTA:</b> \"Then try not to fall behind, darling.\"\n\n" +
            "As we left, I watched him practice ▓▓▓ [RECORD DAMAGED] ▓▓▓, both pistols still ready.\n\n" +
            "<b>BAYONETTA:</b> \"Not bad for someone who claimed dodging and shooting was enough.\"\n" +
            "<b>COMMANDO:</b> \"Now I can do both at once.\"\n" +
            "<b>BAYONETTA:</b> \"See, darling? You only needed a little inspiration.\"\n\n" +
            "I rather liked that. He couldn't borrow the powers of an Umbra Witch, but he could improve with his own strength and attention. Refreshing.\n\n" +
            "We reached a circular teleporter. I inspected its curious mechanisms while he studied the navigation data.\n\n" +
            "<b>COMMANDO:</b> \"The terrain gets more dangerous from here.\"\n" +
            "<b>BAYONETTA:</b> \"Is that a warning or an invitation?\"\n" +
            "<b>COMMANDO:</b> \"You can go back the way you came.\"\n" +
            "<b>BAYONETTA:</b> \"Oh, darling, if I found a door home, I might consider it. But it would be such a shame to leave just as the show's getting interesting.\"\n" +
            "<b>COMMANDO:</b> \"Then stay close.\"\n" +
            "<b>BAYONETTA:</b> \"Are you inviting me to join your expedition? How daring! And you haven't even offered me a drink.\"\n\n" +
            "He didn't answer. I was growing rather fond of his silences.\n\n" +
            "<size=18><b>VI. The Last Dance Before the Return</b></size>\n\n" +
            "He activated the teleporter. More hovering lights and dark creatures gathered around us. It seemed our audience had returned.\n\n" +
            "<b>BAYONETTA:</b> \"Looks like we're in a hurry, darling. How about one last dance?\"\n" +
            "<b>COMMANDO:</b> \"We need to charge the teleporter. Fast.\"\n" +
            "<b>BAYONETTA:</b> \"Then don't lose the rhythm.\"\n\n" +
            "Commando moved differently: ▓▓▓ ...without losing momentum... ▓▓▓ I fought beside him, occasionally slowing the world when a threat came too close.\n\n" +
            "<b>BAYONETTA:</b> \"One last thing, darling! If we're going to work together, you'll have to learn to keep up.\"\n" +
            "<b>COMMANDO:</b> \"I'm trying.\"\n" +
            "<b>BAYONETTA:</b> \"Well, you're improving!\"\n\n" +
            "The device reached full charge, and he checked its timer. Less than five minutes had elapsed since activation.\n\n" +
            "<b>BAYONETTA:</b> \"After you, darling. This time I'll try to keep up.\"\n\n" +
            "Then he checked his saved records and made a decision.\n\n" +
            "<b>COMMANDO:</b> \"Change of route. We're heading back to the forward outpost.\"\n" +
            "<b>BAYONETTA:</b> \"Going home so soon, darling? And I was just starting to have fun!\"\n" +
            "<b>COMMANDO:</b> \"We have information to deliver. And we need to reorganize the search.\"\n" +
            "<b>BAYONETTA:</b> \"Very well, commander. I suppose there'll be someone interesting waiting on the other side, too.\"\n\n" +
            "I understood. He wanted to share what he'd recovered so his companions could look for the missing survivors. I'd known men who talked endlessly about duty without lifting a finger. This one preferred to act. We approached the portal together. I had no idea how far away the outpost was, whether I'd ever find my way back to Gates of Hell, or what new monsters waited beyond it. But I had met someone rather interesting, and our journey toward his companions was just beginning.";

        /// <summary>
        /// This is the English complete log in the COMMANDO voice. It uses the same tag sizes, \"
        /// quoting and single-"\n" dialogue grouping as BayonettaCompleteEn. Its section IV spans
        /// two narration paragraphs describing the first unstable slide and the adjusted second
        /// attempt. The CommandoCorruptEn variant collapses those two paragraphs into one damaged
        /// block. The final sentence keeps "a better way to fight", which that variant also
        /// retains. Apart from those passages, and the practice and teleporter sentences in V and
        /// VI, the text matches CommandoCorruptEn word for word.
        /// </summary>
        internal static readonly string CommandoCompleteEn =
            "<size=22><b>Commando — Log IV: Signals Among the Ruins</b></size>\n\n" +
            "<size=18><b>I. A Signal Still Answering</b></size>\n\n" +
            "Since I arrived on Petrichor V, the mission hasn't changed: find survivors of the UES Contact Light. I had searched several sectors and gathered incomplete transmissions, but I still had no confirmed location or reliable list of who might be alive. Captain's broadcast provided a common frequency and the location of a forward outpost. I reported my position and the data I'd found. The search couldn't stop there.\n\n" +
            "I picked up an intermittent signal from a relay among abandoned facilities. If its memory had survived, it might contain messages predating the outage. As I approached, small glowing creatures hovered over the structures. One fired at me; I rolled clear and shot it as I recovered. Two more appeared among the beams. I cleared a path, mindful that the relay might fail before I could reach it.\n\n" +
            "<size=18><b>II. An Unexpected Ally</b></size>\n\n" +
            "A dark, long-clawed figure materialized among the columns. My shots passed through empty space; the creature reappeared behind me. I had no room to evade. Before its claws reached me, an enormous limb of shadow struck it against a wall. I turned with both pistols ready. A woman in black stood nearby, wearing glasses and carrying weapons in both hands and on her feet. My instruments had registered nothing that could account for the impact. She had saved me, but I still needed to know who she was.\n\n" +
            "<b>COMMANDO:</b> \"Identify yourself.\"\n" +
            "<b>BAYONETTA:</b> \"Not even a thank-you? How gentlemanly.\"\n" +
            "<b>COMMANDO:</b> \"Are you part of the expedition?\"\n" +
            "<b>BAYONETTA:</b> \"Depends, darling. Does the expedition include a decent dinner and someone who knows how to dance?\"\n" +
            "<b>COMMANDO:</b> \"Commando. UES Safe Travels.\"\n" +
            "<b>BAYONETTA:</b> \"Bayonetta. Delighted, Mr. Commando. Though I think you could work on your introduction.\"\n" +
            "<b>BAYONETTA:</b> \"Petrichor V... Lovely name for such an inhospitable place.\"\n" +
            "<b>COMMANDO:</b> \"I need to reach the relay before it loses power.\"\n" +
            "<b>BAYONETTA:</b> \"Then let's not keep your audience waiting.\"\n\n" +
            "I told her about the missing Contact Light crew and showed her the relay's location. She didn't seem to have a way home. Her answers were playful, but she'd acted against a real threat. We continued together. For now, that was enough.\n\n" +
            "<size=18><b>III. Four Seconds</b></size>\n\n" +
            "Bayonetta dodged and fired with no visible pause between the two. My tactical roll created distance, but I needed to recover my stance before shooting. She seemed to turn evasion into the opening of an attack. She noticed me watching and described a technique my instruments couldn't explain.\n\n" +
            "<b>BAYONETTA:</b> \"You know, darling, back in my world we have a little technique called Witch Time. You turn a perfect dodge into a chance to punish anyone trying to ruin your hair.\"\n" +
            "<b>COMMANDO:</b> \"Here, dodging and shooting is enough.\"\n" +
            "<b>BAYONETTA:</b> \"How terribly unromantic!\"\n\n" +
            "We found a terminal powered by the relay's auxiliary generator. Its readout reported forty hostiles and an assessment routine: eliminations within four seconds of an evasive maneuver, with two points deducted for each hit taken. I activated the tracker as a training tool, not as an excuse to abandon the search.\n\n" +
            "<b>BAYONETTA:</b> \"Forty adversaries and you lose points if they hit you? Wonderful! Your superiors have turned a battle into a competition.\"\n" +
            "<b>COMMANDO:</b> \"It's an efficiency assessment. I'd rather know when I'm making mistakes.\"\n" +
            "<b>BAYONETTA:</b> \"Oh, darling, an occasional mistake is part of the show. What matters is how you recover.\"\n\n" +
            "The relay still had no power. We secured the generator knowing that activating it would attract more hostiles. I needed to save time and learn how to keep attacking after a dodge.\n\n" +
            "<size=18><b>IV. Adjusting Under Fire</b></size>\n\n" +
            "The generator started. Floating lights descended to fire from above, while dark clawed figures disappeared and reappeared between the supports. Bayonetta covered one flank; I moved toward the antenna's power feed.\n\n" +
            "<b>BAYONETTA:</b> \"Very well, Mr. Commando. Let's see how you dance when the music speeds up.\"\n\n" +
            "I rolled away from the first shot and destroyed its source within four seconds. A second target fell. Then one of the dark figures forced me to interrupt my stance, and another projectile hit my armor. The indicator deducted two points.\n\n" +
            "<b>BAYONETTA:</b> \"Oh, that must have hurt!\"\n" +
            "<b>COMMANDO:</b> \"I've had worse days.\"\n\n" +
            "An attacker appeared behind Bayonetta. She evaded at the last moment; everything around her seemed to slow, from the floating projectiles to the falling dust. She continued firing normally, then a vast dark limb crushed the creature threatening the generator. The world returned to normal.\n\n" +
            "<b>BAYONETTA:</b> \"Now that's what I call a spectacular entrance.\"\n\n" +
            "I couldn't reproduce her supernatural movement. I could, however, learn from the principle behind it. I prepared another roll and stopped. Instead of rotating, I lowered my center of gravity and propelled myself forward beneath an incoming shot, keeping both pistols aimed upward. I fired before the movement ended and destroyed a hovering target. My landing was unstable. Recoil disrupted my balance and I had to brace myself on one hand.\n\n" +
            "I adjusted the next attempt: lower stance, weight distributed more evenly, weapons aligned with the direction of travel. A dark attacker reappeared between the columns. I slid to the side and fired before stopping. The target fell. That was better.\n\n" +
            "<b>BAYONETTA:</b> \"Oh! Looks like someone's learning some new steps.\"\n" +
            "<b>COMMANDO:</b> \"Tactical adaptation.\"\n" +
            "<b>BAYONETTA:</b> \"Call it what you like, darling. Just don't stop now!\"\n\n" +
            "I alternated the familiar roll with the new movement while Bayonetta kept enemies off our flanks. The slide still needed work, but each attempt reduced the delay between evasion and attack. When the last hostile fell, the assessment showed forty points.\n\n" +
            "<b>BAYONETTA:</b> \"Bravo, darling. No tricks, no spells, and a surprisingly decent sense of rhythm.\"\n\n" +
            "I reviewed the telemetry rather than celebrating. There was more to improve.\n\n" +
            "<size=18><b>V. Information Worth Bringing Back</b></size>\n\n" +
            "With the generator stable, I accessed the relay's damaged records: incomplete navigation routes, fragments of UES transmissions and positions that might correspond to missing personnel. None proved where the Contact Light survivors were. But information shared with other teams could reveal patterns that an isolated record couldn't.\n\n" +
            "<b>BAYONETTA:</b> \"Does all that belong to your little excursion?\"\n" +
            "<b>COMMANDO:</b> \"They're records from our expedition.\"\n" +
            "<b>BAYONETTA:</b> \"My, and I thought we'd already met all the guests.\"\n\n" +
            "I stored the files, tried Captain's frequency and prepared a report. The connection was too unreliable for a complete transfer. I would have to deliver the data where it could be analyzed.\n\n" +
            "<b>COMMANDO:</b> \"We have to keep moving.\"\n" +
            "<b>BAYONETTA:</b> \"Then try not to fall behind, darling.\"\n\n" +
            "As we left, I tested the new movement again. I could hold both weapons ready without completely standing up after an evasive maneuver. Bayonetta noticed.\n\n" +
            "<b>BAYONETTA:</b> \"Not bad for someone who claimed dodging and shooting was enough.\"\n" +
            "<b>COMMANDO:</b> \"Now I can do both at once.\"\n" +
            "<b>BAYONETTA:</b> \"See, darling? You only needed a little inspiration.\"\n\n" +
            "<size=18><b>VI. The Road Back</b></size>\n\n" +
            "We found a functioning teleporter. The navigation records suggested a route toward sectors from which we could eventually reach Captain's forward outpost. I checked the terrain and made sure Bayonetta understood the danger ahead.\n\n" +
            "<b>COMMANDO:</b> \"The terrain gets more dangerous from here.\"\n" +
            "<b>BAYONETTA:</b> \"Is that a warning or an invitation?\"\n" +
            "<b>COMMANDO:</b> \"You can go back the way you came.\"\n" +
            "<b>BAYONETTA:</b> \"Oh, darling, if I found a door home, I might consider it. But it would be such a shame to leave just as the show's getting interesting.\"\n" +
            "<b>COMMANDO:</b> \"Then stay close.\"\n" +
            "<b>BAYONETTA:</b> \"Are you inviting me to join your expedition? How daring! And you haven't even offered me a drink.\"\n\n" +
            "I activated the teleporter. Hovering lights and dark, vanishing attackers converged on the device as it charged.\n\n" +
            "<b>BAYONETTA:</b> \"Looks like we're in a hurry, darling. How about one last dance?\"\n" +
            "<b>COMMANDO:</b> \"We need to charge the teleporter. Fast.\"\n" +
            "<b>BAYONETTA:</b> \"Then don't lose the rhythm.\"\n\n" +
            "I alternated tactical rolls and the new low slide, firing while changing position. I wasn't using magic; I was refining my own training. Bayonetta kept fighting beside me.\n\n" +
            "<b>BAYONETTA:</b> \"One last thing, darling! If we're going to work together, you'll have to learn to keep up.\"\n" +
            "<b>COMMANDO:</b> \"I'm trying.\"\n" +
            "<b>BAYONETTA:</b> \"Well, you're improving!\"\n\n" +
            "The teleporter reached full charge. The elapsed time since activation was under five minutes.\n\n" +
            "<b>BAYONETTA:</b> \"After you, darling. This time I'll try to keep up.\"\n\n" +
            "I checked the recovered files again. The weak connection wouldn't reliably deliver them, and Bayonetta had no confirmed way home. She'd proven herself capable of helping our search. Returning toward the outpost was the practical decision. No promise we'd reach it quickly, but at least a clear objective.\n\n" +
            "<b>COMMANDO:</b> \"Change of route. We're heading back to the forward outpost.\"\n" +
            "<b>BAYONETTA:</b> \"Going home so soon, darling? And I was just starting to have fun!\"\n" +
            "<b>COMMANDO:</b> \"We have information to deliver. And we need to reorganize the search.\"\n" +
            "<b>BAYONETTA:</b> \"Very well, commander. I suppose there'll be someone interesting waiting on the other side, too.\"\n\n" +
            "We crossed the portal together. We hadn't reached the outpost. The Contact Light survivors were still missing. But I had useful records, an unexpected ally, and a better way to fight. The search continued.";

        /// <summary>
        /// This is the damaged English counterpart of CommandoCompleteEn. Here the corrupted-log
        /// label is appended to the end of a normal prose sentence, after "learn from the principle
        /// behind it.", instead of starting its own paragraph. Only a single "\n" follows it before
        /// the shaded lines, so it renders attached to that sentence. The practice line in section
        /// V and the evasion line in section VI carry inline ▓ runs and a partly blocked time
        /// figure. Nothing in this class parses or checks those digits. The closing paragraph is
        /// the same as the complete variant's.
        /// </summary>
        internal static readonly string CommandoCorruptEn =
            "<size=22><b>Commando — Log IV: Signals Among the Ruins</b></size>\n\n" +
            "<size=18><b>I. A Signal Still Answering</b></size>\n\n" +
            "Since I arrived on Petrichor V, the mission hasn't changed: find survivors of the UES Contact Light. I had searched several sectors and gathered incomplete transmissions, but I still had no confirmed location or reliable list of who might be alive. Captain's broadcast provided a common frequency and the location of a forward outpost. I reported my position and the data I'd found. The search couldn't stop there.\n\n" +
            "I picked up an intermittent signal from a relay among abandoned facilities. If its memory had survived, it might contain messages predating the outage. As I approached, small glowing creatures hovered over the structures. One fired at me; I rolled clear and shot it as I recovered. Two more appeared among the beams. I cleared a path, mindful that the relay might fail before I could reach it.\n\n" +
            "<size=18><b>II. An Unexpected Ally</b></size>\n\n" +
            "A dark, long-clawed figure materialized among the columns. My shots passed through empty space; the creature reappeared behind me. I had no room to evade. Before its claws reached me, an enormous limb of shadow struck it against a wall. I turned with both pistols ready. A woman in black stood nearby, wearing glasses and carrying weapons in both hands and on her feet. My instruments had registered nothing that could account for the impact. She had saved me, but I still needed to know who she was.\n\n" +
            "<b>COMMANDO:</b> \"Identify yourself.\"\n" +
            "<b>BAYONETTA:</b> \"Not even a thank-you? How gentlemanly.\"\n" +
            "<b>COMMANDO:</b> \"Are you part of the expedition?\"\n" +
            "<b>BAYONETTA:</b> \"Depends, darling. Does the expedition include a decent dinner and someone who knows how to dance?\"\n" +
            "<b>COMMANDO:</b> \"Commando. UES Safe Travels.\"\n" +
            "<b>BAYONETTA:</b> \"Bayonetta. Delighted, Mr. Commando. Though I think you could work on your introduction.\"\n" +
            "<b>BAYONETTA:</b> \"Petrichor V... Lovely name for such an inhospitable place.\"\n" +
            "<b>COMMANDO:</b> \"I need to reach the relay before it loses power.\"\n" +
            "<b>BAYONETTA:</b> \"Then let's not keep your audience waiting.\"\n\n" +
            "I told her about the missing Contact Light crew and showed her the relay's location. She didn't seem to have a way home. Her answers were playful, but she'd acted against a real threat. We continued together. For now, that was enough.\n\n" +
            "<size=18><b>III. Four Seconds</b></size>\n\n" +
            "Bayonetta dodged and fired with no visible pause between the two. My tactical roll created distance, but I needed to recover my stance before shooting. She seemed to turn evasion into the opening of an attack. She noticed me watching and described a technique my instruments couldn't explain.\n\n" +
            "<b>BAYONETTA:</b> \"You know, darling, back in my world we have a little technique called Witch Time. You turn a perfect dodge into a chance to punish anyone trying to ruin your hair.\"\n" +
            "<b>COMMANDO:</b> \"Here, dodging and shooting is enough.\"\n" +
            "<b>BAYONETTA:</b> \"How terribly unromantic!\"\n\n" +
            "We found a terminal powered by the relay's auxiliary generator. Its readout reported forty hostiles and an assessment routine: eliminations within four seconds of an evasive maneuver, with two points deducted for each hit taken. I activated the tracker as a training tool, not as an excuse to abandon the search.\n\n" +
            "<b>BAYONETTA:</b> \"Forty adversaries and you lose points if they hit you? Wonderful! Your superiors have turned a battle into a competition.\"\n" +
            "<b>COMMANDO:</b> \"It's an efficiency assessment. I'd rather know when I'm making mistakes.\"\n" +
            "<b>BAYONETTA:</b> \"Oh, darling, an occasional mistake is part of the show. What matters is how you recover.\"\n\n" +
            "The relay still had no power. We secured the generator knowing that activating it would attract more hostiles. I needed to save time and learn how to keep attacking after a dodge.\n\n" +
            "<size=18><b>IV. Adjusting Under Fire</b></size>\n\n" +
            "The generator started. Floating lights descended to fire from above, while dark clawed figures disappeared and reappeared between the supports. Bayonetta covered one flank; I moved toward the antenna's power feed.\n\n" +
            "<b>BAYONETTA:</b> \"Very well, Mr. Commando. Let's see how you dance when the music speeds up.\"\n\n" +
            "I rolled away from the first shot and destroyed its source within four seconds. A second target fell. Then one of the dark figures forced me to interrupt my stance, and another projectile hit my armor. The indicator deducted two points.\n\n" +
            "<b>BAYONETTA:</b> \"Oh, that must have hurt!\"\n" +
            "<b>COMMANDO:</b> \"I've had worse days.\"\n\n" +
            "An attacker appeared behind Bayonetta. She evaded at the last moment; everything around her seemed to slow, from the floating projectiles to the falling dust. She continued firing normally, then a vast dark limb crushed the creature threatening the generator. The world returned to normal.\n\n" +
            "<b>BAYONETTA:</b> \"Now that's what I call a spectacular entrance.\"\n\n" +
            "I couldn't reproduce her supernatural movement. I could, however, learn from the principle behind it. [CORRUPTED MOVEMENT LOG]\n" +
            "▓▓▓... lower center of gravity... ▓▓▓\n" +
            "movement.seq = 19-12-09-04-██\n" +
            "...both pistols... without stopping...\n" +
            "[DATA BLOCK MISSING]\n\n" +
            "<b>BAYONETTA:</b> \"Oh! Looks like someone's learning some new steps.\"\n" +
            "<b>COMMANDO:</b> \"Tactical adaptation.\"\n" +
            "<b>BAYONETTA:</b> \"Call it what you like, darling. Just don't stop now!\"\n\n" +
            "I alternated the familiar roll with the new movement while Bayonetta kept enemies off our flanks. The slide still needed work, but each attempt reduced the delay between evasion and attack. When the last hostile fell, the assessment showed forty points.\n\n" +
            "<b>BAYONETTA:</b> \"Bravo, darling. No tricks, no spells, and a surprisingly decent sense of rhythm.\"\n\n" +
            "I reviewed the telemetry rather than celebrating. There was more to improve.\n\n" +
            "<size=18><b>V. Information Worth Bringing Back</b></size>\n\n" +
            "With the generator stable, I accessed the relay's damaged records: incomplete navigation routes, fragments of UES transmissions and positions that might correspond to missing personnel. None proved where the Contact Light survivors were. But information shared with other teams could reveal patterns that an isolated record couldn't.\n\n" +
            "<b>BAYONETTA:</b> \"Does all that belong to your little excursion?\"\n" +
            "<b>COMMANDO:</b> \"They're records from our expedition.\"\n" +
            "<b>BAYONETTA:</b> \"My, and I thought we'd already met all the guests.\"\n\n" +
            "I stored the files, tried Captain's frequency and prepared a report. The connection was too unreliable for a complete transfer. I would have to deliver the data where it could be analyzed.\n\n" +
            "<b>COMMANDO:</b> \"We have to keep moving.\"\n" +
            "<b>BAYONETTA:</b> \"Then try not to fall behind, darling.\"\n\n" +
            "As we left, I tested ▓▓▓ [MOTION DATA LOST] ▓▓▓. Bayonetta noticed.\n\n" +
            "<b>BAYONETTA:</b> \"Not bad for someone who claimed dodging and shooting was enough.\"\n" +
            "<b>COMMANDO:</b> \"Now I can do both at once.\"\n" +
            "<b>BAYONETTA:</b> \"See, darling? You only needed a little inspiration.\"\n\n" +
            "<size=18><b>VI. The Road Back</b></size>\n\n" +
            "We found a functioning teleporter. The navigation records suggested a route toward sectors from which we could eventually reach Captain's forward outpost. I checked the terrain and made sure Bayonetta understood the danger ahead.\n\n" +
            "<b>COMMANDO:</b> \"The terrain gets more dangerous from here.\"\n" +
            "<b>BAYONETTA:</b> \"Is that a warning or an invitation?\"\n" +
            "<b>COMMANDO:</b> \"You can go back the way you came.\"\n" +
            "<b>BAYONETTA:</b> \"Oh, darling, if I found a door home, I might consider it. But it would be such a shame to leave just as the show's getting interesting.\"\n" +
            "<b>COMMANDO:</b> \"Then stay close.\"\n" +
            "<b>BAYONETTA:</b> \"Are you inviting me to join your expedition? How daring! And you haven't even offered me a drink.\"\n\n" +
            "I activated the teleporter. Hovering lights and dark, vanishing attackers converged on the device as it charged.\n\n" +
            "<b>BAYONETTA:</b> \"Looks like we're in a hurry, darling. How about one last dance?\"\n" +
            "<b>COMMANDO:</b> \"We need to charge the teleporter. Fast.\"\n" +
            "<b>BAYONETTA:</b> \"Then don't lose the rhythm.\"\n\n" +
            "My evasion sequence changed: ▓▓▓ 04:██ ▓▓▓ ...weapons ready... Bayonetta kept fighting beside me.\n\n" +
            "<b>BAYONETTA:</b> \"One last thing, darling! If we're going to work together, you'll have to learn to keep up.\"\n" +
            "<b>COMMANDO:</b> \"I'm trying.\"\n" +
            "<b>BAYONETTA:</b> \"Well, you're improving!\"\n\n" +
            "The teleporter reached full charge. The elapsed time since activation was under five minutes.\n\n" +
            "<b>BAYONETTA:</b> \"After you, darling. This time I'll try to keep up.\"\n\n" +
            "I checked the recovered files again. The weak connection wouldn't reliably deliver them, and Bayonetta had no confirmed way home. She'd proven herself capable of helping our search. Returning toward the outpost was the practical decision. No promise we'd reach it quickly, but at least a clear objective.\n\n" +
            "<b>COMMANDO:</b> \"Change of route. We're heading back to the forward outpost.\"\n" +
            "<b>BAYONETTA:</b> \"Going home so soon, darling? And I was just starting to have fun!\"\n" +
            "<b>COMMANDO:</b> \"We have information to deliver. And we need to reorganize the search.\"\n" +
            "<b>BAYONETTA:</b> \"Very well, commander. I suppose there'll be someone interesting waiting on the other side, too.\"\n\n" +
            "We crossed the portal together. We hadn't reached the outpost. The Contact Light survivors were still missing. But I had useful records, an unexpected ally, and a better way to fight. The search continued.";
    }
}
