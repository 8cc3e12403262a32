/*
 * Supplies one story section, in Spanish or English, to be appended to an existing block of notes
 * text. The two tellings are held as constant strings; Append picks one by a flag, builds a
 * matching title header wrapped in size and bold rich-text tags with a " (USU)" suffix, and joins
 * notes, header and body in that order. No state is kept between calls, so calls can happen in any
 * order and any number of times. Each call returns a new string, and a null notes value is treated
 * as empty.
 */
namespace UniversalSurvivorUnlocks
{
    /// <summary>
    /// Holds no instance state; its members are constants and a static method, so it can't be
    /// instantiated and is reachable only from inside the same assembly.
    /// </summary>
    internal static class EngineerTinkatinkEncounterUSU
    {
        /// <summary>
        /// Spanish narrative body, returned when the flag passed to Append is true. Sentences are
        /// joined by the trailing space inside each literal, so dropping that space would run two
        /// sentences together. A double \n separates paragraphs and dialogue blocks, and each
        /// spoken line opens with an em dash and ends with a single \n. Its five dialogue blocks
        /// match the English ones line for line (5, 7, 5, 6 and 4 lines), so an edit to one telling
        /// usually needs the same edit in the other.
        /// </summary>
        private const string Spanish =
            "El mensaje de Captain llegó mientras revisaba mis equipos después de otra jornada de reconocimiento. " +
            "Habían establecido un campamento y solicitaban los registros de los grupos dispersos. " +
            "Era una buena noticia, aunque todavía necesitaba encontrarlo. " +
            "La transmisión incluía referencias de navegación, no un mapa completo. " +
            "Comparé señales, descarté rutas peligrosas y emprendí el camino. " +
            "No tardé en escuchar pequeños golpes metálicos detrás de mí. " +
            "Al detenerme, cesaban. " +
            "Instalé una torreta para descubrir qué me seguía y apareció una criatura rosada, diminuta, sujetando un martillo improvisado. " +
            "Estaba tan fascinada con los mecanismos que parecía dispuesta a desmontarlos.\n\n" +
            "—¡Eh! ¡No toques eso!\n" +
            "—¡Tin!\n" +
            "—Tranquila, tranquila. No voy a hacerte daño.\n" +
            "—¿Tin...?\n" +
            "—Mira. Esto puedes quedártelo. Pero las torretas son mías, ¿entendido?\n\n" +
            "Dio un salto y se escondió detrás del martillo, a punto de llorar. " +
            "Me agaché, le ofrecí una pieza suelta y esperé. " +
            "La recogió con cautela y comenzó a estudiarla, olvidándose por un momento de mi torreta. " +
            "Al reanudar la marcha, volvió a seguirme. " +
            "Durante el recorrido nos atacaron criaturas mayores que ella; la pequeña se refugió entre las rocas mientras mis defensas mantenían la posición. " +
            "Cuando terminó el combate, salió a recoger metal y regresó junto a mí. " +
            "No sabía qué era ni de dónde venía. " +
            "Pero dejarla sola no parecía una buena idea. " +
            "Llegamos juntos al campamento. " +
            "Allí preparé una caja con materiales descartados para que no confundiera nuestras defensas con una cantera. " +
            "Pronto descubrí que no acumulaba metal al azar: reconocía pesos, probaba uniones y modificaba su herramienta. " +
            "Comencé a mostrarle cómo reparar componentes. " +
            "Se frustraba y lloraba cuando algo se rompía, pero siempre volvía a intentarlo. " +
            "Con el tiempo construyó otro martillo, mayor y más resistente, aunque demasiado pesado para sus brazos.\n\n" +
            "Durante una de nuestras expediciones, un enemigo enorme se acercó mientras reparaba un dispositivo. " +
            "La pequeña retrocedió, temblando, y sujetó aquel martillo que todavía no había conseguido levantar bien. " +
            "Yo intenté preparar las defensas, pero la criatura ya nos tenía encima. " +
            "Entonces mi acompañante se colocó delante de mí.\n\n" +
            "—¡Aléjate! ¡Es demasiado grande para ti!\n" +
            "—¡Tin... tink!\n" +
            "—¡TINKAAA!\n" +
            "—¿Qué... acaba de pasar?\n" +
            "—¡Tinka-tuff!\n" +
            "—Bueno... parece que ahora sí puedes utilizarlo.\n" +
            "—¡Tuff!\n\n" +
            "Alzó el martillo con un esfuerzo desesperado y golpeó al atacante. " +
            "Una luz la envolvió; cuando se disipó, había crecido y sostenía con firmeza la herramienta que antes arrastraba. " +
            "No tenía idea de qué acababa de presenciar. " +
            "Aquel grito me sonó a «Tinkatuff»; terminé usándolo para dirigirme a ella, aunque ignoraba si era realmente su nombre. " +
            "Nuestra nueva fuerza de trabajo fue una bendición para las reparaciones y una pesadilla para las torretas. " +
            "Una tarde encontré una desmontada. " +
            "Mi compañera sostenía orgullosamente una pieza modificada, sin comprender por qué me había enfadado.\n\n" +
            "—¡Te dije que no tocaras las torretas!\n" +
            "—¡Tinka...!\n" +
            "—¿Lo arreglaste tú?\n" +
            "—...Tuff.\n" +
            "—Ven. Creo que podemos terminarlo juntos.\n\n" +
            "Bajó el martillo y se marchó del taller. " +
            "Pasaron horas antes de que regresara. " +
            "Había reparado como pudo uno de los componentes dañados: el trabajo era torpe, pero funcionaba. " +
            "No necesitaba comprender sus sonidos para reconocer un intento de enmendar lo ocurrido. " +
            "Trabajamos juntos para terminar la reparación. " +
            "Más adelante, durante otra expedición, encontramos restos de naves y numerosos constructos mecánicos. " +
            "Habíamos recogido seis piezas de chatarra que ella reservaba para un martillo todavía más grande. " +
            "Las utilizó para acabar su nueva creación mientras mis torretas retenían a los enemigos. " +
            "Cuando apareció una máquina descomunal, intentó levantar el martillo terminado, pero su peso la venció.\n\n" +
            "—¡Tenemos que retirarnos! ¡No podemos detener eso!\n" +
            "—¡Tinka... tuff!\n" +
            "—¡Déjalo! ¡Yo me encargo!\n" +
            "—¡TINKATUFF!\n" +
            "—¡Eso sí que es una mejora!\n" +
            "—¡Tinka-ton!\n\n" +
            "Se negó a abandonar la herramienta. " +
            "Sujetó el mango otra vez y consiguió alzarla, aunque todo su cuerpo temblaba. " +
            "La luz volvió a envolverla. " +
            "Al desaparecer, era más grande, más segura y podía manejar aquel martillo gigantesco sin arrastrarlo. " +
            "De un golpe derribó al constructo. " +
            "Sus vocalizaciones habían cambiado y sonaban ahora a «Tinkaton». " +
            "Después de oírlas varias veces, empecé a llamarla así; parecía responder, aunque nunca supe si estaba pronunciando su nombre. " +
            "Tiempo después encontramos un dron de transporte averiado. " +
            "Esta vez trabajó conmigo en lugar de desmantelarlo para conseguir piezas. " +
            "Volvimos con suministros y preparé una caja rotulada «PROYECTOS COMPARTIDOS». " +
            "La pequeña desconocida de las rocas se había convertido en mi compañera de taller. " +
            "Sin embargo, su fascinación por mis defensas seguía intacta.\n\n" +
            "—Tinkaton.\n" +
            "—¿Tinka?\n" +
            "—Las torretas no se tocan.\n" +
            "—¡Tinka-ton!\n\n" +
            "Se giró hacia una de mis máquinas con una expresión que ya conocía demasiado bien. " +
            "No sé si aquella última respuesta fue una promesa o el anuncio de una nueva reparación involuntaria.";

