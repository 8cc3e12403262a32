/*
 * Keeps the Seamstress survivor's backstory as two fixed text blocks, one Spanish and one English,
 * in static fields on an internal class, so code in the same assembly can choose the one that
 * matches the active language. No logic runs here. Each field is a single string with paragraphs
 * separated by blank lines. Both fields follow the same paragraph order, so an edit to one usually
 * needs a matching edit to the other to keep the translations aligned.
 */
namespace UniversalSurvivorUnlocks
{
    /// <summary>
    /// Static and internal, so it has no instances and is reachable only inside this assembly. It
    /// carries data only and has the same two-field shape, SpanishLore and EnglishLore, as
    /// ShadowLore, whose fields ShadowDefinition reads by name. Any choice between the two texts by
    /// language happens outside this class. Both fields are readonly, so they are set once when the
    /// type is initialized and cannot be reassigned later.
    /// </summary>
    internal static class SeamstressLore
    {
        /// <summary>
        /// Every piece is a string literal joined with +, so the C# compiler folds them into one
        /// constant; the source line splits are for readability only and cost nothing at run time.
        /// Paragraphs end in "\n\n", but the three-line Commando and Seamstress exchange uses a
        /// single "\n" between lines so it stays one block. Four occurrences of "corazón" are
        /// wrapped in style or color tags, which only change appearance where the text is shown
        /// with rich-text parsing. Dialogue uses « » marks, which need no escaping inside a regular
        /// literal.
        /// </summary>
        internal static readonly string SpanishLore =
            "SEAMSTRESS — EL PRECIO DE SEGUIR LATIENDO\n\n" +
            "Piel pálida y fatiga. Señales de una enfermedad que se extiende entre los hijos de la alta corte. Qué desafortunados son.\n\n" +
            "Una bebé enfermiza, frágil y débil, llora mientras sus padres también lloran. Un destino trágico para estos nobles ya entrados en años: es su única heredera. Ante un futuro incierto, su <style=cIsHealth>corazón</style> aún late.\n\n" +
            "La enfermedad puede curarse con un corazón artificial, pero la operación es peligrosa para los más jóvenes. Solo unos pocos tienen edad suficiente para someterse a ella.\n\n" +
            "Una adolescente postrada en cama, con la salud deteriorándose rápidamente, se aferra a la vida con todas sus fuerzas. Necesita sobrevivir una semana más. Pendiendo de un hilo, su <color=#292525>corazón</color> aún late.\n\n" +
            "Aunque se curen, la vida de los pacientes sigue siendo la misma. Con el mantenimiento frecuente y el riesgo de fallos, alejarse demasiado del hogar podría significar la muerte. Muchos adoptan pasatiempos tranquilos, como hornear o coser, pero no todos se conforman.\n\n" +
            "Una costurera inquieta, sostenida por una vitalidad sintética, detesta los muros entre los que vive. No quiere saber nada de su nobleza. Todo es monótono. Cuando cae la oscuridad, se cuela como polizón en una nave civil. Llena de adrenalina, su <style=cIsUtility>corazón</style> aún late.\n\n" +
            "A muchos de los que huyen se les muestra la realidad. La galaxia fuera de la alta corte no es el país de las maravillas sobre el que leían de niños. Se parece más a un cuento de hadas trágico.\n\n" +
            "Una criatura corrompida, viviendo de tiempo prestado. ¿Cómo pudo salir todo tan mal? La nave que eligió fue engullida por una grieta creada por imps que deseaban escapar tanto como ella. De pronto, una oleada de sangre se mezcló con el cielo carmesí; humanos e imps por igual fueron seccionados limpiamente. Mientras su visión empezaba a desvanecerse, una figura saltó para alejarse y otra se acercó en silencio. Un susurro, un objetivo, una nueva vida. Su <color=#9B3737>corazón</color> aún late.\n\n" +
            "No recordaba cómo había salido de aquella grieta. Durante un instante hubo voces, una mano extendida y la promesa de una vida que no había pedido. Después, el vacío. Despertó sobre una plataforma metálica cubierta de ceniza, rodeada por el resplandor de ríos de lava. Las ruinas se perdían bajo un techo de roca inmenso y el calor le abrasaba la garganta. Intentó incorporarse y descubrió que su cuerpo obedecía de una forma distinta: donde antes había debilidad, ahora había una energía inquietante, casi hambrienta. Bajo sus costillas seguía funcionando el corazón artificial de la alta corte, aunque cada latido parecía despertar también algo ajeno. Recordó las dos siluetas entre la sangre, el susurro y el propósito que no alcanzaba a comprender. No sabía si la habían salvado o si simplemente habían aplazado su final.\n\n" +
            "Se refugió entre restos de maquinaria hasta que oyó voces. Un pequeño grupo de viajeros cruzaba las plataformas superiores, vigilando a las criaturas que surgían del calor. Entre ellos avanzaba algo que le hizo detenerse: una planta viva entrelazada con un cuerpo mecánico. Cuando uno de los supervivientes reparó en la joven, ella salió de su escondite sin soltar las tijeras.\n\n" +
            "SEAMSTRESS: «Disculpen... ¿podrían decirme dónde estamos?»\n\n" +
            "Commando respondió, bajando ligeramente su arma:\n\n" +
            "COMMANDO: «En Profundidades Abisales. Estamos en un planeta llamado Petrichor V.»\n" +
            "SEAMSTRESS: «¿Petrichor V?»\n" +
            "COMMANDO: «Y todavía no encontramos cómo salir de él.»\n\n" +
            "La joven miró a la criatura vegetal.\n\n" +
            "SEAMSTRESS: «¿Y esa criatura...?»\n\n" +
            "Engineer respondió:\n\n" +
            "ENGINEER: «REX. Lo encontramos averiado aquí y conseguimos repararlo con una Batería de combustible.»\n\n" +
            "Seamstress observó las raíces que abrazaban el metal. Llevaba años escuchando que su propio corazón solo seguía latiendo gracias a una pieza que no había nacido con ella. Por primera vez, aquella dependencia no le pareció una vergüenza.\n\n" +
            "Los supervivientes le permitieron acompañarlos mientras buscaban el siguiente teletransportador. Seamstress no estaba acostumbrada a caminar entre desconocidos. En la alta corte siempre había alguien vigilando sus movimientos, recordándole cuándo debía descansar o qué actividades podían resultar peligrosas para su corazón. Aquellos viajeros, en cambio, parecían demasiado ocupados intentando sobrevivir como para preocuparse por sus modales o su procedencia. Engineer revisaba constantemente sus equipos, mientras los demás observaban los caminos que se extendían entre las plataformas y los ríos de lava. REX avanzaba cerca de ella, con sus raíces moviéndose entre las articulaciones metálicas. Seamstress lo observó durante largo rato. La combinación de planta y maquinaria le resultaba tan extraña como familiar.\n\n" +
            "En una de las pausas, se atrevió a acercarse. REX permanecía inmóvil junto a una estructura metálica, orientando sus hojas hacia el tenue resplandor que descendía desde las alturas. Seamstress se sentó a cierta distancia y dejó descansar las tijeras sobre sus rodillas. Recordó las largas tardes que había pasado cosiendo junto a las ventanas de su habitación, escuchando el funcionamiento constante de aquel corazón que los médicos habían colocado dentro de su pecho. Nunca había imaginado que encontraría algo parecido a sí misma en una planta.\n\n" +
            "Observó las uniones del cuerpo mecánico de REX. Aquella máquina no parecía limitar sus movimientos; era parte de su existencia. Por primera vez desde su transformación, Seamstress se preguntó si algún día podría mirar su propio cuerpo de la misma manera. No como el resultado de una desgracia, sino como algo con lo que todavía podía aprender a vivir.\n\n" +
            "Continuaron avanzando cuando el grupo terminó de descansar. A medida que se aproximaban al teletransportador, comenzaron a encontrar señales de criaturas cercanas: movimientos entre las estructuras, piedras desplazándose en las plataformas superiores y sonidos que se confundían con el rugido de la lava. Los supervivientes prepararon sus armas. Seamstress hizo lo mismo, aunque permaneció ligeramente detrás de REX.\n\n" +
            "El primer enfrentamiento fue breve. Unas criaturas habían descendido desde las rocas y bloqueaban el camino. REX lanzó una descarga de semillas que debilitó visiblemente su cuerpo. Seamstress lo advirtió inmediatamente: conocía demasiado bien el aspecto de alguien cuya vitalidad estaba disminuyendo. Sin embargo, cuando la planta volvió a atacar, recuperó parte de las fuerzas que había sacrificado. No parecía actuar desesperadamente. Sus movimientos eran calculados, como si hubiera aprendido a reconocer cuánto podía entregar y cuándo debía recuperarlo.\n\n" +
            "Seamstress desenvainó sus tijeras cuando otro enemigo se aproximó. Lo apartó con un corte y lanzó varias agujas para impedir que alcanzara a Engineer. El grupo consiguió despejar el camino sin sufrir heridas graves. Mientras los demás recogían sus equipos, la joven volvió a observar a REX.\n\n" +
            "Su propio corazón artificial había sido construido para impedir que muriera. Las habilidades que había adquirido después de su transformación, en cambio, podían consumir parte de aquella vida que tanto le había costado conservar. Hasta entonces había considerado ambas cosas contradictorias. Pero REX parecía convivir con esa misma contradicción sin dejar que definiera por completo su existencia.\n\n" +
            "Todavía no sabía cómo lograrlo.\n\n" +
            "Por eso, cuando reanudaron la marcha, decidió permanecer a su lado.\n\n" +
            "Engineer, que viajaba con los demás, examinó las lecturas del dron médico que supervisaba al equipo. Al principio creyó que había un error: la recuperación de REX no procedía de aquel dron, ni de los suministros que llevaban. Era su propio organismo, ayudado por su maquinaria y sus ataques, el que había restaurado la salud perdida. Las lecturas siguieron aumentando a lo largo de los combates: una cantidad modesta, luego otra, y otra más. Cuando el registro acumulado superó las mil unidades de salud efectivamente recuperada, Engineer dejó escapar un silbido de asombro. Seamstress, en cambio, miró sus manos. Durante su infancia le habían enseñado a proteger cada latido como si fuese el último. Sin embargo, un corazón —natural o artificial— no servía para guardar la vida inmóvil, sino para mantenerla en circulación. REX no estaba despreciando su existencia; estaba encontrando la manera de sostenerla después de cada esfuerzo. Ella comenzó a comprender que sobrevivir no consistía únicamente en no perder nada.\n\n" +
            "Cuando activaron el teletransportador, algo enorme respondió desde las profundidades del escenario. Seamstress no conocía el nombre de la criatura ni necesitaba conocerlo: bastó ver cómo el grupo retrocedía ante su fuerza. El combate exigió todo lo que habían aprendido. REX gastó salud para abrir una oportunidad, se mantuvo en movimiento y volvió a recuperarse mediante sus propias habilidades. Los demás protegieron sus flancos. Seamstress lanzó las tijeras, aprovechó el impulso para desplazarse y tejió una ráfaga de agujas alrededor del enemigo. Su corazón golpeaba con violencia bajo la tela rasgada. Por un momento volvió a oír, o creyó oír, la voz que le había ofrecido una segunda vida. No respondió. Aún no sabía qué pretendía aquella figura, pero sí sabía por qué estaba luchando ahora. Cuando el jefe cayó, lo que más le importó no fue la victoria: fue contar a los compañeros que seguían de pie y descubrir que nadie había quedado atrás.\n\n" +
            "Cuando el teletransportador terminó de cargarse, Seamstress permaneció junto a REX, observando a los supervivientes que recogían sus pertenencias. Todavía sentía el cansancio del combate y aquella extraña hambre que había despertado con su transformación. Pero ya no la confundía con una orden que debiera obedecer. Su cuerpo podía exigirle más de lo que estaba acostumbrada a entregar; seguía siendo ella quien decidía qué hacer con aquella fuerza.\n\n" +
            "REX extendió una de sus ramas hacia ella. Seamstress la sostuvo cuidadosamente, evitando las pequeñas espinas que crecían alrededor de las piezas metálicas.\n\n" +
            "Engineer se acercó para comprobar que ambos estuvieran bien.\n\n" +
            "ENGINEER: «Parece que hicieron un buen equipo.»\n\n" +
            "Seamstress sonrió ligeramente.\n\n" +
            "SEAMSTRESS: «Supongo que los dos tenemos experiencia manteniendo las cosas unidas.»\n\n" +
            "El técnico miró las raíces de REX, el corazón mecánico de la joven y las tijeras que llevaba al costado.\n\n" +
            "ENGINEER: «Sí. Aunque admito que sus métodos son bastante diferentes a los míos.»\n\n" +
            "Los demás comenzaron a entrar en el portal. Seamstress contempló por última vez aquel paisaje de lava y metal. Había llegado a Petrichor V sin comprender qué había ocurrido con su vida y todavía ignoraba quién la había transformado.\n\n" +
            "Pero había encontrado algo que jamás consiguió dentro de los muros de la alta corte: personas que no intentaban decidir por ella cómo debía vivir.\n\n" +
            "Engineer preguntó:\n\n" +
            "ENGINEER: «¿Vienes?»\n\n" +
            "La joven guardó sus tijeras y se acomodó el pequeño estuche de costura.\n\n" +
            "SEAMSTRESS: «Sí. Creo que todavía tengo algunas cosas que aprender.»\n\n" +
            "REX comenzó a avanzar hacia el teletransportador. Seamstress caminó a su lado.\n\n" +
            "No sabía si algún día regresaría a su hogar. Tampoco sabía si volvería a encontrarse con la figura de la grieta. Su nueva vida seguía llena de preguntas, pero aquellas preguntas ya no la obligaban a caminar sola.\n\n" +
            "Su corazón aún late.\n\n" +
            "Y ahora tiene razones para que siga haciéndolo.";

