/*
 * Stores one character's lore letter as two fixed strings, one in Spanish and one in English, in a
 * static holder with no methods and no instances. Each letter is a single verbatim literal that
 * holds the whole text as one value: the header lines, the dialogue, the blank lines between
 * paragraphs and the closing status line. Both fields are assigned once, when the type is
 * initialized. After that, code in the same assembly can read them but can never reassign them.
 */
namespace UniversalSurvivorUnlocks
{
    /// <summary>
    /// The class is static, so it can never be instantiated, and it is internal, so its fields are
    /// reachable only from inside this assembly. It has no static constructor, so the runtime may
    /// run the two field initializers at any point before a field is first read. From then on, both
    /// strings stay the same for the life of the process.
    /// </summary>
    internal static class RalseiLore
    {
        /// <summary>
        /// Spanish text of the letter as one verbatim string. Every line break inside the literal,
        /// and every leading space, becomes part of the value. That is why the continuation lines
        /// start at column zero: indenting them to match the code would put spaces at the start of
        /// each line of the letter. A blank source line becomes two line breaks in a row, which is
        /// how the paragraphs are separated. The dialogue uses « and » as quote marks. These are
        /// not the ASCII double quote, so they do not end the literal. A plain double quote in the
        /// text must be written twice, or it closes the string early.
        /// </summary>
        internal static readonly string RalseiSpanishLore =
@"Mensaje personal almacenado en un comunicador portátil de la UES Safe Travels.
Autor: Ralsei. Destinatarios: Kris y Susie. Estado: Sin enviar.
CAP. = Capitán.

Queridos Kris y Susie: ¡Espero que estén muy bien! No sé si podrán leer esta carta, pero necesito contarles lo que me ha sucedido. Todavía no comprendo cómo llegué aquí. Recuerdo una luz desconocida, una oscuridad que no se parecía a ninguna Fuente Oscura y, cuando volví a abrir los ojos, un cielo lleno de estrellas que jamás había visto. Pensé que era otro Mundo Oscuro, pero no encontré ningún camino de regreso. Caminé durante horas hasta encontrar los restos de una instalación abandonada. Allí descubrí a una criatura muy curiosa: tenía un cuerpo mecánico, raíces que crecían entre sus piezas y una pequeña planta que intentaba alcanzar la luz. Intentaba levantar una placa que bloqueaba la luz del sol, pero sus mecanismos estaban dañados. Me acerqué para ayudarlo y entonces escuché una voz detrás de mí.

CAP.: «¡Eh, muchacho! Aléjate de esa máquina».

Me volví y encontré a un hombre de barba blanca, uniforme militar y un arma bastante intimidante. Se presentó como el Capitán de una nave llamada UES Safe Travels. Le dije que me llamaba Ralsei, que buscaba a mis amigos y que venía de muy lejos. No supe explicarle de dónde. Suspiró y comentó que su misión de rescate estaba resultando más complicada de lo esperado. Después examinó a la criatura mecánica y descubrió una identificación deteriorada de una antigua unidad de hidroponía. Todavía podía distinguirse el nombre REX. El Capitán me pidió que permaneciera detrás de él mientras comprobaba si era peligrosa, pero REX apenas parecía prestarnos atención. Seguía intentando mover aquella placa, incluso cuando sus propios mecanismos comenzaban a ceder. Miré la pequeña planta que protegía y comprendí que, fuera lo que fuera aquella criatura, había algo que le importaba mucho más que su propia seguridad. Le pregunté al Capitán si podíamos ayudarla. Él volvió a suspirar.

CAP.: «Primero tenemos que asegurarnos de que no intente matarnos».

Supuse que era una preocupación razonable, aunque debo admitir que aquella no era exactamente la bienvenida que esperaba recibir en un mundo nuevo.

Mientras el Capitán revisaba los mecanismos de REX, me arrodillé junto a la pequeña planta. Sus hojas estaban marchitas y algunas raíces parecían haberse dañado durante el esfuerzo. Le pregunté si podía intentar ayudar. El Capitán me advirtió que tuviera cuidado con los circuitos expuestos, así que le expliqué que no necesitaba herramientas. Cerré los ojos y utilicé mi Oración de Curación. Una luz suave envolvió las hojas y, poco a poco, la pequeña planta comenzó a recuperar su firmeza. Escuché algo caer detrás de mí. Era una herramienta que el Capitán había soltado al ver lo que estaba haciendo. Preguntó:

CAP.: «¿Qué demonios acabas de hacer?»
RALSEI: «¡Oh! Es magia curativa. ¿Ustedes no la utilizan?»

Me observó durante varios segundos antes de responder que no era precisamente algo que enseñaran en la academia naval. Quise explicarle cómo funcionaba, pero entonces REX giró lentamente hacia mí y emitió una serie de sonidos mecánicos. Una de sus ramas se inclinó en mi dirección y dejó caer una pequeña hoja sobre mis manos. No sabía si era un agradecimiento, pero me hizo muy feliz verla recuperarse. El Capitán examinó los circuitos y comprobó que la magia no había reparado sus componentes mecánicos. Dijo mientras buscaba una herramienta diferente:

CAP.: «Parece que ayudaste a la planta. De la máquina me encargo yo».

Trabajamos juntos: yo cuidaba las raíces y sostenía las piezas mientras él reparaba los mecanismos. Cuando una ráfaga de viento volvió a sacudir el pequeño brote, REX extendió un brazo para protegerlo, aun cuando el movimiento amenazaba con abrir una grieta en su propia estructura. El Capitán se detuvo y observó aquello en silencio. Los registros recuperados indicaban que REX había sido diseñado para cuidar cultivos, pero seguía protegiendo aquella planta incluso fuera de sus instrucciones. No sabíamos por qué. Sin embargo, cuando REX volvió a colocar cuidadosamente el brote bajo la luz, me pareció que la respuesta estaba frente a nosotros. Le dije:

RALSEI: «Creo que no quiso abandonarla».

El Capitán observó la planta unos instantes y aseguró la última pieza del armazón.

CAP.: «Entonces será mejor que nos aseguremos de que ninguno de los dos termine hecho pedazos».

REX se incorporó sin dificultad y nos siguió cuando reanudamos el camino. El Capitán no parecía convencido de que fuera buena idea. Yo, en cambio, estaba encantado. ¡Habíamos conseguido nuestro primer compañero!

Continuamos explorando la región mientras el Capitán intentaba localizar un teletransportador que nos permitiera avanzar hacia un lugar seguro. REX se desplazaba junto a nosotros, deteniéndose ocasionalmente para comprobar que su planta recibiera suficiente luz. Fue durante aquella búsqueda cuando encontramos varias estructuras ovaladas que sobresalían del suelo, cerca de los restos de una instalación. Parecían huevos, aunque tenían un aspecto muy diferente de los que conocía. El Capitán reconoció unas marcas que la UES asociaba al Artefacto de Devoción. Según los informes preliminares, aquellos huevos reaccionaban a los objetos ofrecidos, aunque él nunca había probado uno. Añadió mientras examinaba el primero:

CAP.: «Y no pienso descubrir por las malas que incuban algo capaz de arrancarnos la cabeza».

Le pedí que investigáramos sin hacer daño a nadie. Revisó los suministros, preparó una ruta de escape y accedió. Coloqué uno de nuestros objetos junto a la estructura y observé cómo desaparecía entre sus marcas luminosas. El huevo comenzó a abrirse y, para mi sorpresa, de su interior apareció una criatura de largas garras, una cola enorme y un extraño chaleco de cuero. ¡Era mucho más grande de lo que esperaba! Se incorporó inmediatamente y comenzó a observarnos con mucha atención. El Capitán murmuró mientras levantaba su arma:

CAP.: «Un Lemuriano...»

Pregunté:

RALSEI: «¿Un Lemuriano? ¿Así se llaman?»
CAP.: «Sí. Nos hemos encontrado con ellos antes. Normalmente intentan matarnos, pero nunca había visto aparecer uno de esta manera».

Aquello no resultaba demasiado tranquilizador. La criatura gruñó al ver nuestras armas. Me agaché para tranquilizarla. No sabía si comprendía mis palabras, pero no atacó. Cuando comenzamos a retroceder, decidió seguirnos. Repetimos el procedimiento con otros dos huevos y conseguimos que aparecieran otros dos Lemurianos que también se comportaban como aliados. El Capitán continuó vigilándolos, todavía desconfiado. Uno examinaba nuestros equipos con mucha curiosidad, otro permanecía junto a REX y el tercero había decidido caminar detrás de mí. El Capitán murmuró:

CAP.: «Ahora tenemos tres responsabilidades adicionales».

Le respondí que estaba muy contento de que no hubiera dicho tres problemas. Me miró por encima del hombro.

CAP.: «No he descartado esa posibilidad, muchacho».

REX se acercó a nuestros nuevos compañeros y permitió que uno observara las hojas de su planta. Fue un momento muy bonito. Quizá el Artefacto nos había convertido en aliados; ahora nos correspondía aprender a convivir.

Los siguientes días fueron bastante interesantes. Los Lemurianos aprendían deprisa: reconocían las señales de peligro y se comunicaban mediante sonidos. También tenían algunas costumbres difíciles de comprender. Uno de ellos parecía convencido de que los cables del equipo del Capitán eran comestibles. Se lo advertí, pero volvió a morderlos cuando me di la vuelta. REX resolvió el problema interponiendo delicadamente una rama entre el Lemuriano y los cables. El pequeño incidente terminó cuando nuestro compañero decidió examinar las hojas de REX. Por supuesto, tuve que explicarle que tampoco debía comérselas. El Capitán se llevó una mano a la frente y comenzó a revisar su equipo por tercera vez aquella mañana. Aun así, empezó a enseñarles señales sencillas para desplazarse sin separarnos. Me sorprendió lo rápido que aprendieron. Descansamos entre unas rocas iluminadas por el sol. REX acomodó su planta y los Lemurianos se reunieron a su alrededor. Uno encontró una hoja caída y se la ofreció. REX la sostuvo con cuidado entre sus ramas antes de depositarla junto a sus raíces. Me pareció un gesto precioso. El Capitán estaba observando mientras revisaba sus municiones. Le pregunté si pensaba que REX sabía que estaba cuidando de los demás. Me respondió que no podía asegurar lo que una máquina comprendía, pero que había conocido personas que abandonaban sus responsabilidades ante peligros mucho menores.

CAP.: «La intención es difícil de medir, muchacho. Las acciones, no tanto».

Aquello me hizo pensar durante mucho tiempo. Sigo creyendo que hablar puede evitar enfrentamientos, como intentaba enseñarles en casa. Pero allí nadie compartía un mismo lenguaje, y aun así aprendíamos a cuidarnos. REX despejaba el camino, los Lemurianos vigilaban y el Capitán compartía provisiones. Quizá la bondad no siempre necesita las palabras adecuadas. A veces basta con escuchar, observar y comprender lo que los demás intentan proteger. Cuando el Capitán anunció que debíamos continuar, uno de los Lemurianos imitó su postura, cruzando los brazos con una expresión extraordinariamente seria. Estoy casi seguro de que vi al Capitán sonreír. Solo un poquito. Si Susie hubiera estado allí, probablemente se habría reído durante varios minutos.

Finalmente llegamos al teletransportador, y comprendí por qué el Capitán había insistido tanto en prepararnos. Al activarlo, criaturas hostiles emergieron de las ruinas. El Capitán ordenó mantenernos juntos y comenzó a disparar para impedir que nos rodearan. REX extendió sus raíces para inmovilizar a los enemigos que avanzaban, mientras los tres Lemurianos defendían nuestra posición. Yo intenté pacificar a algunas criaturas, pero el caos del combate y sus ataques hicieron imposible detenerlas a todas. Tuve que concentrarme en proteger a mis amigos. Uno de los Lemurianos recibió un golpe al intentar defender a REX y cayó sobre las piedras. Corrí para ayudarlo, pero otra criatura se abalanzó hacia nosotros. REX interpuso sus raíces y detuvo el ataque, aunque parte de su estructura volvió a agrietarse por el esfuerzo. El Capitán gritó mientras se colocaba delante de nosotros:

CAP.: «¡Ralsei, atiende al herido! ¡Yo los cubriré!»

Utilicé mi magia curativa sobre el Lemuriano hasta que consiguió incorporarse. Los otros dos acudieron para comprobar que estaba bien. Entonces escuché un ruido metálico detrás de mí. El Capitán había recibido un impacto mientras defendía nuestra posición y uno de sus equipos había quedado dañado. Quise acercarme, pero me ordenó que permaneciera con los demás. REX extendió una barrera de raíces entre nosotros y los atacantes. Aproveché para levantar un hechizo protector mientras el Capitán despejaba el camino hacia el teletransportador. La energía del portal finalmente alcanzó su punto máximo. Los enemigos comenzaban a retroceder, pero todos estábamos exhaustos. El Capitán nos reunió junto a la plataforma y empezó a contar.

CAP.: «Uno, dos, tres... Bien. Están los tres. REX, tú también. Muchacho, ven aquí».

Le pregunté si de verdad permitiría que nuestros nuevos compañeros cruzaran con nosotros. Miró a los Lemurianos, después a REX y finalmente a los restos del campo de batalla.

CAP.: «Lucharon por nosotros. No voy a dejarlos atrás porque no pertenezcan a la tripulación».

Sentí tantas ganas de abrazarlo que casi olvidé que seguíamos rodeados de enemigos. Creo que lo notó, porque inmediatamente añadió:

CAP.: «¡Y no me abraces todavía! ¡Tenemos que salir de aquí!»

Cruzamos el teletransportador juntos. No sé si podríamos haber conseguido una victoria más elegante. Estábamos heridos y cubiertos de tierra, pero habíamos cruzado juntos.

Ahora les escribo desde un pequeño refugio que construimos después de atravesar el teletransportador. Llegamos a otra región, lejos de la nave del Capitán. Su transmisor apenas recibe respuesta de la UES Safe Travels. Me prestó este comunicador para escribirles y guardar el mensaje hasta poder enviarlo. REX descansa junto a una abertura soleada, con sus mecanismos reparados y las raíces regadas. Los tres Lemurianos también están aquí. Uno vigila la entrada, otro duerme junto a REX y el tercero sigue intentando acercarse a nuestros suministros. El Capitán ha comenzado a llamarlos nuestros escoltas. Creo que les ha tomado cariño, aunque probablemente nunca lo admitiría. Hoy, mientras preparábamos el siguiente tramo del viaje, le pregunté por qué había decidido ayudarlos a todos, incluso después de advertirme tantas veces que podían ser peligrosos. Guardó silencio durante un momento y después respondió:

CAP.: «Salvar a alguien no significa que vaya a obedecerte. Significa darle la oportunidad de seguir adelante».

He pensado mucho en esas palabras. Sigo queriendo ayudar a otros a entenderse, pero ahora sé que ayudar no significa decidir por ellos. REX protegía su planta; los Lemurianos demostraron que podían defendernos; el Capitán les dio una oportunidad. Y yo aprendí que la bondad no siempre se manifiesta mediante un hechizo, una promesa o una conversación. A veces es una pieza reparada, un objeto entregado sin esperar nada a cambio o una mano que decide ayudar cuando sería más sencillo alejarse. Los extraño muchísimo, Kris y Susie. Me gustaría contarles todo esto mientras compartimos un pastel en el castillo. No sé cuándo podré regresar a casa ni cuándo leerán esta carta, pero quiero que sepan que estoy bien. Aún tengo miedo algunas noches. Pero al ver a mis compañeros descansar juntos, recuerdo lo que aprendí con ustedes: podemos caminar al lado de quienes son diferentes a nosotros. Sigo estando lejos de casa. Pero ya no estoy solo. He encontrado amigos que tampoco saben adónde ir, y ahora podemos buscar el camino juntos. Con mucho cariño, Ralsei.

Mensaje guardado. Destinatarios no localizados. Transmisión pendiente.";

