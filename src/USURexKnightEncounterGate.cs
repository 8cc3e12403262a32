/*
 * Builds the Rex and Knight lore for two diary entries. Each entry is gated on two checks that are
 * made fresh on every call: the Captain broadcast flag from VanillaBroadcastUSUDiary, and a
 * recorded KnightBody victory from USUVanillaDiaryVictoryTracker. ResolveKnight returns a whole
 * replacement text. AppendRexIV instead adds a titled page to text it is given, and skips the
 * append when that page's title phrase is already present. Both methods test the Captain flag
 * before the victory, so the full texts appear only when both checks pass. The four long string
 * fields hold those full texts in Spanish and English, picked by the es flag.
 */
using System;
using System.Linq;
using RoR2;
using UnityEngine;
using R2API.Networking.Interfaces;
using BepInEx;
using R2API;
using R2API.Networking;
using UnityEngine.Networking;
using RoR2.UI;
using System.Net.Http.Headers;

namespace UniversalSurvivorUnlocks
{
    /// <summary>
    /// ESPAÑOL: Registro IV — Una compañía sin instrucciones (Rex + Knight). Requiere la transmisión de Captain y una victoria con KnightBody.
    /// ENGLISH: Diary Log IV — A Companion Without Orders (Rex + Knight). Requires the Captain broadcast and a KnightBody victory.
    /// </summary>
    internal static class USURexKnightEncounterGate
    {
        /// <summary>
        /// Returns whatever VanillaBroadcastUSUDiary.IsUnlockedForLocalProfile reports at the
        /// moment of the call, with nothing cached in this class, so a change in that state shows
        /// on the next text build. ResolveKnight and AppendRexIV both test this gate first and
        /// consult KnightReady only when it is true. That order decides which placeholder a player
        /// sees when only one of the two unlocks is held.
        /// </summary>
        internal static bool CaptainReady() => VanillaBroadcastUSUDiary.IsUnlockedForLocalProfile();

        /// <summary>
        /// Asks the victory tracker about the literal body name KnightBody. The lookup uses this
        /// exact string, so it has to agree with the key the tracker stores for that body. If the
        /// two differ, this check can never return true, and both Knight texts and the Rex page
        /// stay on their second placeholder. The result is not cached here.
        /// </summary>
        internal static bool KnightReady() => USUVanillaDiaryVictoryTracker.IsModDiaryIUnlockedForLocalProfile("KnightBody");

        /// <summary>
        /// Picks one of three Knight texts from the es flag and the two gates, tested in a fixed
        /// order. For example, if the Captain broadcast is unlocked but there is no Knight victory,
        /// the result is the MEMORY NOT RECOVERED placeholder. If both are unlocked, the result is
        /// KnightCompleteEs when es is true and KnightCompleteEn when es is false. The string
        /// returned is the whole lore text, not an addition to earlier text as in AppendRexIV, so
        /// callers use it as a replacement.
        /// </summary>
        internal static string ResolveKnight(bool es)
        {
            // Because the Captain check comes first, a missing broadcast always returns the
            // interference placeholder, whatever the Knight victory state is. These placeholders
            // have their own wording and differ from the locked bodies built in AppendRexIV, so
            // editing one set does not change the other.
            if (!CaptainReady())
                return es
                    ? "[ARCHIVO CORRUPTO — SEÑAL INTERFERIDA]\n▓██▒▓██░▒████\n...a todas las unidades...\n███▒▓██▒████"
                    : "[CORRUPTED FILE — SIGNAL INTERFERENCE]\n▓██▒▓██░▒████\n...to all units...\n███▒▓██▒████";
            else if (!KnightReady())
                return es
                    ? "[ARCHIVO CORRUPTO — MEMORIA NO RECUPERADA]\n▓██▒░███▒██▓\n...raíces... ▓▓▓ ...un pequeño viajero...\n███▒▓██▒████"
                    : "[CORRUPTED FILE — MEMORY NOT RECOVERED]\n▓██▒░███▒██▓\n...roots... ▓▓▓ ...a small wanderer...\n███▒▓██▒████";
            else
                return es ? KnightCompleteEs : KnightCompleteEn;
        }