        /// <summary>
        /// Mirrors the Spanish field paragraph for paragraph but has no markup tags, so the refrain
        /// word "heart" appears as plain text where its Spanish counterpart is styled or colored.
        /// Dialogue uses curly quotation marks, which, unlike a straight double quote, need no
        /// backslash escape in a regular literal; apostrophes such as in "haven't" are ordinary
        /// characters. The same single-"\n" grouping keeps the three-line exchange together. Like
        /// the Spanish text, the string ends without a trailing newline.
        /// </summary>
        internal static readonly string EnglishLore =
            "SEAMSTRESS — THE PRICE OF KEEPING A HEART BEATING\n\n" +
            "Pale skin and fatigue. Signs of an illness spreading among the children of the high court. How unfortunate they are.\n\n" +
            "A sickly infant, frail and weak, cries while her parents weep as well. A tragic fate for these aging nobles: she is their only heir. Faced with an uncertain future, her heart still beats.\n\n" +
            "The illness can be cured with an artificial heart, but the procedure is dangerous for the very young. Only a few live long enough to undergo it.\n\n" +
            "A bedridden adolescent, her health deteriorating rapidly, clings to life with all her strength. She needs to survive one more week. Hanging by a thread, her heart still beats.\n\n" +
            "Even after treatment, the patients' lives remain much the same. With frequent maintenance and the risk of failure, traveling too far from home could mean death. Many adopt quiet pastimes, such as baking or sewing, but not everyone is content.\n\n" +
            "A restless seamstress, sustained by synthetic vitality, despises the walls surrounding her. She wants nothing to do with nobility. Everything is monotonous. Under cover of darkness, she stows away aboard a civilian vessel. Full of adrenaline, her heart still beats.\n\n" +
            "Many who run away are shown reality. The galaxy beyond the high court is not the wonderland they read about as children. It is more like a tragic fairy tale.\n\n" +
            "A corrupted creature, living on borrowed time. How could everything have gone so wrong? The vessel she chose was swallowed by a rift created by imps who were just as desperate to escape as she was. Suddenly, a spray of blood mingled with the crimson sky; humans and imps alike were cut cleanly apart. As her vision began to fade, one figure leaped away and another silently approached. A whisper, a purpose, a new life. Her heart still beats.\n\n" +
            "She could not remember how she had left that rift. For a moment there had been voices, an outstretched hand, and the promise of a life she had never asked for. Then, nothing. She awoke on an ash-covered metal platform, surrounded by the glow of rivers of lava. Ruins vanished beneath an enormous ceiling of rock, and the heat burned her throat. She tried to sit up and discovered that her body obeyed in a different way: where there had once been weakness, there was now an unsettling, almost hungry energy. Beneath her ribs, the artificial heart from the high court continued to function, although every beat seemed to stir something alien as well. She remembered the two silhouettes amid the blood, the whisper, and the purpose she had not understood. She did not know whether they had saved her or merely postponed her end.\n\n" +
            "She sheltered among the remains of machines until she heard voices. A small group of travelers crossed the upper platforms, watching the creatures emerging from the heat. Something moving alongside them stopped her in her tracks: a living plant entwined with a mechanical body. When one of the survivors noticed her, she stepped out of hiding without releasing her scissors.\n\n" +
            "SEAMSTRESS: “Excuse me... could you tell me where we are?”\n\n" +
            "Commando answered, lowering his weapon slightly:\n\n" +
            "COMMANDO: “In the Abyssal Depths. We're on a planet called Petrichor V.”\n" +
            "SEAMSTRESS: “Petrichor V?”\n" +
            "COMMANDO: “And we still haven't found a way off it.”\n\n" +
            "The young woman looked at the plant creature.\n\n" +
            "SEAMSTRESS: “And that one...?”\n\n" +
            "Engineer answered:\n\n" +
            "ENGINEER: “REX. We found it broken down here and managed to repair it using a Fuel Array.”\n\n" +
            "Seamstress watched the roots embracing the metal. For years she had been told that her own heart kept beating only because of a part she had not been born with. For the first time, that dependence did not seem shameful.\n\n" +
            "The survivors allowed her to travel with them as they searched for the next teleporter. Seamstress was not used to walking among strangers. At the high court, someone had always been watching her movements, reminding her when to rest or which activities might be dangerous for her heart. These travelers, however, seemed far too busy trying to survive to worry about her manners or where she had come from. Engineer checked his equipment constantly while the others watched the paths stretching between platforms and rivers of lava. REX moved nearby, its roots shifting between metal joints. Seamstress watched it for a long while. The combination of plant and machinery seemed both strange and familiar to her.\n\n" +
            "During a pause, she dared to approach. REX stood still beside a metal structure, turning its leaves toward the faint glow filtering down from above. Seamstress sat a short distance away and rested her scissors on her knees. She remembered the long afternoons spent sewing beside her bedroom windows, listening to the steady workings of the heart the doctors had placed inside her chest. She had never imagined finding something so much like herself in a plant.\n\n" +
            "She studied the connections in REX's mechanical body. The machine did not seem to restrict its movements; it was part of its existence. For the first time since her transformation, Seamstress wondered whether she might someday see her own body the same way. Not as the result of a tragedy, but as something she could still learn to live with.\n\n" +
            "They continued once the group had finished resting. As they approached the teleporter, signs of nearby creatures began to appear: movement between the structures, stones shifting on the upper platforms, and sounds almost lost beneath the roar of the lava. The survivors readied their weapons. Seamstress did the same, although she stayed a little behind REX.\n\n" +
            "Their first skirmish was brief. Several creatures descended from the rocks and blocked the path. REX launched a barrage of seeds that visibly weakened its body. Seamstress noticed immediately: she knew all too well what someone losing their vitality looked like. Yet when the plant attacked again, it recovered some of the strength it had sacrificed. It did not seem desperate. Its movements were deliberate, as though it had learned how much it could give and when it needed to recover.\n\n" +
            "Seamstress drew her scissors as another enemy approached. She drove it back with a cut and threw several needles to stop it from reaching Engineer. The group cleared the path without serious injuries. As the others gathered their equipment, the young woman looked at REX again.\n\n" +
            "Her own artificial heart had been built to keep her from dying. The abilities she had gained after her transformation, however, could consume some of the very life she had struggled so hard to preserve. Until then, she had regarded those two things as contradictory. But REX seemed to live with that same contradiction without allowing it to define its entire existence.\n\n" +
            "She did not yet know how to do the same.\n\n" +
            "That was why, when they resumed their journey, she chose to remain at its side.\n\n" +
            "Engineer, who was traveling with the others, examined the readings from the medical drone monitoring the team. At first he thought there must be an error: REX's recovery had not come from that drone or from the supplies they carried. Its own organism, aided by its machinery and attacks, had restored the health it lost. The readings kept rising through successive battles: a modest amount, then another, and another. When the running total passed one thousand points of health actually restored, Engineer let out an impressed whistle. Seamstress, however, looked at her hands. Throughout her childhood, she had been taught to guard every heartbeat as though it might be the last. Yet a heart, natural or artificial, was not meant to keep life perfectly still; it was meant to keep it circulating. REX was not throwing its existence away. It was finding a way to sustain it after every effort. She began to understand that survival did not simply mean never losing anything.\n\n" +
            "When they activated the teleporter, something enormous answered from the depths of the stage. Seamstress did not know the creature's name, nor did she need to: watching the group retreat before its strength was enough. The fight demanded everything they had learned. REX spent health to create an opening, kept moving, and recovered again through its own abilities. The others guarded its flanks. Seamstress threw her scissors, used their momentum to reposition herself, and wove a storm of needles around the enemy. Her heart hammered violently beneath the torn fabric. For a moment she heard—or thought she heard—the voice that had offered her a second life. She did not answer. She still did not know what that figure wanted, but she knew what she was fighting for now. When the boss fell, what mattered most to her was not the victory: it was counting the companions still standing and discovering that no one had been left behind.\n\n" +
            "When the teleporter finished charging, Seamstress remained beside REX, watching the survivors gather their belongings. She could still feel the exhaustion of battle and the strange hunger awakened by her transformation. But she no longer mistook it for an order she had to obey. Her body could demand more than she was accustomed to giving; she was still the one who decided what to do with that strength.\n\n" +
            "REX extended one of its branches toward her. Seamstress took it carefully, avoiding the little thorns growing around the metal parts.\n\n" +
            "Engineer came over to make sure they were both all right.\n\n" +
            "ENGINEER: “Looks like you made a good team.”\n\n" +
            "Seamstress smiled faintly.\n\n" +
            "SEAMSTRESS: “I suppose we both have experience keeping things together.”\n\n" +
            "The technician looked at REX's roots, the young woman's mechanical heart, and the scissors at her side.\n\n" +
            "ENGINEER: “Yes. Though I'll admit your methods are rather different from mine.”\n\n" +
            "The others began stepping into the portal. Seamstress looked one last time at the landscape of lava and metal. She had reached Petrichor V without understanding what had happened to her life, and she still had no idea who had transformed her.\n\n" +
            "But she had found something she had never had within the walls of the high court: people who did not try to decide for her how she should live.\n\n" +
            "Engineer asked:\n\n" +
            "ENGINEER: “Coming?”\n\n" +
            "The young woman put away her scissors and adjusted her little sewing kit.\n\n" +
            "SEAMSTRESS: “Yes. I think I still have a few things to learn.”\n\n" +
            "REX started toward the teleporter. Seamstress walked beside it.\n\n" +
            "She did not know whether she would ever return home. Nor did she know whether she would meet the figure from the rift again. Her new life was still full of questions, but those questions no longer forced her to walk alone.\n\n" +
            "Her heart still beats.\n\n" +
            "And now she has reasons to keep it beating.";
    }
}
