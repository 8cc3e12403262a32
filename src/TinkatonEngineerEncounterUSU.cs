/*
 * Holds one story in Spanish and in English and returns it either alone or appended to existing
 * notes under a sized, bold heading. In both methods the bool argument picks the language: true
 * gives Spanish and false gives English. The body strings carry no rich-text tags. Any formatting
 * comes only from Append.
 */
namespace UniversalSurvivorUnlocks
{
    internal static class TinkatonEngineerEncounterUSU
    {
        /// <summary>
        /// Spanish story text. Paragraphs are separated by blank lines. Each dialogue line starts
        /// with an em dash and ends with a single newline, so line breaks alone lay the text out
        /// when it is shown.
        /// </summary>
        private const string Spanish =
            "Hay Pokémon que consideran su martillo tan importante como cualquier otra parte de su vida. "
            + "Tinkatink fabrica el suyo reuniendo fragmentos de metal y puede angustiarse cuando una "
            + "creación se rompe. En un planeta desconocido, una Tinkatink observaba a un humano cubierto "
            + "de herramientas. Él escuchó un dispositivo del que salían voces y comenzó a caminar "
            + "siguiendo sus instrumentos. Ella no comprendía el mensaje, pero sus máquinas móviles "
            + "resultaban irresistibles. Lo siguió entre las rocas, golpeando accidentalmente el suelo con "
            + "su pequeño martillo. Cuando el humano desplegó una de aquellas máquinas, se acercó a "
            + "examinarla.\n\n"
            + "—¡Eh! ¡No toques eso!\n"
            + "—¡Tin!\n"
            + "—Tranquila, tranquila. No voy a hacerte daño.\n"
            + "—¿Tin...?\n"
            + "—Mira. Esto puedes quedártelo. Pero las torretas son mías, ¿entendido?\n\n"
            + "La voz la sobresaltó. Se escondió tras su martillo, temblando y al borde del llanto. "
            + "El humano le ofreció un fragmento de metal que no pertenecía a la máquina. Tinkatink lo "
            + "olfateó, lo tomó y lo probó con pequeños golpes. Cuando él se marchó, continuó detrás de "
            + "sus herramientas. Un ataque la hizo esconderse, pero las defensas del desconocido "
            + "mantuvieron alejadas a las criaturas. Después recogió algunas piezas y regresó junto a él. "
            + "Llegaron a un asentamiento lleno de generadores y materiales. Tinkatink comenzó a "
            + "examinar todo cuanto brillaba. El humano le proporcionó una caja de restos y le mostró "
            + "cómo reforzar uniones y mantener mecanismos en funcionamiento. Ella practicaba, se "
            + "frustraba cuando una pieza se rompía y volvía a intentarlo. Con el tiempo consiguió "
            + "construir un martillo más resistente. Había un problema: todavía no podía levantarlo con "
            + "seguridad.\n\n"
            + "Durante una excursión, un enemigo enorme sorprendió al humano mientras reparaba un "
            + "dispositivo. Tinkatink se asustó y retrocedió, pero vio que las defensas aún no estaban "
            + "listas. El martillo nuevo y demasiado pesado yacía a su lado. Se colocó entre el atacante y "
            + "el humano.\n\n"
            + "—¡Aléjate! ¡Es demasiado grande para ti!\n"
            + "—¡Tin... tink!\n"
            + "—¡TINKAAA!\n"
            + "—¿Qué... acaba de pasar?\n"
            + "—¡Tinka-tuff!\n"
            + "—Bueno... parece que ahora sí puedes utilizarlo.\n"
            + "—¡Tuff!\n\n"
            + "Con todas sus fuerzas levantó su creación y consiguió hacer retroceder al enemigo. Una luz "
            + "envolvió su cuerpo. Al desaparecer, Tinkatuff sostenía el martillo con estabilidad. Su "
            + "nueva fuerza le permitió trabajar con metales mayores, pero también despertó nuevas "
            + "dificultades. En una ocasión desmontó una máquina defensiva para mejorar uno de sus "
            + "mecanismos. Cuando el humano la encontró, ella le mostró orgullosa el resultado; la "
            + "reacción no fue la que esperaba.\n\n"
            + "—¡Te dije que no tocaras las torretas!\n"
            + "—¡Tinka...!\n"
            + "—¿Lo arreglaste tú?\n"
            + "—...Tuff.\n"
            + "—Ven. Creo que podemos terminarlo juntos.\n\n"
            + "El entusiasmo de Tinkatuff desapareció. Se retiró con el martillo bajo y, durante las horas "
            + "siguientes, intentó reparar uno de los componentes que había dañado. Regresó para "
            + "dejarlo ante el humano. Su comportamiento sugería que empezaba a comprender que una "
            + "pieza también podía valer por la función que cumplía para su compañero. Él aceptó "
            + "ayudarla a terminar el trabajo. Tiempo después, en una región cubierta de restos metálicos, "
            + "Tinkatuff utilizó seis piezas de chatarra para completar un martillo gigantesco. Las "
            + "máquinas defensivas del humano los protegían mientras ella lo terminaba. Cuando una "
            + "enorme máquina enemiga se acercó, quiso levantar su obra, pero era demasiado pesada.\n\n"
            + "—¡Tenemos que retirarnos! ¡No podemos detener eso!\n"
            + "—¡Tinka... tuff!\n"
            + "—¡Déjalo! ¡Yo me encargo!\n"
            + "—¡TINKATUFF!\n"
            + "—¡Eso sí que es una mejora!\n"
            + "—¡Tinka-ton!\n\n"
            + "Aun así, Tinkatuff no abandonó el martillo. Volvió a intentarlo, tembló por el esfuerzo y "
            + "finalmente lo elevó. Una nueva luz la envolvió: al desaparecer era Tinkaton, fuerte y capaz "
            + "de blandir su creación sin dificultad. El constructo cayó ante su golpe. Su entusiasmo por "
            + "el metal seguía siendo el mismo, pero sus acciones habían cambiado. Más adelante, al "
            + "encontrar un dron de transporte estropeado, eligió piezas adecuadas y ayudó al humano a "
            + "repararlo en lugar de desmontarlo. Al volver al asentamiento vio una caja etiquetada "
            + "«PROYECTOS COMPARTIDOS». No podemos afirmar que comprendiera aquellas palabras, pero "
            + "dejó su martillo junto a las herramientas de su compañero con una expresión satisfecha. "
            + "Aun así, las máquinas defensivas continuaban despertando su curiosidad.\n\n"
            + "—Tinkaton.\n"
            + "—¿Tinka?\n"
            + "—Las torretas no se tocan.\n"
            + "—¡Tinka-ton!\n\n"
            + "El humano volvió a advertirle que no tocara sus torretas. Tinkaton emitió un sonido alegre "
            + "y miró de reojo la máquina más cercana. Su comportamiento no permitía asegurar si había "
            + "comprendido la prohibición, pero sí que aquel taller todavía tenía mucho que ofrecerle.";

