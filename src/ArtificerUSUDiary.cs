/*
 * Builds an extra diary entry for the Artificer log, told from the point of view of whoever freed
 * her. RecordForProfile stores one normalized rescuer name per profile in a small text file.
 * Append later reads that file for the first local user's profile and adds a fixed prelude, a
 * rescuer-specific scene and a fixed ending to the notes text it is given, in Spanish or English.
 * The two methods share only the file path from PathForProfile and the keys of the scene
 * dictionaries. A profile's entry can only appear after RecordForProfile has run for that same
 * profile id.
 */
using System;
using System.Collections.Generic;
using System.IO;
using RoR2;

namespace UniversalSurvivorUnlocks
{
    /// <summary>
    /// All members are static and the class keeps no mutable state, so the text files on disk are
    /// the only link between recording and display.
    /// </summary>
    internal static class ArtificerUSUDiary
    {
        /// <summary>
        /// Spanish prelude that opens every entry, whoever the rescuer was. It ends as the narrator
        /// raises her eyes toward the figure in front of her, and each rescuer scene in Es picks up
        /// from that moment.
        /// </summary>
        private const string PrefixEs =
@"Nos enseñaron a mirar hacia las estrellas sin confundir la distancia con lo imposible. Para la Alta Corte, la Tierra Prometida no era únicamente una esperanza: era un lugar que podía encontrarse. La ciencia nos proporcionaba herramientas; la convicción, la voluntad de seguir buscando. La Casa del Más Allá exploraba regiones que otros apenas se atrevían a considerar. Nuestro traje ENV podía adaptarse a condiciones extremas. Recuerdo nuestro propósito y las posibilidades más allá de los mapas conocidos. Pero no recuerdo el instante exacto en que perdí mi libertad. Entre aquellos recuerdos y mi prisión existe una interrupción que no puedo explicar.

No sé cuánto tiempo permanecí encerrada. Al principio intenté comprender el fenómeno. No sentía dolor y no podía mover un solo músculo, pero mis pensamientos continuaban. Observaba un extraño establecimiento a través de una barrera. Había objetos desconocidos, luces que no sabía interpretar y una criatura singular que parecía formar parte del lugar. Algunas veces distinguía figuras que se aproximaban; otras, el establecimiento permanecía vacío durante intervalos imposibles de medir. Intenté contar esos momentos, pero carecía de una referencia fiable. ¿Habían transcurrido horas? ¿Años? No sabía si el tiempo estaba detenido para mí o si simplemente había dejado de experimentarlo como antes. Pensar era lo único que todavía podía hacer.

Volví una y otra vez a mis recuerdos: las enseñanzas de la Alta Corte, la Casa del Más Allá, los principios de nuestra exploración. Repasaba cuanto sabía sobre energía, materia y fenómenos temporales buscando alguna explicación. No podía utilizar instrumentos, comprobar el estado de mi traje ni siquiera cerrar los ojos cuando quisiera. La incertidumbre terminó siendo más difícil que la inmovilidad. Había dedicado mi existencia a descubrir lo inalcanzable y ahora ni siquiera podía extender una mano. Llegué a temer que mis pensamientos fueran lo último que conservaría de mí misma. Si todavía podía recordar quién era, aquella prisión no me lo había arrebatado todo.

En algún momento una figura se detuvo frente al cristal. La vi examinar el mecanismo cercano. Un resplandor atravesó la barrera. Intenté moverme por reflejo y esta vez mi cuerpo respondió. La prisión estaba cediendo.

La barrera desapareció. Caí.

Mis rodillas y mis manos golpearon el suelo. Sentí la piedra fría, el peso de mi cuerpo y el aire llenando mis pulmones. Intenté levantarme, pero mis extremidades temblaban. Permanecí sobre las manos, respiré y cerré los ojos por voluntad propia. El movimiento más sencillo resultaba extraordinario. Solo entonces levanté la mirada hacia quien estaba frente a mí.";