        /// <summary>
        /// English text of the same letter, paragraph for paragraph, with the same framing: three
        /// header lines first and a status line at the end. A change to the story in one field has
        /// a matching place in the other. The English header has no abbreviation line, because the
        /// speaker label is spelled out in full as CAPTAIN. Its quotes are typographic marks (“ and
        /// ”), not the ASCII double quote, so they need no escaping. The same verbatim rules apply
        /// as in the Spanish field: lines start at column zero, a blank source line separates
        /// paragraphs, and a plain double quote would have to be doubled.
        /// </summary>
        internal static readonly string RalseiEnglishLore =
@"Personal message stored on a portable UES Safe Travels communicator.
Author: Ralsei. Recipients: Kris and Susie. Status: Unsent.

Dear Kris and Susie: I hope you're both doing really well! I don't know if you'll read this letter, but I need to tell you what happened. I still don't understand how I got here. I remember an unfamiliar light, a darkness unlike any Dark Fountain I'd ever known, and, when I opened my eyes again, a sky full of stars I'd never seen before. I thought I'd reached another Dark World, but found no road home. I walked for hours before coming upon the remains of an abandoned facility. There I discovered a very curious creature: it had a mechanical body, roots growing between its parts, and a little plant reaching toward the light. It was trying to lift a metal panel that blocked the sunlight, but one of its mechanisms seemed too badly damaged to manage it. I went over to help, and that's when I heard a voice behind me.

CAPTAIN: “Hey, kid! Stay away from that machine.”

I turned to find a white-bearded man in a military uniform carrying a rather intimidating weapon. He introduced himself as the Captain of a ship called the UES Safe Travels. I told him I was Ralsei, searching for friends from very far away. I couldn't explain where. He sighed and remarked that his rescue mission was turning out to be more complicated than expected. Then he examined the mechanical creature and found a damaged identification plate from an old hydroponics unit. The name REX was still legible. The Captain told me to stay behind him while he checked whether it was dangerous, but REX barely seemed to notice us. It kept trying to move that panel even as its own mechanisms began to give way. I looked at the little plant it was protecting and realized that, whatever this creature might be, something mattered to it much more than its own safety. I asked the Captain whether we could help. He sighed again.

CAPTAIN: “First we make sure it isn't going to kill us.”

I supposed that was a reasonable concern, although I have to admit it wasn't quite the welcome I'd expected in a new world.

While the Captain inspected REX's mechanisms, I knelt beside the little plant. Its leaves were wilting, and some of its roots seemed to have been damaged by the effort. I asked if I could try to help. The Captain warned me to watch out for the exposed circuits, so I explained that I wouldn't need any tools. I closed my eyes and used my Healing Prayer. A gentle light surrounded the leaves, and, little by little, the plant began to perk up. I heard something fall behind me. It was a tool the Captain had dropped when he saw what I was doing. He asked:

CAPTAIN: “What the hell did you just do?”
RALSEI: “Oh! It's healing magic. Don't you use it here?”

He stared at me for several seconds before answering that it wasn't exactly something they taught at the naval academy. I wanted to explain how it worked, but then REX slowly turned toward me and made a series of mechanical sounds. One of its branches bent in my direction and dropped a little leaf into my hands. I didn't know whether it was a thank-you, but seeing the plant recover made me very happy. The Captain checked the circuits and confirmed that the magic hadn't repaired the mechanical components. He said, reaching for a different tool:

CAPTAIN: “Looks like you helped the plant. I'll take care of the machine.”

We worked together: I tended roots and held parts while he repaired the machine. When a gust of wind shook the little sprout again, REX stretched out an arm to shield it, even though the movement threatened to open a crack in its own frame. The Captain stopped and watched in silence. Recovered records said REX had been built to tend crops but kept protecting this plant beyond its instructions. Neither of us knew why. But when REX carefully moved the sprout back into the sunlight, it seemed to me that the answer was right in front of us. I said:

RALSEI: “I think it just didn't want to leave it behind.”

The Captain watched the plant for a moment and secured the last piece of the frame.

CAPTAIN: “Then we'd better make sure neither one of them ends up in pieces.”

REX stood up without difficulty and followed us when we resumed our journey. The Captain didn't seem convinced that this was a good idea. I, on the other hand, was delighted. We'd found our first companion!

We kept exploring the region while the Captain tried to locate a teleporter that would let us move on to somewhere safer. REX traveled alongside us, occasionally stopping to make sure its plant received enough sunlight. During that search, we found several oval structures protruding from the ground near the remains of a facility. They looked like eggs, although nothing like the ones I knew. The Captain recognized markings the UES associated with the Artifact of Devotion. Preliminary reports said the eggs responded to offered items, but he had never tested one. He added while examining the first one:

CAPTAIN: “And I'm not finding out the hard way that they hatch something capable of tearing our heads off.”

I asked if we could investigate without harming anyone. He checked our supplies, planned an escape route, and agreed. I placed one of our items beside the structure and watched it disappear into the glowing markings. The egg began to open, and, to my surprise, a creature emerged with long claws, a huge tail, and a strange leather vest. It was much bigger than I expected! It immediately stood up and began watching us very closely. The Captain muttered as he raised his weapon:

CAPTAIN: “A Lemurian...”

I asked:

RALSEI: “A Lemurian? Is that what they're called?”
CAPTAIN: “Yes. We've run into them before. They usually try to kill us, but I've never seen one appear like this.”

That wasn't exactly reassuring. The creature growled at our weapons. I crouched to calm it; I didn't know what it understood, but it didn't attack. When we began to step back, it decided to follow us. We repeated the process with two other eggs, and two more Lemurians appeared who also behaved like allies. The Captain kept a watchful eye on them, still suspicious. One examined our equipment with great curiosity, another stayed beside REX, and the third had decided to walk behind me. The Captain muttered:

CAPTAIN: “Now we've got three additional responsibilities.”

I told him I was very glad he hadn't said three problems. He looked at me over his shoulder.

CAPTAIN: “I haven't ruled that out, kid.”

REX approached our new companions and allowed one of them to examine the leaves of its plant. It was a lovely moment. Perhaps the Artifact made us allies. Learning to live together was up to us.

The next few days were quite interesting. The Lemurians learned quickly, understood danger signals, and communicated through sounds. They also had a few habits that were difficult to understand. One of them seemed convinced that the cables on the Captain's equipment were edible. I tried to explain that it shouldn't bite them, but it did so again as soon as I turned away. REX solved the problem by gently placing a branch between the Lemurian and the cables. The little incident ended when our companion decided to inspect REX's leaves instead. Of course, then I had to explain that those weren't for eating either. The Captain put a hand to his forehead and began checking his gear for the third time that morning. Even so, he started teaching them simple signals so that we could move without becoming separated. I was surprised by how quickly they learned. We rested in a sunlit rocky clearing, REX's plant sheltered among the three Lemurians. One found a fallen leaf and offered it to REX. REX carefully held it between its branches before setting it beside its roots. I thought it was a beautiful gesture. The Captain watched while checking his ammunition. I asked whether he thought REX knew it was looking after the others. He replied that he couldn't be certain what a machine understood, but he'd known people who abandoned their responsibilities in the face of far smaller dangers.

CAPTAIN: “Intent's hard to measure, kid. Actions, not so much.”

I thought about that for a long time. I still believe talking things through can prevent fights, as I tried to teach you back home. But none of us shared a language, and we were learning to care for one another anyway. REX cleared the path, the Lemurians kept watch, and the Captain shared supplies. Maybe kindness doesn't always need the right words. Sometimes it's enough to listen, watch, and understand what someone else is trying to protect. When the Captain announced that we had to move on, one of the Lemurians copied his stance, crossing its arms with an extraordinarily serious expression. I'm almost certain I saw the Captain smile. Just a little. If Susie had been there, she probably would have laughed for several minutes.

We finally reached the teleporter, and I understood why the Captain had insisted so strongly that we prepare. As it activated, enemies emerged from the ruins. The Captain ordered us to stay together and opened fire to keep them from surrounding us. REX extended its roots to hold back approaching enemies while the three Lemurians defended our position. I tried to pacify some of the creatures, but the chaos of the battle and their attacks made it impossible to stop them all. I had to focus on protecting my friends. One of the Lemurians was struck while trying to defend REX and fell onto the rocks. I ran to help, but another creature lunged toward us. REX placed its roots in the way and stopped the attack, although the effort cracked part of its frame again. The Captain shouted, taking up position in front of us:

CAPTAIN: “Ralsei, see to the wounded! I'll cover you!”

I used my healing magic on the Lemurian until it managed to stand. The other two rushed over to check on it. Then I heard a metallic noise behind me. The Captain had taken a hit while defending our position, and one of his pieces of equipment was damaged. I wanted to go to him, but he ordered me to stay with the others. REX raised a barrier of roots between us and the attackers. I took the opportunity to cast a protective spell while the Captain cleared the way toward the teleporter. The portal's energy finally reached its peak. The enemies were starting to fall back, but we were all exhausted. The Captain gathered us by the platform and began to count.

CAPTAIN: “One, two, three... Good. All three are here. REX, you too. Kid, over here.”

I asked whether he really intended to let our new companions cross with us. He looked at the Lemurians, then at REX, and finally at the remains of the battlefield.

CAPTAIN: “They fought for us. I'm not leaving them behind just because they aren't crew.”

I wanted to hug him so badly that I nearly forgot we were still surrounded by enemies. I think he noticed, because he immediately added:

CAPTAIN: “And don't hug me yet! We need to get out of here!”

We crossed the teleporter together. I don't know whether we could have managed a more graceful victory. Wounded and covered in dirt, we had crossed together.

I'm writing to you now from a small shelter we built after crossing the teleporter. We reached another region, far from the Captain's ship. His transmitter barely reaches the UES Safe Travels. He lent me this communicator so I could save a message for you until we can send it. REX rests by a sunny opening, its machinery repaired and roots watered. The three Lemurians are here too. One is guarding the entrance, another is sleeping beside REX, and the third is still trying to get into our supplies. The Captain has begun calling them our escorts. I think he's grown fond of them, although he probably wouldn't admit it. Today, while we were preparing the next part of our journey, I asked him why he'd decided to help them all, even after warning me so many times that they could be dangerous. He was quiet for a moment before answering:

CAPTAIN: “Saving someone doesn't mean they'll obey you. It means giving them a chance to go on.”

I've thought a great deal about those words. I still want to help others understand each other, but now I know helping doesn't mean deciding for them. REX protected its plant; the Lemurians proved they could defend us; the Captain gave them a chance. And I learned that kindness doesn't always take the form of a spell, a promise, or a conversation. Sometimes it's a repaired part, an item freely given without expecting anything in return, or a helping hand when it would be easier to walk away. I miss you both so much, Kris and Susie. I'd love to tell you all this while we share a cake in the castle. I don't know when I'll be able to return home or when you'll read this letter, but I want you to know I'm all right. I'm still afraid some nights. But watching my friends rest reminds me what I learned from you: we can walk alongside those who are different from us. I'm still far from home. But I'm not alone anymore. I've found friends who don't know where to go either, and now we can look for the way together. With lots of love, Ralsei.

Message saved. Recipients not located. Transmission pending.";
    }
}
