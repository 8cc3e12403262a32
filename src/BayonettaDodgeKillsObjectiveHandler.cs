/*
 * Tracks when a player's CommandoBody character uses its utility skill and feeds the
 * objective-type bindings whose BodyName is BayoBody. A kill of a Monster-team enemy within the
 * configured window after that dodge adds one progress point. Damage taken at any time lowers
 * progress by a configurable penalty. Dodge times live in a per-master dictionary that is filled
 * on skill use, read on kills, and cleared when a run starts or is destroyed.
 */
using System.Collections.Generic;
using BepInEx.Logging;
using Newtonsoft.Json.Linq;
using RoR2;
using UnityEngine.Networking;

namespace UniversalSurvivorUnlocks
{
    public static class BayonettaDodgeKillsObjectiveHandler
    {
        private const string ObjectiveType = "BayonettaDodgeKills";
        /// <summary>
        /// Holds the run-stopwatch time of each master's latest utility use. A new dodge overwrites
        /// the old entry, and kills never remove it, so several kills inside one window each count.
        /// </summary>
        private static readonly Dictionary<CharacterMaster, float> DodgeTimes = new Dictionary<CharacterMaster, float>();
        /// <summary>
        /// Guards Initialize so the event and hook subscriptions are added only once, even if it is
        /// called repeatedly.
        /// </summary>
        private static bool initialized;
        private static ManualLogSource logger;

        public static void Initialize(ManualLogSource log)
        {
            if (initialized)
            {
                return;
            }

            initialized = true;
            logger = log;
            GameplayEventHub.SkillActivated += OnSkillActivated;
            GameplayEventHub.CharacterDeath += OnEnemyKilled;
            On.RoR2.HealthComponent.TakeDamageProcess += OnTakeDamage;
            MissionRunLifecycle.RunStarted += Reset;
            MissionRunLifecycle.RunDestroyed += Reset;
        }

        private static void Reset(Run unused)
        {
            DodgeTimes.Clear();
        }

        private static bool IsMissionActive()
        {
            // Progress is handled only on the server, inside a run, and only when this objective
            // type is both planned and present in the catalog.
            return NetworkServer.active && Run.instance != null && MissionProgressRegistry.IsRunActive &&
                MissionRuntimeActivityPlan.IsTypeActive(ObjectiveType) && MissionRuntimeCatalog.HasObjectiveType(ObjectiveType);
        }

        private static bool IsPlayerCommando(CharacterBody body)
        {
            return body != null && body.master != null && body.bodyIndex == BodyCatalog.FindBodyIndex("CommandoBody") &&
                MissionPlayerIdentity.GetNetworkUser(body.master) != null;
        }

        private static void OnSkillActivated(CharacterBody body, GenericSkill skill)
        {
            if (IsMissionActive() && IsPlayerCommando(body) && body.skillLocator != null && skill != null && skill == body.skillLocator.utility)
            {
                // Stores the run stopwatch time, the same clock that OnEnemyKilled subtracts from.
                DodgeTimes[body.master] = Run.instance.GetRunStopwatch();
            }
        }

        private static void OnEnemyKilled(DamageReport report)
        {
            if (!IsMissionActive() || report == null || report.victimBody == null || report.victimBody.teamComponent == null)
            {
                return;
            }

            if (report.victimBody.teamComponent.teamIndex != TeamIndex.Monster)
            {
                return;
            }

            CharacterBody commando = report.attackerBody;
            if (!IsPlayerCommando(commando))
            {
                return;
            }

            CharacterMaster owner = commando.master;
            if (!DodgeTimes.TryGetValue(owner, out float dodgeTime))
            {
                return;
            }

            // A negative age means the stored time is ahead of the current stopwatch; such kills
            // are ignored instead of being counted.
            float age = Run.instance.GetRunStopwatch() - dodgeTime;
            if (age < 0f)
            {
                return;
            }

            Apply(owner, commando, tookDamage: false, ageSinceDodge: age);
        }

