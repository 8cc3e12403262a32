/*
 * Counts, per player and objective, distinct enemies hit by the Merc body during its utility dash
 * states while they carry the MercExpose buff, as long as the attacker holds enough of a required
 * item. Initialize hooks HealthComponent.TakeDamageProcess and clears the seen-victim sets on run
 * start and run destroy. Qualification is evaluated before the original damage method runs.
 * Progress is added afterwards only if the hit was not rejected. A given victim counts at most
 * once per objective and player per run.
 */
using System;
using System.Collections.Generic;
using BepInEx.Logging;
using RoR2;
using UnityEngine;
using UnityEngine.Networking;

namespace UniversalSurvivorUnlocks
{
    public static class ExposeDashHitsObjectiveHandler
    {
        private const string ObjectiveType = "ExposeDashHits";
        private static bool initialized;
        private static ManualLogSource logger;
        /// <summary>
        /// The key is mission id, route index, objective index and master instance id; the value
        /// holds the victim body instance ids already counted. It is emptied only by Reset.
        /// </summary>
        private static readonly Dictionary<string, HashSet<int>> SeenByOwner = new Dictionary<string, HashSet<int>>(StringComparer.Ordinal);

        public static void Initialize(ManualLogSource log)
        {
            if (initialized) return;
            initialized = true;
            logger = log;
            On.RoR2.HealthComponent.TakeDamageProcess += OnTakeDamage;
            MissionRunLifecycle.RunStarted += Reset;
            MissionRunLifecycle.RunDestroyed += Reset;
        }

        /// <summary>
        /// Runs on both RunStarted and RunDestroyed, so seen victims never carry over between runs.
        /// </summary>
        private static void Reset(Run run) => SeenByOwner.Clear();

        /// <summary>
        /// Matches by buff name across the active buffs and also requires a positive stack count.
        /// </summary>
        private static bool IsExposed(CharacterBody victim)
        {
            var buffs = victim?.activeBuffsList;
            if (buffs == null) return false;
            for (int i = 0; i < buffs.Length; i++)
            {
                BuffDef buff = BuffCatalog.GetBuffDef(buffs[i]);
                if (buff != null && string.Equals(buff.name, "MercExpose", StringComparison.OrdinalIgnoreCase) && victim.GetBuffCount(buff) > 0) return true;
            }
            return false;
        }

        /// <summary>
        /// Two conditions must hold: the equipped utility skill's name token is MERC_UTILITY_NAME,
        /// and some EntityStateMachine on the body is currently in EntityStates.Merc Assaulter or
        /// Assaulter2. Every state machine is scanned, so the dash counts on whichever machine runs
        /// it.
        /// </summary>
        private static bool IsBlindingAssault(CharacterBody merc)
        {
            if (merc?.skillLocator?.utility?.skillDef == null) return false;
            string token = merc.skillLocator.utility.skillDef.skillNameToken;
            if (!string.Equals(token, "MERC_UTILITY_NAME", StringComparison.OrdinalIgnoreCase)) return false;
            EntityStateMachine[] machines = merc.GetComponents<EntityStateMachine>();
            for (int i = 0; i < machines.Length; i++)
            {
                Type stateType = machines[i]?.state?.GetType();
                if (stateType == null || !string.Equals(stateType.Namespace, "EntityStates.Merc", StringComparison.Ordinal)) continue;
                if (stateType.Name == "Assaulter" || stateType.Name == "Assaulter2") return true;
            }
            return false;
        }

        private static void OnTakeDamage(On.RoR2.HealthComponent.orig_TakeDamageProcess orig, HealthComponent self, DamageInfo hit)
        {
            // When any precondition fails, the hit still goes to orig unchanged, so the hook never
            // blocks damage.
            if (!NetworkServer.active || Run.instance == null || !MissionProgressRegistry.IsRunActive || self == null || hit == null || !MissionRuntimeActivityPlan.IsTypeActive(ObjectiveType) || !MissionRuntimeCatalog.HasObjectiveType(ObjectiveType))
            {
                orig(self, hit);
                return;
            }

            CharacterBody victim = self.body;
            CharacterBody attacker = hit.attacker ? hit.attacker.GetComponent<CharacterBody>() : null;
            // Requires different teams, positive damage and a hit that is not already rejected.
            // This is computed before orig so the buff and skill state are read as they stood when
            // the hit arrived.
            bool qualified = victim && attacker && victim.teamComponent && attacker.teamComponent && victim.teamComponent.teamIndex != attacker.teamComponent.teamIndex && attacker.bodyIndex == BodyCatalog.FindBodyIndex("MercBody") && IsExposed(victim) && IsBlindingAssault(attacker) && hit.damage > 0f && !hit.rejected;
            orig(self, hit);
            // rejected is read again after orig, so hits refused during damage processing do not
            // count.
            if (!qualified || hit.rejected || attacker == null || victim == null) return;
            CharacterMaster master = attacker.master;
            if (master == null || MissionPlayerIdentity.GetNetworkUser(master) == null) return;

            IReadOnlyList<MissionObjectiveRuntimeBinding> bindings = MissionRuntimeCatalog.GetObjectives(ObjectiveType);
            for (int i = 0; i < bindings.Count; ++i)
            {
                MissionObjectiveRuntimeBinding route = bindings[i];
                if (route?.Mission == null || route.Objective == null) continue;
                // Defaults are the item "Dagger" and a count of 1; counts below 1 are raised to 1.
                // Only permanent item stacks are checked.
                string requiredItem = route.Objective.Parameters?.Value<string>("requiredItem") ?? "Dagger";
                int requiredCount = route.Objective.Parameters?.Value<int?>("requiredItemCount") ?? 1;
                ItemIndex itemIndex = ItemCatalog.FindItemIndex(requiredItem);
                if (itemIndex == ItemIndex.None || attacker.inventory == null || attacker.inventory.GetItemCountPermanent(itemIndex) < Math.Max(1,requiredCount)) continue;
                // Example key: "m1:0:2:12345" for mission m1, route 0, objective 2, master
                // instance 12345.
                string ownerKey = route.MissionId + ":" + route.RouteIndex + ":" + route.ObjectiveIndex + ":" + master.GetInstanceID();
                if (!SeenByOwner.TryGetValue(ownerKey, out HashSet<int> seen))
                {
                    seen = new HashSet<int>();
                    SeenByOwner[ownerKey] = seen;
                }
                int victimId = victim.GetInstanceID();
                if (seen.Contains(victimId)) continue;
                MissionEventContext ctx = new MissionEventContext { PlayerMaster = master, PlayerBody = attacker, ActionBody = attacker, TargetBody = victim, EventType = ObjectiveType };
                MissionCompositionProgressResult progressResult = MissionCompositionProgressEvaluator.AddProgress(route.MissionId, route.Mission, route.RouteIndex, route.ObjectiveIndex, ctx, 1);
                // A victim is marked seen only after the evaluator accepts progress, so a refused
                // hit can still count on a later hit of the same victim.
                if (progressResult == null || !progressResult.Accepted) continue;
                seen.Add(victimId);
                GenericMissionDispatcher.HandleProgressResult(route, progressResult, "Expose + Blinding Assault + Ceremonial Dagger");
            }
        }
    }
}
