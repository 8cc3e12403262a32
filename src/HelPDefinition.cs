/*
 * Localizes one survivor body into Spanish and English and points several of its in-game text
 * references at tokens this code registers. RegisterInstalledLocalization is the entry point. Once
 * the survivor matches, it first adds translation tokens through R2API's LanguageAPI. It then
 * changes objects on the survivor: the SurvivorDef's description token, one placeholder skill
 * description and two skin name tokens. Separately, the ResolveSubtitle, ResolveDescription and
 * ResolveLore overrides pick text by reading the current language name on every call. They check
 * Spanish first, then English, then fall back to the caller's value. The class holds no instance
 * state: the text lives in constants and static readonly fields, and every helper is static.
 */
using System;
using System.Linq;
using System.Reflection;
using BepInEx.Logging;
using HarmonyLib;
using R2API;
using R2API.Networking.Interfaces;
using RoR2;
using RoR2.Skills;
using UnityEngine;
using UnityEngine.Networking;

namespace UniversalSurvivorUnlocks
{
    /// <summary>
    /// Supplies identity values and bilingual text for a single survivor body through the
    /// SurvivorDefinition overrides. The three identity properties carry fixed strings. The other
    /// overrides add translations, rewrite tokens on the body's assets, and pick overview, subtitle
    /// and lore text per language.
    /// </summary>
    public sealed class HelPDefinition : SurvivorDefinition
    {
        /// <summary>
        /// RegisterNativeOverview registers this token with both overview texts and then assigns it
        /// to the SurvivorDef's description token. The game can then resolve the overview through
        /// its own token lookup, separately from ResolveDescription.
        /// </summary>
        private const string NativeOverviewToken = "USU_HELP_BODY_DESCRIPTION";

        /// <summary>
        /// ResolveDescription returns this text for any language name starting with "es".
        /// RegisterNativeOverview also registers it under NativeOverviewToken for es-419 and es-ES.
        /// The colour tag opens after the first summary sentence and closes at the very end, so
        /// only the "&lt; ! &gt;" hint paragraphs are tinted. Each hint is preceded by a blank
        /// line.
        /// </summary>
        private const string SpanishOverview =
            "HEL-P es un dron de apoyo aéreo extremadamente frágil que combina ataques de energía con curación y protección para sus aliados." +
            "<color=#CCD3E0>" +
            "\n\n< ! > Su vuelo libre permite acompañar al equipo desde el aire, pero no conviene exponerse a ataques prolongados." +
            "\n\n< ! > Imperativo: Reparar envía un dron que cura a los aliados o electrocuta a los enemigos." +
            "\n\n< ! > El Rayo encefálico y la Explosión repulsora ofrecen opciones ofensivas; esta última también puede curar." +
            "\n\n< ! > Imperativo: Huir otorga barrera y aceleración para reposicionarse." +
            "\n\n< ! > Imperativo: Exterminar y el Cañón de pulsos invencible pueden dañar a los enemigos o sanar a los aliados." +
            "</color>";

        /// <summary>
        /// Same layout as the Spanish overview. ResolveDescription returns it only when the
        /// language name is exactly "en" in any case. It is also registered under
        /// NativeOverviewToken both for "en" and through the overload with no language argument.
        /// </summary>
        private const string EnglishOverview =
            "HEL-P is an extremely fragile flying support drone that combines energy attacks with healing and protection for allies." +
            "<color=#CCD3E0>" +
            "\n\n< ! > Free flight lets HEL-P follow the team from above, but extended exposure is dangerous." +
            "\n\n< ! > IMPERATIVE: PATCH deploys a drone that heals allies or shocks enemies." +
            "\n\n< ! > ENCEPHALO-RAY and REPULSOR BLAST provide offensive options; the latter can also heal." +
            "\n\n< ! > IMPERATIVE: FLEE grants barrier and acceleration to reposition safely." +
            "\n\n< ! > IMPERATIVE: EXTERMINATE and INVINCIBLE PULSE CANNON can damage enemies or heal allies." +
            "</color>";

        /// <summary>
        /// Three fixed identity strings for this definition: source identifier, body name and
        /// display name. Changing them changes which values the base class sees for this
        /// definition.
        /// </summary>
        public override string SourceIdentifier => "com.rob.Ultron";
        public override string BodyName => "RobUltronBody";
        public override string DefinitionName => "HEL-P";