        /// <summary>Appends the Log IV page to the existing text unless it is already present / Añade la página del Registro IV si aún no existe.</summary>
        internal static string AppendRexIV(string existing, bool es)
        {
            // A null input is treated as empty text, so the page is still produced. In that case
            // the result begins with the two-newline separator instead of following earlier
            // content.
            var prev = existing ?? "";
            // Both title phrases are tested whatever es is, so a page already added in one
            // language blocks a second page in the other language. The titles built just below
            // contain these phrases, which makes a repeated call on this method's own output
            // return it unchanged. String.Contains with a string argument does an ordinal,
            // case-sensitive match, so only the exact spelling and casing counts. Any text that
            // happens to contain either phrase also causes the input to be returned as is.
            if (prev.Contains("Una compañía sin instrucciones") || prev.Contains("A Companion Without Orders"))
                return prev;
            // The title prefixes differ, Diario IV in Spanish and Log IV in English. Each full
            // title still contains the phrase for its language that the duplicate check above
            // looks for, and that is what keeps a second call from adding the page again.
            var title = es ? "Diario IV — Una compañía sin instrucciones (USU)" : "Log IV — A Companion Without Orders (USU)";
            // Uses the same gate order as ResolveKnight, written as nested conditionals. With no
            // Captain broadcast, the body is the keep-communications placeholder. With the
            // broadcast but no Knight victory, it is the ENCOUNTER NOT RECORDED placeholder. Only
            // when both are unlocked is it RexCompleteEs or RexCompleteEn. A body is chosen for
            // every state, so once the duplicate check passes, a titled page is appended even
            // while locked, and that locked page then blocks any later append through the
            // duplicate check.
            string body = !CaptainReady()
                ? (es
                    ? "[ARCHIVO CORRUPTO — SEÑAL INTERFERIDA]\n▓██░▒████▓██\n...mantengan las comunicaciones...\n▓▓▓▓▓▓"
                    : "[CORRUPTED FILE — SIGNAL INTERFERENCE]\n▓██░▒████▓██\n...keep communications open...\n▓▓▓▓▓▓")
                : !KnightReady()
                    ? (es
                        ? "[ARCHIVO CORRUPTO — ENCUENTRO NO REGISTRADO]\n▓██▒░███▒██▓\n...entidad pequeña... ▓▓▓ ...sin hostilidad...\n███▒▓██▒████"
                        : "[CORRUPTED FILE — ENCOUNTER NOT RECORDED]\n▓██▒░███▒██▓\n...small entity... ▓▓▓ ...no hostility...\n███▒▓██▒████")
                    : (es ? RexCompleteEs : RexCompleteEn);
            // Joins the existing text, a blank line, the title wrapped in Unity rich-text size 18
            // and bold tags, a newline and the body. The existing text is not trimmed, so any
            // trailing newlines it carries add to the separator. For example, with existing text
            // Log III and es false, the result is Log III, two newlines, the sized bold English
            // title, one newline, then the body.
            return prev + "\n\n<size=18><b>" + title + "</b></size>\n" + body;
        }

