/*
 * Holds two Spanish-language narrative texts, each a six-part first-person account of the same
 * meeting between Loader and Rocketer, one told from each side, and hands them out through two
 * accessor methods. Each text sits in a private static readonly verbatim string, and each accessor
 * returns its field directly, so every caller gets the same string instance. Nothing is computed
 * or changed after type initialization, and the accessors can be called in any order and any
 * number of times.
 */
namespace UniversalSurvivorUnlocks
{
    /// <summary>
    /// Declared static and internal, so it has no instances and is reachable only from code in the
    /// same assembly. Its only state is the two readonly string fields. Because neither field is
    /// ever reassigned and .NET strings are immutable, callers cannot alter the stored text. Any
    /// edit to an account has to be made in the literals themselves.
    /// </summary>
    internal static class LoaderRocketerEncounterUSU
    {
        /// <summary>
        /// Returns the account told from Loader's side by reading LoaderEs on each call. It
        /// allocates nothing, so repeated calls from anywhere in the assembly return one shared
        /// instance. The runtime initializes the static fields before their first use, so this
        /// never returns a field that has not been set yet. The return value is never null, because
        /// the field initializer assigns a literal.
        /// </summary>
        internal static string Loader(bool es) => LoaderEs;
        /// <summary>
        /// Returns the account told from Rocketer's side by reading RocketerEs. It works the same
        /// way as Loader: no allocation, one shared instance, and a non-null result once the type
        /// is initialized. Pairing this with Loader gives the two sides of one encounter. The
        /// dialogue lines in each section appear word for word in both texts, so the two results
        /// can be read against each other section by section.
        /// </summary>
        internal static string Rocketer(bool es) => RocketerEs;

