/*
 * Runs a persistent server-side campaign for a modded tank survivor. CWTCampaignIdentity picks the
 * survivor's body name from survivor info, CWTCampaignProgressStore keeps capped counters and
 * participant keys in a JSON file under the BepInEx config folder, and CWTCampaignTracker turns
 * gameplay into counter updates. With the steel-campaign mission selected at run start, ticks add
 * grounded travel, blast hooks add explosive hits, and deaths add close kills and teleporter
 * bosses, each recording the responsible player. A Scavenger kill on Hard or above after every
 * goal is met marks the final step and grants the mission to nearby contributors.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using BepInEx.Logging;
using Newtonsoft.Json;
using RoR2;
using UnityEngine;
using UnityEngine.Networking;

namespace UniversalSurvivorUnlocks
{
    /// <summary>
    /// Holds the detected body name, which stays TankBody until Observe accepts a survivor.
    /// </summary>
    internal static class CWTCampaignIdentity
    {
        internal static bool Detected { get; private set; }
        internal static string BodyName { get; private set; } = "TankBody";
        internal static string ContentPackIdentifier { get; private set; } = "";

        /// <summary>
        /// Accepts only modded survivors with a body name; display or internal names hinting at
        /// mega, scout car or helicopter are rejected first. A match needs a display name with
        /// celestial and tank, or a matching content pack or assembly together with tank in the
        /// body or internal name. Each accepted survivor overwrites the stored values, so the last
        /// one observed wins.
        /// </summary>
        internal static bool Observe(SurvivorInfo info)
        {
            if (info == null || !info.IsModded || string.IsNullOrWhiteSpace(info.BodyName)) return false;
            string display = (info.DisplayName ?? "").ToLowerInvariant();
            string pack = (info.ContentPackIdentifier ?? "").ToLowerInvariant();
            string asm = (info.SourceAssembly ?? "").ToLowerInvariant();
            string internalName = (info.InternalName ?? "").ToLowerInvariant();
            if (display.Contains("mega") || display.Contains("scout car") || display.Contains("helicopter") || internalName.Contains("mega")) return false;
            bool identityMatches = display.Contains("celestial war tank") || (display.Contains("celestial") && display.Contains("tank"));
            bool separatedInternalMatches = (pack.Contains("samplemodder") || pack.Contains("celestial") || asm.Contains("celestial")) && (info.BodyName.IndexOf("tank", StringComparison.OrdinalIgnoreCase) >= 0 || internalName.Contains("tank"));
            if (!identityMatches && !separatedInternalMatches) return false;
            BodyName = info.BodyName;
            ContentPackIdentifier = info.ContentPackIdentifier ?? "";
            // Detected needs a non-blank content pack identifier, so a match without one still
            // returns true and sets BodyName but leaves IsMissionSelected and IsBody false.
            Detected = !string.IsNullOrWhiteSpace(ContentPackIdentifier);
            return true;
        }
        internal static bool IsBody(string bodyName) => Detected && string.Equals(bodyName, BodyName, StringComparison.OrdinalIgnoreCase);
    }

    internal static class CWTCampaignProgressStore
    {
        /// <summary>
        /// Shape of the JSON save; a file whose SchemaVersion isn't 1 is never overwritten.
        /// ParticipantKeys holds persistent player keys compared ordinally.
        /// </summary>
        internal sealed class SaveData
        {
            public int SchemaVersion = 1;
            public double GroundMeters;
            public double AqueductMeters;
            public double DeltaMeters;
            public double AbyssMeters;
            public int ExplosiveHits;
            public int CloseKills;
            public int TeleporterBosses;
            public bool FinalScavengerComplete;
            public HashSet<string> ParticipantKeys = new HashSet<string>(StringComparer.Ordinal);
        }

        /// <summary>
        /// Caps for every counter; distances are stored in meters, so the progress text shows
        /// 100000 as 100 km and each stage goal as 10 km.
        /// </summary>
        internal const double GroundGoal = 100000;
        internal const double StageGoal = 10000;
        internal const int BlastGoal = 10000;
        internal const int CloseGoal = 1000;
        internal const int BossGoal = 100;
        private static SaveData state = new SaveData();
        private static bool initialized;
        /// <summary>
        /// Turned off when the existing file can't be parsed or has an unknown schema, so Save
        /// leaves that file as it is.
        /// </summary>
        private static bool writable = true;
        /// <summary>
        /// Set by every change that needs writing and cleared only after a successful save.
        /// </summary>
        private static bool dirty;
        private static ManualLogSource logger;

        /// <summary>
        /// Calls Initialize(null) so reading progress loads the file on first use even before the
        /// tracker has initialised the store.
        /// </summary>
        internal static SaveData Current { get { Initialize(null); return state; } }
        /// <summary>
        /// Reads state directly, without the lazy load that Current performs.
        /// </summary>
        internal static bool ObjectivesComplete => state.GroundMeters >= GroundGoal && state.AqueductMeters >= StageGoal && state.DeltaMeters >= StageGoal && state.AbyssMeters >= StageGoal && state.ExplosiveHits >= BlastGoal && state.CloseKills >= CloseGoal && state.TeleporterBosses >= BossGoal;
        private static string FilePath => System.IO.Path.Combine(BepInEx.Paths.ConfigPath, "UniversalSurvivorUnlocks", "CWTCampaign.json");
        /// <summary>
        /// NaN and infinities become 0 and anything else is held in 0..max, so a saved GroundMeters
        /// of 150000 loads as 100000.
        /// </summary>
        private static double Clamp(double v, double max) => double.IsNaN(v) || double.IsInfinity(v) ? 0 : Math.Max(0, Math.Min(max, v));
        private static int Clamp(int v, int max) => Math.Max(0, Math.Min(max, v));

        internal static void Initialize(ManualLogSource log)
        {
            // The first non-null logger is kept even when loading already happened, so a later
            // call can still enable warnings.
            if (logger == null && log != null) logger = log;
            if (initialized) return;
            initialized = true;
            // No file means fresh default state with writable left on, so the first Save creates
            // it.
            if (!System.IO.File.Exists(FilePath)) return;
            try
            {
                SaveData loaded = JsonConvert.DeserializeObject<SaveData>(System.IO.File.ReadAllText(FilePath));
                if (loaded == null || loaded.SchemaVersion != 1) { writable = false; logger?.LogWarning("[CWT] Versión de guardado desconocida: no se sobrescribirá."); return; }
                state = loaded;
                // Loaded values are clamped to their goals and a null ParticipantKeys is replaced,
                // so out-of-range saved numbers can't exceed a goal or break later lookups.
                state.GroundMeters = Clamp(state.GroundMeters, GroundGoal); state.AqueductMeters = Clamp(state.AqueductMeters, StageGoal); state.DeltaMeters = Clamp(state.DeltaMeters, StageGoal); state.AbyssMeters = Clamp(state.AbyssMeters, StageGoal);
                state.ExplosiveHits = Clamp(state.ExplosiveHits, BlastGoal); state.CloseKills = Clamp(state.CloseKills, CloseGoal); state.TeleporterBosses = Clamp(state.TeleporterBosses, BossGoal);
                if (state.ParticipantKeys == null) state.ParticipantKeys = new HashSet<string>(StringComparer.Ordinal);
            }
            catch (Exception ex) { writable = false; logger?.LogWarning("[CWT] Guardado ilegible; no se sobrescribirá: " + ex.Message); }
        }
        /// <summary>
        /// Returns true whenever the master maps to an identity with a non-blank persistent key,
        /// whether or not the key was new; only a new key marks the state dirty.
        /// </summary>
        internal static bool RegisterContributor(CharacterMaster master)
        {
            if (master == null) return false;
            NetworkUser user = MissionPlayerIdentity.GetNetworkUser(master);
            if (user == null || !MissionPlayerIdentity.TryCreate(user, out MissionPlayerIdentity identity)) return false;
            if (string.IsNullOrWhiteSpace(identity.PersistentKey)) return false;
            if (state.ParticipantKeys.Add(identity.PersistentKey)) { dirty = true; }
            return true;
        }
        /// <summary>
        /// Membership is checked by the same persistent key that RegisterContributor stores.
        /// </summary>
        internal static bool HasContributor(CharacterMaster master)
        {
            if (master == null || state.ParticipantKeys == null) return false;
            NetworkUser user = MissionPlayerIdentity.GetNetworkUser(master);
            return user != null && MissionPlayerIdentity.TryCreate(user, out MissionPlayerIdentity identity) && state.ParticipantKeys.Contains(identity.PersistentKey);
        }
        /// <summary>
        /// Every positive distance adds to the overall total, and three scene names add the same
        /// distance to their own stage counter, each capped separately: 3 meters in goolake adds 3
        /// to GroundMeters and 3 to AqueductMeters, the one the progress text calls Acueducto.
        /// </summary>
        internal static void AddGround(double meters, string scene)
        {
            if (meters <= 0) return;
            state.GroundMeters = Clamp(state.GroundMeters + meters, GroundGoal);
            if (scene == "goolake") state.AqueductMeters = Clamp(state.AqueductMeters + meters, StageGoal);
            if (scene == "frozenwall") state.DeltaMeters = Clamp(state.DeltaMeters + meters, StageGoal);
            if (scene == "dampcavesimple") state.AbyssMeters = Clamp(state.AbyssMeters + meters, StageGoal);
            dirty = true;
        }
        /// <summary>
        /// Increments stop at their goals and leave dirty unchanged once a counter is full; 9998
        /// hits plus 5 stores 10000.
        /// </summary>
        internal static void AddBlastHits(int n) { if (n > 0 && state.ExplosiveHits < BlastGoal) { state.ExplosiveHits = Clamp(state.ExplosiveHits + n, BlastGoal); dirty = true; } }
        internal static void AddCloseKill() { if (state.CloseKills < CloseGoal) { state.CloseKills++; dirty = true; } }
        internal static void AddBoss() { if (state.TeleporterBosses < BossGoal) { state.TeleporterBosses++; dirty = true; } }
        /// <summary>
        /// Saves immediately instead of waiting for the next periodic save.
        /// </summary>
        internal static void CompleteFinal() { state.FinalScavengerComplete = true; dirty = true; Save(); }
        internal static void Save()
        {
            // Nothing is written unless something changed and the file is writable.
            if (!dirty || !writable) return;
            string path = FilePath, temp = path + ".tmp";
            // The JSON goes to a .tmp file and then replaces the real file, keeping the previous
            // one as .bak, or is moved into place when no file exists; dirty is cleared only after
            // that succeeds, so a failed write is retried at the next save.
            try { System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(path)); System.IO.File.WriteAllText(temp, JsonConvert.SerializeObject(state, Formatting.Indented)); if (System.IO.File.Exists(path)) System.IO.File.Replace(temp, path, path + ".bak"); else System.IO.File.Move(temp, path); dirty = false; }
            catch (Exception ex) { logger?.LogWarning("[CWT] Error guardando campaña: " + ex.Message); }
        }
    }

    internal static class CWTCampaignTracker
    {
        private static ManualLogSource logger; private static bool initialized, active; private static float lastTick, nextSave;
        /// <summary>
        /// Last sampled core position and grounded flag per player master, overwritten on every
        /// active tick.
        /// </summary>
        private static readonly Dictionary<CharacterMaster, PositionState> positions = new Dictionary<CharacterMaster, PositionState>();
        /// <summary>
        /// Masters that contributed during the current run; the Scavenger reward requires
        /// membership here as well as in the persistent store, so contributing only in an earlier
        /// run is not enough.
        /// </summary>
        private static readonly HashSet<CharacterMaster> contributorsThisRun = new HashSet<CharacterMaster>();
        private sealed class PositionState { public Vector3 Position; public bool Grounded; }
        internal static bool IsSpanish => (Language.currentLanguageName ?? "").StartsWith("es", StringComparison.OrdinalIgnoreCase);
        internal static void Initialize(ManualLogSource log)
        {
            // Repeated calls return early so hooks and handlers are subscribed once.
            if (initialized) return; initialized = true; logger = log;
            CWTCampaignProgressStore.Initialize(log);
            MissionRunLifecycle.RunStarted += OnRunStarted; MissionRunLifecycle.RunDestroyed += OnRunDestroyed;
            GameplayEventHub.FiveHzTick += Tick; GameplayEventHub.CharacterDeath += OnDeath;
            On.RoR2.BlastAttack.Fire += OnBlastFire;
        }
        private static bool IsMissionSelected()
        {
            // Without a detected identity the mission can never be selected, whatever the registry
            // holds.
            if (!NetworkServer.active || !CWTCampaignIdentity.Detected) return false;
            return SessionMissionRegistry.TryGetEffectiveEntry(CWTCampaignIdentity.BodyName, out SurvivorJsonEntry e) && e?.Challenge != null && e.Challenge.Enabled && SurvivorUnlockManager.RequiresCustomUnlock(e) && string.Equals(e.Challenge.MissionConfig?.BasePresetId, "creator.official.celestialwar_tank.steel_campaign", StringComparison.OrdinalIgnoreCase);
        }
        private static bool IsActive() => active && NetworkServer.active && Run.instance != null;
        /// <summary>
        /// Clearing positions keeps a sample from the previous run from being compared with the
        /// first sample of this one.
        /// </summary>
        private static void OnRunStarted(Run run) { active = IsMissionSelected(); positions.Clear(); contributorsThisRun.Clear(); lastTick = Time.unscaledTime; nextSave = lastTick + 10f; }
        private static void OnRunDestroyed(Run run) { CWTCampaignProgressStore.Save(); active = false; positions.Clear(); contributorsThisRun.Clear(); }
        private static bool IsGrounded(CharacterBody body) => body != null && body.characterMotor != null && body.characterMotor.isGrounded;
        /// <summary>
        /// Only player masters are recorded, and a master joins contributorsThisRun only when the
        /// store accepted its persistent key.
        /// </summary>
        private static void Record(CharacterMaster master) { if (master == null || !PlayerOwnerResolver.IsPlayerMaster(master)) return; if (CWTCampaignProgressStore.RegisterContributor(master)) contributorsThisRun.Add(master); }
        private static void Tick()
        {
            // The active scene name is lowercased once per tick and passed to AddGround for the
            // per-stage counters.
            if (!IsActive()) return; float now = Time.unscaledTime; lastTick = now; string scene = UnityEngine.SceneManagement.SceneManager.GetActiveScene().name.ToLowerInvariant();
            foreach (PlayerCharacterMasterController controller in PlayerCharacterMasterController.instances)
            {
                CharacterMaster master = controller?.master; CharacterBody body = master?.GetBody(); if (master == null || body == null) continue;
                Vector3 position = body.corePosition; bool grounded = IsGrounded(body);
                // This sample and the previous one must both be grounded, so movement partly
                // through the air, or a master's first sample, never adds distance.
                if (positions.TryGetValue(master, out PositionState previous) && grounded && previous.Grounded)
                {
                    // Ignore lifts, launches, portals and movement pad teleports; count only normal ground movement.
                    float horizontalAndVertical = Vector3.Distance(position, previous.Position);
                    // The straight-line step includes vertical change; steps under 0.1 are dropped
                    // as jitter and over 20 as jumps, so a 3.5 step adds 3.5 meters and a 25 step
                    // adds nothing.
                    if (horizontalAndVertical >= 0.1f && horizontalAndVertical <= 20f) { Record(master); CWTCampaignProgressStore.AddGround(horizontalAndVertical, scene); }
                }
                // Stored on every tick, grounded or not, so the next comparison always uses the
                // latest position.
                positions[master] = new PositionState { Position = position, Grounded = grounded };
            }
            // Periodic save every 10 seconds of unscaled time while the campaign is active.
            if (now >= nextSave)
            {
                nextSave = now + 10f;
                CWTCampaignProgressStore.Save();
            }
        }
        /// <summary>
        /// The original blast runs first so its hit count is known; every hit counts for the
        /// attacker's master after ResolveOwningPlayerMaster, so a blast that hits four targets
        /// adds 4.
        /// </summary>
        private static BlastAttack.Result OnBlastFire(On.RoR2.BlastAttack.orig_Fire orig, BlastAttack blast)
        {
            BlastAttack.Result result = orig(blast);
            if (!IsActive() || blast == null || result.hitCount <= 0 || blast.attacker == null) return result;
            CharacterBody body = blast.attacker.GetComponent<CharacterBody>();
            CharacterMaster master = PlayerOwnerResolver.ResolveOwningPlayerMaster(body?.master);
            if (master == null) return result; Record(master); CWTCampaignProgressStore.AddBlastHits(result.hitCount); return result;
        }
        private static void OnDeath(DamageReport report)
        {
            if (!IsActive() || report?.victimBody == null) return;
            // Kills need a resolved player with a live body; a kill with no player owner adds
            // nothing.
            CharacterMaster attackerMaster = PlayerOwnerResolver.ResolveOwningPlayerMaster(report.attackerMaster); if (attackerMaster == null) return;
            CharacterBody attacker = attackerMaster.GetBody(); if (attacker == null) return;
            // Same-team kills are skipped; if either team component is missing the check is
            // skipped and the kill counts.
            if (report.victimBody.teamComponent != null && attacker.teamComponent != null && report.victimBody.teamComponent.teamIndex == attacker.teamComponent.teamIndex) return;
            Record(attackerMaster);
            // A close kill is 12 units or less between attacker and victim core positions.
            if (Vector3.Distance(attacker.corePosition, report.victimBody.corePosition) <= 12f) CWTCampaignProgressStore.AddCloseKill();
            if (ContentRuntimeContextTracker.IsTeleporterBoss(report.victimBody)) CWTCampaignProgressStore.AddBoss();
            // Counters are updated before the completion check, so the Scavenger kill's own
            // close-kill or boss credit can be the one that completes the objectives.
            string victim = (report.victimBody.name ?? "").ToLowerInvariant();
            // Scavengers are recognised only by the lowercased name prefix of the victim body
            // object.
            if (!(victim.StartsWith("scavbody") || victim.StartsWith("scavengerbody"))) return;
            if (!CWTCampaignProgressStore.ObjectivesComplete) return;
            if (Run.instance.selectedDifficulty < DifficultyIndex.Hard) return;
            // Eligible players must have contributed this run, be in the persistent store, have a
            // body within 90 units of the Scavenger, and carry a distinct identity key.
            List<NetworkUser> eligible = new List<NetworkUser>();
            HashSet<string> keys = new HashSet<string>(StringComparer.Ordinal);
            foreach (PlayerCharacterMasterController controller in PlayerCharacterMasterController.instances)
            {
                CharacterMaster master = controller?.master;
                if (master == null || !contributorsThisRun.Contains(master) || !CWTCampaignProgressStore.HasContributor(master)) continue;
                CharacterBody body = master.GetBody();
                if (body == null || Vector3.Distance(body.corePosition, report.victimBody.corePosition) > 90f) continue;
                NetworkUser user = MissionPlayerIdentity.GetNetworkUser(master);
                if (user?.gameObject == null || !MissionPlayerIdentity.TryCreate(user, out MissionPlayerIdentity identity) || !keys.Add(identity.Key)) continue;
                eligible.Add(user);
            }
            if (eligible.Count == 0) return;
            // Runs on every qualifying Scavenger kill; each eligible player gets the mission for
            // the detected body name.
            CWTCampaignProgressStore.CompleteFinal();
            foreach (NetworkUser user in eligible) SessionUnlockManager.CompleteMissionForPlayer(CWTCampaignIdentity.BodyName, user);
            logger?.LogInfo("[CWT] Campaña completada; Billy desbloqueado para " + eligible.Count + " contribuyentes.");
        }
        internal static string BuildProgressText()
        {
            var s = CWTCampaignProgressStore.Current;
            // Meters are divided by 1000 to show km; the counter lines are always in Spanish and
            // only the final label follows IsSpanish.
            string text = string.Format(CultureInfo.InvariantCulture, "{0:0.0}/100 km (Acueducto {1:0.0}/10, Delta {2:0.0}/10, Abisales {3:0.0}/10)\n{4:N0}/10,000 impactos explosivos\n{5:N0}/1,000 bajas cercanas\n{6:N0}/100 jefes del teletransportador\n", s.GroundMeters/1000d, s.AqueductMeters/1000d, s.DeltaMeters/1000d, s.AbyssMeters/1000d, s.ExplosiveHits, s.CloseKills, s.TeleporterBosses);
            return text + (s.FinalScavengerComplete ? "✓ " : CWTCampaignProgressStore.ObjectivesComplete ? "Disponible: " : "Bloqueado: ") + (IsSpanish ? "Carroñero normal en Monzón" : "Normal Scavenger on Monsoon");
        }
    }
}
