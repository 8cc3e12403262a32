/*
 * Records, once per local player profile, which survivor a player was paired with, and later
 * appends a Spanish or English diary entry for Bandit built around that survivor onto existing
 * notes text. RecordForProfile turns a body name into one of ten story keys, or "Unknown", and
 * writes it to a small text file under the BepInEx config folder, named from an encoded form of
 * the profile identifier. Append finds that same file through the first local user's profile name,
 * reads the key back, and wraps the matching four story paragraphs between a shared prefix and
 * ending. Both sides go through PathForProfile, so recording must use the same identifier Append
 * later looks up. A missing user, profile or file leaves the notes unchanged, as does a file that
 * cannot be read.
 */
#nullable disable
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using BepInEx;
using RoR2;

namespace UniversalSurvivorUnlocks
{
    /// <summary>
    /// Stateless static helper: the only shared data are the two readonly story tables and the four
    /// constant strings, and the only lasting state is the per-profile file on disk.
    /// </summary>
    internal static class BanditUSUDiary
    {
        /// <summary>
        /// Stores the survivor key for a profile so that Append can later choose the matching
        /// story; the file's whole content is the bare key text.
        /// </summary>
        internal static void RecordForProfile(string profileId, string survivorBodyName)
        {
            // Blank or whitespace-only arguments are ignored silently rather than producing a file
            // with an empty name part or an empty key.
            if (string.IsNullOrWhiteSpace(profileId) || string.IsNullOrWhiteSpace(survivorBodyName)) return;
            // For example "MageBody" normalizes to "Artificer", while "Bandit2Body" becomes
            // "Bandit", which is not a story key, so "Unknown" is stored and Append later falls
            // back to the generic story.
            string key = NormalizeBodyName(survivorBodyName) ?? "Unknown";
            string path = PathForProfile(profileId);
            // The first recorded survivor wins: once a profile has a file, later calls return here
            // and never overwrite it.
            if (File.Exists(path)) return;
            // CreateDirectory builds every missing folder level and does nothing if the folder
            // already exists; file errors here and in the write below are not caught and reach the
            // caller.
            Directory.CreateDirectory(Path.GetDirectoryName(path)!);
            // The key is written with no trailing newline; Append trims whatever it reads, so
            // extra whitespace from a hand-edited file still matches.
            File.WriteAllText(path, key);
        }

        /// <summary>
        /// Returns nativeNotes followed by the diary entry, or nativeNotes unchanged whenever no
        /// usable record exists; the spanish flag selects both the story table and the title,
        /// prefix and ending strings.
        /// </summary>
        internal static string Append(string nativeNotes, bool spanish)
        {
            // Looks up the profile the same way LocalProfileIdForRecording does, so the path
            // computed here matches one written through RecordForProfile with that identifier.
            string id = GetLocalProfileIdentifier();
            if (id == null) return nativeNotes;
            string path = PathForProfile(id);
            // No file means nothing was recorded for this profile, so no entry is added.
            if (!File.Exists(path)) return nativeNotes;
            string victim;
            // Any read failure, such as the file vanishing after the existence check or being
            // locked, is swallowed and the notes are returned as they were.
            try { victim = File.ReadAllText(path).Trim(); } catch { return nativeNotes; }
            // Both tables use a case-insensitive comparer, so a stored "acrid" still matches the
            // "Acrid" entry.
            var dict = spanish ? Es : En;
            string[] body;
            if (!dict.TryGetValue(victim, out body)) body = dict["Acrid"];
            // A stored value that is not a story key, such as "Unknown" or a hand-edited name,
            // ends up with this generic four-paragraph account of an unidentified expedition
            // member instead of a survivor-specific story.
            if (!dict.ContainsKey(victim))
                body = spanish ? new[]{ "Alguien de la expedición acabó descubriéndome cerca del tercer teletransportador. No logré identificarlo entre el caos.", "—Eh, quizá podamos hablarlo después.\nNo hubo tiempo: los enemigos ya nos habían rodeado.", "Nos tocó defendernos juntos hasta activar el traslado.", "Después quedó claro que no me permitirían seguir solo. Me llevaron de vuelta con la expedición." }
                : new[]{ "Somebody from the expedition caught me near the third teleporter. In the chaos, I never learned who.", "—Hey, perhaps we can talk about this later.\nThere was no time: enemies had already surrounded us.", "We fought together long enough to activate the teleporter.", "Afterward it was clear they would not let me go alone. They took me back to the expedition." };
            // The title carries the "(USU)" tag in both languages so the added section is set
            // apart from the notes it follows.
            string title = spanish ? "Diario II — El precio de un pasaje gratis (USU)" : "Log II — The Price of a Free Ride (USU)";
            // Assembly order: original notes, a blank line, the title in size-18 bold rich-text
            // tags, the prefix, then the four body paragraphs each separated by a blank line, and
            // finally the ending after another blank line.
            return nativeNotes + "\n\n<size=18><b>" + title + "</b></size>\n" + (spanish ? PrefixEs : PrefixEn) + "\n\n" + string.Join("\n\n", body) + "\n\n" + (spanish ? EndingEs : EndingEn);
        }

