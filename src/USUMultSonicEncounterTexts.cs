/*
 * Holds four fixed journal texts for one encounter: the same events told from two points of view,
 * each written in Spanish and in English. Each text is one string field joined from literal
 * pieces, made of a title line, a label line and six numbered sections, with "\n\n" between
 * paragraphs. No logic runs here; other code reads a field by name. The values are set once, when
 * the class's static fields are first initialized, and can't be reassigned. Dialogue lines are
 * copied word for word between the two texts of one language, so the two perspectives only stay in
 * step if both copies are edited.
 */
using RoR2;

namespace UniversalSurvivorUnlocks
{
    /// <summary>
    /// Static and internal, so the class has no instances and its four fields can be read anywhere
    /// in the assembly but not from outside it. The Es and En suffixes mark the Spanish and English
    /// text of the same perspective, and each suffix pair shares one prefix.
    /// </summary>
    internal static class USUMultSonicEncounterTexts
    {
        /// <summary>
        /// First-person narrative in Spanish. The title line ends in a single "\n", so the label
        /// line follows right under it, and every later piece ends in "\n\n" to leave a blank line.
        /// The empty source lines between the + pieces only lay out the code and add nothing to the
        /// value. Dialogue uses «» guillemets, so it needs no escaping. The value ends with a
        /// single "\n" after its last paragraph. The SONIC lines are repeated verbatim in MultEs,
        /// so changing one leaves the other unchanged.
        /// </summary>
        internal static readonly string SonicEs =
            "SONIC — DIARIO I: UN MUNDO SIN LÍMITES\n" +
            "USU · Fase 1 · Encuentro 7 · Perspectiva de Sonic\n\n" +
            "I. UN VIAJE SIN BILLETE DE REGRESO\n\n" +
            "Después de deshacerme de otra máquina de Eggman, solo quería disfrutar un poco del viento y de una carrera sin interrupciones. Parece sencillo, ¿verdad? Pues en mitad del camino apareció una luz que no reconocí. Intenté frenar, pero el suelo desapareció bajo mis zapatillas y acabé dentro de un túnel brillante. No vi ningún logotipo de Eggman ni a nadie manejando aquello. Por mucho que me hubiera gustado echarle la culpa, no tenía idea de qué estaba pasando.\n\n" +
            "Aterricé de golpe sobre tierra húmeda. Me incorporé, me sacudí el polvo y vi árboles enormes, rocas desconocidas y restos de construcciones que jamás había visto. Ni un amigo a la vista. Tampoco encontré el camino de vuelta.\n\n" +

            "SONIC: «¡Whoa! ¡Eso sí que fue un viaje! Aunque la próxima vez preferiría aterrizar sobre algo más blando».\n\n" +

            "SONIC: «Bueno, no sé dónde estoy, pero quedarme aquí tampoco va a darme respuestas. ¡Hora de explorar!»\n\n" +

            "Corrí hasta encontrar unas lucecitas flotantes cerca de unas ruinas. Quise acercarme, pero una me lanzó un proyectil ardiente. Esquivé y salté para apartarla de mi camino; otras empezaron a disparar, así que seguí avanzando sin perseguirlas. No conocía a aquellas cosas ni entendía por qué atacaban. ¡Y todavía no había logrado averiguar siquiera dónde estaba!\n\n" +

            "Entonces escuché un ruido metálico. Entre los escombros había un robot enorme, lleno de herramientas, armas y ruedas. Y mi primera sospecha no fue precisamente agradable.\n\n" +

            "II. UN ROBOT DIFERENTE\n\n" +

            "SONIC: «¿En serio? ¿Otro robot? ¡Ja! ¡Espero que Eggman no haya decidido abrir una sucursal aquí!»\n\n" +

            "El grandulón giró hacia mí y emitió sonidos electrónicos. No parecía uno de los Badniks que conozco, pero tampoco pensaba bajar la guardia tan rápido.\n\n" +

            "SONIC: «¡Tranquilo, grandote! Solo quiero saber si trabajas para cierto científico con un bigote ridículo».\n\n" +

            "Vi que sus armas se movían. Una ráfaga pasó a mi lado.\n\n" +

            "SONIC: «¡Oye! ¡Podrías haber dicho que no!»\n\n" +

            "Miré atrás: una criatura enorme que se había acercado por mi espalda acababa de caer. El robot no me había disparado a mí. Me había protegido.\n\n" +

            "SONIC: «Oh... ¡Así que era eso! ¡Buen disparo, colega! Soy Sonic. Sonic the Hedgehog. ¿Y tú?»\n\n" +

            "Me respondió con pitidos. Encontré una inscripción en su carcasa.\n\n" +

            "SONIC: «¿MUL-T? ¡Vaya nombre! Aunque, si soy sincero, he conocido robots con nombres mucho peores».\n\n" +

            "Decidí acompañarlo. En lugar de conversar, él usaba luces, herramientas y señales. Me acostumbraría. Poco después llegamos a una instalación derrumbada. Sobre ella flotaba una esfera mecánica enorme; a su alrededor giraban pequeñas máquinas con sensores luminosos. No se parecían a las de Eggman y no tenía manera de saber quién las fabricó. Una descendió cerca del sendero y disparó un rayo. Otras se acercaron para bloquear el paso.\n\n" +

            "SONIC: «¡Oye, MUL-T! ¿Qué te parece una pequeña competencia? ¡Apuesto a que llego al otro lado antes que tú!»\n\n" +

            "Me hice una bola y aceleré por el suelo con mi Spin Dash. La primera máquina había descendido para atacarme: la arrollé y seguí girando. Cambié de dirección hacia otras sondas que bajaban a la altura del sendero. No salté entre ellas: aproveché el suelo, los huecos y el impulso para encadenar los choques.\n\n" +

            "Al llegar al otro lado del primer grupo, levanté el pulgar hacia MUL-T.\n\n" +

            "SONIC: «¡Y así se hace! ¡Un buen Spin Dash nunca falla!»\n\n" +

            "Entonces escuché sus motores: ¡el robot bajó sobre sus ruedas y se lanzó por el mismo sendero!\n\n" +

            "SONIC: «¡¿TÚ TAMBIÉN PUEDES HACER ESO?! ¡Ja, ja, ja! ¡Ahora sí que estamos hablando!»\n\n" +

            "La gran esfera seguía enviando nuevas sondas. Yo arrollaba las que descendían y MUL-T apartaba con su armamento a las que nos apuntaban desde arriba. No podía atravesar a todas: algunas permanecían fuera de nuestro alcance y había que esquivarlas.\n\n" +

            "SONIC: «¡Nada mal para alguien hecho de metal! ¡Pero si crees que vas a ganarme una carrera, estás muy equivocado!»\n\n" +

            "Sus motores rugieron más fuerte.\n\n" +

