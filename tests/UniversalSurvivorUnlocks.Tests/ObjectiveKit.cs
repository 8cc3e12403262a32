using System.Collections.Generic;
using EntityStates;
using Newtonsoft.Json.Linq;
using RoR2;
using UnityEngine;

namespace UniversalSurvivorUnlocks.Tests
{
    /// <summary>What the objective tests do as the host and as the player editing Survivors.json.</summary>
    internal static class ObjectiveKit
    {
        public static readonly BuffDef MercExpose = new BuffDef { name = "MercExpose" };

        private static readonly List<(SurvivorJsonEntry Entry, SurvivorChallengeJson Challenge)> Saved = new List<(SurvivorJsonEntry, SurvivorChallengeJson)>();

        /// <summary>Gives the survivor a one-objective custom mission, as a player editing Survivors.json would; Done puts the old mission back.</summary>
        public static MissionDefinition Custom(string body, string type, double amount, JObject parameters = null)
        {
            return Custom(body, RuntimeKit.Objective(type, amount, parameters));
        }

        public static MissionDefinition Custom(string body, params MissionObjective[] objectives)
        {
            SurvivorJsonEntry entry = SurvivorJsonManager.GetEntryAnywhere(body);
            Saved.Add((entry, entry.Challenge));
            entry.Challenge = JObject.FromObject(entry.Challenge).ToObject<SurvivorChallengeJson>();
            entry.Challenge.Enabled = true;
            entry.Challenge.Type = "MissionV2";
            entry.Challenge.Mission = new MissionDefinition
            {
                SchemaVersion = 2,
                ProgressScope = "PerPlayer",
                RewardScope = "Individual",
                Routes = new List<MissionRoute> { new MissionRoute { Id = body + ".custom", Objectives = new List<MissionObjective>(objectives) } }
            };
            // A mission the player writes is a Custom one, so no generated mission replaces it.
            entry.Challenge.MissionConfig = new MissionConfiguration
            {
                Provider = UnlockProviderKind.Custom,
                SelectionMode = UnlockSelectionMode.UserSelected,
                Source = "Custom",
                CustomMission = entry.Challenge.Mission
            };
            return entry.Challenge.Mission;
        }

        /// <summary>Ends the run, disconnects the players and puts the survivors' missions back.</summary>
        public static void Done(params NetworkUser[] users)
        {
            Run.instance?.End();
            foreach ((SurvivorJsonEntry entry, SurvivorChallengeJson challenge) in Saved)
            {
                entry.Challenge = challenge;
            }

            Saved.Clear();
            foreach (NetworkUser user in users)
            {
                user.Disconnect();
            }
        }

        public static void Hit(CharacterBody attacker, CharacterBody victim, float damage = 1f, GameObject inflictor = null)
        {
            victim.healthComponent.TakeDamage(new DamageInfo { damage = damage, attacker = attacker.gameObject, inflictor = inflictor });
        }

        public static void State(CharacterBody body, EntityState state)
        {
            (body.GetComponent<EntityStateMachine>() ?? body.gameObject.AddComponent<EntityStateMachine>()).SetState(state);
        }

        /// <summary>A monster; an airborne one flies high above any ground the host placed.</summary>
        public static CharacterBody Enemy(string bodyName = "ObjLemurianBody", bool airborne = false, Vector3 position = default)
        {
            CharacterBody body = CharacterMaster.SpawnMonster(bodyName).GetBody();
            body.characterMotor.isGrounded = !airborne;
            body.transform.position = airborne ? new Vector3(position.x, 500f, position.z) : position;
            return body;
        }

        /// <summary>A Primordial Cube's gravity sphere fired by the body, its radial force at the position; the engine starts it on the next tick.</summary>
        public static GameObject Cube(CharacterBody owner, Vector3 position, float radius)
        {
            GameObject cube = new GameObject("GravSphere(Clone)");
            cube.AddComponent<RoR2.Projectile.ProjectileController>().owner = owner.gameObject;
            GameObject force = new GameObject("RadialForce");
            force.transform.SetParent(cube.transform);
            force.transform.position = position;
            force.AddComponent<RadialForce>().radius = radius;
            HostLoop.Tick(0.02f);
            return cube;
        }

        public static void HoldCube(CharacterBody body, int crystals)
        {
            body.inventory.SetEquipmentIndex(EquipmentCatalog.FindEquipmentIndex("Blackhole"));
            Give(body, "NearbyDamageBonus", crystals);
        }

        public static RoR2.Orbs.OrbManager Orbs => RoR2.Orbs.OrbManager.instance ?? new GameObject("OrbManager").AddComponent<RoR2.Orbs.OrbManager>();

        /// <summary>A minion drone of the player's, with its network id.</summary>
        public static CharacterBody Drone(NetworkUser owner, string bodyName) => owner.master.SpawnMinion(bodyName).GetBody();

        public static void Scrap(CharacterBody drone)
        {
            new GameObject("DroneScrapper").AddComponent<DroneScrapperController>().BeginScrapping(drone.GetComponent<UnityEngine.Networking.NetworkIdentity>().netId);
        }

        public static void Interact(CharacterBody body, string objectName)
        {
            GameObject target = new GameObject(objectName);
            target.AddComponent<PurchaseInteraction>();
            body.GetComponent<Interactor>().AttemptInteraction(target);
        }

        public static void Give(CharacterBody body, string item, int count)
        {
            body.inventory.GiveItemPermanent(ItemCatalog.FindItemIndex(item), count);
        }

        public static void Step(float seconds) => RoR2Application.FixedStep(seconds);
    }
}