        internal static readonly string RexCompleteEs =
"REGISTRO I — SEÑAL CONSERVADA\n" +
"[UNIDAD MECÁNICA: OPERATIVA] [ORGANISMO VEGETAL: ESTABLE]\n" +
"Frecuencia UES detectada. Identificación: CAPTAIN. Información recibida: puesto avanzado, " +
"comunicaciones, referencias de navegación. Coordenadas almacenadas. No hay orden directa ni " +
"necesidad biológica inmediata de desplazamiento. Continuar búsqueda de agua y luz.\n" +
"[ALERTA] Fluctuación energética. Pérdida de posición. Registro de desplazamiento interrumpido: ▓▓▓▓▓.\n\n" +
"REGISTRO II — ENTIDAD C-01\n" +
"[REACTIVACIÓN] Posición distinta de la última registrada. Traslado: SIN DATOS. Intervalo: DESCONOCIDO.\n" +
"Una entidad pequeña de caparazón blanco, dos prolongaciones y capa oscura se encuentra junto a las ruinas. " +
"Porta un arma cortante. Designación: C-01. C-01 levanta su arma; sistemas defensivos disponibles. Ninguno ataca. " +
"C-01 baja el arma y rodea una raíz expuesta sin pisarla.\n" +
"[RESPUESTA VEGETAL] Actividad defensiva disminuida. [DECISIÓN] Permitir proximidad.\n\n" +
"REGISTRO III — COOPERACIÓN SIN INSTRUCCIONES\n" +
"Una criatura corpulenta se aproxima a REX. C-01 se interpone, esquiva su ataque y utiliza su arma cortante para " +
"desviar la amenaza. REX dispara proyectiles vegetales y detiene una embestida. C-01 vuelve al ataque. Enemigo neutralizado.\n" +
"C-01 examina la carcasa dañada de REX y sus hojas; no intenta extraer materiales. Permanece cercano sin orden ni beneficio identificable.\n" +
"[CLASIFICACIÓN] NO HOSTIL. [DECISIÓN] Continuar desplazamiento por rutas coincidentes.\n\n" +
"REGISTRO IV — CUATRO INCORPORACIONES\n" +
"C-01 encuentra un contenedor; REX acciona su cierre y recoge un objeto orgánico desconocido. El objeto se integra " +
"al equipo de REX. Después de varios combates se registra incremento progresivo de capacidad vital. Hipótesis: efecto " +
"vinculado a amenazas derrotadas.\n" +
"C-01 localiza otros tres contenedores. REX recoge los tres objetos equivalentes.\n" +
"[ARTEFACTOS TIPO A EQUIPADOS EN REX: 04] [EQUIPADOS EN C-01: 00]\n" +
"Una sección del camino se derrumba. C-01 alcanza una plataforma segura; REX queda en una ruta inferior bloqueada por " +
"una criatura. C-01 regresa y atrae su atención. REX dispara. Ruta liberada. C-01 podía continuar solo; regresó.\n\n" +
"REGISTRO V — CUARENTA MANIFESTACIONES\n" +
"REX encuentra un artefacto de apariencia ósea, origen desconocido. C-01 se aparta y REX lo equipa.\n[ARTEFACTO TIPO B: EQUIPADO EN REX]\n" +
"Durante el combate, REX recibe daños; el organismo vegetal activa recuperación. El artefacto acumula energía y emite una " +
"estructura flotante semejante a un cráneo, que se dirige a la amenaza. Hipótesis: energía vinculada a curación del portador.\n" +
"En enfrentamientos sucesivos REX pierde y recupera integridad. C-01 protege las raíces y abre vías de retirada. Conteo de " +
"emisiones de REX: 01... 07... 16... 28... 37... 40.\n[MANIFESTACIONES GENERADAS POR REX: 40] No equivalen a cuarenta enemigos eliminados. Comunicación verbal: NINGUNA.\n\n" +
"REGISTRO VI — COMPAÑÍA\n" +
"REX se detiene en un suelo húmedo, con luz apropiada para el crecimiento vegetal. C-01 avanza algunos pasos, se vuelve y regresa para esperar. " +
"No existe orden de acompañamiento. Cuando REX termina de absorber recursos, C-01 reanuda la marcha. REX lo sigue.\n" +
"[CLASIFICACIÓN ANTERIOR] C-01: ENTIDAD DESCONOCIDA.\n[CLASIFICACIÓN ACTUAL] C-01: COMPAÑERO.\n" +
"[PRIORIDADES] Preservar organismo vegetal; preservar soporte mecánico; considerar seguridad de C-01 al seleccionar rutas.\n" +
"[ARCHIVOS] Transmisión de Captain almacenada. Desplazamiento hacia el puesto avanzado: NO INICIADO.\n" +
"[DECISIÓN] Continuar exploración conjunta. Ninguna instrucción requerida.";