            "SONIC: «¡Hey! ¡Eso es espíritu competitivo! ¡Vamos a ver cuánto aguantas!»\n\n" +

            "Nos abrimos camino. Cuando la esfera mostró daños, MUL-T disparó a sus piezas expuestas y yo despejé las últimas máquinas bajas que nos cerraban el paso. La unidad central dejó de funcionar. Repetí el gesto del pulgar mientras seguíamos adelante. Noté que MUL-T miraba mi mano, aunque no sabía por qué.\n\n" +

            "III. NO TODOS SON ENEMIGOS\n\n" +

            "Entre los restos de una estructura escuché algo forcejear. Un animalillo escamoso estaba atrapado bajo una pieza metálica. No sabía qué era; tampoco me importaba demasiado: necesitaba ayuda. MUL-T orientó sus armas hacia él y me interpuse.\n\n" +

            "SONIC: «¡Whoa, tranquilo! Creo que este pequeñajo ya tiene suficientes problemas».\n\n" +

            "SONIC: «¡Hey! No pasa nada. No voy a hacerte daño. Aunque unas luces flotantes de por aquí casi me chamuscan las zapatillas».\n\n" +

            "Intenté mover los escombros, pero todo crujió. MUL-T se acercó, examinó los soportes y sostuvo la pieza con sus herramientas. Me deslicé por debajo, liberé a la criatura y salimos antes de que la estructura se viniera abajo. El pequeñajo huyó hacia la vegetación. No le exigí que se quedara a agradecernos nada.\n\n" +

            "SONIC: «¡Bien hecho, MUL-T! ¿Ves? ¡No siempre hay que resolver las cosas a golpes!»\n\n" +

            "El robot pitó.\n\n" +

            "SONIC: «Bueno, sí, ya sé que hace un momento estábamos arrollando a medio valle... ¡Pero ellos empezaron!»\n\n" +

            "Le di una palmada amistosa. Un robot capaz de ayudar a alguien que no conoce vale más que cualquier ejército de máquinas de Eggman. Creo que empezaba a gustarme la compañía del grandulón.\n\n" +

            "IV. UNA CARRERA HACIA LO DESCONOCIDO\n\n" +

            "Encontramos una estructura circular que MUL-T se puso a examinar. No sabía qué era ni a dónde llevaba. Cuando sus controles empezaron a encenderse, preferí preguntar.\n\n" +

            "SONIC: «Eh... MUL-T, ¿estás seguro de que deberíamos tocar eso?»\n\n" +

            "El suelo tembló y apareció una criatura de piedra gigantesca. ¡Vaya manera de responder!\n\n" +

            "SONIC: «¡Ja! ¡Parece que despertamos al dueño del lugar! ¿Qué dices, grandote? ¿Una última carrera?»\n\n" +

            "Corrí a su alrededor para distraerla mientras MUL-T disparaba contra sus partes expuestas. Un grupo de enemigos menores intentó bloquear al robot, pero activó sus ruedas y les abrió camino.\n\n" +

            "SONIC: «¡Ja! ¡Sabía que volverías a hacer eso!»\n\n" +

            "Aproveché una abertura, salté desde una roca y golpeé al gigante convertido en una esfera giratoria. La criatura cayó y el mecanismo circular aumentó su brillo.\n\n" +

            "SONIC: «¡Eso estuvo genial! Aunque... ¿qué se supone que hace ahora esa cosa?»\n\n" +

            "MUL-T se aproximó a la luz y emitió dos pitidos.\n\n" +

            "SONIC: «¿Quieres que entremos ahí? Bueno, supongo que no tenemos mucho que perder. ¡Espero que sepas lo que haces!»\n\n" +

            "Cruzamos juntos. El paisaje cambió; MUL-T seguía conmigo y ambos estábamos en condiciones de continuar. No sabía cómo funcionaba aquel portal, solo que nos había llevado a otra región.\n\n" +

            "V. DOS FORMAS DE AYUDAR\n\n" +

            "MUL-T empezó a revisar equipos abandonados. Poco después oímos un enfrentamiento: un grupo de personas luchaba contra criaturas hostiles y varias parecían heridas.\n\n" +

            "SONIC: «¡Parece que alguien necesita una mano! ¡Vamos, MUL-T!»\n\n" +

            "Salí corriendo, desvié ataques y ayudé a abrir un camino. MUL-T cubrió los accesos con sus armas y protegió a los que retrocedían. Al terminar, me acerqué al grupo.\n\n" +

            "SONIC: «¡Hey! ¿Todos bien? ¡Menuda bienvenida tienen por aquí! Soy Sonic. ¿Ustedes también están perdidos?»\n\n" +

            "Me contaron que buscaban reunirse con otros supervivientes. No me dieron respuestas sobre mi llegada, pero al menos había gente ayudándose.\n\n" +

            "SONIC: «¡Entonces estamos en el mismo barco! Bueno... ¡no literalmente! ¡Aunque, si tienen uno, me encantaría verlo!»\n\n" +

            "MUL-T proyectó un mapa con una posición señalada. Vi rutas incompletas, pero ninguna indicación del nombre de aquel mundo ni de quién dirigía el lugar de reunión.\n\n" +

            "SONIC: «Espera... ¿conoces un lugar donde se están reuniendo los demás?»\n\n" +

            "Volvió a iluminar la marca.\n\n" +

            "SONIC: «¡Ja! ¡Eso habría sido útil saberlo antes, grandulón!»\n\n" +

            "Miré a los supervivientes que acabábamos de ayudar.\n\n" +

            "SONIC: «Si hay más gente intentando sobrevivir por aquí, puede que necesiten una mano».\n\n" +

            "Entonces apareció otra marca en el mapa, acompañada por una advertencia, en dirección contraria.\n\n" +

            "SONIC: «¿Y esa otra luz?»\n\n" +

            "MUL-T amplió una señal intermitente.\n\n" +

            "SONIC: «¿Alguien más necesita ayuda?»\n\n" +

            "Respondió con dos pitidos. Entendí que había dos tareas diferentes.\n\n" +

            "SONIC: «Ya veo... Tú vas a investigar esa señal y yo puedo buscar a los demás».\n\n" +

            "MUL-T mostró otra vez la dirección aproximada del lugar de reunión. Procuré memorizarla.\n\n" +

            "SONIC: «¡Entendido! Aunque espero que esos amigos tuyos no estén demasiado lejos».\n\n" +

            "Todavía no conocía al responsable de aquel punto ni sabía si allí podrían explicarme cómo regresar a casa. Pero era un buen lugar donde empezar a ayudar.\n\n" +

            "VI. UNA CARRERA PENDIENTE\n\n" +

            "Los supervivientes seguían organizándose cuando me acerqué a MUL-T. Habíamos corrido juntos, ayudado a un pequeño desconocido y salido de una buena cantidad de problemas.\n\n" +