        // --- LORE BILINGÜE (ESPAÑOL Y INGLÉS) ---
        private static readonly string SpanishLore =
            "I. DOS TÉCNICOS Y UNA IDEA\n" +
            "\n" +
            "TÉCNICO 1: «Sí, pero ¿por qué un dron de curación tan diminuto?»\n" +
            "\n" +
            "Sobre el banco de trabajo se amontonaban restos de maquinaria sin apenas orden. Dos hombres vestidos con overoles cubiertos de grasa, con los bolsillos llenos de herramientas, examinaban las piezas.\n" +
            "\n" +
            "TÉCNICO 2: «Es compacto, ágil y su placa base ya tiene todos los puertos que necesito para conectar los nuevos componentes.»\n" +
            "\n" +
            "TÉCNICO 1: «Esa cosa es tecnología antiquísima. Da igual cuánto la mejores: solo estás puliendo chatarra.»\n" +
            "\n" +
            "TÉCNICO 2: «Espera a que termine con esta pequeña maravilla. Mira y aprende.»\n" +
            "\n" +
            "TÉCNICO 1: «No hay manera de que eso funcione...»\n" +
            "\n" +
            "Los tornillos y los cables volaron de un lado a otro mientras se acoplaban módulos y componentes a toda prisa en los sistemas del dron.\n" +
            "\n" +
            "TÉCNICO 2: «¡Voilà! Ahora solo falta encenderlo y comprobar cómo funciona.»\n" +
            "\n" +
            "Las luces del dron parpadearon hasta apagarse. El técnico le dio un golpe seco con la base de la mano. La máquina cobró vida y comenzó a flotar por encima de la mesa.\n" +
            "\n" +
            "TÉCNICO 2: «¡Bienvenido al mundo, HEL-P! Estás aquí para salvar vidas y proteger a nuestra tripulación.»\n" +
            "\n" +
            "El dron respondió con un pitido.\n" +
            "\n" +
            "TÉCNICO 2: «Inicia las pruebas de armamento.»\n" +
            "\n" +
            "HEL-P emitió otro pitido. De la parte trasera surgió un brazo articulado de cuello flexible; tres pinzas se desplegaron, temblaron y reunieron energía. De pronto, un láser brotó del brazo y abrió un agujero en la pizarra situada detrás de los dos técnicos.\n" +
            "\n" +
            "TÉCNICO 1: «¡Vaya! ¿Estás seguro de que una cosa tan pequeña puede manejar semejante potencia sin peligro?»\n" +
            "\n" +
            "TÉCNICO 2: «Espera, que todavía hay más. ¡HEL-P, anulación de órdenes: IMPERATIVO: REPARAR!»\n" +
            "\n" +
            "El dron pitó y giró el brazo hacia los técnicos, liberando dos unidades minúsculas. Cada una se posó con suavidad sobre el hombro de uno de los hombres y proyectó un tenue resplandor verde.\n" +
            "\n" +
            "TÉCNICO 1: «¡Madre mía! ¿Cómo has conseguido meter ese módulo ahí dentro?»\n" +
            "\n" +
            "TÉCNICO 2: «Con suficientes piezas de repuesto, una ampliación de RAM y algo de ingenio, estas reliquias pueden hacer maravillas. Y eso ni siquiera es lo mejor. ¡HEL-P, ejecuta el protocolo Kona!»\n" +
            "\n" +
            "Otro pitido confirmó la orden. Una compuerta giró bajo el dron y vertió un líquido oscuro en la taza vacía del técnico.\n" +
            "\n" +
            "TÉCNICO 1: «...¿Eso es una cafetera?»\n" +
            "\n" +
            "II. UN HALLAZGO ENTRE LAS RUINAS\n" +
            "\n" +
            "Mucho tiempo después, los restos de una nave de transporte permanecían esparcidos entre las ruinas de Petrichor V. Parte de su cargamento había sobrevivido al impacto dentro de contenedores de mantenimiento. Engineer encontró uno de ellos mientras buscaba componentes para reparar sus torretas.\n" +
            "\n" +
            "En su interior había un pequeño dron apagado, una carpeta de planos y varias piezas deterioradas. Un registro de inventario indicaba que la unidad había sido retirada del servicio por daños importantes. No explicaba cuándo había sucedido ni qué había sido de su antigua tripulación.\n" +
            "\n" +
            "Engineer examinó la carpeta. Dos técnicos habían documentado las modificaciones realizadas sobre una plataforma médica antigua: nuevos propulsores, armamento experimental, emisores de curación y un sistema auxiliar cuyo propósito parecía absurdamente doméstico.\n" +
            "\n" +
            "ENGINEER: «¿Un dispensador de café? Estos tipos sí que tenían prioridades.»\n" +
            "\n" +
            "Revisó entonces el cuerpo del dron. Los propulsores estaban inutilizados, el sistema de curación no respondía y varios circuitos se habían fundido. Sin embargo, el núcleo de memoria permanecía protegido.\n" +
            "\n" +
            "Engineer consiguió reproducir algunas grabaciones.\n" +
            "\n" +
            "[GRABACIÓN — TÉCNICO 2]: «¡Bienvenido al mundo, HEL-P! Estás aquí para salvar vidas y proteger a nuestra tripulación.»\n" +
            "\n" +
            "Después escuchó dos pitidos, una orden de prueba y el sonido de algo estrellándose contra una superficie.\n" +
            "\n" +
            "ENGINEER: «Así que también sabe meterse en problemas.»\n" +
            "\n" +
            "No conocía a los constructores del pequeño aparato. Tampoco sabía si todavía vivían. Pero aquellos planos le indicaban que HEL-P había sido mucho más que una máquina abandonada.\n" +
            "\n" +
            "III. PIEZAS DE REPUESTO\n" +
            "\n" +
            "Decidió repararlo.\n" +
            "\n" +
            "La reconstrucción comenzó con piezas recuperadas de dos drones sanadores que ya no podían seguir funcionando. Sus circuitos médicos permitirían restaurar los emisores de curación de HEL-P. Después desmanteló dos drones artilleros averiados, aprovechando sus mecanismos de alimentación y componentes defensivos.\n" +
            "\n" +
            "Los diseños originales resultaron sorprendentemente ingeniosos. Engineer reconoció varias soluciones que él mismo habría utilizado, aunque otras parecían haber sido concebidas durante una competencia para ver quién podía instalar más cosas en el menor espacio posible.\n" +
            "\n" +
            "ENGINEER: «No sé cómo consiguieron que volaras, pequeñín. Pero voy a averiguarlo.»\n" +
            "\n" +
            "IV. IMPERATIVO: PROTEGER\n" +
            "\n" +
            "Cuando apenas quedaban algunos ajustes, unas criaturas aparecieron entre los restos de la nave. Engineer intentó defenderse, pero uno de los ataques lo alcanzó antes de que pudiera desplegar todas sus torretas.\n" +
            "\n" +
            "Herido, se arrastró hasta un dron de emergencia abandonado cerca de la zona de trabajo. Había comenzado a repararlo unas horas antes y todavía faltaba comprobar sus sistemas.\n" +
            "\n" +
            "Consiguió restablecer el suministro energético. El dron se elevó con dificultad y, tras varios segundos de incertidumbre, activó su emisor de curación.\n" +
            "\n" +
            "Una luz verde envolvió al técnico.\n" +
            "\n" +
            "ENGINEER: «Eso es... sigue así...»\n" +
            "\n" +
            "Mientras el dron de emergencia atendía sus heridas, Engineer logró ponerse de pie y regresar al banco de trabajo. La criatura avanzaba nuevamente hacia él.\n" +
            "\n" +
            "Entonces, detrás de sus herramientas, una pequeña luz comenzó a parpadear.\n" +
            "\n" +
            "[SISTEMA — HEL-P]\n" +
            "INICIALIZANDO SISTEMAS...\n" +
            "COMPROBANDO INTEGRIDAD DEL NÚCLEO...\n" +
            "RECUPERANDO MEMORIA...\n" +
            "IMPERATIVO PRINCIPAL: PROTEGER A LA TRIPULACIÓN.\n" +
            "\n" +
            "HEL-P se elevó unos centímetros, perdió estabilidad y volvió a golpear suavemente la mesa.\n" +
            "\n" +
            "Engineer levantó la vista.\n" +
            "\n" +
            "ENGINEER: «¿HEL-P?»\n" +
            "\n" +
            "Dos indicadores luminosos se encendieron.\n" +
            "\n" +
            "[SISTEMA — HEL-P]\n" +
            "TRIPULACIÓN DETECTADA.\n" +
            "AMENAZA IDENTIFICADA.\n" +
            "INICIANDO PROTOCOLO DE DEFENSA.\n" +
            "\n" +
            "El pequeño dron salió disparado hacia la criatura. Una descarga de energía iluminó las ruinas y obligó al enemigo a retroceder. Después HEL-P volvió junto a Engineer y comenzó a desplegar sus propios sistemas médicos.\n" +
            "\n" +
            "El técnico observó cómo sus heridas terminaban de cerrarse.\n" +
            "\n" +
            "ENGINEER: «Vaya... Eso sí que es un buen trabajo.»\n" +
            "\n" +
            "HEL-P respondió con un pitido.\n" +
            "\n" +
            "ENGINEER: «Supongo que ahora estamos a mano.»\n" +
            "\n" +
            "El dron emitió dos pitidos más y giró hacia la carpeta abierta sobre la mesa. Engineer había dejado allí los planos originales, junto con las grabaciones de sus creadores.\n" +
            "\n" +
            "V. UNA NUEVA TRIPULACIÓN\n" +
            "\n" +
            "HEL-P permaneció inmóvil durante varios segundos.\n" +
            "\n" +
            "[SISTEMA — HEL-P]\n" +
            "ARCHIVOS DE TRIPULACIÓN ANTERIOR: NO DISPONIBLES.\n" +
            "BUSCANDO NUEVAS INSTRUCCIONES...\n" +
            "\n" +
            "Engineer se acercó y apoyó una mano sobre la mesa.\n" +
            "\n" +
            "ENGINEER: «Escucha, pequeño. No sé dónde están los hombres que te construyeron. Tampoco puedo prometerte que vayamos a encontrarlos.»\n" +
            "\n" +
            "HEL-P orientó sus sensores hacia él.\n" +
            "\n" +
            "ENGINEER: «Pero aquí hay personas que necesitan ayuda. Y, por lo que he visto, eso es precisamente para lo que te hicieron.»\n" +
            "\n" +
            "El dron procesó sus palabras.\n" +
            "\n" +
            "[SISTEMA — HEL-P]\n" +
            "IMPERATIVO PRINCIPAL: PROTEGER A LA TRIPULACIÓN.\n" +
            "NUEVA TRIPULACIÓN: PENDIENTE DE CONFIRMACIÓN.\n" +
            "\n" +
            "Engineer sonrió.\n" +
            "\n" +
            "ENGINEER: «Puedes empezar conmigo.»\n" +
            "\n" +
            "[SISTEMA — HEL-P]\n" +
            "TRIPULACIÓN CONFIRMADA.\n" +
            "\n" +
            "Un pitido alegre recorrió el pequeño cuerpo metálico.\n" +
            "\n" +
            "VI. EL PROTOCOLO KONA\n" +
            "\n" +
            "Cuando Commando y los demás supervivientes regresaron, encontraron a Engineer junto a sus herramientas y un dron desconocido flotando a la altura de su hombro.\n" +
            "\n" +
            "COMMANDO: «¿Otro de tus inventos?»\n" +
            "\n" +
            "ENGINEER: «No exactamente. Lo construyeron dos técnicos bastante ingeniosos. Yo solo conseguí que volviera a funcionar.»\n" +
            "\n" +
            "Commando examinó las armas, los módulos médicos y los propulsores.\n" +
            "\n" +
            "COMMANDO: «¿Y qué hace?»\n" +
            "\n" +
            "ENGINEER: «Cura, dispara, vuela y, aparentemente, también puede preparar café.»\n" +
            "\n" +
            "COMMANDO: «¿Café?»\n" +
            "\n" +
            "Engineer miró al dron.\n" +
            "\n" +
            "ENGINEER: «HEL-P, ejecuta el protocolo Kona.»\n" +
            "\n" +
            "El aparato emitió un pitido. Una pequeña compuerta se abrió y comenzó a liberar un líquido oscuro.\n" +
            "\n" +
            "Directamente sobre las botas de Commando.\n" +
            "\n" +
            "El silencio duró varios segundos.\n" +
            "\n" +
            "ENGINEER: «...Definitivamente necesita ajustes.»\n" +
            "\n" +
            "HEL-P respondió con un pitido satisfecho.\n" +
            "\n" +
            "Antes de abandonar las ruinas, Engineer recogió la carpeta de planos. En la última página encontró espacio suficiente para añadir una nueva anotación debajo de las instrucciones originales.\n" +
            "\n" +
            "[ANOTACIÓN — ENGINEER]\n" +
            "«Unidad HEL-P recuperada en Petrichor V. Núcleo de memoria preservado. Sistemas médicos y ofensivos reconstruidos con componentes locales. Funciones principales operativas».\n" +
            "\n" +
            "Después escribió otra línea.\n" +
            "\n" +
            "[ANOTACIÓN — ENGINEER]\n" +
            "«Desconozco el paradero de sus creadores. Su trabajo permanece intacto en la medida de lo posible. HEL-P se incorpora a nuestra tripulación como unidad de apoyo».\n" +
            "\n" +
            "Guardó el documento y comenzó a caminar hacia el teletransportador.\n" +
            "\n" +
            "HEL-P lo siguió de inmediato.\n" +
            "\n" +
            "Por primera vez desde su recuperación, ya no buscaba una orden de sus antiguos creadores.\n" +
            "\n" +
            "Tenía una tripulación que proteger.";

