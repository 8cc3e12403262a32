/*
 * Remembers which survivor a profile is linked to and later adds a matching bilingual diary entry
 * to a block of notes text. RecordForProfile turns a body name into one of the ten dictionary keys
 * and writes it to a per-profile text file. It does this only once, so the first recorded survivor
 * is kept. Append runs later for the first local user's profile. It reads that file, looks the key
 * up in the Spanish or English table and returns the notes with a title, the shared prefix, the
 * survivor passage and the shared ending added. If any step finds nothing, Append returns the
 * notes unchanged. The two methods share the file path from PathForProfile and the key set of Es.
 */
namespace UniversalSurvivorUnlocks;

/// <summary>
/// Has no instance state: the only shared state is the constant text, the two read-only tables and
/// the files on disk.
/// </summary>
static class AcridUSUDiary {

    /// <summary>
    /// Spanish opening that goes before every survivor passage. It is chosen together with the
    /// Spanish table and ending whenever Append is called with spanish set to true.
    /// </summary>
    const string PrefixEs =
        "Antes de aquel encierro hubo otro. Un contenedor, paredes demasiado próximas y olores que ninguna criatura debería recordar. Acrid había conocido el metal de una jaula y, después, el suelo abierto bajo sus garras. La libertad fue breve. Otros seres lo capturaron: criaturas de extremidades duras y movimientos extraños que lo redujeron a una forma que ya no podía correr, morder ni olfatear. No es posible saber cuánto de aquello quedó en su conciencia. Solo subsisten indicios: la reacción de un organismo que, al recuperar sus sentidos, se encuentra rodeado otra vez por estructuras de prisión.\n\nDurante un periodo imposible de medir, sus captores conservaron su cuerpo como una estructura inmóvil. Ninguna presa a la vista. Ninguna salida al alcance. Si sus recuerdos persistieron, no lo hicieron como las frases de un humano. Los animales conservan huellas del dolor, del peligro y de los lugares donde perdieron la posibilidad de escapar. Ese cautiverio había privado a Acrid precisamente de la capacidad de responder al mundo.\n\nEntonces la contención cambió. Hubo alteraciones entre las celdas del Vacío y el organismo comenzó a recuperar su forma. Regresaron el peso, las extremidades y la sensación del suelo bajo las garras. Las mandíbulas se abrieron. Volvió el aire, extraño y lleno de estímulos. Acrid se incorporó con dificultad, mostró los dientes y gruñó. Cerca se encontraba otra figura. Después de una experiencia semejante, la postura defensiva del espécimen no era sorprendente: aún no podía distinguir entre una nueva amenaza y una presencia que simplemente compartía el lugar.";

    /// <summary>
    /// English opening that Append uses when spanish is false. It comes right after the title and
    /// before the survivor passage.
    /// </summary>
    const string PrefixEn =
        "Before this prison there had been another: a container, walls too close, and scents no creature should have to remember. Acrid had known a metal cage and, for a time, open ground beneath its claws. Freedom did not last. Other beings captured it—creatures with hard limbs and unfamiliar movements—and reduced its body to something that could neither run nor bite nor smell. How much awareness survived is unknown. Only the signs remain: the response of an animal restored to its senses inside another prison.\n\nFor an immeasurable span, its captors kept the body immobile. No prey to pursue. No exit within reach. If memories endured, they were not human sentences. Animals retain traces of pain, danger, and places where escape became impossible. This captivity had taken from Acrid the very ability to respond to its surroundings.\n\nThen containment changed. Disturbances crossed the Void cells, and the organism began to regain its form. Weight returned; then limbs and the feel of ground beneath its claws. Its jaws opened. Air returned, unfamiliar and full of stimuli. Acrid struggled upright, bared its teeth, and growled. Another figure stood nearby. After such captivity, the specimen’s defensive posture was unsurprising: it could not yet distinguish a new captor from someone who merely happened to be present.";