            "SONIC: «¡Parece que aquí nos separamos, colega!»\n\n" +

            "Señalé las dos direcciones del mapa.\n\n" +

            "SONIC: «Tú ayudas a quien esté allá y yo iré a ver qué tal están los demás. ¡Trato hecho!»\n\n" +

            "Levanté el pulgar.\n\n" +

            "SONIC: «¡Y no te preocupes! ¡Encontraré ese lugar antes de que puedas decir mi nombre!»\n\n" +

            "MUL-T movió sus herramientas, levantó una extremidad e imitó por primera vez mi gesto. Parecía algo torpe, pero entendí lo que quería decir. ¡Había estado prestando atención durante la carrera!\n\n" +

            "SONIC: «¡Ja, ja! ¡Sabía que estabas prestando atención!»\n\n" +

            "SONIC: «¡Nos vemos, grandulón! ¡Y la próxima vez terminaremos esa carrera!»\n\n" +

            "MUL-T se alejó hacia la posible señal de auxilio. Yo todavía tenía una ruta aproximada que seguir. Miré a los supervivientes y me preparé para salir.\n\n" +

            "SONIC: «¡Muy bien! ¿Quién quiere enseñarme este lugar? ¡Prometo no adelantarme demasiado!»\n\n" +

            "Bueno, quizá no fuera a cumplir esa última parte. Todavía no sabía cómo había llegado, dónde estaba ni cómo volvería. Pero tenía una dirección, gente a la que encontrar y un amigo nuevo con quien me debía una revancha.\n\n" +

            "SONIC: «¡Muy bien, mundo desconocido! ¡Veamos qué tan rápido puedes seguirme el ritmo!»\n\n" +

            "¡Y allá fui! Sin haber llegado todavía al lugar de reunión, claro. Las buenas aventuras no se resuelven en una sola carrera.\n";

        /// <summary>
        /// English counterpart of SonicEs with the same six section headings. The prose paragraphs
        /// are not sentence-for-sentence translations: some sentences are reworded and section VI
        /// has an extra paragraph. Paragraph or sentence counts therefore can't be assumed equal
        /// between the two languages. Dialogue is wrapped in escaped \" quotes, and dropping one
        /// backslash would end the literal early. Unlike SonicEs, the last piece has no trailing
        /// "\n", so the value ends directly after its final sentence.
        /// </summary>
        internal static readonly string SonicEn =
            "SONIC — LOG I: A WORLD WITHOUT LIMITS\n" +
            "USU · Phase 1 · Encounter 7 · Sonic's Perspective\n\n" +
            "I. A TRIP WITHOUT A RETURN TICKET\n\n" +
            "All I wanted after wrecking another of Eggman's machines was a little wind in my face and a run without interruptions. Simple, right? Not when a strange light suddenly opens in the middle of the path. I tried to stop, but the ground vanished beneath my shoes and I was swallowed by a glowing tunnel. No Eggman logo, no control panel, nobody I could blame. For once, I genuinely had no idea what was happening.\n\n" +
            "I landed hard in damp soil, shook myself off and found towering trees, unfamiliar rocks and buildings I'd never seen before. No friends in sight. No way back, either.\n\n" +

            "SONIC: \"Whoa! Now that was a trip! Next time I'd appreciate a softer landing.\"\n\n" +

            "SONIC: \"Well, I don't know where I am, but standing here won't get me answers. Time to explore!\"\n\n" +

            "I ran until I spotted little floating lights by some ruins. I approached one, only to have it fire a burning projectile at me. I dodged, jumped to knock it aside and kept moving when the others started shooting. Chasing strange creatures wasn't going to tell me where I was. And I hadn't even been here long!\n\n" +

            "Then came a metallic noise. Through the rubble I saw a huge robot covered in tools, weapons and wheels. You can probably guess the first person who came to mind.\n\n" +

            "II. A DIFFERENT KIND OF ROBOT\n\n" +

            "SONIC: \"Seriously? Another robot? Ha! I hope Eggman hasn't opened a branch office out here!\"\n\n" +

            "The big guy turned his sensors toward me and beeped. He didn't look like any Badnik I knew, but that wasn't enough to make me drop my guard.\n\n" +

            "SONIC: \"Easy, big guy! I just want to know if you work for a certain scientist with a ridiculous mustache.\"\n\n" +

            "His weapons moved. A volley flashed past me.\n\n" +

            "SONIC: \"Hey! You could've just said no!\"\n\n" +

            "I looked behind me. An enormous creature had crept up while I was talking and had just hit the ground. The robot hadn't fired at me. He'd saved me.\n\n" +

            "SONIC: \"Oh... so that's what happened! Nice shot, buddy! I'm Sonic. Sonic the Hedgehog. And you are?\"\n\n" +

            "He beeped back. I spotted a label on his chassis.\n\n" +

            "SONIC: \"MUL-T? That's quite a name! Though I've met robots with much worse ones, if I'm being fair.\"\n\n" +

            "I decided to tag along. He communicated with lights, tools and signals rather than words. I'd get used to it. Soon we reached a collapsed facility. A giant mechanical sphere hovered above it, surrounded by smaller machines with glowing sensors. They didn't resemble Eggman's robots, and I had no way of knowing who built them. One descended beside the trail and fired a beam; others dropped low to block us.\n\n" +

            "SONIC: \"Hey, MUL-T! How about a little race? Bet I can get to the other side before you!\"\n\n" +

            "I curled up and accelerated along the ground with my Spin Dash. The first machine had descended to attack; I plowed through it and kept spinning. I changed course into other probes that dipped down near the path. No flying or bouncing between them: I used the ground, gaps and momentum to chain the collisions.\n\n" +

            "When I reached the far side of the first group, I gave MUL-T a thumbs-up.\n\n" +

            "SONIC: \"And that's how it's done! A good Spin Dash never fails!\"\n\n" +

            "Then his engines roared. The robot lowered himself onto his wheels and charged down the same path!\n\n" +

            "SONIC: \"YOU CAN DO THAT TOO?! Ha ha ha! Now we're talking!\"\n\n" +

            "The giant sphere kept deploying probes. I ran over the ones that descended, while MUL-T fired at the ones targeting us from above. I couldn't reach every probe; some stayed too high, and we had to dodge them.\n\n" +

            "SONIC: \"Not bad for somebody made of metal! But if you think you're beating me in a race, you've got another thing coming!\"\n\n" +

            "His engines grew louder.\n\n" +

            "SONIC: \"Hey! That's the competitive spirit! Let's see how long you can keep up!\"\n\n" +

            "We fought our way through. As the sphere's systems began failing, MUL-T shot its exposed parts while I cleared the last low-flying machines in our way. The central unit finally shut down. I gave another thumbs-up as we moved on. MUL-T kept watching my hand; I didn't yet know why.\n\n" +