        /// <summary>
        /// ResolveLore returns this text for the exact language name "en". RegisterEnglishLore also
        /// registers it under the body's lore token for "en" only, so other English variants do not
        /// get it from that registration. SpanishLore instead goes through AddSpanish, which covers
        /// both Spanish variants.
        /// </summary>
        private static readonly string EnglishLore =
            "I. TWO TECHNICIANS AND AN IDEA\n" +
            "\n" +
            "TECHNICIAN 1: “Yes, but why such a tiny healing drone?”\n" +
            "\n" +
            "The workbench was piled high with scraps of machinery in no particular order. Two men in grease-stained overalls, their pockets full of tools, studied the pieces.\n" +
            "\n" +
            "TECHNICIAN 2: “It's compact, agile, and its motherboard already has all the ports I need for the new components.”\n" +
            "\n" +
            "TECHNICIAN 1: “That thing is ancient technology. No matter how much you upgrade it, you're just polishing scrap.”\n" +
            "\n" +
            "TECHNICIAN 2: “Wait until I'm done with this little marvel. Watch and learn.”\n" +
            "\n" +
            "TECHNICIAN 1: “There's no way that's going to work...”\n" +
            "\n" +
            "Screws and wires flew back and forth as modules and components were hurriedly fitted into the drone's systems.\n" +
            "\n" +
            "TECHNICIAN 2: “Voilà! All that's left is to turn it on and see how it works.”\n" +
            "\n" +
            "The drone's lights flickered and went out. One technician gave it a sharp smack with the heel of his hand. The machine came alive and began hovering above the table.\n" +
            "\n" +
            "TECHNICIAN 2: “Welcome to the world, HEL-P! You're here to save lives and protect our crew.”\n" +
            "\n" +
            "The drone answered with a beep.\n" +
            "\n" +
            "TECHNICIAN 2: “Begin the weapons test.”\n" +
            "\n" +
            "HEL-P beeped again. An articulated arm with a flexible neck emerged from its back; three pincers unfolded, trembled, and gathered energy. Suddenly, a laser burst from the arm and punched a hole through the whiteboard behind the technicians.\n" +
            "\n" +
            "TECHNICIAN 1: “Whoa! Are you sure something that small can handle that much power safely?”\n" +
            "\n" +
            "TECHNICIAN 2: “Wait, there's more! HEL-P, command override: IMPERATIVE: PATCH!”\n" +
            "\n" +
            "The drone beeped and turned its arm toward the technicians, releasing two tiny units. Each landed gently on one man's shoulder and projected a faint green glow.\n" +
            "\n" +
            "TECHNICIAN 1: “Good grief! How did you manage to fit that module in there?”\n" +
            "\n" +
            "TECHNICIAN 2: “With enough spare parts, a RAM upgrade, and a little ingenuity, these relics can work wonders. And that's not even the best part. HEL-P, execute the Kona protocol!”\n" +
            "\n" +
            "Another beep confirmed the command. A hatch rotated beneath the drone and poured dark liquid into the technician's empty mug.\n" +
            "\n" +
            "TECHNICIAN 1: “...Is that a coffee maker?”\n" +
            "\n" +
            "II. A DISCOVERY AMONG THE RUINS\n" +
            "\n" +
            "Much later, the remains of a transport ship lay scattered among the ruins of Petrichor V. Some of its cargo had survived the crash inside maintenance containers. Engineer found one while searching for components to repair his turrets.\n" +
            "\n" +
            "Inside were a small, inactive drone, a folder of schematics, and several damaged parts. An inventory record indicated that the unit had been taken out of service after sustaining severe damage. It did not say when this had happened or what had become of its former crew.\n" +
            "\n" +
            "Engineer studied the folder. Two technicians had documented the modifications they had made to an old medical platform: new thrusters, experimental weapons, healing emitters, and an auxiliary system with an absurdly domestic purpose.\n" +
            "\n" +
            "ENGINEER: “A coffee dispenser? Those guys certainly had their priorities straight.”\n" +
            "\n" +
            "He examined the drone itself. Its thrusters were ruined, its healing system was unresponsive, and several circuits had melted. The memory core, however, was still protected.\n" +
            "\n" +
            "Engineer managed to play back a few recordings.\n" +
            "\n" +
            "[RECORDING — TECHNICIAN 2]: “Welcome to the world, HEL-P! You're here to save lives and protect our crew.”\n" +
            "\n" +
            "Then came two beeps, a testing command, and the sound of something striking a hard surface.\n" +
            "\n" +
            "ENGINEER: “So you knew how to get into trouble, too.”\n" +
            "\n" +
            "He did not know the little machine's builders. He did not even know whether they were still alive. But the schematics told him HEL-P had been far more than an abandoned machine.\n" +
            "\n" +
            "III. SPARE PARTS\n" +
            "\n" +
            "He decided to repair it.\n" +
            "\n" +
            "Reconstruction began with parts salvaged from two healing drones that could no longer function. Their medical circuits would restore HEL-P's healing emitters. Next, he dismantled two damaged gunner drones, repurposing their power systems and defensive components.\n" +
            "\n" +
            "The original designs were surprisingly ingenious. Engineer recognized several solutions he might have used himself, although others looked as though they had been conceived during a contest to see who could squeeze the most hardware into the smallest possible space.\n" +
            "\n" +
            "ENGINEER: “I don't know how they made you fly, little guy. But I'm going to figure it out.”\n" +
            "\n" +
            "IV. IMPERATIVE: PROTECT\n" +
            "\n" +
            "Only a few adjustments remained when creatures appeared among the ship's wreckage. Engineer tried to defend himself, but one of their attacks struck him before he could deploy all his turrets.\n" +
            "\n" +
            "Wounded, he crawled toward a broken emergency drone near his work area. He had started repairing it hours earlier and had yet to test its systems.\n" +
            "\n" +
            "He restored its power supply. The drone lifted off with difficulty and, after several uncertain seconds, activated its healing emitter.\n" +
            "\n" +
            "Green light surrounded the technician.\n" +
            "\n" +
            "ENGINEER: “That's it... keep going...”\n" +
            "\n" +
            "While the emergency drone tended his wounds, Engineer managed to stand and return to the workbench. The creature was advancing again.\n" +
            "\n" +
            "Then, behind his tools, a small light began to blink.\n" +
            "\n" +
            "[SYSTEM — HEL-P]\n" +
            "INITIALIZING SYSTEMS...\n" +
            "CHECKING CORE INTEGRITY...\n" +
            "RESTORING MEMORY...\n" +
            "PRIMARY IMPERATIVE: PROTECT THE CREW.\n" +
            "\n" +
            "HEL-P rose a few inches, lost its balance, and gently bumped the table again.\n" +
            "\n" +
            "Engineer looked up.\n" +
            "\n" +
            "ENGINEER: “HEL-P?”\n" +
            "\n" +
            "Two indicator lights switched on.\n" +
            "\n" +
            "[SYSTEM — HEL-P]\n" +
            "CREW DETECTED.\n" +
            "THREAT IDENTIFIED.\n" +
            "INITIATING DEFENSE PROTOCOL.\n" +
            "\n" +
            "The little drone shot toward the creature. An energy discharge lit the ruins and forced the enemy back. HEL-P returned to Engineer and began deploying its own medical systems.\n" +
            "\n" +
            "The technician watched his wounds finally close.\n" +
            "\n" +
            "ENGINEER: “Well... that's good work.”\n" +
            "\n" +
            "HEL-P answered with a beep.\n" +
            "\n" +
            "ENGINEER: “Guess that makes us even.”\n" +
            "\n" +
            "The drone beeped twice more and turned toward the open folder on the table. Engineer had left the original schematics there alongside recordings of HEL-P's creators.\n" +
            "\n" +
            "V. A NEW CREW\n" +
            "\n" +
            "HEL-P remained still for several seconds.\n" +
            "\n" +
            "[SYSTEM — HEL-P]\n" +
            "PREVIOUS CREW FILES: UNAVAILABLE.\n" +
            "SEARCHING FOR NEW INSTRUCTIONS...\n" +
            "\n" +
            "Engineer stepped closer and rested a hand on the table.\n" +
            "\n" +
            "ENGINEER: “Listen, little guy. I don't know where the men who built you are. I can't promise we'll ever find them, either.”\n" +
            "\n" +
            "HEL-P turned its sensors toward him.\n" +
            "\n" +
            "ENGINEER: “But there are people here who need help. And from what I've seen, that's exactly what you were made for.”\n" +
            "\n" +
            "The drone processed his words.\n" +
            "\n" +
            "[SYSTEM — HEL-P]\n" +
            "PRIMARY IMPERATIVE: PROTECT THE CREW.\n" +
            "NEW CREW: AWAITING CONFIRMATION.\n" +
            "\n" +
            "Engineer smiled.\n" +
            "\n" +
            "ENGINEER: “You can start with me.”\n" +
            "\n" +
            "[SYSTEM — HEL-P]\n" +
            "CREW CONFIRMED.\n" +
            "\n" +
            "A cheerful beep sounded from the little metal body.\n" +
            "\n" +
            "VI. THE KONA PROTOCOL\n" +
            "\n" +
            "When Commando and the other survivors returned, they found Engineer beside his tools, with an unfamiliar drone hovering at shoulder height.\n" +
            "\n" +
            "COMMANDO: “Another one of your inventions?”\n" +
            "\n" +
            "ENGINEER: “Not exactly. Two very clever technicians built it. All I did was get it working again.”\n" +
            "\n" +
            "Commando looked over its weapons, medical modules, and thrusters.\n" +
            "\n" +
            "COMMANDO: “And what does it do?”\n" +
            "\n" +
            "ENGINEER: “It heals, shoots, flies, and apparently makes coffee, too.”\n" +
            "\n" +
            "COMMANDO: “Coffee?”\n" +
            "\n" +
            "Engineer glanced at the drone.\n" +
            "\n" +
            "ENGINEER: “HEL-P, execute the Kona protocol.”\n" +
            "\n" +
            "The machine beeped. A small hatch opened, and dark liquid began to pour out.\n" +
            "\n" +
            "Straight onto Commando's boots.\n" +
            "\n" +
            "Silence lasted several seconds.\n" +
            "\n" +
            "ENGINEER: “...Definitely needs some adjustments.”\n" +
            "\n" +
            "HEL-P replied with a satisfied beep.\n" +
            "\n" +
            "Before leaving the ruins, Engineer picked up the folder of schematics. On the last page he found enough space to add a new note beneath the original instructions.\n" +
            "\n" +
            "[ENGINEER’S NOTE]\n" +
            "“HEL-P unit recovered on Petrichor V. Memory core preserved. Medical and offensive systems reconstructed using local components. Primary functions operational.”\n" +
            "\n" +
            "Then he wrote one more line.\n" +
            "\n" +
            "[ENGINEER’S NOTE]\n" +
            "“Whereabouts of the original creators unknown. Their work has been preserved wherever possible. HEL-P joins our crew as a support unit.”\n" +
            "\n" +
            "He put the document away and started walking toward the teleporter.\n" +
            "\n" +
            "HEL-P followed at once.\n" +
            "\n" +
            "For the first time since being recovered, it was no longer waiting for an order from its old creators.\n" +
            "\n" +
            "It had a crew to protect.";