        /// <summary>
        /// A verbatim literal, so every line break typed between the opening and closing quotes
        /// becomes part of the string. As a result, the source file's own line endings decide
        /// whether the text holds CRLF or LF. Code that splits it into lines should handle both.
        /// Backslashes are taken literally. The dialogue uses guillemets rather than double quotes,
        /// so no quote doubling is needed inside. The text has six sections headed I. to VI.,
        /// separated by blank lines. Spoken lines take the form SPEAKER: «…». After the sixth
        /// section comes a row of equals signs and a closing title block.
        /// </summary>
        private static readonly string LoaderEs = @"I. Siempre hay algo más allá

¡Eso sí que había sido una aventura! Todavía podía recordar aquella máquina gigantesca suspendida sobre el cementerio de naves y todas las piezas que había tenido que dejar atrás. Cuando el teletransportador me llevó al siguiente sector, descubrí una región de montañas atravesada por barrancos, puentes derruidos y estructuras metálicas que parecían llevar años abandonadas. Tras cruzar el portal, mi acompañante y yo tomamos caminos distintos para reconocer el terreno. Aproveché para revisar los ganchos de mis guanteletes. Poco después, el comunicador recuperó una transmisión general de Captain: habían establecido un puesto avanzado y los equipos dispersos podían enviar informes y solicitar referencias de navegación. ¡Por fin un lugar donde reunir lo que encontráramos! Confirmé la recepción y anoté la frecuencia. Ya tendría tiempo de dirigirme allí, porque justo entonces escuché algo mucho más interesante. Tres explosiones consecutivas resonaron entre las montañas. Alcé la mirada y vi una figura humana cruzando el cielo a toda velocidad, sin alas, sin propulsores visibles y aparentemente sin ninguna intención de aterrizar con suavidad.


II. El hombre que discutía con el suelo

Lo seguí con la vista hasta que desapareció detrás de una formación rocosa. Un instante después volvió a aparecer, impulsándose mediante una explosión que levantó una nube de polvo. ¡Un lanzacohetes! Aquel hombre utilizaba las explosiones de sus propios disparos para desplazarse. Tenía que admitir que era una solución bastante ingeniosa, aunque probablemente no figuraba en ningún manual de seguridad de la UES. Me enganché a una viga y atravesé el barranco para observarlo de cerca. El desconocido aterrizó sobre una plataforma, dio media vuelta y apuntó su arma hacia el suelo, como si estuviera preparándose para despegar otra vez.

LOADER: «¡Oye! ¡Eso ha sido increíble! ¿Cómo has conseguido llegar tan alto?»
ROCKETER: «¡CON EXPLOSIVOS, MUCHACHA! ¡LA RESPUESTA A TODOS LOS PROBLEMAS DE LA HUMANIDAD!»
LOADER: «¡Ja! ¡No sé si a todos, pero ese salto fue espectacular!»
ROCKETER: «¡LA GRAVEDAD ES UNA SUGERENCIA! ¡Y YO NO ACEPTO SUGERENCIAS!»
LOADER: «¡Pues tenemos algo en común! Aunque yo prefiero usar esto.»

Levanté los guanteletes y disparé un gancho hacia una estructura elevada. El cabrestante me impulsó por encima de su cabeza y aterricé a pocos pasos de él. El soldado siguió mi trayectoria con el lanzacohetes, como si estuviera calculando dónde disparar.

ROCKETER: «¡MAGNÍFICO! ¡UNA SOLDADO CON ARTILLERÍA EN LOS BRAZOS!»
LOADER: «¡Operadora de carga! Soy Loader.»
ROCKETER: «¡ROCKETER! ¡Y ACABAS DE SER ASCENDIDA A ARTILLERÍA PESADA!»
LOADER: «¡Vaya! ¡Y eso que todavía no me has visto levantar nada!»

III. Entrenamiento absolutamente no autorizado

Rocketer quiso comprobar inmediatamente cuánto peso podían levantar mis guanteletes. Le enseñé cómo funcionaban los ganchos, el cabrestante y las articulaciones reforzadas del exoesqueleto. Escuchó atentamente durante casi diez segundos, hasta que preguntó si era posible lanzar un tanque contra otro tanque. Le expliqué que no había probado aquello, pero que había levantado contenedores considerablemente más pesados que cualquier vehículo que conociera. Pareció tomarlo como un desafío personal. Señaló una estructura de carga abandonada al otro lado del barranco y declaró que íbamos a realizar una competición de movilidad militar.

ROCKETER: «¡PRIMER EJERCICIO! ¡ALCANZAR AQUELLA PLATAFORMA SIN TOCAR EL SUELO!»
LOADER: «¡Eso suena divertido! ¿Y qué gana el vencedor?»
ROCKETER: «¡EL HONOR DE HABER VENCIDO!»
LOADER: «¡Ja! ¡Me sirve!»
ROCKETER: «¡PREPÁRATE PARA SER HUMILLADA POR LA SUPERIORIDAD DE LOS COHETES!»
LOADER: «¡Prepárate para perder contra una trabajadora de los muelles!»

Ni siquiera llegamos a contar hasta tres. Rocketer disparó contra el suelo y salió despedido antes de terminar de anunciar el comienzo. Yo lancé uno de mis ganchos hacia una viga, dejé que el cable se tensara y aproveché el movimiento para balancearme entre dos plataformas. Cuando él aterrizó sobre una estructura intermedia, yo ya estaba pasando por encima. Gritó algo acerca de maniobras ilegales, disparó otro cohete y consiguió adelantarme por muy poco. Alcanzamos la plataforma final casi al mismo tiempo, aunque su aterrizaje destruyó parte del suelo. Mientras recuperaba el equilibrio, Rocketer levantó ambos brazos y proclamó una victoria aplastante.

LOADER: «¡Oye, eso estuvo bastante igualado!»
ROCKETER: «¡FALSO! ¡GANÉ POR UNA DISTANCIA ESTRATÉGICAMENTE CONSIDERABLE!»
LOADER: «¿Cuánto es eso?»
ROCKETER: «¡NO LO SÉ! ¡SOY SOLDADO, NO PROFESOR DE MATEMÁTICAS!»

IV. El problema de llevar demasiado

Nuestra pequeña competición había atraído desde las laderas a enormes insectos de caparazón grueso, erguidos sobre patas poderosas, y a bestias musculosas de grandes cuernos que embestían cuanto encontraban. Rocketer pareció encantado con la interrupción. Yo estaba a punto de responderle cuando un estruendo surgió de la estructura bajo nuestros pies. La última explosión había debilitado uno de sus soportes y una enorme plataforma de carga comenzó a deslizarse hacia el barranco. Había varios contenedores encima, además de un puente metálico que conectaba con el único camino transitable. Si todo aquello caía, las criaturas nos dejarían encerrados en una plataforma sin salida. Bueno, sin salida para cualquiera que no pudiera volar con explosivos o balancearse mediante cables. ¡Pero habría sido una lástima desperdiciar toneladas de material perfectamente aprovechable!

LOADER: «¡Rocketer! ¡Necesito que mantengas alejados a esos bichos!»
ROCKETER: «¡POR FIN! ¡UNA ORDEN QUE MERECE SER OBEDECIDA!»
LOADER: «¡Y no dispares a los soportes! ¡Estoy intentando salvar la plataforma!»
ROCKETER: «¡ENTENDIDO! ¡DISPARARÉ A TODO LO QUE NO SEA LA PLATAFORMA!»
LOADER: «¡Preferiría que tampoco me dispararas a mí!»
ROCKETER: «¡NO HAGAS PROMESAS QUE NO PUEDAS CUMPLIR!»

Disparé ambos ganchos hacia la estructura que todavía permanecía firme y activé el cabrestante. El peso hizo vibrar las articulaciones de mis guanteletes. ¡Por fin un trabajo de verdad! Rocketer comenzó a lanzar cohetes contra los enemigos que descendían por la ladera, pero pronto descubrió que desde aquella posición no podía alcanzarlos a todos. Miró hacia las criaturas que avanzaban entre los restos metálicos, calculó algo que seguramente solo tenía sentido dentro de su cabeza y apuntó el lanzacohetes directamente hacia sus botas.

LOADER: «¡Oye! ¡¿Qué estás haciendo?!»
ROCKETER: «¡DEMOSTRANDO LA SUPERIORIDAD DE LA ARTILLERÍA AÉREA!»

Una explosión lo lanzó por encima de la plataforma. Desde aquella altura comenzó a disparar contra las criaturas que se agrupaban entre las estructuras. Un proyectil derribó a varias de ellas, otro hizo desaparecer a las que intentaban trepar por un soporte y un tercero despejó el camino frente a mí. ¡Todo eso antes de que sus botas volvieran a tocar el suelo! Aterrizó entre una nube de polvo, observó los enemigos restantes y volvió a impulsarse con otra explosión.

ROCKETER: «¡MAGGOTS! ¡NADIE INTERRUMPE UNA OPERACIÓN MILITAR BAJO MI MANDO!»
LOADER: «¡Ja! ¡Creo que tampoco entienden tus órdenes!»
ROCKETER: «¡ENTONCES APRENDERÁN POR LAS MALAS!»

Volvió a elevarse mientras sus cohetes iluminaban el barranco. No sabía cómo conseguía controlar aquellos saltos, pero tenía que reconocer que era impresionante. Cada vez que parecía a punto de caer, encontraba una forma de ganar altura o aprovechar los últimos instantes en el aire para derribar otra criatura. Y, por increíble que pareciera, estaba consiguiendo mantenerlas alejadas sin destruir los soportes que yo intentaba asegurar. Aproveché la oportunidad para terminar de sujetar la plataforma contra una de las columnas. Sin embargo, uno de los contenedores se desprendió y cayó directamente hacia nosotros. Solté un gancho, lo atrapé con el otro y lo desvié hacia un espacio vacío. Rocketer aterrizó a mi lado justo a tiempo para observar cómo desaparecía por el barranco.

ROCKETER: «¡EXCELENTE! ¡HAS DERROTADO AL ENEMIGO METÁLICO!»
LOADER: «¡Era un contenedor!»
ROCKETER: «¡UN CONTENEDOR QUE INTENTÓ MATARNOS!»
LOADER: «...¡Bueno, visto así, tienes razón!»

V. Una maniobra digna de recordar

La situación habría terminado allí si una última bestia de enormes cuernos no hubiera irrumpido sobre el puente. Embistió uno de los soportes y abrió una grieta en la estructura que acababa de asegurar. Miré la distancia que nos separaba del otro extremo del barranco. El puente podía resistir un impacto más, pero no mucho más. Rocketer comenzó a preparar otro disparo y levanté una mano para detenerlo. Había una forma mejor de hacerlo. Recordé cómo la velocidad de mis guanteletes podía transformar una maniobra de desplazamiento en un golpe devastador. Si conseguía suficiente impulso desde una posición elevada, podría lanzar a aquella criatura lejos del puente sin destruir el camino.

LOADER: «¡Tengo una idea! ¡Necesito llegar por encima de esa cosa!»
ROCKETER: «¡UNA MANIOBRA AÉREA! ¡POR FIN HABLAS MI IDIOMA!»
LOADER: «¡Puedes distraerla mientras tomo impulso!»
ROCKETER: «¡DISPONDRÉ UNA OFENSIVA DE SUPERIORIDAD ABSOLUTA!»
LOADER: «¡Solo asegúrate de no romper el puente!»
ROCKETER: «¡ESTE PUENTE SOBREVIVIRÁ PARA CONTAR NUESTRA GLORIA!»

Rocketer disparó hacia una zona despejada de la ladera y la criatura giró para seguir el sonido. Aproveché el instante para engancharme a una de las vigas superiores. El cable me elevó por encima del puente, pero todavía necesitaba velocidad. Solté el anclaje, disparé el segundo gancho hacia una columna más distante y dejé que el cabrestante me arrastrara en un arco amplio. Cuando la bestia bajó la cabeza para embestirme, ya era demasiado tarde. Cargué el guantelete derecho y descargué el golpe sobre su costado. La criatura salió despedida fuera del puente y se estrelló contra las rocas. Rocketer celebró el impacto con un grito que resonó por todo el barranco.

ROCKETER: «Screamin' Eagles!»
LOADER: «¡Ja, ja! ¡Eso sí que fue un buen golpe!»
ROCKETER: «¡LOADER! ¡TUS PUÑOS SON UN ARMA DE DESTRUCCIÓN MASIVA!»
LOADER: «¡Y todavía sirven para mover contenedores!»
ROCKETER: «¡ENTONCES SON ARMAS DE DESTRUCCIÓN MASIVA MULTIPROPÓSITO!»

VI. Dos caminos hacia el cielo

Una vez que las criaturas desaparecieron, comprobé que la plataforma y el puente seguían estables. Habíamos salvado buena parte de la estructura y, con suerte, alguien podría utilizarla más adelante. Rocketer inspeccionó el terreno como si acabara de conquistar una fortaleza enemiga. Me felicitó por mi desempeño y anunció que mis guanteletes habían superado una evaluación militar que yo nunca había solicitado. No pude evitar reírme. Había conocido gente extraña en los muelles de la UES, pero aquel hombre estaba en una categoría completamente distinta. Le pregunté hacia dónde se dirigía. Señaló las montañas y explicó que tenía asuntos militares pendientes. No dio más detalles y tampoco insistí.

LOADER: «¡Oye, Rocketer! ¡Ha sido divertido!»
ROCKETER: «¡HAS DEMOSTRADO UN GRAN POTENCIAL PARA EL COMBATE AÉREO, RECLUTA!»
LOADER: «¡Y tú podrías trabajar perfectamente descargando contenedores! ¡Aunque tendríamos que prohibirte los cohetes!»
ROCKETER: «¡JAMÁS ABANDONARÉ MI ARTILLERÍA!»
LOADER: «¡Ja! ¡No esperaba que lo hicieras!»
ROCKETER: «¡SI VUELVES A NECESITAR REFUERZOS, GRITA MÁS FUERTE QUE EL ENEMIGO!»
LOADER: «¡Y si necesitas que levante algo, ya sabes a quién buscar!»

Rocketer alzó su lanzacohetes a modo de despedida. Un instante después disparó hacia el suelo y salió volando por encima del barranco. Lo seguí con la mirada hasta que desapareció entre las montañas, dejando una última nube de humo en el horizonte. No tenía idea de adónde iba ni cuándo volveríamos a encontrarnos, pero dudaba mucho que pasara inadvertido dondequiera que terminara. Revisé mis guanteletes, guardé mis observaciones sobre la estructura y volví a consultar el mensaje de Captain. Todavía tenía que enviar un informe y comprobar las referencias de navegación del puesto avanzado. Mientras ajustaba los ganchos para continuar, recordé las palabras de Rocketer sobre la gravedad. Sonreí. No estaba segura de que fuera una sugerencia, pero después de lo que habíamos hecho aquel día, quizá sí era un problema que podía resolverse con las herramientas adecuadas. ¡Y todavía quedaba muchísimo por descubrir!

======================================================================

ROCKETER — Encuentro con Loader: Operación gravedad opcional
UNIVERSAL SURVIVOR UNLOCKS | BORRADOR NARRATIVO EN ESPAÑOL | 2026-11-01";