        /// <summary>
        /// Exposes the private profile lookup so code outside this class can obtain the exact
        /// identifier that Append will later use, keeping recorded and read paths in agreement;
        /// returns null under the same conditions.
        /// </summary>
        internal static string? LocalProfileIdForRecording()
        {
            return GetLocalProfileIdentifier();
        }

        /// <summary>
        /// Uses the first local user only, so with several local users every record and lookup goes
        /// to that one profile.
        /// </summary>
        private static string? GetLocalProfileIdentifier()
        {
            var user = LocalUserManager.GetFirstLocalUser();
            // Null here is the signal both public callers treat as "no profile": Append returns
            // the notes unchanged.
            if (user == null || user.userProfile == null) return null;
            // The profile's name serves as the identifier; any characters it contains are made
            // safe for file names in PathForProfile.
            return user.userProfile.name;
        }

        /// <summary>
        /// Maps an identifier to a per-profile file inside the BepInEx configuration folder; the
        /// same identifier always yields the same path.
        /// </summary>
        private static string PathForProfile(string id)
        {
            // Encodes the UTF-8 bytes as Base64, swaps '/' and '+' for '_' and '-' and drops '='
            // padding, leaving only characters valid in a file name; for example "ab" encodes to
            // "YWI=" and becomes "YWI". Distinct identifiers give distinct encodings.
            string safe = Convert.ToBase64String(Encoding.UTF8.GetBytes(id)).Replace('/', '_').Replace('+', '-').TrimEnd('=');
            // With the example above the result is the config folder joined with
            // UniversalSurvivorUnlocks, diaries and "bandit-YWI.txt".
            return Path.Combine(Paths.ConfigPath, "UniversalSurvivorUnlocks", "diaries", "bandit-" + safe + ".txt");
        }

        /// <summary>
        /// Reduces a body name to a key of the story tables, or null when the result is not one of
        /// those keys.
        /// </summary>
        private static string? NormalizeBodyName(string body)
        {
            // Trimming comes first so that a name padded with spaces still loses its "Body" suffix
            // below.
            string b = body.Trim();
            // The suffix check ignores case and removes exactly four characters, so "CommandoBody"
            // and "commandobody" both shrink to their prefix.
            if (b.EndsWith("Body", StringComparison.OrdinalIgnoreCase)) b = b.Substring(0, b.Length - 4);
            // Each rename below compares without regard to case and replaces the internal name
            // with the story-table spelling; names that match none of them pass through unchanged,
            // such as "Huntress" or "Loader".
            if (string.Equals(b, "Mage", StringComparison.OrdinalIgnoreCase)) b = "Artificer";
            if (string.Equals(b, "Toolbot", StringComparison.OrdinalIgnoreCase)) b = "MUL-T";
            if (string.Equals(b, "Engi", StringComparison.OrdinalIgnoreCase)) b = "Engineer";
            if (string.Equals(b, "Merc", StringComparison.OrdinalIgnoreCase)) b = "Mercenary";
            if (string.Equals(b, "Treebot", StringComparison.OrdinalIgnoreCase)) b = "REX";
            if (string.Equals(b, "Croco", StringComparison.OrdinalIgnoreCase)) b = "Acrid";
            // "Bandit" is not a key in either table, so this mapping leads to a null result and,
            // in RecordForProfile, to "Unknown".
            if (string.Equals(b, "Bandit2", StringComparison.OrdinalIgnoreCase)) b = "Bandit";
            // The Spanish table serves as the list of valid keys; both tables hold the same ten
            // keys, so anything accepted here is also found in the English table. The case of the
            // input is kept, which matching still tolerates through the case-insensitive comparer.
            return Es.ContainsKey(b) ? b : null;
        }

