/*
 * Adds Spanish text and curated lore for one modded survivor, which is recognised by its body name
 * and content pack. When RegisterInstalledLocalization accepts a survivor, it writes fixed Spanish
 * strings to both Spanish locales. It then registers the lore under its own token and adds it as
 * overlays on the lore tokens it gathers by reflection from the survivor definition and body. The
 * Resolve methods read the current language each time they are called, and use the caller's
 * fallback for languages other than Spanish or English. A static set of language:token keys,
 * shared by all calls, stops the same overlay from being added twice.
 */
using System;
using System.Collections.Generic;
using BepInEx.Logging;
using RoR2;

namespace UniversalSurvivorUnlocks
{
    public sealed class SniperClassicDefinition : SurvivorDefinition
    {
        /// <summary>
        /// This token is separate from the survivor's own lore tokens. It gets plain Add
        /// registrations in three languages, and the alias loop skips it so that it never receives
        /// an overlay of itself.
        /// </summary>
        private const string UsUContentLoreToken = "USU_SNIPERCLASSIC_LORE";

        public override string SourceIdentifier => "SniperClassic.content";
        public override string BodyName => "SniperClassicBody";
        public override string DefinitionName => "Sniper Classic";

        /// <summary>
        /// A survivor matches only when all of these hold: it is non-null, it is flagged modded,
        /// its body name equals BodyName ignoring case, and its content pack id equals one of the
        /// two accepted ids ignoring case.
        /// </summary>
        public override bool Matches(SurvivorInfo survivor)
        {
            if (survivor == null || !survivor.IsModded || !string.Equals(survivor.BodyName, BodyName, StringComparison.OrdinalIgnoreCase)) return false;
            // A null pack id becomes the empty string, which matches neither accepted id, so a
            // survivor with no pack id is rejected.
            var pack = survivor.ContentPackIdentifier ?? "";
            return string.Equals(pack, "SniperClassic.content", StringComparison.OrdinalIgnoreCase) ||
                   string.Equals(pack, "com.examplemodder.SniperClassic", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Matches is checked again here, so a call for any other survivor does nothing. Repeated
        /// calls add the same plain tokens again. Alias overlays do not pile up, because
        /// RegisterNativeAlias remembers each language:token pair it has handled.
        /// </summary>
        public override void RegisterInstalledLocalization(SurvivorInfo survivor, ManualLogSource logger)
        {
            if (!Matches(survivor)) return;
            RegisterSniperSpanishTokens();
            RegisterCuratedLore(survivor, logger);
            UsuLog.Verbose(logger, "[SNIPER LOCALIZATION] es-419/es-ES | identidad + vista general + habilidades base y alternativas + 4 keywords + skins + 3 desbloqueables originales | Body: SniperClassicBody | Original individual conservado.");
        }

        /// <summary>
        /// Every entry goes through RegisterSpanishToken, so each text is written to both es-419
        /// and es-ES. No English token is registered in this method.
        /// </summary>
        private static void RegisterSniperSpanishTokens()
        {
            RegisterSpanishToken("SNIPERCLASSIC_BODY_NAME", "Sniper");
            RegisterSpanishToken("SNIPERCLASSIC_BODY_SUBTITLE", "Ojo de halcón");
            // The description token reuses SpanishOverview, so this token and ResolveDescription
            // under a Spanish language return the same text.
            RegisterSpanishToken("SNIPERCLASSIC_DESCRIPTION", SpanishOverview);
            RegisterSpanishToken("SNIPERCLASSIC_OUTRO_FLAVOR", "...y así se marcharon, sin prestar atención a lo que oían.");
            RegisterSpanishToken("SNIPERCLASSIC_MAIN_ENDING_ESCAPE_FAILURE_FLAVOR", "...y así desaparecieron, sin que nadie los recordara.");

            // Skill entries come in name and description pairs. The style tags inside the
            // descriptions mark damage, utility and health wording.
            RegisterSpanishToken("SNIPERCLASSIC_PRIMARY_NAME", "Disparo de precisión");
            RegisterSpanishToken("SNIPERCLASSIC_PRIMARY_DESCRIPTION", "Dispara un proyectil penetrante que inflige <style=cIsDamage>430 % de daño</style>. Tras disparar, <style=cIsUtility>recarga</style> para obtener hasta <style=cIsDamage>1,5× de daño adicional</style> si sincronizas la recarga correctamente.");
            RegisterSpanishToken("SNIPERCLASSIC_RELOAD_NAME", "Recargar");
            RegisterSpanishToken("SNIPERCLASSIC_RELOAD_DESCRIPTION", "Recarga tu arma.");

            RegisterSpanishToken("SNIPERCLASSIC_PRIMARY_ALT_NAME", "Marca");
            RegisterSpanishToken("SNIPERCLASSIC_PRIMARY_ALT_DESCRIPTION", "Dispara una ráfaga de <style=cIsDamage>5 proyectiles penetrantes</style> que infligen <style=cIsDamage>360 % de daño</style>. Después, <style=cIsUtility>recarga</style> en el momento preciso para <style=cIsUtility>reducir el tiempo de recarga de Spotter</style>.");

            RegisterSpanishToken("SNIPERCLASSIC_PRIMARY_ALT2_NAME", "Impacto contundente");
            RegisterSpanishToken("SNIPERCLASSIC_PRIMARY_ALT2_DESCRIPTION", "Dispara un proyectil de <style=cIsDamage>mortero</style> que inflige <style=cIsDamage>540 % de daño</style>. Tras disparar, <style=cIsUtility>recarga</style> para obtener hasta <style=cIsDamage>1,5× de daño adicional</style> si sincronizas la recarga correctamente.");
            RegisterSpanishToken("SNIPERCLASSIC_SECONDARY_NAME", "Puntería firme");
            RegisterSpanishToken("SNIPERCLASSIC_SECONDARY_DESCRIPTION", "Activa la <style=cIsUtility>mira telescópica</style> y <style=cIsDamage>carga</style> tu arma hasta infligir <style=cIsDamage>3× de daño</style>. Con la carga completa puedes apuntar a los <style=cIsDamage>puntos débiles</style>.");
            RegisterSpanishToken("SNIPERCLASSIC_UTILITY_NAME", "Entrenamiento de combate");
            RegisterSpanishToken("SNIPERCLASSIC_UTILITY_DESCRIPTION", "Vuélvete <style=cIsUtility>invisible</style>, rueda una distancia corta y <style=cIsUtility>recarga</style> tu arma.");
            RegisterSpanishToken("SNIPERCLASSIC_UTILITY_BACKFLIP_NAME", "Entrenamiento militar");
            RegisterSpanishToken("SNIPERCLASSIC_UTILITY_BACKFLIP_DESCRIPTION", "<style=cIsDamage>Aturde</style>. Da una voltereta hacia atrás en el aire y <style=cIsUtility>recarga</style> tu arma.");

            // The SCEPTER variants use the same wording as their base skills and differ only in
            // the quoted percentages: 50 % against 100 %, and 7×100 % against 7×200 %.
            RegisterSpanishToken("SNIPERCLASSIC_SPECIAL_NAME", "Spotter: RETROALIMENTACIÓN");
            RegisterSpanishToken("SNIPERCLASSIC_SPECIAL_DESCRIPTION", "<style=cIsDamage>Analiza</style> a un enemigo. Al golpearlo por más del <style=cIsDamage>1000 % de daño</style>, electrocuta a los enemigos cercanos por el <style=cIsDamage>50 % del daño total</style>. Después, <style=cIsHealth>Spotter debe recargarse</style>.");
            RegisterSpanishToken("SNIPERCLASSIC_SPECIAL_SCEPTER_NAME", "Spotter: SOBRECARGA");
            RegisterSpanishToken("SNIPERCLASSIC_SPECIAL_SCEPTER_DESCRIPTION", "<style=cIsDamage>Analiza</style> a un enemigo. Al golpearlo por más del <style=cIsDamage>1000 % de daño</style>, electrocuta a los enemigos cercanos por el <style=cIsDamage>100 % del daño total</style>. Después, <style=cIsHealth>Spotter debe recargarse</style>.");
            RegisterSpanishToken("SNIPERCLASSIC_SPECIAL_ALT_NAME", "Spotter: DISTRACCIÓN");
            RegisterSpanishToken("SNIPERCLASSIC_SPECIAL_ALT_DESCRIPTION", "<style=cIsDamage>Analiza</style> a un enemigo durante <style=cIsUtility>7 s</style>, distrae a los enemigos cercanos y causa <style=cIsDamage>7×100 % de daño</style> al objetivo.");
            RegisterSpanishToken("SNIPERCLASSIC_SPECIAL_ALT_SCEPTER_NAME", "Spotter: RÁFAGA");
            RegisterSpanishToken("SNIPERCLASSIC_SPECIAL_ALT_SCEPTER_DESCRIPTION", "<style=cIsDamage>Analiza</style> a un enemigo durante <style=cIsUtility>7 s</style>, distrae a los enemigos cercanos y causa <style=cIsDamage>7×200 % de daño</style> al objetivo.");

            // Keyword entries put a name-styled title and a sub-styled body into one string. Both
            // spans must close in order, as written here.
            RegisterSpanishToken("KEYWORD_SNIPERCLASSIC_WEAKPOINT", "<style=cKeywordName>Punto débil</style><style=cSub>Algunas partes de los enemigos contienen <style=cIsDamage>puntos débiles</style>. Acertar en uno de ellos inflige <style=cIsDamage>50 % más de daño</style>.</style>");
            RegisterSpanishToken("KEYWORD_SNIPERCLASSIC_OVERCHARGE", "<style=cKeywordName>Sobrecarga</style><style=cSub>Las cargas adicionales de la <style=cIsUtility>habilidad secundaria</style> permiten seguir cargando el arma por encima del máximo para causar más daño.</style>");
            RegisterSpanishToken("KEYWORD_SNIPERCLASSIC_ANALYZED", "<style=cKeywordName>Analizado</style><style=cSub>Reduce la <style=cIsUtility>velocidad de movimiento un 40 %</style> y la <style=cIsDamage>armadura en 30</style>.</style>");
            RegisterSpanishToken("KEYWORD_SNIPERCLASSIC_MORTAR", "<style=cKeywordName>Mortero</style><style=cSub>Proyectil explosivo cuyo radio de explosión aumenta con la distancia recorrida.</style>");

            RegisterSpanishToken("SNIPERCLASSIC_MASTERY_SKIN_NAME", "Agente");
            RegisterSpanishToken("SNIPERCLASSIC_GRANDMASTERY_SKIN_NAME", "Expedición");

            // Unlock entries come in threes: achievement name, achievement description and
            // unlockable name. The character unlock name is the same text as the Spanish fallback
            // in ResolveOriginalMissionName.
            RegisterSpanishToken("SNIPERCLASSIC_CHARACTERUNLOCKABLE_ACHIEVEMENT_NAME", "¡Detectado!");
            RegisterSpanishToken("SNIPERCLASSIC_CHARACTERUNLOCKABLE_ACHIEVEMENT_DESC", "Repara un dron de equipo usando un Escáner de radar.");
            RegisterSpanishToken("SNIPERCLASSIC_CHARACTERUNLOCKABLE_UNLOCKABLE_NAME", "¡Detectado!");

            RegisterSpanishToken("SNIPERCLASSIC_MASTERYUNLOCKABLE_ACHIEVEMENT_NAME", "Sniper: Maestría");
            RegisterSpanishToken("SNIPERCLASSIC_MASTERYUNLOCKABLE_ACHIEVEMENT_DESC", "Como Sniper, completa el juego u oblítérate en dificultad Monzón.");
            RegisterSpanishToken("SNIPERCLASSIC_MASTERYUNLOCKABLE_UNLOCKABLE_NAME", "Sniper: Maestría");

            RegisterSpanishToken("SNIPERCLASSIC_GRANDMASTERYUNLOCKABLE_ACHIEVEMENT_NAME", "Sniper: Gran maestría");
            RegisterSpanishToken("SNIPERCLASSIC_GRANDMASTERYUNLOCKABLE_ACHIEVEMENT_DESC", "Como Sniper, completa el juego u oblítérate en Eclipse o Tifón. <color=#8888>(Tifón requiere Starstorm 2).</color>");
            RegisterSpanishToken("SNIPERCLASSIC_GRANDMASTERYUNLOCKABLE_UNLOCKABLE_NAME", "Sniper: Gran maestría");
        }

        /// <summary>
        /// ResolveDescription returns the built-in overview for any language name that starts with
        /// es or en. Any other language gets the caller's fallback, and a null fallback becomes the
        /// empty string.
        /// </summary>
        public override string ResolveDescription(SurvivorContentProfile profile, string fallback)
        {
            if (IsSpanish()) return SpanishOverview;
            if (IsEnglish()) return EnglishOverview;
            return fallback ?? "";
        }

        /// <summary>
        /// ResolveLore uses the same language order as ResolveDescription. Languages other than
        /// Spanish and English keep whatever lore the caller passes, and a null fallback gives the
        /// empty string.
        /// </summary>
        public override string ResolveLore(SurvivorContentProfile profile, string fallback)
        {
            if (IsSpanish()) return SpanishLore;
            if (IsEnglish()) return EnglishLore;
            return fallback ?? "";
        }

        /// <summary>
        /// The method registers the lore twice over: once under the separate token, and once as
        /// overlays on every lore token the survivor may really look up. Those are the two fixed
        /// names plus names gathered from the survivor definition and body prefab. The log line
        /// records which candidates were tried and how many went through the alias loop.
        /// </summary>
        private static void RegisterCuratedLore(SurvivorInfo survivor, ManualLogSource logger)
        {
            // This uses plain Add for the separate token, but the native tokens below use
            // AddOverlay, so they can be overridden even though the survivor's pack already owns
            // them.
            R2API.LanguageAPI.Add(UsUContentLoreToken, SpanishLore, "es-419");
            R2API.LanguageAPI.Add(UsUContentLoreToken, SpanishLore, "es-ES");
            R2API.LanguageAPI.Add(UsUContentLoreToken, EnglishLore, "en");

            // The set ignores case, so a derived name such as SNIPERCLASSIC_BODY_LORE that differs
            // only in case from a seed is kept once.
            var candidates = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
            {
                "SNIPERCLASSIC_BODY_LORE",
                "SNIPERCLASSIC_LORE"
            };

            // With a null survivor or a null survivor definition, only the two seed names are
            // tried.
            var survivorDef = survivor != null ? survivor.SurvivorDef : null;
            if (survivorDef != null)
            {
                // The display name token is turned into a lore name. For example,
                // SNIPERCLASSIC_BODY_NAME loses its five-character _NAME suffix and becomes
                // SNIPERCLASSIC_BODY_LORE.
                AddDerivedLoreToken(candidates, ReadStringMember(survivorDef, "displayNameToken"));

                // If the prefab or its CharacterBody is missing, body stays null. ReadStringMember
                // then returns the empty string, and both Add helpers ignore it.
                var body = survivorDef.bodyPrefab != null ? survivorDef.bodyPrefab.GetComponent<CharacterBody>() : null;
                AddDerivedLoreToken(candidates, ReadStringMember(body, "baseNameToken"));

                // Any loreToken member found is taken as it stands instead of being derived from a
                // name.
                AddDirectLoreToken(candidates, ReadStringMember(survivorDef, "loreToken"));
                AddDirectLoreToken(candidates, ReadStringMember(body, "loreToken"));
            }

            // registered counts tokens, not languages. A token is counted even when its three
            // alias calls were skipped as duplicates or failed.
            int registered = 0;
            foreach (var token in candidates)
            {
                // Blank entries and the separate token itself are skipped, so that token keeps the
                // value set by plain Add.
                if (string.IsNullOrWhiteSpace(token) || string.Equals(token, UsUContentLoreToken, StringComparison.OrdinalIgnoreCase)) continue;
                RegisterNativeAlias(token, SpanishLore, "es-419", logger);
                RegisterNativeAlias(token, SpanishLore, "es-ES", logger);
                RegisterNativeAlias(token, EnglishLore, "en", logger);
                registered++;
            }

            UsuLog.Verbose(logger, "[SNIPER LORE USU] Registrado token independiente: USU_SNIPERCLASSIC_LORE | alias nativos candidatos: " + string.Join(",", candidates) + " | total: " + registered + " | sin alterar desbloqueos ni estado del Diario.");
        }

        /// <summary>
        /// Each language:token pair is tried at most once while it succeeds. The key goes into the
        /// shared set before the call, and it is removed again if the call throws, so a later call
        /// can retry.
        /// </summary>
        private static void RegisterNativeAlias(string token, string value, string language, ManualLogSource logger)
        {
            // For example, language es-419 and token SNIPERCLASSIC_LORE give the key
            // es-419:SNIPERCLASSIC_LORE. The set ignores case, so the same token in another case
            // counts as a duplicate.
            string key = language + ":" + token;
            if (!RegisteredCuratedLoreOverlays.Add(key)) return;

            try
            {
                // Each overlay that is returned is stored in the static list, so it stays
                // referenced for as long as the type is loaded.
                var overlay = R2API.LanguageAPI.AddOverlay(token, value, language);
                if (overlay != null) CuratedNativeLoreOverlays.Add(overlay);
            }
            catch (Exception exception)
            {
                // The key is removed before logging, so a failed pair is not recorded as done.
                RegisteredCuratedLoreOverlays.Remove(key);
                logger?.LogWarning("[SNIPER LORE USU] No fue posible registrar " + token + " (" + language + "): " + exception.Message);
            }
        }

        /// <summary>
        /// Only a non-blank value with no space in it is accepted, and the stored value is trimmed.
        /// </summary>
        private static void AddDirectLoreToken(HashSet<string> candidates, string token)
        {
            if (!string.IsNullOrWhiteSpace(token) && token.IndexOf(' ') < 0) candidates.Add(token.Trim());
        }

        /// <summary>
        /// Only the names ending in _NAME or _DISPLAYNAME produce a candidate. A name ending in
        /// _DISPLAYNAME does not also end in _NAME, because its last five characters are YNAME. So
        /// at most one branch adds a candidate, and PLAYER_DISPLAYNAME with 12 characters cut gives
        /// PLAYER_LORE.
        /// </summary>
        private static void AddDerivedLoreToken(HashSet<string> candidates, string nameToken)
        {
            if (string.IsNullOrWhiteSpace(nameToken)) return;
            if (nameToken.EndsWith("_NAME", StringComparison.OrdinalIgnoreCase))
                candidates.Add(nameToken.Substring(0, nameToken.Length - 5) + "_LORE");
            if (nameToken.EndsWith("_DISPLAYNAME", StringComparison.OrdinalIgnoreCase))
                candidates.Add(nameToken.Substring(0, nameToken.Length - 12) + "_LORE");
        }

        /// <summary>
        /// The caller's name is kept unless it is blank. A blank name gets the built-in unlock name
        /// in Spanish or English. This choice covers only es and otherwise uses English, so unlike
        /// the other Resolve methods it never returns the fallback here.
        /// </summary>
        public override string ResolveOriginalMissionName(SurvivorContentProfile profile, string fallback)
        {
            if (!string.IsNullOrWhiteSpace(fallback)) return fallback;
            return IsSpanish() ? "¡Detectado!" : "Spotted!";
        }

        /// <summary>
        /// The caller's description is passed through, and null becomes the empty string.
        /// </summary>
        public override string ResolveOriginalMissionDescription(SurvivorContentProfile profile, string fallback)
        {
            return fallback ?? "";
        }

        /// <summary>
        /// ReadStringMember looks up the member by name on the runtime type, public or not. It
        /// checks fields first and then properties. A missing member, a null or non-string value,
        /// or any exception during the lookup or the read all return the empty string, so the
        /// callers never see null.
        /// </summary>
        private static string ReadStringMember(object instance, string member)
        {
            if (instance == null) return "";
            try
            {
                var field = instance.GetType().GetField(member, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
                if (field != null) return field.GetValue(instance) as string ?? "";
                var property = instance.GetType().GetProperty(member, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
                // Indexed properties are skipped, because reading them would need arguments.
                if (property != null && property.GetIndexParameters().Length == 0) return property.GetValue(instance, null) as string ?? "";
            }
            catch { }
            return "";
        }

        /// <summary>
        /// Both checks read the current language each time they run, so the Resolve methods follow
        /// a language change at runtime. Both es-419 and es-ES count as Spanish.
        /// </summary>
        private static bool IsSpanish() => (Language.currentLanguageName ?? "").StartsWith("es", StringComparison.OrdinalIgnoreCase);
        private static bool IsEnglish() => (Language.currentLanguageName ?? "").StartsWith("en", StringComparison.OrdinalIgnoreCase);

        /// <summary>
        /// Blank tokens and blank translations are dropped. Each accepted pair is written to both
        /// Spanish locales, so those two locales always show the same text.
        /// </summary>
        private static void RegisterSpanishToken(string token, string translation)
        {
            if (string.IsNullOrWhiteSpace(token) || string.IsNullOrWhiteSpace(translation)) return;
            R2API.LanguageAPI.Add(token, translation, "es-419");
            R2API.LanguageAPI.Add(token, translation, "es-ES");
        }
        /// <summary>
        /// These fields point at the holder classes, so the text lives in one place, and the
        /// Matches-based registration and the Resolve methods return the same strings.
        /// </summary>
        private static readonly string SpanishOverview = SniperClassicLocalization.SpanishOverview;
        private static readonly string EnglishOverview = SniperClassicLocalization.EnglishOverview;

        private static readonly string SpanishLore = SniperClassicLore.SpanishLore;

        private static readonly string EnglishLore = SniperClassicLore.EnglishLore;

        /// <summary>
        /// This list holds every overlay returned by RegisterNativeAlias. It is static, so it is
        /// shared across all calls.
        /// </summary>
        private static readonly List<object> CuratedNativeLoreOverlays = new List<object>();
        /// <summary>
        /// This set holds the language:token keys that have already been handled. It ignores case
        /// and is shared by every call to RegisterNativeAlias.
        /// </summary>
        private static readonly HashSet<string> RegisteredCuratedLoreOverlays = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
    }
    /// <summary>
    /// This class holds the overview shown by the description token and by ResolveDescription. Each
    /// version is a summary followed by four tip paragraphs that come after a color tag.
    /// </summary>
    internal static class SniperClassicLocalization
    {
        internal static readonly string SpanishOverview =
"Sniper es un superviviente de largo alcance especializado en disparos potentes y ataques cargados. Su dron Spotter permite analizar objetivos y aprovechar la potencia de sus disparos contra grupos de enemigos." +
"<color=#CCD3E0>" +
"\n\n< ! > Apunta con calma a los objetivos de mayor prioridad; cada disparo cuenta." +
"\n\n< ! > Coordina tus ataques con Spotter para extender la presión a los enemigos cercanos." +
"\n\n< ! > Aprovecha la recarga activa de tu arma y practica su sincronización antes de entrar en combate." +
"\n\n< ! > Mantén la distancia, reposiciónate y utiliza tus herramientas defensivas para proteger tus líneas de tiro.";
        internal static readonly string EnglishOverview =
            "Sniper is a long-range survivor focused on powerful shots and charged attacks. His Spotter drone can analyze targets, allowing heavy attacks to pressure nearby enemies." +
            "<color=#CCD3E0>" +
            "\n\n< ! > Prioritize dangerous targets and aim carefully; every shot matters." +
            "\n\n< ! > Coordinate your attacks with Spotter to pressure enemies near your target." +
            "\n\n< ! > Practice active reloading to maintain damage during extended fights." +
            "\n\n< ! > Keep your distance, reposition, and use your defensive tools to protect your firing lanes.";
    }
    /// <summary>
    /// This class holds the lore text, which is registered under the separate token and as overlays
    /// on the native lore tokens. ResolveLore also returns it directly.
    /// </summary>
    internal static class SniperClassicLore
    {
        internal static readonly string SpanishLore =
"Franco aprendió a disparar mucho antes de subir a bordo del UES Contact Light. En los campos de entrenamiento decían que tenía un don: podía distinguir un movimiento a cientos de metros, aguantar la respiración mientras todos perdían la calma y encontrar el punto exacto donde una bala bastaba. A él nunca le gustó llamarlo un don. Prefería pensar que los demás se apresuraban demasiado.\n\nEn el Contact Light, su puesto estaba lejos de los demás. Mientras los técnicos reparaban máquinas y la tripulación discutía rutas, él vigilaba pasillos vacíos a través de la mira de su rifle. Un pequeño dron de reconocimiento lo acompañaba en aquellas guardias. Franco protestaba por el ruido de sus motores, pero jamás lo enviaba de regreso al hangar.\n\nCuando la nave cayó sobre Petrichor V, la paciencia dejó de ser una virtud y se convirtió en lo único que le permitía seguir vivo. El bosque ocultaba depredadores, las ruinas parecían observarlo y, en la distancia, una figura inmensa se movía entre relámpagos. La llamaban Providence. Franco la tuvo en su mira una vez. Recordaba la presión del gatillo y, después, un instante de oscuridad que nunca consiguió ordenar en su memoria.\n\nDe aquella batalla conservaba fragmentos: el metal de HAN-D golpeando el suelo, una voz que le ordenaba cambiar de objetivo, su propio rifle apuntando hacia donde no debía. Había disparado contra alguien que luchaba a su lado. Peor aún, había destruido al dron que intentaba acercársele. A veces aseguraba que Providence le había arrebatado la voluntad. Otras veces, cuando nadie lo escuchaba, no parecía tan convencido.\n\nTiempo después, otros supervivientes encontraron a Franco en una ladera pedregosa. No pidió comida ni explicó cómo había sobrevivido. Solo preguntó si alguno tenía piezas de una unidad de reconocimiento. Con ellas montó un nuevo acompañante: Spotter. El pequeño aparato seguía a los enemigos, descubría sus puntos débiles y emitía un zumbido parecido al del dron que había perdido. Franco fingía que no notaba la semejanza.\n\nLa primera vez que combatió junto al grupo, aguardó hasta que una criatura enorme se interpuso entre ellos y el teletransportador. Los demás descargaron sus armas. Franco se arrodilló, ajustó la mira y esperó. Un destello marcó el objetivo. Disparó una sola vez; luego recargó con la precisión de quien intenta corregir un error cometido hace mucho tiempo.\n\nNadie vio exactamente dónde impactó la bala, pero la criatura cayó y los demás pudieron avanzar. Uno de los supervivientes le dio las gracias. Franco asintió, recogió su rifle y miró de reojo a Spotter, que permanecía suspendido a su lado.\n\nTodavía no sabía si aquel planeta le concedería una segunda oportunidad. Solo sabía que, cuando llegara el próximo momento de apretar el gatillo, la decisión tendría que ser suya.";

        internal static readonly string EnglishLore =
"Franco learned to shoot long before he boarded the UES Contact Light. At the training ranges, they said he had a gift: he could distinguish movement hundreds of meters away, hold his breath while everyone else lost their nerve, and find the exact point where a single bullet was enough. He never liked calling it a gift. He preferred to think that other people simply rushed too much.\n\nAboard the Contact Light, his post was far from the others. While technicians repaired machines and the crew argued over routes, he watched empty corridors through his rifle scope. A small reconnaissance drone accompanied him on those shifts. Franco complained about the whine of its motors, but he never sent it back to the hangar.\n\nWhen the ship fell onto Petrichor V, patience stopped being a virtue and became the only thing keeping him alive. The forest hid predators, the ruins seemed to watch him, and in the distance an immense figure moved among flashes of lightning. They called it Providence. Franco had it in his sights once. He remembered the pressure on the trigger and, afterward, an instant of darkness he could never put in order.\n\nHe kept only fragments of that battle: the sound of HAN-D's metal body striking the ground, a voice ordering him to change targets, his own rifle aimed where it should never have been. He had fired at someone fighting on his side. Worse, he had destroyed the drone that had tried to reach him. Sometimes he insisted that Providence had stolen his will. At other times, when nobody could hear him, he did not sound so certain.\n\nMuch later, other survivors found Franco on a rocky slope. He asked for neither food nor a chance to explain how he had survived. He only wanted to know whether anyone had parts from a reconnaissance unit. With them, he assembled a new companion: Spotter. The little machine tracked enemies, exposed their weak points, and produced a hum much like the drone he had lost. Franco pretended not to notice the resemblance.\n\nThe first time he fought alongside the group, he waited until a massive creature stood between them and the teleporter. The others opened fire. Franco knelt, adjusted his scope, and waited. A flash marked the target. He fired once, then reloaded with the precision of someone trying to correct a mistake made long ago.\n\nNo one saw exactly where the bullet struck, but the creature fell and the others could advance. One survivor thanked him. Franco nodded, retrieved his rifle, and glanced at Spotter, still hovering beside him.\n\nHe did not yet know whether this planet would grant him a second chance. He only knew that when the next moment came to pull the trigger, the choice would have to be his.";
    }
}
