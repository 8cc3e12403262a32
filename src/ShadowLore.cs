/*
 * Keeps the Shadow survivor's backstory in Spanish and English as two static strings that
 * ShadowDefinition consumes. When a modded body matches, it passes both to
 * NewSurvivorDiaryTokenResolver.Register, and its ResolveLore returns one of them according to the
 * current language name. Each text is split into six numbered chapters, with spoken lines
 * introduced by an em dash. The two fields keep the same chapter and paragraph order, so a change
 * to one should be mirrored in the other.
 */
namespace UniversalSurvivorUnlocks
{
    /// <summary>
    /// Static and internal, with no instances, and visible only within this assembly.
    /// ShadowDefinition refers to SpanishLore and EnglishLore directly by name, so renaming either
    /// field breaks those references at compile time. Both are readonly and are fixed once the type
    /// is initialized.
    /// </summary>
    internal static class ShadowLore
    {
        /// <summary>
        /// A verbatim @"" literal, so the line breaks typed in the source become part of the string
        /// exactly as the file stores them. The text gets CRLF or LF depending on the file's line
        /// endings, and any indentation on a continuation line would be copied in as well, which is
        /// why every line starts at the margin. Backslashes are literal here. A double quote would
        /// have to be written as "" to stay inside the literal. Blank source lines become empty
        /// lines between paragraphs, and chapter headings are plain text rather than markup.
        /// </summary>
        internal static readonly string SpanishLore =
@"I. LA ANOMALÍA
G.U.N. me envió a investigar una perturbación junto a unas instalaciones abandonadas. Las lecturas recordaban a una Esmeralda del Caos, pero la energía era inestable. Cuando me acerqué, el espacio se deformó. Intenté estabilizar la abertura con Chaos Control; respondió absorbiendo mi energía. El suelo desapareció. Recuperé el equilibrio sobre unas rocas húmedas, bajo un cielo que no reconocía. Mi comunicador solo devolvía interferencias. No sabía dónde estaba ni quién había provocado aquello.

—Tch. Esto no estaba en el informe.

Busqué el rastro de la anomalía. Había desaparecido.

—No importa. Encontraré una salida.

II. EL OTRO ROBOT
Unas criaturas bípedas y escamosas bloquearon el camino y me atacaron con proyectiles ardientes. Las aparté con Chaos Spear, sin perseguir a las que huyeron: desconocía su especie y su territorio. Después escuché disparos entre unas ruinas. Una máquina de ruedas, herramientas y dos armas desplegadas resistía el asalto de más criaturas. Su potencia de fuego me recordó a Omega, pero su estructura era completamente distinta. En un costado leí: MUL-T. Algo de gran tamaño se aproximó por detrás de la máquina mientras sus armas apuntaban al frente.

—Estás mirando en la dirección equivocada.

Mi Chaos Spear desvió al atacante. La máquina corrigió su posición y terminó el combate. Me observó y emitió dos pitidos.

—No necesitas agradecerlo.

Cuando continué mi camino, escuché sus motores detrás de mí.

—No recuerdo haberte pedido que me siguieras. Tch... haz lo que quieras.

III. APRENDER A COORDINARSE
MUL-T inspeccionaba restos de equipos y señalaba obstáculos que yo no había advertido. No hablaba: sus pitidos, luces y movimientos bastaban para indicar advertencias. Frente a un paso custodiado por criaturas situadas en diferentes alturas, preparó nuevamente sus dos armas. Levanté una mano.

—Los que están arriba son la amenaza. Yo despejaré el camino; tú mantenlos a raya.

Una de sus armas sostuvo un fuego continuo y la otra alcanzó a los enemigos más lejanos con disparos penetrantes. Adaptó su puntería a mis movimientos. No necesitaba aprender a disparar; había aprendido a combatir conmigo. Recordé lo mucho que Omega habría disfrutado aquella batalla.

—Nada mal. Omega habría hecho mucho más ruido.

MUL-T respondió desplegando ambas armas con un estruendo.

—Hmph. Al menos eso sí tienen en común.

IV. NO ABANDONAR A UN COMPAÑERO
Una enorme criatura protegida por placas de piedra surgió tras las ruinas. Su golpe derrumbó una estructura entre nosotros. Me aparté, pero MUL-T quedó atrapado bajo una viga; enemigos menores empezaron a rodearlo. Tenía el camino libre. Podría haber seguido solo. Recordé a Rouge y a Omega, y las veces que permanecimos juntos cuando retirarse parecía más sencillo. Aquel robot me había cubierto las espaldas. No pensaba abandonarlo.

—Tch. Qué máquina tan problemática.

—Chaos Control.

Aproveché el instante suspendido para desplazar los escombros mientras MUL-T liberaba su brazo con las herramientas. El tiempo volvió a correr. Ambos quedamos frente al enemigo.

—No pienso sacarte de otro montón de chatarra. Terminemos con esto.

V. EL PESO DEL PODER
MUL-T adoptó su configuración blindada y disparó con ambas armas simultáneamente. El Lanzaclavos mantuvo alejadas a las criaturas pequeñas; el Perforador alcanzó las aberturas que aparecían en la defensa del monstruo. Aproveché esa cobertura y lancé Chaos Spears para forzarlo a retroceder. Cuando la criatura quedó expuesta, MUL-T concentró su arsenal y la derribó. Me detuve para comprobar que no volviera a levantarse. El robot seguía operativo pese a los daños.

—Nada mal, máquina. Tienes algo más que potencia de fuego.

Levantó un brazo y acomodó sus mecanismos hasta reproducir un pulgar arriba. Era un gesto demasiado deliberado para ser accidental. No sabía dónde lo había aprendido.

—¿Qué se supone que significa eso?

Dos pitidos.

—Hmph. Eres una máquina extraña.

VI. UN LUGAR DESDE EL QUE EMPEZAR
Poco después, MUL-T detectó una transmisión y siguió sus coordenadas entre montañas que no conocía. Lo acompañé: cualquier señal podía acercarme a una respuesta. Encontramos barricadas, contenedores, antenas y personas armadas que vigilaban un campamento improvisado. Algunos reconocieron al robot y bajaron sus armas. MUL-T respondió con pitidos y se dirigió hacia un taller. Yo no conocía sus insignias ni sabía cómo habían llegado a aquel mundo.

—Así que conoces a esta gente...

Uno de los supervivientes se aproximó con cautela.

—No busco problemas. Necesito información sobre este lugar y una forma de salir.

Me explicaron que tampoco eran originarios de allí y que reunían equipos, mapas y expediciones para sobrevivir. No tenían respuestas inmediatas, pero al menos podía empezar a buscarlas. Antes de entrar, observé a MUL-T mientras examinaban los daños de su carcasa.

—Procura no destruir el taller mientras te reparan. Nos veremos luego.

Respondió con dos pitidos. Llegué solo, convencido de que no necesitaría a nadie. Después de aquella batalla, sabía que me había equivocado. No era Omega. Era MUL-T, y había demostrado ser un compañero en quien podía confiar.";