        /// <summary>
        /// English counterpart of PrefixEs. Append places it after the heading and before the
        /// rescuer scene, separated by a blank line.
        /// </summary>
        private const string PrefixEn =
@"We were taught to look toward the stars without mistaking distance for impossibility. To the High Court, the Promised Land was not merely a hope: it was a place to be found. Science gave us the means; conviction gave us the will to seek. The House Beyond explored regions others barely dared consider. Our ENV suits could adapt to hostile conditions. I remember our purpose and the possibilities beyond known maps. But I cannot remember the exact moment I lost my freedom. There is a gap between those memories and my prison that I cannot explain.

I do not know how long I was trapped. At first I tried to understand the phenomenon. I felt no pain and could not move a muscle, yet my thoughts continued. Beyond the barrier was a strange establishment: unfamiliar objects, incomprehensible lights, and an unusual creature that seemed to belong there. Sometimes figures approached; at other times the place was empty for immeasurable intervals. I tried counting, but had no reliable reference. Hours? Years? I could not tell whether time had stopped for me or whether I simply no longer experienced it as before. Thinking was all I could do.

I returned to my memories again and again: the High Court's teachings, the House Beyond, the principles of our exploration. I reviewed all I knew of energy, matter and temporal phenomena, looking for an explanation. I could not use instruments, check my suit or even close my eyes at will. Uncertainty became harder to bear than stillness. I had devoted myself to reaching the unreachable, yet could not stretch out my hand. I feared that my thoughts might be all I had left. If I could still remember who I was, the prison had not taken everything.

At some point a figure stopped before the crystal and examined a nearby mechanism. Light spread across the barrier. I tried to move instinctively—and this time my body obeyed. The prison was giving way.

The barrier vanished. I fell.

My knees and hands struck the floor. I felt cold stone, the weight of my body and air filling my lungs. I tried to stand, but my limbs trembled. I stayed on my hands, breathed, and closed my eyes of my own will. The simplest movement felt extraordinary. Only then did I raise my head toward the figure standing before me.";

        /// <summary>
        /// Spanish closing paragraph, appended after the rescuer scene or after the fallback text
        /// when the stored rescuer has no scene.
        /// </summary>
        private const string EndingEs =
@"Atravesé el portal. Durante un instante perdí toda referencia del espacio, hasta que el suelo volvió a aparecer bajo mis pies. Ante mí se extendía un paisaje desconocido: vegetación extraña, formaciones rocosas y estructuras que no podía identificar. Mi traje ENV volvió a registrar el ambiente. No sabía dónde estaba ni tenía motivos para creer que aquel mundo fuera la Tierra Prometida. Había recuperado mi libertad, pero no las respuestas. Observé el horizonte. Esta vez, al menos, podía explorarlo.";

        /// <summary>
        /// English closing paragraph, used in the same place as EndingEs when spanish is false.
        /// </summary>
        private const string EndingEn =
@"I stepped through the portal. For a moment I lost every sense of space, until solid ground returned beneath my feet. An unfamiliar landscape stretched before me: strange vegetation, rock formations and structures I could not identify. My ENV suit began recording the environment again. I did not know where I was, nor did I have reason to believe this world was the Promised Land. I had regained my freedom, but not my answers. I looked toward the horizon. This time, at least, I could explore it.";