            "III. NOT EVERYONE IS AN ENEMY\n\n" +

            "I heard something struggling beneath fallen metal. A tiny scaly creature was trapped under a heavy plate. I didn't know what it was, and I didn't need to. It needed help. MUL-T aimed his weapons, so I stepped between them.\n\n" +

            "SONIC: \"Whoa, easy! I think this little guy's got enough problems already.\"\n\n" +

            "SONIC: \"Hey! It's okay. I'm not gonna hurt you. Although some floating lights around here nearly singed my shoes.\"\n\n" +

            "I tried shifting the wreckage, but everything creaked. MUL-T came over, examined the supports and held the plate with his tools. I slipped under, pulled the little creature free, and we got out before the structure collapsed. The little guy ran into the vegetation. I wasn't about to demand a thank-you.\n\n" +

            "SONIC: \"Good job, MUL-T! See? You don't always have to solve problems by hitting them!\"\n\n" +

            "He beeped.\n\n" +

            "SONIC: \"Okay, okay, I know we just ran over half the valley... but they started it!\"\n\n" +

            "I laughed and gave his chassis a friendly pat. A robot that used its tools to rescue a stranger instead of crushing it? That was my kind of teammate.\n\n" +

            "IV. A RACE INTO THE UNKNOWN\n\n" +

            "We found a huge circular mechanism in an open area. MUL-T began examining it. I didn't like the way it lit up when he touched the controls.\n\n" +

            "SONIC: \"Uh... MUL-T, are you sure we should be touching that?\"\n\n" +

            "The ground shook. A gigantic stone-bodied creature rose out of the rubble.\n\n" +

            "SONIC: \"Ha! Looks like we woke up the owner! What do you say, big guy? One last race?\"\n\n" +

            "He deployed his weapons; I ran circles around the giant to distract it. It couldn't keep up with my turns, and MUL-T shot at the openings I created. Smaller hostiles moved to block him, but his wheels came down and he plowed straight through them.\n\n" +

            "SONIC: \"Ha! Knew you'd do that again!\"\n\n" +

            "I jumped from a rock and delivered one final spinning strike. The giant fell, and the circular machine shone even brighter.\n\n" +

            "SONIC: \"That was awesome! Although... what's that thing supposed to do now?\"\n\n" +

            "MUL-T stepped into the light and beeped twice. Was he asking me to go through? I'd dealt with enough mysterious portals for one day, but I was curious.\n\n" +

            "SONIC: \"You want us to go in there? Well, I guess we don't have much to lose. Hope you know what you're doing!\"\n\n" +

            "We crossed together. For a moment, everything disappeared. When I could see again, the landscape was different. At least MUL-T was still there. This trip was already going better than my first landing.\n\n" +

            "V. TWO WAYS TO HELP\n\n" +

            "MUL-T followed a signal from abandoned equipment. I stayed with him until we heard fighting nearby. People were struggling against the creatures of this strange place. Some were hurt; others were trying to protect them.\n\n" +

            "SONIC: \"Looks like somebody needs a hand! Come on, MUL-T!\"\n\n" +

            "I raced through the attackers while MUL-T used his weapons and transport mode to clear space around the survivors. When the immediate danger passed, I approached them.\n\n" +

            "SONIC: \"Hey! Everybody okay? Quite the welcome you've got around here! I'm Sonic. Are you guys lost too?\"\n\n" +

            "They explained that they were trying to regroup with other survivors and find somewhere safe.\n\n" +

            "SONIC: \"Then we're all in the same boat! Well... not literally! Though if you've got a boat, I'd love to see it!\"\n\n" +

            "While they tended their wounded, MUL-T repaired a communication device and projected an incomplete map with a glowing marker.\n\n" +

            "SONIC: \"Wait... you know a place where the others are gathering?\"\n\n" +

            "He lit up the same marker again.\n\n" +

            "SONIC: \"Ha! That would've been handy to know earlier, big guy!\"\n\n" +

            "The map was incomplete but showed an approximate direction. I looked at the people we'd just helped. If more were trying to survive, maybe I could do something about it.\n\n" +

            "SONIC: \"If there are more people trying to survive out here, they might need a hand.\"\n\n" +

            "MUL-T displayed a second marker in another direction, this one accompanied by a warning symbol.\n\n" +

            "SONIC: \"And what's that other light?\"\n\n" +

            "He expanded the damaged equipment's signal.\n\n" +

            "SONIC: \"Does somebody else need help?\"\n\n" +

            "He beeped twice. I understood: he had the tools to investigate that distant call, while I could run toward the gathering place.\n\n" +

            "SONIC: \"I get it... you're going to check that signal, and I can go find the others.\"\n\n" +

            "MUL-T showed me the outpost's direction again. I studied the route. I didn't want to get lost the moment I started running.\n\n" +

            "SONIC: \"Got it! Though I hope those friends of yours aren't too far away.\"\n\n" +

            "I didn't know who was organizing the gathering, or whether they could help me get home. But helping them was reason enough to go.\n\n" +

            "VI. A RACE STILL TO RUN\n\n" +

            "As the survivors gathered their belongings, I went back to MUL-T. Not bad for two strangers who could barely have a conversation: a race, a rescue, a giant monster and a trip through a portal.\n\n" +

            "SONIC: \"Looks like this is where we split up, buddy!\"\n\n" +

            "MUL-T turned his sensors toward me. I pointed first to the gathering place, then to his distress signal.\n\n" +

            "SONIC: \"You help whoever's out there, and I'll go see how the others are doing. Deal!\"\n\n" +

            "He stood still. I gave him a thumbs-up.\n\n" +

            "SONIC: \"And don't worry! I'll find that place before you can say my name!\"\n\n" +

            "Then he slowly lifted a mechanical limb and adjusted his tools. A piece extended upward. It was a thumbs-up. A clumsy, metallic one, but unmistakable.\n\n" +

            "SONIC: \"Ha ha! I knew you were paying attention!\"\n\n" +

            "So he'd been watching all those times I used the gesture during our race. Now he'd learned to use it himself. Pretty cool, right? You don't need words to tell a friend something.\n\n" +

            "SONIC: \"See you around, big guy! And next time we're finishing that race!\"\n\n" +

            "MUL-T switched on his engines and headed toward the distant call for help. I watched him go, hoping we'd meet again. Then I turned back toward the survivors and the route he'd shown me.\n\n" +

            "SONIC: \"All right! Who wants to show me around? I promise I won't get too far ahead!\"\n\n" +

            "Okay, maybe that was a promise I'd have trouble keeping. I still didn't know where I was, how to get home or who would be waiting at the gathering place. But I knew someone out there might need help, and I had a good friend somewhere behind me.\n\n" +

