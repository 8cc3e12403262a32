namespace UniversalSurvivorUnlocks;

/// <summary>
/// Because the class is static, it cannot be instantiated, and its members are reached only through
/// the type name. The internal modifier limits access to code in the same assembly. The type has no
/// methods or mutable state, so reading a field always returns the same text. Since .NET strings
/// are immutable, every reader gets the same shared instance, and no caller can change it. The
/// fields appear in this order: swordsman in Spanish, swordsman in English, boy in Spanish, boy in
/// English.
/// </summary>
internal static class USUMercSoraEncounterTexts
{
    /// <summary>
    /// The swordsman's first-person log in Spanish, with a title line and six sections. Each
    /// literal ends with \n to break the line, or with \n\n to leave a blank line. A section
    /// heading is followed by a single \n, so its first paragraph starts on the very next line.
    /// Spoken lines use the form TAG: followed by the words in «» guillemets. Every operand of the
    /// + chain is a literal, which makes the whole initializer a constant expression, so nothing is
    /// joined at run time. The text is longer than the English version below it. It adds scenes
    /// such as the boy's shouted spell and ends on narration after the last exchange.
    /// </summary>
    internal static readonly string MercEs =
        "DIARIO IV — LO QUE PERMANECE\n\n" +
        "I. Nueve símbolos\n" +
        "Habían transcurrido varios días desde mi descenso a Petrichor V. El informe de la desaparición seguía sin respuestas. Había recorrido regiones desconocidas y examinado estructuras cuya existencia no figuraba en los registros. La comunicación del puesto avanzado permanecía en mi equipo, pero aún no había terminado mi misión.\n\n" +
        "Entre los últimos datos de aquella desaparición se encontraba una secuencia de nueve símbolos. Nadie conocía su origen ni podía asegurar que fuera una advertencia. Durante una exploración de una región elevada descubrí un acceso bajo el terreno y descendí hasta una plataforma con maquinaria antigua. Nueve dispositivos organizados en tres filas rodeaban una terminal operativa. Abrí el informe: la disposición coincidía.\n\n" +
        "Ajusté cada dispositivo según el registro, comprobé las posiciones y activé la terminal. Una energía rojiza se concentró sobre la plataforma hasta abrir un portal. No sabía adónde conducía ni qué relación guardaba con la desaparición. Registré su ubicación y las lecturas para la expedición, comprobé mi espada y crucé.\n\n" +
        "II. El muchacho y su sombra\n" +
        "El portal desapareció detrás de mí. No había cielo ni horizonte. Estaba sobre una plataforma de piedra suspendida sobre un vacío inmenso. Otras estructuras flotaban a diferentes alturas. En el centro, una construcción rodeada de energía proyectaba haces luminosos. Observé grietas e impactos recientes. Estaba activa. O alguien la había activado.\n\n" +
        "Escuché un choque de armas y busqué un punto desde donde observar. Un muchacho de cabello castaño combatía contra criaturas desconocidas. Llevaba un arma semejante a una llave, aunque la blandía como una espada.\n\n" +
        "SORA: «¡Electro!»\n\n" +
        "Un rayo cayó sobre sus enemigos. No había disparado un proyectil ni utilizado un mecanismo visible. Después lo vi desplazarse envuelto en un remolino de fuego. Había presenciado tecnología y criaturas extraordinarias, pero no algo semejante. Me mantuve atento.\n\n" +
        "Otra figura tenía su mismo rostro, ropa y arma, aunque estaba cubierta de oscuridad. Su técnica reproducía los movimientos del muchacho. Él levantó una barrera luminosa y rechazó un ataque, pero estaba agotado. Intentó utilizar otra vez aquella energía y nada ocurrió. Continuó con su espada, mientras la copia y otras criaturas le cerraban el camino. Terminó contra una pared de piedra.\n\n" +
        "SORA: «¡No... todavía no!»\n\n" +
        "Su reflejo alzó el arma. Ya había observado suficiente. Descendí, aparté a una criatura y desvié el golpe antes de que alcanzara al muchacho.\n\n" +
        "SORA: «¡¿Eh?!»\n" +
        "MERCENARY: «¿Puedes levantarte?»\n" +
        "SORA: «Sí... ¡Estoy bien!»\n\n" +
        "Se incorporó y derribó a un enemigo con su arma.\n\n" +
        "MERCENARY: «¿Puedes luchar?»\n" +
        "SORA: «Sí. ¡Pero tenemos que salir de aquí!»\n" +
        "MERCENARY: «Primero abramos el camino».\n\n" +
        "Combatimos juntos. Interrumpí los ataques de su reflejo y el muchacho aprovechó las aberturas. Finalmente la figura se deshizo en fragmentos oscuros. No perseguimos a los enemigos restantes: necesitábamos recuperar fuerzas y comprender el mecanismo.\n\n" +
        "III. Una llave, dos desconocidos\n" +
        "Encontramos un refugio entre bloques de piedra fuera de la trayectoria de los ataques. Él descansó mientras yo vigilaba los caminos. Una luz verdosa lo envolvió y sus heridas comenzaron a desaparecer. Había producido fuego, electricidad y barreras; ahora se curaba sin instrumentos visibles.\n\n" +
        "MERCENARY: «¿También puedes curarte?»\n" +
        "SORA: «¡Sí! Bueno... cuando tengo magia suficiente».\n\n" +
        "Magia. Lo decía con la naturalidad de quien describe una herramienta.\n\n" +
        "MERCENARY: «¿Magia?»\n" +
        "SORA: «¡Claro! Puedo usar fuego, hielo, rayos... ¡Y Cura, como acabas de ver!»\n" +
        "MERCENARY: «¿Sin tecnología?»\n" +
        "SORA: «¿Tecnología? ¡No! Es magia. Aunque necesito concentrarme y no puedo usarla todo el tiempo».\n" +
        "MERCENARY: «Entiendo».\n\n" +
        "No estaba seguro de entenderlo. Pero sus capacidades eran reales; por ahora bastaba.\n\n" +
        "SORA: «Oye, todavía no te he dado las gracias como corresponde. ¡Soy Sora! ¿Y tú?»\n" +
        "MERCENARY: «Mercenary».\n" +
        "SORA: «¡Encantado, Mercenary! ¡Menuda forma de conocernos!»\n" +
        "SORA: «¡Ah, esta es mi Llave Espada! Parece un poco rara, ¿verdad?»\n" +
        "MERCENARY: «No es una espada corriente».\n" +
        "SORA: «¡Ja! ¡Eso seguro! Aunque me ha sacado de bastantes problemas».\n\n" +
        "Señalé el mecanismo central.\n\n" +
        "MERCENARY: «¿Qué ocurrió aquí?»\n\n" +
        "Me explicó que una puerta desconocida lo separó de sus amigos. Llevaba casi un día buscando una salida, hasta que encontró una llave de piedra y la utilizó en una ranura del mecanismo.\n\n" +
        "SORA: «Pensé que quizá serviría para abrir alguna puerta. Después encontré una ranura en esa estructura del centro».\n" +
        "SORA: «Encajaba perfectamente, así que la puse».\n" +
        "MERCENARY: «¿Y entonces?»\n" +
        "SORA: «¡Todo empezó a moverse! Aparecieron esas criaturas y después... ese otro yo».\n" +
        "SORA: «Al principio pensé que era una ilusión. Pero podía hacer lo mismo que yo. Cada vez que intentaba acercarme al centro, me obligaba a retroceder».\n" +
        "MERCENARY: «¿Encontraste otra llave?»\n" +
        "SORA: «No. Solo esa. ¡Y créeme, he buscado por todas partes!»\n\n" +
        "Recuperé una pieza que había observado entre los enemigos derrotados.\n\n" +
        "SORA: «¡Esa es! ¡Es igual a la primera!»\n" +
        "MERCENARY: «La primera llave provocó una reacción».\n" +
        "SORA: «Sí... ¿Crees que necesitamos más?»\n" +
        "MERCENARY: «Es posible».\n" +
        "SORA: «Bueno, no quiero volver a activar algo sin saber qué va a pasar».\n" +
        "MERCENARY: «La siguiente puede provocar otra reacción».\n" +
        "SORA: «Entonces tendremos que estar preparados».\n" +
        "SORA: «¡De acuerdo! ¡Vamos a terminar esto juntos!»\n" +
        "MERCENARY: «Mantente atento».\n" +
        "SORA: «¡Lo estaré!»\n\n" +
        "Era nuestra mejor posibilidad de detener la prueba. Avanzamos juntos.\n\n" +
        "IV. Rostros que no nos pertenecen\n" +
        "Introduje la segunda llave en el mecanismo. La barrera se debilitó y surgieron dos figuras oscuras: Sora y una réplica de mí, con mi espada y mis movimientos.\n\n" +
        "SORA: «¡Oh, no! ¡Ahora también hay uno de ti!»\n" +
        "MERCENARY: «Lo veo».\n\n" +
        "Mi copia utilizaba técnicas que conocía demasiado bien. Desvié sus ataques, cambié el ritmo y utilicé una finta para hacerla fallar. A unos pasos, Sora levantó a varias criaturas en una corriente de aire. No comprendía cómo producía esos efectos, pero aprendía a aprovecharlos. Su reflejo intentó arrinconarlo y una barrera luminosa rechazó el golpe.\n\n" +
        "SORA: «¡Mercenary! ¡No dejes que te arrincone! ¡Así fue como casi me atrapó la mía!»\n" +
        "MERCENARY: «Entendido».\n\n" +
        "Me aparté del borde, interrumpí el siguiente ataque y derroté a mi copia. Sora hizo lo mismo con la suya.\n\n" +
        "SORA: «¡Creo que ya empiezo a entender cómo funciona esto!»\n" +
        "MERCENARY: «Necesitamos otra llave».\n" +
        "SORA: «¡Entonces busquémosla!»\n\n" +
        "Una criatura dejó caer otra pieza.\n\n" +
        "SORA: «¡La tengo! ¡Voy hacia el centro!»\n\n" +
        "Despejé el camino y Sora introdujo la tercera llave. Las dos copias volvieron a aparecer. Esta vez permanecimos juntos. Sora concentró a varias criaturas mediante una fuerza invisible; entendí que me estaba ofreciendo una abertura.\n\n" +
        "SORA: «¡Ahora!»\n\n" +
        "Eliminé a los enemigos reunidos. Derrotamos a las copias y continuamos hasta encontrar otra llave.\n\n" +
        "SORA: «¡Mercenary! ¡Otra llave!»\n\n" +
        "La recogí. La barrera central presentaba grietas luminosas.\n\n" +
        "SORA: «¡Mira! ¡Parece que está a punto de romperse!»\n" +
        "MERCENARY: «Tal vez una más sea suficiente».\n" +
        "SORA: «¡Entonces intentémoslo!»\n" +
        "MERCENARY: «Yo la colocaré. Cubre el camino».\n" +
        "SORA: «¡Entendido!»\n\n" +
        "Avancé mientras Sora detenía a los enemigos con su magia. Introduje la llave. Las grietas se extendieron y la barrera se quebró. Esperé otro ataque, pero las copias no regresaron. La estructura quedó inactiva.\n\n" +
        "SORA: «¡Lo conseguimos! ¡Por fin se detuvo!»\n\n" +
        "En el centro apareció un objeto protegido hasta entonces. Registré sus características, sin poder relacionarlo con mi investigación. Cerca de la plataforma principal se abrió una salida.\n\n" +
        "SORA: «¡Una puerta! ¡Por fin!»\n\n" +
        "V. Lo que no se abandona\n" +
        "Avanzamos hacia la abertura. Sora se detuvo mirando una plataforma inferior.\n\n" +
        "SORA: «Mi Gummiphone... Todavía está ahí abajo».\n" +
        "SORA: «Es lo único que tengo para comunicarme con mis amigos...»\n" +
        "MERCENARY: «Ve hacia la puerta».\n" +
        "SORA: «Pero...»\n" +
        "MERCENARY: «Lo recuperaré».\n\n" +
        "Descendí entre piedras inestables, recuperé el aparato y regresé. Sora seguía esperándome.\n\n" +
        "SORA: «¡Lo conseguiste! ¡Muchas gracias!»\n" +
        "MERCENARY: «No vuelvas a dejarlo caer».\n" +
        "SORA: «¡Haré lo posible!»\n\n" +
        "El dispositivo emitió una luz débil y se apagó.\n\n" +
        "SORA: «Bueno... creo que necesita cargarse. Pero al menos lo recuperamos».\n\n" +
        "Antes de cruzar, Sora se detuvo.\n\n" +
        "SORA: «Oye... ¿tú también estás buscando a alguien?»\n\n" +
        "Recordé la desaparición y los símbolos. No tenía respuestas.\n\n" +
        "MERCENARY: «Tal vez».\n" +
        "SORA: «Entonces espero que lo encuentres».\n" +
        "MERCENARY: «Yo también».\n\n" +
        "Atravesamos la luz.\n\n" +
        "VI. El siguiente camino\n" +
        "Reconocí el paisaje de Petrichor V. Sora miró el cielo, se agachó para tocar el suelo y contempló los árboles.\n\n" +
        "SORA: «¡Whoa! ¡Así que había todo un mundo al otro lado!»\n" +
        "SORA: «Bueno... esto ya se parece un poco más a los lugares que conozco».\n" +
        "MERCENARY: «Petrichor V».\n" +
        "SORA: «¿Petrichor V? ¿Así se llama este lugar?»\n" +
        "MERCENARY: «Sí».\n" +
        "SORA: «¡Entonces he terminado en otro planeta! Aunque todavía no sé cómo llegué hasta aquí».\n" +
        "SORA: «Donald y Goofy deben de estar buscándome. Y Riku y Kairi... Seguro que también están preocupados».\n\n" +
        "No conocía esos nombres, pero comprendía su importancia. Saqué mi equipo de comunicaciones.\n\n" +
        "MERCENARY: «Podemos intentarlo con esto».\n" +
        "SORA: «¡¿En serio?!»\n" +
        "MERCENARY: «No prometo nada».\n\n" +
        "Conectamos su dispositivo a una fuente auxiliar. Encendió, pero no conseguimos transmitir mensajes a sus amigos.\n\n" +
        "SORA: «Supongo que todavía no puedo llamarlos».\n" +
        "MERCENARY: «Habrá otras oportunidades».\n" +
        "SORA: «¡Sí! ¡Seguro que encontramos alguna forma!»\n\n" +
        "Le expliqué únicamente lo que sabía de la expedición y de un puesto avanzado donde se intentaban reunir supervivientes. No tenía respuestas para todas sus preguntas.\n\n" +
        "SORA: «Si ustedes también están buscando cómo regresar a casa, ¡quiero ayudar!»\n" +
        "MERCENARY: «El camino será peligroso».\n" +
        "SORA: «¡Ya me estoy acostumbrando! Pero es más fácil cuando no tienes que hacerlo solo».\n\n" +
        "Había visto al muchacho luchar, aprender de sus errores y proteger a un desconocido. Mi misión continuaba sin resolverse, pero podía aceptar su compañía.\n\n" +
        "MERCENARY: «Entonces mantente cerca».\n" +
        "SORA: «¡Entendido!»\n\n" +
        "Avanzamos por el planeta. Sora habló de sus amigos, sus aventuras y los mundos que conocía. Yo escuché. Le indiqué una ruta más segura cuando el camino se estrechó. Él señaló unas rocas y preguntó qué habría detrás. No lo sabía; sonrió ante la posibilidad de descubrirlo.\n\n" +
        "Recordé el reloj del palacio. Un instante podía terminar una vida; también podía detener una espada, ofrecer una mano y decidir que alguien no tuviera que enfrentarse al peligro solo. La desaparición seguía sin respuesta. Mi misión continuaba.\n\n" +
        "SORA: «¡Hey! ¿Vienes?»\n" +
        "MERCENARY: «Voy».\n\n" +
        "Seguí caminando. Esta vez, no estaba solo."; 

