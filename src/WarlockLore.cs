/*
 * Holds fixed Spanish and English story text for the Warlock as string members of one static
 * class, with no methods or logic. Two short constants are heading markers, one per language.
 * SpanishLore is a log-style transcript marked up with style tags. The two continuation strings
 * tell the same six-chapter story, one in Spanish and one in English. None of the values change at
 * run time, so they can be read at any point once the type has been initialized.
 */
namespace UniversalSurvivorUnlocks;

/// <summary>
/// Static and internal, so the text needs no instance and can be reached only from inside this
/// assembly.
/// </summary>
internal static class WarlockLore
{
    /// <summary>
    /// Being const, these markers are fixed at compile time and can appear in switch cases or
    /// attribute arguments, which the static readonly strings below cannot. Both markers share the
    /// same dash framing, so the Spanish and English headings differ only in wording.
    /// </summary>
    internal const string UsuLoreStartSpanish = "-- CONTINUACIÓN USU: EL PRECIO DE LA LIBERTAD --";
    /// <summary>
    /// Keeps the same framing and wording order as the Spanish marker above, so the two headings
    /// stay parallel.
    /// </summary>
    internal const string UsuLoreStartEnglish = "-- USU CONTINUATION: THE PRICE OF FREEDOM --";

    /// <summary>
    /// Verbatim literal, so line breaks and blank lines are kept exactly as laid out in the source,
    /// and a backslash is not an escape. A straight double quote added here would have to be
    /// written twice, and the dialogue avoids that by using «» and 「」. The first cStack span closes
    /// after the review-fragment heading. Each cDeath span opens and closes on its own line. A
    /// second cStack span runs from the end-of-recording line to the closing rule. The error count
    /// of 7 matches the seven numbered entries below it, so adding or removing an entry means
    /// changing the count.
    /// </summary>
    internal static readonly string SpanishLore = @"<style=cStack>> El informe automatizado 5761726c6f636b ya está disponible en el registro del sitio 47617279204779676178.
> Consulta el registro 506174726f6e para obtener información adicional durante la revisión.
> Tipo de informe: transcripción generada automáticamente; perfiles de habla base: «Curly», «Succubus».
> - Origen: 456c64726974636820546f6d65 (artefacto de material desconocido n.º 4791).
> Prioridad: alta.
> Contenido del informe:

-- Inicio del fragmento marcado para revisión --</style>

¡Argh! ¡No puedo creer que [el captor] me haga esto! ¡Sin equipo, sin refuerzos, solo yo, arrojado a [el plano blanco] completamente solo! ¿En qué está pensando [el captor]? ¿Es una misión suicida?

Tengo que librarme de esto. Quizá podría decir que estoy enfermo. «Perdón, [mi captor], he caído [enfermo]. No puedo cumplir la misión, lo siento».

Como si eso fuera a funcionar. Tengo que hacer algo grande. Tal vez, si reúno suficientes almas, pueda liberarme de [el contrato]. O quizá... ¡quizá hasta podría acabar con [el captor]! ¡Sí! ¡Eso es! ¡Podría ser libre! Juro por mi ojo que jamás volveré a obedecer una orden de ese maldi—

<style=cDeath>「HOLA, PEQUEÑÍN」.</style>

Y-yo... ¡Hola, [mi captor]! ¿Cómo estás en esta hermosa [velada]?

<style=cDeath>「OH, MARAVILLOSAMENTE. AÚN MEJOR AHORA QUE VISITO A MI PEQUEÑA [MASCOTA] FAVORITA. ¿CÓMO VAN TUS PREPARATIVOS PARA LA MISIÓN?」</style>

Ah, sí, ¡la misión! Todo está listo para mi excursión a [el plano blanco]. Pero parece que me ha dado algo. Estoy tan enfermo que apenas puedo ponerme de pie. Tal vez podría pospo—

<style=cDeath>「ESPLÉNDIDO. PARTIRÁS CON EL PRIMER DESTELLO DE LA ESTRELLA ROJA」.</style>

P-por supuesto, [mi captor]... ¡Haré cuanto pueda para cumplir tu voluntad!

<style=cDeath>「HARÁS MUCHO MÁS QUE ESO. SI [el plano blanco] NO RECLAMA TU CADÁVER, TENDRÁS ÉXITO... O SERÁS CASTIGADO. NO QUERRÁS UN CASTIGO, ¿VERDAD, [JUGUETE]?」</style>

¡Por supuesto que no, [mi captor]! ¡Regresaré triunfante!

<style=cDeath>「¡OHOHO! ¡POR SUPUESTO QUE SÍ, MI QUERIDA [MASCOTA]! ME HARÁS SENTIR ORGULLO, ¿NO ES ASÍ? DEBO RETIRARME; TENGO OTRAS [MASCOTAS] QUE ATENDER. ¡TA-TA!」</style>

...Triunfante, de pie sobre tu cadáver reseco.

<style=cStack>-- Fin de la grabación --

-- Fin del fragmento marcado para revisión --

> ERRORES DE TRADUCCIÓN: 7
> 1> No se pudo traducir por completo [el captor].
> 2> No se pudo traducir por completo [el plano blanco].
> 3> No se pudo traducir por completo [mi captor].
> 4> No se pudo traducir por completo [enfermo].
> 5> No se pudo traducir por completo [el contrato].
> 6> No se pudo traducir por completo [velada].
> 7> No se pudo traducir por completo [mascota/juguete].

> Consulta el informe 57687920617265207468657365207265706f72742049447320736f206c6f6e67 para obtener el fragmento completo de audio.
==============================================================</style>";

