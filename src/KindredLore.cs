/*
 * Holds one narrative text in two languages as fixed strings that other code can read but never
 * reassign: one Spanish, one English. Each is a single value built by joining string literals with
 * +. The two follow the same layout: a title line, four numbered fragments each opened by a
 * heading line, and a closing marker line. No methods run on these strings here; they are set
 * once, when the static class is first touched, and read as plain fields after that.
 */
namespace UniversalSurvivorUnlocks {
    /// <summary>
    /// With no access modifier on a top-level class, the class is internal, so only code in the
    /// same assembly can reach these fields. Being static, it cannot be instantiated. The runtime
    /// assigns both readonly fields in its type initializer before either is first read, and after
    /// that they cannot be assigned again.
    /// </summary>
    static class KindredLore {
        /// <summary>
        /// Spanish text of the story, joined from literals only, so it holds the same value on
        /// every read. Lines are separated by a lone "\n", never "\r\n", so code that splits it
        /// into lines should split on '\n'. An empty line, "\n" on its own, marks a paragraph
        /// break. Dialogue lines take the form "Name: —speech", with an em dash after the colon,
        /// and the speaker names here are Lobo and Cordero. The last literal has no trailing
        /// newline, so the text ends right after its closing marker. Accented letters, the em dash
        /// and « » quotes need the source file to be saved and read in a Unicode encoding.
        /// </summary>
        internal static readonly string SpanishLore =
        "KINDRED — LOS CAZADORES ETERNOS\n" +
        "FRAGMENTO I — EL CAMINO QUE NO DEBÍA EXISTIR\n" +
        "\n" +
        "Una noche, en un bosque de Runaterra, un hombre herido corría entre los árboles. Detrás de él avanzaba una sombra de colmillos y ojos brillantes. Una figura blanca observaba desde las ramas.\n" +
        "\n" +
        "Lobo: —¡Corre, corre! ¡Ya casi te alcanzo!\n" +
        "Cordero: —Está herido, querido Lobo. No llegará mucho más lejos.\n" +
        "Lobo: —¡Entonces será una cacería corta!\n" +
        "\n" +
        "El hombre tropezó cerca de unas ruinas. Frente a él, el aire comenzó a deformarse. Una abertura luminosa apareció entre las piedras, dejando ver un lugar imposible: árboles desconocidos, estructuras metálicas y un cielo que no pertenecía a Runaterra.\n" +
        "\n" +
        "Lobo: —¿Qué es eso, Cordero?\n" +
        "Cordero: —No lo sé.\n" +
        "Lobo: —¡Nuestra presa se escapa!\n" +
        "\n" +
        "El hombre atravesó la abertura y desapareció. Lobo saltó inmediatamente tras él.\n" +
        "\n" +
        "Cordero: —¡Lobo, espera!\n" +
        "\n" +
        "Cordero lo siguió. Durante un instante, la luz pareció tragarse el bosque. Después, ambos cayeron sobre tierra húmeda, junto a una estructura metálica que emitía pulsaciones irregulares. La abertura se cerró a sus espaldas.\n" +
        "\n" +
        "Lobo: —¡Ja! ¡Un bosque nuevo! ¡Una cacería nueva!\n" +
        "Cordero: —Lobo...\n" +
        "Lobo: —¿Dónde está nuestra presa?\n" +
        "Cordero: —No puedo encontrar su final.\n" +
        "Lobo: —¡Entonces habrá corrido más lejos!\n" +
        "Cordero: —No. Antes podía sentir el camino hacia él. Ahora ese camino ha desaparecido.\n" +
        "\n" +
        "Lobo hundió las garras en el suelo. La tierra era extraña y el aire transportaba olores que nunca había conocido.\n" +
        "\n" +
        "Lobo: —¡Pues seguiré su olor!\n" +
        "Cordero: —Primero debemos averiguar dónde estamos.\n" +
        "Lobo: —¡Hay corazones por todas partes! ¡Podemos cazarlos!\n" +
        "Cordero: —Escúchalos, querido Lobo.\n" +
        "Lobo: —¡Están vivos!\n" +
        "Cordero: —Sí. Pero no puedo escuchar sus finales como antes.\n" +
        "\n" +
        "Un ruido mecánico interrumpió la conversación. A cierta distancia, una criatura de cuerpo extraño caminaba entre las ruinas. Más allá, un objeto metálico emitía destellos intermitentes.\n" +
        "\n" +
        "Lobo: —¿Qué clase de presa es esa?\n" +
        "Cordero: —No conozco su especie.\n" +
        "Lobo: —¡Entonces la morderé para averiguarlo!\n" +
        "Cordero: —Todavía no, querido Lobo.\n" +
        "Lobo: —¡Nunca me dejas divertirme!\n" +
        "Cordero: —Esta vez, ni siquiera sabemos qué nos está observando.\n" +
        "\n" +
        "FRAGMENTO II — LOS QUE NO CONOCEN SUS ROSTROS\n" +
        "\n" +
        "El rastro de sangre continuaba entre raíces y piedras húmedas. Lobo seguía rastros desconocidos; Cordero observaba criaturas que flotaban sin alas y otras hechas de roca, pero vivas. Entre las ruinas descansaban extraños objetos metálicos.\n" +
        "\n" +
        "Lobo: —¡Nuestra presa sigue viva! ¡Se esconde entre cosas que no conozco!\n" +
        "Cordero: —No eres el único, querido Lobo.\n" +
        "\n" +
        "Una criatura de caparazón verdoso atacó. Lobo la derribó de una mordida, pero permaneció frente al cuerpo.\n" +
        "\n" +
        "Lobo: —¡Ja! ¡Demasiado fácil! ¿Dónde está?\n" +
        "Cordero: —¿Qué buscas?\n" +
        "Lobo: —¡Su final! ¡Ha muerto, pero no encuentro nada que perseguir!\n" +
        "\n" +
        "Cordero se inclinó. La vida había abandonado aquella criatura; la sensación que solía acompañar al último aliento, no.\n" +
        "\n" +
        "Cordero: —Su vida terminó. Pero no podemos seguir lo que dejó atrás.\n" +
        "Lobo: —¡Toda presa tiene un final!\n" +
        "Cordero: —Sí, Lobo. Aunque todavía no sabemos qué significa ese final aquí.\n" +
        "\n" +
        "Entre las ruinas, dos figuras combatían. Una llevaba armadura y un arma que escupía fuego; la otra saltaba entre estructuras y disparaba proyectiles luminosos.\n" +
        "\n" +
        "Lobo: —¡Otros cazadores! ¡La que salta sabe perseguir!\n" +
        "Cordero: —Y el otro sabe mantenerse en pie.\n" +
        "\n" +
        "Una figura pagó unas monedas para abrir una caja metálica. Recogió un objeto oscuro parecido a un cráneo y volvió al combate.\n" +
        "\n" +
        "Lobo: —¡Cordero! ¡La caja le dio un regalo con cara de muerto!\n" +
        "Cordero: —Parece que intercambian objetos mediante esas máquinas.\n" +
        "Lobo: —¡Quizá sirva para cazar! ¡Yo quiero uno!\n" +
        "Cordero: —Ni siquiera sabemos qué hace.\n" +
        "\n" +
        "Un coloso de piedra surgió detrás de ellos. Cordero disparó a una articulación y lo desequilibró. La figura que saltaba atacó, mientras otras criaturas caían bajo los disparos.\n" +
        "\n" +
        "Entonces Cordero se detuvo. De uno de aquellos seres, y solo de uno, sintió brotar algo fugaz y familiar. Lobo también levantó la cabeza.\n" +
        "\n" +
        "Lobo: —¡Cordero! ¡Algo nos está llamando!\n" +
        "Cordero: —También lo siento.\n" +
        "\n" +
        "Una esencia tenue llegó hasta ellos. Cordero la recogió antes de que se disipara. Era familiar, pero había aparecido sin aviso.\n" +
        "\n" +
        "Lobo: —¡Ja! ¡Una de ellas sí vino con nosotros!\n" +
        "Cordero: —Una sola.\n" +
        "Lobo: —¡Entonces todavía somos los Kindred!\n" +
        "Cordero: —Nunca dejamos de serlo, querido Lobo.\n" +
        "Lobo: —¡Quiero las demás!\n" +
        "Cordero: —No puedo sentirlas ni sé por qué esta nos alcanzó.\n" +
        "\n" +
        "Desde un aparato que llevaban los desconocidos se escucharon voces.\n" +
        "\n" +
        "Voz por radio: —¡Huntress, cuidado con el borde! ¡Commando, cubre el flanco!\n" +
        "Lobo: —¡Huntress! ¡Me gusta ese nombre! ¡Quiero ver si es buena cazando!\n" +
        "Cordero: —Ya lo estamos viendo.\n" +
        "\n" +
        "El coloso terminó por derrumbarse. Lobo buscó otra vez aquella presencia, pero no apareció nada.\n" +
        "\n" +
        "Lobo: —¡Ni siquiera el más grande!\n" +
        "Cordero: —El tamaño no parece decidir cuáles podemos sentir.\n" +
        "\n" +
        "Los desconocidos corrieron hasta un círculo metálico que comenzaba a iluminarse.\n" +
        "\n" +
        "Voz por radio: —¡El teletransportador está listo! ¡Entren ahora!\n" +
        "\n" +
        "Ambos desaparecieron en el resplandor.\n" +
        "\n" +
        "Lobo: —¡Se escaparon!\n" +
        "Cordero: —Quizá esa máquina los llevó a otro lugar, como la que nos trajo aquí.\n" +
        "Lobo: —¡Entonces los seguiremos!\n" +
        "Cordero: —Primero encontremos a nuestra presa.\n" +
        "Lobo: —¡Siempre quieres hacer las cosas en orden!\n" +
        "Cordero: —Y tú quieres llegar al final antes de escuchar el principio.\n" +
        "\n" +
        "FRAGMENTO III — EL FINAL QUE NO PUDIERON SEGUIR\n" +
        "\n" +
        "Las huellas condujeron a una caverna bajo un árbol enorme. Había huesos, ofrendas y objetos abandonados; un esqueleto pendía sobre un abismo.\n" +
        "\n" +
        "Lobo: —¡Huesos! ¡Muchísimos huesos! ¡Una madriguera de cazadores!\n" +
        "Cordero: —O un lugar donde los vivos recuerdan a quienes murieron.\n" +
        "Lobo: —¡Los muertos no necesitan recuerdos!\n" +
        "Cordero: —Los vivos sí.\n" +
        "\n" +
        "Lobo olfateó una tela y avanzó hasta unas rocas. Allí estaba el hombre de Runaterra, demasiado herido para continuar. Al verlos, intentó retroceder.\n" +
        "\n" +
        "Lobo: —¡Te encontré! ¡Creí que nunca volverías a correr!\n" +
        "\n" +
        "El hombre miró el arco blanco y los colmillos de Lobo. Dejó de arrastrarse.\n" +
        "\n" +
        "Cordero: —Ya has corrido suficiente.\n" +
        "Lobo: —¡Todavía puede levantarse!\n" +
        "Cordero: —Míralo, querido Lobo.\n" +
        "\n" +
        "El hombre bajó la cabeza y cerró los ojos.\n" +
        "\n" +
        "Cordero: —Ha dejado de huir. Ahora ha elegido descansar.\n" +
        "Lobo: —¡Pero era mi presa!\n" +
        "\n" +
        "Cordero tensó su arco. Su flecha puso fin al sufrimiento del hombre. Ambos aguardaron.\n" +
        "\n" +
        "No hubo nada.\n" +
        "\n" +
        "Lobo: —¿Cordero? ¡No puede ser! ¡Era nuestro!\n" +
        "Cordero: —Su último aliento fue aquí.\n" +
        "Lobo: —¡Entonces debería seguir siendo nuestro! ¡Antes recogimos un alma!\n" +
        "Cordero: —Recibimos aquella presencia, Lobo. No significa que todas puedan alcanzarnos.\n" +
        "Lobo: —¡Pero este hombre nos conocía!\n" +
        "Cordero: —Y aun así no podemos seguirlo.\n" +
        "\n" +
        "Lobo rodeó el cuerpo, buscando en vano un rastro que reconociera.\n" +
        "\n" +
        "Lobo: —¡Lo hemos perdido!\n" +
        "Cordero: —Hemos perdido el camino hacia lo que sigue después.\n" +
        "\n" +
        "El alma recibida en el bosque probaba que conservaban parte de su naturaleza, pero no podían invocar otras a voluntad.\n" +
        "\n" +
        "Un aparato agrietado emitió una voz entre interferencias.\n" +
        "\n" +
        "Lobo: —¡La piedra habla!\n" +
        "Cordero: —Parece una máquina que conserva palabras.\n" +
        "Lobo: —¡Pues que hable más fuerte!\n" +
        "\n" +
        "La grabación mencionaba ofrendas, muertos y la necesidad de devolver el equilibrio. Repitió un nombre: «N'kuhana».\n" +
        "\n" +
        "Lobo: —¿Qué ha dicho?\n" +
        "Cordero: —N'kuhana.\n" +
        "Lobo: —¡Seguro es el cazador que dejó estos huesos!\n" +
        "Cordero: —No lo sabemos. Quizá veneren a alguien con ese nombre o intenten explicar lo que ocurre mediante una creencia.\n" +
        "Lobo: —¡Pero hablaban de devolver el equilibrio! ¡Entonces está roto!\n" +
        "Cordero: —Eso cree quien dejó esta grabación.\n" +
        "\n" +
        "El aparato se apagó. Lobo contempló los restos de su antigua presa.\n" +
        "\n" +
        "Lobo: —¿Y si esa N'kuhana se llevó lo que era nuestro?\n" +
        "Cordero: —No tenemos pruebas de ello.\n" +
        "Lobo: —¡Entonces la encontraremos!\n" +
        "Cordero: —Antes debemos averiguar qué es.\n" +
        "Lobo: —¡Siempre quieres descubrir cosas antes de morderlas!\n" +
        "Cordero: —Y tú quieres morderlas antes de saber si existen.\n" +
        "\n" +
        "Cordero contempló el altar. Aquel nombre podía explicar algo sobre las muertes o ser solo una antigua creencia.\n" +
        "\n" +
        "Lobo: —¿Qué haremos ahora?\n" +
        "Cordero: —Buscaremos a los cazadores de esas máquinas. Parecían conocer una forma de viajar por este lugar.\n" +
        "Lobo: —¡Y quizá sepan dónde vive N'kuhana!\n" +
        "Cordero: —Quizá conozcan su nombre. Eso no significa que conozcan la verdad.\n" +
        "Lobo: —¡Entonces les preguntaremos!\n" +
        "Cordero: —Tú no sueles preguntar, querido Lobo.\n" +
        "Lobo: —¡Puedo preguntar después de morder!\n" +
        "Cordero: —Intentemos hacerlo al revés.\n" +
        "\n" +
        "FRAGMENTO IV — LA CACERÍA QUE AÚN NO LES PERTENECE\n" +
        "\n" +
        "Al salir, encontraron apagada la estructura que los había traído. Cordero no sabía cómo reactivarla.\n" +
        "\n" +
        "Lobo: —¡La puerta sigue dormida! ¡Podría romperla!\n" +
        "Cordero: —Y quizá destruirías nuestro único camino de regreso.\n" +
        "Lobo: —¡Entonces la morderé suavemente!\n" +
        "Cordero: —Preferiría que no lo hicieras.\n" +
        "\n" +
        "Siguieron unos disparos hasta otra estructura circular. Un combatiente herido recibió un objeto de un compañero y logró levantarse.\n" +
        "\n" +
        "Lobo: —¡Estaba a punto de morir! ¡Sus cosas niegan las cacerías!\n" +
        "Cordero: —Pueden impedir que una vida termine. Tendremos que aprender qué son esos objetos.\n" +
        "\n" +
        "Una bestia gigantesca golpeó la estructura. Sus luces parpadearon.\n" +
        "\n" +
        "Voz por radio: —...seguimos atrapados en Petrichor V... si el teletransportador falla, no podremos continuar...\n" +
        "Lobo: —¡Otro nombre! ¿Qué es Petrichor V?\n" +
        "Cordero: —Por lo que dice, podría ser el nombre de este mundo.\n" +
        "Lobo: —¡Un mundo con nombre! ¡Estamos muy lejos de casa!\n" +
        "Cordero: —Eso parece.\n" +
        "\n" +
        "Cordero recordó la abertura que los había traído desde Runaterra.\n" +
        "\n" +
        "Cordero: —Necesitamos ver cómo utilizan ese mecanismo.\n" +
        "Lobo: —¡Entonces acerquémonos!\n" +
        "Cordero: —Las criaturas no nos dejarán observar tranquilamente.\n" +
        "Lobo: —¡Las apartaré!\n" +
        "\n" +
        "Lobo se abalanzó contra una bestia y Cordero abatió a otra. No se unían a los desconocidos: necesitaban mantener la máquina funcionando. Sus caminos coincidían por ahora.\n" +
        "\n" +
        "En mitad del combate, Cordero sintió otra vez aquella presencia inesperada. Lobo levantó las orejas antes de que ella dijera nada.\n" +
        "\n" +
        "Lobo: —¡Otra vez! ¡Un alma!\n" +
        "\n" +
        "De una criatura caída surgió un eco tenue. Lobo lo persiguió y Cordero recogió aquella alma fugaz.\n" +
        "\n" +
        "Lobo: —¡La tenemos! ¡Seguimos siendo cazadores!\n" +
        "Cordero: —Conservamos algo de lo que somos, pero todavía no sabemos por qué algunas nos alcanzan.\n" +
        "Lobo: —¡Quiero las demás!\n" +
        "\n" +
        "Había más cuerpos, pero ninguna otra presencia.\n" +
        "\n" +
        "Lobo: —¡Otra vez solo una!\n" +
        "Cordero: —Por ahora, querido Lobo.\n" +
        "\n" +
        "Uno de los supervivientes vio una flecha clavada junto a él.\n" +
        "\n" +
        "Desconocido: —¿Quién está disparando desde allí?\n" +
        "\n" +
        "Lobo emergió entre el humo tras una presa; el desconocido retrocedió ante sus ojos brillantes.\n" +
        "\n" +
        "Lobo: —¡Ja! ¡Ese sí sabe cuándo correr!\n" +
        "Cordero: —No creo que haya entendido tu saludo.\n" +
        "\n" +
        "Finalmente, el enorme enemigo cayó. Entre las pertenencias de los combatientes, Lobo distinguió otro objeto oscuro semejante al que habían visto salir de una caja.\n" +
        "\n" +
        "Lobo: —¡Cordero! ¡Uno de ellos lleva otra de esas cosas con cara de muerto!\n" +
        "Cordero: —Parece que no fue un hallazgo único.\n" +
        "Lobo: —¡Si acompaña a estos cazadores, quiero ver caer a cuatro gigantes! ¡Cuatro presas enormes, todas diferentes!\n" +
        "Cordero: —Quizá sus distintos finales nos permitan comprender algo que todavía ignoramos.\n" +
        "Lobo: —¡O quizá solo sean cuatro buenas cacerías!\n" +
        "Cordero: —Contigo, querido Lobo, nunca se sabe.\n" +
        "\n" +
        "La luz del dispositivo se estabilizó.\n" +
        "\n" +
        "Voz por radio: —¡El teletransportador está listo! ¡Todos dentro!\n" +
        "Lobo: —¡Otra abertura! ¡Quizá nos devuelva a casa!\n" +
        "Cordero: —O nos lleve a otro lugar que tampoco conocemos.\n" +
        "\n" +
        "Los supervivientes atravesaron la luz. Cordero se quedó observando.\n" +
        "\n" +
        "Lobo: —¡Vamos! ¡Se cerrará! ¿Crees que podremos volver?\n" +
        "Cordero: —No lo sé, querido Lobo.\n" +
        "Lobo: —¡Entonces seguiremos cazando hasta encontrar el camino!\n" +
        "\n" +
        "Cordero contempló el cielo. Habían visto herramientas que prolongaban la vida, recogido algunas almas y oído el nombre de N'kuhana. Nada explicaba por qué otros finales desaparecían.\n" +
        "\n" +
        "Cordero: —Tal vez debamos aprender cómo termina la vida en este mundo antes de comprender cómo abandonarlo.\n" +
        "Lobo: —¡Yo sé cómo termina una vida!\n" +
        "Cordero: —Sabes cómo detenerla. Antes conocíamos el camino que seguía después. Aquí solo recibimos algunos ecos.\n" +
        "Lobo: —¡Entonces encontraremos más! ¡Y preguntaremos a N'kuhana!\n" +
        "Cordero: —Si realmente existe como la imaginan quienes la veneran.\n" +
        "Lobo: —¡Y después la morderé!\n" +
        "Cordero: —Después escucharemos su respuesta.\n" +
        "Lobo: —¡Nunca me dejas divertirme!\n" +
        "\n" +
        "El viento recorrió las ruinas y los cuerpos inmóviles.\n" +
        "\n" +
        "Cordero: —¿Recuerdas qué preguntaste al llegar?\n" +
        "Lobo: —¡He preguntado muchas cosas!\n" +
        "Cordero: —Preguntaste qué nos estaba observando.\n" +
        "Lobo: —¿Ya lo sabes?\n" +
        "Cordero: —Todavía no.\n" +
        "Lobo: —¡Entonces lo encontraremos antes de que nos encuentre!\n" +
        "Cordero: —No conocemos las reglas de este lugar.\n" +
        "Lobo: —¡Pues aprenderemos mientras cazamos!\n" +
        "\n" +
        "Cordero tensó su arco una vez más.\n" +
        "\n" +
        "Cordero: —En nuestra tierra, algunos aceptaban mi flecha. Otros huían de tus colmillos. Aquí todavía no sabemos si alguien nos espera al final.\n" +
        "Lobo: —¡Entonces haremos que nos conozcan!\n" +
        "Cordero: —Eso no significa que sus finales nos pertenezcan.\n" +
        "Lobo: —¡No importa! ¡Mientras haya presas, habrá una cacería!\n" +
        "Cordero: —Y mientras haya caminos, podremos buscar respuestas.\n" +
        "Lobo: —¡Y criaturas que morder!\n" +
        "\n" +
        "Lobo saltó hacia el resplandor. Cordero lo siguió antes de que el portal se cerrara.\n" +
        "\n" +
        "Los supervivientes no comprendieron quiénes eran aquellas figuras. Kindred tampoco comprendía Petrichor V: había recogido almas inesperadas y oído hablar de N'kuhana, pero ignoraba quién recibía los finales que ya no podía seguir.\n" +
        "\n" +
        "Pero Lobo continuaría persiguiendo. Cordero continuaría esperando. Y juntos buscarían comprender qué significaba la muerte en un mundo que jamás había conocido sus rostros.\n" +
        "\n" +
        "FIN DEL DIARIO I";