        /// <summary>
        /// Holds the English counterpart of RexCompleteEs, chosen by AppendRexIV when es is false.
        /// It keeps the same six LOG sections but is much longer, with bracketed ASSESSMENT,
        /// DECISION and BIOLOGICAL RESPONSE blocks between narrative paragraphs. The two languages
        /// are therefore not line-for-line translations, and an edit to one text has to be carried
        /// into the other by hand. The phrase A Companion Without Orders does not appear here, so
        /// this body cannot trigger the duplicate check by itself.
        /// </summary>
        internal static readonly string RexCompleteEn =
"LOG I — SIGNAL PRESERVED\n[MECHANICAL STATUS: OPERATIONAL]\n[BIOLOGICAL STATUS: STABLE]\n\n" +
"The unit continues moving along routes chosen according to nutrients, mechanical integrity and nearby threats. " +
"Previous logs confirm that the plant organism and its mechanical support must remain functional together.\n\n" +
"[INCOMING TRANSMISSION]\nOrigin: UES FREQUENCY.\nSender: CAPTAIN.\n" +
"The transmission describes a forward outpost for gathering survivors, conserving resources and coordinating exploration. " +
"Navigation references and a communication frequency are supplied.\n\n" +
"[ASSESSMENT]\nProtocol: RECOGNIZED. Coordinates: STORED. Direct instruction to this unit: NOT DETECTED. Immediate need for assistance: NONE.\n\n" +
"[BIOLOGICAL RESPONSE]\nPhotosynthetic activity: STABLE. Nutrient search: ACTIVE. Relevant changes: NONE.\n\n[DECISION]\nPreserve transmission. Maintain survival priorities. Continue exploration.\n\n" +
"The unit proceeds toward higher moisture. A fluctuation of unknown energy interferes with spatial sensors.\n" +
"[WARNING] Position reference: UNSTABLE. Movement record: INTERRUPTED. ▓▓▓▓▓▓▓▓\n[UNEXPECTED END OF SEQUENCE]\n\n" +
"LOG II — ENTITY C-01\n[SYSTEM REACTIVATION]\nMechanical integrity: ACCEPTABLE. Biological integrity: STABLE. Last recorded position: DOES NOT MATCH. " +
"Current location: UNREFERENCED. Missing interval: UNKNOWN.\n\nThe unit occupies an unfamiliar area. There is no usable record of the transition.\n" +
"[DETECTION] Small entity, white head surface, two horn-like projections, dark outer covering, cutting weapon.\nProvisional designation: C-01.\n\n" +
"C-01 stands beside a partially collapsed structure and turns toward REX. The unit aligns its sensors. C-01 raises its weapon slightly; REX prepares its defensive systems without firing. Neither attacks. C-01 lowers the weapon.\n\n" +
"[BIOLOGICAL RESPONSE] Defensive activity: HIGH → MODERATE.\n\nApproaching, C-01 stops at an exposed root and deliberately changes course rather than stepping on it.\n" +
"[OBSERVATION] Contact with living tissue avoided. Intent: UNKNOWN. Hostility: NOT CONFIRMED.\n[DECISION] Do not initiate combat. Allow proximity.\n\n" +
"LOG III — UNREQUESTED COOPERATION\n\nC-01 continues through the same area. Spoken communication: NONE. Compatible electronic protocol: NONE.\n\n" +
"[THREAT EVENT] A large creature emerges from between the structures, shaking the ground. REX calculates a withdrawal route. Before the unit moves, C-01 steps between REX and the hostile, evades its strike and attacks with the cutting weapon. The creature turns toward C-01.\n\n" +
"[ASSESSMENT] C-01 has drawn a threat away from REX. Protective instruction issued: NONE.\n\n" +
"[BIOLOGICAL RESPONSE] Defense: HIGH. Offensive structures: DEPLOYED.\n\n" +
"REX fires plant-based projectiles, interrupting the next charge and giving C-01 time to move aside. C-01 returns to the fight. Threat neutralized.\n\n" +
"[RESULT] Mechanical integrity: STABLE. Plant integrity: STABLE. Serious visible injuries to C-01: NONE.\n\n" +
"C-01 approaches REX, examines a mark on its casing, then looks toward the leaves emerging from its machinery. The unit adjusts its sensors. C-01 remains nearby after the danger has passed.\n\n" +
"[CLASSIFICATION] C-01: NONHOSTILE. Cooperation observed: YES.\n[DECISION] Continue along shared routes.\n\n" +
"LOG IV — FOUR ACQUISITIONS\n\n[EXPLORATION EVENT] The unit detects a container among structural debris. C-01 investigates the opening mechanism first. REX operates the lock and recovers a small organic-looking object of unknown origin.\n\n" +
"[PROVISIONAL CATALOG]\nArtifact A-01. Name: UNAVAILABLE. Source: UNKNOWN.\nREX incorporates the item into its equipment.\n\n" +
"After several hostiles are defeated, sensors report an increase in the combined organism's capacity to withstand damage. This may be associated with the artifact; further observations are required.\n\n" +
"C-01 subsequently finds three similar containers. Each time, C-01 waits while REX retrieves and equips their contents.\n" +
"[INVENTORY]\nType A artifacts carried by REX: 04.\nType A artifacts carried by C-01: 00.\nObserved effect: PROGRESSIVE INCREASE IN VITAL CAPACITY.\n\n" +
"[UNSTABLE TERRAIN] Part of the path collapses. C-01 reaches a raised platform, while REX finds its lower passage blocked by a large hostile. C-01 has a clear path forward but returns, strikes the creature and draws its attention. REX fires projectiles into the opening. Hostile neutralized. Passage cleared.\n\n" +
"[ASSESSMENT] C-01 did not require a return for its own progress. Cause: UNKNOWN.\n[BIOLOGICAL RESPONSE] Defensive stress: REDUCED.\n[DECISION] Continue together.\n\n" +
"LOG V — SPECTRAL PHENOMENON\n\n[ARTIFACT RECOVERY] The unit finds an unfamiliar object among a ruined installation. Its surface resembles bone and emits energy that the instruments cannot classify. C-01 observes it and steps aside while REX examines it.\n\n" +
"[PROVISIONAL CATALOG]\nArtifact B-01. Name: UNKNOWN. Mechanism: UNIDENTIFIED.\nREX incorporates the artifact into its equipment.\n\n" +
"[COMBAT EVENT] A hostile strikes the mechanical support. Integrity drops. The plant organism activates its restorative functions and the unit begins recovering.\n\n" +
"[ANOMALY] Energy accumulates in Artifact B-01 during recovery. At a threshold, a floating skull-like structure forms and flies toward a nearby hostile. Impact confirmed.\n\n" +
"[HYPOTHESIS] Healing received by the wearer powers the artifact. Accumulated energy becomes autonomous projectiles. Confirmation: NOT AVAILABLE.\n\n" +
"C-01 follows the skull's path with its head, then turns toward REX. No spoken instruction is detected.\n\n" +
"[ADDITIONAL EVENTS] Further battles inflict damage on REX; its biological systems restore integrity. The phenomenon repeats. C-01 intercepts threats approaching the exposed roots and keeps retreat routes clear.\n\n" +
"[MANIFESTATION COUNT] 01 / 40. 07 / 40. 16 / 40. 28 / 40. 37 / 40. 40 / 40.\n[OBSERVATION COMPLETE] Forty skull-like projectiles generated by the artifact carried by REX. The count does not represent defeated enemies.\n" +
"[ANALYSIS] REX carries the artifact and supplies its healing. C-01 protects the carrier but does not equip the item. Communication: NONVERBAL. Cooperation: EFFECTIVE.\n\n" +
"LOG VI — COMPANION\n\n[MECHANICAL STATUS: OPERATIONAL]\n[BIOLOGICAL STATUS: STABLE]\n[ENTITY C-01: NEARBY]\n\n" +
"REX finds a location with sufficient sunlight and moist soil. It slows and extends roots to absorb resources. C-01 walks ahead several steps, stops, turns back and returns to wait beside the plant organism.\n\n" +
"[ASSESSMENT] No nearby threat. No request for assistance. Waiting provides no identifiable immediate advantage to C-01. Reason: UNKNOWN.\n\n[BIOLOGICAL RESPONSE] Defensive activity: MINIMAL. Root growth: STABLE.\n\n" +
"When REX can move again, C-01 starts walking. REX adjusts its locomotion and follows.\n\n[RECORD REVIEW]\nFirst contact: NONHOSTILE.\nShared threats: MULTIPLE.\nMutual defensive assistance: CONFIRMED.\nVoluntary separation: NOT RECORDED.\n\n" +
"[PREVIOUS CLASSIFICATION] C-01: UNKNOWN ENTITY.\n[UPDATED CLASSIFICATION] C-01: COMPANION.\n\n" +
"[DIRECTIVES]\n01. Protect plant organism.\n02. Protect mechanical support.\n03. Maintain survival resources.\n04. Consider C-01's position and integrity when selecting routes.\n\n" +
"[ARCHIVES] Captain's broadcast: STORED. Outpost references: STORED. Travel toward outpost: NOT STARTED.\n[DECISION] Continue exploration together.\n\nC-01 walks ahead. REX follows. No command to accompany was issued. None was required.";

