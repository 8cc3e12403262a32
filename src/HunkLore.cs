/*
 * Builds the HUNK lore from fixed English and Spanish passages, choosing the language by a flag
 * and the ending by the route saved for a profile. BuildCommonLore always joins the field log and
 * the follow-up intro. BuildForProfile asks HunkLoreRouteStore for the profile's route and appends
 * one annex only when that route is escape or sacrifice. The passages are static readonly verbatim
 * strings, so their inner line breaks come from the source file, while the joins between passages
 * use "\n\n".
 */
namespace UniversalSurvivorUnlocks
{
    /// <summary>
    /// Holds only text and string assembly and keeps no state of its own, so each call rebuilds its
    /// result from the fields below.
    /// </summary>
    internal static class HunkLore
    {
        /// <summary>
        /// Returns the part of the lore a player sees whatever route they took: the field log
        /// first, then the intro that follows on from it.
        /// </summary>
        internal static string BuildCommonLore(bool spanish)
        {
            // Both halves come from the same flag, so a Spanish call never mixes in English text.
            // No third language is handled here, so callers decide what happens for languages
            // other than English and Spanish.
            string logs = spanish ? HunkSpanishLore : HunkEnglishLore;
            string intro = spanish ? SpanishUmbrellaIntro : EnglishUmbrellaIntro;
            // The intro opens by quoting the log's final line, so the log has to come first for
            // the two passages to read in sequence.
            return logs + "\n\n" + intro;
        }

        /// <summary>
        /// Returns the common lore, plus an annex chosen from the first outcome recorded for the
        /// profile. A null profile, a profile whose file name cannot be read, or one with no saved
        /// outcome all make GetRoute return null, which leaves the common lore unchanged. Example:
        /// spanish true with a saved "sacrifice" gives HunkSpanishLore, a blank line,
        /// SpanishUmbrellaIntro, a blank line, then SpanishObeliskAnnex.
        /// </summary>
        internal static string BuildForProfile(RoR2.UserProfile profile, bool spanish)
        {
            // The common part depends only on the language flag, not on the profile, and it is
            // rebuilt on every call.
            string common = BuildCommonLore(spanish);
            // GetRoute reads the save file on its first call only and later reads the in-memory
            // copy. This matters because the localization hook reaches this method on each lookup
            // of the lore token.
            string route = HunkLoreRouteStore.GetRoute(profile);
            // Any value other than the two route constants, null included, returns the common text
            // alone. That leaves the ternary below with only escape and sacrifice to tell apart.
            if (route != HunkLoreRouteStore.Escape &&
                route != HunkLoreRouteStore.Sacrifice)
                return common;

            // Escape picks annex A. Because of the check above, the only other value that can
            // reach this line is sacrifice, which picks annex B.
            string annex = route == HunkLoreRouteStore.Escape
                ? (spanish ? SpanishEscapeAnnex : EnglishEscapeAnnex)
                : (spanish ? SpanishObeliskAnnex : EnglishObeliskAnnex);
            // The annex is joined with the same blank-line separator as the common parts, so it
            // reads as one more section after the intro.
            return common + "\n\n" + annex;
        }