            "SONIC: \"All right, mystery world! Let's see how fast you can keep up!\"\n\n" +

            "And off I went. That's the best part of an adventure: you never know who's around the next turn.";

        /// <summary>
        /// Machine-log perspective in Spanish. It mixes prose paragraphs with bracketed tags such
        /// as "[ANÁLISIS]", each on its own line. The tag is followed by "Label: VALUE." lines
        /// joined with a single "\n", which keeps the block together, and the block is closed with
        /// "\n\n". The other character is first logged as S-01, and both that identifier and the
        /// name appear after the identifier update. The SONIC lines match MultEs's counterpart in
        /// SonicEs word for word. The value ends with the closing tag plus one "\n".
        /// </summary>
        internal static readonly string MultEs =
            "MUL-T — DIARIO IV: UN GESTO APRENDIDO\n" +
            "USU · Fase 1 · Encuentro 7 · Registro mecánico\n\n" +
            "I. INSTRUCCIONES SIN DESTINATARIO\n\n" +

            "[UNIDAD MUL-T — SISTEMAS OPERATIVOS]\n" +
            "[MÓDULO DE APRENDIZAJE: ACTIVO]\n" +
            "[REGISTROS ANTERIORES: CONSERVADOS]\n\n" +

            "Los registros precedentes de mantenimiento y despliegue permanecen disponibles. La unidad no vuelve a ejecutar su rutina de inicialización; continúa el reconocimiento del entorno y conserva los datos previos de Hiroshi y Rico.\n\n" +

            "[COMUNICACIÓN ENTRANTE]\n" +
            "Protocolo: UES.\n" +
            "Emisor reconocido: CAPTAIN.\n" +
            "Contenido: puesto avanzado, reunión de supervivientes, mantenimiento de comunicaciones y coordenadas de referencia.\n\n" +

            "[ANÁLISIS]\n" +
            "Referencia del puesto avanzado: ALMACENADA.\n" +
            "Orden directa de retorno: NO IDENTIFICADA.\n" +
            "Tarea actual: RECONOCIMIENTO.\n\n" +

            "[EVENTO — SEÑAL MECÁNICA]\n" +
            "La unidad investiga componentes dañados entre ruinas. Los sensores registran una entidad pequeña de color azul desplazándose a gran velocidad. Antes de observar su llegada, la unidad no registra datos sobre su origen.\n\n" +

            "II. ENTIDAD S-01 Y COMPETICIÓN\n\n" +

            "[DETECCIÓN]\n" +
            "Entidad orgánica azul; calzado rojo; desplazamiento de alta velocidad. Identificador provisional: S-01.\n\n" +

            "SONIC: «¿En serio? ¿Otro robot? ¡Ja! ¡Espero que Eggman no haya decidido abrir una sucursal aquí!»\n\n" +

            "[ANÁLISIS]\n" +
            "Referencia «Eggman»: NO IDENTIFICADA.\n" +
            "Interpretación de la entidad: POSIBLE AFILIACIÓN MECÁNICA HOSTIL.\n\n" +

            "SONIC: «¡Tranquilo, grandote! Solo quiero saber si trabajas para cierto científico con un bigote ridículo».\n\n" +

            "[DETECCIÓN POSTERIOR A S-01]\n" +
            "Organismo hostil de gran tamaño aproximándose sin ser observado por la entidad. MUL-T activa armamento y dispara hacia la amenaza.\n\n" +

            "SONIC: «¡Oye! ¡Podrías haber dicho que no!»\n\n" +

            "Amenaza: NEUTRALIZADA. S-01: SIN DAÑOS VISIBLES.\n\n" +

            "SONIC: «Oh... ¡Así que era eso! ¡Buen disparo, colega! Soy Sonic. Sonic the Hedgehog. ¿Y tú?»\n\n" +

            "La unidad emite identificación electrónica. S-01 examina la inscripción exterior.\n\n" +

            "SONIC: «¿MUL-T? ¡Vaya nombre! Aunque, si soy sincero, he conocido robots con nombres mucho peores».\n\n" +

            "Identificador actualizado: SONIC. Hostilidad: NO CONFIRMADA. La entidad continúa cerca de MUL-T.\n\n" +

            "[EVENTO — COMPLEJO MECÁNICO]\n" +
            "Se registra una esfera principal suspendida sobre estructuras y pequeñas unidades mecánicas voladoras con sensores luminosos. La unidad principal despliega sondas en grupos reducidos. Varias descienden hasta poca altura para atacar desde un sendero. Fabricante: DESCONOCIDO. No existe identificación que las relacione con la referencia «Eggman».\n\n" +

            "SONIC: «¡Oye, MUL-T! ¿Qué te parece una pequeña competencia? ¡Apuesto a que llego al otro lado antes que tú!»\n\n" +

            "S-01 adopta una forma giratoria y se impulsa POR EL SUELO. Colisiona con una sonda que ha descendido, cambia de dirección y encadena impactos contra otras unidades cercanas al terreno. Algunas sondas permanecen en el aire, fuera de su trayectoria.\n\n" +

            "[TELEMETRÍA]\n" +
            "Modo: COLISIÓN TERRESTRE ENCADENADA.\n" +
            "Objetivos mecánicos neutralizados: MÚLTIPLES.\n" +
            "Conteo exacto: NO FIJADO EN ESTE REGISTRO.\n\n" +

            "S-01 se detiene al otro lado de la formación y eleva una mano con un dedo extendido.\n\n" +

            "SONIC: «¡Y así se hace! ¡Un buen Spin Dash nunca falla!»\n\n" +

            "[GESTO OBSERVADO]\n" +
            "Significado: NO CLASIFICADO.\n\n" +

            "MUL-T activa modo transporte y acelera por el sendero, apartando unidades al alcance de sus ruedas y disparando contra las sondas superiores.\n\n" +

            "SONIC: «¡¿TÚ TAMBIÉN PUEDES HACER ESO?! ¡Ja, ja, ja! ¡Ahora sí que estamos hablando!»\n\n" +

            "SONIC: «¡Nada mal para alguien hecho de metal! ¡Pero si crees que vas a ganarme una carrera, estás muy equivocado!»\n\n" +

            "La unidad incrementa potencia dentro de parámetros seguros.\n\n" +

            "SONIC: «¡Hey! ¡Eso es espíritu competitivo! ¡Vamos a ver cuánto aguantas!»\n\n" +

            "S-01 continúa arrollando sondas a baja altura; MUL-T cubre sus trayectorias. La unidad central presenta daños, recibe disparos de MUL-T y queda inoperativa. Sonic despeja los últimos dispositivos bajos. S-01 repite el gesto del dedo extendido. Imitación por MUL-T: NO REALIZADA.\n\n" +

            "III. ENTIDAD ATRAPADA\n\n" +