        /// <summary>
        /// Called with a candidate survivor. It does nothing unless the survivor is non-null and
        /// Matches accepts it. After the check it registers every token first, then rewrites the
        /// description, skill and skin references on the survivor's objects. A repeated call finds
        /// nothing left to rewrite: the old skill description and skin tokens have already been
        /// replaced, so those scans match zero entries. Only the SurvivorDef description assignment
        /// and the LanguageAPI registrations run again.
        /// </summary>
        public override void RegisterInstalledLocalization(SurvivorInfo survivor, ManualLogSource logger)
        {
            // Leaving early here means a non-matching survivor gets no tokens registered and no
            // assets changed.
            if (survivor == null || !Matches(survivor))
                return;

            // Spanish tokens, English lore and both overview texts are added before any object is
            // changed. By the time the skill and skin tokens are swapped to USU_HELP_* keys, those
            // keys already have entries.
            RegisterSpanishTokens();
            RegisterEnglishLore();
            RegisterNativeOverview(survivor, logger);

            UsuLog.Verbose(logger, "[HEL-P RECOVERY] Vista general activa; hook global de recarga DESHABILITADO.");


            // Both helpers change objects reached through the survivor's body prefab. Each catches
            // its own exceptions, so a failure in one does not stop the other from running or end
            // this method with an exception.
            RegisterHelPPlaceholder(survivor);
            RegisterHelPSkins(survivor, logger);

            UsuLog.Verbose(logger, "[HEL-P LOCALIZATION] com.rob.Ultron / RobUltronBody | 2.3.0 | identidad, pasiva, habilidades, skins y Diario I ObnoTec + USU ES-419 / ES-ES / EN");
        }

