/*
 * Hooks server-side damage processing to advance "ShadowPowerWeaponHits" objectives when a
 * player-owned ToolbotBody, in an entity state whose type name marks dual wield or power mode,
 * hits an opposing-team body with an inflictor named for rebar or nails. Initialize installs the
 * hook and the run resets once. Each hit is screened before the original damage runs and checked
 * again for rejection afterwards. For every ShadowBody binding whose "weapon" parameter names that
 * weapon, a victim counts once per objective and attacker master, tracked in the shared Seen table
 * that clears at run start and end.
 */
using System.Collections.Generic;
using BepInEx.Logging;
using RoR2;
using UnityEngine;
using UnityEngine.Networking;

namespace UniversalSurvivorUnlocks
{
    /// <summary>
    /// Counts distinct enemies hit by a player driving MUL-T while Power Mode is active,
    /// using the weapon configured on the objective:
    /// - rebar: inflictor name contains "Rebar"
    /// - nail: inflictor name contains "Nail"
    /// </summary>
    public static class ShadowPowerWeaponHitsObjectiveHandler
    {
        /// <summary>
        /// Serves both as the key for the activity and catalog lookups and as the EventType
        /// reported in progress contexts.
        /// </summary>
        private const string ObjectiveType = "ShadowPowerWeaponHits";
        /// <summary>
        /// Set on the first Initialize call, so later calls do not subscribe the damage hook or the
        /// run resets again.
        /// </summary>
        private static bool initialized;
        /// <summary>
        /// Maps "missionId:routeIndex:objectiveIndex:masterInstanceId" to the instance IDs of
        /// victim bodies already credited under that key.
        /// </summary>
        private static readonly Dictionary<string, HashSet<int>> Seen = new Dictionary<string, HashSet<int>>();
        public static void Initialize(ManualLogSource log)
        {
            if (initialized) return;
            initialized = true;

            // Runs for every damage application in the game; all filtering happens inside
            // OnDamage.
            On.RoR2.HealthComponent.TakeDamageProcess += OnDamage;

            // Clearing on both events keeps victim IDs from an earlier run from blocking credit in
            // the next one.
            MissionRunLifecycle.RunStarted += Reset;
            MissionRunLifecycle.RunDestroyed += Reset;
        }

        private static void Reset(Run run)
        {
            Seen.Clear();
        }

        private static bool InPowerMode(CharacterBody body)
        {
            if (body == null) return false;

            // Every state machine on the body is checked, and the first one whose current state
            // matches decides the result.
            EntityStateMachine[] machines = body.GetComponents<EntityStateMachine>();

            foreach (EntityStateMachine machine in machines)
            {
                // A null machine or null state gives an empty name, which cannot match.
                string state = machine?.state?.GetType().FullName ?? "";

                // Case-insensitive: a state type named "ToolbotDualWield" matches, while one
                // containing "Toolbot" but neither "DualWield" nor "PowerMode" does not.
                if (state.IndexOf("Toolbot", System.StringComparison.OrdinalIgnoreCase) >= 0
                    && (state.IndexOf("DualWield", System.StringComparison.OrdinalIgnoreCase) >= 0
                    || state.IndexOf("PowerMode", System.StringComparison.OrdinalIgnoreCase) >= 0))
                {
                    return true;
                }
            }

            return false;
        }

        private static string Weapon(DamageInfo info)
        {
            string inflictor = info?.inflictor != null ? (info.inflictor.name ?? "") : "";

            // Rebar is tested first, so an inflictor named "RebarNail" is reported as "rebar".
            if (inflictor.IndexOf("Rebar", System.StringComparison.OrdinalIgnoreCase) >= 0)
                return "rebar";

            if (inflictor.IndexOf("Nail", System.StringComparison.OrdinalIgnoreCase) >= 0)
                return "nail";

            // An empty result means no tracked weapon, and the qualifies check then rejects the
            // hit.
            return "";
        }

        private static void OnDamage(
            On.RoR2.HealthComponent.orig_TakeDamageProcess orig,
            HealthComponent self,
            DamageInfo info)
        {
            CharacterBody attackerBody =
                info != null && info.attacker != null
                    ? info.attacker.GetComponent<CharacterBody>()
                    : null;

            CharacterBody victimBody = self?.body;

            string weapon = Weapon(info);

            // Evaluated before orig so the attacker's state and the victim are read as they stood
            // when the hit arrived. Short-circuiting guards the dereferences: info.damage is read
            // only after attackerBody is non-null, which already implies info is non-null.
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
                && InPowerMode(attackerBody)
                && attackerBody.teamComponent != null
                && victimBody.teamComponent != null
                && attackerBody.teamComponent.teamIndex != victimBody.teamComponent.teamIndex
                && info.damage > 0
                && !info.rejected
                && weapon.Length > 0;

            // The original damage always runs, whether or not the hit qualifies.
            orig(self, info);

            // Rejection is checked again because a hit can be marked rejected while orig processes
            // it.
            if (!qualifies || info.rejected)
                return;

            foreach (MissionObjectiveRuntimeBinding binding in MissionRuntimeCatalog.GetObjectives(ObjectiveType))
            {
                // Only bindings with a mission, an objective and BodyName "ShadowBody" are
                // considered, whatever the attacker's body.
                if (binding?.Mission == null
                    || binding.Objective == null
                    || !string.Equals(
                        binding.BodyName,
                        "ShadowBody",
                        System.StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }

                // A missing parameter set or weapon value yields an empty string, which never
                // equals a non-empty weapon, so that binding is skipped.
                string configured =
                    binding.Objective.Parameters?.Value<string>("weapon") ?? "";

                if (!string.Equals(
                    configured,
                    weapon,
                    System.StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }

                // Mission "alpha", route 0, objective 2 and master ID 123 give "alpha:0:2:123", so
                // each attacker is tracked apart per objective.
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

                // A victim already credited under this key adds nothing, though it may still count
                // toward other bindings.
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

                // Each distinct victim is worth exactly one unit of progress.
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

                // The victim is recorded only after acceptance, so a hit whose progress was
                // refused can still count on a later hit.
                hashes.Add(victimId);

                GenericMissionDispatcher.HandleProgressResult(
                    binding,
                    result,
                    $"MUL-T Power Mode weapon hit",
                    null,
                    null);
            }
        }
    }
}
