#nullable disable
using System;
using System.Collections.Generic;
using System.IO;
using R2API;
using R2API.Networking.Interfaces;
using RoR2;
using RoR2.ContentManagement;
using UnityEngine;
using UnityEngine.Networking;

namespace UniversalSurvivorUnlocks
{
    /// <summary>
    /// Server and client side of the victory tracking. It owns the event subscriptions and the
    /// flag-file paths for Diary II and Mod Diary I.
    /// </summary>
    internal static class USUVanillaDiaryVictoryTracker
    {
        /// <summary>
        /// Guards Initialize so a second call does not subscribe the event handlers again, which
        /// would write or send everything twice.
        /// </summary>
        private static bool installed;
        private static BepInEx.Logging.ManualLogSource logger;
        /// <summary>
        /// Prefab names treated as vanilla. The comparer ignores case, so "commandobody" also
        /// counts. Membership decides whether a victory goes to Diary II or to Mod Diary I.
        /// </summary>
        private static readonly HashSet<string> Vanilla = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "CommandoBody", "HuntressBody", "Bandit2Body", "ToolbotBody", "EngiBody", "MageBody", "MercBody", "TreebotBody", "LoaderBody", "CrocoBody", "CaptainBody"
        };

        /// <summary>
        /// Must run once before any run ends. Until it runs, no victory or unlock is recorded and
        /// no lore lookup is rewritten.
        /// </summary>
        internal static void Initialize(BepInEx.Logging.ManualLogSource log)
        {
            if (installed) return;
            installed = true;
            logger = log;
            // Installs the lore lookup hook together with the trackers, so the flags written here
            // are read back by the same load path.
            USUVanillaNativeLogbookBridge.Initialize();
            Run.onServerGameOver += OnServerGameOver;
            UserProfile.onUnlockableGranted += OnUnlockableGranted;
        }

        /// <summary>
        /// When a local profile gains Acrid, Artificer, Bandit, Loader or REX, that survivor's
        /// diary records the body the player was using.
        /// </summary>
        private static void OnUnlockableGranted(UserProfile profile, UnlockableDef unlockable)
        {
            // A profile with a blank name has no flag folder to write into, so the event is
            // ignored.
            if (profile == null || unlockable == null || string.IsNullOrWhiteSpace(profile.name)) return;
            // The first survivor whose unlockable is the one just granted gives the unlocked
            // body's prefab name. Unlocks that belong to no survivor return below.
            string unlocked = null;
            foreach (var def in SurvivorCatalog.survivorDefs)
                if (def != null && def.unlockableDef == unlockable && def.bodyPrefab != null) { unlocked = def.bodyPrefab.name; break; }
            if (unlocked == null) return;
            string player = null;
            // Finds the body prefab of the player whose local profile got the unlock. The inner
            // break only ends the scan of masters, so if several local users share this profile,
            // the last one matched sets the player.
            foreach (LocalUser user in LocalUserManager.readOnlyLocalUsersList)
            {
                if (user == null || user.userProfile != profile || user.currentNetworkUser == null) continue;
                foreach (var controller in PlayerCharacterMasterController.instances)
                {
                    var master = controller?.master;
                    if (master == null || master.bodyPrefab == null || MissionPlayerIdentity.GetNetworkUser(master) != user.currentNetworkUser) continue;
                    // Prefab names on masters may carry the "(Clone)" suffix, which is removed so
                    // that, for example, "MercBody(Clone)" is recorded as "MercBody".
                    player = master.bodyPrefab.name.Replace("(Clone)", "");
                    break;
                }
            }
            if (string.IsNullOrWhiteSpace(player)) return;
            // Only these five unlocked bodies have a diary. An unlock normalised from "BanditBody"
            // also reaches the Bandit case, and any other survivor's unlock is dropped.
            switch (NormalizeBody(unlocked))
            {
                case "CrocoBody": AcridUSUDiary.RecordForProfile(profile.name, player); break;
                case "MageBody": ArtificerUSUDiary.RecordForProfile(profile.name, player); break;
                case "Bandit2Body": BanditUSUDiary.RecordForProfile(profile.name, player); break;
                case "LoaderBody": LoaderUSUDiary.RecordForProfile(profile.name, player); break;
                case "TreebotBody": RexUSUDiary.RecordForProfile(profile.name, player); break;
            }
        }

