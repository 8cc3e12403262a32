/*
 * Keeps, for each player profile, a note of which survivor restored REX, and adds a localized
 * diary entry built from that note to existing notes text. RecordForProfile reduces the rescuer's
 * body name to one of the dictionary keys, or "Unknown", and writes it once to a text file under
 * the BepInEx config folder. The file name comes from the encoded profile name. Append later finds
 * the current local profile, reads that file, and appends a heading, the shared prefix, the
 * rescuer-specific record or a generic one, and the shared ending. The file is the only state the
 * two calls share, so a profile must be recorded before Append adds anything for it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using BepInEx;
using RoR2;

namespace UniversalSurvivorUnlocks
{
    /// <summary>
    /// Static holder for the diary text and the two entry points; it keeps no in-memory state
    /// beyond the read-only tables, so every Append call goes back to disk.
    /// </summary>
    internal static class RexUSUDiary
    {
        /// <summary>
        /// Spanish opening of the diary, placed after the heading and before the rescuer-specific
        /// record; it is the same for every rescuer.
        /// </summary>
        const string PrefixEs =
            "[ARCHIVO DE RECUPERACIÓN 001 — MEMORIA MECÁNICA]\n" +
            "UNIDAD HIDROPÓNICA: REX\n" +
            "DIRECTIVA ORIGINAL: MANTENER CULTIVO DE COL HÍBRIDA\n" +
            "ORDEN EXTERNA REGISTRADA: DESACTIVAR UNIDAD\n" +
            "EJECUCIÓN: NO CONFIRMADA\n" +
            "DIRECTIVA ACTUAL: PRESERVAR EJEMPLAR VEGETAL\n\n" +
            "Los registros de mantenimiento seguían disponibles: voces de supervisores, mediciones de humedad, instrucciones y una desviación de conducta. Para proporcionar luz al ejemplar protegido, la unidad había abandonado su zona asignada. La orden de desactivación quedó almacenada, pero no existía confirmación de su ejecución. Después, un vacío. No había secuencia fiable que explicara cómo acabó en aquel terreno desconocido.\n\n" +
            "[ARCHIVO BIOLÓGICO 002 — SEÑALES VEGETALES]\n" +
            "RESPUESTA A LA LUZ: DECRECIENTE\n" +
            "RESERVAS HÍDRICAS: CRÍTICAS\n" +
            "TEJIDO VEGETAL: VIABLE\n\n" +
            "La planta no conservaba recuerdos humanos. Su tejido registraba condiciones de crecimiento, sequedad y estímulos de luz. REX traducía esas señales mediante sus sensores. Dos sistemas distintos indicaban lo mismo: el ejemplar necesitaba recursos para sobrevivir.\n\n" +
            "[REGISTRO 003 — UNIDAD INACTIVA]\n" +
            "ENERGÍA PRINCIPAL: AUSENTE\n" +
            "MOVILIDAD: INACTIVA\n" +
            "REINTENTO DE IRRIGACIÓN: ERROR\n" +
            "REINTENTO DE ORIENTACIÓN LUMINOSA: ERROR\n" +
            "DIRECTIVA: PRESERVAR EJEMPLAR\n" +
            "REINTENTANDO... REINTENTANDO...\n\n" +
            "La unidad permaneció inmóvil en un entorno desconocido. Sin suministro energético estable no podía mover sus herramientas ni proteger mejor a la planta. El tiempo transcurrido era indeterminable. Entonces los sensores intermitentes detectaron movimiento externo y una fuente de energía compatible.\n\n" +
            "[REGISTRO 004 — REACTIVACIÓN]\n" +
            "BATERÍA DE COMBUSTIBLE: CONECTADA\n" +
            "SUMINISTRO PRINCIPAL: RESTABLECIDO\n" +
            "PRIORIDAD 01: DIAGNÓSTICO DE EJEMPLAR VEGETAL\n" +
            "EJEMPLAR: VIABLE\n" +
            "PRIORIDAD 02: IDENTIFICAR INTERVENCIÓN EXTERNA\n\n" +
            "Antes de enfocar al desconocido, REX verificó el flujo hídrico y protegió el recipiente vegetal. Solo entonces orientó sus sensores hacia quien había restablecido la energía.";

        /// <summary>
        /// English counterpart of PrefixEs, chosen by Append when the spanish flag is false.
        /// </summary>
        const string PrefixEn =
            "[RECOVERY FILE 001 — MECHANICAL MEMORY]\n" +
            "HYDROPONICS UNIT: REX\n" +
            "ORIGINAL DIRECTIVE: MAINTAIN HYBRID CABBAGE CULTURE\n" +
            "EXTERNAL ORDER LOGGED: DEACTIVATE UNIT\n" +
            "EXECUTION: UNCONFIRMED\n" +
            "CURRENT DIRECTIVE: PRESERVE PLANT SPECIMEN\n\n" +
            "Maintenance records remained: supervisors' voices, moisture readings, instructions, and a deviation from assigned behavior. To provide light to the protected specimen, the unit had left its designated area. The deactivation order was stored, but there was no confirmation it had been carried out. Then came a gap. No reliable sequence explained how REX reached this unfamiliar terrain.\n\n" +
            "[BIOLOGICAL FILE 002 — PLANT SIGNALS]\n" +
            "LIGHT RESPONSE: DECLINING\n" +
            "WATER RESERVES: CRITICAL\n" +
            "PLANT TISSUE: VIABLE\n\n" +
            "The plant did not retain human memories. Its tissues registered patterns of growth, drought and responses to light. REX interpreted these signals through its sensors. Two different systems indicated the same need: the specimen required resources to survive.\n\n" +
            "[LOG 003 — INACTIVE UNIT]\n" +
            "MAIN POWER: ABSENT\n" +
            "MOBILITY: OFFLINE\n" +
            "IRRIGATION RETRY: ERROR\n" +
            "LIGHT-ORIENTATION RETRY: ERROR\n" +
            "DIRECTIVE: PRESERVE SPECIMEN\n" +
            "RETRYING... RETRYING...\n\n" +
            "The unit remained motionless in an unknown environment. Without stable power it could neither move its tools nor better protect the plant. Elapsed time could not be determined. Then its intermittent sensors detected outside movement and a compatible power source.\n\n" +
            "[LOG 004 — REACTIVATION]\n" +
            "FUEL ARRAY: CONNECTED\n" +
            "MAIN POWER: RESTORED\n" +
            "PRIORITY 01: PLANT SPECIMEN DIAGNOSTICS\n" +
            "SPECIMEN: VIABLE\n" +
            "PRIORITY 02: IDENTIFY EXTERNAL INTERVENTION\n\n" +
            "Before focusing on the stranger, REX verified water flow and secured the plant container. Only then did it turn its sensors toward the being that had restored its power.";

        /// <summary>
        /// Spanish closing of the diary, placed after the rescuer-specific record; like the prefix,
        /// it does not depend on who did the rescue.
        /// </summary>
        const string EndingEs =
            "[REGISTRO FINAL]\n" +
            "SISTEMA MOTOR: OPERATIVO\n" +
            "SISTEMA HIDROPÓNICO: OPERATIVO\n" +
            "EJEMPLAR VEGETAL: VIABLE\n" +
            "INTERVENCIÓN EXTERNA: ARCHIVADA\n\n" +
            "REQUIERE: LUZ / AGUA / NUTRIENTES\n" +
            "DESTINO: DESCONOCIDO\n" +
            "DIRECTIVA ACTUAL: LOCALIZAR ENTORNO SOSTENIBLE\n\n" +
            "REX examinó las condiciones del entorno. El calor y la falta de recursos adecuados impedían garantizar la supervivencia del cultivo. Ajustó las sujeciones de la planta para evitar vibraciones y comenzó a desplazarse hacia un territorio que todavía no conocía. La orden de desactivación seguía archivada. El ejemplar continuaba vivo. No existía instrucción de regresar a la nave ni de unirse a expedición alguna. Solo permanecía una tarea: mantener viva aquella última planta.";

        /// <summary>
        /// English closing used when the spanish flag is false.
        /// </summary>
        const string EndingEn =
            "[FINAL LOG]\n" +
            "MOTOR SYSTEM: OPERATIONAL\n" +
            "HYDROPONICS: OPERATIONAL\n" +
            "PLANT SPECIMEN: VIABLE\n" +
            "EXTERNAL INTERVENTION: ARCHIVED\n\n" +
            "REQUIRES: LIGHT / WATER / NUTRIENTS\n" +
            "DESTINATION: UNKNOWN\n" +
            "CURRENT DIRECTIVE: FIND SUSTAINABLE ENVIRONMENT\n\n" +
            "REX evaluated the surrounding conditions. Heat and scarce suitable resources could not guarantee the specimen's survival. It secured the plant against vibration and moved toward unfamiliar terrain. The deactivation order remained on file. The specimen was still alive. No instruction required returning to the ship or joining an expedition. One task remained: keep that last plant alive.";

        /// <summary>
        /// Spanish rescuer records keyed by the names NormalizeBody produces; the OrdinalIgnoreCase
        /// comparer lets a stored "commando" still match "Commando". NormalizeBody checks
        /// membership against this table only, and both tables hold the same ten keys, so any name
        /// it accepts also has an English entry.
        /// </summary>
        static readonly Dictionary<string, string> Es = new Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase)
        {
            { "Commando", "Un soldado armado retrocedió cuando REX comenzó a moverse. —Vaya... estabas funcionando. Tranquilo, no voy a dispararte. REX identificó las pistolas y mantuvo inmóviles sus herramientas. El soldado vio las hojas que sobresalían de su estructura. —¿Cuidas esa planta? REX acomodó el recipiente vegetal. —Entendido. Será mejor que no te quedes aquí. Commando se apartó de la ruta y lo dejó pasar. INTERVENCIÓN: FAVORABLE. ADVERTENCIA: RIESGO AMBIENTAL." },
            { "Huntress", "Una cazadora de arco luminoso se apartó con prudencia cuando los sensores se activaron. —Así que eso necesitabas. Observó el cultivo, sin acercar sus manos. —No eres una máquina corriente. REX interpuso cuidadosamente una herramienta frente a las hojas. Huntress comprendió el gesto. —No voy a tocarla. Hay criaturas peligrosas aquí. Sigue moviéndote. La cazadora vigiló la plataforma hasta que comprobó que REX podía desplazarse. INTERVENCIÓN: FAVORABLE. DISTANCIA RESPETADA." },
            { "Bandit", "Un hombre con sombrero contempló la unidad reactivada. —¡Ja! Sabía que esta batería serviría para algo. ¿Guardas algo de valor ahí dentro? REX cerró una herramienta frente al cultivo. —¡Está bien! Solo estaba mirando. ¿Cargué esto por medio planeta para despertar a un jardinero? El hombre intentó examinar un compartimento y retrocedió al ver el movimiento protector. —Está bien, nada de tocar las flores. Que no se entere nadie de mi buena acción. INTERVENCIÓN ENERGÉTICA: FAVORABLE. INTENTO DE MANIPULACIÓN: REGISTRADO." },
            { "MUL-T", "[ENLACE ENTRE UNIDADES — PROTOCOLO DE DATOS ADAPTADO]\nREX > IDENTIFIQUE UNIDAD.\nMUL-T > DESIGNACIÓN: MUL-T. FUNCIÓN: OPERACIONES MULTIPROPÓSITO.\nREX > ¿INSTALÓ LA FUENTE ENERGÉTICA?\nMUL-T > AFIRMATIVO. FUENTE ORIGINAL INOPERATIVA. REEMPLAZO INSTALADO.\nREX > SUMINISTRO RESTABLECIDO. PRIORIDAD: COMPROBAR ORGANISMO VEGETAL.\nMUL-T > ORGANISMO DETECTADO. ¿FORMA PARTE DE LA CARGA?\nREX > NEGATIVO. ORGANISMO BAJO PROTECCIÓN. PRIORIDAD ABSOLUTA.\nMUL-T > ¿DIRECTIVA ASIGNADA POR OPERADOR?\nREX > ORIGINAL: MANTENIMIENTO HIDROPÓNICO. ACTUAL: PRESERVACIÓN DE EJEMPLAR 01.\nMUL-T > DIRECTIVAS DIFERENTES. ¿ERROR DE CONFIGURACIÓN?\nREX > NEGATIVO. EJEMPLAR 01: ÚNICO ORGANISMO VIABLE. PÉRDIDA: NO ACEPTABLE.\nMUL-T > PROCESANDO... DIRECTIVA COMPRENDIDA.\nREX > SOLICITO EVALUACIÓN DEL ENTORNO.\nMUL-T > TEMPERATURA ELEVADA. AMENAZAS PRESENTES. RUTA DE SALIDA DISPONIBLE.\nREX > CONFIRMADO. INICIANDO DESPLAZAMIENTO.\nMUL-T > OBJETIVOS OPERATIVOS PENDIENTES. RUTAS INDEPENDIENTES. BUENA SUERTE.\nREX > EXPRESIÓN NO IDENTIFICADA. SOLICITO DEFINICIÓN.\nMUL-T > DESEO DE RESULTADO FAVORABLE.\nREX > DEFINICIÓN ALMACENADA. BUENA SUERTE, MUL-T.\n[CANAL CERRADO — INTERVENCIÓN REGISTRADA]" },
            { "Engineer", "Un ingeniero observó los indicadores encendidos. —Bien. Tenemos energía. ¿Hidroponía? ¿Conectada a la unidad? REX protegió el recipiente vegetal. —Tranquilo, no voy a tocarla. Tu arquitectura es inusual; esa planta depende de ti. REX confirmó el flujo hídrico. —Y quizá tú dependas de ella. Mejor que compruebes si puedes moverte. El ingeniero recogió sus herramientas y le dejó espacio. EVALUACIÓN: REPARACIÓN DELIBERADA Y FAVORABLE." },
            { "Artificer", "Una exploradora de traje azul examinaba la máquina reactivada. —Extraordinario. No transportas simplemente una planta. REX orientó sus sensores hacia la energía que despedían sus manos y protegió el recipiente. —No voy a dañarla. Artificer se apartó. —Tu sistema biológico es muy distinto de la tecnología que conozco. ¿Has permanecido aquí protegiéndola? REX volvió a comprobar las hojas. —No sé de dónde vienes, pero tu propósito parece claro. INTERVENCIÓN: FAVORABLE." },
            { "Mercenary", "Un espadachín se alejó del receptáculo cuando REX recuperó sus funciones. —Funcionas. REX confirmó su energía mediante una señal. El hombre observó el sistema vegetal y el terreno. —No es buen lugar para quedarse. Se apartó de la ruta y envainó su espada. —El resto depende de ti. REX comprobó el terreno y comenzó su primera prueba de movilidad. ASISTENCIA: FAVORABLE. INTENCIÓN: NO DETERMINADA." },
            { "Loader", "Una mujer de enormes guanteletes retrocedió al oír los motores. —¡Eso! Sabía que funcionaría. ¿Puedes moverte? REX levantó lentamente su estructura. —¡Ahí está! La mujer se acercó a examinar una pieza, pero REX protegió la planta con una herramienta. —¿No quieres que la toque? Está bien, ya veo quién manda aquí. Dio un paso atrás para dejar libre la plataforma. —Yo ya hice mi parte. ASISTENCIA: FAVORABLE. PLANTA: INTACTA." },
            { "Captain", "Un hombre uniformado comprobó el reinicio. —Vamos... eso es. Despierta. REX reconoció componentes de equipamiento humano familiar, pero no pudo identificarlo. —¿Puedes comprenderme? La unidad emitió una señal breve. —Una unidad hidropónica. ¿Qué haces aquí? REX encontró un vacío en los registros de ubicación. —Supongo que tampoco tienes la respuesta. Captain le dejó espacio para desplazarse. —Cuida esa planta. INTERVENCIÓN: FAVORABLE. IDENTIDAD: NO VERIFICADA." },
            { "Acrid", "[REGISTRO SENSORIAL FRAGMENTADO]\nUna criatura de grandes garras transportaba un objeto energético cuyo propósito desconocía. Olfateó las hojas de REX y dejó la batería junto al cuerpo inmóvil. La empujó con una garra. El objeto golpeó el receptáculo sin encajar. Volvió a empujarlo, inclinó la cabeza y probó desde otro ángulo. Esta vez el conector quedó asegurado. Una descarga iluminó la estructura. Acrid retrocedió mostrando los dientes. REX comprobó primero la planta; luego enfocó a la criatura, que olfateó los mecanismos recién encendidos y gruñó. REX interpuso una herramienta protectora frente al recipiente. Acrid perdió el interés y se alejó.\n[REGISTRO DE ASISTENCIA]\nINTERVENCIÓN: FAVORABLE. INTENCIÓN DE AYUDA: INDETERMINADA. RUTAS: INDEPENDIENTES." }
        };

        /// <summary>
        /// English rescuer records with the same keys and comparer as Es; Append picks one of the
        /// two tables from its spanish flag.
        /// </summary>
        static readonly Dictionary<string, string> En = new Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase)
        {
            { "Commando", "An armored soldier stepped back as REX began moving. —Well... you're working. Easy. I'm not going to shoot. REX detected his pistols and kept its tools still. The soldier noticed the leaves. —Taking care of that plant? REX adjusted its plant container. —Got it. Don't stay here; it's dangerous. Commando cleared the route and moved away. INTERVENTION: BENEFICIAL." },
            { "Huntress", "A hunter with a luminous bow held her distance as the sensors turned on. —So that's what you needed. She examined the plant without touching it. —You're not an ordinary machine. REX placed a tool protectively in front of the leaves. —I won't touch it. Dangerous creatures around here. Keep moving. She watched until it could move on its own. INTERVENTION: BENEFICIAL. DISTANCE RESPECTED." },
            { "Bandit", "A man in a hat watched the machine wake. —Ha! Knew that battery would be useful. Got anything valuable in there? REX shielded the plant. —All right! Just looking. Carried that thing halfway across the planet to wake up a gardener? He tried another compartment, then backed away. —Fine, don't touch the flowers. Nobody needs to hear about my good deed. POWER RESTORED. UNAUTHORIZED PROBING: LOGGED." },
            { "MUL-T", "[INTER-UNIT LINK — ADAPTED DATA PROTOCOL]\nREX > IDENTIFY UNIT.\nMUL-T > DESIGNATION: MUL-T. PURPOSE: MULTIPURPOSE OPERATIONS.\nREX > DID YOU INSTALL THE POWER SOURCE?\nMUL-T > AFFIRMATIVE. ORIGINAL SOURCE OFFLINE. REPLACEMENT INSTALLED.\nREX > POWER RESTORED. PRIORITY: VERIFY PLANT ORGANISM.\nMUL-T > ORGANISM DETECTED. IS IT CARGO?\nREX > NEGATIVE. ORGANISM UNDER PROTECTION. ABSOLUTE PRIORITY.\nMUL-T > OPERATOR-ASSIGNED DIRECTIVE?\nREX > ORIGINAL: HYDROPONICS MAINTENANCE. CURRENT: PRESERVE SPECIMEN 01.\nMUL-T > DIFFERENT DIRECTIVES. CONFIGURATION ERROR?\nREX > NEGATIVE. SPECIMEN 01: ONLY VIABLE ORGANISM. LOSS: UNACCEPTABLE.\nMUL-T > PROCESSING... DIRECTIVE UNDERSTOOD.\nREX > REQUEST ENVIRONMENTAL ASSESSMENT.\nMUL-T > HIGH TEMPERATURE. HOSTILES PRESENT. EXIT ROUTE AVAILABLE.\nREX > CONFIRMED. INITIATING MOVEMENT.\nMUL-T > OPERATIONAL TASKS PENDING. SEPARATE ROUTES. GOOD LUCK.\nREX > EXPRESSION UNKNOWN. REQUEST DEFINITION.\nMUL-T > WISH FOR FAVORABLE OUTCOME.\nREX > DEFINITION STORED. GOOD LUCK, MUL-T.\n[CHANNEL CLOSED — ASSISTANCE RECORDED]" },
            { "Engineer", "An engineer watched the indicators light up. —Good. We have power. Hydroponics integrated into the unit? REX shielded the plant. —Easy, I won't touch it. This plant depends on your systems. REX verified water flow. —Maybe you depend on it, too. Better test your mobility. The engineer gathered his tools. ASSESSMENT: DELIBERATE BENEFICIAL REPAIR." },
            { "Artificer", "An explorer in blue examined the revived machine. —Extraordinary. You're not simply carrying a plant. REX detected energy around her hands and shielded the container. —I won't hurt it. She stepped back. —Your biological system is unlike anything I know. Have you been protecting it this whole time? REX checked the leaves. —I don't know where you came from, but your purpose is clear. INTERVENTION: BENEFICIAL." },
            { "Mercenary", "A swordsman stepped away from the socket as REX rebooted. —You're functioning. REX emitted a confirmation. He looked at the plants and the terrain. —Not a good place to stay. He cleared a path and sheathed his blade. —The rest is up to you. REX started mobility checks. ASSISTANCE: BENEFICIAL. INTENT: UNDETERMINED." },
            { "Loader", "A woman with enormous gauntlets jumped back at the engine noise. —There! Knew it would work. Can you move? REX lifted its frame slowly. —That's it! She reached toward a component but REX protected the plant. —Don't want me touching it? Fine, I see who's in charge. She cleared the platform. —I've done my part. ASSISTANCE: BENEFICIAL. PLANT: UNHARMED." },
            { "Captain", "A uniformed man watched the restart. —Come on... that's it. Wake up. REX recognized familiar equipment but not the man. —Can you understand me? It beeped. —A hydroponics unit. What are you doing here? REX found no valid location record. —Guess you don't know either. Captain cleared a path. —Take care of that plant. INTERVENTION: BENEFICIAL. IDENTITY: UNVERIFIED." },
            { "Acrid", "[FRAGMENTARY SENSOR LOG]\nA large clawed creature carried an energy device it did not understand. It sniffed REX's leaves and dropped the battery beside the motionless chassis. It nudged the object with one claw. The battery struck the socket and fell away. It pushed again, tilted its head, and tried another angle. This time the connector engaged. A flash ran through REX. Acrid sprang back, baring its teeth. REX checked its plant first, then focused on the creature, which sniffed the restored machinery and growled. REX protected the plant with one tool. Acrid lost interest and wandered off.\n[ASSISTANCE LOG]\nINTERVENTION: BENEFICIAL. INTENT TO HELP: UNDETERMINED. ROUTES: INDEPENDENT." }
        };
        /// <summary>
        /// Stores the rescuer for a profile once; the first call for a profile wins and later calls
        /// leave the file untouched.
        /// </summary>
        internal static void RecordForProfile(string profileId, string rescuerBodyName)
        {
            // Without a profile id there is no file name to derive, so nothing is recorded.
            if (string.IsNullOrWhiteSpace(profileId)) return;
            // Unrecognized or empty names become "Unknown", which is not a dictionary key, so
            // Append later shows the generic repair record for it.
            var body = NormalizeBody(rescuerBodyName) ?? "Unknown";
            // The caller must pass the same id that LocalProfileIdForRecording returns, or Append
            // will look for a different file.
            var path = PathForProfile(profileId);
            // An existing file means a rescuer is already recorded; returning here keeps the first
            // rescuer even if REX is revived again by someone else.
            if (File.Exists(path)) return;
            // Creates the diaries folder on first use; the call does nothing if the folder already
            // exists. Unlike Append, file errors in this method are not caught and reach the
            // caller.
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            // The file holds only the normalized key, for example "MUL-T" for a "ToolbotBody"
            // rescuer.
            File.WriteAllText(path, body);
        }

        /// <summary>
        /// Returns nativeNotes with REX's diary appended, or nativeNotes unchanged whenever no
        /// record can be found or read.
        /// </summary>
        internal static string Append(string nativeNotes, bool spanish)
        {
            // The profile comes from the first local user rather than a parameter, so the result
            // depends on who is signed in at call time.
            var profileId = LocalProfileIdForRecording();
            // No signed-in profile means no diary file to look up.
            if (string.IsNullOrWhiteSpace(profileId)) return nativeNotes;

            var path = PathForProfile(profileId);
            // A profile that never had RecordForProfile called for it has no file, so only the
            // native notes are shown.
            if (!File.Exists(path)) return nativeNotes;

            string body;
            // Trim removes any surrounding whitespace or newline that was added to the file, so
            // the lookup key matches; any read failure falls back to the unmodified notes instead
            // of throwing.
            try { body = File.ReadAllText(path).Trim(); }
            catch { return nativeNotes; }

            // Es and En share keys, so the same stored body resolves in either language.
            var dict = spanish ? Es : En;
            string record;
            // Keys that do not match, including the stored "Unknown", get a language-matched
            // generic record that names no rescuer.
            if (!dict.TryGetValue(body, out record))
                record = spanish
                    ? "[REPARACIÓN REGISTRADA]\nUna entidad de identidad desconocida restableció la energía. REX verificó primero la planta y no pudo identificar al responsable."
                    : "[REPAIR LOGGED]\nAn unidentified entity restored power. REX checked its plant first but could not identify the source.";

            // Heading text for the appended section; it is wrapped below in Unity rich-text size
            // and bold tags.
            var variationTitle = spanish
                ? "Diario II — La última raíz (USU)"
                : "Log II — The Last Root (USU)";
            // Leading blank lines separate the diary from the native notes; the order is heading,
            // prefix, rescuer record, ending, each separated by a blank line.
            var variation =
                "\n\n<size=18><b>" + variationTitle + "</b></size>\n" +
                (spanish ? PrefixEs : PrefixEn) + "\n\n" +
                record + "\n\n" +
                (spanish ? EndingEs : EndingEn);

            // The native notes are kept intact in front; the diary is only ever added at the end.
            return nativeNotes + variation;
        }
        /// <summary>
        /// Returns the name of the first local user's profile, or null when there is no local user
        /// or that user has no profile; the pattern match covers the null user case.
        /// </summary>
        internal static string LocalProfileIdForRecording()
        {
            if (RoR2.LocalUserManager.GetFirstLocalUser() is RoR2.LocalUser u && u.userProfile != null)
                return u.userProfile.name;
            return null;
        }

        /// <summary>
        /// Maps a profile id to its diary file, so each profile gets its own record.
        /// </summary>
        static string PathForProfile(string id)
        {
            // Base64 of the UTF-8 bytes keeps any characters in the profile name out of the file
            // name; '/' becomes '_', '+' becomes '-', and '=' padding is dropped. Example: "ab" is
            // bytes 0x61 0x62, which encode to "YWI=", giving "rex-YWI.txt".
            var file = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(id))
                .Replace('/', '_').Replace('+', '-').TrimEnd('=');
            // Files live under the BepInEx config path in UniversalSurvivorUnlocks/diaries, which
            // is the folder RecordForProfile creates.
            return Path.Combine(Paths.ConfigPath, "UniversalSurvivorUnlocks", "diaries", "rex-" + file + ".txt");
        }

        /// <summary>
        /// Turns a body name into a dictionary key, or null if it cannot be matched to one of the
        /// known rescuers.
        /// </summary>
        static string NormalizeBody(string body)
        {
            // Null, empty or blank names return null, so the caller falls back to "Unknown".
            if (string.IsNullOrWhiteSpace(body)) return null;
            var b = body.Trim();
            // Strips a trailing "Body" in any case, so "CommandoBody" becomes "Commando"; a name
            // that is just "Body" becomes empty and is rejected below.
            if (b.EndsWith("Body", StringComparison.OrdinalIgnoreCase)) b = b.Substring(0, b.Length - 4);
            // Internal body names are renamed to the display names used as keys, for example
            // "Toolbot" to "MUL-T" and "Bandit2" to "Bandit"; each check runs on the value left by
            // the previous one.
            if (string.Equals(b, "Toolbot", StringComparison.OrdinalIgnoreCase)) b = "MUL-T";
            if (string.Equals(b, "Engi", StringComparison.OrdinalIgnoreCase)) b = "Engineer";
            if (string.Equals(b, "Mage", StringComparison.OrdinalIgnoreCase)) b = "Artificer";
            if (string.Equals(b, "Merc", StringComparison.OrdinalIgnoreCase)) b = "Mercenary";
            if (string.Equals(b, "Bandit2", StringComparison.OrdinalIgnoreCase)) b = "Bandit";
            if (string.Equals(b, "Croco", StringComparison.OrdinalIgnoreCase)) b = "Acrid";
            // Only names present in the rescuer tables survive; anything else, for example a
            // survivor without a written record, yields null.
            return Es.ContainsKey(b) ? b : null;
        }

    }
}
