/*
 * Credits objectives bound to the "HornetBody" body name when a player-controlled Loader body
 * kills a listed flying monster on one named stage while airborne after grappling.
 * OnSkillActivated records when that player's secondary skill fires. TrackHookState runs each
 * fixed tick: it moves those pending entries into HookedInAir once a swing or grapple entity state
 * appears, and drops both kinds of entry on landing. OnDeath credits a kill only if the killer's
 * owning master is in HookedInAir. Both collections are shared static state, cleared on run start,
 * run destroy and stage start, and Initialize subscribes only on its first call.
 */
using BepInEx.Logging;
using RoR2;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;

namespace UniversalSurvivorUnlocks
{
    public static class HornetGrappleFlyingKillsObjectiveHandler
    {
        private const string ObjectiveType = "HornetGrappleFlyingKills";
        /// <summary>
        /// Maps a master to Time.fixedTime at its secondary activation; an entry is promoted, or
        /// dropped within about 4 seconds.
        /// </summary>
        private static readonly Dictionary<CharacterMaster, float> PendingHook = new Dictionary<CharacterMaster, float>();
        /// <summary>
        /// Masters seen in a grapple state while airborne; an entry stays only until the body lands
        /// or stops passing IsLoader.
        /// </summary>
        private static readonly HashSet<CharacterMaster> HookedInAir = new HashSet<CharacterMaster>();
        /// <summary>
        /// The set ignores case, so catalog body names match regardless of capitalisation.
        /// </summary>
        private static readonly HashSet<string> FlyerBodies = new HashSet<string>(StringComparer.OrdinalIgnoreCase) { "VultureBody", "JellyfishBody", "WispBody", "GreaterWispBody", "LunarWispBody", "RoboBallMiniBody", "RoboBallBossBody", "FlyingVerminBody", "VoidJailerBody", "VoidBarnacleBody", "GipBody", "SolusAmalgamatorBody" };
        private static bool initialized;
        public static void Initialize(ManualLogSource logger)
        {
            if (initialized) return;
            initialized = true;
            GameplayEventHub.SkillActivated += OnSkillActivated;
            GameplayEventHub.FixedUpdateTick += TrackHookState;
            GameplayEventHub.CharacterDeath += OnDeath;
            MissionRunLifecycle.RunStarted += Reset;
            MissionRunLifecycle.RunDestroyed += Reset;
            MissionStageRuntimeTracker.StageStarted += _ => { PendingHook.Clear(); HookedInAir.Clear(); };
        }
        private static void Reset(Run _) { PendingHook.Clear(); HookedInAir.Clear(); }
        /// <summary>
        /// Every handler checks this first, so nothing is recorded or credited unless each server,
        /// run and objective condition holds.
        /// </summary>
        private static bool Active => NetworkServer.active && Run.instance && MissionProgressRegistry.IsRunActive && MissionRuntimeActivityPlan.IsTypeActive(ObjectiveType) && MissionRuntimeCatalog.HasObjectiveType(ObjectiveType);
        /// <summary>
        /// Requiring a network user for the master excludes AI-controlled Loader bodies.
        /// </summary>
        private static bool IsLoader(CharacterBody body) => body && body.bodyIndex == BodyCatalog.FindBodyIndex("LoaderBody") && body.master && MissionPlayerIdentity.GetNetworkUser(body.master);
        private static bool InSirenCall() => string.Equals(MissionStageRuntimeTracker.CurrentStageName, "shipgraveyard", StringComparison.OrdinalIgnoreCase);
        private static void OnSkillActivated(CharacterBody body, GenericSkill skill)
        {
            if (!Active || !InSirenCall() || !IsLoader(body) || body.skillLocator == null || skill != body.skillLocator.secondary) return;
            // A repeat activation overwrites the timestamp and restarts the 4-second window.
            PendingHook[body.master] = Time.fixedTime;
        }
        private static void TrackHookState()
        {
            if (!Active) return;
            if (!InSirenCall()) { PendingHook.Clear(); HookedInAir.Clear(); return; }
            // Removals are collected and applied after the loop because a dictionary cannot be
            // modified while it is being enumerated.
            var done = new List<CharacterMaster>();
            foreach (var pair in PendingHook)
            {
                var b = pair.Key?.GetBody();
                // A grounded body drops the entry on the next tick, so the hook only counts if
                // started in the air; e.g. activation at 10.0 with no matching state by 14.1 gives
                // 4.1 > 4, so it is dropped.
                if (b == null || b.characterMotor == null || b.characterMotor.isGrounded || Time.fixedTime - pair.Value > 4f) { done.Add(pair.Key); continue; }
                var machines = b.GetComponents<EntityStateMachine>();
                for (int i = 0; i < machines.Length; i++)
                {
                    var stateObj = machines[i]?.state;
                    string type = stateObj?.GetType().FullName ?? "";
                    // The state's full type name must contain "Loader" and either "Swing" or
                    // "Grappl", but not "Fire", ignoring case; the first matching state machine is
                    // enough.
                    if (type.IndexOf("Loader", StringComparison.OrdinalIgnoreCase) >= 0 && (type.IndexOf("Swing", StringComparison.OrdinalIgnoreCase) >= 0 || type.IndexOf("Grappl", StringComparison.OrdinalIgnoreCase) >= 0) && type.IndexOf("Fire", StringComparison.OrdinalIgnoreCase) < 0)
                    {
                        HookedInAir.Add(pair.Key);
                        done.Add(pair.Key);
                        break;
                    }
                }
            }
            foreach (var item in done) PendingHook.Remove(item);
            var ended = new List<CharacterMaster>();
            foreach (var master in HookedInAir)
            {
                var b = master?.GetBody();
                // A null master or missing body also ends tracking.
                if (b?.characterMotor == null || b.characterMotor.isGrounded || !IsLoader(b)) ended.Add(master);
            }
            foreach (var master in ended) HookedInAir.Remove(master);
        }
        private static bool IsFlyingNow(CharacterBody enemy)
        {
            // Only Monster-team victims can count.
            if (enemy == null || enemy.teamComponent == null || enemy.teamComponent.teamIndex != TeamIndex.Monster) return false;
            string bodyName = BodyCatalog.GetBodyName(enemy.bodyIndex);
            if (!FlyerBodies.Contains(bodyName)) return false;
            if (enemy.characterMotor != null && enemy.characterMotor.isGrounded) return false;
            // Even with no motor or an ungrounded motor, any collider within 2 units below the
            // core position rejects the kill; e.g. a wisp hovering 1.5 units above the floor does
            // not count.
            return !Physics.Raycast(enemy.corePosition, Vector3.down, 2f, Physics.DefaultRaycastLayers, QueryTriggerInteraction.Ignore);
        }
        private static void OnDeath(DamageReport report)
        {
            if (!Active || !InSirenCall() || report == null || !IsFlyingNow(report.victimBody) || report.attackerMaster == null) return;
            // Kills by minions or other owned attackers are credited to the owning player master.
            var master = PlayerOwnerResolver.ResolveOwningPlayerMaster(report.attackerMaster);
            var body = master?.GetBody();
            // The owner must still be airborne at the moment of the kill, not just when hooked.
            if (!IsLoader(body) || body.characterMotor == null || body.characterMotor.isGrounded || !HookedInAir.Contains(master)) return;
            foreach (var binding in MissionRuntimeCatalog.GetObjectives(ObjectiveType))
            {
                if (binding?.Mission == null || binding.Objective == null) continue;
                // Each binding named "HornetBody" gets one unit of progress per qualifying kill.
                if (!string.Equals(binding.BodyName, "HornetBody", StringComparison.OrdinalIgnoreCase)) continue;
                var context = new MissionEventContext { PlayerMaster = master, PlayerBody = body, ActionBody = body, TargetBody = report.victimBody, EventType = ObjectiveType };
                var result = MissionCompositionProgressEvaluator.AddProgress(binding.MissionId, binding.Mission, binding.RouteIndex, binding.ObjectiveIndex, context, 1d);
                GenericMissionDispatcher.HandleProgressResult(binding, result, "Gancho confirmado + Loader aérea + objetivo volador", null, report.victimBody);
            }
        }
    }
}