        /// <summary>
        /// Maps only "BanditBody" (any case) to "Bandit2Body" and returns every other value
        /// unchanged, null included. This lets both names share one flag file and one catalog
        /// entry.
        /// </summary>
        internal static string NormalizeBody(string body)
            => string.Equals(body, "BanditBody", StringComparison.OrdinalIgnoreCase) ? "Bandit2Body" : body;

        /// <summary>
        /// An ending counts if the moon-escape matcher accepts it or if its cached name contains
        /// "Obliter" in any case. A name such as "ObliterationEnding" would therefore pass, while a
        /// null name becomes "" and fails.
        /// </summary>
        internal static bool IsValidEnding(GameEndingDef ending)
        {
            if (ending == null) return false;
            if (MoonEscapeEndingMatcher.IsMoonEscape(ending)) return true;
            string name = ending.cachedName ?? "";
            return name.IndexOf("Obliter", StringComparison.OrdinalIgnoreCase) >= 0;
        }

        private static void OnServerGameOver(Run run, GameEndingDef ending)
        {
            // Runs only on the server, so each ending is judged once and sent from one place.
            if (!(NetworkServer.active && run != null) || !IsValidEnding(ending)) return;
            // The set makes sure each network user gets at most one message, even if several
            // player masters resolve to the same user.
            var recipients = new HashSet<NetworkUser>();
            foreach (var controller in PlayerCharacterMasterController.instances)
            {
                var master = controller?.master;
                if (master == null) continue;
                var user = MissionPlayerIdentity.GetNetworkUser(master);
                if (user == null || !recipients.Add(user)) continue;
                var body = master.GetBody();
                string bodyName = body != null ? body.baseNameToken : null;
                string prefabName = master.bodyPrefab != null ? master.bodyPrefab.name : "";
                // The flag name comes from the master's body prefab with "(Clone)" removed and
                // Bandit normalised. A master without a prefab gives "" and is skipped.
                string normalized = NormalizeBody(prefabName.Replace("(Clone)", ""));
                if (string.IsNullOrWhiteSpace(normalized)) continue;
                // Clients learn about the victory only through this message, since the flag files
                // live on each machine.
                new USUVanillaDiaryVictoryMessage(user.gameObject, normalized).Send(R2API.Networking.NetworkDestination.Clients);
                // Also applies the victory on the server itself, so local users on the host get
                // their flags here.
                ApplyToLocalUser(user.gameObject, normalized);
            }
        }

        /// <summary>
        /// Called on the server and from the network message. It matches the recipient against each
        /// local user's network user object, so only the machine that owns that player writes the
        /// flag.
        /// </summary>
        internal static void ApplyToLocalUser(GameObject recipient, string bodyName)
        {
            bodyName = NormalizeBody(bodyName);
            // A null recipient, for example one the client could not resolve, or a blank body name
            // makes this a no-op.
            if (recipient == null || string.IsNullOrWhiteSpace(bodyName)) return;
            foreach (LocalUser user in LocalUserManager.readOnlyLocalUsersList)
            {
                if (user == null || user.userProfile == null || user.currentNetworkUser == null) continue;
                if (user.currentNetworkUser.gameObject != recipient) continue;
                string profileId = user.userProfile.name;
                // Returns instead of continuing, so a matched user with a blank profile name also
                // stops the scan of any later local users.
                if (string.IsNullOrWhiteSpace(profileId)) return;
                if (Vanilla.Contains(bodyName))
                {
                    MarkDiaryII(profileId, bodyName);
                    // A Captain victory also unlocks Log III, which AppendForBody shows for every
                    // vanilla survivor.
                    if (bodyName == "CaptainBody") VanillaBroadcastUSUDiary.RecordCaptainVictory(profileId);
                }
                else
                {
                    MarkModDiaryI(profileId, bodyName);
                }
            }
        }

        /// <summary>
        /// Checks only the first local user's profile, so in split-screen the other profiles' flags
        /// are not consulted for lore text.
        /// </summary>
        internal static bool IsDiaryIIUnlockedForLocalProfile(string body)
        {
            var user = LocalUserManager.GetFirstLocalUser();
            string profile = user?.userProfile?.name;
            if (string.IsNullOrWhiteSpace(profile)) return false;
            // Body names are normalised the same way as when writing, so asking for "BanditBody"
            // finds a flag written as "Bandit2Body".
            return File.Exists(DiaryIIPath(profile, NormalizeBody(body)));
        }