    internal static readonly string MercEn =
        "LOG IV — WHAT REMAINS\n\n" +
        "I. Nine Symbols\n" +
        "Several days had passed since my descent onto Petrichor V. The missing-person report offered no answers. The outpost's transmission was stored in my equipment, but my investigation remained unfinished. Nine unexplained symbols were the only clue I could not dismiss. I discovered a hidden platform beneath an elevated region: nine adjustable devices arranged in three rows, facing an operational terminal. Their arrangement matched the report. I entered the sequence without recording it in this account, checked every position, and activated the terminal. Red energy opened a portal. I recorded the coordinates and my readings for the expedition, checked my blade, and crossed.\n\n" +
        "II. The Boy and His Shadow\n" +
        "The portal vanished behind me. Platforms floated over darkness without a sky or horizon. A central mechanism projected dangerous energy across fractured pathways. I inspected the terrain before hearing weapons clash. A brown-haired boy wielded a key-shaped weapon against hostile creatures. Lightning answered his call; then fire swirled around him. I saw no mechanism creating either phenomenon. More disturbing was a dark double with his face and weapon. His protective barrier rejected an attack, but his powers seemed to falter, and enemies drove him against a wall.\n\n" +
        "SORA: “No... not yet!”\n\n" +
        "The double raised its weapon. I had seen enough. I descended, cut through an enemy, and intercepted the strike.\n\n" +
        "SORA: “Huh?!”\n" +
        "MERCENARY: “Can you stand?”\n" +
        "SORA: “Yeah... I'm okay!”\n\n" +
        "He rose and struck down another creature.\n\n" +
        "MERCENARY: “Can you fight?”\n" +
        "SORA: “Yeah. But we have to get out of here!”\n" +
        "MERCENARY: “First, we clear a path.”\n\n" +
        "I interrupted the copy's attacks while the boy took advantage of each opening. We destroyed the double and withdrew to recover.\n\n" +
        "III. One Key, Two Strangers\n" +
        "We found cover from the central mechanism. Green light closed the boy's wounds, without any visible equipment.\n\n" +
        "MERCENARY: “You can heal yourself, too?”\n" +
        "SORA: “Yeah! Well... when I've got enough magic.”\n\n" +
        "Magic. He spoke as though it were an ordinary tool.\n\n" +
        "MERCENARY: “Magic?”\n" +
        "SORA: “Sure! I can use fire, ice, lightning... and Cure, like you just saw!”\n" +
        "MERCENARY: “Without technology?”\n" +
        "SORA: “Technology? No! It's magic. Though I have to concentrate, and I can't use it all the time.”\n" +
        "MERCENARY: “I see.”\n\n" +
        "I wasn't sure I did. But I had witnessed his abilities.\n\n" +
        "SORA: “Hey, I haven't properly thanked you! I'm Sora. What's your name?”\n" +
        "MERCENARY: “Mercenary.”\n" +
        "SORA: “Nice to meet you, Mercenary! That's one way to meet someone!”\n" +
        "SORA: “Oh, this is my Keyblade! Looks a little strange, right?”\n" +
        "MERCENARY: “It's no ordinary sword.”\n" +
        "SORA: “Ha! You can say that again! It's gotten me out of plenty of trouble.”\n" +
        "MERCENARY: “What happened here?”\n\n" +
        "Sora explained that a doorway had separated him from his friends. Nearly a day of exploring led him to a stone key and a slot in the center mechanism.\n\n" +
        "SORA: “I thought it might open a door. Then I found a slot in that thing in the middle.”\n" +
        "SORA: “It fit perfectly, so I put it in.”\n" +
        "MERCENARY: “And then?”\n" +
        "SORA: “Everything started moving! Those creatures appeared, and then... that other me.”\n" +
        "SORA: “I thought it was an illusion at first. But it could do everything I did. Every time I tried to reach the center, it pushed me back.”\n" +
        "MERCENARY: “Did you find another key?”\n" +
        "SORA: “No. Just that one. And believe me, I looked everywhere!”\n\n" +
        "I recovered a key-shaped object from a fallen creature.\n\n" +
        "SORA: “That's it! Just like the first one!”\n" +
        "MERCENARY: “The first key triggered a reaction.”\n" +
        "SORA: “Yeah... Think we need more?”\n" +
        "MERCENARY: “Possibly.”\n" +
        "SORA: “Well, I don't want to activate another thing without knowing what it'll do.”\n" +
        "MERCENARY: “The next one could trigger another reaction.”\n" +
        "SORA: “Then we'd better be ready.”\n" +
        "SORA: “All right! Let's finish this together!”\n" +
        "MERCENARY: “Stay alert.”\n" +
        "SORA: “I will!”\n\n" +
        "IV. Faces That Don't Belong to Us\n" +
        "I inserted the second key. The barrier weakened, and two shadows emerged: Sora's double and mine. My copy fought with my sword and techniques. Sora used wind magic to move enemies and reflected his shadow's attack.\n\n" +
        "SORA: “Oh no! Now there's one of you, too!”\n" +
        "MERCENARY: “I see it.”\n" +
        "SORA: “Mercenary! Don't let it corner you! That's how mine nearly got me!”\n" +
        "MERCENARY: “Understood.”\n\n" +
        "I changed position and defeated my copy. Sora defeated his. We fought for another key.\n\n" +
        "SORA: “I think I'm starting to understand how this works!”\n" +
        "MERCENARY: “We need another key.”\n" +
        "SORA: “Then let's find it!”\n" +
        "SORA: “I've got it! I'm going to the center!”\n\n" +
        "I cleared a route. The third key triggered another pair of shadows, but we coordinated our movements. Sora gathered enemies with magnetic magic.\n\n" +
        "SORA: “Now!”\n\n" +
        "I struck while they were held together. Eventually another key appeared.\n\n" +
        "SORA: “Mercenary! Another key!”\n\n" +
        "The barrier was covered in glowing cracks.\n\n" +
        "SORA: “Look! I think it's about to break!”\n" +
        "MERCENARY: “Perhaps one more will be enough.”\n" +
        "SORA: “Then let's try!”\n" +
        "MERCENARY: “I'll place it. Cover the path.”\n" +
        "SORA: “Got it!”\n\n" +
        "Sora kept enemies away while I used the key. The barrier shattered. I waited for more doubles, but none came. The trial stopped.\n\n" +
        "SORA: “We did it! It finally stopped!”\n\n" +
        "I recorded the object exposed at the center without knowing its purpose. A doorway of light appeared.\n\n" +
        "SORA: “A door! Finally!”\n\n" +
        "V. What We Refuse to Leave Behind\n" +
        "On the way out, Sora saw his communication device on a lower platform.\n\n" +
        "SORA: “My Gummiphone... it's still down there.”\n" +
        "SORA: “It's the only thing I've got to contact my friends...”\n" +
        "MERCENARY: “Go to the door.”\n" +
        "SORA: “But...”\n" +
        "MERCENARY: “I'll retrieve it.”\n\n" +
        "I descended over unstable stones, recovered it, and returned to find Sora waiting.\n\n" +
        "SORA: “You got it! Thank you so much!”\n" +
        "MERCENARY: “Don't drop it again.”\n" +
        "SORA: “I'll try!”\n" +
        "SORA: “Well... I guess it needs charging. At least we got it back.”\n\n" +
        "At the doorway he turned toward me.\n\n" +
        "SORA: “Hey... are you looking for someone, too?”\n" +
        "MERCENARY: “Maybe.”\n" +
        "SORA: “Then I hope you find them.”\n" +
        "MERCENARY: “So do I.”\n\n" +
        "We crossed together.\n\n" +
        "VI. The Next Road\n" +
        "We returned to the sky and terrain of Petrichor V. Sora was astonished by a world beyond the suspended platforms.\n\n" +
        "SORA: “Whoa! So there was a whole world on the other side!”\n" +
        "SORA: “Well... this looks a little more like the places I know.”\n" +
        "MERCENARY: “Petrichor V.”\n" +
        "SORA: “Petrichor V? That's what this place is called?”\n" +
        "MERCENARY: “Yes.”\n" +
        "SORA: “So I've ended up on another planet! I still don't know how I got here, though.”\n" +
        "SORA: “Donald and Goofy must be looking for me. And Riku and Kairi... They're probably worried, too.”\n\n" +
        "I took out my communications equipment.\n\n" +
        "MERCENARY: “We can try with this.”\n" +
        "SORA: “Really?!”\n" +
        "MERCENARY: “No promises.”\n\n" +
        "We recharged his device but could not send a message.\n\n" +
        "SORA: “Guess I still can't call them.”\n" +
        "MERCENARY: “There will be other chances.”\n" +
        "SORA: “Yeah! I'm sure we'll find a way!”\n\n" +
        "I told him what I knew of the expedition and its outpost. I didn't know how to return him home.\n\n" +
        "SORA: “If you're looking for a way home, too, I want to help!”\n" +
        "MERCENARY: “The road will be dangerous.”\n" +
        "SORA: “I'm getting used to that! But it's easier when you don't have to do it alone.”\n" +
        "MERCENARY: “Then stay close.”\n" +
        "SORA: “Got it!”\n\n" +
        "We walked. He talked of friends and adventures; I listened. I thought of the clock in the palace. A second can end a life, but it can also stop a sword, offer a hand, or keep someone from facing danger alone. My mission remained unfinished, yet I was no longer alone.\n\n" +
        "SORA: “Hey! Coming?”\n" +
        "MERCENARY: “I'm coming.”";