        /// <summary>
        /// Built the same way as LoaderEs: a verbatim literal with embedded line breaks, six
        /// Roman-numbered sections, and dialogue lines in the SPEAKER: «…» form. The narration is
        /// told in Rocketer's voice and often switches into all-capital exclamations. Every
        /// dialogue block here matches the block in the same section of LoaderEs word for word.
        /// Changing a shared line in only one field would make the two accounts disagree about what
        /// was said. Unlike LoaderEs, this text ends on its last narrative paragraph, with no
        /// separator row or title block after it.
        /// </summary>
        private static readonly string RocketerEs = @"I. Reconocimiento de territorio hostil

¡DÍA CUATROCIENTOS TREINTA Y DOS EN TERRITORIO ENEMIGO! O quizá el siguiente. El calendario sufrió un accidente durante una demostración de artillería y todavía no he conseguido reemplazarlo. ¡DETALLES SIN IMPORTANCIA! Llevaba tanto tiempo en aquel planeta que hasta las montañas empezaban a parecer sospechosas. El cuaderno anterior ya había sufrido suficiente por culpa de mis demostraciones con explosivos, así que estaba realizando una operación de reconocimiento sin documentación innecesaria. ¡Un soldado no necesita mapas cuando puede conquistar las alturas! Detecté un conjunto de plataformas y contenedores abandonados sobre un barranco: excelente terreno de entrenamiento, pésima arquitectura defensiva. Disparé un cohete contra el suelo, gané altura y aterricé sobre una viga. Repetí la maniobra dos veces más para confirmar que la gravedad seguía siendo una enemiga incompetente. Entonces advertí que alguien me observaba desde el otro lado. Una mujer con dos puños metálicos enormes y cables sujetos a los brazos. No llevaba uniforme militar. ¡La indisciplina había alcanzado incluso a la maquinaria pesada!


II. La artillería de los brazos

La desconocida cruzó el barranco enganchada a una viga. Me preparé para averiguar si era una espía, una recluta o una grúa que había aprendido a hablar. Su primera reacción fue felicitarme por un salto de cohete, lo cual demostraba al menos un mínimo de inteligencia táctica. Le expliqué los fundamentos científicos de mi superioridad sobre las leyes naturales. Entonces levantó ambos guanteletes y anunció que tenía un método propio.

LOADER: «¡Oye! ¡Eso ha sido increíble! ¿Cómo has conseguido llegar tan alto?»
ROCKETER: «¡CON EXPLOSIVOS, MUCHACHA! ¡LA RESPUESTA A TODOS LOS PROBLEMAS DE LA HUMANIDAD!»
LOADER: «¡Ja! ¡No sé si a todos, pero ese salto fue espectacular!»
ROCKETER: «¡LA GRAVEDAD ES UNA SUGERENCIA! ¡Y YO NO ACEPTO SUGERENCIAS!»
LOADER: «¡Pues tenemos algo en común! Aunque yo prefiero usar esto.»

Disparó un gancho hacia una estructura y se lanzó por encima de mi cabeza con un cable. ¡EXCELENTE MOVILIDAD! Aterrizó con una precisión sorprendente. Esas manos metálicas podían sujetar un contenedor entero y, con la debida disciplina, probablemente también un enemigo muy grande. Apunté para calcular la trayectoria: no para dispararle, claro, sino para evaluar su potencial como arma de asedio.

ROCKETER: «¡MAGNÍFICO! ¡UNA SOLDADO CON ARTILLERÍA EN LOS BRAZOS!»
LOADER: «¡Operadora de carga! Soy Loader.»
ROCKETER: «¡ROCKETER! ¡Y ACABAS DE SER ASCENDIDA A ARTILLERÍA PESADA!»
LOADER: «¡Vaya! ¡Y eso que todavía no me has visto levantar nada!»

III. La competición militar más importante del día

La recién identificada Loader aseguró que sus brazos servían para cargar mercancías. ¡DESPERDICIO INDUSTRIAL! Le pregunté si era capaz de lanzar un tanque contra otro tanque. Contestó que nunca lo había intentado, pero movía objetos más pesados. Anoté mentalmente que aquella recluta requería entrenamiento urgente. Señalé una plataforma al otro lado del barranco y organicé una prueba de movilidad aérea. La capitulación de la gravedad sería inmediata.

ROCKETER: «¡PRIMER EJERCICIO! ¡ALCANZAR AQUELLA PLATAFORMA SIN TOCAR EL SUELO!»
LOADER: «¡Eso suena divertido! ¿Y qué gana el vencedor?»
ROCKETER: «¡EL HONOR DE HABER VENCIDO!»
LOADER: «¡Ja! ¡Me sirve!»
ROCKETER: «¡PREPÁRATE PARA SER HUMILLADA POR LA SUPERIORIDAD DE LOS COHETES!»
LOADER: «¡Prepárate para perder contra una trabajadora de los muelles!»

Di la salida antes de terminar mis propias instrucciones, como corresponde a un comandante con iniciativa. Mis cohetes me lanzaron de una estructura a otra; Loader respondió disparando sus ganchos y balanceándose por las vigas. Durante unos instantes me adelantó. ¡TRAMPA MECÁNICA! Un segundo impulso me devolvió la ventaja y llegué a la plataforma casi al mismo tiempo que ella. La madera y el metal cedieron bajo mis botas, seguramente emocionados por la victoria. Declaré oficialmente ganada la competición. Loader exigió una medición de la distancia; desconocía que el honor no admite unidades pequeñas.

LOADER: «¡Oye, eso estuvo bastante igualado!»
ROCKETER: «¡FALSO! ¡GANÉ POR UNA DISTANCIA ESTRATÉGICAMENTE CONSIDERABLE!»
LOADER: «¿Cuánto es eso?»
ROCKETER: «¡NO LO SÉ! ¡SOY SOLDADO, NO PROFESOR DE MATEMÁTICAS!»

IV. Operación: el suelo es el enemigo

Una manada de bestias musculosas con enormes cuernos, acompañada por insectos gigantes de caparazón grueso que caminaban erguidos, intentó interferir con la ceremonia de premiación. ¡EL ENEMIGO HABÍA ELEGIDO EL PEOR MOMENTO POSIBLE! Una de mis explosiones anteriores también había debilitado los soportes. Una plataforma de carga comenzó a deslizarse hacia el barranco y Loader decidió salvar la estructura y los contenedores. No comprendí por qué alguien rescataría cajas durante una invasión, pero comprendí una cosa esencial: necesitaba cobertura. ¡POR FIN, UNA OPERACIÓN COMBINADA!

LOADER: «¡Rocketer! ¡Necesito que mantengas alejados a esos bichos!»
ROCKETER: «¡POR FIN! ¡UNA ORDEN QUE MERECE SER OBEDECIDA!»
LOADER: «¡Y no dispares a los soportes! ¡Estoy intentando salvar la plataforma!»
ROCKETER: «¡ENTENDIDO! ¡DISPARARÉ A TODO LO QUE NO SEA LA PLATAFORMA!»
LOADER: «¡Preferiría que tampoco me dispararas a mí!»
ROCKETER: «¡NO HAGAS PROMESAS QUE NO PUEDAS CUMPLIR!»

Loader se sujetó a unas vigas con sus ganchos. Yo disparé contra las criaturas que descendían por la ladera, pero se estaban dispersando fuera de mi ángulo de tiro. Observé el terreno y descubrí una solución de brillantez indescriptible: si el enemigo no estaba al alcance desde el suelo, ¡el suelo era el problema! Apunté a mis botas.

LOADER: «¡Oye! ¡¿Qué estás haciendo?!»
ROCKETER: «¡DEMOSTRANDO LA SUPERIORIDAD DE LA ARTILLERÍA AÉREA!»

Despegué sobre los contenedores y abrí fuego. Un cohete sacudió a varios insectos acorazados, otro acabó con los que estaban heridos junto a una columna y el siguiente obligó a retroceder a las bestias que cargaban contra Loader, todo antes de que volviera a tocar tierra. Aterricé, comprobé que todavía quedaban objetivos y repetí la maniobra. ¡ARTILLERÍA AÉREA SIN NECESIDAD DE AVIÓN!

ROCKETER: «¡MAGGOTS! ¡NADIE INTERRUMPE UNA OPERACIÓN MILITAR BAJO MI MANDO!»
LOADER: «¡Ja! ¡Creo que tampoco entienden tus órdenes!»
ROCKETER: «¡ENTONCES APRENDERÁN POR LAS MALAS!»

Volví a elevarme entre explosiones y seguí atacando a los invasores desde las alturas. Loader mantenía suspendido el peso de la plataforma con sus cables y yo mantenía al enemigo lejos de ella. ¡UNA COMBINACIÓN DE PODER DE FUEGO Y LOGÍSTICA! La estructura dejó de deslizarse, pero uno de los contenedores se desprendió y cayó hacia nosotros. Loader lo enganchó en pleno movimiento y lo arrojó lejos del puente. Aterricé justo a tiempo para ver aquella caja hostil desaparecer en el barranco. La recluta acababa de descubrir por su cuenta las virtudes del combate contra objetivos metálicos.

ROCKETER: «¡EXCELENTE! ¡HAS DERROTADO AL ENEMIGO METÁLICO!»
LOADER: «¡Era un contenedor!»
ROCKETER: «¡UN CONTENEDOR QUE INTENTÓ MATARNOS!»
LOADER: «...¡Bueno, visto así, tienes razón!»

V. Una victoria estratégicamente aplastante

Todavía quedaba una bestia descomunal de grandes cuernos sobre el puente. Embistió uno de los soportes hasta abrir una grieta y apunté mi lanzacohetes. Loader me detuvo: había elaborado una maniobra aérea que dependía de mantener el puente intacto. ¡UN PLAN BRILLANTE! ¡UN ATAQUE AÉREO DIRECTAMENTE CONTRA EL ENEMIGO! Solo tenía un defecto: Loader pretendía ejecutarlo con sus puños en lugar de una cantidad irresponsable de explosivos. Consideré explicarle su error, pero el monstruo ya intentaba destruir nuestro puente. ¡NO HABÍA TIEMPO PARA UNA CLASE DE ARTILLERÍA! Le concedí autorización inmediata para ejecutar aquella maniobra experimental. Naturalmente, ella no había solicitado ningún permiso.

LOADER: «¡Tengo una idea! ¡Necesito llegar por encima de esa cosa!»
ROCKETER: «¡UNA MANIOBRA AÉREA! ¡POR FIN HABLAS MI IDIOMA!»
LOADER: «¡Puedes distraerla mientras tomo impulso!»
ROCKETER: «¡DISPONDRÉ UNA OFENSIVA DE SUPERIORIDAD ABSOLUTA!»
LOADER: «¡Solo asegúrate de no romper el puente!»
ROCKETER: «¡ESTE PUENTE SOBREVIVIRÁ PARA CONTAR NUESTRA GLORIA!»

Disparé hacia una zona libre de soportes. La criatura giró hacia el estruendo y dejó de mirar a Loader. Mientras tanto, ella se enganchó a una viga superior, trazó un arco sobre el puente y se propulsó con el segundo cable. Descendió a gran velocidad y golpeó a la bestia de cuernos con el puño. ¡EL ENEMIGO SALIÓ VOLANDO! Chocó contra las rocas sin llevarse el puente consigo. Mi artillería había proporcionado la distracción; su maquinaria había suministrado el impacto. Emití el grito de victoria que correspondía a semejante operación.

ROCKETER: «Screamin' Eagles!»
LOADER: «¡Ja, ja! ¡Eso sí que fue un buen golpe!»
ROCKETER: «¡LOADER! ¡TUS PUÑOS SON UN ARMA DE DESTRUCCIÓN MASIVA!»
LOADER: «¡Y todavía sirven para mover contenedores!»
ROCKETER: «¡ENTONCES SON ARMAS DE DESTRUCCIÓN MASIVA MULTIPROPÓSITO!»

VI. Retirada sin testigos

Inspeccioné nuestra nueva fortaleza: plataforma asegurada, puente todavía en pie, enemigos derrotados. Los contenedores seguían inexplicablemente intactos, un resultado que Loader parecía considerar especialmente importante. Le concedí un reconocimiento militar por el uso ofensivo de su maquinaria. Ella se echó a reír; una reacción aceptable ante un ascenso de tal magnitud. Me preguntó adónde iba. Señalé las montañas y le dije únicamente que tenía asuntos pendientes. Tenía razones para mantener mis movimientos fuera de cualquier informe ajeno. Mi siguiente operación no requería testigos.

LOADER: «¡Oye, Rocketer! ¡Ha sido divertido!»
ROCKETER: «¡HAS DEMOSTRADO UN GRAN POTENCIAL PARA EL COMBATE AÉREO, RECLUTA!»
LOADER: «¡Y tú podrías trabajar perfectamente descargando contenedores! ¡Aunque tendríamos que prohibirte los cohetes!»
ROCKETER: «¡JAMÁS ABANDONARÉ MI ARTILLERÍA!»
LOADER: «¡Ja! ¡No esperaba que lo hicieras!»
ROCKETER: «¡SI VUELVES A NECESITAR REFUERZOS, GRITA MÁS FUERTE QUE EL ENEMIGO!»
LOADER: «¡Y si necesitas que levante algo, ya sabes a quién buscar!»

Levanté el lanzacohetes en señal de despedida. Loader respondió con una oferta de asistencia logística, lo que demostraba que mi entrenamiento ya estaba dando frutos. Disparé al suelo y sobrevolé el barranco antes de desaparecer tras la roca más alta. No sé qué rumbo tomó después; tampoco necesitaba saberlo. Había encontrado una combatiente capaz de desafiar la gravedad sin utilizar ni una sola explosión. Inquietante. Admirable. Seguramente ilegal en varias jurisdicciones. Dejé atrás las plataformas y seguí mi camino sin anunciar mi posición. Si alguna vez volvíamos a encontrarnos, quizá habría llegado el momento de enseñarle a aquellos guanteletes lo único que les faltaba: ¡COHETES!";
    }
}