        /// <summary>
        /// Spanish stories keyed by survivor name, compared without regard to case. Each entry has
        /// four paragraphs in order: the encounter, the confrontation, fighting side by side, and
        /// being taken back to the expedition. Inside a paragraph, spoken lines begin with an em
        /// dash, bracketed text marks actions, and lines are separated by \n.
        /// </summary>
        private static readonly Dictionary<string, string[]> Es = new(StringComparer.OrdinalIgnoreCase)
        {
            ["Commando"] = new[]
            {
                "Escuché el sonido de dos seguros a mi espalda. Me giré y vi a un soldado con una pistola en cada mano. Aquella mirada bajo el casco no auguraba nada bueno.",
                "—Identificación. Ahora.\n—Vaya, socio. ¿Siempre apuntas a los pasajeros?\n—No estás en la lista. Eres un polizón.\n—Prefiero «pasajero independiente».",
                "—¡Enemigos acercándose! ¡Cubre el flanco izquierdo!\n—¡Qué rápido pasamos de las amenazas al trabajo en equipo!",
                "—Regresas con nosotros. El mando decidirá qué hacer contigo.\n—¿Y si me niego?\n—Te quedas aquí solo.\n—...Admiro la hospitalidad militar."
            },
            ["Artificer"] = new[]
            {
                "Estaba demasiado ocupado examinando un objeto que había encontrado como para advertir a quien se acercaba. Una voz femenina me hizo detenerme. Al darme vuelta vi a una mujer con un traje azul cuyos mecanismos parecían demasiado caros para dejarlos sin vigilancia.",
                "—¿Puedo saber qué estás haciendo?\n—¡Ah! Una compañera de expedición. Solo revisaba unos suministros.\n—No recuerdo haberte visto antes.\n—Bandit, señorita. Me asignaron a otra zona de exploración.\n—Es posible. No conozco a todos los equipos desplegados. Aun así, confirmaré tu identificación.\n[Su comunicador emitió una señal.]\n—Aquí Artificer. ¿Tenemos a un Bandit asignado a los equipos de exploración?\n—Negativo. No hay ningún Bandit registrado en la expedición.\n—¿Algo que quieras aclarar?\n—...¿Problemas con el sistema de personal?\n[Una pequeña llama apareció sobre sus dedos.]\n—Aleja las manos de esos suministros.\n—¡Está bien! ¡Solo estaba mirando!",
                "—¡Bandit! ¡Hay criaturas acercándose por el flanco derecho!\n—¡Pensé que todavía estabas enfadada conmigo!\n[Una explosión de fuego alcanzó a los enemigos que intentaban rodearnos.]\n—¡Lo estoy! ¡Ahora dispara!\n—¡Ja! ¡Sabía que terminaríamos llevándonos bien!\n—¡Concéntrate!\n—¡Sí, señora!",
                "—Regresarás conmigo. Los responsables de la expedición decidirán qué hacer contigo.\n—¿Y si prefiero marcharme por mi cuenta?\n—Has sobrevivido hasta aquí, pero no creo que sea prudente continuar solo.\n—¿Eso es una amenaza o una invitación?\n[Una pequeña llama apareció sobre sus dedos.]\n—Una recomendación.\n—...Siempre he apreciado los buenos consejos.\n—Entonces empieza por decir la verdad cuando lleguemos.\n—¿Toda la verdad?\n—Bandit.\n—¡Está bien! ¡No hace falta mirarme así!"
            },
            ["Huntress"] = new[]
            {
                "Una flecha luminosa pasó junto a mi sombrero. Arriba, una cazadora mantenía su arco apuntándome. No tenía el menor temblor.",
                "—Sal de tu escondite.\n—¿Y perderme una entrada tan elegante?\n—Llevas tiempo siguiendo nuestra ruta. No perteneces al equipo.\n—Solo admiro su trabajo desde lejos.",
                "—Tres a la derecha. No dejes que nos rodeen.\n—¡Yo me encargo! Pero me debes un sombrero nuevo.",
                "—Regresarás con el grupo.\n—¿Eso es una invitación?\n—Es una advertencia.\n—Las mejores invitaciones lo son."
            },
            ["MUL-T"] = new[]
            {
                "Una máquina enorme me bloqueó la salida. En su carcasa decía MUL-T. Sus sensores recorrieron mi identificación y emitieron una alerta.",
                "—Eh, grandullón. ¿Tenemos algún problema?\nBIP-BIP. [Señala la identificación falsa.]\n—Qué acusación tan fea. Apenas nos conocemos.\nBIIIIIP. [Bloquea el camino.]\n—Entiendo. No me dejas pasar.",
                "BIP-BIP. [Marca a los enemigos y despliega el lanzaclavos.]\n—¡Sí, los veo! ¡No hace falta que me los señales todos!",
                "BIP. [Proyecta una ruta hacia el punto de reunión.]\n—¿Quieres que te siga? ¿Qué eres, seguridad con ruedas?\nBIP-BIP. [Indica la escasa munición que me queda.]\n—...Está bien. Pero deja de revisar mis bolsillos."
            },
            ["Engineer"] = new[]
            {
                "Una torreta empezó a seguir mis movimientos. Su dueño apareció con un lanzagranadas y una segunda torreta cubría mi única salida.",
                "—Alto. Zona restringida. ¿A qué unidad perteneces?\n—Una división muy pequeña. Casi secreta.\n—Tan secreta que tu identificación no existe.\n—Exacto. Me alegra que nos entendamos.",
                "—¡No cruces las minas! Quédate detrás de las torretas.\n—¡Perfecto! Me encantan los planes donde otro hace el trabajo peligroso.",
                "—Regresarás con nosotros. Allí comprobaremos tu identidad.\n—¿Y si prefiero seguir explorando?\n—Mis torretas pueden acompañarte hasta que cambies de opinión.\n—...Qué considerado."
            },
            ["Loader"] = new[]
            {
                "Un gancho se clavó en la estructura junto a mí. Una figura cruzó el aire y aterrizó bloqueándome la ruta. Sus guanteletes eran más grandes que mi cabeza.",
                "—¡Eh! ¿Qué haces aquí?\n—Disfrutando del paisaje. ¿Algún problema?\n—Esta ruta es para el personal. Muéstrame tu identificación.\n—¿Y si mejor te invito a una bebida?",
                "—¡Agáchate! ¡Voy a atravesar a ese grandullón!\n—¡Por todos los créditos! ¡Avísame antes de salir volando!",
                "—Vienes conmigo. No dejaré a un ladrón suelto entre el equipo.\n—Prefiero «coleccionista».\n—Colecciona tus cosas y camina.\n—...Me agrada tu humor. Creo."
            },
            ["Mercenary"] = new[]
            {
                "No oí pasos. Solo el zumbido de una espada detenida junto a mi cuello. Su dueño parecía haber surgido de la nada.",
                "—No te muevas.\n—Si querías hablar, bastaba con un saludo.\n—Te he visto seguirnos. No perteneces al equipo. Tu identificación.\n—Está en otra chaqueta. Una muy lejana.",
                "—Cuando avance, cubre mi espalda.\n—¡Con gusto! Siempre que no confundas mi sombrero con un enemigo.",
                "—Regresarás con la expedición.\n—¿Y quién va a obligarme?\n—Yo.\n—...Qué convincente. ¿Has pensado en las ventas?"
            },
            ["Captain"] = new[]
            {
                "Reconocí la escopeta antes que al hombre que la empuñaba. Un veterano con uniforme de mando estudió mi identificación. Era el capitán de la nave a la que me había colado.",
                "—No recuerdo haber autorizado tu presencia.\n—¡Capitán! Justo a quien esperaba encontrar.\n—Entraste en mi nave sin permiso.\n—Técnicamente la puerta estaba abierta... después de que conseguí una tarjeta.",
                "—¡Mantén la posición! ¡Solicitaré apoyo orbital!\n—¡Ahora sí hablamos! Pero que caiga bien lejos de mí.",
                "—Cuando volvamos, hablaremos de tu pasaje.\n—¿No podemos olvidarlo después de trabajar tan bien juntos?\n—No.\n—...Tenía que intentarlo."
            },
            ["Acrid"] = new[]
            {
                "Escuché un gruñido entre la maleza. Una bestia cubierta de cicatrices, garras y saliva corrosiva apareció frente a mí. No parecía interesada en comprar nada.",
                "—Tranquilo, grandullón. No quiero problemas.\n[La criatura gruñe y escupe veneno contra la roca.]\n—¡SANTO CIELO! ¡QUÉDATE CON TODO!",
                "Salí disparado entre las rocas. Aquella criatura me siguió lo suficiente para convencerme de que cualquier fortuna podía esperar.",
                "Cuando creí haberla perdido, alguien armado con equipo de la expedición me interceptó cerca del siguiente teletransportador. No conseguí averiguar quién era: una nueva horda nos obligó a combatir. Después me dejó claro, sin aceptar excusas, que debía regresar con el grupo."
            },
            ["REX"] = new[]
            {
                "Me encontré una máquina inmóvil con plantas creciendo sobre la carcasa. Sus componentes parecían valiosos y, por un instante, pensé que nadie los echaría de menos.",
                "—Solo tomaré prestado un par de...\n[Los sistemas de la máquina se activan y apuntan hacia mí.]\n—¡Está bien! ¡No necesito tus malditas piezas!",
                "Un proyectil golpeó el terreno junto a mis botas. Salí corriendo antes de descubrir qué otras sorpresas guardaba aquella maceta con patas.",
                "Más adelante, cerca de un teletransportador, alguien con equipamiento de la expedición me descubrió. No llegué a identificarlo en medio del ataque de las criaturas. Nos tocó luchar juntos y, una vez sobrevivimos, me obligó a acompañar al grupo."
            }
        };