        /// <summary>
        /// Spanish gets a fixed subtitle, the same text registered for ROB_ULTRON_BODY_SUBTITLE.
        /// Every other language, English included, gets the caller's fallback, or an empty string
        /// when the fallback is null. This is the only resolver without an English branch.
        /// </summary>
        public override string ResolveSubtitle(SurvivorContentProfile profile, string fallback)
        {
            return IsSpanish() ? "Ayudante ligeramente confundido" : fallback ?? "";
        }

        /// <summary>
        /// Three-way choice evaluated on every call. A name starting with "es" returns
        /// SpanishOverview. The exact name "en" returns EnglishOverview. Anything else returns the
        /// fallback, or empty when it is null. For example, "es-419" gives Spanish, "EN" gives
        /// English, and "en-GB" fails the exact match and gets the fallback.
        /// </summary>
        public override string ResolveDescription(SurvivorContentProfile profile, string fallback)
        {
            if (IsSpanish())
                return SpanishOverview;

            return IsEnglish()
                ? EnglishOverview
                : fallback ?? "";
        }

        /// <summary>
        /// Uses the same language tests as ResolveDescription, in the same order. Spanish wins over
        /// English, and any language that is neither gets the fallback, or an empty string for a
        /// null fallback.
        /// </summary>
        public override string ResolveLore(SurvivorContentProfile profile, string fallback)
        {
            if (IsSpanish())
                return SpanishLore;

            return IsEnglish()
                ? EnglishLore
                : fallback ?? "";
        }