    /// <summary>
    /// The boy's account of the same events in Spanish, framed as a recording addressed to his
    /// friends. After the title come three framing lines, each ended by a single \n, then a blank
    /// line before section I. Most of the exchanges in sections III to VI match the swordsman's
    /// Spanish text word for word, so the same sentences appear twice in this class. The last
    /// paragraph is a transmission status line in capitals. It has no trailing newline, so it forms
    /// the end of the string.
    /// </summary>
    internal static readonly string SoraEs =
        "LA SEÑAL QUE NUNCA SALIÓ\n" +
        "Grabación personal realizada después del encuentro con Mercenary.\n" +
        "Destinatarios: Donald, Goofy, Riku y Kairi.\n" +
        "Los acontecimientos anteriores a la recuperación del Gummiphone son recuerdos relatados por Sora.\n\n" +
        "I. Una puerta inesperada\n" +
        "¡Hey, chicos! ¡Soy yo, Sora! No sé si podrán escuchar esto. El Gummiphone funciona otra vez, pero no encuentra conexión. Voy a guardarlo igualmente: tengo muchas cosas que contarles.\n\n" +
        "Crucé una puerta extraña que se cerró antes de que Donald y Goofy me siguieran. En vez de encontrar otro camino, aparecí sobre plataformas de piedra suspendidas en un vacío sin cielo ni horizonte. Busqué una salida, probé mi Llave Espada sobre las marcas y utilicé algunos hechizos, sin conseguir que el gran mecanismo del centro respondiera.\n\n" +
        "Durante una exploración dejé caer el Gummiphone sobre una plataforma inferior. Lo veía, pero el terreno estaba demasiado dañado para alcanzarlo. Seguí buscando un camino y recordé las Islas del Destino, a Riku y a Kairi. Hasta eché de menos las regañinas de Donald. No sabía cuánto tiempo llevaba allí. Pensar en ustedes me recordó que no tenía que rendirme.\n\n" +
        "II. Mi propio reflejo\n" +
        "Encontré una piedra con forma de llave. ¡Una llave! Probé con distintas superficies hasta descubrir una ranura con la misma forma en la gran estructura. La introduje, pensando que abriría una salida. ¡Y lo que abrí fue una prueba!\n\n" +
        "La máquina comenzó a lanzar energía. Aparecieron criaturas hostiles y una figura que tenía mi cara, mi ropa y mi Llave Espada, pero estaba envuelta en oscuridad. Mi reflejo podía imitar los movimientos que conocía. Intenté alejarlo usando Electro, el giro de fuego y una barrera protectora, pero el combate no terminaba. Mis fuerzas y mi magia comenzaron a agotarse.\n\n" +
        "Seguí peleando con mi Llave Espada cuando ya no conseguía lanzar hechizos. Mi copia me hizo retroceder, otros enemigos cerraron los lados y terminé contra una pared. Me levanté como pude.\n\n" +
        "SORA: «¡No... todavía no!»\n\n" +
        "La sombra preparó otro ataque. Entonces una espada apareció entre nosotros.\n\n" +
        "III. Un desconocido con una espada\n" +
        "Un espadachín desconocido desvió el golpe. Se movía tan rápido que mi reflejo tuvo que cambiar de objetivo.\n\n" +
        "SORA: «¡¿Eh?!»\n" +
        "MERCENARY: «¿Puedes levantarte?»\n" +
        "SORA: «Sí... ¡Estoy bien!»\n\n" +
        "Me incorporé y derribé con mi arma a una criatura que se acercaba.\n\n" +
        "MERCENARY: «¿Puedes luchar?»\n" +
        "SORA: «Sí. ¡Pero tenemos que salir de aquí!»\n" +
        "MERCENARY: «Primero abramos el camino».\n\n" +
        "Combatimos juntos. Él interrumpía a mi copia y yo aprovechaba las aberturas. Conseguimos derrotarla y alcanzar un refugio entre las rocas.\n\n" +
        "Después de descansar y recuperar algo de magia utilicé Cura. Mi nuevo compañero me observó con curiosidad.\n\n" +
        "MERCENARY: «¿También puedes curarte?»\n" +
        "SORA: «¡Sí! Bueno... cuando tengo magia suficiente».\n" +
        "MERCENARY: «¿Magia?»\n" +
        "SORA: «¡Claro! Puedo usar fuego, hielo, rayos... ¡Y Cura, como acabas de ver!»\n" +
        "MERCENARY: «¿Sin tecnología?»\n" +
        "SORA: «¿Tecnología? ¡No! Es magia. Aunque necesito concentrarme y no puedo usarla todo el tiempo».\n" +
        "MERCENARY: «Entiendo».\n\n" +
        "Me hizo gracia: para él la magia era algo inesperado, como lo había sido para mí cuando estaba aprendiendo con Donald.\n\n" +
        "SORA: «Oye, todavía no te he dado las gracias como corresponde. ¡Soy Sora! ¿Y tú?»\n" +
        "MERCENARY: «Mercenary».\n" +
        "SORA: «¡Encantado, Mercenary! ¡Menuda forma de conocernos!»\n" +
        "SORA: «¡Ah, esta es mi Llave Espada! Parece un poco rara, ¿verdad?»\n" +
        "MERCENARY: «No es una espada corriente».\n" +
        "SORA: «¡Ja! ¡Eso seguro! Aunque me ha sacado de bastantes problemas».\n\n" +
        "Mercenary quería entender la máquina.\n\n" +
        "MERCENARY: «¿Qué ocurrió aquí?»\n" +
        "SORA: «Pensé que quizá serviría para abrir alguna puerta. Después encontré una ranura en esa estructura del centro».\n" +
        "SORA: «Encajaba perfectamente, así que la puse».\n" +
        "MERCENARY: «¿Y entonces?»\n" +
        "SORA: «¡Todo empezó a moverse! Aparecieron esas criaturas y después... ese otro yo».\n" +
        "SORA: «Al principio pensé que era una ilusión. Pero podía hacer lo mismo que yo. Cada vez que intentaba acercarme al centro, me obligaba a retroceder».\n" +
        "MERCENARY: «¿Encontraste otra llave?»\n" +
        "SORA: «No. Solo esa. ¡Y créeme, he buscado por todas partes!»\n\n" +
        "Él recuperó una llave de los enemigos derrotados.\n\n" +
        "SORA: «¡Esa es! ¡Es igual a la primera!»\n" +
        "MERCENARY: «La primera llave provocó una reacción».\n" +
        "SORA: «Sí... ¿Crees que necesitamos más?»\n" +
        "MERCENARY: «Es posible».\n" +
        "SORA: «Bueno, no quiero volver a activar algo sin saber qué va a pasar».\n" +
        "MERCENARY: «La siguiente puede provocar otra reacción».\n" +
        "SORA: «Entonces tendremos que estar preparados».\n" +
        "SORA: «¡De acuerdo! ¡Vamos a terminar esto juntos!»\n" +
        "MERCENARY: «Mantente atento».\n" +
        "SORA: «¡Lo estaré!»\n\n" +
        "Esta vez no estaba solo y no pensaba activar otra llave sin prepararme.\n\n" +
        "IV. Una batalla que no podía ganar solo\n" +
        "Mercenary introdujo la segunda llave. El Relicario volvió a lanzar energía y aparecieron dos copias: ¡una mía y otra de él!\n\n" +
        "SORA: «¡Oh, no! ¡Ahora también hay uno de ti!»\n" +
        "MERCENARY: «Lo veo».\n\n" +
        "Su reflejo era rápido, pero Mercenary supo engañarlo con sus movimientos. Yo utilicé magia de viento para alejar enemigos y Reflejo para rechazar a mi sombra. Cuando la copia de Mercenary intentó arrinconarlo, lo advertí.\n\n" +
        "SORA: «¡Mercenary! ¡No dejes que te arrincone! ¡Así fue como casi me atrapó la mía!»\n" +
        "MERCENARY: «Entendido».\n\n" +
        "Derrotamos a nuestros reflejos, pero la máquina seguía funcionando.\n\n" +
        "SORA: «¡Creo que ya empiezo a entender cómo funciona esto!»\n" +
        "MERCENARY: «Necesitamos otra llave».\n" +
        "SORA: «¡Entonces busquémosla!»\n\n" +
        "Conseguimos otra pieza.\n\n" +
        "SORA: «¡La tengo! ¡Voy hacia el centro!»\n\n" +
        "Mercenary despejó el camino y utilicé la tercera llave. Regresaron nuestras copias. Esta vez nos mantuvimos juntos. Utilicé Magneto para reunir a varios enemigos; Mercenary entendió de inmediato que podía atacarlos.\n\n" +
        "SORA: «¡Ahora!»\n\n" +
        "Funcionó. Acabamos con las sombras y encontramos otra llave.\n\n" +
        "SORA: «¡Mercenary! ¡Otra llave!»\n\n" +
        "La barrera estaba llena de grietas.\n\n" +
        "SORA: «¡Mira! ¡Parece que está a punto de romperse!»\n" +
        "MERCENARY: «Tal vez una más sea suficiente».\n" +
        "SORA: «¡Entonces intentémoslo!»\n" +
        "MERCENARY: «Yo la colocaré. Cubre el camino».\n" +
        "SORA: «¡Entendido!»\n\n" +
        "Utilicé mi magia para impedir que lo alcanzaran mientras introducía la llave. La estructura se quebró y desaparecieron sus ataques. Esperamos nuevas sombras, pero no aparecieron.\n\n" +
        "SORA: «¡Lo conseguimos! ¡Por fin se detuvo!»\n\n" +
        "Mercenary examinó un objeto que había quedado expuesto en el centro. Entonces vimos una abertura luminosa.\n\n" +
        "SORA: «¡Una puerta! ¡Por fin!»\n\n" +
        "V. Alguien que entiende lo que importa\n" +
        "Ya íbamos a cruzar cuando recordé el Gummiphone. Estaba atrapado en las piedras y seguía siendo mi única manera de intentar hablar con ustedes.\n\n" +
        "SORA: «Mi Gummiphone... Todavía está ahí abajo».\n" +
        "SORA: «Es lo único que tengo para comunicarme con mis amigos...»\n" +
        "MERCENARY: «Ve hacia la puerta».\n" +
        "SORA: «Pero...»\n" +
        "MERCENARY: «Lo recuperaré».\n\n" +
        "Bajó por una ruta peligrosa. Yo me quedé esperando. Regresó con el teléfono entre sus manos.\n\n" +
        "SORA: «¡Lo conseguiste! ¡Muchas gracias!»\n" +
        "MERCENARY: «No vuelvas a dejarlo caer».\n" +
        "SORA: «¡Haré lo posible!»\n\n" +
        "La pantalla apenas parpadeó y se apagó.\n\n" +
        "SORA: «Bueno... creo que necesita cargarse. Pero al menos lo recuperamos».\n\n" +
        "Antes de salir, tuve que preguntarle algo. Él parecía estar buscando algo en aquel lugar.\n\n" +
        "SORA: «Oye... ¿tú también estás buscando a alguien?»\n" +
        "MERCENARY: «Tal vez».\n" +
        "SORA: «Entonces espero que lo encuentres».\n" +
        "MERCENARY: «Yo también».\n\n" +
        "No necesitaba contarme más. Sé lo que significa buscar a alguien querido. Cruzamos la puerta juntos.\n\n" +
        "VI. Una nueva promesa\n" +
        "¡Había cielo! ¡Árboles! ¡Suelo bajo los pies! Después de aquel vacío, casi había olvidado lo agradable que era estar sobre tierra firme.\n\n" +
        "SORA: «¡Whoa! ¡Así que había todo un mundo al otro lado!»\n" +
        "SORA: «Bueno... esto ya se parece un poco más a los lugares que conozco».\n" +
        "MERCENARY: «Petrichor V».\n" +
        "SORA: «¿Petrichor V? ¿Así se llama este lugar?»\n" +
        "MERCENARY: «Sí».\n" +
        "SORA: «¡Entonces he terminado en otro planeta! Aunque todavía no sé cómo llegué hasta aquí».\n" +
        "SORA: «Donald y Goofy deben de estar buscándome. Y Riku y Kairi... Seguro que también están preocupados».\n\n" +
        "Mercenary sacó un dispositivo de comunicaciones.\n\n" +
        "MERCENARY: «Podemos intentarlo con esto».\n" +
        "SORA: «¡¿En serio?!»\n" +
        "MERCENARY: «No prometo nada».\n\n" +
        "Conseguimos recargar mi Gummiphone, pero no enviar nada a mis amigos.\n\n" +
        "SORA: «Supongo que todavía no puedo llamarlos».\n" +
        "MERCENARY: «Habrá otras oportunidades».\n" +
        "SORA: «¡Sí! ¡Seguro que encontramos alguna forma!»\n\n" +
        "Me contó lo que sabía sobre el planeta, su expedición y un puesto avanzado donde otros supervivientes intentaban reunirse. No sabía todo lo que ocurría, pero estaba buscando respuestas. Y yo también quería volver a casa.\n\n" +
        "SORA: «Si ustedes también están buscando cómo regresar a casa, ¡quiero ayudar!»\n" +
        "MERCENARY: «El camino será peligroso».\n" +
        "SORA: «¡Ya me estoy acostumbrando! Pero es más fácil cuando no tienes que hacerlo solo».\n" +
        "MERCENARY: «Entonces mantente cerca».\n" +
        "SORA: «¡Entendido!»\n\n" +
        "Caminamos juntos. Le conté cosas de Donald, Goofy, Riku y Kairi; a veces respondía y otras simplemente escuchaba. Aprendí que también se puede ayudar sin hablar demasiado, y que conviene observar antes de actuar.\n\n" +
        "Me adelanté unos pasos y miré atrás.\n\n" +
        "SORA: «¡Hey! ¿Vienes?»\n" +
        "MERCENARY: «Voy».\n\n" +
        "¡Y aquí termino mi mensaje! Aunque todavía no pueda enviarlo, encontraré el camino de vuelta. Nuestros corazones siguen conectados. Hasta entonces seguiré ayudando a mi nuevo amigo.\n\n" +
        "Mensaje guardado. Estado de transmisión: SIN CONEXIÓN. Destinatarios: NO ALCANZADOS.";

