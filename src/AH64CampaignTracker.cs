/*
 * Counts, on the server, what players do while airborne during a run whose AH64 mission uses the
 * air-supremacy preset, and feeds those counts into AH64CampaignProgressStore. Initialize hooks
 * run start and end, a periodic tick, character deaths, bullet firing, projectile start and server
 * game over. Each handler first checks IsActive, whose flag is decided once per run in
 * OnRunStarted. Tick builds per-master flight streaks in airborneTime and saves every ten seconds,
 * with one more save when the run is destroyed. OnGameOver grants the mission to contributing
 * players on a qualifying ending, and BuildProgressText renders the stored totals as rich text.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using BepInEx.Logging;
using RoR2;
using UnityEngine;
using UnityEngine.Networking;

namespace UniversalSurvivorUnlocks
{
    internal static class AH64CampaignTracker
    {
        /// <summary>
        /// Seconds each player master has stayed continuously airborne; the entry is removed as
        /// soon as a tick finds that master not airborne, so the streak restarts from zero on the
        /// next takeoff.
        /// </summary>
        private static readonly Dictionary<CharacterMaster, float> airborneTime = new Dictionary<CharacterMaster, float>();
        private const string Body = "AH64Body";
        private static ManualLogSource logger;
        private static bool initialized;
        /// <summary>
        /// Time of the previous active tick, used to size each tick's flight step; OnRunStarted
        /// resets it so the first tick of a run doesn't carry time from before it.
        /// </summary>
        private static float lastTickTime;
        private static float nextSaveTime;
        /// <summary>
        /// Set only in OnRunStarted and cleared in OnRunDestroyed, so a change to the mission
        /// selection during a run takes effect from the next run.
        /// </summary>
        private static bool campaignActiveForRun;

        /// <summary>
        /// True when the current language name starts with "es" in any case; a null language name
        /// counts as not Spanish.
        /// </summary>
        internal static bool IsSpanish => (Language.currentLanguageName ?? "").StartsWith("es", StringComparison.OrdinalIgnoreCase);

        internal static void Initialize(ManualLogSource log)
        {
            // Repeated calls return here, so the handlers and hooks are subscribed only once and a
            // later call's logger is ignored.
            if (initialized)
            {
                return;
            }

            initialized = true;
            logger = log;
            AH64CampaignProgressStore.Initialize(log);
            MissionRunLifecycle.RunStarted += OnRunStarted;
            MissionRunLifecycle.RunDestroyed += OnRunDestroyed;
            GameplayEventHub.FiveHzTick += Tick;
            GameplayEventHub.CharacterDeath += OnDeath;
            On.RoR2.BulletAttack.Fire += OnBulletFire;
            On.RoR2.Projectile.ProjectileController.Start += OnProjectileStart;
            Run.onServerGameOver += OnGameOver;
            UsuLog.Verbose(logger, "[AH64 CAMPAIGN] Tracker persistente inicializado.");
        }

        private static bool IsActive()
        {
            return campaignActiveForRun && NetworkServer.active && Run.instance != null;
        }

        private static bool IsMissionSelected()
        {
            if (!NetworkServer.active)
            {
                return false;
            }

            // The mission counts only when an effective entry exists for the AH64 body, its
            // challenge is enabled, the unlock manager says it needs a custom unlock, and the base
            // preset id equals the air-supremacy preset ignoring case; a missing MissionConfig
            // gives a null id and fails that comparison.
            if (!SessionMissionRegistry.TryGetEffectiveEntry(Body, out SurvivorJsonEntry entry) || entry?.Challenge == null || !entry.Challenge.Enabled || !SurvivorUnlockManager.RequiresCustomUnlock(entry))
            {
                return false;
            }

            return string.Equals(entry.Challenge.MissionConfig?.BasePresetId, "creator.official.ah64.air_supremacy", StringComparison.OrdinalIgnoreCase);
        }

        private static void OnRunStarted(Run run)
        {
            campaignActiveForRun = IsMissionSelected();
            // Clearing here keeps a streak left from an earlier run from crediting flight on the
            // first ticks of this one.
            airborneTime.Clear();
            lastTickTime = Time.unscaledTime;
            nextSaveTime = Time.unscaledTime + 10f;
            AH64CampaignProgressStore.Initialize(logger);
        }

        private static void OnRunDestroyed(Run run)
        {
            // Saved before the flag drops so counts gathered since the last periodic save are
            // written.
            AH64CampaignProgressStore.Save();
            campaignActiveForRun = false;
            airborneTime.Clear();
        }

        private static bool IsPlayerAirborne(CharacterBody body)
        {
            // Airborne means a player-owned master, a motor that is not grounded (a body with no
            // motor skips that check), and no world-layer geometry within 3 units straight down
            // from the core position, so hovering just above the floor still counts as grounded.
            if (body == null || body.master == null || !PlayerOwnerResolver.IsPlayerMaster(body.master))
            {
                return false;
            }

            CharacterMotor motor = body.characterMotor;
            if (motor != null && motor.isGrounded)
            {
                return false;
            }

            return !Physics.Raycast(body.corePosition, Vector3.down, out _, 3f, LayerIndex.world.mask);
        }

        private static void Tick()
        {
            if (!IsActive())
            {
                return;
            }

            float now = Time.unscaledTime;
            // Clamping caps each tick's credit at 0.35 s, so a stall between ticks adds little: a
            // 2-second gap adds 0.35, while a regular 0.2-second gap adds 0.2.
            float deltaTime = Mathf.Clamp(now - lastTickTime, 0f, 0.35f);
            lastTickTime = now;

            foreach (PlayerCharacterMasterController controller in PlayerCharacterMasterController.instances)
            {
                CharacterMaster master = controller?.master;
                CharacterBody body = master?.GetBody();
                if (master == null || body == null)
                {
                    continue;
                }

                // Landing, or any other non-airborne state, discards that player's streak.
                if (!IsPlayerAirborne(body))
                {
                    airborneTime.Remove(master);
                    continue;
                }

                // elapsed is the streak before this tick, so flight is credited only once a master
                // had already been airborne for 2 seconds; with steady 0.2-second ticks about the
                // first ten ticks of a flight add nothing, and those first seconds are never
                // credited.
                float elapsed = 0f;
                airborneTime.TryGetValue(master, out elapsed);
                airborneTime[master] = elapsed + deltaTime;
                if (elapsed >= 2f)
                {
                    AH64CampaignProgressStore.RegisterContributor(master);
                    AH64CampaignProgressStore.AddFlight(deltaTime);
                }
            }

            // Periodic save every 10 seconds of unscaled time while the campaign is active, so
            // progress isn't held only in memory until the run ends.
            if (now >= nextSaveTime)
            {
                nextSaveTime = now + 10f;
                AH64CampaignProgressStore.Save();
            }
        }

        private static void OnBulletFire(On.RoR2.BulletAttack.orig_Fire orig, BulletAttack bullet)
        {
            // Counting happens before the original Fire, which still runs for every bullet
            // whatever these checks decide.
            if (IsActive() && bullet != null && bullet.owner != null)
            {
                CharacterBody body = bullet.owner.GetComponent<CharacterBody>();
                if (IsPlayerAirborne(body))
                {
                    // bulletCount is held in 1..100, so one call adds at least one and at most 100
                    // shots: a count of 0 adds 1, 8 adds 8, 250 adds 100.
                    int shots = Math.Max(1, Math.Min(100, (int)bullet.bulletCount));
                    AH64CampaignProgressStore.RegisterContributor(body.master);
                    AH64CampaignProgressStore.AddBullets(shots);
                }
            }

            orig(bullet);
        }

        private static void OnProjectileStart(On.RoR2.Projectile.ProjectileController.orig_Start orig, RoR2.Projectile.ProjectileController projectile)
        {
            // The original Start runs first; counting follows only for an active campaign and a
            // projectile with an owner.
            orig(projectile);
            if (!IsActive() || projectile == null || projectile.owner == null)
            {
                return;
            }

            // Projectiles qualify only by their GameObject name, lowercased and matched by
            // substring against missile, rocket, hellfire, longbow and hydra; a name containing
            // "Rocket" counts, a projectile named otherwise does not.
            string name = (projectile.gameObject.name ?? "").ToLowerInvariant();
            if (!name.Contains("missile") && !name.Contains("rocket") && !name.Contains("hellfire") && !name.Contains("longbow") && !name.Contains("hydra"))
            {
                return;
            }

            CharacterBody body = projectile.owner.GetComponent<CharacterBody>();
            if (IsPlayerAirborne(body))
            {
                AH64CampaignProgressStore.RegisterContributor(body.master);
                AH64CampaignProgressStore.AddMissiles(1);
            }
        }

        private static void OnDeath(DamageReport report)
        {
            // Only teleporter bosses count; the killer is mapped through ResolveOwningPlayerMaster
            // and credited only if that player's own body is airborne at the moment of the kill.
            if (!IsActive() || report?.victimBody == null || !ContentRuntimeContextTracker.IsTeleporterBoss(report.victimBody))
            {
                return;
            }

            CharacterMaster attackerMaster = PlayerOwnerResolver.ResolveOwningPlayerMaster(report.attackerMaster);
            CharacterBody attacker = attackerMaster?.GetBody();
            if (IsPlayerAirborne(attacker))
            {
                AH64CampaignProgressStore.RegisterContributor(attackerMaster);
                AH64CampaignProgressStore.AddBoss();
            }
        }

        private static void OnGameOver(Run run, GameEndingDef ending)
        {
            // Completion needs an active campaign, every objective met and an ending the
            // moon-escape matcher accepts.
            if (!IsActive() || ending == null || !AH64CampaignProgressStore.ObjectivesComplete || !MoonEscapeEndingMatcher.IsMoonEscape(ending))
            {
                return;
            }

            // Difficulties below DifficultyIndex.Hard end here; the progress text names this
            // requirement as Monsoon.
            if (run.selectedDifficulty < DifficultyIndex.Hard)
            {
                return;
            }

            // Eligible players are those in the run whose master the store lists as a contributor;
            // identity keys dedupe users, so a user reached through two masters is rewarded once.
            List<NetworkUser> eligible = new List<NetworkUser>();
            HashSet<string> keys = new HashSet<string>(StringComparer.Ordinal);
            foreach (PlayerCharacterMasterController controller in PlayerCharacterMasterController.instances)
            {
                CharacterMaster master = controller?.master;
                if (!AH64CampaignProgressStore.HasContributor(master))
                {
                    continue;
                }

                NetworkUser user = MissionPlayerIdentity.GetNetworkUser(master);
                if (user?.gameObject == null || !MissionPlayerIdentity.TryCreate(user, out MissionPlayerIdentity identity) || !keys.Add(identity.Key))
                {
                    continue;
                }

                eligible.Add(user);
            }

            // With nobody eligible the final step stays unmarked and no one is rewarded, even
            // though every other condition held.
            if (eligible.Count == 0)
            {
                logger?.LogWarning("[AH64 CAMPAIGN] Final válido, pero ningún participante de campaña está en la run. No se marca final ni se entrega una recompensa global.");
                return;
            }

            // CompleteFinal is called only the first time; later qualifying endings still grant
            // the mission to their eligible players.
            if (!AH64CampaignProgressStore.Current.FinalEscapeComplete)
            {
                AH64CampaignProgressStore.CompleteFinal();
            }

            foreach (NetworkUser user in eligible)
            {
                SessionUnlockManager.CompleteMissionForPlayer(Body, user);
            }

            logger?.LogInfo("[AH64 CAMPAIGN] Protocolo 64 mixto completado | Contribuyentes elegibles: " + eligible.Count);
        }

        private static string Bar(float count, float max, int segments = 18)
        {
            // The ratio is clamped to 0..1, scaled and floored: count 3 of max 10 with 18 segments
            // fills floor(5.4) = 5 blue squares and 13 grey ones, and any count over max fills all
            // 18.
            int filled = (int)Math.Floor(segments * Math.Max(0f, Math.Min(1f, count / max)));
            return "<color=#77C7F7>" + new string('■', filled) + "</color><color=#777777>" + new string('□', segments - filled) + "</color>";
        }

        private static string Row(string name, double current, int required, bool time = false)
        {
            // shownCurrent is floored and held in 0..required, so the number and bar stop at the
            // goal and the check mark appears once it is reached. In time mode current is seconds
            // shown as minutes: 1950 of 3840 reads "32.5/64 min".
            int shownCurrent = Math.Min(required, Math.Max(0, (int)Math.Floor(current)));
            string value = time
                ? (Math.Min(current, required) / 60d).ToString("0.0", CultureInfo.InvariantCulture) + "/" + ((int)(required / 60)).ToString(CultureInfo.InvariantCulture) + " min"
                : shownCurrent.ToString("N0", CultureInfo.InvariantCulture) + "/" + required.ToString("N0", CultureInfo.InvariantCulture);
            return "<b>" + name + "</b>  " + value + (shownCurrent >= required ? " <color=#78DE97>✓</color>" : "") + "\n" + Bar(shownCurrent, required) + "\n";
        }

        internal static string BuildProgressText()
        {
            var s = AH64CampaignProgressStore.Current;
            // Goals are fixed here: 3840 seconds of flight (64 minutes), 6400 bullet shots, 640
            // missile or rocket launches and 64 teleporter bosses. The final line shows a check
            // once the escape is recorded, Ready when every objective is complete, and Locked
            // otherwise.
            string text = Row(IsSpanish ? "Tiempo de vuelo" : "Flight time", s.FlightSeconds, 3840, true) + "\n" +
                Row(IsSpanish ? "Balas disparadas en vuelo" : "Airborne bullet shots", s.BulletShots, 6400) + "\n" +
                Row(IsSpanish ? "Misiles y cohetes lanzados en vuelo" : "Airborne missile/rocket launches", s.MissilesLaunched, 640) + "\n" +
                Row(IsSpanish ? "Jefes del teletransportador (en vuelo)" : "Airborne teleporter bosses", s.TeleporterBosses, 64) + "\n" +
                "<b>" + (IsSpanish ? "Operación final: escapar en Monzón" : "Final operation: escape on Monsoon") + "</b>  " + (s.FinalEscapeComplete ? "<color=#78DE97>✓</color>" : AH64CampaignProgressStore.ObjectivesComplete ? (IsSpanish ? "Disponible" : "Ready") : (IsSpanish ? "Bloqueada" : "Locked"));
            text += "\n<color=#A7A7A7>" + (IsSpanish ? "Progreso acumulativo. No se reinicia al terminar una partida. Cuenta acciones del servidor/host." : "Persistent across runs. Counts server/host actions.") + "</color>";
            return text;
        }
    }
}