        /// <summary>
        /// English field log, used for both routes and for profiles with no route. Inside this
        /// verbatim literal a doubled quote stands for one quote character, which is how the final
        /// spoken line gets its quotation marks.
        /// </summary>
        internal static readonly string HunkEnglishLore =
@"[U.S.S. FIELD RECORDER — PARTIAL RECOVERY]
LOCATION: PETRICHOR V / RALLYPOINT DELTA
ASSIGNMENT: RECOVER SEALED BIOLOGICAL MATERIAL

By the time the recovery unit reached Rallypoint Delta, the snow had buried most of the distress beacon. Beneath a collapsed loading gantry lay a transport capsule bearing the Umbrella insignia. Every twelve seconds, its damaged transmitter repeated the same warning: CONTAINMENT FAILURE. The team had been given the coordinates and an extraction window. Only HUNK had been told which case to retrieve.

The first sign that something was wrong came from the footprints. They led out of the capsule, not toward it. The second came when the outer doors buckled inward. Something massive moved between the abandoned cargo containers, dragging lengths of torn metal behind it. The team's gunfire slowed it, but did not stop it. HUNK counted the intervals between its charges, changed magazines, and moved toward the inner compartment while the others covered the passage.

The field recorder captured thirteen seconds of shouted positions, two requests for medical assistance, and the detonation of a flash grenade. The creature recoiled. HUNK crossed the gap before its vision returned, using his combat knife to cut through a tangled restraint and reach the case beneath the wreckage. The seal was intact. Its temperature indicator was not. He connected the case to a surviving coolant line and waited until the warning light turned green. Only then did he secure it to his harness.

On his way back, the team's radio channel was nearly silent. A rifle lay in the doorway, its ammunition spent. Beyond it, the creature had begun forcing its way through the damaged bulkhead again. HUNK did not try to kill it. He placed the last charge against the door mechanism, withdrew to the far side, and brought the entire frame down between himself and the thing behind it. The recorder caught the sound of collapsing steel. It did not capture what happened on the other side.

The extraction craft lifted off before the storm closed in. Its manifest listed one recovered container and one returning operative. Ground command requested a situation report on the rest of the unit. HUNK transmitted the case's integrity reading, the last known hostile position, and the coordinates of the lost personnel. There was no speculation in his report, and no attempt to make the outcome sound better than it was.

The operation was entered into the archive as a success. The recovery team was entered into a different file. Attached to both was the same final recording: a seat harness fastening, a weapon being made safe, and one brief confirmation from the only operative who made it back.

""Objective secured.""";

        /// <summary>
        /// Spanish counterpart of HunkEnglishLore, paragraph for paragraph. The flag alone chooses
        /// between the two, so an edit to one should be mirrored in the other. The closing line
        /// uses guillemets, which need no escaping in a verbatim literal.
        /// </summary>
        internal static readonly string HunkSpanishLore =
@"[GRABADORA DE CAMPO U.S.S. — RECUPERACIÓN PARCIAL]
UBICACIÓN: PETRICHOR V / PUNTO DE REUNIÓN DELTA
MISIÓN: RECUPERAR MATERIAL BIOLÓGICO SELLADO

Cuando la unidad de recuperación llegó al Punto de Reunión Delta, la nieve ya había sepultado casi por completo la baliza de socorro. Bajo una grúa de carga derrumbada yacía una cápsula de transporte con el emblema de Umbrella. Cada doce segundos, su transmisor averiado repetía la misma advertencia: FALLO DE CONTENCIÓN. El equipo había recibido las coordenadas y una ventana de extracción. Solo HUNK sabía qué contenedor debía recuperar.

La primera señal de que algo iba mal fueron las huellas. Salían de la cápsula, no se dirigían hacia ella. La segunda llegó cuando las puertas exteriores se doblaron hacia dentro. Algo enorme se movía entre los contenedores de carga abandonados, arrastrando largos fragmentos de metal desgarrado. Los disparos del equipo lo frenaron, pero no lo detuvieron. HUNK contó los intervalos entre sus embestidas, cambió de cargador y avanzó hacia el compartimento interior mientras los demás cubrían el acceso.

La grabadora de campo registró trece segundos de posiciones gritadas, dos solicitudes de asistencia médica y la detonación de una granada cegadora. La criatura retrocedió. HUNK cruzó el espacio antes de que recuperara la vista y usó su cuchillo de combate para cortar una sujeción enredada y alcanzar el contenedor bajo los restos. El sello estaba intacto. El indicador de temperatura, no. Conectó el contenedor a una línea de refrigeración que aún funcionaba y esperó hasta que la luz de advertencia cambió a verde. Solo entonces lo aseguró a su arnés.

De regreso, el canal de radio del equipo estaba casi en silencio. Había un fusil en la entrada, con la munición agotada. Más allá, la criatura volvía a abrirse paso a la fuerza por el mamparo dañado. HUNK no intentó matarla. Colocó la última carga explosiva en el mecanismo de la puerta, se retiró al otro lado y derrumbó todo el marco entre él y aquello que lo perseguía. La grabadora captó el estruendo del acero al desplomarse. No registró lo que ocurrió al otro lado.

La nave de extracción despegó antes de que la tormenta los alcanzara. Su manifiesto registraba un contenedor recuperado y un único operativo de regreso. El mando terrestre solicitó un informe sobre el resto de la unidad. HUNK transmitió la lectura de integridad del contenedor, la última posición conocida del objetivo hostil y las coordenadas del personal perdido. No incluyó especulaciones ni intentó presentar el resultado como algo mejor de lo que había sido.

La operación quedó archivada como un éxito. El equipo de recuperación pasó a un expediente distinto. Ambos recibieron como anexo la misma grabación final: el cierre del arnés de un asiento, un arma puesta en seguro y una breve confirmación del único operativo que había regresado.

«Objetivo asegurado».";

        /// <summary>
        /// Spanish intro that follows the field log in every Spanish result. Its last paragraph
        /// leads into whichever annex comes next. When no route is saved, it is the final text the
        /// player sees.
        /// </summary>
        internal static readonly string SpanishUmbrellaIntro =
@"UMBRELLA CORPORATION — EXPEDIENTE 07-P
DIRECCIÓN DE OPERACIONES ESPECIALES · CIRCULACIÓN RESTRINGIDA
ANEXO AL REGISTRO DE PUNTO DE REUNIÓN DELTA
AUTOR: IDENTIDAD RESERVADA

«Objetivo asegurado». Esas dos palabras cerraban la grabación de HUNK y abrían un problema que la junta prefería no mencionar. El contenedor biológico había regresado de Punto de Reunión Delta; los demás miembros de su equipo, no. La cápsula encontrada bajo la grúa no era una nave extraviada por accidente, sino parte de nuestra primera operación clandestina en Petrichor V. Enviaba muestras obtenidas por agentes infiltrados cuando se produjo el fallo de contención. Nadie pudo determinar si la criatura que atacó a la unidad escapó de aquella carga o llegó atraída por ella. Ordené dejar esa incertidumbre fuera del informe destinado a los accionistas.

HUNK no conocía el alcance de la investigación. Solo sabía qué contenedor debía recuperar, y lo hizo incluso después de que el indicador térmico anunciara daños en la carga. Las muestras sobrevivieron. Al examinarlas descubrimos que varios tejidos conservaban alteraciones producidas por las anomalías energéticas del planeta. El departamento científico propuso nuevas pruebas de exposición, pero esta vez fuera de cualquier laboratorio y con resultados que pudieran compararse. Entre los suministros que circulaban por las expediciones encontramos el instrumento adecuado: la Matriz de combustible. No era el material recuperado por HUNK. Era la siguiente variable de nuestro experimento.

Reclutamos a otros agentes bajo identidades falsas y los distribuimos entre los supervivientes. Debían llevar la Matriz sin perderla ni morir antes de concluir la operación. Un grupo recibió instrucciones para alcanzar la Luna, eliminar la amenaza que impedía escapar y evacuar con el dispositivo. Otro fue dirigido hacia el Obelisco, donde los equipos de observación registraban desapariciones inexplicables. No buscábamos dos caminos hacia el mismo destino; buscábamos dos resultados opuestos. Si alguien volvía, tendríamos el material y un candidato cuya disciplina podía evaluarse. Si desaparecía, tendríamos la última lectura del dispositivo y una zona que exigiría intervención.

La junta preguntó quién recogería los resultados. Les mostré el manifiesto de Punto de Reunión Delta: un contenedor recuperado, un único operativo de regreso y una unidad de extracción prácticamente borrada. HUNK ya había demostrado que podía asegurar lo que Umbrella consideraba valioso y abandonar lo que la misión no le permitía salvar. No iba a exponerlo como sujeto de otra prueba. Lo reservé para lo que sucediera después: evaluar a quien sobreviviera o entrar cuando nadie más pudiera hacerlo. La siguiente transmisión decidiría qué orden recibiría la Parca.";

        /// <summary>
        /// English counterpart of SpanishUmbrellaIntro. Its quotation marks are typographic
        /// characters rather than straight quotes, so they pass through the verbatim literal
        /// without doubling.
        /// </summary>
        internal static readonly string EnglishUmbrellaIntro =
@"UMBRELLA CORPORATION — DOSSIER 07-P
SPECIAL OPERATIONS DIRECTORATE · RESTRICTED CIRCULATION
ANNEX TO THE RALLYPOINT DELTA RECORD
AUTHOR: IDENTITY WITHHELD

“Objective secured.” Those two words closed HUNK's recording and opened a problem the board would rather not discuss. The biological case had returned from Rallypoint Delta; the rest of his team had not. The capsule found beneath the gantry was no accidentally lost transport. It was part of our first clandestine operation on Petrichor V, carrying specimens gathered by undercover agents when containment failed. No one could establish whether the creature that attacked the unit had escaped from the cargo or been drawn to it. I ordered that uncertainty omitted from the shareholders' report.

HUNK did not know the full scope of the research. He knew only which case to retrieve, and he did so even after its temperature indicator suggested the cargo had been compromised. The specimens survived. Examination showed that several tissues bore alterations consistent with the planet's energy anomalies. Research proposed further exposure trials, this time outside a laboratory and with results that could be compared. Among the supplies moving through the expeditions, we found the appropriate instrument: the Fuel Array. It was not the material HUNK had recovered. It would be the next variable in our experiment.

We recruited further agents under false identities and placed them among the survivors. They were to carry the Array without losing it or dying before their assignment ended. One group was instructed to reach the moon, eliminate the threat preventing escape, and evacuate with the device. Another was sent toward the Obelisk, where our observers had recorded unexplained disappearances. These were not two roads to the same destination. We wanted opposite outcomes. A survivor would give us the device and a candidate whose discipline could be tested. A disappearance would yield the Array's final readings and a site requiring intervention.

The board asked who would retrieve the results. I showed them the Rallypoint Delta manifest: one recovered case, one returning operative, and a recovery unit all but erased. HUNK had already proved he could secure what Umbrella valued and leave behind what the mission would not allow him to save. I would not waste him as another test subject. I reserved him for what came next: assessing anyone who survived, or going in when nobody else could. The next transmission would decide which order the Grim Reaper received.";

        /// <summary>
        /// Spanish escape annex, appended only when the saved route equals
        /// HunkLoreRouteStore.Escape. Its closing quoted phrases are the same words
        /// HunkMissionMedalReporter shows as the Spanish escape title and description, so a wording
        /// change belongs in both places.
        /// </summary>
        internal static readonly string SpanishEscapeAnnex =
@"ANEXO A — RECLUTAMIENTO AUTORIZADO
RESULTADO: EXTRACCIÓN LUNAR CONFIRMADA

La señal apareció desde una nave que acababa de abandonar la Luna. El jefe que bloqueaba la evacuación había sido derrotado, y la Matriz seguía en manos del mismo operativo. No hubo sustituciones ni interrupciones en la custodia. Revisé tres veces las lecturas, recordando cuántos nombres habíamos perdido en Punto de Reunión Delta. Esta vez teníamos a alguien vivo, con la misión cumplida. La junta solicitó recuperar el equipo y borrar su participación en la operación. Me opuse a descartar una oportunidad tan escasa: necesitábamos saber si aquel superviviente era capaz de trabajar bajo las órdenes de alguien como HUNK.

Ordené que la recuperación no terminara en el hangar. HUNK recibiría las coordenadas del encuentro, comprobaría la Matriz y decidiría si el candidato merecía siquiera una entrevista. Su unidad había perdido hombres en Delta; Umbrella podía llenar las vacantes, pero no fabricar su disciplina. El informe de aquella misión ya había terminado con un «Objetivo asegurado». El de esta concluyó con una autorización de personal: «Reclutamiento autorizado». Transmitan al operativo el mensaje correspondiente: «Operativo aprobado. Preséntese ante HUNK.»";

        /// <summary>
        /// English escape annex. Its last two quoted phrases match, word for word, the English
        /// title and description of the escape notification in HunkMissionMedalReporter.
        /// </summary>
        internal static readonly string EnglishEscapeAnnex =
@"ANNEX A — RECRUITMENT AUTHORIZED
RESULT: LUNAR EXTRACTION CONFIRMED

The signal came from a vessel that had just left the moon. The guardian preventing evacuation had been defeated, and the Fuel Array remained in the hands of the same operative. There had been no transfers and no breaks in custody. I checked the readings three times, remembering how many names we had lost at Rallypoint Delta. This time, someone was alive, with the assignment complete. The board demanded the equipment back and wanted every trace of our involvement erased. I refused to discard such a rare opportunity: we needed to know whether this survivor could serve under someone like HUNK.

I ordered that recovery would not end in the hangar. HUNK would receive the rendezvous coordinates, inspect the Array, and decide whether the candidate even warranted an interview. His unit had lost men at Delta; Umbrella could fill vacancies, but it could not manufacture discipline. That earlier operation had ended with “Objective secured.” This one closed with a personnel authorization: “Recruitment Authorized.” Send the operative the appropriate message: “Operative approved. Report to HUNK.”";

        /// <summary>
        /// Spanish sacrifice annex, appended when the saved route equals
        /// HunkLoreRouteStore.Sacrifice. Its header title and closing order repeat the Spanish
        /// contingency notification text, so they should change together.
        /// </summary>
        internal static readonly string SpanishObeliskAnnex =
@"ANEXO B — SOLO QUEDA LA PARCA
RESULTADO: SEÑAL PERDIDA EN EL OBELISCO

El informe del Obelisco llegó incompleto. Durante una fracción de segundo, la Matriz emitió una lectura imposible; después desaparecieron el portador, el dispositivo y la señal de seguimiento. No hubo confirmación de muerte, tampoco rastro de extracción. El departamento científico llamó a aquello un éxito experimental. Yo reconocí el mismo silencio que habíamos escuchado en Punto de Reunión Delta antes de enviar al equipo de recuperación. Habíamos perdido otro operativo y, esta vez, ni siquiera teníamos un contenedor que justificara el saldo. La junta quiso enviar nuevos infiltrados. Rechacé la petición: repetir el protocolo sin conocer sus consecuencias solo multiplicaría los desaparecidos.

Solicité el expediente de HUNK y adjunté las coordenadas finales del Obelisco junto con los datos recuperados de Delta. Sabíamos que era capaz de entrar en una zona comprometida, localizar el objetivo prioritario y regresar aunque el resto de la operación hubiera fracasado. Su siguiente tarea sería investigar la desaparición, recuperar cualquier evidencia y contener la exposición de Umbrella; nadie podía prometer que existieran restos. La primera operación de la Parca había terminado con «Objetivo asegurado». Para esta, ni siquiera podía garantizarle un objetivo intacto. Cerré el expediente con una conclusión: «Solo queda La Parca». Orden transmitida: «Otro operativo perdido. Desplieguen a HUNK.»";

        /// <summary>
        /// English sacrifice annex. The header line and the final transmitted order repeat the
        /// English sacrifice notification title and description word for word.
        /// </summary>
        internal static readonly string EnglishObeliskAnnex =
@"ANNEX B — ONLY THE GRIM REAPER REMAINS
RESULT: SIGNAL LOST AT THE OBELISK

The Obelisk report arrived incomplete. For a fraction of a second, the Fuel Array produced an impossible reading; then its carrier, the device, and the tracking signal vanished. There was no confirmation of death, and no sign of extraction. Research called it an experimental success. I recognized the same silence we had heard at Rallypoint Delta before sending the recovery team. We had lost another operative, and this time there was not even a container to justify the cost. The board wanted more infiltrators deployed. I rejected the request: repeating the protocol without knowing its consequences would only multiply the missing.

I requested HUNK's file and attached the Obelisk's last known coordinates alongside the data recovered from Delta. We knew he could enter a compromised area, locate the priority objective, and return even if the rest of an operation had failed. His next assignment would be to investigate the disappearance, recover any evidence, and contain Umbrella's exposure; nobody could promise there would be anything left to find. The Grim Reaper's first operation had ended with “Objective secured.” This time, I could not even promise an intact objective. I closed the dossier with one conclusion: “Only the Grim Reaper Remains.” Order transmitted: “Another operative lost. Deploy HUNK.”";
    }
}