    internal static readonly string SpanishContinuation = @"I. LAS ALMAS QUE FALTAN
Después de aquella conversación, Warlock dejó de preguntarse si su patrón pretendía enviarlo a morir. Lo sabía. Solo ignoraba a qué lugar terminaría llegando. Atravesó una sucesión de territorios desconocidos, siguiendo caminos que parecían conducir siempre a una nueva amenaza. No podía asegurar que aquel mundo fuera el llamado plano blanco; sus cielos, ruinas y criaturas no se parecían a nada que hubiera imaginado. Pero había descubierto algo útil: la muerte de sus enemigos alimentaba su Maná carmesí y, con los rituales adecuados, podía intentar retener algo más que energía. Almas. Quizá suficientes para quebrar el contrato. No sabía cuántas requería ni si su teoría era correcta. Aun así, empezó a contar. En los primeros enfrentamientos mataba para sobrevivir; después, cuando encontraba un camino libre, a veces se detenía ante la posibilidad de otro combate. Cincuenta. Ciento veinte. Doscientas. Cada cifra le parecía una victoria privada sobre quien lo llamaba mascota. Tras recorrer varias regiones y antes de alcanzar una nueva zona, llegó a quinientas. Sonrió al comprobarlo. El vínculo que lo aprisionaba, sin embargo, no había cedido lo más mínimo.

El siguiente lugar era rojo. No rojo como una bandera o un atardecer: rojo como una herida que nunca cerraba. El magma corría entre rocas ennegrecidas y construcciones abandonadas; el calor distorsionaba el aire, y una sola distracción cerca de aquellas corrientes podía acabar con él. Warlock no conocía el nombre de la región ni tenía manera de distinguirla de otro de los infiernos que tanto temía. Lo irritaba haber reunido quinientas almas sin encontrar todavía una respuesta. Mientras estudiaba una pasarela suspendida sobre la lava, divisó un pequeño grupo de soldados que avanzaba entre las ruinas. Eran cinco desconocidos con armamento gastado, cuerdas y mochilas demasiado pesadas. Por la manera en que se cubrían unos a otros, comprendió que pertenecían a una expedición organizada. Esperó entre las piedras, calculando si convenía evitarlos, robarles provisiones o dejar que lo condujeran hasta una salida. La tercera opción parecía la más provechosa.

II. UN FAVOR BAJO EL MAGMA
No tuvo que inventarse una presentación. Una sección de la pasarela se quebró bajo el peso de uno de los soldados y lo hizo caer a una plataforma inferior, a escasa distancia de la lava. Sus compañeros corrieron hacia el borde, pero el derrumbe les impedía alcanzarlo; varias criaturas empezaron a aproximarse atraídas por el ruido. Warlock contempló al hombre caído. Podía marcharse sin que nadie supiera que había estado allí. O podía comprar cinco voluntades agradecidas a cambio de un esfuerzo razonable. Eligió lo segundo. Un desplazamiento sangriento lo llevó hasta la plataforma inferior; su oleada sobrenatural atravesó a los perseguidores, y el soldado pudo aferrarse a la cuerda que sus compañeros habían conseguido bajar. Una vez a salvo, los cinco apuntaron sus armas hacia el pequeño hechicero. Warlock levantó las manos, indignado.

WARLOCK: «¡Acabo de salvarle la vida! ¿Así reciben aquí a quienes intentan ayudar?»

La explicación del herido bastó para que las armas descendieran. El que parecía dirigirlos le preguntó quién era y qué hacía solo en semejante lugar.

WARLOCK: «Busco una salida. Como ustedes, supongo.»

No era mentira; simplemente dejaba fuera lo importante. Lo invitaron a acompañarlos hasta el teletransportador que los llevaría al siguiente sector y, desde allí, a su campamento. Warlock aceptó con una cortesía casi excesiva. Antes de ponerse en marcha, se inclinó discretamente sobre los cuerpos de las criaturas que había eliminado. El tenue resplandor carmesí desapareció entre sus dedos antes de que alguien pudiera preguntarle qué estaba haciendo.

III. COMPAÑEROS INESPERADOS
La compañía resultó más útil de lo previsto. Los soldados conocían rutas seguras, improvisaban reparaciones y compartían sus escasas provisiones sin exigirle explicaciones sobre su aspecto o su magia. Seguían mirándolo con curiosidad, desde luego, pero lo habían visto arriesgarse por uno de los suyos. Durante el avance, Warlock maldecía a las criaturas más resistentes y se desplazaba entre los ataques para abrirles paso. Cuando terminaba un combate, fingía recuperar fuerzas mientras realizaba pequeños rituales a espaldas del grupo. Las almas seguían sumándose a las quinientas que ya había reunido. Un soldado le preguntó una vez por qué se demoraba junto a los enemigos caídos.

WARLOCK: «Necesito reponer mi magia.»

Era una verdad incompleta y por eso mismo fácil de creer. No tardaron en tratarlo como a un integrante de la expedición. A Warlock le convenía. Lo que no había previsto era acostumbrarse a que alguien vigilara también su espalda.

IV. EL PRECIO DE ELEGIR
Cuando localizaron el teletransportador, la región pareció reaccionar a su activación. Entre el calor y las sombras apareció un Señor de los diablillos, enorme y capaz de desaparecer de un punto para surgir en otro antes de que los soldados pudieran seguirlo con la mirada. Warlock reconoció en aquella criatura una oportunidad que no pensaba perder. Si quinientas almas no bastaban, quizá el poder de un señor del Plano Rojo inclinara por fin la balanza. La batalla dispersó al grupo. Un soldado cayó contra una columna rota, aturdido, mientras la criatura preparaba el siguiente golpe. Nadie tuvo tiempo de pedir ayuda. Warlock estaba en posición de intervenir; también de dejar que el enemigo terminara su trabajo y recoger después otra alma. La voz de su patrón surgió entre sus pensamientos, suave y complacida:

VOZ DEL PATRÓN: 「DÉJALO MORIR, PEQUEÑA MASCOTA. UNA MÁS. TAN FÁCIL.」

Durante un instante, el hechicero se quedó inmóvil. Después vio al hombre intentar incorporarse, sin siquiera advertir lo que se aproximaba. Warlock maldijo entre dientes y se interpuso en un destello carmesí. Su ataque desvió la atención del monstruo el tiempo suficiente para que los otros soldados recuperaran al herido. No supo si lo había hecho porque aún necesitaba a aquellos compañeros o porque, por una vez, la posibilidad de obtener otra alma le había resultado insoportable. Ni siquiera se permitió pensarlo: volvió a combatir. Entre todos derrotaron al Señor de los diablillos. Los soldados celebraron seguir vivos; Warlock buscó entre los restos del enemigo una promesa de poder que su contrato se negaba a confirmar.

Cuando el teletransportador terminó de cargarse, el portal quedó abierto entre las ruinas abrasadas. Warlock lo miró con la misma desconfianza que había dedicado a cada lugar de aquel planeta. Uno de los soldados, todavía magullado, se acercó y le dio una palmada en el hombro.

SOLDADO HERIDO: «Vamos, pequeño. Ya pasamos demasiado tiempo en este infierno.»
WARLOCK: «¿Adónde lleva eso?»
SOLDADO HERIDO: «Al siguiente sector. Nuestro campamento está allí; tendrás dónde descansar.»

El hechicero volvió la vista al magma, a los cuerpos y a las piedras calcinadas. Había acumulado quinientas almas antes de llegar y muchas más desde entonces. Seguía sin ser libre. Sin embargo, los desconocidos que había salvado le ofrecían algo que su patrón nunca le había concedido sin una amenaza: la posibilidad de decidir si quería acompañarlos. Ocultó sus reservas de energía y cruzó el portal detrás de ellos.

V. SOSPECHAS EN EL CAMPAMENTO
En el campamento, los soldados relataron la expedición con entusiasmo. Hablaron de la pasarela derrumbada, de la criatura que había surgido junto al teletransportador y del pequeño hechicero cuyas maldiciones les habían permitido regresar. Le ofrecieron comida, un lugar junto al fuego y la posibilidad de continuar viajando con ellos. Warlock recibió los agradecimientos con una cortesía ensayada, sorprendido de lo fácil que resultaba obtener confianza cuando los demás solo conocían la mitad de la historia. No todos celebraban, sin embargo. Desde una plataforma alejada, Huntress observaba al recién llegado y la atención excesiva que dedicaba a quienes lo rodeaban. Bandit, apoyado cerca de ella, hacía girar una moneda entre sus dedos. Conocía el valor de una primera impresión cuidadosamente preparada. Captain vigilaba el movimiento del campamento cuando reparó en las miradas de ambos. Preguntó en voz baja:

CAPTAIN: «¿Algún problema?»

Huntress no apartó los ojos del hechicero.

HUNTRESS: «Todavía no lo sé.»

Bandit guardó la moneda.

BANDIT: «El pequeño sabe ganarse a la gente. Eso no significa que haya venido a hacer amigos.»

Captain observó cómo uno de los soldados entregaba una ración de comida a Warlock.

CAPTAIN: «Entonces averigüemos qué busca.»

Ninguno se acercó a interrogarlo. Se limitaron a observar desde lejos. Warlock no oyó una palabra de aquella conversación y, durante unos instantes, casi consiguió creer que realmente había encontrado un lugar entre los demás.

VI. LA VOZ DEL CONTRATO
La noche trajo de vuelta la voz que tanto detestaba. Los soldados dormían cerca de las hogueras y Warlock examinaba, bajo su ropa, la energía reunida durante el viaje.

VOZ DEL PATRÓN: 「QUINIENTAS ANTES DE LLEGAR A ESE LUGAR TAN ENCANTADOR... Y LUEGO UN SEÑOR DEL PLANO ROJO. QUÉ ORGULLOSA ESTOY DE MI PEQUEÑA MASCOTA.」

El hechicero apretó los dientes.

WARLOCK: «Entonces libérame.»

Una risa breve contestó a su exigencia.

VOZ DEL PATRÓN: 「¿LIBERARTE? QUERIDO, SIGUES BUSCANDO EL NÚMERO CORRECTO. PERO HOY DEJASTE ESCAPAR UN ALMA QUE TENÍAS DELANTE.」

Warlock recordó al soldado caído bajo la sombra del Señor.

WARLOCK: «Lo necesitábamos vivo para ganar.»
VOZ DEL PATRÓN: 「POR SUPUESTO. Y AHORA TODOS TE QUIEREN. TE DAN REFUGIO, COMIDA, CONFIANZA... IMAGINA CUÁNTO PODRÍAS OBTENER SI DEJARAS DE CONTAR SOLO A TUS ENEMIGOS.」

Warlock levantó la vista hacia los hombres y mujeres que descansaban. Había ganado su confianza mediante un rescate calculado; luego había arriesgado su propia vida por uno de ellos sin que se lo pidieran.

WARLOCK (MURMURANDO): «No voy a matarlos mientras duermen.»
VOZ DEL PATRÓN: 「¿MIENTRAS DUERMEN? ¡QUÉ RESPUESTA TAN ESPECÍFICA! NO TE ORDENO NADA, PEQUEÑO. PUEDES ELEGIRLO TÚ MISMO.」

La voz se retiró, satisfecha. Warlock cerró la mano hasta extinguir el último brillo carmesí. Nadie en el campamento conocía su contrato ni las cuentas que ocultaba. Tampoco él entendía por qué había salvado a aquel soldado la segunda vez. Por primera vez, el problema no era cuántas almas necesitaba. El problema era de qué lado terminaría poniéndose cuando la próxima decisión no le permitiera seguir fingiendo.";