    /// <summary>
    /// The boy's account in English. The three framing lines of the Spanish version are reduced to
    /// one line here. Spoken lines use curly quotes and the same speaker tags as the other fields.
    /// As in the Spanish, the English dialogue mostly repeats the English swordsman's lines
    /// verbatim, while the narration gives the boy's side. Some exchanges that the Spanish
    /// separates with narration sit back to back here. One example is the two lines about the key
    /// and the cracked barrier in section IV. The string ends with the same kind of capitalised
    /// status line as the Spanish version, with no trailing newline.
    /// </summary>
    internal static readonly string SoraEn =
        "THE SIGNAL THAT NEVER LEFT\n" +
        "Personal recording after meeting Mercenary. To Donald, Goofy, Riku, and Kairi. Earlier events are remembered, not recorded live.\n\n" +
        "I. An Unexpected Door\n" +
        "Hey, guys! It's Sora! I don't know if you'll ever hear this. The Gummiphone is working again, but there's still no connection. I'm saving this anyway. I have so much to tell you! " +
        "I walked through a strange door that shut before Donald and Goofy could follow. Suddenly I was on stone platforms hanging over a bottomless darkness. No sky. No horizon. I searched for a way back, tried my Keyblade on strange markings, even cast spells at the mechanism in the center. Nothing worked. Then I dropped my Gummiphone onto a broken platform below. I could see it, but reaching it was too dangerous. I thought about our islands, about Riku and Kairi, and even Donald's scolding. It reminded me not to give up.\n\n" +
        "II. My Own Reflection\n" +
        "I found a small stone key. I tried it on different surfaces until I noticed a matching slot in that central structure. I thought it might open a door. Well... it opened something all right! The machine fired energy, monsters appeared, and a dark figure with my face, clothes, and Keyblade attacked me. It could imitate my moves. I used lightning, a spinning ring of fire, and my reflective barrier to survive, but the enemies kept coming. My magic ran low, and eventually all I had was my Keyblade. The double forced me against a wall while monsters blocked the sides.\n\n" +
        "SORA: “No... not yet!”\n\n" +
        "It raised its weapon. And somebody else's blade stopped it.\n\n" +
        "III. A Stranger with a Sword\n" +
        "A swordsman appeared just in time, moving faster than I expected.\n\n" +
        "SORA: “Huh?!”\n" +
        "MERCENARY: “Can you stand?”\n" +
        "SORA: “Yeah... I'm okay!”\n\n" +
        "I got up and struck down a creature.\n\n" +
        "MERCENARY: “Can you fight?”\n" +
        "SORA: “Yeah. But we have to get out of here!”\n" +
        "MERCENARY: “First, we clear a path.”\n\n" +
        "We fought the dark copy together and escaped to a sheltered area. I rested, regained some magic, and cast Cure. He watched like he'd never seen anything like it.\n\n" +
        "MERCENARY: “You can heal yourself, too?”\n" +
        "SORA: “Yeah! Well... when I've got enough magic.”\n" +
        "MERCENARY: “Magic?”\n" +
        "SORA: “Sure! I can use fire, ice, lightning... and Cure, like you just saw!”\n" +
        "MERCENARY: “Without technology?”\n" +
        "SORA: “Technology? No! It's magic. Though I have to concentrate, and I can't use it all the time.”\n" +
        "MERCENARY: “I see.”\n\n" +
        "I don't think he really understood. That reminded me of learning spells with Donald.\n\n" +
        "SORA: “Hey, I haven't properly thanked you! I'm Sora. What's your name?”\n" +
        "MERCENARY: “Mercenary.”\n" +
        "SORA: “Nice to meet you, Mercenary! That's one way to meet someone!”\n" +
        "SORA: “Oh, this is my Keyblade! Looks a little strange, right?”\n" +
        "MERCENARY: “It's no ordinary sword.”\n" +
        "SORA: “Ha! You can say that again! It's gotten me out of plenty of trouble.”\n" +
        "MERCENARY: “What happened here?”\n\n" +
        "I told him how I'd arrived and activated the mysterious mechanism.\n\n" +
        "SORA: “I thought it might open a door. Then I found a slot in that thing in the middle.”\n" +
        "SORA: “It fit perfectly, so I put it in.”\n" +
        "MERCENARY: “And then?”\n" +
        "SORA: “Everything started moving! Those creatures appeared, and then... that other me.”\n" +
        "SORA: “I thought it was an illusion at first. But it could do everything I did. Every time I tried to reach the center, it pushed me back.”\n" +
        "MERCENARY: “Did you find another key?”\n" +
        "SORA: “No. Just that one. And believe me, I looked everywhere!”\n\n" +
        "He found another key among the defeated monsters.\n\n" +
        "SORA: “That's it! Just like the first one!”\n" +
        "MERCENARY: “The first key triggered a reaction.”\n" +
        "SORA: “Yeah... Think we need more?”\n" +
        "MERCENARY: “Possibly.”\n" +
        "SORA: “Well, I don't want to activate another thing without knowing what it'll do.”\n" +
        "MERCENARY: “The next one could trigger another reaction.”\n" +
        "SORA: “Then we'd better be ready.”\n" +
        "SORA: “All right! Let's finish this together!”\n" +
        "MERCENARY: “Stay alert.”\n" +
        "SORA: “I will!”\n\n" +
        "IV. A Fight I Couldn't Win Alone\n" +
        "Mercenary placed the second key in the mechanism. The barrier weakened and two dark copies appeared, one of me and one of him!\n\n" +
        "SORA: “Oh no! Now there's one of you, too!”\n" +
        "MERCENARY: “I see it.”\n\n" +
        "He knew how to deal with a sword-wielding double. I used wind magic and Reflect to keep my shadow away.\n\n" +
        "SORA: “Mercenary! Don't let it corner you! That's how mine nearly got me!”\n" +
        "MERCENARY: “Understood.”\n\n" +
        "We beat our copies, but the machine kept going.\n\n" +
        "SORA: “I think I'm starting to understand how this works!”\n" +
        "MERCENARY: “We need another key.”\n" +
        "SORA: “Then let's find it!”\n" +
        "SORA: “I've got it! I'm going to the center!”\n\n" +
        "I used the third key while Mercenary cleared a path. Two more shadows came back. This time we kept close. I used magnetic magic to gather monsters, and he saw the opening.\n\n" +
        "SORA: “Now!”\n\n" +
        "It worked! Another key dropped after the fight.\n\n" +
        "SORA: “Mercenary! Another key!”\n" +
        "SORA: “Look! I think it's about to break!”\n" +
        "MERCENARY: “Perhaps one more will be enough.”\n" +
        "SORA: “Then let's try!”\n" +
        "MERCENARY: “I'll place it. Cover the path.”\n" +
        "SORA: “Got it!”\n\n" +
        "I used lightning to protect Mercenary while he placed it. The barrier shattered; no more shadows appeared.\n\n" +
        "SORA: “We did it! It finally stopped!”\n\n" +
        "He inspected a strange object at the center, and then a doorway opened.\n\n" +
        "SORA: “A door! Finally!”\n\n" +
        "V. Someone Who Understands What Matters\n" +
        "Before leaving I remembered my Gummiphone, still stuck below the platform. It was my only chance of reaching you all.\n\n" +
        "SORA: “My Gummiphone... it's still down there.”\n" +
        "SORA: “It's the only thing I've got to contact my friends...”\n" +
        "MERCENARY: “Go to the door.”\n" +
        "SORA: “But...”\n" +
        "MERCENARY: “I'll retrieve it.”\n\n" +
        "He crossed the broken stones and came back with it. I waited for him by the exit.\n\n" +
        "SORA: “You got it! Thank you so much!”\n" +
        "MERCENARY: “Don't drop it again.”\n" +
        "SORA: “I'll try!”\n" +
        "SORA: “Well... I guess it needs charging. At least we got it back.”\n\n" +
        "He seemed to be searching for something more than a way out.\n\n" +
        "SORA: “Hey... are you looking for someone, too?”\n" +
        "MERCENARY: “Maybe.”\n" +
        "SORA: “Then I hope you find them.”\n" +
        "MERCENARY: “So do I.”\n\n" +
        "We crossed together.\n\n" +
        "VI. A New Promise\n" +
        "Sky! Trees! Solid ground! After that place, it felt amazing.\n\n" +
        "SORA: “Whoa! So there was a whole world on the other side!”\n" +
        "SORA: “Well... this looks a little more like the places I know.”\n" +
        "MERCENARY: “Petrichor V.”\n" +
        "SORA: “Petrichor V? That's what this place is called?”\n" +
        "MERCENARY: “Yes.”\n" +
        "SORA: “So I've ended up on another planet! I still don't know how I got here, though.”\n" +
        "SORA: “Donald and Goofy must be looking for me. And Riku and Kairi... They're probably worried, too.”\n\n" +
        "Mercenary showed me his communications equipment.\n\n" +
        "MERCENARY: “We can try with this.”\n" +
        "SORA: “Really?!”\n" +
        "MERCENARY: “No promises.”\n\n" +
        "We managed to charge the Gummiphone but couldn't contact any of you.\n\n" +
        "SORA: “Guess I still can't call them.”\n" +
        "MERCENARY: “There will be other chances.”\n" +
        "SORA: “Yeah! I'm sure we'll find a way!”\n\n" +
        "He told me about Petrichor V and the expedition's outpost, without pretending to know all the answers. I wanted to help him find his way, just as he had helped me.\n\n" +
        "SORA: “If you're looking for a way home, too, I want to help!”\n" +
        "MERCENARY: “The road will be dangerous.”\n" +
        "SORA: “I'm getting used to that! But it's easier when you don't have to do it alone.”\n" +
        "MERCENARY: “Then stay close.”\n" +
        "SORA: “Got it!”\n\n" +
        "We walked together, and I talked about my friends. Mercenary didn't say much, but he listened. I learned that sometimes you should look before you leap, and that kindness doesn't always need words. I want to keep helping him, and I promise I'll find you all again.\n\n" +
        "SORA: “Hey! Coming?”\n" +
        "MERCENARY: “I'm coming.”\n\n" +
        "Message saved. Transmission status: NO CONNECTION. Recipients: NOT REACHED.";
}