    /// <summary>
    /// Spanish passages keyed by the canonical survivor names that NormalizeBody returns. The
    /// comparer ignores case, so a key saved in any casing, such as "commando", still matches.
    /// NormalizeBody also checks names against this table alone. A survivor left out here is never
    /// recorded, even if En has a passage for it.
    /// </summary>
    static readonly System.Collections.Generic.Dictionary<string, string> Es =
        new System.Collections.Generic.Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase)
    {
    ["Commando"] =
"El soldado alzó ambas pistolas cuando la criatura recién reconstruida avanzó sobre sus cuatro extremidades. El animal enseñó los dientes y se detuvo ante el cañón de las armas.\n—Quieto. No te acerques.\nAcrid respondió con un gruñido y arañó el suelo. Commando retrocedió sin disparar.\n—No quiero hacerte daño. Mantén la distancia.\nEl organismo olfateó el aire y desplazó la mirada hacia una salida luminosa. El soldado reconoció el movimiento y se apartó, dejando libre el paso.\n—Bien. Puedes irte.\nAcrid avanzó sin dejar de vigilarlo. El humano no bajó las armas hasta que la criatura estuvo lejos.",
    ["Huntress"] =
"La cazadora retrocedió con el arco preparado. Observó las mandíbulas, las garras y el cuerpo encorvado del animal. Su experiencia le aconsejaba no acercarse a una criatura acorralada.\n—Tranquilo. No voy a acercarme.\nAcrid gruñó y siguió con la cabeza el movimiento del arco. Huntress dejó espacio entre ambos.\n—Solo quieres salir de aquí, ¿verdad?\nNo hubo respuesta comprensible. El espécimen olfateó una corriente de aire que llegaba desde una abertura. Huntress bajó ligeramente el arco.\n—Adelante.\nLa criatura pasó sin atacarla. Ninguno había iniciado una cacería.",
    ["Bandit"] =
"Un hombre con sombrero giró al escuchar el gruñido. Retrocedió tan rápido que casi perdió el equilibrio.\n—¡Por todos los créditos! ¿De dónde saliste tú?\nAcrid mostró los dientes y olfateó las pertenencias del desconocido.\n—Tranquilo, grandullón. No soy parte del menú.\nUna gota corrosiva cayó cerca de las botas del hombre, que aferró su escopeta.\n—¡Y ni se te ocurra derretirme el abrigo!\nLa criatura inclinó la cabeza. Bandit retrocedió de nuevo.\n—Hagamos un trato: tú te quedas con los bichos y yo con cualquier cosa de valor.\nUn nuevo gruñido fue toda la respuesta.\n—¡Perfecto! Me alegro de que nos entendamos.\nEl animal perdió interés y se alejó. Ningún trato había sido comprendido.",
    ["MUL-T"] =
"Una máquina industrial orientó sus sensores hacia la criatura e inició una evaluación de riesgo. Acrid olfateó el metal y se acercó con cautela.\nBIP-BIP. [Advertencia: organismo desconocido.]\nEl animal acercó el hocico a un sensor. MUL-T retiró una herramienta antes de que entrara en contacto con la saliva corrosiva.\nBIP. [Distancia de seguridad.]\nAcrid respondió con un gruñido y retrocedió. Ambos permanecieron observándose. La unidad señaló con un brazo una abertura luminosa.\nEl animal siguió la dirección del movimiento y detectó una corriente de aire diferente. Se alejó sin tocar la máquina. MUL-T conservó sus registros químicos; Acrid conservó su libertad.",
    ["Engineer"] =
"El ingeniero descubrió al organismo cuando una de sus torretas comenzó a seguirlo. Acrid se encorvó ante el movimiento del arma.\n—Eh... Esto no estaba en los planos.\nLa torreta giró un poco más. Un gruñido profundo sacudió el aire. Engineer activó los controles para evitar un disparo precipitado.\n—No, no. Nada de disparar todavía.\nLa criatura mostró los dientes, pero no avanzó.\n—Tú no me atacas y yo mantengo mis máquinas lejos de ti. ¿De acuerdo?\nAcrid miró hacia la abertura luminosa. El ingeniero mantuvo quietas sus defensas y dejó libre el paso.\n—Eso es. Cada uno por su lado.\nLa criatura se alejó sin comprender las palabras.",
    ["Artificer"] =
"Una exploradora con traje azul levantó una mano al ver las garras del animal. Una llama creció sobre sus dedos y Acrid retrocedió al sentir el calor.\n—No te acerques.\nLa criatura gruñó; una sustancia verde se acumuló entre sus mandíbulas.\n—No quiero hacerte daño, pero puedo defenderme.\nArtificer observó sus movimientos. Aquella criatura parecía más preocupada por mantener distancia que por atacar. Redujo lentamente el fuego.\n—Puedes marcharte. No voy a detenerte.\nEl espécimen olfateó la abertura cercana y avanzó con cautela. La exploradora no lo siguió.",
    ["Mercenary"] =
"Un espadachín levantó su arma al encontrarse frente al organismo. Acrid enseñó los dientes, pero el humano permaneció inmóvil.\nEl animal dio un paso. El filo se elevó apenas. Ninguno atacó.\n—No tienes que pelear.\nLa criatura gruñó y avanzó de lado, tanteando el espacio libre. El hombre bajó lentamente la punta de su espada.\nAcrid volvió la cabeza hacia una abertura luminosa y siguió su camino. Solo entonces el espadachín envainó el arma. Habían evitado un combate sin llegar a entenderse.",
    ["Loader"] =
"Una mujer de enormes guanteletes mecánicos se sorprendió al ver al animal recuperar el equilibrio.\n—¡Vaya! ¡Tú sí que eres grande!\nAcrid gruñó y se aproximó para olfatear el metal. Una gota corrosiva cayó sobre el suelo.\n—¡Espera! ¡Eso no!\nLoader retiró los guanteletes.\n—¡He trabajado demasiado en estas maravillas para que terminen cubiertas de ácido!\nLa criatura mostró los dientes. Ella alzó los brazos, preparada para defenderse, pero no atacó.\n—Tranquilo, grandullón. Yo no quiero pelear.\nAcrid detectó una corriente de aire distinta y se alejó hacia la salida.\n—¡Buen viaje, grandullón!\nNo hubo respuesta.",
    ["Captain"] =
"Un hombre veterano con escopeta observó cómo el animal se levantaba. Mantuvo el arma preparada y retrocedió cuando Acrid abrió las mandíbulas.\n—Con calma...\nEl gruñido resonó entre las estructuras.\n—Está bien. No voy a acercarme.\nLa criatura dio un paso hacia él. Captain se desplazó a un lado sin perder de vista las garras.\n—Mantengamos la distancia.\nAcrid percibió una corriente de aire desde una salida cercana. El hombre siguió su mirada y dejó despejado el camino.\n—¿Quieres salir? No voy a impedírtelo.\nLa criatura pasó con cautela. Captain sostuvo su arma hasta quedar fuera de peligro.",
    ["REX"] =
"Una máquina cubierta de vegetación examinó al organismo recién reconstruido. Acrid captó el olor de una planta viva y avanzó lentamente. La unidad desplazó una herramienta entre las mandíbulas y el cultivo.\n[REX — EVALUACIÓN]\nORGANISMO EXTERNO: DESCONOCIDO\nRIESGO QUÍMICO: ELEVADO\nDIRECTIVA: PRESERVAR EJEMPLAR 01\nAcrid olfateó las hojas desde cierta distancia y dejó escapar un gruñido breve. REX mantuvo la barrera protectora. La criatura no atacó: volvió la cabeza hacia la abertura luminosa y se apartó. La planta permaneció a salvo. No existió reconocimiento confirmado entre ambos.",

    };
    /// <summary>
    /// English passages. They should use the same keys as Es: a key recorded through Es but missing
    /// here makes the English Append return the notes unchanged, because TryGetValue fails.
    /// </summary>
    static readonly System.Collections.Generic.Dictionary<string, string> En =
        new System.Collections.Generic.Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase)
    {
    ["Commando"] =
"The soldier raised both pistols as the newly reconstituted creature advanced on its limbs. The animal bared its teeth and stopped before the weapons.\n“Stay there. Do not come closer.”\nAcrid growled and scratched the floor. Commando stepped back without firing.\n“I do not want to hurt you. Keep your distance.”\nThe organism sniffed the air and looked toward a glowing exit. The soldier noticed and stepped aside.\n“Fine. You can go.”\nAcrid passed, still watching him. The human kept his weapons ready until it was far away.",
    ["Huntress"] =
"The huntress stepped back, bow ready. She studied its jaws, claws, and hunched posture. Experience told her not to approach a cornered animal.\n“Easy. I will not come closer.”\nAcrid growled and tracked the bow with its head. Huntress gave it room.\n“You just want out, do you?”\nNo answer came. The specimen caught a current of air from an opening. Huntress lowered her bow slightly.\n“Go on.”\nThe creature passed without attacking. Neither had started a hunt.",
    ["Bandit"] =
"A man in a hat spun around at the growl and almost stumbled backward.\n“Sweet credits! Where did you come from?”\nAcrid bared its teeth and sniffed his belongings.\n“Easy, big fellow. I am not on the menu.”\nA corrosive drop landed beside his boots. He grabbed his shotgun.\n“And do not melt my coat!”\nThe creature tilted its head. Bandit backed up again.\n“Let us make a deal: you take the monsters, I take anything valuable.”\nAnother growl was the only reply.\n“Perfect! Glad we understand each other.”\nThe animal lost interest and moved away. No bargain had been understood.",
    ["MUL-T"] =
"An industrial machine turned its sensors toward the creature and began a risk assessment. Acrid sniffed the metal and approached cautiously.\nBEEP-BEEP. [Warning: unknown organism.]\nThe animal brought its snout close to a sensor. MUL-T withdrew a tool before corrosive saliva could touch it.\nBEEP. [Safe distance.]\nAcrid growled and stepped back. Both watched one another. The unit pointed an arm toward a glowing opening.\nThe animal followed the gesture, sensed a different current of air, and moved away without touching the machine. MUL-T kept its chemical readings; Acrid kept its freedom.",
    ["Engineer"] =
"The engineer noticed the organism when one of his turrets began tracking it. Acrid hunched at the weapon’s movement.\n“Uh... this was not in the plans.”\nThe turret turned farther. A deep growl echoed. Engineer used his controls to prevent an impulsive shot.\n“No, no. No shooting yet.”\nThe creature bared its teeth but did not advance.\n“You do not attack me, and I keep my machines away. Deal?”\nAcrid looked toward a glowing opening. The engineer held his defenses still and cleared the way.\n“That is it. Separate ways.”\nThe creature departed without understanding his words.",
    ["Artificer"] =
"An explorer in a blue suit raised a hand as she saw the animal’s claws. Flame gathered above her fingers, and Acrid backed away from the heat.\n“Do not come closer.”\nThe creature growled; green fluid gathered between its jaws.\n“I do not want to hurt you, but I can defend myself.”\nArtificer watched it. The creature seemed more intent on keeping its distance than on attacking. She slowly reduced the flame.\n“You may leave. I will not stop you.”\nThe specimen sniffed toward a nearby opening and advanced carefully. The explorer did not follow.",
    ["Mercenary"] =
"A swordsman raised his weapon on encountering the organism. Acrid bared its teeth, but the human stayed still.\nThe animal took one step. The blade rose slightly. Neither attacked.\n“You do not have to fight.”\nThe creature growled and edged sideways, testing the free space. The man slowly lowered the blade.\nAcrid turned toward a glowing opening and moved on. Only then did the swordsman sheath his weapon. They had avoided a fight without understanding each other.",
    ["Loader"] =
"A woman wearing enormous mechanical gauntlets watched the animal regain its balance.\n“Wow! You are a big one!”\nAcrid growled and approached to sniff the metal. A corrosive drop struck the floor.\n“Wait! Not that!”\nLoader drew her gauntlets back.\n“I put too much work into these beauties to cover them in acid!”\nThe creature bared its teeth. She raised her arms, ready to defend herself, but did not strike.\n“Easy, big fellow. I do not want a fight.”\nAcrid sensed a different current of air and moved toward the exit.\n“Safe travels, big fellow!”\nThere was no response.",
    ["Captain"] =
"An older man with a shotgun watched the animal rise. He kept the weapon ready and stepped back when Acrid opened its jaws.\n“Easy now...”\nThe growl echoed through the structures.\n“All right. I am not coming closer.”\nThe creature stepped toward him. Captain moved aside, keeping its claws in view.\n“Let us keep some distance.”\nAcrid caught an air current from a nearby exit. The man followed its gaze and cleared the path.\n“Want out? I will not stop you.”\nThe creature passed warily. Captain kept the weapon ready until it was safely away.",
    ["REX"] =
"A machine covered in vegetation examined the newly restored organism. Acrid caught the scent of a living plant and moved closer. The unit placed a tool between the jaws and the crop.\n[REX — ASSESSMENT]\nEXTERNAL ORGANISM: UNKNOWN\nCHEMICAL RISK: HIGH\nDIRECTIVE: PRESERVE SPECIMEN 01\nAcrid sniffed the leaves from a safe distance and gave a low growl. REX held its protective barrier. The creature did not attack: it turned toward a glowing opening and moved away. The plant remained safe. Neither showed confirmed recognition of the other.",

    };

    /// <summary>
    /// Spanish closing paragraph added after the survivor passage, separated by a blank line.
    /// </summary>
    const string EndingEs =
        "La figura quedó atrás. Acrid percibió una corriente de aire distinta, procedente de una abertura luminosa. Se acercó con cautela, olfateando y observando. Había conocido demasiadas barreras para atravesar una nueva sin desconfiar de ella. Pero nadie lo sujetaba y ninguna garra ajena intentaba devolverlo a su prisión.\n\nEl organismo avanzó hasta el portal y lo atravesó. Al otro lado encontró otro terreno, olores desconocidos y posibles fuentes de alimento. No conocía el nombre de aquel lugar. Su atención se dirigió primero al aire, luego al suelo y finalmente a la distancia abierta frente a él. Bajó la cabeza y comenzó a caminar. Por primera vez desde aquel último cautiverio, podía elegir su propia dirección. Y no parecía interesado en compañía.";

    /// <summary>
    /// English closing paragraph. It is always the last part of the English text that Append adds.
    /// </summary>
    const string EndingEn =
        "The figure remained behind. Acrid sensed a different current of air from a glowing opening. It approached cautiously, sniffing and watching. Too many barriers had taught it to mistrust unfamiliar passages. Yet nothing held it, and no alien claws attempted to return it to its prison.\n\nThe organism moved through the portal. Beyond lay another terrain, strange scents, and possible sources of food. It had no name for this place. Its attention went first to the air, then to the ground, and finally to the open distance ahead. It lowered its head and began to walk. For the first time since its last captivity, it could choose its own direction. It did not seem to want company.";

    /// <summary>
    /// Saves the survivor for a profile, but only the first time. A file that already exists is
    /// never overwritten, so a later call with a different survivor changes nothing. For example,
    /// "MercBody" is saved as the text "Mercenary".
    /// </summary>
    internal static void RecordForProfile(string profileId, string survivorBodyName) {
        // A null or blank profile id gives no usable file name, so nothing is recorded.
        if (string.IsNullOrWhiteSpace(profileId)) return;
        string q = NormalizeBody(survivorBodyName);
        // Bodies that are not in the table are skipped without writing anything. This leaves the
        // profile free, so a later call with a known survivor can still record it.
        if (q == null) return;
        string path = PathForProfile(profileId);
        // This early return is what makes the record write-once. Delete the file if the profile
        // should be recorded again.
        if (System.IO.File.Exists(path)) return;
        // Creates the config subfolders the first time. Directory.CreateDirectory does nothing if
        // they already exist.
        System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(path));
        // Only the canonical key is stored, with no other text. Append reads this exact string
        // back as its lookup key.
        System.IO.File.WriteAllText(path, q, System.Text.Encoding.UTF8);
    }

    /// <summary>
    /// Adds the diary entry to nativeNotes for the first local user, not for a profile passed in.
    /// The entry only appears if that user's profile name matches a profile recorded earlier. Every
    /// failure, whether no user, no file, a read error or an unknown key, returns nativeNotes
    /// unchanged and throws nothing.
    /// </summary>
    internal static string Append(string nativeNotes, bool spanish) {
        string profileId = LocalProfileIdForRecording();
        // LocalProfileIdForRecording returns null when there is no local user or profile, so the
        // notes stay as they are.
        if (string.IsNullOrWhiteSpace(profileId)) return nativeNotes;
        string path = PathForProfile(profileId);
        // A profile with no record yet gets no entry.
        if (!System.IO.File.Exists(path)) return nativeNotes;
        string raw;
        try { raw = System.IO.File.ReadAllText(path).Trim().Trim('\uFEFF'); }
        catch { return nativeNotes; }
        // The language flag picks the passage table, and further down it also picks the matching
        // title, prefix and ending, so all four parts come from the same language.
        System.Collections.Generic.Dictionary<string, string> table = spanish ? Es : En;
        string s;
        // The case-insensitive lookup takes a stored "MUL-T" or "mul-t" alike. Any other content,
        // such as an empty or edited file, means no entry is added.
        if (!table.TryGetValue(raw, out s)) return nativeNotes;
        // The title is the same whichever survivor was recorded; only the middle passage changes.
        string title = spanish ? "Diario II — El hambre de ser libre (USU)" : "Log II — The Hunger to Be Free (USU)";
        // Order of the result: the original notes, a blank line, the title in 18-point bold
        // rich-text tags, the prefix, a blank line, the survivor passage, a blank line and the
        // ending. Each part is separated by "\n\n", so the prefix's own paragraph breaks still
        // show.
        return nativeNotes +
               "\n\n<size=18><b>" + title + "</b></size>\n" +
               (spanish ? PrefixEs : PrefixEn) +
               "\n\n" + s +
               "\n\n" + (spanish ? EndingEs : EndingEn);
    }

    /// <summary>
    /// The profile's name is the id used for both recording and reading, so both sides must pass
    /// the same name to reach the same file. It returns null if the first local user or its profile
    /// is missing.
    /// </summary>
    internal static string LocalProfileIdForRecording() {
        var first = RoR2.LocalUserManager.GetFirstLocalUser();
        return first != null && first.userProfile != null ? first.userProfile.name : null;
    }

    /// <summary>
    /// Turns any profile name into a file name by Base64-encoding its UTF-8 bytes. '/' becomes '_'
    /// and '+' becomes '-', so no path separator can appear, and the '=' padding is removed. For
    /// example, "ab" gives the bytes 0x61 0x62, which encode to "YWI=", so the file is
    /// "acrid-YWI.txt". Names that differ only in case get different files.
    /// </summary>
    static string PathForProfile(string id) {
        string safe = System.Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(id))
            .Replace('/', '_').Replace('+', '-').TrimEnd('=');
        // Files go in a "UniversalSurvivorUnlocks/diaries" folder under the BepInEx config
        // directory. The "acrid-" prefix keeps them apart from other files in that folder.
        return System.IO.Path.Combine(BepInEx.Paths.ConfigPath, "UniversalSurvivorUnlocks", "diaries", "acrid-" + safe + ".txt");
    }

    /// <summary>
    /// Maps a body name to a table key, or returns null. Trace for " Bandit2Body ": trimming gives
    /// "Bandit2Body", dropping the suffix gives "Bandit2", and the alias turns it into "Bandit",
    /// which is in Es. "CommandoBody" becomes "Commando" without any alias.
    /// </summary>
    static string NormalizeBody(string body) {
        // Null or blank input can never match, so it returns null straight away.
        if (string.IsNullOrWhiteSpace(body)) return null;
        string q = body.Trim();
        // Removes a trailing "Body" in any casing, four characters long. An input that is exactly
        // "Body" becomes empty, then fails the key check and returns null.
        if (q.EndsWith("Body", System.StringComparison.OrdinalIgnoreCase)) q = q.Substring(0, q.Length - 4);
        // These checks rename internal names that differ from the table keys. No result is itself
        // another alias, so the order of the checks does not change the outcome.
        if (string.Equals(q, "Toolbot", System.StringComparison.OrdinalIgnoreCase)) q = "MUL-T";
        if (string.Equals(q, "Engi", System.StringComparison.OrdinalIgnoreCase)) q = "Engineer";
        if (string.Equals(q, "Mage", System.StringComparison.OrdinalIgnoreCase)) q = "Artificer";
        if (string.Equals(q, "Merc", System.StringComparison.OrdinalIgnoreCase)) q = "Mercenary";
        if (string.Equals(q, "Bandit2", System.StringComparison.OrdinalIgnoreCase)) q = "Bandit";
        if (string.Equals(q, "Treebot", System.StringComparison.OrdinalIgnoreCase)) q = "REX";
        // The check uses the Es keys alone and returns q in the casing it came in, not the key's
        // casing. A lowercase "commando" is stored as it is and still found later through the
        // case-insensitive comparer.
        return Es.ContainsKey(q) ? q : null;
    }
}