            "[EVENTO — RESCATE]\n" +
            "Una entidad pequeña, escamosa y no identificada permanece atrapada bajo una pieza de metal. MUL-T orienta sus armas para evaluar el peligro. S-01 se interpone.\n\n" +

            "SONIC: «¡Whoa, tranquilo! Creo que este pequeñajo ya tiene suficientes problemas».\n\n" +

            "SONIC: «¡Hey! No pasa nada. No voy a hacerte daño. Aunque unas luces flotantes de por aquí casi me chamuscan las zapatillas».\n\n" +

            "[ANÁLISIS]\n" +
            "El comentario de S-01 alude a un evento anterior NO OBSERVADO por MUL-T. Amenaza actual del organismo atrapado: NO DETECTADA.\n\n" +

            "S-01 intenta mover la pieza. Riesgo de colapso. MUL-T estabiliza la estructura con herramientas; S-01 retira al organismo; ambos abandonan el área antes del derrumbe. El organismo huye.\n\n" +

            "SONIC: «¡Bien hecho, MUL-T! ¿Ves? ¡No siempre hay que resolver las cosas a golpes!»\n\n" +

            "MUL-T emite un pitido.\n\n" +

            "SONIC: «Bueno, sí, ya sé que hace un momento estábamos arrollando a medio valle... ¡Pero ellos empezaron!»\n\n" +

            "[ACTUALIZACIÓN DE APRENDIZAJE]\n" +
            "Entidad previamente considerada potencialmente hostil: RESCATADA.\n" +
            "Interacción cooperativa sin protocolo: SATISFACTORIA.\n\n" +

            "IV. MECANISMO CIRCULAR\n\n" +

            "[EVENTO — ESTRUCTURA DESCONOCIDA]\n" +
            "MUL-T inspecciona un mecanismo circular de transporte no catalogado. S-01 observa.\n\n" +

            "SONIC: «Eh... MUL-T, ¿estás seguro de que deberíamos tocar eso?»\n\n" +

            "Se activa el mecanismo. Surge una criatura de gran tamaño y composición rocosa; hostiles secundarios se aproximan.\n\n" +

            "SONIC: «¡Ja! ¡Parece que despertamos al dueño del lugar! ¿Qué dices, grandote? ¿Una última carrera?»\n\n" +

            "S-01 atrae ataques con movimientos rápidos. MUL-T dispara contra zonas expuestas. Criaturas secundarias bloquean el avance de la unidad; MUL-T activa modo transporte y las aparta.\n\n" +

            "SONIC: «¡Ja! ¡Sabía que volverías a hacer eso!»\n\n" +

            "S-01 salta desde una roca y golpea al objetivo principal en forma giratoria. Amenaza neutralizada. La estructura circular incrementa su emisión luminosa.\n\n" +

            "SONIC: «¡Eso estuvo genial! Aunque... ¿qué se supone que hace ahora esa cosa?»\n\n" +

            "MUL-T se aproxima al centro y emite dos pitidos.\n\n" +

            "SONIC: «¿Quieres que entremos ahí? Bueno, supongo que no tenemos mucho que perder. ¡Espero que sepas lo que haces!»\n\n" +

            "[EVENTO — TRANSICIÓN]\n" +
            "Ambas unidades atraviesan el resplandor. Sensores espaciales interrumpidos. Nueva región: CONFIRMADA. Sonic detectado cerca y sin daño visible grave. Destino no conocido de antemano.\n\n" +

            "V. DOS FORMAS DE AYUDAR\n\n" +

            "[EVENTO — COMBATE CERCANO]\n" +
            "Entidades humanoides bajo ataque. MUL-T identifica necesidad de asistencia, sin confirmar su identidad individual.\n\n" +

            "SONIC: «¡Parece que alguien necesita una mano! ¡Vamos, MUL-T!»\n\n" +

            "S-01 se adelanta para dispersar amenazas; MUL-T protege accesos con armamento. Grupo auxiliado.\n\n" +

            "SONIC: «¡Hey! ¿Todos bien? ¡Menuda bienvenida tienen por aquí! Soy Sonic. ¿Ustedes también están perdidos?»\n\n" +

            "Se registra que el grupo pretende reunirse con otros supervivientes.\n\n" +

            "SONIC: «¡Entonces estamos en el mismo barco! Bueno... ¡no literalmente! ¡Aunque, si tienen uno, me encantaría verlo!»\n\n" +

            "MUL-T proyecta referencias del puesto avanzado recibidas en el comunicado de Captain. No se proyecta información que identifique a Sonic el nombre del planeta o el emisor del comunicado.\n\n" +

            "SONIC: «Espera... ¿conoces un lugar donde se están reuniendo los demás?»\n\n" +

            "La unidad ilumina la posición aproximada.\n\n" +

            "SONIC: «¡Ja! ¡Eso habría sido útil saberlo antes, grandulón!»\n\n" +

            "S-01 observa a las entidades auxiliadas.\n\n" +

            "SONIC: «Si hay más gente intentando sobrevivir por aquí, puede que necesiten una mano».\n\n" +

            "MUL-T consulta otra señal intermitente procedente de un posible equipo dañado, en dirección distinta.\n\n" +

            "SONIC: «¿Y esa otra luz?»\n\n" +

            "La unidad amplía la advertencia.\n\n" +

            "SONIC: «¿Alguien más necesita ayuda?»\n\n" +

            "MUL-T responde con dos pitidos.\n\n" +

            "SONIC: «Ya veo... Tú vas a investigar esa señal y yo puedo buscar a los demás».\n\n" +

            "La unidad vuelve a mostrar el camino aproximado hacia el puesto avanzado.\n\n" +

            "SONIC: «¡Entendido! Aunque espero que esos amigos tuyos no estén demasiado lejos».\n\n" +

            "[DECISIÓN]\n" +
            "Ruta MUL-T: POSIBLE SEÑAL DE AUXILIO.\n" +
            "Ruta Sonic: PUESTO AVANZADO APROXIMADO.\n" +
            "Llegadas: NO CONFIRMADAS.\n\n" +

            "VI. PRIMER GESTO REPRODUCIDO\n\n" +

            "[EVENTO — DESPEDIDA]\n" +
            "El grupo auxiliado permanece organizándose. MUL-T mantiene visible la señal distante.\n\n" +

            "SONIC: «¡Parece que aquí nos separamos, colega!»\n\n" +

            "S-01 señala ambas rutas.\n\n" +

            "SONIC: «Tú ayudas a quien esté allá y yo iré a ver qué tal están los demás. ¡Trato hecho!»\n\n" +

            "S-01 levanta la mano con el mismo gesto observado durante la carrera.\n\n" +

            "SONIC: «¡Y no te preocupes! ¡Encontraré ese lugar antes de que puedas decir mi nombre!»\n\n" +