        /// <summary>
        /// English narrative body, used whenever the flag is false. It follows the same layout
        /// rules as the Spanish text: a trailing space between sentences, a blank line between
        /// paragraphs and dialogue blocks, and one em-dash line per spoken line. Curly apostrophes
        /// and quotation marks appear in some lines and straight apostrophes in others. Append
        /// passes all of these characters through unchanged, because it does no formatting of the
        /// body.
        /// </summary>
        private const string English =
            "Captain's message reached me while I was checking my equipment after another day of reconnaissance. " +
            "A camp had been established, and the scattered teams were asked to send their reports. " +
            "Good news, though I still needed to find the place. " +
            "The transmission contained navigation references, not a complete map. " +
            "I compared signals, ruled out unsafe routes, and set off. " +
            "Soon I heard small metallic knocks behind me. " +
            "Every time I stopped, they stopped too. " +
            "I deployed a turret to see what was following me. " +
            "A tiny pink creature appeared, gripping a makeshift hammer and staring at my machinery as though it were about to take it apart.\n\n" +
            "—Hey! Don’t touch that!\n" +
            "—Tin!\n" +
            "—Easy, easy. I’m not going to hurt you.\n" +
            "—Tin...?\n" +
            "—Look. You can have this. But the turrets are mine, understood?\n\n" +
            "She jumped and hid behind her hammer, almost crying. " +
            "I crouched, offered a loose metal scrap, and waited. " +
            "She took it cautiously and studied it, forgetting the turret for a moment. " +
            "When I resumed walking, she followed. " +
            "Larger creatures attacked along the route; the little one sheltered among rocks while my defenses held them back. " +
            "Afterward she gathered scrap and returned to me. " +
            "I had no idea what she was or where she came from, but leaving her alone seemed unwise. " +
            "We reached the camp together. " +
            "I gave her a box of discarded parts so she wouldn't treat our defenses as a scrapyard. " +
            "Soon I realized she wasn't collecting metal at random: she tested weights, joints, and improvements to her hammer. " +
            "I started showing her how to fix components. " +
            "She would cry when something failed, then try again. " +
            "Eventually she built a stronger hammer, too heavy for her small arms.\n\n" +
            "During one of our expeditions, an enormous enemy approached while I was repairing a device. " +
            "The little creature retreated, shaking, and gripped the hammer she still couldn't lift properly. " +
            "I tried to deploy our defenses, but the thing was already upon us. " +
            "Then she stepped in front of me.\n\n" +
            "—Get back! It’s too big for you!\n" +
            "—Tin... tink!\n" +
            "—TINKAAA!\n" +
            "—What... just happened?\n" +
            "—Tinka-tuff!\n" +
            "—Well... looks like you can use it now.\n" +
            "—Tuff!\n\n" +
            "She lifted the hammer with a desperate effort and struck the attacker. " +
            "Light surrounded her. " +
            "When it faded, she had grown and could hold the tool she had once dragged behind her. " +
            "I didn't understand what I'd just seen. " +
            "Her cry sounded something like “Tinkatuff,” so I began calling her that, though I didn't know if it was a name. " +
            "Her new strength helped with repairs and was a nightmare for my turrets. " +
            "One afternoon I found one dismantled. " +
            "She proudly held up a modified part, unable to see why I was angry.\n\n" +
            "—I told you not to touch the turrets!\n" +
            "—Tinka...!\n" +
            "—Did you fix this yourself?\n" +
            "—...Tuff.\n" +
            "—Come here. I think we can finish it together.\n\n" +
            "She lowered the hammer and left the workshop. " +
            "Hours passed before she returned. " +
            "She had tried to repair one damaged component: rough work, but it functioned. " +
            "I didn't need to understand her cries to recognize an attempt to make things right. " +
            "We finished the repair together. " +
            "Later, on another expedition, we found a wreckage-strewn region filled with mechanical constructs. " +
            "She had saved six pieces of scrap for an even larger hammer. " +
            "She used them to finish it as my turrets kept the enemies back. " +
            "When a colossal machine approached, she tried to lift the completed weapon, but its weight defeated her.\n\n" +
            "—We need to fall back! We can’t stop that!\n" +
            "—Tinka... tuff!\n" +
            "—Leave it! I’ll handle this!\n" +
            "—TINKATUFF!\n" +
            "—Now that is an upgrade!\n" +
            "—Tinka-ton!\n\n" +
            "She refused to abandon her work. " +
            "She gripped the handle again and managed to lift it, though her entire body shook. " +
            "Light surrounded her once more. " +
            "When it vanished, she was larger, more confident, and able to wield the enormous hammer without dragging it. " +
            "One blow brought the construct down. " +
            "Her cries had changed; they now sounded like “Tinkaton.” " +
            "After hearing them several times, I began using that name. " +
            "She seemed to respond, though I never knew whether she was speaking her own name. " +
            "Later we discovered a broken transport drone. " +
            "This time she helped repair it rather than stripping it for parts. " +
            "We returned with supplies, and I labeled a box “SHARED PROJECTS.” " +
            "The stranger from the rocks had become my workshop partner. " +
            "Her fascination with my defenses, however, remained.\n\n" +
            "—Tinkaton.\n" +
            "—Tinka?\n" +
            "—No touching the turrets.\n" +
            "—Tinka-ton!\n\n" +
            "She turned toward one of my machines with an expression I knew all too well. " +
            "I couldn't tell whether her reply was a promise or a warning of another accidental repair.";