        /// <summary>
        /// Follows the same verbatim-literal rules as the Spanish field. Apostrophes need no
        /// escaping here, and there are no double quotes because dialogue uses em dashes.
        /// ResolveLore returns this text when the language name starts with "en". It also returns
        /// it when the language is neither Spanish nor English and the fallback is null, empty or
        /// whitespace; for example, a name starting with "fr" and a fallback of "" yields this
        /// string. A non-blank fallback wins over it in that case. Neither Shadow field contains
        /// rich-text tags.
        /// </summary>
        internal static readonly string EnglishLore =
@"I. THE ANOMALY
G.U.N. sent me to investigate a disturbance near an abandoned facility. The readings resembled a Chaos Emerald, but the energy was unstable. As I approached, space warped. I attempted to stabilize the opening with Chaos Control; it responded by drawing in my own energy. The ground vanished. I regained my footing on wet stone, beneath a sky I didn't recognize. My communicator returned only interference. I didn't know where I was or who had caused this.

—Tch. This wasn't in the report.

I searched for traces of the anomaly. There were none.

—It doesn't matter. I'll find a way out.

II. THE OTHER ROBOT
Bipedal, scaled creatures blocked my path and attacked with burning projectiles. I drove them back with Chaos Spear without pursuing the ones that fled: I knew neither their species nor their territory. Then I heard gunfire among some ruins. A machine fitted with wheels, tools, and two deployed weapons was holding off more creatures. Its firepower reminded me of Omega, but its construction was entirely different. Along its side I read: MUL-T. Something large approached from behind while the machine kept its guns trained forward.

—You're looking the wrong way.

My Chaos Spear forced the attacker back. The machine adjusted its aim and ended the fight. It looked at me and beeped twice.

—You don't need to thank me.

When I continued, I heard its engines behind me.

—I don't recall asking you to follow me. Tch... suit yourself.

III. LEARNING TO COORDINATE
MUL-T inspected broken equipment and indicated obstacles I'd missed. It didn't speak: its beeps, lights, and movements were enough to signal warnings. At a narrow passage guarded by creatures at different elevations, it prepared both weapons again. I raised a hand.

—The ones above are the real threat. I'll clear the path. Keep them pinned down.

One gun maintained a steady stream of fire while the other pierced distant targets. It adapted its aim to my movements. It didn't need to learn how to shoot; it had learned how to fight alongside me. I remembered how much Omega would have enjoyed that battle.

—Not bad. Omega would have made a lot more noise.

MUL-T answered by deploying both guns with a metallic crash.

—Hmph. At least you have that in common.

IV. NEVER LEAVE A COMRADE BEHIND
An enormous stone-plated creature emerged behind the ruins. Its strike collapsed part of the structure between us. I escaped, but MUL-T was pinned beneath a beam while smaller enemies surrounded it. The path ahead was clear. I could have gone on alone. I thought of Rouge and Omega, and the times we'd stood together when retreat would have been easier. That robot had watched my back. I wasn't leaving it behind.

—Tch. What a troublesome machine.

—Chaos Control.

I used the suspended instant to shift the debris while MUL-T freed its arm with its tools. Time resumed. We faced the enemy together.

—I'm not pulling you out of another scrap heap. Let's finish this.

V. THE WEIGHT OF POWER
MUL-T assumed its armored stance and fired both guns at once. The Nailgun kept the smaller creatures away; the Rebar Puncher struck openings in the monster's defenses. I used that cover to launch Chaos Spears and force it back. When the creature was exposed, MUL-T concentrated its arsenal and brought it down. I made sure it wouldn't get up again. Despite the damage, the robot was still operational.

—Not bad, machine. You're more than raw firepower.

It lifted an arm and arranged its mechanisms into a thumbs-up. The gesture was too deliberate to be an accident. I had no idea where it learned that.

—What's that supposed to mean?

Two beeps.

—Hmph. You're a strange machine.

VI. A PLACE TO BEGIN
Not long afterward MUL-T detected a transmission and followed its coordinates across unfamiliar mountains. I came along: any signal might lead to an answer. We found barricades, containers, antennas, and armed people guarding a makeshift camp. Some recognized the robot and lowered their weapons. MUL-T beeped in reply and headed toward a workshop. I didn't recognize their insignia or know how they'd reached this world.

—So you know these people...

One survivor approached cautiously.

—I'm not looking for trouble. I need information about this place and a way out.

They explained that they weren't from this world either, and that they gathered equipment, maps, and expeditions to survive. They had no immediate answers, but at least I had somewhere to begin searching. Before entering, I watched as MUL-T's damaged frame was examined.

—Try not to destroy the workshop while they repair you. I'll see you later.

It answered with two beeps. I had arrived alone, convinced I wouldn't need anyone. After that battle, I knew I'd been wrong. It wasn't Omega. It was MUL-T, and it had proven itself a comrade I could trust.";
    }
}
