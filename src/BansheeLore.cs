/*
 * Holds the Banshee character's first diary entry as two fixed text constants, one in Spanish and
 * one in English, with no logic of its own. Both are static readonly strings, set once when the
 * type is first used and only readable inside this assembly because the class and fields are
 * internal. The two texts tell the same story scene for scene and paragraph for paragraph, so an
 * edit to one usually needs the matching edit in the other to keep the languages in step.
 */
namespace UniversalSurvivorUnlocks
{
    /// <summary>
    /// Static, so it cannot be instantiated and carries no per-instance state; each string exists
    /// once for the whole program and, being readonly, cannot be reassigned after type
    /// initialization.
    /// </summary>
    internal static class BansheeLore
    {
        internal static readonly string SpanishLore =
@"BANSHEE — LOS MODALES DEL PRESAGIO
Diario I — Registro recuperado de una unidad de reconocimiento
Identificación de origen: desconocida. Afiliación declarada: Casa del Más Allá.

El oficial de reconocimiento aseguró haber visto a una mujer descender lentamente sobre las ruinas, sostenida por un paraguas. Su postura era impecable, como si estuviera llegando a una reunión importante y no a un campo de batalla. Vestía un equipo que ninguno de los presentes reconocía, y pequeños propulsores emitían destellos bajo su ropa. Al aterrizar, observó las criaturas que avanzaban hacia ella. Ningún movimiento de su rostro delataba sorpresa.

Banshee: —Qué recibimiento tan poco apropiado.

Acomodó el mango de su paraguas, comprobó la presión de sus propulsores y volvió a elevarse.

Banshee: —Supongo que tendremos que corregir sus modales.

Diecisiete segundos después, el equipo perdió contacto visual con la mujer. El terreno bajo ella había quedado reducido a un cráter. Un oficial contempló la grabación y murmuró:

Oficial: —No sé quién es, pero definitivamente no quiero que sea mi niñera.

La desconocida había llegado a Petrichor V durante una expedición experimental de la Casa del Más Allá. Allí, dentro de una estricta jerarquía, las unidades Banshee habían sido preparadas para dominar el combate aéreo mediante paraguas FLT, fuegos fatuos y tecnología capaz de alterar la gravedad. Antiguas herramientas se habían convertido en armas; la organización aspiraba a perfeccionar sus diseños más allá del sol y de la luna. Sin embargo, el dispositivo que había transportado a aquella operadora dejó de responder después del descenso. Su equipo seguía funcionando, pero no podía regresar ni comunicarse con quienes la habían enviado.

La mujer inspeccionó el transmisor por tercera vez.

Banshee: —Sin señal, sin instrucciones y sin posibilidad de solicitar transporte. Qué extraordinaria demostración de planificación.

Un ruido detrás de ella interrumpió sus pensamientos. Engineer, acompañado de Commando, había salido de entre las ruinas. El primero observaba con curiosidad el mecanismo de su paraguas; el segundo mantenía el arma preparada.

Commando: —No estamos buscando problemas.

Banshee: —Me tranquiliza saberlo. Este lugar parece tener suficientes para repartir entre todos.

Engineer señaló uno de los propulsores.

Engineer: —Ese mecanismo está perdiendo presión.

Banshee observó la pequeña fuga de vapor y cerró el paraguas con delicadeza.

Banshee: —Qué observador. Supongo que también va a recomendarme que evite volar.

Engineer: —Si sigue utilizándolo así, acabará cayéndose.

Banshee: —Señor, llevo años utilizando este equipo.

Engineer: —Y yo llevo años reparando cosas que sus dueños aseguraban saber utilizar.

Banshee guardó silencio. Después extendió el paraguas hacia él.

Banshee: —Cinco minutos. Y procure no estropear el equilibrio de las hélices.

Mientras Engineer trabajaba, Commando explicó que su grupo también estaba atrapado en aquel planeta. Viajarían mediante teletransportadores hasta encontrar una ruta de escape. La mujer escuchó con atención, aunque su expresión permaneció inalterable.

Banshee: —¿Y esperan que simplemente los acompañe?

Commando: —No exactamente. Puede venir si quiere. Pero aquí fuera es difícil sobrevivir solo.

Banshee: —Estoy perfectamente capacitada para defenderme.

Commando: —No lo dudo. La vimos aterrizar.

Engineer levantó el paraguas reparado.

Engineer: —Listo. Aunque preferiría que no hiciera otra de esas explosiones cerca de mí.

Banshee lo recogió, examinó cada unión y abrió el mecanismo. Los propulsores respondieron con un zumbido estable.

Banshee: —Un trabajo aceptable.

Engineer: —¿Aceptable?

Banshee: —Muy bien. Un trabajo excelente. No se acostumbre.

Un rugido interrumpió la conversación. Decenas de criaturas descendían por las ruinas hacia el teletransportador, donde otros supervivientes trataban de activar el mecanismo. Banshee abrió su paraguas y comenzó a elevarse.

Banshee: —Caballeros, creo que nuestra conversación deberá continuar más tarde.

Desde lo alto, lanzó una granada que comprimió el espacio a su alrededor. Varias criaturas quedaron atrapadas en una masa de gravedad inestable. Pequeños fuegos fatuos iluminaron el aire antes de que la mujer descendiera violentamente sobre ellas.

Commando observó cómo una tras otra dejaban de moverse.

Commando: —¿Cuántas lleva?

Engineer: —Veinte. Y todavía no ha tocado el suelo.

Banshee (por radio): —Espero que no esté contando mis aciertos para evaluar mi desempeño. Sería bastante descortés.

Entonces el terreno comenzó a temblar. Una enorme criatura emergió junto al teletransportador, golpeando el suelo con suficiente fuerza para derribar las torretas de Engineer. Commando intentó apartarse, pero el monstruo lo alcanzó y lo arrojó contra una pared.

Engineer: —¡Commando cayó!

Banshee observó al combatiente herido. Después miró el enorme cuerpo que se interponía entre él y el resto del equipo.

Banshee: —Eso ha sido innecesariamente grosero.

Elevó sus propulsores hasta el límite y comenzó a reunir energía alrededor del paraguas. Los fuegos fatuos descendieron sobre la criatura, mientras una perturbación gravitatoria la inmovilizaba durante unos instantes.

Banshee: —Señor Engineer, ¿podría ocuparse de nuestro compañero?

Engineer: —¡Sí, pero necesita distraer a esa cosa!

Banshee: —No será necesario distraerla.

La mujer cerró el paraguas, se inclinó hacia delante y comenzó a caer.

Banshee: —Será suficiente con enseñarle a comportarse.

El impacto resonó por toda la zona. Cuando el polvo se disipó, la criatura había quedado inmóvil y Banshee continuaba suspendida sobre el terreno, sostenida por los últimos impulsos de su equipo.

Engineer consiguió estabilizar a Commando. Poco después, el teletransportador terminó de cargarse.

Engineer: —Todos estamos listos. Tenemos que irnos.

Banshee miró hacia el cielo. Su transmisor continuaba en silencio. No había órdenes de la Casa del Más Allá, ni señales de recuperación, ni un camino seguro de regreso.

Banshee: —Supongo que mis superiores desaprobarían una cooperación no autorizada.

Commando: —¿Y usted qué piensa?

Banshee contempló al hombre que había reparado su paraguas y al otro que había permanecido junto a ella pese al peligro.

Banshee: —Pienso que abandonar a quienes han tenido la cortesía de ayudarme sería una falta imperdonable de educación.

Engineer: —¿Eso significa que vendrá con nosotros?

Banshee: —Naturalmente. Aunque deberíamos establecer algunas reglas.

Engineer: —¿Reglas?

Banshee: —Primero, no tocar mi paraguas sin permiso. Segundo, procurar que nadie muera antes de que pueda corregirlo. Y tercero...

Se detuvo frente al portal.

Banshee: —Si van a enfrentarse a criaturas de semejante tamaño, tengan la amabilidad de avisarme con anticipación.

Commando soltó una pequeña carcajada.

Commando: —Bienvenida al equipo.

Banshee inclinó ligeramente la cabeza.

Banshee: —Un placer. Intentaré que esta experiencia resulte educativa para todos.

Los tres atravesaron el teletransportador.

El informe de reconocimiento concluyó que la desconocida no pertenecía a ninguna organización registrada por la UES. Sus capacidades superaban ampliamente las de un equipo de vuelo convencional y su comportamiento resultaba tan desconcertante como su armamento.

Sin embargo, el último registro contenía una observación añadida por Engineer:

«No parece necesitar que la protejamos. Pero creo que le agrada tener a alguien cerca. Y, por alguna razón, ahora todos estamos revisando nuestros modales antes de hablar».

FIN DEL DIARIO I";

