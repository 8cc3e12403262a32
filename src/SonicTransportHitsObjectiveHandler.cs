/*
 * Hooks server-side damage processing to advance "SonicTransportHits" objectives when a
 * player-owned ToolbotBody, while any of its state machines runs a state named for a toolbot dash
 * or transport, damages an opposing-team body. The hit is screened before the original damage is
 * applied and checked for rejection afterwards. Only bindings tied to SonicBody are credited, one
 * unit per distinct victim for each objective and attacker master. The Seen table holding credited
 * victims is shared across all hits and clears when a run starts or is destroyed.
 */
using System.Collections.Generic;
using BepInEx.Logging;
using RoR2;
using UnityEngine;
using UnityEngine.Networking;

namespace UniversalSurvivorUnlocks
{
    /// <summary>
    /// Counts distinct enemies hit by a player driving MUL-T while in Transport Mode.
    ///
    /// - actor: a player-controlled master
    /// - body: MUL-T
    /// - source: real damage accepted during ToolbotDash / Transport Mode
    /// - target: victim body
    /// - progress unit: victim instance id
    /// </summary>
    public static class SonicTransportHitsObjectiveHandler
    {
        /// <summary>
        /// Serves both as the key for the activity and catalog lookups and as the event type placed
        /// in the progress context.
        /// </summary>
        private const string ObjectiveType = "SonicTransportHits";

        /// <summary>
        /// Makes Initialize idempotent, so repeated calls add no second hook or reset subscription.
        /// </summary>
        private static bool initialized;
        /// <summary>
        /// Keys join mission ID, route index, objective index and attacker master instance ID;
        /// values are victim body instance IDs already credited.
        /// </summary>
        private static readonly Dictionary<string, HashSet<int>> Seen =
            new Dictionary<string, HashSet<int>>();
        public static void Initialize(ManualLogSource log)
        {
            if (initialized) return;
            initialized = true;

            // Fires on every damage application, so the handler must filter cheaply and always
            // call orig.
            On.RoR2.HealthComponent.TakeDamageProcess += OnTakeDamage;

            // Clearing at both run boundaries stops victim IDs from a previous run from
            // suppressing new credit.
            MissionRunLifecycle.RunStarted += Reset;
            MissionRunLifecycle.RunDestroyed += Reset;
        }

        private static void Reset(Run run)
        {
            Seen.Clear();
        }

        private static bool IsTransportDash(CharacterBody body)
        {
            if (body == null) return false;

            // All state machines are scanned, since the dash state need not run on the body's
            // first machine.
            EntityStateMachine[] machines = body.GetComponents<EntityStateMachine>();

            foreach (EntityStateMachine machine in machines)
            {
                // Missing machines or states give an empty name that matches nothing.
                string state = machine?.state?.GetType().FullName ?? "";

                // "ToolbotDash" already contains "Toolbot", so any state type name containing
                // "ToolbotDash" passes both tests; a name with "Toolbot" and "Transport" passes
                // too.
                if (state.IndexOf("Toolbot", System.StringComparison.OrdinalIgnoreCase) >= 0
                    && (state.IndexOf("ToolbotDash", System.StringComparison.OrdinalIgnoreCase) >= 0
                        || state.IndexOf("Transport", System.StringComparison.OrdinalIgnoreCase) >= 0))
                {
                    return true;
                }
            }

            return false;
        }
        private static void OnTakeDamage(
            On.RoR2.HealthComponent.orig_TakeDamageProcess orig,
            HealthComponent self,
            DamageInfo hit)
        {
            CharacterBody attackerBody =
                hit != null && hit.attacker != null
                    ? hit.attacker.GetComponent<CharacterBody>()
                    : null;

            CharacterBody victimBody = self?.body;

            // Read before orig so the dash state and victim are captured as the hit arrives. The
            // order matters: hit.damage is reached only when attackerBody is non-null, which
            // requires hit to be non-null.
            bool qualifies =
                NetworkServer.active
                && Run.instance != null
                && MissionProgressRegistry.IsRunActive
                && MissionRuntimeActivityPlan.IsTypeActive(ObjectiveType)
                && MissionRuntimeCatalog.HasObjectiveType(ObjectiveType)
                && attackerBody != null
                && attackerBody.master != null
                && victimBody != null
                && attackerBody.bodyIndex == BodyCatalog.FindBodyIndex("ToolbotBody")
                && MissionPlayerIdentity.GetNetworkUser(attackerBody.master) != null
                && IsTransportDash(attackerBody)
                && attackerBody.teamComponent != null
                && victimBody.teamComponent != null
                && attackerBody.teamComponent.teamIndex != victimBody.teamComponent.teamIndex
                && hit.damage > 0
                && !hit.rejected;

            // Damage is applied unconditionally, before any progress work.
            orig(self, hit);

            // The second rejected check drops hits that orig marked rejected after the qualifies
            // check passed.
            if (!qualifies || hit.rejected)
                return;

            foreach (MissionObjectiveRuntimeBinding binding in MissionRuntimeCatalog.GetObjectives(ObjectiveType))
            {
                // Bindings lacking a mission or objective, or not tied to "SonicBody"
                // (case-insensitive), are skipped.
                if (binding?.Mission == null
                    || binding.Objective == null
                    || !string.Equals(
                        binding.BodyName,
                        "SonicBody",
                        System.StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }

                // For example, mission "beta", route 1, objective 0 and master ID 77 produce
                // "beta:1:0:77".
                string key =
                    binding.MissionId
                    + ":"
                    + binding.RouteIndex
                    + ":"
                    + binding.ObjectiveIndex
                    + ":"
                    + attackerBody.master.GetInstanceID();

                if (!Seen.TryGetValue(
                    key,
                    out HashSet<int> hashes))
                {
                    hashes = new HashSet<int>();
                    Seen[key] = hashes;
                }

                int victimId =
                    victimBody.GetInstanceID();

                // One credit per victim per key; the same victim may still be credited by a
                // different master or objective.
                if (hashes.Contains(victimId))
                    continue;

                var context =
                    new MissionEventContext
                    {
                        PlayerMaster =
                            attackerBody.master,

                        PlayerBody =
                            attackerBody,

                        ActionBody =
                            attackerBody,

                        TargetBody =
                            victimBody,

                        EventType =
                            ObjectiveType
                    };

                // Adds a single unit per new victim; the evaluator decides whether it is accepted.
                MissionCompositionProgressResult result =
                    MissionCompositionProgressEvaluator.AddProgress(
                        binding.MissionId,
                        binding.Mission,
                        binding.RouteIndex,
                        binding.ObjectiveIndex,
                        context,
                        1d);

                if (result == null || !result.Accepted)
                    continue;

                // Recorded only on acceptance, so a refused hit leaves the victim eligible for
                // later credit.
                hashes.Add(victimId);

                GenericMissionDispatcher.HandleProgressResult(
                    binding,
                    result,
                    "MUL-T Transport Mode: distinct enemy hit",
                    null,
                    null);
            }
        }
    }
}
