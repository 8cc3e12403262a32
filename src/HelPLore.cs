namespace UniversalSurvivorUnlocks;

internal static class HelPLore
{
    /// <summary>
    /// Spanish lore. Section headings and paragraphs end in a blank line, while lines inside the
    /// bracketed system readouts are split by single newlines, and dialogue uses guillemets. Every
    /// piece is a literal, so the compiler joins the whole concatenation into one constant and no
    /// joining happens at run time.
    /// </summary>
    internal const string SpanishLore =
        "I. DOS TÉCNICOS Y UNA IDEA\n\n" +
        "TÉCNICO 1: «Sí, pero ¿por qué un dron de curación tan diminuto?»\n\n" +
        "Sobre el banco de trabajo se amontonaban restos de maquinaria sin apenas orden. Dos hombres " +
        "vestidos con overoles cubiertos de grasa, con los bolsillos llenos de herramientas, examinaban " +
        "las piezas.\n\n" +
        "TÉCNICO 2: «Es compacto, ágil y su placa base ya tiene todos los puertos que necesito para " +
        "conectar los nuevos componentes.»\n\n" +
        "TÉCNICO 1: «Esa cosa es tecnología antiquísima. Da igual cuánto la mejores: solo estás puliendo " +
        "chatarra.»\n\n" +
        "TÉCNICO 2: «Espera a que termine con esta pequeña maravilla. Mira y aprende.»\n\n" +
        "TÉCNICO 1: «No hay manera de que eso funcione...»\n\n" +
        "Los tornillos y los cables volaron de un lado a otro mientras se acoplaban módulos y " +
        "componentes a toda prisa en los sistemas del dron.\n\n" +
        "TÉCNICO 2: «¡Voilà! Ahora solo falta encenderlo y comprobar cómo funciona.»\n\n" +
        "Las luces del dron parpadearon hasta apagarse. El técnico le dio un golpe seco con la base de la " +
        "mano. La máquina cobró vida y comenzó a flotar por encima de la mesa.\n\n" +
        "TÉCNICO 2: «¡Bienvenido al mundo, HEL-P! Estás aquí para salvar vidas y proteger a nuestra " +
        "tripulación.»\n\n" +
        "El dron respondió con un pitido.\n\n" +
        "TÉCNICO 2: «Inicia las pruebas de armamento.»\n\n" +
        "HEL-P emitió otro pitido. De la parte trasera surgió un brazo articulado de cuello flexible; tres " +
        "pinzas se desplegaron, temblaron y reunieron energía. De pronto, un láser brotó del brazo y abrió " +
        "un agujero en la pizarra situada detrás de los dos técnicos.\n\n" +
        "TÉCNICO 1: «¡Vaya! ¿Estás seguro de que una cosa tan pequeña puede manejar semejante potencia " +
        "sin peligro?»\n\n" +
        "TÉCNICO 2: «Espera, que todavía hay más. ¡HEL-P, anulación de órdenes: IMPERATIVO: REPARAR!»\n\n" +
        "El dron pitó y giró el brazo hacia los técnicos, liberando dos unidades minúsculas. Cada una se " +
        "posó con suavidad sobre el hombro de uno de los hombres y proyectó un tenue resplandor verde.\n\n" +
        "TÉCNICO 1: «¡Madre mía! ¿Cómo has conseguido meter ese módulo ahí dentro?»\n\n" +
        "TÉCNICO 2: «Con suficientes piezas de repuesto, una ampliación de RAM y algo de ingenio, estas " +
        "reliquias pueden hacer maravillas. Y eso ni siquiera es lo mejor. ¡HEL-P, ejecuta el protocolo Kona!»\n\n" +
        "Otro pitido confirmó la orden. Una compuerta giró bajo el dron y vertió un líquido oscuro en la " +
        "taza vacía del técnico.\n\n" +
        "TÉCNICO 1: «...¿Eso es una cafetera?»\n\n" +
        "II. UN HALLAZGO ENTRE LAS RUINAS\n\n" +
        "Mucho tiempo después, los restos de una nave de transporte permanecían esparcidos entre las " +
        "ruinas de Petrichor V. Parte de su cargamento había sobrevivido al impacto dentro de contenedores " +
        "de mantenimiento. Engineer encontró uno de ellos mientras buscaba componentes para reparar sus " +
        "torretas.\n\n" +
        "En su interior había un pequeño dron apagado, una carpeta de planos y varias piezas deterioradas. " +
        "Un registro de inventario indicaba que la unidad había sido retirada del servicio por daños " +
        "importantes. No explicaba cuándo había sucedido ni qué había sido de su antigua tripulación.\n\n" +
        "Engineer examinó la carpeta. Dos técnicos habían documentado las modificaciones realizadas sobre " +
        "una plataforma médica antigua: nuevos propulsores, armamento experimental, emisores de curación y " +
        "un sistema auxiliar cuyo propósito parecía absurdamente doméstico.\n\n" +
        "ENGINEER: «¿Un dispensador de café? Estos tipos sí que tenían prioridades.»\n\n" +
        "Revisó entonces el cuerpo del dron. Los propulsores estaban inutilizados, el sistema de curación " +
        "no respondía y varios circuitos se habían fundido. Sin embargo, el núcleo de memoria permanecía " +
        "protegido.\n\n" +
        "Engineer consiguió reproducir algunas grabaciones.\n\n" +
        "[GRABACIÓN — TÉCNICO 2]: «¡Bienvenido al mundo, HEL-P! Estás aquí para salvar vidas y proteger a " +
        "nuestra tripulación.»\n\n" +
        "Después escuchó dos pitidos, una orden de prueba y el sonido de algo estrellándose contra una " +
        "superficie.\n\n" +
        "ENGINEER: «Así que también sabe meterse en problemas.»\n\n" +
        "No conocía a los constructores del pequeño aparato. Tampoco sabía si todavía vivían. Pero aquellos " +
        "planos le indicaban que HEL-P había sido mucho más que una máquina abandonada.\n\n" +
        "III. PIEZAS DE REPUESTO\n\n" +
        "Decidió repararlo.\n\n" +
        "La reconstrucción comenzó con piezas recuperadas de dos drones sanadores que ya no podían seguir " +
        "funcionando. Sus circuitos médicos permitirían restaurar los emisores de curación de HEL-P. " +
        "Después desmanteló dos drones artilleros averiados, aprovechando sus mecanismos de alimentación y " +
        "componentes defensivos.\n\n" +
        "Los diseños originales resultaron sorprendentemente ingeniosos. Engineer reconoció varias " +
        "soluciones que él mismo habría utilizado, aunque otras parecían haber sido concebidas durante una " +
        "competencia para ver quién podía instalar más cosas en el menor espacio posible.\n\n" +
        "ENGINEER: «No sé cómo consiguieron que volaras, pequeñín. Pero voy a averiguarlo.»\n\n" +
        "IV. IMPERATIVO: PROTEGER\n\n" +
        "Cuando apenas quedaban algunos ajustes, unas criaturas aparecieron entre los restos de la nave. " +
        "Engineer intentó defenderse, pero uno de los ataques lo alcanzó antes de que pudiera desplegar " +
        "todas sus torretas.\n\n" +
        "Herido, se arrastró hasta un dron de emergencia abandonado cerca de la zona de trabajo. Había " +
        "comenzado a repararlo unas horas antes y todavía faltaba comprobar sus sistemas.\n\n" +
        "Consiguió restablecer el suministro energético. El dron se elevó con dificultad y, tras varios " +
        "segundos de incertidumbre, activó su emisor de curación.\n\n" +
        "Una luz verde envolvió al técnico.\n\n" +
        "ENGINEER: «Eso es... sigue así...»\n\n" +
        "Mientras el dron de emergencia atendía sus heridas, Engineer logró ponerse de pie y regresar al " +
        "banco de trabajo. La criatura avanzaba nuevamente hacia él.\n\n" +
        "Entonces, detrás de sus herramientas, una pequeña luz comenzó a parpadear.\n\n" +
        "[SISTEMA — HEL-P]\n" +
        "INICIALIZANDO SISTEMAS...\n" +
        "COMPROBANDO INTEGRIDAD DEL NÚCLEO...\n" +
        "RECUPERANDO MEMORIA...\n" +
        "IMPERATIVO PRINCIPAL: PROTEGER A LA TRIPULACIÓN.\n\n" +
        "HEL-P se elevó unos centímetros, perdió estabilidad y volvió a golpear suavemente la mesa.\n\n" +
        "Engineer levantó la vista.\n\n" +
        "ENGINEER: «¿HEL-P?»\n\n" +
        "Dos indicadores luminosos se encendieron.\n\n" +
        "[SISTEMA — HEL-P]\n" +
        "TRIPULACIÓN DETECTADA.\n" +
        "AMENAZA IDENTIFICADA.\n" +
        "INICIANDO PROTOCOLO DE DEFENSA.\n\n" +
        "El pequeño dron salió disparado hacia la criatura. Una descarga de energía iluminó las ruinas y " +
        "obligó al enemigo a retroceder. Después HEL-P volvió junto a Engineer y comenzó a desplegar sus " +
        "propios sistemas médicos.\n\n" +
        "El técnico observó cómo sus heridas terminaban de cerrarse.\n\n" +
        "ENGINEER: «Vaya... Eso sí que es un buen trabajo.»\n\n" +
        "HEL-P respondió con un pitido.\n\n" +
        "ENGINEER: «Supongo que ahora estamos a mano.»\n\n" +
        "El dron emitió dos pitidos más y giró hacia la carpeta abierta sobre la mesa. Engineer había dejado " +
        "allí los planos originales, junto con las grabaciones de sus creadores.\n\n" +
        "V. UNA NUEVA TRIPULACIÓN\n\n" +
        "HEL-P permaneció inmóvil durante varios segundos.\n\n" +
        "[SISTEMA — HEL-P]\n" +
        "ARCHIVOS DE TRIPULACIÓN ANTERIOR: NO DISPONIBLES.\n" +
        "BUSCANDO NUEVAS INSTRUCCIONES...\n\n" +
        "Engineer se acercó y apoyó una mano sobre la mesa.\n\n" +
        "ENGINEER: «Escucha, pequeño. No sé dónde están los hombres que te construyeron. Tampoco puedo " +
        "prometerte que vayamos a encontrarlos.»\n\n" +
        "HEL-P orientó sus sensores hacia él.\n\n" +
        "ENGINEER: «Pero aquí hay personas que necesitan ayuda. Y, por lo que he visto, eso es precisamente " +
        "para lo que te hicieron.»\n\n" +
        "El dron procesó sus palabras.\n\n" +
        "[SISTEMA — HEL-P]\n" +
        "IMPERATIVO PRINCIPAL: PROTEGER A LA TRIPULACIÓN.\n" +
        "NUEVA TRIPULACIÓN: PENDIENTE DE CONFIRMACIÓN.\n\n" +
        "Engineer sonrió.\n\n" +
        "ENGINEER: «Puedes empezar conmigo.»\n\n" +
        "[SISTEMA — HEL-P]\n" +
        "TRIPULACIÓN CONFIRMADA.\n\n" +
        "Un pitido alegre recorrió el pequeño cuerpo metálico.\n\n" +
        "VI. EL PROTOCOLO KONA\n\n" +
        "Cuando Commando y los demás supervivientes regresaron, encontraron a Engineer junto a sus " +
        "herramientas y un dron desconocido flotando a la altura de su hombro.\n\n" +
        "COMMANDO: «¿Otro de tus inventos?»\n\n" +
        "ENGINEER: «No exactamente. Lo construyeron dos técnicos bastante ingeniosos. Yo solo conseguí que " +
        "volviera a funcionar.»\n\n" +
        "Commando examinó las armas, los módulos médicos y los propulsores.\n\n" +
        "COMMANDO: «¿Y qué hace?»\n\n" +
        "ENGINEER: «Cura, dispara, vuela y, aparentemente, también puede preparar café.»\n\n" +
        "COMMANDO: «¿Café?»\n\n" +
        "Engineer miró al dron.\n\n" +
        "ENGINEER: «HEL-P, ejecuta el protocolo Kona.»\n\n" +
        "El aparato emitió un pitido. Una pequeña compuerta se abrió y comenzó a liberar un líquido oscuro.\n\n" +
        "Directamente sobre las botas de Commando.\n\n" +
        "El silencio duró varios segundos.\n\n" +
        "ENGINEER: «...Definitivamente necesita ajustes.»\n\n" +
        "HEL-P respondió con un pitido satisfecho.\n\n" +
        "Antes de abandonar las ruinas, Engineer recogió la carpeta de planos. En la última página " +
        "encontró espacio suficiente para añadir una nueva anotación debajo de las instrucciones originales.\n\n" +
        "[ANOTACIÓN — ENGINEER]\n" +
        "«Unidad HEL-P recuperada en Petrichor V. Núcleo de memoria preservado. Sistemas médicos y " +
        "ofensivos reconstruidos con componentes locales. Funciones principales operativas».\n\n" +
        "Después escribió otra línea.\n\n" +
        "[ANOTACIÓN — ENGINEER]\n" +
        "«Desconozco el paradero de sus creadores. Su trabajo permanece intacto en la medida de lo " +
        "posible. HEL-P se incorpora a nuestra tripulación como unidad de apoyo».\n\n" +
        "Guardó el documento y comenzó a caminar hacia el teletransportador.\n\n" +
        "HEL-P lo siguió de inmediato.\n\n" +
        "Por primera vez desde su recuperación, ya no buscaba una orden de sus antiguos creadores.\n\n" +
        "Tenía una tripulación que proteger.";