        /// <summary>
        /// English stories with the same ten keys and the same four-paragraph layout as the Spanish
        /// table, so a key stored once works for either language.
        /// </summary>
        private static readonly Dictionary<string, string[]> En = new(StringComparer.OrdinalIgnoreCase)
        {
            ["Commando"] = new[]
            {
                "I heard two weapons click behind me. A soldier stood there with a pistol in each hand. His helmet gave nothing away.",
                "—Identification. Now.\n—Easy, partner. Do you greet all your passengers like that?\n—You are not on the manifest. You are a stowaway.\n—I prefer \"independent traveler.\"",
                "—Enemies closing in! Cover the left flank!\n—That was a quick change from threats to teamwork!",
                "—You are coming with us. Command will decide what to do with you.\n—And if I refuse?\n—You stay here alone.\n—...Love that military hospitality."
            },
            ["Artificer"] = new[]
            {
                "I was too busy examining something I had found to notice anyone approaching. A woman's voice stopped me. I turned to find a woman in a blue suit whose equipment looked far too expensive to leave unattended.",
                "—Mind telling me what you're doing?\n—Ah! A fellow expedition member. Just checking supplies.\n—I don't recall seeing you before.\n—Bandit, ma'am. Assigned to another exploration team.\n—Possible. I don't know everyone deployed. I'll verify your identification anyway.\n[Her communicator chirped.]\n—Artificer here. Do we have a Bandit assigned to our exploration teams?\n—Negative. Nobody named Bandit is registered with the expedition.\n—Anything you'd like to explain?\n—...Trouble with the personnel database?\n[A small flame appeared over her fingers.]\n—Hands away from those supplies.\n—All right! I was only looking!",
                "—Bandit! Creatures approaching from the right flank!\n—I thought you were still mad at me!\n[A burst of fire engulfed the creatures closing in.]\n—I am! Now shoot!\n—Ha! I knew we'd end up getting along!\n—Focus!\n—Yes, ma'am!",
                "—You're coming back with me. Expedition command will decide what to do with you.\n—What if I prefer going my own way?\n—You've survived this far, but continuing alone hardly seems wise.\n—Is that a threat or an invitation?\n[A little flame flickered around her fingers.]\n—A recommendation.\n—...I've always appreciated good advice.\n—Then start telling the truth when we get back.\n—The whole truth?\n—Bandit.\n—All right! No need to look at me like that!"
            },
            ["Huntress"] = new[]
            {
                "A glowing arrow struck beside my hat. Above me, a hunter kept her bow trained on my hiding place.",
                "—Come out.\n—And spoil such an elegant entrance?\n—You have been following our route. You are not part of the team.\n—I am simply an admirer.",
                "—Three on the right. Do not let them surround us.\n—I got it! You owe me a new hat, though.",
                "—You are returning with the group.\n—Is that an invitation?\n—A warning.\n—Best invitations usually are."
            },
            ["MUL-T"] = new[]
            {
                "A huge robot blocked my path. Its chassis read MUL-T. The sensors scanned my badge and flashed a warning.",
                "—Hey, big guy. Do we have a problem?\nBEEP-BEEP. [Points at the fake badge.]\n—That is a nasty accusation. We barely know each other.\nBEEEEEP. [Blocks the path.]\n—Okay. No getting past you.",
                "BEEP-BEEP. [Marks enemies and deploys the nailgun.]\n—I see them! You do not have to point out every single one!",
                "BEEP. [Displays a route back to the rendezvous.]\n—You want me to follow you? What are you, security on wheels?\nBEEP-BEEP. [Indicates my dwindling ammunition.]\n—...Fine. But stop checking my pockets."
            },
            ["Engineer"] = new[]
            {
                "A turret started tracking me. Its owner stepped out carrying a grenade launcher. A second turret watched my only exit.",
                "—Stop. Restricted area. What unit are you with?\n—A very small one. Almost secret.\n—So secret your identification does not exist.\n—Exactly. Glad we understand each other.",
                "—Stay clear of the mines! Behind the turrets!\n—Perfect! I love plans where somebody else does the dangerous work.",
                "—Back to camp. We will check your identity there.\n—And if I would rather keep exploring?\n—My turrets can escort you until you change your mind.\n—...How thoughtful."
            },
            ["Loader"] = new[]
            {
                "A grapple struck the structure beside me. Somebody swung through the air and landed in my path. Her gauntlets were bigger than my head.",
                "—Hey! What are you doing here?\n—Enjoying the scenery. Problem?\n—This route is for personnel. Show me your ID.\n—How about I buy you a drink instead?",
                "—Duck! I am going through that big one!\n—For the love of credits! Warn me before you start flying!",
                "—You are coming with me. I am not leaving a thief loose among our gear.\n—I prefer \"collector.\"\n—Collect your things and move.\n—...I think I like your humor."
            },
            ["Mercenary"] = new[]
            {
                "I heard no footsteps, only the hum of a sword stopping beside my throat. Its owner seemed to have appeared out of nowhere.",
                "—Do not move.\n—A simple hello would have worked.\n—I saw you following us. You are not on the team. Your ID.\n—It is in my other coat. Very far away.",
                "—When I advance, cover my back.\n—Happily! Just do not mistake my hat for an enemy.",
                "—You are returning with the expedition.\n—And who is making me?\n—I am.\n—...Persuasive. Ever thought of sales?"
            },
            ["Captain"] = new[]
            {
                "I recognized the shotgun before its owner. An old officer studied my badge. The captain of the very ship I had boarded without permission.",
                "—I do not recall authorizing you.\n—Captain! Just the man I hoped to meet.\n—You came aboard my ship without permission.\n—Technically the door was open... after I got a card.",
                "—Hold this position! Calling in orbital support!\n—Now we are talking! Just keep it well away from me.",
                "—When we return, we will discuss your passage.\n—Could we forget it after working so well together?\n—No.\n—...Had to try."
            },
            ["Acrid"] = new[]
            {
                "Something growled in the brush. A scarred beast emerged, all claws and corrosive spit. It did not seem interested in buying anything.",
                "—Easy there, big guy. I do not want trouble.\n[The beast snarls and spits poison into the rock.]\n—GOOD HEAVENS! KEEP EVERYTHING!",
                "I ran through the rocks. The beast chased me long enough to remind me that fortunes can wait.",
                "Just when I thought I had lost it, an armed stranger wearing expedition gear caught me near the next teleporter. I never learned who it was: a fresh horde forced us to fight. Afterward, they made it very clear that I was coming back with the group."
            },
            ["REX"] = new[]
            {
                "I found a motionless machine with plants growing across its chassis. Its parts looked valuable, and for a moment I thought nobody would miss them.",
                "—I am just borrowing a couple of...\n[The machine activates its weapons and turns toward me.]\n—All right! Keep your damn parts!",
                "A shot hit the ground beside my boots. I ran before I found out what else that walking flowerpot could do.",
                "Later, near a teleporter, somebody wearing expedition equipment discovered me. The creatures attacked before I could learn who it was. We fought together, and once we survived, they made me come back to the group."
            }
        };