        /// <summary>
        /// Returns currentNotes with this section added at the end, choosing the language by
        /// spanish. It never trims or inspects the incoming text, so calling it again on its own
        /// result adds a second copy of the section. Callers that may run more than once have to
        /// check for the title themselves. Example: Append("Day 1", false) yields "Day 1", then two
        /// newlines, then the header line holding the English title plus " (USU)" inside the size
        /// and bold tags, then a newline and the English body.
        /// </summary>
        internal static string Append(string currentNotes, bool spanish)
        {
            // The title is chosen by the same flag as the body, so the header and the story always
            // share one language. The " (USU)" tag is added later in the concatenation rather than
            // here, which means both titles get it and neither literal repeats it.
            string title = spanish
                ? "Encuentro I — Prohibido tocar las torretas"
                : "Encounter I — Keep Your Hands Off the Turrets";

            // Picks one of the two constants as is; no substitution or formatting is applied, so
            // any wording or layout change has to be made in the constants themselves.
            string body = spanish ? Spanish : English;

            // A null currentNotes contributes nothing, so the result then starts directly with the
            // two newlines before the header. The two leading newlines leave a blank line between
            // earlier notes and this section. The header sits on its own line, ended by a single
            // newline, and the opening size and bold tags are closed in reverse order so they wrap
            // only the title and its tag. The body follows with no trailing newline, so anything
            // appended later should supply its own separator, as this method does.
            return (currentNotes ?? string.Empty) +
                   "\n\n<size=18><b>" + title + " (USU)</b></size>\n" +
                   body;
        }
    }
}