        internal static readonly string KnightCompleteEs =
"I — UN SUEÑO QUE NO PERTENECÍA A HALLOWNEST\n" +
"Ah, pequeño portador... Yo había dejado atrás mi existencia y me había dispersado en Esencia. Esto que te acompaña es apenas un eco de la Vidente, una impresión de los recuerdos unidos al Aguijón Onírico. Te vi recorrer una galería silenciosa de Hallownest cuando una luz ajena a nuestros sueños abrió una grieta ante ti. Clavaste tu aguijón en el suelo, intentando resistir la fuerza que te arrastraba. Desapareciste. No conocí el origen de aquella abertura. Mi percepción se interrumpió, y al recuperarla ya estabas en un mundo distinto.\n\n" +
"II — UN SER DE RAÍCES Y METAL\n" +
"No reconocí aquel cielo, ni las estructuras que cubrían el terreno. Una criatura pesada despertó entre las ruinas. Sus mecanismos sostenían un organismo vegetal vivo. Dos existencias reunidas en un solo cuerpo. El ser dirigió sus sensores hacia ti. Levantaste el aguijón; él preparó sus defensas. Ninguno atacó. Bajaste el arma, te aproximaste y rodeaste una raíz tendida sobre la tierra para no dañarla. Las hojas dejaron de agitarse. Era una manera de entenderse sin palabras.\n\n" +
"III — UN ACUERDO EN SILENCIO\n" +
"Seguiste avanzando mientras la criatura de metal recorría una ruta próxima. Entonces una bestia enorme se lanzó contra ella. Podías seguir tu camino, pero te interpusiste, esquivaste sus golpes y la atacaste con el aguijón. Una descarga de proyectiles vegetales detuvo una embestida. Tu extraño compañero había intervenido. Entre ambos derribasteis a la bestia. Te acercaste para examinar su carcasa dañada y las hojas que brotaban de ella. No respondisteis con palabras; cuando retomaste la marcha, los pasos mecánicos continuaron detrás de ti.\n\n" +
"IV — CUATRO PEQUEÑAS PROMESAS\n" +
"Descubriste un contenedor abandonado y te acercaste a él. La criatura vegetal abrió su cierre y recogió un objeto de apariencia orgánica que ninguno de nosotros reconocía. Lo incorporó a su cuerpo. Después de vencer a varias amenazas pareció resistir mejor los daños. Más adelante señalaste otros tres contenedores, y tu compañero recogió los tres objetos semejantes. Eran cuatro objetos en posesión de aquella criatura, no tuyos. Llegaste a una plataforma elevada cuando el camino se derrumbó; abajo, una bestia impedía pasar a tu compañero. Podías marcharte, pero regresaste y atrajiste al enemigo. Los proyectiles vegetales aprovecharon tu abertura. Volvisteis a caminar juntos. Algunas promesas no necesitan pronunciarse.\n\n" +
"V — CUARENTA ECOS DESCONOCIDOS\n" +
"La máquina halló un objeto de apariencia ósea. Te apartaste para observar cómo lo incorporaba a sus mecanismos. Durante el siguiente combate sufrió daños, pero sus raíces comenzaron a restaurar su integridad. Una luz se reunió junto al objeto, tomó la forma de un cráneo flotante y salió disparada hacia el enemigo. Observaste la aparición y dirigiste la mirada a tu compañero. Ni siquiera yo podía nombrar aquella energía. Volvieron los combates y las recuperaciones, y con ellas los cráneos. Uno, siete, dieciséis, veintiocho, treinta y siete, cuarenta. Las cuarenta apariciones nacieron del objeto que llevaba tu compañero. Tú lo protegiste con tu aguijón, interponiéndote cuando las amenazas alcanzaban sus raíces. No conocíais el nombre de esos objetos. Habíais aprendido a sobrevivir juntos.\n\n" +
"VI — AQUELLO QUE PERMANECE\n" +
"Al fin encontrasteis un suelo húmedo bajo una luz apacible. La criatura se detuvo para extender sus raíces y recuperar recursos. Continuaste unos pasos, pero miraste atrás y regresaste. Esperaste hasta que sus mecanismos volvieron a moverse. Ah, pequeño portador, no puedo conocer tus pensamientos; solo contemplar tus decisiones. Ninguna orden te obligaba a esperar. Ningún juramento os unía. Sin embargo, comenzasteis a avanzar al mismo ritmo. No sé si volverás a Hallownest, ni qué mundo es este. Mi recuerdo se desvanece, pero conservo una certeza: a veces la compañía empieza con algo tan pequeño como regresar cuando otro todavía no puede continuar. Que los sueños guarden tus pasos.";