        /// <summary>
        /// Opening narration placed between the title and the survivor paragraphs; each language
        /// version holds two paragraphs separated by a blank line.
        /// </summary>
        private const string PrefixEs = "Nunca he sido amigo de pagar por algo que pudiera conseguir gratis. Unas bebidas, una tarjeta de acceso que cambió de dueño y una tripulación demasiado ocupada: así acabé de polizón en la Safe Travels. La Contact Light llevaba tiempo desaparecida, y su cargamento prometía armas y equipo que podrían valer una fortuna. Yo no buscaba una misión heroica. Quería encontrar algo valioso y desaparecer sin que nadie hiciera preguntas. Y claro que me llevé el abrigo.\n\nEl planeta complicó las cosas. Criaturas extrañas, terreno hostil y teletransportadores que parecían atraer a todos los monstruos del lugar. Seguí adelante escondiéndome, hasta que el tercer traslado dejó de parecer una salida sencilla.";
        private const string PrefixEn = "I have never liked paying for what I could get for free. A few drinks, an access card that changed owners, and a distracted crew: that was all it took to stow away aboard the Safe Travels. The Contact Light had gone missing, and its cargo promised valuable weapons and equipment. I was not there to be a hero. I wanted something worth stealing and a clean exit. And of course I brought my coat.\n\nThe planet complicated matters. Strange creatures, hostile terrain, and teleporters that seemed to attract every monster around. I kept out of sight until the third trip stopped looking like an easy way out.";

        /// <summary>
        /// Closing narration appended after the survivor paragraphs in both the specific and
        /// generic versions, with the same two-paragraph layout as the prefix.
        /// </summary>
        private const string EndingEs = "Al terminar, conservaba mis armas, mi abrigo y, por suerte, la vida. Pero también había perdido el anonimato. La gente de la expedición tenía ahora una razón para vigilarme y pocas ganas de escuchar mis excusas. Había venido por un cargamento perdido y había terminado trabajando con la misma tripulación a la que intenté engañar.\n\nSupongo que incluso un ladrón sabe cuándo aceptar un trato que no le ofrecen dos veces.";
        private const string EndingEn = "When it was over, I still had my weapons, my coat and, fortunately, my life. But I had lost my anonymity. The expedition now had every reason to keep an eye on me and no patience left for excuses. I came looking for missing cargo and ended up working with the very crew I had tried to fool.\n\nI guess even a thief knows when to accept a deal that will not be offered twice.";
    }
}
