/*
 * Holds the two lore continuations that JoinOriginalWithAddition appends, one Spanish and one
 * English, plus the marker text they both carry. Each addition starts with a blank line and the
 * marker line, then a title line, then prose paragraphs separated by blank lines. The Spanish flag
 * picks between them. Because the marker is inside each addition, any joined result contains it,
 * and a later join returns that text unchanged instead of appending again.
 */
namespace UniversalSurvivorUnlocks {
    /// <summary>
    /// Only a constant and two read-only strings; nothing here changes at runtime.
    /// </summary>
    internal static class BladedancerLore {
        /// <summary>
        /// The same character sequence JoinOriginalWithAddition searches for with ordinal
        /// comparison. It contains an em dash and the unaccented "CONTINUACION", and every
        /// character must match exactly. The literal there and the first line of both additions
        /// must stay identical. If one of them changes alone, the duplicate check stops recognising
        /// joined text, and the continuation is appended on top of an existing one.
        /// </summary>
        internal const string Marker = "[USU: BLADEDANCER — CONTINUACION]";

        /// <summary>
        /// Used for overlays of languages starting with "es" and by ResolveLore for Spanish. The
        /// leading "\n\n" leaves exactly one blank line after the right-trimmed original. When the
        /// original is missing, TrimStart removes it so the text opens on the marker line. Dialogue
        /// sits on its own lines, marked "LOADER:" and set off with single newlines and «» quotes.
        /// The text uses no rich-text tags, so it shows as plain prose after whatever styled text
        /// precedes it.
        /// </summary>
        internal static readonly string SpanishAddition =
"\n\n[USU: BLADEDANCER — CONTINUACION]\nLOS NOMBRES BAJO LA PIEDRA\n\n" +
"La primera vez que vi aquella nave, pensé que una fortaleza se había desprendido del cielo. " +
"Descendió lejos de los caminos, sobre un terreno abierto, y permaneció inmóvil durante dos días. " +
"La encontré siguiendo el ruido de sus motores y las huellas de quienes habían intentado robarle el combustible. " +
"Su tripulación no buscaba conquistar aquellas tierras: una avería los había obligado a detenerse antes de continuar una expedición de recuperación. " +
"Los ayudé a mantener alejados a los saqueadores mientras reparaban el sistema de descenso; ellos, a cambio, me enseñaron las cartas de navegación y me ofrecieron un puesto de escolta para el siguiente trayecto, con transporte de regreso al finalizar el contrato. " +
"Acepté por decisión propia. No porque conociera los mundos que aparecían en sus pantallas, ni porque confiara en gente que negociaba con mapas de lugares que yo nunca había visto. " +
"Quería saber qué podía haber más allá de los caminos de siempre. " +
"Antes de cerrar la compuerta, el piloto señaló el destino de la expedición: «Petrichor V». Era la primera vez que escuchaba ese nombre.\n\n" +

"No descendimos allí a causa de un accidente. " +
"La nave esperó en órbita mientras una embarcación más pequeña comprobaba el suelo y las condiciones del aire; solo entonces nos llevaron a una explanada de piedra, junto a una construcción que en los mapas figuraba como el Acueducto Abandonado. " +
"Aprendí ese nombre de la navegante, no de las ruinas. " +
"También me explicó por qué los sensores marcaban como peligrosas algunas criaturas que se movían entre los pilares. " +
"No fingí entender todo lo que decía. Para mí, la maquinaria de aquel viaje seguía siendo tan extraña como las bestias del horizonte. " +

"El equipo se dividió antes de abandonar la zona de aterrizaje. " +
"Una mujer con brazos mecánicos de carga revisó nuestras correas, probó el peso de las cajas vacías y se presentó como Loader; era quien podía levantar aquello que ninguno de nosotros movería solo. " +
"El otro escolta se mantuvo a cierta distancia, revisando el filo de su espada. Lo llamaban Mercenary, según oí cuando la navegante le pidió reconocer el paso norte. " +
"Él respondió con un gesto y desapareció tras una columna. Yo no tenía motivos para conocerlo ni para suponer que volveríamos a vernos.\n\n" +

"Buscábamos tres contenedores de una expedición desaparecida. " +
"El manifiesto afirmaba que guardaban instrumentos y registros de cartografía, y que la empresa pagaría por recuperarlos intactos. " +
"La primera caja estaba vacía; la segunda contenía herramientas consumidas por el óxido y placas grabadas con nombres. " +
"Encontramos la tercera bajo una compuerta de piedra, al pie de una galería que todavía retenía agua. Allí comprendí por qué los anteriores exploradores no habían podido sacarla. " +
"El peso de la caja mantenía tensado un mecanismo antiguo: si se levantaba sin sustituirlo, la compuerta caería y el agua inundaría el corredor de salida. " +
"El supervisor quiso arrastrarla de todos modos. Loader golpeó el suelo con una bota, observó cómo vibraban las juntas y le respondió que aquella pared se vendría abajo antes de que llegáramos al exterior. " +
"Mientras discutían, vi marcas de hoja junto al mecanismo; no eran escrituras misteriosas ni indicaciones que yo supiera leer, sino cortes de distintas profundidades, hechos por alguien que había probado dónde cedía la piedra. Otro había intentado resolver el mismo problema antes que nosotros.\n\n" +

"Un estruendo nos hizo volver la cabeza. " +
"Del corredor superior bajaron varias criaturas erguidas, de piel escamosa, alertadas por nuestras herramientas. No sabía cómo se llamaban hasta que Loader gritó por radio:\n" +
"LOADER: «¡Lemurianos en el paso!».\n" +
"Mercenary regresó de su reconocimiento con una daga de aspecto ceremonial que no llevaba al partir. " +
"Cuando la primera criatura lo alcanzó, vi cómo sus cortes dejaban una marca luminosa en su defensa; antes de que se extinguiera, cruzó de pronto su posición y la golpeó en pleno movimiento. " +
"Lo repitió de adversario en adversario: una docena de enemigos distintos recibió aquel mismo ataque mientras aún tenía la guardia abierta. " +
"Al caer uno, pequeñas hojas surgían a su alrededor y buscaban por sí solas a los siguientes. " +
"Loader conocía la técnica y me gritó por radio que no invadiera su trayectoria:\n" +
"LOADER: «¡Los está dejando expuestos! ¡Va a usar Asalto cegador!».\n" +
"Más tarde supe que Mercenary había encontrado aquella Daga ceremonial en un cofre durante el reconocimiento; las hojas perseguidoras eran su efecto, no parte de su espada. Mientras él impedía que los atacantes alcanzaran la galería, yo mantuve libre el espacio entre él y la compuerta. No podíamos seguir combatiendo junto a una pared dispuesta a caer. " +
"Miré otra vez los cortes antiguos. No señalaban la caja, sino el contrapeso oculto a través de una ranura. " +
"Pedí a Loader que sostuviera el borde de la compuerta, introduje mis hojas una a una entre las piedras y corté las correas endurecidas que bloqueaban el mecanismo. " +
"No era magia capaz de comprender cualquier máquina: fueron sus explicaciones sobre el peso y mi habilidad para alcanzar un espacio imposible para sus manos. " +
"Cuando el contrapeso bajó, Loader empujó la compuerta hasta asegurarla. " +
"Mercenary nos había dado el tiempo necesario para sacar el contenedor sin que el corredor se derrumbara.\n\n" +

"Al abrirlo, nadie encontró el tesoro que esperaba el supervisor. " +
"Había grabaciones dañadas, listas de personal y fotografías de un campamento que ya no existía. " +
"Los últimos registros no describían una gran batalla. Mostraban que los exploradores habían descubierto el peligro de la compuerta y se habían quedado para apuntalarla mientras otros escapaban con las muestras. " +
"Los nombres grabados en la segunda caja correspondían a quienes no volvieron. El supervisor declaró que las placas no tenían valor y ordenó dejar todo aquello detrás para aligerar la carga. No le discutí el precio del contrato; le pedí que leyera uno solo de los nombres en voz alta. No quiso hacerlo. Entonces cerré la caja y la llevé yo misma hasta el transporte, aunque cada paso me obligara a usar las hojas para equilibrar su peso. Loader caminó junto a mí sin decir nada. Mercenary, que ya había terminado de cubrir la retirada, sostuvo abierta la escotilla hasta que estuvimos dentro. Nadie celebró el hallazgo. La navegante se limitó a copiar los registros antes de que el supervisor pudiera reclamarlos.\n\n" +

"De vuelta en la nave, supe por ella que aquel acueducto no era el único lugar donde habían desaparecido equipos. " +
"Me mostró un mapa más amplio de Petrichor V: nombres de zonas que nunca había visitado, rutas incompletas y espacios en blanco. Aún no los conocía; ahora sabía cuánto quedaba por aprender. " +
"La empresa recibió sus instrumentos, pero no pudo borrar la copia de las listas que la navegante transmitió al archivo de rescate. " +
"Mi contrato seguía vigente y el pasaje de regreso seguía siendo mío. Nadie me impidió marcharme. " +
"Sin embargo, cuando preguntaron si acompañaría la siguiente salida, miré las hojas que descansaban a mi lado. " +
"Durante años las había juzgado por la precisión de sus cortes; aquel día habían servido también para sostener una puerta mientras otros conservaban algo que no debía perderse. " +
"Pedí a la navegante que me mostrara primero el destino. Luego asentí. No sabía aún qué habría más allá de las zonas registradas, pero al menos esta vez no partiría detrás de un nombre vacío.";