        /// <summary>
        /// A case-insensitive prefix test on the current language name, so "es-419", "es-ES" and
        /// "ES" all count as Spanish. A null name is replaced by an empty string, which never
        /// starts with "es", so it counts as not Spanish rather than throwing.
        /// </summary>
        private static bool IsSpanish()
        {
            return (Language.currentLanguageName ?? "")
                .StartsWith("es", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// An exact, case-insensitive comparison, so only "en" or "EN" pass. Regional names such as
        /// "en-US" are not treated as English by the resolvers. A null name becomes an empty string
        /// and returns false.
        /// </summary>
        private static bool IsEnglish()
        {
            return string.Equals(
                Language.currentLanguageName ?? "",
                "en",
                StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Writes one translation under both Spanish variants, so es-419 and es-ES always get
        /// identical text. A null, empty or whitespace-only token is skipped without registering
        /// anything. The translated text itself is not checked.
        /// </summary>
        private static void AddSpanish(string token, string translated)
        {
            if (string.IsNullOrWhiteSpace(token))
                return;

            // es-419 is written first and es-ES second, with the same key and value.
            LanguageAPI.Add(token, translated, "es-419");
            LanguageAPI.Add(token, translated, "es-ES");
        }

        /// <summary>
        /// Registers the English lore under the body's lore token for "en" only. No language-less
        /// entry is added here.
        /// </summary>
        private static void RegisterEnglishLore()
        {
            LanguageAPI.Add("ROB_ULTRON_BODY_LORE", EnglishLore, "en");
        }

        /// <summary>
        /// Registers every Spanish string for the body. Some keys are ROB_ULTRON_BODY_* tokens or
        /// tokens this code owns (USU_HELP_*). Others are the skills' full English names and
        /// descriptions used as the key itself. Those raw-text keys only take effect where a token
        /// string equals the key exactly, style tags and capitalisation included. Editing a single
        /// character on either side breaks the pairing.
        /// </summary>
        private static void RegisterSpanishTokens()
        {
            // Name, subtitle and lore are keyed by the body's own tokens. The subtitle text is the
            // same one ResolveSubtitle returns for Spanish.
            AddSpanish("ROB_ULTRON_BODY_NAME", "HEL-P");
            AddSpanish("ROB_ULTRON_BODY_SUBTITLE", "Ayudante ligeramente confundido");
            AddSpanish("ROB_ULTRON_BODY_LORE", SpanishLore);

            // From here on, each skill is registered as a name pair followed by a description
            // pair, keyed by the exact English text.
            AddSpanish("DYNAMIC FLIGHT", "Vuelo dinámico");
            AddSpanish(
                "HEL-P IS ABLE TO <style=cIsUtility>FLY FREELY</style>, BUT IS <style=cIsHealth>EXTREMELY FRAGILE</style>.",
                "HEL-P puede <style=cIsUtility>volar libremente</style>, pero es <style=cIsHealth>extremadamente frágil</style>.");

            AddSpanish("ENCEPHALO-RAY", "Rayo encefálico");
            AddSpanish(
                "UNLEASH A BURNING ENERGY BEAM THAT DEALS <style=cIsDamage>350% DAMAGE</style>, ENDING IN AN <style=cIsUtility>EXPLOSION</style> DEALING <style=cIsDamage>500% DAMAGE</style>.",
                "Dispara un haz de energía abrasadora que inflige <style=cIsDamage>350% de daño</style> y termina en una <style=cIsUtility>explosión</style> que inflige <style=cIsDamage>500% de daño</style>.");

            AddSpanish("REPULSOR BLAST", "Explosión repulsora");
            AddSpanish(
                "FIRE NANO PULSE CANNONS THAT <style=cIsHealth>HARM HOSTILE COMBATANTS</style> AND <style=cIsHealing>HEAL FRIENDLY COMBATANTS</style> FOR <style=cIsDamage>220%</style>.",
                "Dispara cañones de nanopulsos que <style=cIsHealth>dañan a los enemigos</style> y <style=cIsHealing>curan a los aliados</style> por un <style=cIsDamage>220%</style>.");

            // Only the name is translated here. This skill's description is handled separately:
            // RegisterHelPPlaceholder redirects a "WIP SKILL" description to USU_HELP_WIP_SKILL,
            // which is registered below.
            AddSpanish("NANO-BEAM", "Nanorrayo");

            AddSpanish("IMPERATIVE: PATCH", "IMPERATIVO: REPARAR");
            AddSpanish(
                "TARGET AN <style=cIsUtility>ENTITY</style> TO DEPLOY A <style=cIsUtility>DRONE</style> TO THEM. ENEMIES SUFFER A CHAINING <style=cIsDamage>ELECTRIC SHOCK FOR <style=cIsDamage>100% DAMAGE</style>, WHILE ALLIES <style=cIsHealing>HEAL 25% MAX HEALTH</style>.",
                "Selecciona una <style=cIsUtility>entidad</style> para enviarle un <style=cIsUtility>dron</style>. Los enemigos reciben una <style=cIsDamage>descarga eléctrica encadenada del 100% de daño</style>; los aliados <style=cIsHealing>recuperan un 25% de su salud máxima</style>.");

            AddSpanish("IMPERATIVE: NEUTRALIZE", "IMPERATIVO: NEUTRALIZAR");
            AddSpanish(
                "ZAP A HOSTILE COMBATANT TO <style=cIsUtility>SHOCK</style> THEM FOR <style=cIsDamage>30%</style> DAMAGE. <style=cIsUtility>HOLD UP TO 2 CHARGES.</style>",
                "Electrocuta a un enemigo para aplicarle <style=cIsUtility>Conmoción</style> e infligir <style=cIsDamage>30% de daño</style>. <style=cIsUtility>Almacena hasta 2 cargas.</style>");

            AddSpanish("IMPERATIVE: FLEE", "IMPERATIVO: HUIR");
            AddSpanish(
                "DASH, GAINING <style=cIsHealing>25% BARRIER</style>, AND THEN ENTER AN <style=cIsUtility>ACCELERATED</style> STATE FOR THE NEXT <style=cIsDamage>7 SECONDS</style>.",
                "Desplázate rápidamente, obtén <style=cIsHealing>25% de barrera</style> y entra en un estado <style=cIsUtility>acelerado</style> durante los siguientes <style=cIsDamage>7 segundos</style>.");

            AddSpanish("IMPERATIVE: EXTERMINATE", "IMPERATIVO: EXTERMINAR");
            AddSpanish(
                "FIRE A BARRAGE OF ENERGY THAT <style=cIsHealth>HARMS HOSTILE COMBATANTS</style> AND <style=cIsHealing>HEALS FRIENDLY COMBATANTS</style> FOR <style=cIsDamage>5x600%</style>. <style=cIsUtility>HOLD UP TO 3 CHARGES.</style>",
                "Dispara una ráfaga de energía que <style=cIsHealth>daña a los enemigos</style> y <style=cIsHealing>cura a los aliados</style> por <style=cIsDamage>5 × 600%</style>. <style=cIsUtility>Almacena hasta 3 cargas.</style>");

            AddSpanish("INVINCIBLE PULSE CANNON", "Cañón de pulsos invencible");
            AddSpanish(
                "FIRE A DEVASTATING PULSE CANNON THAT <style=cIsHealth>HARMS HOSTILE COMBATANTS</style> AND <style=cIsHealing>HEALS FRIENDLY COMBATANTS</style> FOR <style=cIsDamage>4000%</style>.",
                "Dispara un devastador cañón de pulsos que <style=cIsHealth>daña a los enemigos</style> y <style=cIsHealing>cura a los aliados</style> por <style=cIsDamage>4000%</style>.");

            // Keys owned by this code. RegisterHelPPlaceholder and RegisterHelPSkins write them
            // onto the skill and skin objects, so their names must stay in step with the strings
            // used in those two methods.
            AddSpanish("USU_HELP_WIP_SKILL", "Habilidad en desarrollo");
            AddSpanish("USU_HELP_SKIN_DEFAULT", "Original");
            AddSpanish("USU_HELP_SKIN_ULTRON", "Ultron");

            // Tokens en inglés, con sufijo de idioma y también globales
            LanguageAPI.Add("USU_HELP_WIP_SKILL", "WIP SKILL", "en");
            LanguageAPI.Add("USU_HELP_SKIN_DEFAULT", "Default", "en");
            LanguageAPI.Add("USU_HELP_SKIN_ULTRON", "Ultron", "en");

            // The same three English values again, through the overload with no language argument.
            // This gives these keys an entry beyond the explicit "en" one above.
            LanguageAPI.Add("USU_HELP_WIP_SKILL", "WIP SKILL");
            LanguageAPI.Add("USU_HELP_SKIN_DEFAULT", "Default");
            LanguageAPI.Add("USU_HELP_SKIN_ULTRON", "Ultron");
        }

        /// <summary>
        /// First registers the overview texts under NativeOverviewToken, outside the try block, so
        /// the translations stay registered even if the later assignment fails. It then assigns
        /// that token to the SurvivorDef's description member through reflection. It tries a field
        /// named descriptionToken first, then a writable property of that name, and stops at the
        /// first one that fits. If neither fits, a warning is logged. Any exception during the
        /// reflection steps is caught and logged as a warning.
        /// </summary>
        private static void RegisterNativeOverview(SurvivorInfo survivor, ManualLogSource logger)
        {
            // El español se registra con sufijo de idioma; el inglés con sufijo y globalmente.
            LanguageAPI.Add(NativeOverviewToken, SpanishOverview, "es-419");
            LanguageAPI.Add(NativeOverviewToken, SpanishOverview, "es-ES");

            // English is registered for "en" and through the language-less overload, while Spanish
            // only gets its two regional entries.
            LanguageAPI.Add(NativeOverviewToken, EnglishOverview, "en");
            LanguageAPI.Add(NativeOverviewToken, EnglishOverview);

            try
            {
                // A missing SurvivorDef returns silently with no log. This differs from the case
                // where no suitable member exists, which logs a warning.
                SurvivorDef def = survivor?.SurvivorDef;
                if (def == null) return;

                // The lookup searches instance members, public and non-public, by the exact name
                // "descriptionToken".
                FieldInfo descriptionToken = def.GetType().GetField(
                    "descriptionToken",
                    BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

                // The type check means SetValue is only called on a string field, so a field with
                // the same name but another type does not cause an exception. It falls through to
                // the property attempt instead. The return after success keeps the property path
                // from running too.
                if (descriptionToken != null && descriptionToken.FieldType == typeof(string))
                {
                    descriptionToken.SetValue(def, NativeOverviewToken);
                    UsuLog.Verbose(logger, "[HEL-P OVERVIEW] SurvivorDef.descriptionToken -> " + NativeOverviewToken);
                    return;
                }

                // Only reached when no string field of that name exists. It uses the same name and
                // the same binding flags.
                PropertyInfo descriptionTokenProperty = def.GetType().GetProperty(
                    "descriptionToken",
                    BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

                // The property must be writable and string-typed. A read-only or differently typed
                // property falls through to the warning below.
                if (descriptionTokenProperty != null && descriptionTokenProperty.CanWrite && descriptionTokenProperty.PropertyType == typeof(string))
                {
                    descriptionTokenProperty.SetValue(def, NativeOverviewToken, null);
                    UsuLog.Verbose(logger, "[HEL-P OVERVIEW] SurvivorDef.descriptionToken -> " + NativeOverviewToken);
                    return;
                }

                // Reached only when neither a string field nor a writable string property named
                // descriptionToken was found.
                logger?.LogWarning("[HEL-P OVERVIEW] descriptionToken no disponible en este build.");
            }
            catch (Exception ex)
            {
                logger?.LogWarning("[HEL-P OVERVIEW] No se pudo asignar descripción nativa: " + ex.Message);
            }
        }

        /// <summary>
        /// Scans every variant of the primary, secondary, utility and special skill families on the
        /// body prefab. A SkillDef's description token is replaced only when its name token is
        /// "NANO-BEAM" and its description token is "WIP SKILL", both compared case-insensitively.
        /// The change is made on the SkillDef objects themselves, so it applies wherever those same
        /// objects are referenced. Any exception is swallowed by the empty catch with no log,
        /// unlike the overview and skin helpers.
        /// </summary>
        private static void RegisterHelPPlaceholder(SurvivorInfo survivor)
        {
            // El token y sus traducciones están registrados en RegisterSpanishTokens
            try
            {
                // Missing SurvivorDef, missing prefab or missing SkillLocator all end the method
                // silently before any skill is looked at.
                GameObject prefab = survivor?.SurvivorDef?.bodyPrefab;
                SkillLocator locator = prefab != null ? prefab.GetComponent<SkillLocator>() : null;
                if (locator == null) return;

                // The four slots are gathered into one array, so the same checks apply to each. A
                // null slot stays in the array and is skipped inside the loop.
                GenericSkill[] skills = new GenericSkill[] { locator.primary, locator.secondary, locator.utility, locator.special };
                foreach (GenericSkill skill in skills)
                {
                    // A null skill, a skill without a family, or a family with a null variant
                    // array is skipped. The remaining slots are still processed.
                    SkillFamily family = skill != null ? skill.skillFamily : null;
                    if (family == null || family.variants == null) continue;

                    foreach (SkillFamily.Variant variant in family.variants)
                    {
                        SkillDef def = variant.skillDef;
                        // Variants without a SkillDef are skipped rather than stopping the scan.
                        if (def == null) continue;

                        // Both tokens must match. A NANO-BEAM variant with any other description
                        // is left alone. After one rewrite the description no longer equals "WIP
                        // SKILL", so a later call finds nothing to change.
                        if (string.Equals(def.skillNameToken, "NANO-BEAM", System.StringComparison.OrdinalIgnoreCase) &&
                            string.Equals(def.skillDescriptionToken, "WIP SKILL", System.StringComparison.OrdinalIgnoreCase))
                        {
                            def.skillDescriptionToken = "USU_HELP_WIP_SKILL";
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Follows the body prefab to its ModelLocator, then the model transform, then the
        /// ModelSkinController. It swaps each skin whose trimmed name token is "Default" or
        /// "Ultron" (any case) to the matching USU_HELP_SKIN_* token registered in
        /// RegisterSpanishTokens. Other skins keep their tokens. The number of swapped skins is
        /// logged. Exceptions are caught and logged as warnings, and any skins changed before the
        /// exception keep their new tokens.
        /// </summary>
        private static void RegisterHelPSkins(SurvivorInfo survivor, ManualLogSource logger)
        {
            // Traducción de los nombres de los aspectos del modelo del dron
            try
            {
                GameObject prefab = survivor?.SurvivorDef?.bodyPrefab;
                ModelLocator locator = prefab != null ? prefab.GetComponent<ModelLocator>() : null;
                Transform modelTransform = locator != null ? locator.modelTransform : null;
                // Each step is null-checked before the next lookup, so a missing component
                // anywhere in the chain yields a null controller instead of an exception.
                ModelSkinController skinController = modelTransform != null ? modelTransform.GetComponent<ModelSkinController>() : null;

                // A missing controller or a null skins array returns without logging anything,
                // including the count.
                if (skinController == null || skinController.skins == null) return;

                int translatedCount = 0;
                foreach (SkinDef skinDef in skinController.skins)
                {
                    // Null skins and skins with a null, empty or whitespace-only name token are
                    // skipped. They are not counted and not changed.
                    if (skinDef == null || string.IsNullOrWhiteSpace(skinDef.nameToken))
                        continue;

                    // The trimmed value is only used for comparison. For example, " Default "
                    // matches and is replaced wholesale by USU_HELP_SKIN_DEFAULT, so the
                    // surrounding spaces do not survive.
                    string nameToken = skinDef.nameToken.Trim();

                    // Traducimos por su nombre real en inglés, que es el que RoR2 intenta resolver.
                    if (string.Equals(nameToken, "Default", System.StringComparison.OrdinalIgnoreCase))
                    {
                        skinDef.nameToken = "USU_HELP_SKIN_DEFAULT";
                        // The counter only counts replacements. With skins named "Default",
                        // "Ultron" and "Custom", two are replaced and "Custom" is untouched, so 2
                        // is logged. A second call would log 0, because the tokens no longer read
                        // "Default" or "Ultron".
                        translatedCount++;
                    }
                    else if (string.Equals(nameToken, "Ultron", System.StringComparison.OrdinalIgnoreCase))
                    {
                        skinDef.nameToken = "USU_HELP_SKIN_ULTRON";
                        translatedCount++;
                    }
                }

                // Logged only when the loop finishes. An exception partway through skips this line
                // and goes to the warning instead.
                UsuLog.Verbose(logger, "[HEL-P SKINS] Nombres propios identificados: " + translatedCount);
            }
            catch (Exception ex)
            {
                // Only the exception message is logged. The method returns normally, so the caller
                // continues with the rest of its sequence.
                logger?.LogWarning("[HEL-P SKINS] No fue posible localizar los nombres de aspecto: " + ex.Message);
            }
        }
    }
}