            "[ANÁLISIS]\n" +
            "Gesto repetido: CONFIRMADO.\n" +
            "Contexto: APROBACIÓN / DESPEDIDA.\n\n" +

            "MUL-T ajusta sus herramientas y REPRODUCE POR PRIMERA VEZ el pulgar extendido. S-01 reacciona mediante risa.\n\n" +

            "SONIC: «¡Ja, ja! ¡Sabía que estabas prestando atención!»\n\n" +

            "SONIC: «¡Nos vemos, grandulón! ¡Y la próxima vez terminaremos esa carrera!»\n\n" +

            "MUL-T inicia la marcha hacia la señal de auxilio. S-01 permanece brevemente con el grupo y se orienta hacia la dirección compartida.\n\n" +

            "SONIC: «¡Muy bien! ¿Quién quiere enseñarme este lugar? ¡Prometo no adelantarme demasiado!»\n\n" +

            "S-01 comienza a correr sin que MUL-T pueda confirmar el destino final.\n\n" +

            "SONIC: «¡Muy bien, mundo desconocido! ¡Veamos qué tan rápido puedes seguirme el ritmo!»\n\n" +

            "[ARCHIVOS]\n" +
            "Comunicado de Captain: CONSERVADO.\n" +
            "Ruta del puesto avanzado: CONSERVADA.\n" +
            "Señal de auxilio: ACTIVA.\n" +
            "Nuevo gesto aprendido de Sonic: PULGAR ARRIBA.\n\n" +

            "[DECISIÓN]\n" +
            "Investigar señal distante.\n" +
            "No dirigirse actualmente al puesto avanzado.\n" +
            "No adelantar otros acontecimientos del registro.\n\n" +

            "[FIN DEL DIARIO IV]\n";

        /// <summary>
        /// English machine log, but its layout differs from MultEs. Section headings start with
        /// "LOG I —" through "LOG VI —" instead of bare roman numerals. Most tags share a paragraph
        /// with their content, as in "[ASSESSMENT] Manufacturer: UNKNOWN.", where MultEs puts the
        /// tag on its own line. The first section also carries a different heading and different
        /// opening prose, so a layout rule that holds for one language's log does not hold for the
        /// other. The value ends with "[LOG COMPLETE]" and no trailing newline.
        /// </summary>
        internal static readonly string MultEn =
            "MUL-T — LOG IV: A GESTURE LEARNED\n" +
            "USU · Phase 1 · Encounter 7 · MUL-T's Perspective\n\n" +
            "LOG I — A SIGNAL AMONG UNFINISHED TASKS\n\n" +

            "[UNIT MUL-T — SYSTEMS OPERATIONAL]\n" +
            "[LEARNING MODULE: ACTIVE]\n" +
            "[PREVIOUS RECORDS: PRESERVED]\n\n" +

            "Maintenance routines continue despite the absence of compatible workstations and assigned personnel. Records left by Hiroshi and Rico remain available; certain procedures cannot be executed under current environmental conditions.\n\n" +

            "[INCOMING TRANSMISSION]\n" +
            "Protocol: UES. Sender: CAPTAIN. Contents: forward outpost, gathering survivors, preserving resources, communication channels. Navigation references stored. No individual recall order detected.\n\n" +

            "The unit resumes inspecting damaged equipment near abandoned structures. A series of impacts is detected. A small blue organic entity approaches, moving at high speed.\n\n" +

            "[VISUAL CLASSIFICATION]\n" +
            "Color: BLUE. Locomotion: RAPID. External propulsion: NONE DETECTED.\n\n" +

            "SONIC: \"Seriously? Another robot? Ha! I hope Eggman hasn't opened a branch office out here!\"\n\n" +

            "MUL-T turns its sensors toward the entity. \"Eggman\" does not match any stored identifier.\n\n" +

            "SONIC: \"Easy, big guy! I just want to know if you work for a certain scientist with a ridiculous mustache.\"\n\n" +

            "[THREAT ALERT] Large hostile approaching behind the blue entity. MUL-T interrupts the identification cycle and fires. The organic entity dodges the shot.\n\n" +

            "SONIC: \"Hey! You could've just said no!\"\n\n" +

            "The hostile collapses. The entity looks from its remains to MUL-T.\n\n" +

            "SONIC: \"Oh... so that's what happened! Nice shot, buddy! I'm Sonic. Sonic the Hedgehog. And you are?\"\n\n" +

            "MUL-T emits identification beeps. The entity reads the markings on its chassis.\n\n" +

            "SONIC: \"MUL-T? That's quite a name! Though I've met robots with much worse ones, if I'm being fair.\"\n\n" +

            "[IDENTIFIER STORED] SONIC. Hostility toward MUL-T: NOT CONFIRMED. The entity continues alongside the unit without a formal escort request.\n\n" +

            "LOG II — COMPETITION PARAMETERS\n\n" +

            "The entity asks repeated questions; MUL-T responds using beeps, indicators and tool movements. At a ruined facility, a large floating mechanical sphere deploys small probes with luminous sensors. Several descend toward the ground to fire at the approaching pair.\n\n" +

            "[ASSESSMENT] Manufacturer: UNKNOWN. Mechanical targets: HOSTILE.\n\n" +

            "SONIC: \"Hey, MUL-T! How about a little race? Bet I can get to the other side before you!\"\n\n" +

            "The entity curls into a rotating shape and accelerates along the ground. It strikes a low-flying probe and changes direction without losing momentum, striking others as they descend.\n\n" +

            "[TELEMETRY] Repeated horizontal collisions: CONFIRMED. Sonic lands beyond the first group and raises a closed hand with one digit extended.\n\n" +

            "SONIC: \"And that's how it's done! A good Spin Dash never fails!\"\n\n" +

            "[GESTURE DETECTED] Meaning: UNKNOWN. MUL-T activates transport mode, lowers onto its wheels and accelerates between the remaining probes.\n\n" +

            "SONIC: \"YOU CAN DO THAT TOO?! Ha ha ha! Now we're talking!\"\n\n" +

            "The large sphere continues releasing probes. Sonic hits those descending near the path; MUL-T fires at probes that remain out of reach above them. Some cannot be struck from ground level and must be avoided.\n\n" +

            "SONIC: \"Not bad for somebody made of metal! But if you think you're beating me in a race, you've got another thing coming!\"\n\n" +

            "MUL-T increases engine output within safety limits.\n\n" +

            "SONIC: \"Hey! That's the competitive spirit! Let's see how long you can keep up!\"\n\n" +

            "As the central sphere begins malfunctioning, MUL-T fires at exposed components and Sonic clears the low probes. Main unit: INOPERATIVE. The entity repeats its hand gesture while moving onward.\n\n" +

            "[GESTURE OBSERVATION] Context: POSITIVE INTERACTION. Imitation: NOT YET ATTEMPTED.\n\n" +