        /// <summary>
        /// Used for overlays of languages starting with "en", and by ResolveLore for every language
        /// that is not Spanish. It repeats the Spanish structure: the same marker line, still using
        /// the Spanish word, so detection works whichever language produced the joined text. Then
        /// come a translated title and the same sections in the same order, with dialogue lines
        /// marked "LOADER:" and quoted with single quotes. The leading blank line is handled in the
        /// same way as in the Spanish addition.
        /// </summary>
        internal static readonly string EnglishAddition =
"\n\n[USU: BLADEDANCER — CONTINUACION]\nNAMES BENEATH THE STONE\n\n" +
"The first time I saw that ship, I thought a fortress had fallen from the sky. " +
"It descended far from the roads, onto open ground, and remained motionless for two days. " +
"I found it by following the rumble of its engines and the tracks of those who had tried to steal its fuel. " +
"Its crew had not come to conquer those lands: a malfunction had forced them to stop before continuing a recovery expedition. " +
"I helped them keep raiders away while they repaired the descent system; in return, they showed me their navigation charts and offered me work as an escort on the next leg, with passage home once the contract was over. " +
"I accepted of my own will. Not because I knew the worlds displayed on their screens, or because I trusted people who bargained over maps of places I had never seen. " +
"I wanted to know what lay beyond the roads I knew. Before sealing the hatch, the pilot pointed to the expedition's destination: 'Petrichor V.' It was the first time I had heard that name.\n\n" +

"We did not descend because of an accident. " +
"The ship waited in orbit while a smaller craft examined the ground and air; only then were we brought to a stone clearing beside a structure marked 'Abandoned Aqueduct' on the maps. " +
"I learned that name from the navigator, not from the ruins. She also explained why the sensors marked some creatures moving between the pillars as dangerous. " +
"I did not pretend to understand everything she said. To me, the machinery of the journey was as strange as the beasts on the horizon. " +

"The team split up before leaving the landing site. " +
"A woman fitted with mechanical loading arms checked our straps, tested the weight of the empty crates and introduced herself as Loader; she could lift what none of the rest of us could move alone. " +
"The other escort stood apart, examining the edge of his sword. They called him Mercenary, or so I heard when the navigator asked him to scout the northern passage. " +
"He answered with a gesture and vanished behind a column. I had no reason to know him, or to assume we would meet again.\n\n" +

"We were looking for three containers from a missing expedition. " +
"The manifest said they held surveying instruments and cartographic records, and that the company would pay to recover them intact. " +
"The first crate was empty; the second held tools eaten by rust and plaques engraved with names. We found the third beneath a stone gate at the foot of a gallery still holding water. Then I understood why the earlier explorers had been unable to move it. " +
"The crate's weight kept an ancient mechanism under tension: lift it without replacing that weight, and the gate would fall, flooding the exit passage. " +
"The supervisor wanted to drag it away regardless. Loader stamped a boot against the floor, watched the joints shiver and told him that the wall would collapse before we made it outside. " +
"While they argued, I noticed blade marks beside the mechanism. They were neither mysterious script nor instructions I knew how to read, but cuts of different depths made by someone testing where the stone would yield. Someone else had tried to solve the same problem before us.\n\n" +

"A crash made us turn. " +
"From the upper passage came several upright, scaled creatures, drawn by the noise of our tools. I did not know what they were called until Loader shouted over the radio:\n" +
"LOADER: 'Lemurians in the passage!'\n" +
"Mercenary returned from scouting with a ceremonial-looking dagger he had not carried when he left. When the first creature reached him, I saw his cuts leave a luminous mark across its defense; before the mark could fade, he flashed across its position and struck it while moving. " +
"He repeated the motion from foe to foe: a dozen different enemies took that same blow while their guard was still open. Whenever one fell, small blades appeared around it and hunted the next targets on their own. " +
"Loader recognized the technique and shouted over the radio for me to keep out of his path:\n" +
"LOADER: 'He's exposing them! He's going to use Blinding Assault!'\n" +
"I later learned that Mercenary had found a Ceremonial Dagger in a chest while scouting; the seeking blades were its effect, not part of his sword. While he kept the attackers away from the gallery, I guarded the space between him and the gate. We could not go on fighting beside a wall ready to fall. " +
"I looked again at the old cuts. They pointed not to the crate, but to the counterweight concealed through a narrow slot. " +
"I asked Loader to support the gate's edge, guided my blades one by one between the stones, and severed the hardened straps jamming the mechanism. It was not magic that let me understand a machine: it was her explanation of the load and my ability to reach a space her hands could not. " +
"When the counterweight dropped, Loader pushed the gate until it locked. " +
"Mercenary had bought us the time to retrieve the container without bringing down the corridor.\n\n" +

"When we opened it, no one found the treasure the supervisor had expected. " +
"There were damaged recordings, personnel lists and photographs of a camp that no longer existed. " +
"The last records did not describe a great battle. They showed that the explorers had discovered the gate's danger and stayed to brace it while others escaped with the samples. " +
"The names engraved on the plaques in the second crate belonged to those who never returned. The supervisor declared the plaques worthless and ordered us to leave everything behind to lighten the load. I did not argue over the price of the contract. I asked him to read just one of the names aloud. He refused. So I shut the crate and carried it to the transport myself, even though every step forced me to use my blades to balance the weight. Loader walked beside me without a word. Mercenary, finished covering our retreat, held the hatch open until we were inside. Nobody celebrated the discovery. The navigator simply copied the records before the supervisor could claim them.\n\n" +

"Back aboard the ship, she told me that the aqueduct was not the only place where teams had vanished. " +
"She showed me a larger map of Petrichor V: names of regions I had never visited, unfinished routes and blank spaces. I did not know them yet; now I understood how much I had left to learn. " +
"The company received its instruments, but could not erase the copy of the lists that the navigator sent to the rescue archive. " +
"My contract still stood, and my return passage was still mine. No one prevented me from leaving. " +
"Yet when they asked whether I would accompany the next expedition, I looked at the blades resting beside me. " +
"For years I had judged them by the precision of their cuts; that day they had also held a door while others preserved something that must not be lost. " +
"I asked the navigator to show me the destination first. Then I nodded. " +
"I still did not know what lay beyond the charted regions, but at least this time I would not set out in pursuit of an empty name.";
    }
}