        private static void OnTakeDamage(On.RoR2.HealthComponent.orig_TakeDamageProcess orig, HealthComponent self, DamageInfo info)
        {
            // The original damage process runs first so that info.rejected reflects its outcome.
            // Blocked hits and zero damage then cause no penalty.
            orig(self, info);
            if (!IsMissionActive() || self == null || info == null || info.rejected || info.damage <= 0f || !IsPlayerCommando(self.body))
            {
                return;
            }

            // The age is irrelevant for damage events, because Apply skips its window check when
            // tookDamage is true.
            Apply(self.body.master, self.body, tookDamage: true, ageSinceDodge: 0f);
        }

        private static void Apply(CharacterMaster owner, CharacterBody commando, bool tookDamage, float ageSinceDodge)
        {
            if (owner == null || commando == null)
            {
                return;
            }

            IReadOnlyList<MissionObjectiveRuntimeBinding> bindings = MissionRuntimeCatalog.GetObjectives(ObjectiveType);
            for (int i = 0; i < bindings.Count; i++)
            {
                MissionObjectiveRuntimeBinding binding = bindings[i];
                if (binding == null || binding.Mission == null || binding.Objective == null)
                {
                    continue;
                }

                if (!string.Equals(binding.BodyName, "BayoBody", System.StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }

                // Bindings whose mission this player has already completed are skipped, so
                // finished missions receive neither points nor penalties.
                if (MissionProgressRegistry.IsMissionCompleted(
                    MissionProgressScope.PerPlayer,
                    MissionPlayerIdentity.GetNetworkUser(owner),
                    binding.MissionId))
                {
                    continue;
                }

                // Missing parameters or a missing secondsAfterDodge key fall back to 4 seconds.
                // For example, a dodge at 100s and a kill at 103.5s gives an age of 3.5, which
                // counts, while a kill at 105s gives 5 and is skipped.
                float window = binding.Objective.Parameters?.Value<double?>("secondsAfterDodge") is double w ? (float)w : 4f;
                if (!tookDamage && ageSinceDodge > window)
                {
                    continue;
                }

                // The penalty defaults to 2.0 when the parameter is absent.
                double penalty = binding.Objective.Parameters?.Value<double?>("damagePenalty") is double p ? p : 2.0;
                MissionEventContext context = new MissionEventContext
                {
                    PlayerMaster = owner,
                    PlayerBody = commando,
                    ActionBody = commando,
                    TargetBody = commando,
                    EventType = ObjectiveType
                };

                MissionCompositionProgressResult result;
                if (tookDamage)
                {
                    string storageObjectiveId = binding.StorageObjectiveId;
                    NetworkUser penalizedPlayer = MissionPlayerIdentity.GetNetworkUser(owner);
                    double current = MissionProgressRegistry.GetProgress(
                        MissionProgressScope.PerPlayer,
                        penalizedPlayer,
                        binding.MissionId,
                        storageObjectiveId);
                    // Both the penalty and the result are clamped at zero. Current 3 with penalty
                    // 2 gives 1, current 1 gives 0, and a negative penalty acts as 0 instead of
                    // adding progress.
                    double target = System.Math.Max(0d, current - System.Math.Max(0d, penalty));
                    // Damage writes an absolute value based on the stored per-player progress,
                    // while kills add a relative step of 1.
                    result = MissionCompositionProgressEvaluator.SetProgress(
                        binding.MissionId,
                        binding.Mission,
                        binding.RouteIndex,
                        binding.ObjectiveIndex,
                        context,
                        target);
                }
                else
                {
                    result = MissionCompositionProgressEvaluator.AddProgress(
                        binding.MissionId,
                        binding.Mission,
                        binding.RouteIndex,
                        binding.ObjectiveIndex,
                        context,
                        1.0);
                }

                // Each matching binding is dispatched separately, so one event can advance several
                // missions.
                GenericMissionDispatcher.HandleProgressResult(
                    binding,
                    result,
                    tookDamage ? "Bayonetta: daño recibido (-2)" : "Bayonetta: baja tras esquiva (+1)",
                    null,
                    null);
            }
        }
    }
}