    /// <summary>
    /// Has the same six-chapter layout as SpanishContinuation. Spoken lines use curly quotes and
    /// plain apostrophes, which a verbatim literal accepts as written; a straight double quote
    /// would have to be doubled. Blood Dash, Eldritch Surge, Crimson Mana and Imp Overlord appear
    /// in the Spanish text as desplazamiento sangriento, oleada sobrenatural, Maná carmesí and
    /// Señor de los diablillos. Apart from capitals, these Spanish names match the ones registered
    /// in WarlockSkillLocalization, so renaming a skill there calls for the same change in the
    /// Spanish story.
    /// </summary>
    internal static readonly string EnglishContinuation = @"I. THE MISSING SOULS
After that conversation, Warlock stopped wondering whether his patron intended to send him to his death. He knew the answer. What he did not know was where he would end up. He crossed one unfamiliar region after another, following paths that always seemed to lead to fresh danger. He could not tell whether this world was the so-called white plane; its skies, ruins, and creatures resembled nothing he had imagined. But he had discovered something useful: killing his enemies replenished his Crimson Mana, and through the right rituals he might be able to hold on to something more than energy. Souls. Perhaps enough to break his contract. He had no idea how many he needed, or whether his theory was correct. Still, he began counting. In his earliest battles, he killed to survive; later, even when the path was clear, he sometimes stopped at the prospect of another fight. Fifty. One hundred and twenty. Two hundred. Every number felt like a private victory over the one who called him a pet. After traveling through several regions, and before reaching another, his count reached five hundred. He smiled. The bond that held him captive, however, had not weakened in the slightest.

The next place was red. Not red like a flag or a sunset: red like a wound that would never close. Magma flowed between blackened rocks and abandoned structures; heat twisted the air, and a single misstep near those currents could end him. Warlock did not know the region's name, nor could he distinguish it from any other hell he had feared. It infuriated him to have gathered five hundred souls without finding an answer. While studying a walkway suspended over the lava, he spotted a small group of soldiers moving through the ruins. Five strangers carried battered weapons, ropes, and packs far too heavy for them. The way they watched one another's backs suggested an organized expedition. Warlock hid among the rocks, considering whether to avoid them, steal their supplies, or let them lead him to a way out. The third possibility seemed the most profitable.

II. A FAVOR BENEATH THE MAGMA
He did not need to invent an introduction. A section of the walkway snapped beneath one soldier, sending him tumbling onto a lower platform dangerously close to the lava. His companions rushed to the edge, but the collapse prevented them from reaching him; several creatures approached, drawn by the noise. Warlock studied the fallen man. He could leave without anyone knowing he had been there. Or he could purchase the gratitude of five people for a reasonable amount of effort. He chose the latter. A Blood Dash carried him to the lower platform; his Eldritch Surge pierced the approaching creatures, and the soldier grabbed the rope his companions finally managed to lower. Once everyone was safe, five weapons turned toward the little spellcaster. Warlock raised his hands in outrage.

WARLOCK: “I just saved his life! Is that how you greet someone trying to help?”

The injured soldier's account was enough to make the others lower their weapons. Their apparent leader asked who he was and why he had come here alone.

WARLOCK: “I'm looking for a way out. Just like you, I assume.”

It was not a lie; it merely omitted the important part. They invited him to travel with them to the teleporter that would take them to the next region and, from there, their camp. Warlock accepted with almost excessive courtesy. Before leaving, he discreetly bent over the bodies of the creatures he had killed. A dim crimson glow vanished between his fingers before anyone could ask what he was doing.

III. UNEXPECTED COMPANIONS
The company proved more useful than expected. The soldiers knew safer routes, improvised repairs, and shared their meager provisions without demanding explanations for his appearance or his magic. Of course they still looked at him curiously, but they had seen him risk himself for one of their own. As they advanced, Warlock hexed the toughest creatures and slipped between attacks to clear a path. After each fight, he pretended to recover his strength while performing small rituals behind the group's backs. More souls joined the five hundred he had already collected. Once, a soldier asked why he lingered near fallen enemies.

WARLOCK: “I need to replenish my magic.”

It was an incomplete truth, which made it easy to believe. Soon they treated him as a member of the expedition. That suited him just fine. What he had not expected was to grow used to someone watching his back, too.

IV. THE PRICE OF CHOOSING
When they located the teleporter, the region seemed to react to its activation. An Imp Overlord emerged through the heat and shadows, enormous and able to disappear from one place and reappear in another before the soldiers could follow its movements. Warlock recognized an opportunity he had no intention of wasting. If five hundred souls were not enough, perhaps the power of a lord of the Red Plane would finally tip the balance. The battle scattered the group. One soldier was hurled against a broken pillar and lay stunned while the creature prepared another blow. Nobody had time to call for help. Warlock could intervene; he could also let the enemy finish the job and claim another soul afterward. His patron's voice arose inside his mind, soft and pleased:

PATRON'S VOICE: “LET HIM DIE, LITTLE PET. ONE MORE. SO EASY.”

For a moment, the spellcaster froze. Then he saw the man struggle to rise, unaware of what was bearing down on him. Warlock cursed under his breath and threw himself between them in a crimson flash. His attack drew the monster's attention long enough for the other soldiers to pull the injured man away. He did not know whether he had acted because he still needed those companions or because, for once, the idea of claiming another soul had become unbearable. He would not let himself dwell on it. He fought on. Together they brought down the Imp Overlord. The soldiers celebrated being alive; Warlock searched the remains for a promise of power his contract stubbornly refused to confirm.

When the teleporter finished charging, its portal opened among the scorched ruins. Warlock regarded it with the same suspicion he had shown every unfamiliar place on this planet. One of the soldiers, still bruised, approached and patted him on the shoulder.

INJURED SOLDIER: “Come on, little fellow. We've spent enough time in this hell.”
WARLOCK: “Where does that thing lead?”
INJURED SOLDIER: “The next region. Our camp is there. You'll have somewhere to rest.”

The spellcaster looked back at the magma, the bodies, and the blackened stone. He had gathered five hundred souls before arriving, and many more since. He was still not free. Yet the strangers he had saved were offering him something his patron had never granted without a threat: the chance to decide whether to go with them. He concealed his reserves of energy and walked through the portal behind the soldiers.

V. SUSPICIONS AT CAMP
At camp, the soldiers recounted their expedition with enthusiasm. They spoke of the collapsed walkway, the creature that had emerged near the teleporter, and the little spellcaster whose curses had helped them return alive. They offered him food, a place by the fire, and the chance to keep traveling with them. Warlock accepted their thanks with practiced courtesy, surprised at how easily trust could be earned when others knew only half the story. Not everyone was celebrating, however. From a distant platform, Huntress watched the newcomer and the excessive attention he paid to those around him. Bandit, leaning nearby, rolled a coin between his fingers. He knew the value of a carefully crafted first impression. Captain was overseeing movement through the camp when he noticed their exchanged glances. He asked quietly:

CAPTAIN: “Something wrong?”

Huntress did not take her eyes off the spellcaster.

HUNTRESS: “I don't know yet.”

Bandit pocketed the coin.

BANDIT: “The little guy knows how to win people over. Doesn't mean he came here to make friends.”

Captain watched a soldier hand Warlock a serving of food.

CAPTAIN: “Then let's find out what he's after.”

None of them approached to question him. They simply watched from afar. Warlock heard none of their conversation, and for a few moments he almost managed to believe that he truly had found a place among the others.

VI. THE VOICE OF THE CONTRACT
Night brought back the voice he loathed so much. The soldiers slept near the fires while Warlock examined the energy gathered during his journey, concealed beneath his clothing.

PATRON'S VOICE: “FIVE HUNDRED BEFORE YOU REACHED THAT CHARMING PLACE... AND THEN A LORD OF THE RED PLANE. I'M SO PROUD OF MY LITTLE PET.”

The spellcaster clenched his teeth.

WARLOCK: “Then set me free.”

A brief laugh answered him.

PATRON'S VOICE: “FREE YOU? DEAR, YOU'RE STILL SEARCHING FOR THE RIGHT NUMBER. BUT TODAY YOU LET A SOUL SLIP AWAY RIGHT IN FRONT OF YOU.”

Warlock remembered the soldier sprawled beneath the Overlord's shadow.

WARLOCK: “We needed him alive to win.”
PATRON'S VOICE: “OF COURSE. AND NOW THEY ALL LOVE YOU. SHELTER, FOOD, TRUST... IMAGINE WHAT YOU COULD GAIN IF YOU STOPPED COUNTING ONLY YOUR ENEMIES.”

Warlock looked toward the sleeping men and women. He had won their trust with one calculated rescue; then he had risked his own life for one of them without being asked.

WARLOCK (MUTTERING): “I'm not going to kill them in their sleep.”
PATRON'S VOICE: “IN THEIR SLEEP? WHAT A DELIGHTFULLY SPECIFIC ANSWER! I'M NOT ORDERING YOU TO DO ANYTHING, LITTLE ONE. YOU CAN CHOOSE FOR YOURSELF.”

The voice withdrew, satisfied. Warlock closed his fist until the last crimson glow went out. No one at camp knew about his contract or the tally he kept hidden. Even he did not understand why he had saved that soldier the second time. For the first time, the problem was not how many souls he needed. The problem was which side he would choose when his next decision left him no room to keep pretending.";
}