        /// <summary>
        /// English version of the same story, laid out paragraph for paragraph like the Spanish
        /// field: the same title, four fragment headings, dialogue order and closing marker. An
        /// edit to one field leaves the two out of step unless it is also made in the other. It
        /// uses the same "\n" separators, blank-line paragraph breaks and "Name: —speech" dialogue
        /// form, with the em dash kept even in English, and the speaker names here are Wolf and
        /// Lamb. The names Huntress and Commando appear unchanged in both versions. It uses curly
        /// quotes around N'kuhana where the Spanish uses « ». Like the Spanish text, it has no
        /// trailing newline after its last line.
        /// </summary>
        internal static readonly string EnglishLore =
        "KINDRED — THE ETERNAL HUNTERS\n" +
        "FRAGMENT I — THE PATH THAT SHOULD NOT EXIST\n" +
        "\n" +
        "One night, in a forest of Runeterra, a wounded man ran between the trees. Behind him came a shadow with fangs and shining eyes. A white figure watched from the branches.\n" +
        "\n" +
        "Wolf: —Run, run! I'm almost upon you!\n" +
        "Lamb: —He is wounded, dear Wolf. He will not get much farther.\n" +
        "Wolf: —Then it will be a short hunt!\n" +
        "\n" +
        "The man stumbled near some ruins. The air before him began to twist. A shining opening appeared between the stones, revealing an impossible place: unfamiliar trees, metal structures, and a sky that did not belong to Runeterra.\n" +
        "\n" +
        "Wolf: —What is that, Lamb?\n" +
        "Lamb: —I do not know.\n" +
        "Wolf: —Our prey is escaping!\n" +
        "\n" +
        "The man crossed the opening and vanished. Wolf immediately leapt after him.\n" +
        "\n" +
        "Lamb: —Wolf, wait!\n" +
        "\n" +
        "Lamb followed. For an instant, the light seemed to swallow the forest. Then both fell onto damp soil beside a metal structure pulsing irregularly. The opening closed behind them.\n" +
        "\n" +
        "Wolf: —Ha! A new forest! A new hunt!\n" +
        "Lamb: —Wolf...\n" +
        "Wolf: —Where is our prey?\n" +
        "Lamb: —I cannot find his end.\n" +
        "Wolf: —Then he must have run farther!\n" +
        "Lamb: —No. Before, I could sense the path leading to him. Now that path is gone.\n" +
        "\n" +
        "Wolf sank his claws into the earth. The soil was strange and the air carried scents he had never known.\n" +
        "\n" +
        "Wolf: —Then I'll follow his scent!\n" +
        "Lamb: —First we must learn where we are.\n" +
        "Wolf: —There are hearts everywhere! We can hunt them!\n" +
        "Lamb: —Listen to them, dear Wolf.\n" +
        "Wolf: —They're alive!\n" +
        "Lamb: —Yes. But I cannot hear their endings as I once did.\n" +
        "\n" +
        "A mechanical sound broke their conversation. Far away, an oddly shaped creature walked among the ruins. Beyond it, a metal object flashed intermittently.\n" +
        "\n" +
        "Wolf: —What kind of prey is that?\n" +
        "Lamb: —I do not know its kind.\n" +
        "Wolf: —Then I'll bite it to find out!\n" +
        "Lamb: —Not yet, dear Wolf.\n" +
        "Wolf: —You never let me have fun!\n" +
        "Lamb: —This time, we do not even know what is watching us.\n" +
        "\n" +
        "FRAGMENT II — THOSE WHO DO NOT KNOW THEIR FACES\n" +
        "\n" +
        "The trail of blood wound through roots and wet stones. Wolf followed unfamiliar scents; Lamb watched creatures floating without wings and others made of rock, yet alive. Strange metal objects lay among the ruins.\n" +
        "\n" +
        "Wolf: —Our prey lives! He hides among things I don't know!\n" +
        "Lamb: —You are not alone, dear Wolf.\n" +
        "\n" +
        "A green-shelled creature attacked. Wolf felled it with one bite, then stood staring at its body.\n" +
        "\n" +
        "Wolf: —Ha! Too easy! Where is it?\n" +
        "Lamb: —What are you looking for?\n" +
        "Wolf: —Its end! It's dead, but there is nothing to chase!\n" +
        "\n" +
        "Lamb knelt. Life had left the creature; the familiar sensation that came with its last breath had not.\n" +
        "\n" +
        "Lamb: —Its life ended. But we cannot follow what it left behind.\n" +
        "Wolf: —Every prey has an end!\n" +
        "Lamb: —Yes, Wolf. But we do not yet know what an end means here.\n" +
        "\n" +
        "Two strangers fought among the ruins. One wore armor and carried a weapon that spat fire; the other leapt between structures, firing luminous projectiles.\n" +
        "\n" +
        "Wolf: —Other hunters! The one who leaps knows how to chase!\n" +
        "Lamb: —And the other knows how to stand his ground.\n" +
        "\n" +
        "One stranger paid coins to open a metal chest. They took a dark object resembling a skull and returned to the fight.\n" +
        "\n" +
        "Wolf: —Lamb! The box gave them a present with a dead face!\n" +
        "Lamb: —It seems they trade objects through these machines.\n" +
        "Wolf: —Maybe it's for hunting! I want one!\n" +
        "Lamb: —We do not even know what it does.\n" +
        "\n" +
        "A stone colossus rose behind them. Lamb shot a joint, throwing it off balance. The leaping stranger struck as other creatures fell to gunfire.\n" +
        "\n" +
        "Then Lamb stopped. From one fallen being, and only one, she felt something fleeting and familiar emerge. Wolf also lifted his head.\n" +
        "\n" +
        "Wolf: —Lamb! Something is calling us!\n" +
        "Lamb: —I feel it too.\n" +
        "\n" +
        "A faint essence drifted toward them. Lamb gathered it before it faded. It felt familiar, but its arrival had been unexpected.\n" +
        "\n" +
        "Wolf: —Ha! One of them came to us after all!\n" +
        "Lamb: —Only one.\n" +
        "Wolf: —Then we're still Kindred!\n" +
        "Lamb: —We never ceased to be, dear Wolf.\n" +
        "Wolf: —I want the others!\n" +
        "Lamb: —I cannot sense them, nor do I know why this one reached us.\n" +
        "\n" +
        "Voices emerged from a device carried by the strangers.\n" +
        "\n" +
        "Voice over radio: —Huntress, watch the edge! Commando, cover the flank!\n" +
        "Wolf: —Huntress! I like that name! I want to see if she hunts well!\n" +
        "Lamb: —We already are.\n" +
        "\n" +
        "The colossus finally collapsed. Wolf searched again for that presence, but nothing came.\n" +
        "\n" +
        "Wolf: —Not even the biggest one!\n" +
        "Lamb: —Size does not seem to decide which ones we can sense.\n" +
        "\n" +
        "The strangers ran toward a metal ring beginning to glow.\n" +
        "\n" +
        "Voice over radio: —The teleporter is ready! Get in now!\n" +
        "\n" +
        "Both vanished into the light.\n" +
        "\n" +
        "Wolf: —They escaped!\n" +
        "Lamb: —Perhaps that machine carried them somewhere else, like the one that brought us here.\n" +
        "Wolf: —Then we'll follow them!\n" +
        "Lamb: —First, let us find our prey.\n" +
        "Wolf: —You always want to do things in order!\n" +
        "Lamb: —And you want to reach the ending before hearing the beginning.\n" +
        "\n" +
        "FRAGMENT III — THE END THEY COULD NOT FOLLOW\n" +
        "\n" +
        "The tracks led to a cavern beneath an enormous tree. Bones, offerings, and abandoned objects lay scattered there; a skeleton hung over a chasm.\n" +
        "\n" +
        "Wolf: —Bones! So many bones! A hunters' den!\n" +
        "Lamb: —Or a place where the living remember the dead.\n" +
        "Wolf: —The dead don't need memories!\n" +
        "Lamb: —The living do.\n" +
        "\n" +
        "Wolf sniffed a piece of cloth and hurried toward some rocks. There lay the man from Runeterra, too wounded to go on. Seeing them, he tried to retreat.\n" +
        "\n" +
        "Wolf: —Found you! I thought you'd never run again!\n" +
        "\n" +
        "The man looked at Lamb's white bow and Wolf's fangs. He stopped crawling.\n" +
        "\n" +
        "Lamb: —You have run far enough.\n" +
        "Wolf: —He can still get up!\n" +
        "Lamb: —Look at him, dear Wolf.\n" +
        "\n" +
        "The man lowered his head and closed his eyes.\n" +
        "\n" +
        "Lamb: —He has stopped fleeing. Now he has chosen to rest.\n" +
        "Wolf: —But he was my prey!\n" +
        "\n" +
        "Lamb drew her bow. Her arrow ended the man's suffering. Both waited.\n" +
        "\n" +
        "Nothing came.\n" +
        "\n" +
        "Wolf: —Lamb? It can't be! He was ours!\n" +
        "Lamb: —His last breath was here.\n" +
        "Wolf: —Then he should still be ours! We collected a soul before!\n" +
        "Lamb: —That presence came to us, Wolf. It does not mean they all can.\n" +
        "Wolf: —But this man knew us!\n" +
        "Lamb: —And still we cannot follow him.\n" +
        "\n" +
        "Wolf circled the body, searching in vain for a trail he recognized.\n" +
        "\n" +
        "Wolf: —We lost him!\n" +
        "Lamb: —We lost the path to what comes after.\n" +
        "\n" +
        "The soul that reached them in the forest proved they retained something of their nature, but they could not summon others at will.\n" +
        "\n" +
        "A cracked device spoke through static.\n" +
        "\n" +
        "Wolf: —The stone speaks!\n" +
        "Lamb: —It seems to be a machine that keeps words.\n" +
        "Wolf: —Then tell it to speak louder!\n" +
        "\n" +
        "The recording mentioned offerings, the dead, and the need to restore balance. It repeated a name: “N'kuhana.”\n" +
        "\n" +
        "Wolf: —What did it say?\n" +
        "Lamb: —N'kuhana.\n" +
        "Wolf: —That must be the hunter who left all these bones!\n" +
        "Lamb: —We do not know. Perhaps they worship someone by that name, or use a belief to explain what happens.\n" +
        "Wolf: —But it said to restore balance! Then balance is broken!\n" +
        "Lamb: —That is what the one who made the recording believes.\n" +
        "\n" +
        "The device went silent. Wolf looked at the remains of their former prey.\n" +
        "\n" +
        "Wolf: —What if this N'kuhana took what was ours?\n" +
        "Lamb: —We have no proof of that.\n" +
        "Wolf: —Then we'll find her!\n" +
        "Lamb: —First we must learn what she is.\n" +
        "Wolf: —You always want to understand things before biting them!\n" +
        "Lamb: —And you wish to bite them before knowing whether they exist.\n" +
        "\n" +
        "Lamb studied the altar. That name might explain something about death, or simply belong to an old belief.\n" +
        "\n" +
        "Wolf: —What will we do now?\n" +
        "Lamb: —Find the hunters with those machines. They seemed to know how to travel through this place.\n" +
        "Wolf: —Maybe they know where N'kuhana lives!\n" +
        "Lamb: —They may know her name. That does not mean they know the truth.\n" +
        "Wolf: —Then we'll ask them!\n" +
        "Lamb: —You rarely ask questions, dear Wolf.\n" +
        "Wolf: —I can ask after biting!\n" +
        "Lamb: —Let us try the other way around.\n" +
        "\n" +
        "FRAGMENT IV — THE HUNT THAT IS NOT THEIRS YET\n" +
        "\n" +
        "Outside, they found the structure that had brought them there was dark. Lamb did not know how to restart it.\n" +
        "\n" +
        "Wolf: —The door still sleeps! I could break it!\n" +
        "Lamb: —And perhaps destroy our only path home.\n" +
        "Wolf: —Then I'll bite it gently!\n" +
        "Lamb: —I would rather you didn't.\n" +
        "\n" +
        "They followed gunfire to another circular structure. An injured fighter received an object from a companion and managed to stand.\n" +
        "\n" +
        "Wolf: —He was about to die! Their things deny the hunt!\n" +
        "Lamb: —They can prevent a life from ending. We must learn what those objects are.\n" +
        "\n" +
        "A gigantic beast struck the structure, making its lights flicker.\n" +
        "\n" +
        "Voice over radio: —...still stranded on Petrichor V... if the teleporter fails, we cannot go on...\n" +
        "Wolf: —Another name! What is Petrichor V?\n" +
        "Lamb: —From what they say, it might be the name of this world.\n" +
        "Wolf: —A world with a name! We're far from home!\n" +
        "Lamb: —It would seem so.\n" +
        "\n" +
        "Lamb remembered the opening that had brought them from Runeterra.\n" +
        "\n" +
        "Lamb: —We need to see how they use that device.\n" +
        "Wolf: —Then let's get closer!\n" +
        "Lamb: —The creatures will not let us watch in peace.\n" +
        "Wolf: —I'll drive them off!\n" +
        "\n" +
        "Wolf lunged at a beast while Lamb shot another. They were not joining the strangers: they needed the machine to keep working. For now, their paths coincided.\n" +
        "\n" +
        "Amid the battle, Lamb felt that unexpected presence again. Wolf's ears pricked up before she could speak.\n" +
        "\n" +
        "Wolf: —Again! A soul!\n" +
        "\n" +
        "A faint echo rose from a fallen creature. Wolf chased it as Lamb gathered the fleeting soul.\n" +
        "\n" +
        "Wolf: —We have it! We're still hunters!\n" +
        "Lamb: —We have kept something of what we are, but we do not know why only some reach us.\n" +
        "Wolf: —I want the rest!\n" +
        "\n" +
        "More bodies lay around them, but no other presence came.\n" +
        "\n" +
        "Wolf: —Only one again!\n" +
        "Lamb: —For now, dear Wolf.\n" +
        "\n" +
        "One survivor spotted an arrow stuck nearby.\n" +
        "\n" +
        "Stranger: —Who's shooting from over there?\n" +
        "\n" +
        "Wolf emerged from the smoke chasing prey; the stranger recoiled at his glowing eyes.\n" +
        "\n" +
        "Wolf: —Ha! That one knows when to run!\n" +
        "Lamb: —I do not think he understood your greeting.\n" +
        "\n" +
        "Finally, the huge enemy fell. Among the fighters' belongings, Wolf noticed another dark object like the one they had seen emerge from a chest.\n" +
        "\n" +
        "Wolf: —Lamb! One of them has another of those things with a dead face!\n" +
        "Lamb: —Then the first was not the only one.\n" +
        "Wolf: —If it stays with these hunters, I want to see four giants fall! Four enormous prey, all different!\n" +
        "Lamb: —Perhaps their different endings will help us understand something we have yet to learn.\n" +
        "Wolf: —Or perhaps they'll just be four fine hunts!\n" +
        "Lamb: —With you, dear Wolf, one never knows.\n" +
        "\n" +
        "The device's light steadied.\n" +
        "\n" +
        "Voice over radio: —The teleporter is ready! Everyone in!\n" +
        "Wolf: —Another opening! Maybe it will take us home!\n" +
        "Lamb: —Or somewhere else we do not know.\n" +
        "\n" +
        "The survivors passed into the light. Lamb remained watching.\n" +
        "\n" +
        "Wolf: —Come on! It will close! Do you think we can go back?\n" +
        "Lamb: —I do not know, dear Wolf.\n" +
        "Wolf: —Then we'll keep hunting until we find the way!\n" +
        "\n" +
        "Lamb gazed at the sky. They had seen tools that prolonged life, collected a few souls, and heard the name N'kuhana. None of it explained why other endings vanished.\n" +
        "\n" +
        "Lamb: —Perhaps we must learn how life ends in this world before we understand how to leave it.\n" +
        "Wolf: —I know how a life ends!\n" +
        "Lamb: —You know how to stop it. Before, we knew the path that followed. Here, we receive only a few echoes.\n" +
        "Wolf: —Then we'll find more! And we'll ask N'kuhana!\n" +
        "Lamb: —If she truly exists as her worshipers imagine.\n" +
        "Wolf: —And then I'll bite her!\n" +
        "Lamb: —After we hear her answer.\n" +
        "Wolf: —You never let me have fun!\n" +
        "\n" +
        "Wind swept over the ruins and the motionless bodies.\n" +
        "\n" +
        "Lamb: —Remember what you asked when we arrived?\n" +
        "Wolf: —I've asked lots of things!\n" +
        "Lamb: —You asked what was watching us.\n" +
        "Wolf: —Do you know yet?\n" +
        "Lamb: —Not yet.\n" +
        "Wolf: —Then we'll find it before it finds us!\n" +
        "Lamb: —We do not know the rules of this place.\n" +
        "Wolf: —Then we'll learn them while hunting!\n" +
        "\n" +
        "Lamb drew her bow one last time.\n" +
        "\n" +
        "Lamb: —In our land, some accepted my arrow. Others fled your fangs. Here, we do not know if anyone waits for us at the end.\n" +
        "Wolf: —Then we'll make them know us!\n" +
        "Lamb: —That does not mean their endings belong to us.\n" +
        "Wolf: —I don't care! As long as there is prey, there is a hunt!\n" +
        "Lamb: —And as long as there are paths, we can seek answers.\n" +
        "Wolf: —And creatures to bite!\n" +
        "\n" +
        "Wolf leapt into the light. Lamb followed before the portal closed.\n" +
        "\n" +
        "The survivors did not understand who those figures were. Kindred did not understand Petrichor V either: they had gathered unexpected souls and heard of N'kuhana, but did not know who received the endings they could no longer follow.\n" +
        "\n" +
        "But Wolf would keep chasing. Lamb would keep waiting. Together, they would seek the meaning of death in a world that had never known their faces.\n" +
        "\n" +
        "END OF DIARY I";
    }
}