        /// <summary>
        /// Spanish rescuer scenes keyed by display name. The comparer ignores case, so a stored
        /// "commando" still finds "Commando". NormalizeBody also uses this dictionary as the list
        /// of accepted names: only its keys can be recorded, and every other value becomes
        /// "Unknown".
        /// </summary>
        private static readonly Dictionary<string, string> Es = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            {"Commando","Un soldado con casco y dos pistolas bajó las armas al verme caer. Se arrodilló a cierta distancia.\n—¿Puedes oírme?\nIntenté responder, pero apenas me salía la voz.\n—Está bien. No intentes levantarte todavía.\nEsperó hasta que conseguí sostenerme sobre una rodilla.\n—...Sí.\n—Bien. Tómate tu tiempo.\nPoco después pude ponerme en pie y comprobar que mi traje respondía.\n—¿Qué le hiciste a esa prisión?\n—Activé un mecanismo con unas monedas. No sabía que había alguien dentro.\n—No comprendo cómo funcionaba.\n—Yo tampoco. Llegué por un portal. Puedo enseñarte la salida.\n—¿Quién eres?\n—Commando. Estamos investigando la desaparición de una nave y buscando supervivientes.\n—Yo también pertenecía a una expedición.\n—Entonces hablaremos cuando estemos fuera.\nLo acompañé hasta el portal. No conocía al soldado, pero había esperado a que pudiera caminar antes de pedir respuestas."},
            {"Huntress","Cuando conseguí levantar la mirada, distinguí una figura femenina sosteniendo un arco desconocido. Había retrocedido al desaparecer la barrera y me observaba desde unos pasos de distancia.\n—¿Puedes moverte?\nIntenté responder, pero mi garganta apenas produjo un sonido. Me apoyé sobre una mano y traté de incorporarme. El brazo cedió.\n—No te esfuerces.\nMantuvo su posición y vigiló el establecimiento mientras yo recuperaba el aliento.\n—...Sí.\n—Bien.\nNo añadió nada más. Cuando conseguí sostenerme sobre ambas piernas, bajó ligeramente el arco.\n—¿Estás herida?\n—No... lo creo.\n—Compruébalo antes de caminar.\nComprobé los indicadores de mi traje ENV. Algunas funciones tardaron en responder.\n—¿Has sido tú quien me liberó?\n—Sí.\n—¿Cómo lo conseguiste?\n—Había un mecanismo. Utilicé unas monedas.\nObservé el lugar donde había estado el cristal.\n—No sé cuánto tiempo permanecí dentro.\n—¿Recuerdas cómo llegaste?\n—No.\nLa mujer guardó silencio. No insistió.\n—¿Quién eres?\n—Huntress.\n—Soy una Herald de la Casa del Más Allá.\nNo pareció reconocer el nombre.\n—¿Por qué me liberaste?\nLa cazadora me observó unos instantes.\n—Estoy buscando supervivientes.\n—¿Supervivientes?\n—Una nave desapareció en este sector. Nos enviaron a investigar.\nMiré el cristal vacío.\n—No pertenezco a esa nave.\n—Ya veo.\n—¿Eso cambia algo?\n—No. Estabas atrapada.\nHuntress señaló un portal luminoso a cierta distancia.\n—Por ahí entré. Podemos salir cuando estés preparada.\n—Entonces te acompañaré.\nAsintió.\n—Mantente cerca.\nLa seguí hacia el portal, recuperando poco a poco el ritmo de mis movimientos. No me había interrogado ni exigido confianza: me dejó decidir."},
            {"Bandit","Un hombre con sombrero y escopeta retrocedió de un salto al verme caer.\n—¡Por todos los créditos! ¡Había alguien ahí dentro!\nNo podía sostenerme. Él bajó el arma.\n—Eh... ¿señorita? ¿Está viva?\nMoví lentamente una mano.\n—Bien, buena señal. Ya creía que había tirado diez monedas a la basura. Quiero decir... ¡enhorabuena por su libertad!\n—...¿Monedas?\n—Y ni siquiera traían instrucciones.\nEsperó, incómodo, mientras recuperaba el equilibrio. Cuando pude levantarme, seguía mirando el mecanismo vacío.\n—¿Esperabas encontrar algo distinto?\n—Por ese precio, un cofre lleno de tesoros.\n—¿Me liberaste sin saber qué contenía?\n—¡Lo importante es que funcionó! Soy Bandit.\n—Artificer. Necesito salir de aquí.\n—Eso sí puedo arreglarlo. Hay un portal por donde entré.\n—¿Y después?\n—Después debo regresar con cierta gente empeñada en vigilarme.\n—¿Vigilarte?\n—Una confusión sobre un pasaje, unas propiedades ajenas... nada importante.\n—Empiezo a comprender.\n—¡Me juzgas muy rápido, señorita!\nLo acompañé hacia el portal. No confiaba del todo en aquel hombre, y cada respuesta suya me daba nuevas razones para desconfiar. Pero conocía una salida y, por una vez, parecía decir la verdad."},
            {"MUL-T","Una máquina pesada emitió varios pitidos de alarma. Sus sensores me siguieron mientras caía y un brazo mecánico quedó inmóvil a mi alcance.\n—...Gracias.\n—BIP-BIP.\nMe apoyé en la superficie que ofrecía. Permaneció estable hasta que pude ponerme de pie.\n—¿Tú me has liberado?\n—BIP. [Señala el mecanismo desactivado.]\n—¿Puedes comprenderme?\n—BIP-BIP. [Inclina sus sensores.]\n—No reconozco tu tecnología. ¿Quién te fabricó?\nLa unidad emitió un sonido breve y se reorientó.\n—Perdona. Supongo que puede esperar.\n—BIP. [Señala un portal luminoso.]\n—¿Por ahí llegaste?\n—BIP-BIP.\n—Entonces enséñame el camino.\nLa seguí con pasos cautelosos. No usaba palabras, pero sus movimientos parecían deliberados; sus sensores vigilaban que no perdiera el equilibrio."},
            {"Engineer","Un hombre equipado con herramientas se apartó del cristal al desaparecer. Dejó de examinar la estructura al verme caer.\n—¡Oh! ¡Había una persona dentro! Espera, no te esfuerces. ¿Puedes mover los dedos?\nLos moví lentamente.\n—Bien. Eso es bueno. Recupera primero el equilibrio.\n—...¿Qué ocurrió?\n—Activé un mecanismo. No entiendo bien cómo.\nEsperó hasta que conseguí incorporarme y comprobar mi traje.\n—¿Eres investigador?\n—Ingeniero. Aunque aquí las dos cosas parecen ir de la mano.\n—¿Comprendes qué clase de prisión era esa?\n—No. Y no pienso fingir que sí.\n—Entonces compartimos la misma incertidumbre.\n—Tu traje también es interesante. ¿Sigue funcionando?\n—Sus sistemas comienzan a responder. Es tecnología de la Alta Corte.\n—No conozco ese diseño. Tengo más instrumentos fuera de aquí, pero primero debemos salir.\n—Entonces tendremos mucho que estudiar.\nAbandonamos el mecanismo atrás y avanzamos hacia el portal, compartiendo preguntas que ninguno podía responder."},
            {"Loader","Una mujer con enormes guanteletes metálicos retrocedió al verme caer y se inclinó hacia mí, pero retiró las manos al comprobar su tamaño.\n—¡Eh, cuidado! ¡Maldición! No esperaba que saliera alguien.\nIntenté incorporarme sin éxito.\n—Espera. Mejor no te sujeto con esto. Tómate tu tiempo.\n—...No puedo...\n—No me voy a ninguna parte.\nCuando recuperé las fuerzas, conseguí sostenerme sobre ambas piernas.\n—Gracias por esperar.\n—¡De nada! Vaya susto me diste.\n—También ha sido inesperado para mí.\n—¿Cuánto tiempo llevabas ahí?\n—No lo sé. ¿Sabes cómo salir?\n—Sí, entré por un portal. ¿Puedes caminar?\n—Puedo intentarlo.\n—Bien. Y si algo se derrumba, déjame ocuparme.\n—Con esos guanteletes, no pienso discutirlo.\nCaminé tras ella hasta la salida. Su despreocupación era sorprendente, pero había tenido cuidado de no hacerme daño."},
            {"Mercenary","Un espadachín envainó su arma cuando caí. Permaneció inmóvil unos instantes, después se arrodilló y extendió la mano sin intentar sujetarme.\n—No te apresures.\nMis brazos temblaban demasiado para aceptarla. Esperó. Cuando recobré el equilibrio, tomé su mano.\n—...Gracias.\nNo respondió.\n—¿Por qué me liberaste?\n—Estabas atrapada.\n—No sabes quién soy.\n—No.\n—¿Y aun así decidiste intervenir?\n—Sí.\nGuardamos silencio mientras mi traje completaba sus comprobaciones.\n—¿Conoces la salida?\n—Por donde llegué.\n—¿Puedo acompañarte?\n—Si lo deseas.\n—Entonces iré contigo.\nCaminamos hacia el portal sin intercambiar demasiadas palabras. No necesitaba demostrar nada; simplemente había actuado y respetado mi decisión."},
            {"Captain","Un hombre de uniforme y expresión veterana apartó su escopeta y se arrodilló cerca de mí.\n—Tranquila. Con calma. ¿Puedes escucharme?\n—...Sí.\n—Bien. No intentes levantarte todavía.\nEsperó mientras recuperaba el aliento y conseguía mover las manos.\n—...¿Quién...?\n—Puedes llamarme Captain. Lo demás puede esperar.\nCuando el traje respondió y pude caminar, hablamos otra vez.\n—¿Ha sido usted quien me liberó?\n—Sí. No esperaba encontrar a alguien dentro. ¿Recuerdas cómo llegaste?\n—No. Hay un vacío en mis recuerdos.\n—Entonces no tienes que resolverlo ahora.\n—¿Quién es usted realmente?\n—Capitán de una nave de la UES. Estamos buscando supervivientes.\n—Yo pertenecía a otra expedición.\n—Entonces quizá tengamos información que compartir. Primero salgamos de aquí.\n—De acuerdo, capitán.\nLo acompañé hasta el portal. No me exigió explicaciones; prefirió asegurarse de que podía mantenerme en pie."},
            {"Acrid","Al levantar la mirada encontré una criatura enorme de garras afiladas y mandíbulas poderosas. Olfateó el suelo donde antes había estado la prisión.\n—...No te acerques.\nNo pude levantarme. La bestia gruñó y giró hacia mí. Los sistemas defensivos de mi traje apenas comenzaban a responder.\n—Mantén la distancia.\nLa criatura me observó, mostró los dientes y volvió su atención hacia los objetos del establecimiento. No sabía si me había liberado deliberadamente o por accidente.\nCuando pude ponerme en pie, permanecí lejos de sus garras.\n—No sé si pretendías ayudarme... pero gracias.\nSolo respondió otro gruñido. Encontré el portal sin intentar acercarme de nuevo. La criatura y yo no compartíamos idioma ni, aparentemente, intenciones."},
            {"REX","Al levantar la mirada distinguí una máquina cubierta de vegetación. Sus sensores seguían examinando el mecanismo desactivado mientras yo luchaba por respirar.\n—...¿Una máquina?\nLa unidad giró hacia mí. Sus componentes vegetales se movieron, pero no comprendí la señal.\n—...Espera.\nIntenté incorporarme; mis manos temblaban. La máquina permaneció a cierta distancia y después continuó examinando el entorno.\nCuando logré ponerme en pie, observé la integración entre sus piezas artificiales y sus organismos vivos.\n—¿Has sido tú quien me liberó?\nOrientó sus sensores hacia mí.\n—No reconozco tu diseño. ¿Puedes comprender mis palabras?\nLa unidad emitió sonidos que no pude interpretar.\n—No sé si fue tu intención. Pero gracias.\nNo intentó detenerme. Encontré el portal y avancé hacia él sin saber si aquel encuentro había sido un acto deliberado o un accidente."}
        };