    /// <summary>
    /// English lore with the same sections, readouts and newline pattern as the Spanish text;
    /// dialogue uses curly quotes where the Spanish uses guillemets.
    /// </summary>
    internal const string EnglishLore =
        "I. TWO TECHNICIANS AND AN IDEA\n\n" +
        "TECHNICIAN 1: “Yes, but why such a tiny healing drone?”\n\n" +
        "The workbench was piled high with scraps of machinery in no particular order. Two men in " +
        "grease-stained overalls, their pockets full of tools, studied the pieces.\n\n" +
        "TECHNICIAN 2: “It's compact, agile, and its motherboard already has all the ports I need " +
        "for the new components.”\n\n" +
        "TECHNICIAN 1: “That thing is ancient technology. No matter how much you upgrade it, you're just " +
        "polishing scrap.”\n\n" +
        "TECHNICIAN 2: “Wait until I'm done with this little marvel. Watch and learn.”\n\n" +
        "TECHNICIAN 1: “There's no way that's going to work...”\n\n" +
        "Screws and wires flew back and forth as modules and components were hurriedly fitted into the " +
        "drone's systems.\n\n" +
        "TECHNICIAN 2: “Voilà! All that's left is to turn it on and see how it works.”\n\n" +
        "The drone's lights flickered and went out. One technician gave it a sharp smack with the heel of " +
        "his hand. The machine came alive and began hovering above the table.\n\n" +
        "TECHNICIAN 2: “Welcome to the world, HEL-P! You're here to save lives and protect our crew.”\n\n" +
        "The drone answered with a beep.\n\n" +
        "TECHNICIAN 2: “Begin the weapons test.”\n\n" +
        "HEL-P beeped again. An articulated arm with a flexible neck emerged from its back; three pincers " +
        "unfolded, trembled, and gathered energy. Suddenly, a laser burst from the arm and punched a hole " +
        "through the whiteboard behind the technicians.\n\n" +
        "TECHNICIAN 1: “Whoa! Are you sure something that small can handle that much power safely?”\n\n" +
        "TECHNICIAN 2: “Wait, there's more! HEL-P, command override: IMPERATIVE: PATCH!”\n\n" +
        "The drone beeped and turned its arm toward the technicians, releasing two tiny units. Each landed " +
        "gently on one man's shoulder and projected a faint green glow.\n\n" +
        "TECHNICIAN 1: “Good grief! How did you manage to fit that module in there?”\n\n" +
        "TECHNICIAN 2: “With enough spare parts, a RAM upgrade, and a little ingenuity, these relics can " +
        "work wonders. And that's not even the best part. HEL-P, execute the Kona protocol!”\n\n" +
        "Another beep confirmed the command. A hatch rotated beneath the drone and poured dark liquid into " +
        "the technician's empty mug.\n\n" +
        "TECHNICIAN 1: “...Is that a coffee maker?”\n\n" +
        "II. A DISCOVERY AMONG THE RUINS\n\n" +
        "Much later, the remains of a transport ship lay scattered among the ruins of Petrichor V. Some of " +
        "its cargo had survived the crash inside maintenance containers. Engineer found one while searching " +
        "for components to repair his turrets.\n\n" +
        "Inside were a small, inactive drone, a folder of schematics, and several damaged parts. An " +
        "inventory record indicated that the unit had been taken out of service after sustaining severe " +
        "damage. It did not say when this had happened or what had become of its former crew.\n\n" +
        "Engineer studied the folder. Two technicians had documented the modifications they had made to " +
        "an old medical platform: new thrusters, experimental weapons, healing emitters, and an auxiliary " +
        "system with an absurdly domestic purpose.\n\n" +
        "ENGINEER: “A coffee dispenser? Those guys certainly had their priorities straight.”\n\n" +
        "He examined the drone itself. Its thrusters were ruined, its healing system was unresponsive, " +
        "and several circuits had melted. The memory core, however, was still protected.\n\n" +
        "Engineer managed to play back a few recordings.\n\n" +
        "[RECORDING — TECHNICIAN 2]: “Welcome to the world, HEL-P! You're here to save lives and protect " +
        "our crew.”\n\n" +
        "Then came two beeps, a testing command, and the sound of something striking a hard surface.\n\n" +
        "ENGINEER: “So you knew how to get into trouble, too.”\n\n" +
        "He did not know the little machine's builders. He did not even know whether they were still " +
        "alive. But the schematics told him HEL-P had been far more than an abandoned machine.\n\n" +
        "III. SPARE PARTS\n\n" +
        "He decided to repair it.\n\n" +
        "Reconstruction began with parts salvaged from two healing drones that could no longer function. " +
        "Their medical circuits would restore HEL-P's healing emitters. Next, he dismantled two damaged " +
        "gunner drones, repurposing their power systems and defensive components.\n\n" +
        "The original designs were surprisingly ingenious. Engineer recognized several solutions he might " +
        "have used himself, although others looked as though they had been conceived during a contest to " +
        "see who could squeeze the most hardware into the smallest possible space.\n\n" +
        "ENGINEER: “I don't know how they made you fly, little guy. But I'm going to figure it out.”\n\n" +
        "IV. IMPERATIVE: PROTECT\n\n" +
        "Only a few adjustments remained when creatures appeared among the ship's wreckage. Engineer " +
        "tried to defend himself, but one of their attacks struck him before he could deploy all his " +
        "turrets.\n\n" +
        "Wounded, he crawled toward a broken emergency drone near his work area. He had started repairing " +
        "it hours earlier and had yet to test its systems.\n\n" +
        "He restored its power supply. The drone lifted off with difficulty and, after several uncertain " +
        "seconds, activated its healing emitter.\n\n" +
        "Green light surrounded the technician.\n\n" +
        "ENGINEER: “That's it... keep going...”\n\n" +
        "While the emergency drone tended his wounds, Engineer managed to stand and return to the " +
        "workbench. The creature was advancing again.\n\n" +
        "Then, behind his tools, a small light began to blink.\n\n" +
        "[SYSTEM — HEL-P]\n" +
        "INITIALIZING SYSTEMS...\n" +
        "CHECKING CORE INTEGRITY...\n" +
        "RESTORING MEMORY...\n" +
        "PRIMARY IMPERATIVE: PROTECT THE CREW.\n\n" +
        "HEL-P rose a few inches, lost its balance, and gently bumped the table again.\n\n" +
        "Engineer looked up.\n\n" +
        "ENGINEER: “HEL-P?”\n\n" +
        "Two indicator lights switched on.\n\n" +
        "[SYSTEM — HEL-P]\n" +
        "CREW DETECTED.\n" +
        "THREAT IDENTIFIED.\n" +
        "INITIATING DEFENSE PROTOCOL.\n\n" +
        "The little drone shot toward the creature. An energy discharge lit the ruins and forced the " +
        "enemy back. HEL-P returned to Engineer and began deploying its own medical systems.\n\n" +
        "The technician watched his wounds finally close.\n\n" +
        "ENGINEER: “Well... that's good work.”\n\n" +
        "HEL-P answered with a beep.\n\n" +
        "ENGINEER: “Guess that makes us even.”\n\n" +
        "The drone beeped twice more and turned toward the open folder on the table. Engineer had left the " +
        "original schematics there alongside recordings of HEL-P's creators.\n\n" +
        "V. A NEW CREW\n\n" +
        "HEL-P remained still for several seconds.\n\n" +
        "[SYSTEM — HEL-P]\n" +
        "PREVIOUS CREW FILES: UNAVAILABLE.\n" +
        "SEARCHING FOR NEW INSTRUCTIONS...\n\n" +
        "Engineer stepped closer and rested a hand on the table.\n\n" +
        "ENGINEER: “Listen, little guy. I don't know where the men who built you are. I can't promise " +
        "we'll ever find them, either.”\n\n" +
        "HEL-P turned its sensors toward him.\n\n" +
        "ENGINEER: “But there are people here who need help. And from what I've seen, that's exactly " +
        "what you were made for.”\n\n" +
        "The drone processed his words.\n\n" +
        "[SYSTEM — HEL-P]\n" +
        "PRIMARY IMPERATIVE: PROTECT THE CREW.\n" +
        "NEW CREW: AWAITING CONFIRMATION.\n\n" +
        "Engineer smiled.\n\n" +
        "ENGINEER: “You can start with me.”\n\n" +
        "[SYSTEM — HEL-P]\n" +
        "CREW CONFIRMED.\n\n" +
        "A cheerful beep sounded from the little metal body.\n\n" +
        "VI. THE KONA PROTOCOL\n\n" +
        "When Commando and the other survivors returned, they found Engineer beside his tools, with an " +
        "unfamiliar drone hovering at shoulder height.\n\n" +
        "COMMANDO: “Another one of your inventions?”\n\n" +
        "ENGINEER: “Not exactly. Two very clever technicians built it. All I did was get it working " +
        "again.”\n\n" +
        "Commando looked over its weapons, medical modules, and thrusters.\n\n" +
        "COMMANDO: “And what does it do?”\n\n" +
        "ENGINEER: “It heals, shoots, flies, and apparently makes coffee, too.”\n\n" +
        "COMMANDO: “Coffee?”\n\n" +
        "Engineer glanced at the drone.\n\n" +
        "ENGINEER: “HEL-P, execute the Kona protocol.”\n\n" +
        "The machine beeped. A small hatch opened, and dark liquid began to pour out.\n\n" +
        "Straight onto Commando's boots.\n\n" +
        "Silence lasted several seconds.\n\n" +
        "ENGINEER: “...Definitely needs some adjustments.”\n\n" +
        "HEL-P replied with a satisfied beep.\n\n" +
        "Before leaving the ruins, Engineer picked up the folder of schematics. On the last page he found " +
        "enough space to add a new note beneath the original instructions.\n\n" +
        "[ENGINEER’S NOTE]\n" +
        "“HEL-P unit recovered on Petrichor V. Memory core preserved. Medical and offensive systems " +
        "reconstructed using local components. Primary functions operational.”\n\n" +
        "Then he wrote one more line.\n\n" +
        "[ENGINEER’S NOTE]\n" +
        "“Whereabouts of the original creators unknown. Their work has been preserved wherever possible. " +
        "HEL-P joins our crew as a support unit.”\n\n" +
        "He put the document away and started walking toward the teleporter.\n\n" +
        "HEL-P followed at once.\n\n" +
        "For the first time since being recovered, it was no longer waiting for an order from its old " +
        "creators.\n\n" +
        "It had a crew to protect.";
}