        /// <summary>
        /// English counterpart of the Spanish text, with the same paragraph and dialogue layout. It
        /// is returned whenever the flag is false, which also makes it the result for any caller
        /// that does not ask for Spanish.
        /// </summary>
        private const string English =
            "Some Pokémon treat their hammers as an essential part of life. Tinkatink gathers metal scraps "
            + "to build her own and can become distressed when her work breaks. On an unfamiliar planet, "
            + "a Tinkatink watched a human carrying many tools. He listened to a device speaking in "
            + "unfamiliar voices and walked off, following his instruments. She didn't understand the "
            + "message, but his moving machines were irresistible. She followed him through the rocks, "
            + "occasionally tapping the ground with her small hammer. When he deployed one of those "
            + "machines, she approached to investigate.\n\n"
            + "—Hey! Don’t touch that!\n"
            + "—Tin!\n"
            + "—Easy, easy. I’m not going to hurt you.\n"
            + "—Tin...?\n"
            + "—Look. You can have this. But the turrets are mine, understood?\n\n"
            + "His voice startled her. She hid behind her hammer, trembling and nearly in tears. The human "
            + "offered a scrap of metal that didn't belong to the machine. Tinkatink inspected it, took it, "
            + "and tried a few light taps. When he walked on, she followed the tools. An attack sent her "
            + "into hiding, but the stranger's defenses held the creatures off. Afterward she collected "
            + "scraps and returned to him. They reached a settlement full of generators and materials. "
            + "Tinkatink wanted to inspect everything that shone. The human gave her a box of scrap and "
            + "showed her how to strengthen joints and keep mechanisms working. She practiced, grew "
            + "frustrated when a piece broke, and tried again. In time she built a stronger hammer. One "
            + "problem remained: she still couldn't lift it safely.\n\n"
            + "On an outing, a huge enemy surprised the human while he was repairing a device. Tinkatink "
            + "recoiled, frightened, but saw that his defenses were not ready. Her new, overly heavy "
            + "hammer lay nearby. She stepped between the attacker and the human.\n\n"
            + "—Get back! It’s too big for you!\n"
            + "—Tin... tink!\n"
            + "—TINKAAA!\n"
            + "—What... just happened?\n"
            + "—Tinka-tuff!\n"
            + "—Well... looks like you can use it now.\n"
            + "—Tuff!\n\n"
            + "With all her strength she lifted her creation and forced the enemy back. Light surrounded "
            + "her. When it faded, Tinkatuff could hold the hammer steadily. Her new strength made larger "
            + "materials accessible, but brought fresh trouble. One day she dismantled a defensive "
            + "machine to improve one of its mechanisms. When the human found her, she proudly showed "
            + "him the result; his reaction wasn't what she expected.\n\n"
            + "—I told you not to touch the turrets!\n"
            + "—Tinka...!\n"
            + "—Did you fix this yourself?\n"
            + "—...Tuff.\n"
            + "—Come here. I think we can finish it together.\n\n"
            + "Tinkatuff's enthusiasm vanished. She retreated, hammer lowered, and spent the following "
            + "hours trying to repair a component she had damaged. She returned and placed it before the "
            + "human. Her behavior suggested she was beginning to appreciate that a part mattered for "
            + "what it did for her companion as well as for its metal. He helped her finish the repair. "
            + "Later, in a region filled with wreckage, Tinkatuff used six pieces of scrap to finish a "
            + "gigantic hammer. The human's defenses protected them while she worked. When a huge enemy "
            + "machine approached, she tried to lift her creation, but it was too heavy.\n\n"
            + "—We need to fall back! We can’t stop that!\n"
            + "—Tinka... tuff!\n"
            + "—Leave it! I’ll handle this!\n"
            + "—TINKATUFF!\n"
            + "—Now that is an upgrade!\n"
            + "—Tinka-ton!\n\n"
            + "Still, Tinkatuff did not abandon the hammer. She tried again, trembling with effort, and "
            + "finally raised it. Light surrounded her once more: when it faded, she was Tinkaton, strong "
            + "enough to wield her creation easily. The construct fell to her strike. Her love of metal "
            + "remained, but her actions had changed. Later, they found a damaged transport drone, and she "
            + "chose suitable pieces to help the human repair it instead of taking it apart. Back at the "
            + "settlement, she saw a box labeled “SHARED PROJECTS.” We cannot know whether she understood "
            + "those words, but she placed her hammer beside her companion's tools with evident "
            + "satisfaction. His defensive machines still fascinated her.\n\n"
            + "—Tinkaton.\n"
            + "—Tinka?\n"
            + "—No touching the turrets.\n"
            + "—Tinka-ton!\n\n"
            + "The human reminded her once more not to touch the turrets. Tinkaton chirped happily and "
            + "glanced at the nearest one. Her behavior did not reveal whether she understood the "
            + "warning, only that the workshop still held countless possibilities.";

        /// <summary>
        /// Returns only the story text, without the heading, the " (USU)" suffix and the size and
        /// bold tags that Append adds.
        /// </summary>
        internal static string GetBody(bool spanish)
        {
            return spanish ? Spanish : English;
        }

        /// <summary>
        /// Builds a new string and leaves its input untouched. Nothing checks whether the notes
        /// already contain this section, so passing Append's own output back in adds a second copy.
        /// </summary>
        internal static string Append(string currentNotes, bool spanish)
        {
            // The heading text follows the same flag as the body, so a Spanish body always gets
            // the Spanish heading and an English body the English one.
            string header = spanish
                ? "Encuentro I — El martillo de una nueva aventura"
                : "Encounter I — A Hammer for a New Adventure";
            // The body is picked the same way as in GetBody, so both methods agree on which
            // language each flag value gives.
            string body = spanish ? Spanish : English;
            // Null notes count as empty, so the result then opens with two newlines before the
            // heading. Example: notes "Base" with spanish false give "Base", a blank line, then
            // the English heading plus " (USU)" inside size-18 bold tags, one newline, and then
            // the English story.
            return (currentNotes ?? string.Empty) + "\n\n<size=18><b>" + header + " (USU)</b></size>\n" + body;
        }
    }
}