        /// <summary>
        /// English scenes with the same ten keys as Es. Because NormalizeBody checks only Es, any
        /// name it accepts must also be a key here, or English output falls back to the generic
        /// text.
        /// </summary>
        private static readonly Dictionary<string, string> En = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            {"Commando","A soldier wearing a helmet and carrying two pistols lowered his weapons when I fell. He knelt a short distance away.\n—Can you hear me?\nI tried to answer, but could barely speak.\n—It's all right. Don't try to stand yet.\nHe waited until I could support myself on one knee.\n—...Yes.\n—Good. Take your time.\nOnce I could stand and check my suit, I asked: \n—What did you do to that prison?\n—I activated a mechanism with some coins. Didn't know anyone was inside.\n—I don't understand how it worked.\n—Neither do I. I came through a portal. I can show you the exit.\n—Who are you?\n—Commando. We're investigating a missing ship and looking for survivors.\n—I belonged to an expedition too.\n—Then we can talk once we're outside.\nI followed him to the portal. I didn't know the soldier, but he had waited for me to walk before asking questions."},
            {"Huntress","When I lifted my head, I saw a woman holding an unfamiliar bow. She had stepped back when the barrier vanished and watched me from several paces away.\n—Can you move?\nI tried to answer, but barely made a sound. My arm gave way as I tried to rise.\n—Don't strain yourself.\nShe held her position and watched the shop while I caught my breath.\n—...Yes.\n—Good.\nShe said nothing more. When I managed to stand, she lowered her bow a little.\n—Are you hurt?\n—I... don't think so.\n—Check before you walk.\nI inspected my ENV suit's readings. Some systems were slow to respond.\n—Were you the one who freed me?\n—Yes.\n—How?\n—There was a mechanism. I used some coins.\nI looked at where the crystal had stood.\n—I don't know how long I was inside.\n—Do you remember how you got here?\n—No.\nThe woman said nothing and did not press me.\n—Who are you?\n—Huntress.\n—I'm a Herald of the House Beyond.\nThe name meant nothing to her.\n—Why did you free me?\nShe watched me for a moment.\n—I'm looking for survivors.\n—Survivors?\n—A ship disappeared in this sector. We were sent to investigate.\n—I wasn't aboard that ship.\n—I see.\n—Does that change anything?\n—No. You were trapped.\nHuntress indicated a glowing portal.\n—I came through there. We can leave when you're ready.\n—Then I'll come with you.\nShe nodded.\n—Stay close.\nI followed her to the portal, slowly finding my stride again. She had not interrogated me or demanded my trust. She let me choose."},
            {"Bandit","A man in a hat, carrying a shotgun, jumped back as I fell.\n—By all the credits! Someone was inside!\nI couldn't support myself. He lowered the weapon.\n—Uh... miss? You alive?\nI slowly moved one hand.\n—Good. I thought I'd wasted ten coins. I mean... congratulations on your freedom!\n—...Coins?\n—And they didn't even come with instructions.\nHe waited awkwardly until I could stand. Then I noticed him staring at the empty mechanism.\n—Were you expecting something else?\n—For that price? A chest of treasure.\n—You freed me without knowing what was inside?\n—What matters is that it worked! I'm Bandit.\n—Artificer. I need to leave.\n—That I can arrange. There's a portal I came through.\n—And after that?\n—I have to get back to some folks who insist on keeping an eye on me.\n—Keeping an eye on you?\n—A misunderstanding about a ticket, some other people's property... nothing serious.\n—I'm beginning to understand.\n—You judge too quickly, lady!\nI followed him to the portal. I didn't entirely trust him, and each answer gave me fresh reasons not to. But he knew a way out and, for once, seemed to be telling the truth."},
            {"MUL-T","A heavy machine sounded several warning beeps. Its sensors followed my fall, and a mechanical arm held steady within my reach.\n—...Thank you.\n—BEEP-BEEP.\nI leaned on the offered surface. It stayed stable until I could stand.\n—Did you free me?\n—BEEP. [Points at the disabled mechanism.]\n—Can you understand me?\n—BEEP-BEEP. [Tilts its sensors.]\n—I don't recognize your technology. Who made you?\nThe unit emitted a short sound and turned.\n—Sorry. That can wait.\n—BEEP. [Points toward a glowing portal.]\n—Did you arrive through there?\n—BEEP-BEEP.\n—Then show me the way.\nI followed cautiously. It used no words, but its movements were deliberate, and its sensors watched to make sure I kept my balance."},
            {"Engineer","A man carrying engineering tools stepped back as the crystal disappeared. He stopped examining the structure when I fell.\n—Oh! There was someone inside! Easy. Can you move your fingers?\nI moved them slowly.\n—Good. Regain your balance first.\n—...What happened?\n—I activated a mechanism. I don't really understand how.\nHe waited until I could stand and inspect my suit.\n—Are you a researcher?\n—An engineer. Though here those seem to go together.\n—Do you know what sort of prison that was?\n—No. And I won't pretend I do.\n—Then we're equally uncertain.\n—Your suit is interesting too. Is it working?\n—Its systems are coming back. It's High Court technology.\n—I don't know that design. I have more instruments elsewhere, but first we should leave.\n—Then we'll have much to study.\nWe left the mechanism behind and walked toward the portal, sharing questions neither of us could answer."},
            {"Loader","A woman wearing enormous metal gauntlets recoiled as I fell and bent toward me, then withdrew her hands when she noticed their size.\n—Hey, careful! Damn! Didn't expect someone to come out.\nI tried and failed to rise.\n—Wait. Better not grab you with these. Take your time.\n—I... can't...\n—I'm not going anywhere.\nAfter a while I regained enough strength to stand.\n—Thanks for waiting.\n—No problem! You scared me.\n—It was unexpected for me too.\n—How long were you in there?\n—I don't know. Do you know a way out?\n—Yeah, through a portal. Can you walk?\n—I can try.\n—Good. And if anything falls down, leave it to me.\n—With those gauntlets, I won't argue.\nI followed her toward the exit. Her easygoing manner was surprising, but she'd taken care not to hurt me."},
            {"Mercenary","A swordsman sheathed his weapon when I fell. After a moment he knelt and offered his hand without grabbing me.\n—Don't rush.\nMy arms shook too badly to take it. He waited. When I regained my balance, I accepted his hand.\n—...Thank you.\nHe did not reply.\n—Why did you free me?\n—You were trapped.\n—You don't know who I am.\n—No.\n—And you intervened anyway?\n—Yes.\nWe remained quiet while my suit checked its systems.\n—Do you know the exit?\n—The way I came in.\n—May I accompany you?\n—If you wish.\n—Then I'll come.\nWe walked toward the portal without many words. He had no need to prove anything; he had acted and respected my choice."},
            {"Captain","A veteran-looking man in uniform set aside his shotgun and knelt nearby.\n—Easy now. Can you hear me?\n—...Yes.\n—Good. Don't try to stand yet.\nHe waited until I could catch my breath and move my hands.\n—...Who...?\n—Call me Captain. The rest can wait.\nWhen my suit responded and I could walk, we spoke again.\n—Were you the one who freed me?\n—Yes. Didn't expect to find someone inside. Remember how you got here?\n—No. There's a gap in my memory.\n—Then you don't have to solve it now.\n—Who are you really?\n—Captain of a UES ship. We're looking for survivors.\n—I belonged to another expedition.\n—Then perhaps we have information to share. First let's get out of here.\n—Agreed, Captain.\nI followed him to the portal. He hadn't demanded explanations; he'd made sure I could stand."},
            {"Acrid","When I lifted my head I saw an enormous creature with sharp claws and powerful jaws. It sniffed the ground where the prison had stood.\n—...Stay back.\nI couldn't stand. The beast growled and turned toward me. My suit's defensive systems were only just responding.\n—Keep your distance.\nIt watched me, bared its teeth, then returned its attention to the shop's objects. I couldn't tell whether it had freed me deliberately or by accident.\nWhen I could stand, I kept clear of its claws.\n—I don't know whether you meant to help... but thank you.\nAnother growl was my only answer. I found the portal without approaching it again. We shared neither language nor, apparently, intent."},
            {"REX","When I lifted my head I saw a machine covered in vegetation. Its sensors continued examining the inactive mechanism while I struggled to breathe.\n—...A machine?\nThe unit turned toward me. Its plants shifted, but I couldn't understand any signal.\n—...Wait.\nI tried to rise; my hands trembled. It kept its distance, then resumed surveying the surroundings.\nOnce I could stand, I examined the combination of artificial components and living organisms.\n—Did you free me?\nIts sensors turned toward me.\n—I don't recognize your design. Can you understand me?\nIt emitted sounds I couldn't interpret.\n—I don't know whether you meant to. But thank you.\nIt made no effort to stop me. I found the portal and approached it, unsure whether our meeting had been deliberate or accidental."}
        };

        /// <summary>
        /// Stores who freed the Artificer for one profile. It writes at most once per profile, so
        /// the first recorded rescuer is kept and later calls for the same profile do nothing.
        /// </summary>
        internal static void RecordForProfile(string profileId, string rescuerBodyName)
        {
            // A blank or whitespace profile id records nothing. Nothing is written, so Append
            // finds no file and leaves the notes unchanged.
            if (string.IsNullOrWhiteSpace(profileId)) return;
            // Unrecognized or empty body names are stored as "Unknown". That is not a dictionary
            // key, so Append shows the generic "could not make out who" text rather than skipping
            // the entry.
            string rescuer = NormalizeBody(rescuerBodyName) ?? "Unknown";
            // The path must be derived exactly as Append derives it from
            // LocalProfileIdForRecording. If the ids differ, the recorded file is never read.
            string path = PathForProfile(profileId);
            // An existing file wins: a second rescue is not recorded and the file is not
            // overwritten.
            if (File.Exists(path)) return;
            // Creates the diaries folder on first use. Calling it again when the folder already
            // exists is harmless, so it does not need its own existence check.
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            // The file holds only the normalized name, for example "MUL-T" for "ToolbotBody".
            // There is no try/catch here, so any I/O exception from the two calls above reaches
            // the caller.
            File.WriteAllText(path, rescuer);
        }

        /// <summary>
        /// Returns nativeNotes with the extra diary section added when the first local user's
        /// profile has a recorded rescuer. In every other case it returns nativeNotes unchanged,
        /// including read failures. The spanish flag chooses the dictionary, the heading, the
        /// prelude and the ending together, so the whole section comes out in one language.
        /// </summary>
        internal static string Append(string nativeNotes, bool spanish)
        {
            // The profile is taken from the first local user, not passed in. The section shown
            // therefore always belongs to that user's profile.
            string id = LocalProfileIdForRecording();
            // With no local user or profile there is nothing to look up. The original notes come
            // back unchanged, which may be null if null was passed.
            if (string.IsNullOrWhiteSpace(id)) return nativeNotes;
            string path = PathForProfile(id);
            // No record means the rescue never happened for this profile, so the base notes are
            // shown alone.
            if (!File.Exists(path)) return nativeNotes;
            string rescuer;
            // Trim removes trailing newlines or spaces, for example from a hand-edited file,
            // before the case-insensitive lookup. Any read error, such as the file vanishing after
            // the Exists check, is swallowed and the notes are returned unchanged.
            try { rescuer = File.ReadAllText(path).Trim(); } catch { return nativeNotes; }
            // Both dictionaries share the same keys, so the stored name resolves in either
            // language.
            var dict = spanish ? Es : En;
            // A failed lookup, for example "Unknown" or a name edited into the file by hand,
            // selects the generic fallback scene. The section is still appended in full.
            if (!dict.TryGetValue(rescuer, out string rescuerBody))
                rescuerBody = spanish
                    ? "No conseguí distinguir quién activó el mecanismo. Esperé a recuperar mis fuerzas hasta poder localizar el portal de salida."
                    : "I could not make out who had activated the mechanism. I waited until I regained my strength and could find the exit portal.";
            // The heading is wrapped below in size and bold rich-text tags, so it stands out from
            // the base notes.
            string heading = spanish ? "Diario II — Donde el tiempo no transcurre (USU)" : "Log II — Where Time Stands Still (USU)";
            // Layout: the base notes, a blank line, the 18-size bold heading, the prelude, a blank
            // line, the rescuer scene, a blank line, and the ending. A null nativeNotes is treated
            // as empty by string concatenation, so the result then starts with the two newlines.
            return nativeNotes + "\n\n<size=18><b>" + heading + "</b></size>\n" + (spanish ? PrefixEs : PrefixEn) + "\n\n" + rescuerBody + "\n\n" + (spanish ? EndingEs : EndingEn);
        }

        /// <summary>
        /// Gives the profile id used both for displaying and, through callers, for recording. It is
        /// internal so that other code can pass the same value to RecordForProfile and Append will
        /// find the file.
        /// </summary>
        internal static string LocalProfileIdForRecording()
        {
            // Only the first local user is considered. In split-screen setups, other local users'
            // profiles are never used here.
            LocalUser user = LocalUserManager.GetFirstLocalUser();
            // Returns the profile's name as the id, and null when there is no local user or that
            // user has no profile. Both callers treat null as "skip".
            return user != null && user.userProfile != null ? user.userProfile.name : null;
        }

        /// <summary>
        /// Turns a profile id into a file path. The id is Base64-encoded so that any characters it
        /// contains cannot break the file name or reach outside the diaries folder.
        /// </summary>
        private static string PathForProfile(string id)
        {
            // '/' and '+' are replaced because '/' would act as a path separator, and trailing '='
            // padding is dropped. Example: id "ab" gives UTF-8 bytes 0x61 0x62, Base64 "YWI=", and
            // then "YWI".
            string safe = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(id))
                .Replace('/', '_').Replace('+', '-').TrimEnd('=');
            // Continuing the example, the file is artificer-YWI.txt under the BepInEx config
            // folder in UniversalSurvivorUnlocks/diaries. Any change here orphans files already
            // written under the old scheme.
            return Path.Combine(BepInEx.Paths.ConfigPath, "UniversalSurvivorUnlocks", "diaries", "artificer-" + safe + ".txt");
        }

        /// <summary>
        /// Maps a body name to a display key of the scene dictionaries, or to null when no scene
        /// exists. The result keeps the caller's casing, for example "commandobody" becomes
        /// "commando", which still matches because lookups ignore case.
        /// </summary>
        private static string NormalizeBody(string body)
        {
            // Null, empty or whitespace input yields null, which RecordForProfile turns into
            // "Unknown".
            if (string.IsNullOrWhiteSpace(body)) return null;
            // Trim comes first so that a name like "CommandoBody " with trailing spaces still
            // loses its suffix on the next line.
            string value = body.Trim();
            // Strips one trailing "Body" in any case, removing exactly its four characters:
            // "HuntressBody" gives "Huntress". A bare "Body" becomes an empty string, which fails
            // the final check and returns null.
            if (value.EndsWith("Body", StringComparison.OrdinalIgnoreCase))
                value = value.Substring(0, value.Length - 4);
            // Renames map internal body names to the keys used in the dictionaries. Each
            // comparison runs against the already renamed value, and no key equals another alias,
            // so the order of these lines does not matter.
            if (value.Equals("Toolbot", StringComparison.OrdinalIgnoreCase)) value = "MUL-T";
            if (value.Equals("Engi", StringComparison.OrdinalIgnoreCase)) value = "Engineer";
            if (value.Equals("Bandit2", StringComparison.OrdinalIgnoreCase)) value = "Bandit";
            if (value.Equals("Treebot", StringComparison.OrdinalIgnoreCase)) value = "REX";
            if (value.Equals("Croco", StringComparison.OrdinalIgnoreCase)) value = "Acrid";
            if (value.Equals("Merc", StringComparison.OrdinalIgnoreCase)) value = "Mercenary";
            // The final gate: a name survives only if Es has a scene for it. For example
            // "Voidsurvivor" returns null even though it was trimmed correctly.
            return Es.ContainsKey(value) ? value : null;
        }
    }
}
