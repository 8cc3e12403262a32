/*
 * Advances four drone-related objective types for the server and credits them only to players with
 * a network user. Scrapping a healing or gunner drone is caught by a Harmony patch on
 * DroneScrapperController.BeginScrapping, found by reflection. The prefix works out the owner and
 * objective type into a ScrapState, and the postfix grants the credit. Repairing an emergency
 * drone comes from interaction events. The beam objective comes from a drone's primary-skill
 * activation and requires that the same owner repaired one first. Three per-run sets, cleared when
 * a run starts and when it ends, limit each drone or player to one credit per objective. Advance
 * adds 1 to matching bindings whose BodyName is "RobUltronBody".
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using RoR2;
using UnityEngine;
using UnityEngine.Networking;

namespace UniversalSurvivorUnlocks
{
    public static class HelPDroneMissionHandler
    {
        private const string Healing = "HelPScrapHealing";
        private const string Gunner = "HelPScrapGunner";
        private const string Repair = "HelPRepairEmergency";
        private const string Beam = "HelPEmergencyBeam";

        private static BepInEx.Logging.ManualLogSource logger;
        private static bool initialized;

        /// <summary>
        /// Holds the scrapped drone's network id as a string, so repeated BeginScrapping calls for
        /// one drone credit only once per run.
        /// </summary>
        private static readonly HashSet<string> ScrappedDroneIds = new HashSet<string>(StringComparer.Ordinal);
        /// <summary>
        /// Keyed by the owner master's Unity instance ID. A player must be in this set before the
        /// beam objective can count.
        /// </summary>
        private static readonly HashSet<int> RepairedPlayers = new HashSet<int>();
        private static readonly HashSet<int> BeamUsedPlayers = new HashSet<int>();

        /// <summary>
        /// Carries data from prefix to postfix through Harmony's __state. A null state means
        /// nothing is credited.
        /// </summary>
        private sealed class ScrapState
        {
            public CharacterMaster Owner;
            public CharacterBody Body;
            public string ObjectiveType;
            public string DroneId;
        }

        public static void Initialize(BepInEx.Logging.ManualLogSource log)
        {
            if (initialized) return;
            initialized = true;
            logger = log;

            GameplayEventHub.InteractionPerformed += OnInteraction;
            GameplayEventHub.SkillActivated += OnSkillActivated;
            MissionRunLifecycle.RunStarted += Reset;
            MissionRunLifecycle.RunDestroyed += Reset;

            // The lookup does not throw when the type is absent. Then begin is null, only a
            // warning is logged, and the scrap objectives never advance, while the repair and beam
            // handlers still work.
            Type controller = typeof(Run).Assembly.GetType("RoR2.DroneScrapperController", false);
            MethodInfo begin = controller?.GetMethod("BeginScrapping", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (begin != null)
            {
                try
                {
                    // Patch failures are caught, so a broken hook costs only the scrap objectives
                    // and does not stop initialization.
                    new HarmonyLib.Harmony("com.dalbelix.UniversalSurvivorUnlocks.hel-p-drone").Patch(
                        begin,
                        prefix: new HarmonyLib.HarmonyMethod(typeof(HelPDroneMissionHandler), nameof(BeginScrappingPrefix)),
                        postfix: new HarmonyLib.HarmonyMethod(typeof(HelPDroneMissionHandler), nameof(BeginScrappingPostfix)));
                    logger?.LogInfo("[HEL-P DRONES] Hook de DroneScrapper registrado.");
                }
                catch (Exception ex) { logger?.LogWarning("[HEL-P DRONES] No se pudo conectar DroneScrapper: " + ex.Message); }
            }
            else logger?.LogWarning("[HEL-P DRONES] DroneScrapperController.BeginScrapping no disponible.");
        }

        private static void Reset(Run run)
        {
            ScrappedDroneIds.Clear();
            RepairedPlayers.Clear();
            BeamUsedPlayers.Clear();
        }

        /// <summary>
        /// Expects the first argument to be the drone's NetworkInstanceId. The drone must resolve
        /// to a CharacterBody whose master has an owner, and its body name picks Healing or Gunner.
        /// </summary>
        private static void BeginScrappingPrefix(object[] __args, out ScrapState __state)
        {
            __state = null;
            if (!NetworkServer.active || Run.instance == null || __args == null || __args.Length < 1) return;
            if (!IsActive(Healing) && !IsActive(Gunner)) return;
            NetworkInstanceId netId; if (!(__args[0] is NetworkInstanceId id)) return; netId = id;
            GameObject drone = NetworkServer.FindLocalObject(netId);
            CharacterBody body = drone?.GetComponent<CharacterBody>(); if (body == null || body.master?.minionOwnership?.ownerMaster == null) return;
            string droneName = BodyCatalog.GetBodyName(body.bodyIndex) ?? "";
            string type = IsHealingDrone(droneName) ? Healing : IsGunnerDrone(droneName) ? Gunner : null;
            if (type == null || !IsActive(type)) return;
            CharacterMaster owner = body.master.minionOwnership.ownerMaster;
            if (MissionPlayerIdentity.GetNetworkUser(owner) == null) return;
            // The owner's body is captured here, before scrapping runs, and the postfix credits
            // that body.
            __state = new ScrapState { Owner = owner, Body = owner.GetBody(), ObjectiveType = type, DroneId = netId.ToString() };
        }

        private static void BeginScrappingPostfix(ScrapState __state)
        {
            if (__state == null || !NetworkServer.active || Run.instance == null) return;
            // HashSet.Add returns false for an id already seen this run, which stops a second
            // credit.
            if (!ScrappedDroneIds.Add(__state.DroneId)) return;
            Advance(__state.ObjectiveType, __state.Owner, __state.Body);
        }

        private static void OnInteraction(GameplayInteractionEvent ev)
        {
            if (!NetworkServer.active || Run.instance == null || !IsActive(Repair) || ev?.PlayerMaster == null || ev.PlayerBody == null || MissionPlayerIdentity.GetNetworkUser(ev.PlayerMaster) == null) return;
            string name = ev.TargetObjectName ?? "";
            // The target name must contain "EmergencyDrone" plus "Broken" or "Repair", in any
            // case. "BrokenEmergencyDrone" passes, but "EmergencyDrone" alone does not.
            if (name.IndexOf("EmergencyDrone", StringComparison.OrdinalIgnoreCase) < 0 || (name.IndexOf("Broken", StringComparison.OrdinalIgnoreCase) < 0 && name.IndexOf("Repair", StringComparison.OrdinalIgnoreCase) < 0)) return;
            // Each player gets one repair credit per run. Later repairs return here.
            if (!RepairedPlayers.Add(ev.PlayerMaster.GetInstanceID())) return;
            Advance(Repair, ev.PlayerMaster, ev.PlayerBody);
        }

        private static void OnSkillActivated(CharacterBody drone, GenericSkill skill)
        {
            if (!NetworkServer.active || Run.instance == null || !IsActive(Beam) || drone == null || skill == null || drone.master?.minionOwnership?.ownerMaster == null) return;
            // Only the drone's primary skill slot counts, and any body name containing
            // "EmergencyDrone" qualifies.
            if (!IsEmergencyDrone(BodyCatalog.GetBodyName(drone.bodyIndex)) || drone.skillLocator == null || drone.skillLocator.primary != skill) return;
            CharacterMaster master = drone.master.minionOwnership.ownerMaster;
            // Contains is checked before Add, so a player who has not repaired an emergency drone
            // is not marked as a beam user. Only the first beam after a repair is credited.
            if (MissionPlayerIdentity.GetNetworkUser(master) == null || !RepairedPlayers.Contains(master.GetInstanceID()) || !BeamUsedPlayers.Add(master.GetInstanceID())) return;
            Advance(Beam, master, master.GetBody());
        }

        /// <summary>
        /// A type must be both active in the run plan and present in the catalog.
        /// </summary>
        private static bool IsActive(string type) => MissionRuntimeActivityPlan.IsTypeActive(type) && MissionRuntimeCatalog.HasObjectiveType(type);
        /// <summary>
        /// Both the full body name and the name without the "Body" suffix match exactly, ignoring
        /// case.
        /// </summary>
        private static bool IsHealingDrone(string name) => string.Equals(name, "Drone2Body", StringComparison.OrdinalIgnoreCase) || string.Equals(name, "Drone2", StringComparison.OrdinalIgnoreCase);
        private static bool IsGunnerDrone(string name) => string.Equals(name, "Drone1Body", StringComparison.OrdinalIgnoreCase) || string.Equals(name, "Drone1", StringComparison.OrdinalIgnoreCase);
        private static bool IsEmergencyDrone(string name) => !string.IsNullOrEmpty(name) && name.IndexOf("EmergencyDrone", StringComparison.OrdinalIgnoreCase) >= 0;

        private static void Advance(string type, CharacterMaster master, CharacterBody body)
        {
            NetworkUser user = MissionPlayerIdentity.GetNetworkUser(master);
            if (user == null || !IsActive(type)) return;
            IReadOnlyList<MissionObjectiveRuntimeBinding> bindings = MissionRuntimeCatalog.GetObjectives(type);
            for (int i = 0; i < bindings.Count; i++)
            {
                MissionObjectiveRuntimeBinding binding = bindings[i];
                // Bindings for any other body name are skipped, even when their objective type
                // matches.
                if (binding == null || binding.BodyName != "RobUltronBody") continue;
                var context = new MissionEventContext { PlayerMaster = master, PlayerBody = body, ActionBody = body, EventType = type };
                // Every qualifying event adds exactly 1, whatever the objective's required value.
                var result = MissionCompositionProgressEvaluator.AddProgress(binding.MissionId, binding.Mission, binding.RouteIndex, binding.ObjectiveIndex, context, 1d);
                GenericMissionDispatcher.HandleProgressResult(binding, result, "Dron: " + type, user, null);
            }
        }
    }
}