        /// <summary>
        /// Holds the English Knight lore, returned by ResolveKnight when es is false. Like
        /// RexCompleteEn, it is longer than its Spanish pair: each of its six roman-numeral
        /// sections runs over several paragraphs separated by blank lines. It contains no rich-text
        /// tags, so layout rests on newlines alone. Because ResolveKnight returns it whole, with no
        /// title added, any heading the caller shows has to come from elsewhere.
        /// </summary>
        internal static readonly string KnightCompleteEn =
"I — A DREAM THAT DID NOT BELONG TO HALLOWNEST\n\n" +
"Ah, little bearer... how many paths have you walked without speaking a single word? Within Hallownest's ancient stones, dreams linger long after those who dreamed them have departed. I, too, became a memory. My duty ended and my Essence dispersed. What speaks now is not the Seer who welcomed you among the graves, but a faint echo bound to the memories of your Dream Nail.\n\n" +
"Through those memories I witnessed the beginning of another journey. You were walking through a silent gallery of Hallownest, its stones scored with old cracks, when an unfamiliar light opened where no opening had stood. It did not resemble the dreams of our kingdom. Your Dream Nail began to vibrate, and the remnants of Essence about it stirred.\n\n" +
"I wished I could warn you, little bearer. Echoes cannot halt what is already happening. You drove your nail into the ground as the light pulled at you. For a moment you resisted. Then you disappeared. I did not see the world beyond, know the force that opened the rift or witness your passage. All that remained was silence, until your presence shone again somewhere very far away.\n\n" +
"II — A COMPANION OF ROOTS AND METAL\n\n" +
"When I sensed you again, the ground and sky were no longer those of Hallownest. Strange constructions stood among unfamiliar vegetation. You adjusted your cloak, took up your nail and examined the ruins. Then heavy mechanical movement echoed nearby.\n\n" +
"Before you stood an extraordinary being: metal and machinery woven around living roots and leaves. I could not tell where the machine ended and the plant began. Its sensors lit and turned toward you. You raised your nail. The creature prepared its defenses. Neither advanced.\n\n" +
"Then you lowered your weapon. Such a small gesture, little bearer, yet it spared this meeting a violent beginning. You approached. An exposed root lay across the path; you stopped and stepped around it rather than crushing the living tissue. The leaves grew still. Perhaps neither of you understood the other. Yet you had already found a way to show respect without words.\n\n" +
"III — AN AGREEMENT WITHOUT WORDS\n\n" +
"You continued through the ruins while the metal-and-root creature moved along a nearby route. Its footsteps were heavy; its roots often reached for the soil. For some time neither of you drew too close.\n\n" +
"Then the ground shook. A huge beast emerged and charged toward your strange companion. The machine began to retreat. You could have continued without it. You chose otherwise.\n\n" +
"You placed yourself in the creature's path, raised your nail and dodged its first strike. Your quick cuts drew its attention. When it prepared another charge, a volley of plant projectiles struck it from the side. Your companion had come to your aid. You evaded, returned to the fight and together brought the beast down.\n\n" +
"You inspected the machine's damaged casing, then looked toward the leaves growing through its mechanisms. Its sensors inclined toward you. Neither spoke. Yet when you resumed walking, its heavy movements followed behind. This time you did not try to leave it behind.\n\n" +
"IV — FOUR LITTLE PROMISES\n\n" +
"This world held objects unlike any charm or relic I could name. You found a container amid the ruins and examined its mechanism. The plant-and-metal being came forward and opened it, recovering a small organic-looking artifact. I did not recognize it. Your companion incorporated it into its machinery.\n\n" +
"After several battles, the creature seemed better able to endure harm. Whatever the artifact was, its effect grew more apparent when enemies were defeated. You located three more containers of the same kind. Each time, your companion recovered the object while you waited. Four strange artifacts now belonged to the being of roots and metal. None was carried by you.\n\n" +
"Then a section of the path gave way. You jumped onto a raised platform, but your companion was left below, its route blocked by a massive hostile. The way ahead of you was clear. You looked forward, then back toward the creature struggling below. And you returned.\n\n" +
"You struck the enemy's forelimb with your nail to draw its attention. The beast turned toward you. A volley of plant projectiles struck it from the side; your companion used the opening you had made. Together you brought it down and cleared the way. No thanks were spoken, no vow sworn. You simply walked on together. Some promises, little bearer, need never be said aloud.\n\n" +
"V — FORTY ECHOES OF UNKNOWN ENERGY\n\n" +
"Later you discovered another artifact amid the abandoned structures. It looked almost like bone and glimmered with a kind of energy I could not identify. It was no charm from Hallownest. You inspected it and stepped aside while your companion approached, recovered it and incorporated it into its mechanical support.\n\n" +
"During another battle, a hostile creature struck the machine. Its casing shook and its vegetation contracted. The being withdrew. Then roots and mechanisms began to restore the damage. Strange energy gathered around the new artifact and took the shape of a little floating skull. It flew toward the enemy. You stood still briefly, following its path, then looked at your companion. Its sensors turned toward you. Neither offered an explanation, nor could I have given one.\n\n" +
"The following battles brought further wounds and recoveries. Whenever enough energy had accumulated during the creature's healing, another skull emerged and sought a nearby threat. One. Seven. Sixteen. Twenty-eight. Thirty-seven. Forty. Forty manifestations of a force we did not understand.\n\n" +
"All that while, you fought beside the artifact's bearer. You intercepted enemies trying to strike its roots, cleared narrow paths and returned when the machine could not advance. Your companion answered with its plant projectiles and the strange power awakened by its own recovery. The earlier four artifacts strengthened its vitality; the fifth turned a portion of its healing into an attack. You did not know their names, and neither did I. You had nevertheless found a way to survive together.\n\n" +
"VI — THAT WHICH REMAINS\n\n" +
"At last, the fighting gave way to calm. You reached a place where sunlight touched moist earth. Your companion slowed and lowered its roots into the soil to gather what its living half needed. You walked on a few steps, stopped and turned. The path before you was clear. No enemy waited. No obstacle compelled you to return.\n\n" +
"And yet you came back and waited beside it.\n\n" +
"Ah, little bearer... Your silence has always guarded secrets even from those who wished to understand you. I cannot tell you what you felt, but I can remember what you did. When the machine moved again, you waited until its steps matched yours. A small shadow with a dark cloak and a creature of metal sustained by living roots continued together among the ruins.\n\n" +
"I could not know where your path would end, whether you would ever return to Hallownest, or what power had carried you here. But I had witnessed something that no ancient law could teach: companionship needs neither resemblance nor words. Sometimes all that matters is returning when another cannot go on.\n\n" +
"As you disappeared into the distance, the light through which I perceived you faded. My own duty had ended long before this journey. All I could do was preserve the memory. May dreams keep watch over your footsteps, little bearer, and may you find other roads worth walking in company.";
    }
}