            "LOG III — NOT EVERYONE IS AN ENEMY\n\n" +

            "[UNEXPECTED MOVEMENT] A small scaly organism is trapped beneath a fallen metal plate. MUL-T initially aims its weapons at the unknown entity. Sonic moves between them.\n\n" +

            "SONIC: \"Whoa, easy! I think this little guy's got enough problems already.\"\n\n" +

            "SONIC: \"Hey! It's okay. I'm not gonna hurt you. Although some floating lights around here nearly singed my shoes.\"\n\n" +

            "Sonic attempts to move the debris. The structure becomes unstable. MUL-T extends its tools to secure the plate while Sonic slides underneath and frees the creature. Both retreat before the debris collapses. The rescued organism flees into the vegetation.\n\n" +

            "SONIC: \"Good job, MUL-T! See? You don't always have to solve problems by hitting them!\"\n\n" +

            "MUL-T beeps.\n\n" +

            "SONIC: \"Okay, okay, I know we just ran over half the valley... but they started it!\"\n\n" +

            "Sonic laughs and pats the casing.\n\n" +

            "[LEARNING ANALYSIS] Similarity to previously hostile organisms does not establish individual hostility. Assistance to unknown nonhostile entity: SUCCESSFUL. Tools can protect without destroying.\n\n" +

            "LOG IV — A MECHANISM WITHOUT A MANUAL\n\n" +

            "[STRUCTURE DETECTED] Massive circular mechanism. Power source active; function uncertain. MUL-T interfaces with accessible controls.\n\n" +

            "SONIC: \"Uh... MUL-T, are you sure we should be touching that?\"\n\n" +

            "A large stone-bodied organism emerges, followed by smaller hostiles.\n\n" +

            "SONIC: \"Ha! Looks like we woke up the owner! What do you say, big guy? One last race?\"\n\n" +

            "Sonic circles the large hostile, drawing its attacks away from MUL-T. MUL-T fires at exposed sections. Smaller organisms attempt to block its path; MUL-T enters transport mode and runs through them.\n\n" +

            "SONIC: \"Ha! Knew you'd do that again!\"\n\n" +

            "Sonic leaps from a rock and delivers a spinning impact that brings down the main hostile.\n\n" +

            "SONIC: \"That was awesome! Although... what's that thing supposed to do now?\"\n\n" +

            "The circular mechanism begins emitting intense light. Sensors indicate an unstable spatial field. MUL-T steps toward it and beeps.\n\n" +

            "SONIC: \"You want us to go in there? Well, I guess we don't have much to lose. Hope you know what you're doing!\"\n\n" +

            "[BOTH ENTER FIELD]\n" +
            "Position reference lost, then reacquired in unfamiliar surroundings. MUL-T: FUNCTIONAL. Sonic: DETECTED NEARBY.\n\n" +

            "LOG V — TWO WAYS TO HELP\n\n" +

            "The unit detects combat near abandoned equipment. Several humanoid survivors are defending themselves against hostile organisms; some require medical assistance.\n\n" +

            "SONIC: \"Looks like somebody needs a hand! Come on, MUL-T!\"\n\n" +

            "Sonic rushes through the attackers while MUL-T uses weapons and transport mode to secure escape routes. The immediate threats are neutralized.\n\n" +

            "SONIC: \"Hey! Everybody okay? Quite the welcome you've got around here! I'm Sonic. Are you guys lost too?\"\n\n" +

            "The survivors describe efforts to regroup and find safety.\n\n" +

            "SONIC: \"Then we're all in the same boat! Well... not literally! Though if you've got a boat, I'd love to see it!\"\n\n" +

            "MUL-T examines communications equipment and recognizes coordinates compatible with Captain's earlier transmission. It projects the approximate route to the outpost.\n\n" +

            "SONIC: \"Wait... you know a place where the others are gathering?\"\n\n" +

            "The unit highlights the marker again.\n\n" +

            "SONIC: \"Ha! That would've been handy to know earlier, big guy!\"\n\n" +

            "Sonic studies the people recovering from the attack.\n\n" +

            "SONIC: \"If there are more people trying to survive out here, they might need a hand.\"\n\n" +

            "MUL-T discovers another intermittent signal from a different direction. It displays a warning icon and incomplete diagnostic data.\n\n" +

            "SONIC: \"And what's that other light?\"\n\n" +

            "The unit enlarges the uncertain distress signal.\n\n" +

            "SONIC: \"Does somebody else need help?\"\n\n" +

            "MUL-T beeps twice.\n\n" +

            "SONIC: \"I get it... you're going to check that signal, and I can go find the others.\"\n\n" +

            "MUL-T displays the outpost bearing once more.\n\n" +

            "SONIC: \"Got it! Though I hope those friends of yours aren't too far away.\"\n\n" +

            "[ASSESSMENT] Sonic intends to follow the outpost route. MUL-T intends to investigate a possible distant request for help. Arrival at outpost: NOT CONFIRMED.\n\n" +

            "LOG VI — THE GESTURE\n\n" +

            "The survivors collect supplies while MUL-T keeps the distress signal on screen. Sonic approaches.\n\n" +

            "SONIC: \"Looks like this is where we split up, buddy!\"\n\n" +

            "Sonic gestures toward the outpost marker, then the possible distress call.\n\n" +

            "SONIC: \"You help whoever's out there, and I'll go see how the others are doing. Deal!\"\n\n" +

            "The unit remains motionless. Sonic raises his thumb.\n\n" +

            "SONIC: \"And don't worry! I'll find that place before you can say my name!\"\n\n" +

            "[LEARNING MODULE] Earlier observations recovered: same hand configuration during speed competition. Probable meaning: APPROVAL / FRIENDLY FAREWELL. MUL-T slowly adjusts its mechanical tools and reproduces the raised thumb for the first time.\n\n" +

            "SONIC: \"Ha ha! I knew you were paying attention!\"\n\n" +

            "[GESTURE ACCEPTED] Sonic recognizes the imitation and laughs.\n\n" +

            "SONIC: \"See you around, big guy! And next time we're finishing that race!\"\n\n" +

            "MUL-T activates transport mode. Sonic stays behind with the survivors, studying the direction toward the outpost.\n\n" +

            "SONIC: \"All right! Who wants to show me around? I promise I won't get too far ahead!\"\n\n" +

            "[TRACKING] Visual contact lost. Sonic's probable route: OUTPOST BEARING. Destination reached: UNKNOWN.\n\n" +

            "[ARCHIVES] Captain's broadcast stored. Sonic identifier stored. Hand gesture learned from Sonic. Distant signal: ACTIVE.\n\n" +

            "[DECISION] Investigate possible distress call. Maintain record of cooperation.\n\n" +

            "[LOG COMPLETE]";
    }
}
