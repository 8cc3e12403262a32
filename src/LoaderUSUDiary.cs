/*
 * Keeps a diary entry for each profile. One method stores, once per profile, which survivor body
 * won. Another later turns that record into a Spanish or English story appended to existing notes
 * text. RecordForProfile normalizes the body name and writes it to a small text file under the
 * BepInEx config folder, named after an encoded profile id; this code never rewrites that file
 * once it exists, so the first recorded victor sticks. Append finds the first local user's profile
 * name, reads the same file, and looks the name up in an encounter table, or uses a generic line
 * when there is no match.
 */
using BepInEx;
using RoR2;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UniversalSurvivorUnlocks
{
    /// <summary>
    /// Static holder for the diary text with no instance state; the only thing carried between
    /// calls is the record file on disk.
    /// </summary>
    internal static class LoaderUSUDiary
    {
        /// <summary>
        /// Spanish opening narrative placed after the title and before the survivor-specific
        /// encounter; its paragraphs use "\n\n", matching the separators Append inserts between
        /// sections.
        /// </summary>
        private const string PrefixEs = "Siempre me ha parecido extraño que algunas personas consideren aburrido mover mercancías. ¿Aburrido? ¡Por favor! Prueba a levantar un contenedor enorme, acomodarlo entre otras veinte cargas y dejarlo exactamente donde tiene que estar sin aplastar nada. Eso requiere habilidad. Y un buen equipo, claro. Mi exoesqueleto de titanio puede levantar hasta doscientas cincuenta toneladas. Le añadí unos ganchos personalizados con un cabrestante capaz de arrastrar otras cien. No porque alguien me lo pidiera, sino porque quería comprobar hasta dónde podía llevarlo. Trabajar en los muelles de la UES también tiene sus ventajas: conoces tripulaciones de todas partes, escuchas historias increíbles y siempre hay alguna pieza nueva que examinar. Estaba bastante contenta con mi trabajo. Hasta que apareció una oportunidad imposible de rechazarla.\n\nUna misión clasificada hacia los Territorios Inexplorados. Eso fue lo que me ofrecieron. No voy a fingir que conocía todos los detalles, pero formar parte de una expedición semejante con mi propio exoesqueleto sonaba fantástico. Terminé a bordo de la UES Safe Travels, rumbo a Petrichor V. Nuestra misión estaba relacionada con otra nave desaparecida y la búsqueda de posibles supervivientes. Durante el viaje revisé los motores de mis guanteletes, ajusté los ganchos y comprobé las sujeciones del cabrestante tantas veces que probablemente podría hacerlo con los ojos cerrados. Había trabajado con maquinaria enorme toda mi vida, pero nunca había participado en una expedición así. Cuando llegó la oportunidad de descender, estaba más que preparada.\n\nEl planeta no me decepcionó. Había criaturas desconocidas, estructuras extrañas y lugares donde una operadora de carga podía encontrar trabajo para toda una vida. Uno de ellos me llamó especialmente la atención. Entre acantilados y enormes estructuras metálicas descansaban los restos de numerosas naves. Algunas estaban prácticamente partidas por la mitad. Otras parecían haberse estrellado contra formaciones rocosas que sobresalían del terreno. No sabía qué había ocurrido allí ni cómo llamaban a aquel lugar, pero me habría encantado disponer de un equipo completo de recuperación para examinarlo todo. Utilicé mis ganchos para alcanzar las plataformas más altas y aparté algunos fragmentos con los guanteletes. Estaba tratando de identificar el origen de una pieza cuando escuché un zumbido que hizo vibrar el metal bajo mis pies.\n\nEl sonido aumentó hasta convertirse en un estruendo. Desde las alturas apareció una máquina gigantesca, suspendida sobre las estructuras destruidas. No reconocí su diseño. Tampoco parecía interesada en que alguien la estudiara: sus sistemas de armamento comenzaron a disparar contra una figura que se movía entre los restos. Me preparé para intervenir y busqué un lugar desde el cual pudiera acercarme sin quedar expuesta a los ataques. Pero la batalla avanzó demasiado rápido. La figura desconocida evitó otra descarga, respondió con sus propias armas y finalmente consiguió derribar a aquella monstruosidad. Observé cómo la unidad perdía estabilidad y terminaba desplomándose entre los escombros. Por un momento olvidé incluso que tenía los ganchos preparados. ¡Jamás había visto algo semejante!\n\nEsperé unos instantes, observando los restos de la enorme máquina para asegurarme de que no seguía funcionando. Después descendí hacia el lugar del combate, procurando no perder de vista las piezas que todavía desprendían chispas. Mi primera intención era examinar los restos, por supuesto. Pero antes quería conocer a quien había conseguido derrotarla. Ajusté mis guanteletes, guardé los ganchos y me acerqué a la figura que permanecía junto a la maquinaria destruida.";

        /// <summary>
        /// English counterpart of PrefixEs, chosen when Append is called with spanish set to false.
        /// </summary>
        private const string PrefixEn = "Some people call cargo work boring. Boring? Try lifting a massive container, settling it between twenty more, and not crushing a thing. That takes skill, and excellent equipment. My titanium exoskeleton can lift two hundred and fifty tons. I fitted custom grappling hooks and a winch capable of hauling another hundred, because I wanted to see what it could do. Working at UES docks meant meeting crews, hearing stories, and examining all sorts of machinery. I was perfectly happy until an offer came along that I could not refuse.\n\nA classified expedition into the Uncharted Territories. I did not know every detail, but joining it with my own equipment sounded fantastic. I boarded the UES Safe Travels bound for Petrichor V, investigating the loss of another ship and looking for possible survivors. I spent the journey checking my gauntlets, hooks, and winch. When I finally had the chance to descend, I was more than ready.\n\nThe planet did not disappoint. There were unfamiliar creatures, mysterious structures, and places where a cargo operator could find a lifetime's work. One place in particular caught my eye: wrecked ships scattered across cliffs and twisted metal. I did not know what had happened there or what anyone called the place. I climbed the platforms with my hooks and shifted wreckage with my gauntlets. Then a humming noise began to shake the metal beneath my feet.\n\nThe noise grew into a roar. A gigantic machine rose over the wrecks and fired on someone moving between the structures. I prepared to intervene, searching for a safe approach, but the fight was already moving too fast. The stranger evaded another discharge, struck back, and brought the machine crashing down among the debris. I almost forgot that I was holding my grappling hooks. I had never seen anything like it!\n\nI watched the wreck for a moment to make sure it was no longer active. Then I descended toward the battle, keeping an eye on the pieces still sparking. Naturally I wanted to examine the remains. First, however, I wanted to meet whoever had taken that monster down. I adjusted my gauntlets, stowed my hooks, and approached the figure standing beside the wreckage.";

        /// <summary>
        /// Spanish closing text, appended last after the encounter and a blank line.
        /// </summary>
        private const string EndingEs = "Antes de marcharme, volví a mirar los restos de aquella máquina gigantesca. Todavía me costaba creer que algo semejante pudiera mantenerse suspendido sobre aquel cementerio de naves. Había encontrado motores, materiales y sistemas que no conocía, además de alguien capaz de enfrentarse a un enemigo extraordinario. No conseguí examinar tantas piezas como habría querido, pero guardé suficientes observaciones para intentar comprenderlas más adelante. Tal vez algún día pudiera regresar con herramientas apropiadas y descubrir cómo funcionaba aquella monstruosidad.\n\nComprobé los mecanismos de mis guanteletes y ajusté los ganchos del cabrestante. El siguiente destino seguía siendo un misterio, pero eso era precisamente lo que me había hecho aceptar la expedición. No había llegado hasta Petrichor V para quedarme mirando una montaña de chatarra. El teletransportador estaba listo. Sonreí y avancé hacia la luz.\n\nTodavía quedaba muchísimo por descubrir.";

        /// <summary>
        /// English closing text, used in the same position as EndingEs.
        /// </summary>
        private const string EndingEn = "Before leaving, I looked back at the immense wreck. It was still hard to believe something that large could hover over a graveyard of ships. I had found strange engines, materials, and mechanisms, and met someone capable of defeating a remarkable enemy. I had not examined nearly as much as I wanted, but I would remember what I had seen. Perhaps one day I could return with proper tools.\n\nI checked my gauntlets and adjusted my grappling winch. I did not know what waited in the next area, and that was exactly why I had joined the expedition. I had not come all the way to Petrichor V just to stare at a heap of scrap. The teleporter was ready. I smiled and stepped into the light.\n\nThere was still so much to discover.";

        /// <summary>
        /// Records which survivor won for profileId, writing at most one file per profile. Example:
        /// profile "ab" and victor "ToolbotBody" write "MUL-T" to loader-YWI.txt; a later call for
        /// the same profile with "MageBody" finds the file and leaves "MUL-T" in place.
        /// </summary>
        internal static void RecordForProfile(string profileId, string victorBodyName)
        {
            // A blank or whitespace id gives no usable record key, so nothing is written.
            if (string.IsNullOrWhiteSpace(profileId))
            {
                return;
            }

            // A null, blank or unrecognized body is stored as "Unknown"; that text matches no key
            // in Es or En, so Append later shows the "could not be identified" line instead of an
            // encounter.
            string bodyName = NormalizeBody(victorBodyName) ?? "Unknown";

            // Same path derivation Append uses, so writes and later reads meet at one file for a
            // given id.
            string recordPath = PathForProfile(profileId);

            // The existing record wins: this early return makes the first stored victor permanent
            // and ignores later ones.
            if (File.Exists(recordPath))
            {
                return;
            }

            // CreateDirectory builds the whole config/UniversalSurvivorUnlocks/diaries chain when
            // missing and does nothing when it exists, so WriteAllText does not fail on a first
            // run.
            Directory.CreateDirectory(Path.GetDirectoryName(recordPath));

            // The file holds only the display name, such as "Engineer", with no newline; Append
            // trims what it reads in any case.
            File.WriteAllText(recordPath, bodyName);
        }

        /// <summary>
        /// Returns nativeNotes with the diary entry appended when the first local user's profile
        /// has a record file, and returns nativeNotes unchanged otherwise. The spanish flag selects
        /// the title, prefix, encounter table, fallback line and ending together, so one call never
        /// mixes languages.
        /// </summary>
        internal static string Append(string nativeNotes, bool spanish)
        {
            // The profile is looked up here rather than passed in, so the entry shown follows
            // whichever user LocalUserManager reports first.
            string profileId = LocalProfileIdForRecording();

            // Null comes back when there is no local user or profile; the notes then pass through
            // untouched.
            if (string.IsNullOrWhiteSpace(profileId))
            {
                return nativeNotes;
            }

            string recordPath = PathForProfile(profileId);

            // No file means nothing has been recorded for this profile, so no entry is added.
            if (!File.Exists(recordPath))
            {
                return nativeNotes;
            }

            string recordedBody;

            try
            {
                // Trim removes stray whitespace or a trailing newline, so a hand-edited value like
                // "Commando\n" still matches its key.
                recordedBody = File.ReadAllText(recordPath).Trim();
            }
            catch (Exception)
            {
                // Any read error, such as the file being removed between the existence check and
                // the read or being inaccessible, falls back to the plain notes instead of
                // throwing.
                return nativeNotes;
            }

            // Both tables compare with OrdinalIgnoreCase, so "mercenary" read from disk finds the
            // "Mercenary" entry.
            Dictionary<string, string> encounters = spanish ? Es : En;

            string encounter;

            // Misses include "Unknown", an empty file and any name that is not one of the ten
            // table keys.
            if (!encounters.TryGetValue(recordedBody, out encounter))
            {
                // On a miss, this sentence takes the encounter's place, so the entry still has its
                // prefix and ending around it.
                encounter = spanish
                    ? "No se pudo identificar al superviviente que derrotó a la máquina."
                    : "The survivor who defeated the machine could not be identified.";
            }

            // The title is shown bold at size 18 through the rich-text tags wrapped around it
            // below.
            string title = spanish
                ? "Diario II — Siempre queda algo por cargar (USU)"
                : "Log II — There's Always More to Carry (USU)";

            // Layout: the original notes, a blank line, the formatted title on its own line, the
            // prefix, a blank line, the encounter, a blank line and the ending. If nativeNotes is
            // null, C# string concatenation treats it as empty, so the result starts with the two
            // newlines.
            return nativeNotes +
                "\n\n<size=18><b>" + title + "</b></size>\n" +
                (spanish ? PrefixEs : PrefixEn) +
                "\n\n" + encounter +
                "\n\n" + (spanish ? EndingEs : EndingEn);
        }

        /// <summary>
        /// Returns the first local user's profile name, or null when there is no local user or no
        /// profile; Append passes that name to PathForProfile as the id.
        /// </summary>
        internal static string LocalProfileIdForRecording()
        {
            // With several local users, only the first one's profile is consulted.
            LocalUser localUser = LocalUserManager.GetFirstLocalUser();

            if (localUser == null || localUser.userProfile == null)
            {
                return null;
            }

            // The profile name is used as the identifier as-is; PathForProfile encodes it instead
            // of putting it directly in the file name.
            return localUser.userProfile.name;
        }

        /// <summary>
        /// Builds the record path
        /// config/UniversalSurvivorUnlocks/diaries/loader-&lt;encoded&gt;.txt for an id. The id is
        /// turned into UTF-8 bytes and then Base64, with '/' and '+' replaced by '_' and '-' and
        /// trailing '=' removed, so the name contains only letters, digits, '-' and '_'. Example:
        /// "ab" gives bytes 61 62, Base64 "YWI=", trimmed to "YWI", and the file loader-YWI.txt.
        /// </summary>
        private static string PathForProfile(string id)
        {
            // Replacing '/' matters most, since it would otherwise act as a directory separator
            // inside Path.Combine's last segment.
            string encodedId = Convert.ToBase64String(Encoding.UTF8.GetBytes(id))
                .Replace('/', '_')
                .Replace('+', '-')
                .TrimEnd('=');

            // Paths.ConfigPath is BepInEx's config directory, so the records sit alongside other
            // plugin configuration.
            return Path.Combine(
                Paths.ConfigPath,
                "UniversalSurvivorUnlocks",
                "diaries",
                "loader-" + encodedId + ".txt");
        }

        /// <summary>
        /// Maps a body name to one of the table keys, or returns null. It trims the name, drops a
        /// trailing "Body" in any case, renames internal names to display names, and then accepts
        /// only names present in Es. Example: " CrocoBody " trims to "CrocoBody", loses the suffix
        /// to become "Croco", is renamed "Acrid", and Acrid is a key, so "Acrid" is returned.
        /// </summary>
        private static string NormalizeBody(string body)
        {
            if (string.IsNullOrWhiteSpace(body))
            {
                return null;
            }

            string name = body.Trim();

            // The suffix test ignores case, so "commandobody" becomes "commando"; an input of just
            // "Body" becomes an empty string, which fails the final key check.
            if (name.EndsWith("Body", StringComparison.OrdinalIgnoreCase))
            {
                // The 4 is the length of "Body"; the EndsWith check guarantees the string is at
                // least that long, so Substring cannot go out of range.
                name = name.Substring(0, name.Length - 4);
            }

            // Each rename compares case-insensitively. No target name is also a source name, so
            // the order of these lines does not change the result.
            if (string.Equals(name, "Toolbot", StringComparison.OrdinalIgnoreCase)) name = "MUL-T";
            if (string.Equals(name, "Engi", StringComparison.OrdinalIgnoreCase)) name = "Engineer";
            if (string.Equals(name, "Mage", StringComparison.OrdinalIgnoreCase)) name = "Artificer";
            if (string.Equals(name, "Merc", StringComparison.OrdinalIgnoreCase)) name = "Mercenary";
            // "Bandit2" is renamed to "Bandit"; a bare "Bandit" needs no rename because it is
            // already a key.
            if (string.Equals(name, "Bandit2", StringComparison.OrdinalIgnoreCase)) name = "Bandit";
            if (string.Equals(name, "Croco", StringComparison.OrdinalIgnoreCase)) name = "Acrid";
            if (string.Equals(name, "Treebot", StringComparison.OrdinalIgnoreCase)) name = "REX";

            // Only Es is checked, which is enough because En has the same ten keys. Names like
            // Commando, Huntress and Captain reach this point unchanged. Any survivor not in the
            // table returns null and is recorded as "Unknown" by RecordForProfile. The returned
            // casing follows the input, so "captain" stays lowercase, which the case-insensitive
            // tables still match.
            return Es.ContainsKey(name) ? name : null;
        }

        /// <summary>
        /// Spanish encounter texts keyed by survivor display name, compared case-insensitively; the
        /// key set also acts as the whitelist in NormalizeBody, so a survivor must appear here
        /// before RecordForProfile stores it by name.
        /// </summary>
        private static readonly Dictionary<string, string> Es = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "Commando", "Entre los restos encontré a un soldado con armadura y dos pistolas. Reconocí el equipamiento de la expedición, aunque no recordaba haber conversado con él antes. Todavía vigilaba el cielo.\n—¡Oye! ¡Menudo espectáculo! ¿Has derribado tú solo esa cosa?\n—Sí. Apártate de los restos. Podrían seguir activos.\n—¡Descuida! Trabajo con maquinaria pesada. Aunque nunca había visto un aparato así.\n—¿Eres parte del equipo de recuperación?\n—Loader. Operadora de carga. ¿Tú?\n—Commando. Estoy reconociendo la zona.\n—¡Pues encontraste algo que merece un informe enorme!\n—Y todavía pueden quedar enemigos.\n—¡Está bien, está bien! Primero aseguramos el lugar. Después miramos la chatarra.\n—Tenemos que continuar al siguiente sector.\n—¡Perfecto! A ver si puedes seguirme el ritmo.\n\nEl soldado no parecía compartir mi entusiasmo por las piezas recuperables, pero sabía mantener la calma y vigilar el terreno. Cuando completamos el evento del teletransportador, seguimos avanzando juntos." },
            { "Huntress", "Una figura con un arco luminoso observaba los restos desde una plataforma. Su equipo me resultó familiar por los registros de la expedición, aunque no sabía si ella me reconocería.\n—¡Eh! ¡Eso sí que fue una buena cacería!\n—Hizo bastante ruido.\n—¡Imagínate si hubiera caído encima de una nave entera! ¿Eres de Safe Travels?\n—Sí.\n—¡Soy Loader, del equipo de carga!\n—Huntress.\n—¿Sabes qué hizo aparecer a esa cosa?\n—Los nidos. Algo reaccionó cuando fueron destruidos.\n—¿Un robot gigantesco protegiendo huevos?\n—Eso parece.\n—¡Este planeta es fantástico!\n—También es peligroso. Hay movimiento a nuestra izquierda.\n—¡Entonces terminemos lo que falta y salgamos de aquí!\n\nMientras yo revisaba las estructuras cercanas, ella vigiló las rutas de aproximación. Después activamos el teletransportador y avanzamos." },
            { "Bandit", "Un hombre con sombrero y abrigo rebuscaba entre los restos. Su escopeta y su interés por el botín me hicieron sospechar quién era.\n—¡Vaya! ¿Fuiste tú quien desmontó esa chatarra?\n—Señorita, algunos tenemos talento para resolver problemas costosos.\n—¡Pues has dejado piezas por todas partes!\n—¿Cuánto crees que pagarían por ellas?\n—¡Yo quiero descubrir cómo funcionan!\n—Qué desperdicio de espíritu comercial.\nLevanté un componente con mis guanteletes; retrocedió de un salto.\n—¡Avisa antes de mover media montaña!\n—¿Te preocupa que te aplaste el sombrero?\n—Es un sombrero excelente. Merece respeto.\n—¿Tú eres el polizón del que hablan algunos?\n—Prefiero «especialista independiente en adquisición de recursos».\n—¡Pues ven a adquirir unos cuantos enemigos menos mientras terminamos el teletransportador!\n—¿Puedo quedarme con lo que encontremos?\n—¡Solo si puedes cargarlo!\n\nVigilé mis pertenencias mientras terminábamos el evento. Cuando cruzamos el siguiente portal, él seguía hablando de dinero y yo de maquinaria." },
            { "MUL-T", "Junto a los restos había una unidad industrial con herramientas y armamento incorporados.\n—¡Eso sí que fue un trabajo bien hecho! ¿Fuiste tú?\nBIP-BIP. [Señala los restos.]\n—¡Sabía que eras tú! ¿Qué te parecen esos motores?\nBIP. [Analiza una pieza.]\n—¿Podrías cargar eso? Yo sí puedo. ¡Mira!\nEnganché un componente enorme con el cabrestante y lo alcé.\nBIP-BIP-BIP. [Advertencia de estabilidad.]\n—¡Tranquilo! Conozco los límites de mi equipo.\nUna sujeción crujió. Bajé la pieza inmediatamente.\n—...Bueno, casi todos.\nBIP.\n—¡No te rías! ¿O sí estabas riéndote?\nLa máquina señaló el camino hacia el teletransportador.\n—Está bien, compañero. ¡Vamos a ver qué más encontramos!\n\nTerminamos de preparar el teletransportador y partimos hacia el siguiente lugar." },
            { "Engineer", "Un hombre con equipamiento técnico de la expedición examinaba los restos.\n—¡Oye! ¡Espero que hayas dejado algo para mí!\n—¡Hay suficientes piezas para estudiar durante días!\n—¡Por fin alguien que entiende lo importante! ¿Viste los propulsores?\n—No pude obtener lecturas completas. Estaba intentando sobrevivir.\n—¡Podríamos usar esos motores para levantar contenedores!\n—Primero habría que comprobar que no exploten.\n—Detalles, detalles.\nAmbos miramos una pieza que todavía desprendía chispas.\n—...Aunque sí sería interesante desmontarla.\n—¡Lo sabía! Soy Loader. Equipo de carga.\n—Engineer. Supongo que ya lo habrás deducido.\n—¡Entonces sabes por qué no quiero dejar esto aquí!\n—Y tú sabes por qué tenemos que hacerlo. El siguiente sector nos espera.\n—¡Está bien! Pero recordaré dónde están las piezas.\n\nSeguimos intercambiando ideas mientras terminábamos el teletransportador." },
            { "Artificer", "Una mujer con traje azul flotaba sobre el terreno. Su equipo coincidía con las descripciones de una exploradora incorporada recientemente.\n—¡Eso sí que fue una forma espectacular de desarmarla!\n—Su estructura resultó menos resistente de lo que parecía.\n—¡Era gigantesca!\n—El tamaño no siempre determina la resistencia.\n—¡Eso diría alguien capaz de derretir un robot!\nArtificer descendió y examinó un fragmento.\n—No reconozco todos sus materiales.\n—¡Entonces llevémonos algunos! Tengo equipo para moverlos.\n—Antes comprobaremos que no conservan energía residual.\n—Seguridad primero. Luego levantamos cosas.\n—Parece que disfrutas especialmente esa parte.\n—¡Es la mejor! Soy Loader, por cierto.\n—Artificer.\n—¡Espera a verme usar los ganchos!\n\nDespués de examinar los restos, ambas teníamos motivos para atravesar el siguiente portal." },
            { "Mercenary", "Un espadachín estaba junto a los restos, con la espada envainada.\n—¡Espera! ¿Derribaste esa cosa con una espada?\n—Sí.\n—¡Increíble! ¿Sabes cuánto metal llevaba encima?\n—Suficiente.\n—¡No eres muy conversador!\n—No especialmente.\nSeñalé una de las piezas más grandes.\n—¿Me ayudas a mover eso?\n—¿Para qué?\n—¡Para ver qué hay debajo!\nEl espadachín miró el teletransportador.\n—Tenemos que continuar.\n—¡Me debes una visita a este lugar!\n—No prometí nada.\n—¡Lo tomaré como un quizá!\n\nLo acompañé hacia el siguiente portal, todavía preguntándome de qué más era capaz su espada." },
            { "Captain", "Reconocí el uniforme de mando y la escopeta del capitán.\n—¡Capitán! ¿Ha visto el tamaño de esa cosa?\n—La he visto bastante de cerca, gracias.\n—¡Tiene que dejarme revisar los motores!\n—Primero asegurémonos de que no queda nada intentando dispararnos.\n—¡Ah, vamos! ¿Cuándo encontraremos otra máquina así?\n—Con nuestra suerte, antes de lo que quisiera.\nMe reí.\n—¡Entonces necesitará a alguien que mueva las piezas grandes!\n—Para eso te contrataron. Entre otras cosas.\n—¡Una misión perfecta!\n—No dije que pudieras llevarte la máquina entera.\n—...¿Y la mitad?\n—Loader.\n—¡Está bien! Primero terminamos el teletransportador.\n\nCuando el portal estuvo listo, seguimos adelante. Yo aún pensaba en aquellos motores." },
            { "Acrid", "Entre los fragmentos encontré una criatura enorme de piel violeta. Olfateaba componentes y de sus garras caían gotas verdosas.\n—¡Santo cielo! ¿Tú derribaste esa cosa?\nLa criatura respondió con un gruñido.\n—¡Vaya dientes! No me extraña que el robot terminara hecho pedazos.\nUna gota verde cayó sobre el metal. Retrocedí.\n—¡Eh! ¡Cuidado con eso!\nAcrid se acercó a olfatear un guantelete.\n—¡Ni se te ocurra! ¡He trabajado demasiado en estas maravillas para que acaben cubiertas de ácido!\nMostró los dientes. Activé los guanteletes, lista para defenderme.\n—Tranquilo, grandullón. Solo mantén eso lejos de mi equipo.\nLa criatura volvió hacia los restos.\n—Tú inspecciona con los dientes y yo con las herramientas.\n\nMantuve la distancia y crucé el portal cuando terminé el evento. No intenté convencer a aquella criatura de acompañarme." },
            { "REX", "Entre los restos encontré una máquina pequeña con vegetación viva integrada en su estructura.\n—¡Vaya! ¿Fuiste tú quien derribó a ese monstruo?\nLa unidad orientó sus sensores hacia mí y emitió una señal.\n—¿Eso es una planta de verdad?\nMe incliné para observarla. Una herramienta apareció entre mis guanteletes y el cultivo.\n—¡Tranquilo! No voy a quitártela.\nLa máquina comprobó sus sistemas hidropónicos.\n—He transportado cargas enormes, pero nunca había visto una máquina tan preocupada por algo tan pequeño.\nREX orientó sus sensores hacia las hojas.\n—Ah... Ya entiendo. Para ti es lo más importante que llevas.\nMe aparté para dejarle espacio.\n—Está bien, jardinero. No tocaré tu carga.\nLa unidad emitió una señal breve.\n—¡Lo tomaré como un gracias!\n\nREX parecía tener prioridades propias. Se alejó por otra ruta; yo regresé al teletransportador. No todas las cargas necesitaban que yo las transportara." }
        };

        /// <summary>
        /// English encounter texts with the same ten keys as Es; a key present in Es but missing
        /// here would pass NormalizeBody yet show the fallback line in English.
        /// </summary>
        private static readonly Dictionary<string, string> En = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "Commando", "An armored soldier with two pistols was watching the sky. I recognized expedition equipment, though we had never spoken.\n—Hey! That was quite a show! Did you take it down yourself?\n—Yes. Keep clear of the wreckage. It might still be active.\n—Don't worry. I work with heavy machinery. Never seen one quite like that.\n—Recovery crew?\n—Loader. Cargo operator. And you?\n—Commando. Reconnaissance.\n—Then you've found something worth a huge report!\n—There could be more enemies.\n—Fine, fine! Secure the site first, inspect the scrap later.\n—We need to move on.\n—Perfect. Try to keep up!\n\nHe knew how to stay alert, even if he didn't share my excitement. We finished the teleporter event and continued together." },
            { "Huntress", "A woman with a glowing bow watched the wreck from a platform. I recognized her equipment from the expedition's records.\n—Hey! That was quite a hunt!\n—It made a lot of noise.\n—Imagine it landing on a whole ship! Safe Travels?\n—Yes.\n—I'm Loader. Cargo crew!\n—Huntress.\n—What made that thing appear?\n—The nests. Something reacted when they were destroyed.\n—A gigantic robot defending eggs?\n—Looks that way.\n—This planet is incredible!\n—Also dangerous. Movement on our left.\n—Then let's finish up and get out of here!\n\nI inspected the structures while she watched for threats. Then we activated the teleporter and moved on." },
            { "Bandit", "A man in a hat was searching the wreck for valuables. His shotgun and his interest in loot made me suspect who he was.\n—Wow! Did you dismantle that pile of scrap?\n—Miss, some of us have a gift for solving expensive problems.\n—You left pieces everywhere!\n—How much could they sell for?\n—I want to know how they work!\n—What a waste of commercial spirit.\nI lifted a component with my gauntlets; he jumped backward.\n—Warn me before moving half a mountain!\n—Worried about your hat?\n—An excellent hat. Deserves respect.\n—Are you that stowaway people have mentioned?\n—I prefer independent resource acquisition specialist.\n—Come acquire fewer enemies while we finish the teleporter!\n—Can I keep whatever we find?\n—Only if you can carry it!\n\nI kept an eye on my belongings as we finished up. Through the next portal, he kept talking money and I kept talking machinery." },
            { "MUL-T", "An industrial unit with integrated tools and weapons stood beside the wreck.\n—Now that's a job well done! Was that you?\nBEEP-BEEP. [Points at the wreck.]\n—I knew it! What do you think of those engines?\nBEEP. [Scans a component.]\n—Could you lift that? I can. Watch!\nI hoisted a huge piece with my winch.\nBEEP-BEEP-BEEP. [Stability warning.]\n—Relax! I know my equipment's limits.\nA restraint creaked. I lowered the piece.\n—...Well, almost all of them.\nBEEP.\n—Don't laugh! Were you laughing?\nThe machine pointed to the teleporter.\n—All right, partner. Let's see what else is out there!\n\nWe finished the teleporter and moved on." },
            { "Engineer", "A man in expedition engineering gear was inspecting the wreck.\n—Hey! Hope you left something for me!\n—Enough pieces here to study for days!\n—Someone who understands! Did you see those thrusters?\n—Couldn't take readings. I was busy surviving.\n—We could lift containers with those engines!\n—First we'd need to check they don't explode.\n—Details, details.\nWe stared at a sparking fragment.\n—...It would be interesting to dismantle.\n—Knew it! Loader. Cargo team.\n—Engineer. Probably guessed that.\n—Then you know why I don't want to leave!\n—And why we have to. Next sector awaits.\n—Fine! I'll remember where we left the pieces.\n\nWe traded ideas as we finished the teleporter." },
            { "Artificer", "A woman in a blue suit hovered over the ground. Her gear matched descriptions of an explorer who had recently joined the expedition.\n—That was a spectacular way to take it apart!\n—Its structure was less durable than it appeared.\n—It was gigantic!\n—Size isn't always strength.\n—Spoken like someone who just melted a robot!\nShe descended to examine a fragment.\n—I don't recognize all its materials.\n—Then let's take some! I've got the equipment.\n—First we check for residual energy.\n—Safety first. Then we lift things.\n—You really like lifting things.\n—Best part of the job! Loader, by the way.\n—Artificer.\n—Wait until you see my grappling hooks!\n\nAfter inspecting the wreck, we both had reasons to cross the next portal." },
            { "Mercenary", "A swordsman stood by the wreck, blade sheathed.\n—Wait! Did you take that down with a sword?\n—Yes.\n—Incredible! Know how much metal it carried?\n—Enough.\n—You're not much of a talker!\n—Not especially.\nI pointed to a huge fragment.\n—Help me shift that?\n—Why?\n—To see what's underneath!\nHe looked toward the teleporter.\n—We need to move on.\n—You owe me another visit here!\n—I promised nothing.\n—I'll take that as a maybe!\n\nI followed him toward the portal, wondering what else his sword could do." },
            { "Captain", "I recognized the command uniform and shotgun.\n—Captain! Did you see the size of that thing?\n—I saw it rather close up, thank you.\n—You have to let me inspect those engines!\n—First let's make sure nothing else wants to shoot at us.\n—When will we ever see another machine like that?\n—With our luck, sooner than I'd like.\nI laughed.\n—Then you'll need someone to move the big pieces!\n—That's why you were hired. Among other things.\n—Perfect mission!\n—I didn't say you could take the whole machine.\n—...Half?\n—Loader.\n—Fine! Teleporter first.\n\nWhen the portal was ready we moved on. I was still thinking about those engines." },
            { "Acrid", "Among the fragments I found a huge creature with violet skin. It sniffed the wreckage, green droplets falling from its claws.\n—Good grief! Did you take that thing down?\nIt growled.\n—Those teeth! No wonder the robot's in pieces.\nA green drop fell on the metal. I stepped back.\n—Hey! Careful with that!\nAcrid moved to sniff a gauntlet.\n—Don't even think about it! I worked too hard on these things to coat them in acid!\nIt bared its teeth. I readied my gauntlets.\n—Easy, big guy. Just keep that stuff away from my gear.\nThe creature returned to the debris.\n—You inspect with your teeth, I'll use my tools.\n\nI kept my distance and took the portal after the event, without trying to make it follow me." },
            { "REX", "I found a small machine with living vegetation integrated into its chassis.\n—Wow! Did you take that monster down?\nThe unit turned its sensors toward me and signaled.\n—Is that a real plant?\nI leaned closer. A tool moved between my gauntlets and the plant.\n—Easy! I'm not taking it.\nThe machine checked its hydroponics.\n—I've carried enormous loads, but never seen a machine care so much about such a small one.\nREX looked at the leaves.\n—Ah... I get it. It's the most important thing you carry.\nI gave it room.\n—All right, gardener. I won't touch your cargo.\nThe unit chirped.\n—I'll take that as thanks!\n\nREX had its own priorities and left by another route. I headed back to the teleporter. Not every load needed me to carry it." }
        };
    }
}