        internal static readonly string EnglishLore =
@"BANSHEE — THE MANNERS OF AN OMEN
Diary I — Record recovered from a reconnaissance unit
Origin: unknown. Declared affiliation: The House Beyond.

The reconnaissance officer insisted he had seen a woman descending slowly over the ruins, held aloft by an umbrella. Her posture was impeccable, as though she were arriving at an important appointment rather than a battlefield. She wore equipment none of them recognized, and small thrusters flickered beneath her clothes. Upon landing, she watched the creatures approaching her. Not a trace of surprise crossed her face.

Banshee: —What an inappropriate welcome.

She adjusted her umbrella's handle, checked the pressure in her thrusters, and rose into the air again.

Banshee: —I suppose we shall have to correct their manners.

Seventeen seconds later, the team lost sight of the woman. The ground beneath her had become a crater. One officer stared at the recording and muttered:

Officer: —I don't know who she is, but I definitely don't want her as my nanny.

The stranger had arrived on Petrichor V during an experimental expedition by the House Beyond. Within its strict hierarchy, the Banshee units had been trained to dominate aerial combat using FLT Umbrellas, wisps, and technology capable of distorting gravity. Old tools had been turned into weapons; the organization hoped to refine its designs beyond the sun and the moon. But the device that had transported this operator stopped responding after her descent. Her equipment still functioned, yet she could neither return nor contact those who had sent her.

The woman examined her transmitter for the third time.

Banshee: —No signal, no instructions, and no way to request transport. What an extraordinary display of planning.

A noise behind her interrupted her thoughts. Engineer, accompanied by Commando, had emerged from the ruins. The former studied the mechanism of her umbrella with curiosity; the latter kept his weapon ready.

Commando: —We're not looking for trouble.

Banshee: —How reassuring. This place seems to have enough of it for everyone.

Engineer pointed toward one of her thrusters.

Engineer: —That mechanism is losing pressure.

Banshee regarded the small leak of steam and closed her umbrella delicately.

Banshee: —How observant. I suppose you're also going to recommend that I stop flying.

Engineer: —If you keep using it like that, you'll fall.

Banshee: —Sir, I have been using this equipment for years.

Engineer: —And I've spent years repairing things their owners insisted they knew how to use.

Banshee fell silent. Then she held out the umbrella to him.

Banshee: —Five minutes. And do try not to upset the balance of the rotors.

While Engineer worked, Commando explained that his group was also stranded on the planet. They would travel through teleporters until they found an escape route. The woman listened carefully, though her expression remained unchanged.

Banshee: —And you expect me simply to accompany you?

Commando: —Not exactly. You're welcome to come if you want. But it's hard to survive alone out here.

Banshee: —I am perfectly capable of defending myself.

Commando: —No doubt. We saw you land.

Engineer held up the repaired umbrella.

Engineer: —All done. Though I'd prefer it if you didn't cause another explosion like that near me.

Banshee took it, inspected every joint, and opened the mechanism. The thrusters answered with a steady hum.

Banshee: —Acceptable work.

Engineer: —Acceptable?

Banshee: —Very well. Excellent work. Don't get used to it.

A roar cut short their conversation. Dozens of creatures were pouring through the ruins toward the teleporter, where other survivors struggled to activate the device. Banshee opened her umbrella and began to rise.

Banshee: —Gentlemen, I believe our conversation will have to continue later.

From above, she threw a grenade that compressed the space around it. Several creatures were caught in a mass of unstable gravity. Tiny wisps illuminated the air before she plunged violently into their midst.

Commando watched them fall one after another.

Commando: —How many has she got?

Engineer: —Twenty. And she still hasn't touched the ground.

Banshee (over comms): —I do hope you're not counting my successes to evaluate my performance. That would be rather impolite.

Then the ground began to shake. A colossal creature emerged beside the teleporter, striking the earth hard enough to topple Engineer's turrets. Commando tried to get clear, but the monster caught him and hurled him against a wall.

Engineer: —Commando's down!

Banshee watched the wounded fighter. Then she looked at the enormous body standing between him and the rest of the team.

Banshee: —That was needlessly rude.

She pushed her thrusters to their limit and began gathering energy around the umbrella. Wisps descended upon the creature while a gravitational disturbance held it still for a few moments.

Banshee: —Mr. Engineer, would you see to our companion?

Engineer: —Yes, but you need to distract that thing!

Banshee: —There will be no need to distract it.

She closed the umbrella, leaned forward, and began to fall.

Banshee: —A lesson in proper behavior should suffice.

The impact echoed across the area. When the dust cleared, the creature lay motionless, and Banshee was still hovering above the ground, sustained by the last bursts of her equipment.

Engineer managed to stabilize Commando. Soon afterward, the teleporter finished charging.

Engineer: —Everyone's ready. We need to go.

Banshee looked up at the sky. Her transmitter remained silent. There were no orders from the House Beyond, no sign of a rescue party, and no safe route home.

Banshee: —I imagine my superiors would disapprove of unauthorized cooperation.

Commando: —And what do you think?

Banshee looked at the man who had repaired her umbrella and at the other who had stayed beside her despite the danger.

Banshee: —I think abandoning those who have had the courtesy to help me would be an unforgivable breach of etiquette.

Engineer: —Does that mean you're coming with us?

Banshee: —Naturally. Though we should establish a few rules.

Engineer: —Rules?

Banshee: —First, no touching my umbrella without permission. Second, kindly refrain from dying before I have a chance to correct you. And third...

She stopped in front of the portal.

Banshee: —If you intend to confront creatures of that size, please have the courtesy to warn me beforehand.

Commando let out a quiet laugh.

Commando: —Welcome to the team.

Banshee inclined her head slightly.

Banshee: —A pleasure. I shall endeavor to make this experience educational for everyone.

The three stepped through the teleporter.

The reconnaissance report concluded that the stranger belonged to no organization registered with the UES. Her capabilities far exceeded those of conventional flight gear, and her conduct was every bit as perplexing as her armament.

The final record, however, contained a note added by Engineer:

“She doesn't seem to need our protection. But I think she likes having someone nearby. And for some reason, we're all checking our manners before we speak now.”

END OF DIARY I";
    }
}