        internal static bool IsModDiaryIUnlockedForLocalProfile(string body)
        {
            var user = LocalUserManager.GetFirstLocalUser();
            string profile = user?.userProfile?.name;
            // False for a blank profile or body. Otherwise true exactly when the flag file exists,
            // and the file's content is never read.
            return !string.IsNullOrWhiteSpace(profile) && !string.IsNullOrWhiteSpace(body) && File.Exists(ModDiaryIPath(profile, NormalizeBody(body)));
        }

        private static void MarkModDiaryI(string profileId, string body)
        {
            // The file is write-once: an existing flag is left untouched. Any IO error is logged
            // as a warning and swallowed, so a failed write simply leaves the entry locked.
            try { string path = ModDiaryIPath(profileId, body); Directory.CreateDirectory(Path.GetDirectoryName(path)); if (!File.Exists(path)) File.WriteAllText(path, "mod-diary-i-v1", System.Text.Encoding.UTF8); }
            catch (Exception ex) { logger?.LogWarning("[MOD DIARIO I] No se pudo guardar: " + ex.Message); }
        }

        private static string ModDiaryIPath(string profileId, string body)
        {
            // Turns the profile name into a folder-safe id: URL-safe Base64 of its UTF-8 bytes
            // without padding. For example "ab" gives bytes 0x61 0x62, then "YWI=", then "YWI".
            string safeId = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(profileId)).Replace('/', '_').Replace('+', '-').TrimEnd('=');
            // Body names can come from modded prefabs, so path separators and colons are replaced
            // with "_" before the name is used as a file name.
            string safeBody = body.Replace('/', '_').Replace('\\', '_').Replace(':', '_');
            return Path.Combine(BepInEx.Paths.ConfigPath, "UniversalSurvivorUnlocks", "ModDiaryI", safeId, safeBody + ".flag");
        }

        /// <summary>
        /// Same write-once, log-on-failure pattern as MarkModDiaryI, but the flag goes into the
        /// VanillaDiaryII folder.
        /// </summary>
        private static void MarkDiaryII(string profileId, string body)
        {
            try
            {
                string path = DiaryIIPath(profileId, body);
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                if (!File.Exists(path)) File.WriteAllText(path, "diary-ii-v1", System.Text.Encoding.UTF8);
            }
            catch (Exception ex) { logger?.LogWarning("[DIARIO II] No se pudo guardar: " + ex.Message); }
        }

        private static string DiaryIIPath(string profileId, string body)
        {
            string safeId = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(profileId)).Replace('/', '_').Replace('+', '-').TrimEnd('=');
            // Uses the same encoded profile id as Mod Diary I, but under VanillaDiaryII, with the
            // body name used as is, giving one flag per vanilla body.
            return Path.Combine(BepInEx.Paths.ConfigPath, "UniversalSurvivorUnlocks", "VanillaDiaryII", safeId, body + ".flag");
        }
    }

    /// <summary>
    /// Carries a victory from the server to clients. The recipient is a player's network user
    /// object and the body is an already normalised prefab name.
    /// </summary>
    public sealed class USUVanillaDiaryVictoryMessage : R2API.Networking.Interfaces.INetMessage
    {
        public GameObject Recipient;
        public string BodyName;
        public USUVanillaDiaryVictoryMessage() { }
        public USUVanillaDiaryVictoryMessage(GameObject recipient, string bodyName) { Recipient = recipient; BodyName = bodyName; }
        /// <summary>
        /// Writes the recipient first and the body second, and Deserialize must read them back in
        /// that same order. A null body is sent as "".
        /// </summary>
        public void Serialize(UnityEngine.Networking.NetworkWriter writer) { writer.Write(Recipient); writer.Write(BodyName ?? ""); }
        public void Deserialize(UnityEngine.Networking.NetworkReader reader) { Recipient = reader.ReadGameObject(); BodyName = reader.ReadString(); }
        /// <summary>
        /// Runs on each receiving client and applies the victory only to that client's matching
        /// local user.
        /// </summary>
        public void OnReceived() { USUVanillaDiaryVictoryTracker.ApplyToLocalUser(Recipient, BodyName); }
    }

    /// <summary>
    /// Rewrites the results of localized-string lookups for certain lore tokens. It is installed
    /// once by the victory tracker.
    /// </summary>
    internal static class USUVanillaNativeLogbookBridge
    {
        private static bool registered;
        internal static void Initialize()
        {
            if (registered) return;
            registered = true;
            On.RoR2.Language.GetLocalizedStringByToken += OnLookup;
        }

        private static string OnLookup(On.RoR2.Language.orig_GetLocalizedStringByToken orig, Language language, string token)
        {
            // The original lookup always runs first, so tokens that are not handled below return
            // the game's own text unchanged.
            string text = orig(language, token);
            if (string.IsNullOrEmpty(token)) return text;

            if (string.Equals(token, "TINKATON_LORE", StringComparison.OrdinalIgnoreCase))
            {
                // The Spanish variant is chosen when the current language name starts with "es" in
                // any case. A null name counts as not Spanish.
                bool spanish = (Language.currentLanguageName ?? "").StartsWith("es", StringComparison.OrdinalIgnoreCase);
                // For these five tokens the whole lore text is replaced by the gate's output, not
                // appended to.
                return USUTinkatonEncounterGate.ResolveTinkatonLore(spanish);
            }

            if (string.Equals(token, "KENKO_SPY_LORE", StringComparison.OrdinalIgnoreCase))
            {
                bool spanish = (Language.currentLanguageName ?? "").StartsWith("es", StringComparison.OrdinalIgnoreCase);
                return USUSpyBanditEncounterGate.ResolveSpyLore(spanish);
            }

            if (string.Equals(token, "KENKO_SCOUT_LORE", StringComparison.OrdinalIgnoreCase))
            {
                bool spanish = (Language.currentLanguageName ?? "").StartsWith("es", StringComparison.OrdinalIgnoreCase);
                return USUScoutHuntressEncounterGate.ResolveScoutLore(spanish);
            }

            if (string.Equals(token, "MOFFEIN_ROCKET_BODY_LORE", StringComparison.OrdinalIgnoreCase))
            {
                bool spanish = (Language.currentLanguageName ?? "").StartsWith("es", StringComparison.OrdinalIgnoreCase);
                return USULoaderRocketerEncounterGate.ResolveRocketerLore(spanish);
            }

            if (string.Equals(token, "PSYCHE_BAYO_LORE", StringComparison.OrdinalIgnoreCase))
            {
                bool spanish = (Language.currentLanguageName ?? "").StartsWith("es", StringComparison.OrdinalIgnoreCase);
                return USUCommandoBayonettaEncounterGate.ResolveBayonetta(spanish);
            }

            // Any other token is checked against the vanilla survivors' lore tokens. On a match,
            // the extra diary sections are appended after the game's text.
            string body = FindVanillaBody(token);
            if (body == null) return text;
            return USUAdditionalDiaries.AppendToNativeLore(body, text);
        }

        private static string FindVanillaBody(string token)
        {
            // Returns null while the survivor catalog is not filled, so lookups made that early
            // keep their original text.
            var defs = SurvivorCatalog.survivorDefs;
            if (defs == null) return null;
            foreach (var def in defs)
            {
                if (def == null || def.bodyPrefab == null) continue;
                string prefabName = def.bodyPrefab.name;
                // The switch skips every survivor whose prefab is not one of the eleven vanilla
                // bodies, so modded survivors' lore is never extended here.
                switch (prefabName)
                {
                    case "CommandoBody": case "HuntressBody": case "Bandit2Body": case "ToolbotBody":
                    case "EngiBody": case "MageBody": case "MercBody": case "TreebotBody":
                    case "LoaderBody": case "CrocoBody": case "CaptainBody": break;
                    default: continue;
                }
                // Three ways to match, tried in order: the survivor definition's lore token, the
                // body component's lore token, then a lore token derived from the display name.
                // The first hit returns the prefab name.
                string declared = GetStringMember(def, "loreToken");
                if (Matches(token, declared)) return prefabName;
                var body = def.bodyPrefab.GetComponent<CharacterBody>();
                string bodyToken = GetStringMember(body, "loreToken");
                if (Matches(token, bodyToken)) return prefabName;
                string nameToken = GetStringMember(def, "displayNameToken");
                // Falls back to the body's base name token when the survivor definition has no
                // display name token.
                if (string.IsNullOrEmpty(nameToken)) nameToken = GetStringMember(body, "baseNameToken");
                if (MatchesDerivedLore(token, nameToken)) return prefabName;
            }
            return null;
        }

        private static bool Matches(string a, string b) => !string.IsNullOrEmpty(b) && string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
        /// <summary>
        /// Builds the lore token by replacing a trailing "_NAME" (5 characters) or "_DISPLAYNAME"
        /// (12 characters) with "_LORE". For example, "FOO_BODY_NAME" gives "FOO_BODY_LORE" and
        /// "FOO_DISPLAYNAME" gives "FOO_LORE". "_DISPLAYNAME" does not end in "_NAME", so the two
        /// checks never overlap.
        /// </summary>
        private static bool MatchesDerivedLore(string requested, string nameToken)
        {
            if (string.IsNullOrEmpty(nameToken)) return false;
            if (nameToken.EndsWith("_NAME", StringComparison.OrdinalIgnoreCase)) return Matches(requested, nameToken.Substring(0, nameToken.Length - 5) + "_LORE");
            if (nameToken.EndsWith("_DISPLAYNAME", StringComparison.OrdinalIgnoreCase)) return Matches(requested, nameToken.Substring(0, nameToken.Length - 12) + "_LORE");
            return false;
        }

        /// <summary>
        /// Reads a named string by reflection, trying an instance field before a property of the
        /// same name, public or not. Indexers, values that are not strings, missing members and any
        /// thrown exception all give null.
        /// </summary>
        private static string GetStringMember(object target, string member)
        {
            if (target == null) return null;
            try
            {
                var type = target.GetType();
                var field = type.GetField(member, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
                if (field != null) return field.GetValue(target) as string;
                var prop = type.GetProperty(member, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
                if (prop != null && prop.GetIndexParameters().Length == 0) return prop.GetValue(target, null) as string;
            }
            catch { }
            return null;
        }
    }

    /// <summary>
    /// Log III, a per-survivor reaction to a shared broadcast. It is unlocked for every vanilla
    /// survivor at once by a single Captain-victory flag on the profile.
    /// </summary>
    internal static class VanillaBroadcastUSUDiary
    {
        /// <summary>
        /// Spanish per-body texts. The keys are prefab names compared without case. A body without
        /// a key gets no Log III.
        /// </summary>
        private static readonly Dictionary<string, string> Es = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "CommandoBody", "El comunicador militar interrumpió la vigilancia. Reconoció la frecuencia de la Safe Travels y escuchó la orden completa. —Recibido. Mantendré el enlace abierto. Guardó la referencia de navegación. Todavía quedaban supervivientes por encontrar." },
            { "HuntressBody", "Una señal de la expedición la alcanzó mientras seguía un rastro. Escuchó inmóvil, con el arco preparado. —Recibido. Memorizó la referencia y reanudó la búsqueda. Saber que había una ruta de regreso no significaba abandonar la cacería." },
            { "Bandit2Body", "El comunicador asignado emitió una voz familiar. —¿Suministros y un lugar donde dormir? Empiezo a pensar que el pasaje gratis no estuvo tan mal. Escuchó las instrucciones de registro y vigilancia. —...Retiro lo dicho. Se acomodó el sombrero y guardó la referencia." },
            { "ToolbotBody", "[TRANSMISIÓN UES: RECIBIDA]\nPUNTO DE OPERACIONES: DISPONIBLE\nREFERENCIA DE RETORNO: ARCHIVADA\nTAREAS ACTUALES: EN CURSO\nLa unidad emitió una señal de confirmación y continuó su labor." },
            { "EngiBody", "El terminal de campo recibió la transmisión. —Por fin, un lugar donde organizar herramientas y reparar equipos. Guardó las instrucciones y empezó a calcular cuántas torretas serían necesarias. Todavía no conocía las condiciones de aquella posición." },
            { "MageBody", "El comunicador recibido de la expedición reprodujo el anuncio. Artificer reconoció al capitán que la había aceptado entre los exploradores. No era la Tierra Prometida ni una respuesta a su prisión, pero quizá allí encontraría información útil para continuar su búsqueda." },
            { "MercBody", "Un aviso llegó por el canal del contrato. Mercenary escuchó, registró los datos y aseguró la vaina de su espada. No necesitaba responder todavía. Su trabajo no había terminado." },
            { "TreebotBody", "[RECEPTOR: SEÑAL HUMANA INTERMITENTE]\nDATOS DE REUNIÓN: ARCHIVADOS\nDIRECTIVA PRIORITARIA: PRESERVAR EJEMPLAR 01\nLa máquina comparó el aviso con sus necesidades de agua y luz. No cambió de rumbo: la planta seguía requiriendo un entorno sostenible." },
            { "LoaderBody", "El aviso llegó mientras inspeccionaba un componente enorme. —¡Un lugar con suministros! Espero que hayan reservado espacio para equipo pesado. Guardó la referencia y volvió a sus guanteletes. Primero debía terminar lo que estaba haciendo." },
            { "CrocoBody", "Una voz salió de un aparato abandonado entre los restos. Acrid levantó la cabeza, olfateó el objeto y escuchó una sucesión de sonidos sin significado. Lo empujó con una garra; la voz continuó. Después se alejó. No sabía de órdenes ni de campamentos, pero la señal también había llegado hasta él." },
            { "CaptainBody", "Tras la transmisión, Captain comprobó que los equipos de comunicación continuaban activos. No sabía quién la recibiría, pero el mensaje había salido. Ahora tocaba mantener la posición y responder a quienes consiguieran regresar." }
        };
        private static readonly Dictionary<string, string> En = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "CommandoBody", "A familiar frequency interrupted his watch. He heard the full message. “Received. I will keep the channel open.” He saved the navigation reference and returned to his mission." },
            { "HuntressBody", "The expedition signal reached her while tracking a trail. Bow ready, she listened. “Received.” She saved the reference and continued the hunt. A way back did not mean her search was over." },
            { "Bandit2Body", "The assigned communicator crackled. “Supplies and somewhere to sleep? Maybe that free ride was worth it.” Then came the instructions about check-ins and supervision. “...Never mind.” He adjusted his hat and saved the reference." },
            { "ToolbotBody", "[UES TRANSMISSION: RECEIVED]\nOPERATIONS POINT: AVAILABLE\nRETURN REFERENCE: ARCHIVED\nCURRENT TASKS: IN PROGRESS\nThe unit signaled acknowledgment and resumed its work." },
            { "EngiBody", "His field terminal received the broadcast. “Finally, somewhere to organize tools and repairs.” He stored the instructions and began estimating the defenses they would need. He had yet to see the site." },
            { "MageBody", "The communicator supplied by the expedition played the message. Artificer recognized the captain who had accepted her among the explorers. It was not the Promised Land, nor an answer to her imprisonment, but it might offer the information she needed." },
            { "MercBody", "The contract channel carried the announcement. Mercenary listened, saved the data, and checked his sword. There was no need to respond yet. His work was not finished." },
            { "TreebotBody", "[RECEIVER: INTERMITTENT HUMAN SIGNAL]\nRENDEZVOUS DATA: ARCHIVED\nPRIMARY DIRECTIVE: PRESERVE SPECIMEN 01\nThe machine compared the signal with the plant’s need for water and light, then continued its search." },
            { "LoaderBody", "The announcement arrived as she inspected an enormous component. “A place with supplies? Hope they made room for heavy equipment!” She saved the reference and returned to her gauntlets." },
            { "CrocoBody", "A voice emerged from an abandoned device. Acrid raised its head, sniffed, and heard a series of sounds without meaning. One claw nudged the object; the voice continued. Then it wandered away, unaware of orders or camps." },
            { "CaptainBody", "After broadcasting, Captain checked the communications systems. He did not know who had heard the message. But it was sent. Now he had to keep the position running and answer those who made it back." }
        };

        /// <summary>
        /// The non-short-circuit "|" still evaluates both operands. Either a null profile or hidden
        /// set returns the existing text untouched.
        /// </summary>
        internal static string Append(SurvivorContentProfile profile, bool hidden, string existing)
        {
            if (profile == null | hidden) return existing;
            return AppendForBody(profile.BodyName, existing);
        }

        /// <summary>
        /// Appends a heading plus either the full broadcast and the body's reaction, when the
        /// Captain flag exists, or the interference hint. Bodies missing from the catalog leave the
        /// text as it was.
        /// </summary>
        internal static string AppendForBody(string bodyName, string existing)
        {
            string id = bodyName ?? "";
            bool spanish = (Language.currentLanguageName ?? "").StartsWith("es", StringComparison.OrdinalIgnoreCase);
            var catalog = spanish ? Es : En;
            // Maps "BanditBody" to the "Bandit2Body" key, the same mapping NormalizeBody applies.
            if (string.Equals(id, "BanditBody", StringComparison.OrdinalIgnoreCase)) id = "Bandit2Body";
            if (!catalog.TryGetValue(id, out string body)) return existing;
            string heading = spanish ? "Diario III — Una señal entre los supervivientes (USU)" : "Log III — A Signal Among Survivors (USU)";
            string entry = IsUnlockedForLocalProfile() ? (spanish ? NoticeEs + "\n\n" + body : NoticeEn + "\n\n" + body) : (spanish ? HintEs : HintEn);
            return existing + "\n\n<size=18><b>" + heading + "</b></size>\n" + entry;
        }

        private const string NoticeEs = "UES SAFE TRAVELS — COMUNICADO GENERAL\nORIGEN: Mando de expedición\nDESTINATARIOS: Equipos desplegados y supervivientes en alcance\n\nSe ha establecido una posición de operaciones en la superficie. Hay suministros, comunicaciones y asistencia para heridos. Transmitan su situación y los datos obtenidos de las regiones exploradas. Las referencias de navegación y rutas disponibles se proporcionarán por canales autorizados. No conocemos aún todo el terreno. Si reciben este mensaje, mantengan abiertas las comunicaciones. Hay un lugar al que regresar.";
        private const string NoticeEn = "UES SAFE TRAVELS — GENERAL BROADCAST\nSOURCE: Expedition command\nRECIPIENTS: Deployed teams and survivors within range\n\nAn operations position has been established on the surface. Supplies, communications, and aid for the injured are available. Report your status and findings from explored regions. Navigation references and known routes will be provided through authorized channels. Much of the terrain remains unknown. If you receive this message, keep communications open. There is a place to return to.";
        /// <summary>
        /// The locked-state hint is rich text with colour tags and shows only fragments of the
        /// broadcast.
        /// </summary>
        private const string HintEs = "<color=#888888>REGISTRO III · SEÑAL INTERFERIDA</color>\n<color=#666666>▓▒████░▓██▒████▓▒░███▓▒░</color>\n<color=#BBBBBB>██▓▒ ...a todas las unidades... ▓██</color>\n<color=#666666>▒████▓░▒███▓████▒░▓████</color>\n<color=#BBBBBB>▓▒██ ...mantengan... ███▒▓</color>\n<color=#666666>██▓▒░████▒▓███░▒████▓▒</color>\n<color=#FFFFFF>▒██ ...un lugar al que regresar... ██▓</color>\n<color=#666666>▓▒██████░▓██▒████░▓▒███</color>\n<color=#BBBBBB>███ ...comunicaciones... ░▓██</color>\n<color=#666666>▒▓███░████▓▒██░▓████▒░</color>";
        private const string HintEn = "<color=#888888>LOG III · SIGNAL INTERFERENCE</color>\n<color=#666666>▓▒████░▓██▒████▓▒░███▓▒░</color>\n<color=#BBBBBB>██▓▒ ...to all units... ▓██</color>\n<color=#666666>▒████▓░▒███▓████▒░▓████</color>\n<color=#BBBBBB>▓▒██ ...maintain... ███▒▓</color>\n<color=#666666>██▓▒░████▒▓███░▒████▓▒</color>\n<color=#FFFFFF>▒██ ...a place to return to... ██▓</color>\n<color=#666666>▓▒██████░▓██▒████░▓▒███</color>\n<color=#BBBBBB>███ ...communications... ░▓██</color>\n<color=#666666>▒▓███░████▓▒██░▓████▒░</color>";

        /// <summary>
        /// Writes the single Captain flag for a profile and never overwrites it. Unlike the diary
        /// markers, IO exceptions here are not caught and reach the caller.
        /// </summary>
        internal static void RecordCaptainVictory(string profileId)
        {
            if (string.IsNullOrWhiteSpace(profileId)) return;
            string path = PathForProfile(profileId);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            if (!File.Exists(path)) File.WriteAllText(path, "captain-finish-v1", System.Text.Encoding.UTF8);
        }

        /// <summary>
        /// Reads the first local user's profile only. A missing user, profile or name means locked.
        /// </summary>
        internal static bool IsUnlockedForLocalProfile()
        {
            LocalUser user = LocalUserManager.GetFirstLocalUser();
            if (user == null || user.userProfile == null) return false;
            string id = user.userProfile.name;
            return !string.IsNullOrWhiteSpace(id) && File.Exists(PathForProfile(id));
        }

        private static string PathForProfile(string profileId)
        {
            string safe = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(profileId)).Replace('/', '_').Replace('+', '-').TrimEnd('=');
            // Uses the same encoded profile id as the other flags, but as the file name itself, so
            // each profile has just one Log III flag.
            return Path.Combine(BepInEx.Paths.ConfigPath, "UniversalSurvivorUnlocks", "VanillaDiaryIII", safe + ".flag");
        }
    }

    /// <summary>
    /// Gates the Tinkaton lore and related diary sections behind two flags in order: the Captain
    /// broadcast must exist first, then a Tinkaton run ending.
    /// </summary>
    internal static class USUTinkatonEncounterGate
    {
        internal static void RecordTinkatonEnding(string profileId)
        {
            if (string.IsNullOrWhiteSpace(profileId)) return;
            string path = VictoryPath(profileId);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            if (!File.Exists(path)) File.WriteAllText(path, "tinkaton-run-completed-v1", System.Text.Encoding.UTF8);
        }

        internal static bool HasTinkatonEnding()
        {
            var user = LocalUserManager.GetFirstLocalUser();
            string profile = user?.userProfile?.name;
            return USUVanillaDiaryVictoryTracker.IsModDiaryIUnlockedForLocalProfile("TinkatonBody") || (!string.IsNullOrWhiteSpace(profile) && File.Exists(VictoryPath(profile)));
        }

        internal static bool HasCaptainBroadcast()
        {
            return VanillaBroadcastUSUDiary.IsUnlockedForLocalProfile();
        }

        /// <summary>
        /// Returns the full replacement lore: corrupted Captain fragments until the broadcast is
        /// heard, a locked notice until a Tinkaton ending, then the encounter text.
        /// </summary>
        internal static string ResolveTinkatonLore(bool spanish)
        {
            if (!HasCaptainBroadcast())
                return CaptainCorruption(spanish);
            if (!HasTinkatonEnding())
                return spanish
                    ? "Diario I — Bloqueado.\nCompleta una partida con este superviviente (Luna u Obelisco) para recuperar el registro."
                    : "Diary I — Locked.\nComplete a run with this survivor (Moon or Obelisk) to recover the entry.";
            return TinkatonEngineerEncounterUSU.GetBody(spanish);
        }

        /// <summary>
        /// Same two gates as ResolveTinkatonLore, but appends a headed section to the previous text
        /// instead of replacing it.
        /// </summary>
        internal static string TinkatonDiaryI(string previous, bool spanish)
        {
            if (!HasCaptainBroadcast())
                return Append(previous, spanish ? "Diario I — Señal incompleta" : "Diary I — Incomplete signal", CaptainCorruption(spanish));
            if (!HasTinkatonEnding())
                return Append(previous, spanish ? "Diario I — Bloqueado" : "Diary I — Locked", spanish ? "Completa una partida con este superviviente para leer su historia." : "Complete a run with this survivor to read its story.");
            return TinkatonEngineerEncounterUSU.Append(previous, spanish);
        }
        /// <summary>
        /// Engineer's Diary IV uses the same gates. Before a Tinkaton ending it shows a corrupted
        /// fragment instead of a locked notice.
        /// </summary>
        internal static string EngineerDiaryIV(string previous, bool spanish)
        {
            if (!HasCaptainBroadcast())
                return Append(previous, spanish ? "Diario IV — Señal incompleta" : "Diary IV — Incomplete signal", CaptainCorruption(spanish));
            if (!HasTinkatonEnding())
                return Append(previous, spanish ? "Diario IV — Registro corrupto" : "Diary IV — Corrupted record", spanish ? "▓▒████▒░▓████▓▒███\n...un pequeño martillo...\n█▓██▒▓████░▒▓███" : "▓▒████▒░▓████▓▒███\n...a little hammer...\n█▓██▒▓████░▒▓███");
            return EngineerTinkatinkEncounterUSU.Append(previous, spanish);
        }

        private static string CaptainCorruption(bool es)
            => es ? "▓▒████▒██▓░████▒▓██\n...posición establecida...\n██▓▒███▓████▒░██\n...un lugar al que regresar...\n▒▓███░████▒▓██"
                  : "▓▒████▒██▓░████▒▓██\n...position established...\n██▓▒███▓████▒░██\n...somewhere to return...\n▒▓███░████▒▓██";

        /// <summary>
        /// Adds a blank line and a size-18 bold heading tagged "(USU)" before the body. A null
        /// previous text is treated as empty.
        /// </summary>
        private static string Append(string previous, string heading, string body)
            => (previous ?? string.Empty) + "\n\n<size=18><b>" + heading + " (USU)</b></size>\n" + body;

        private static string VictoryPath(string id)
        {
            string safe = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(id)).Replace('/', '_').Replace('+', '-').TrimEnd('=');
            return Path.Combine(BepInEx.Paths.ConfigPath, "UniversalSurvivorUnlocks", "ModDiaryI", safe, "Tinkaton.flag");
        }
    }
}
