/*
 * Drives the host game the way the objective tests need. Each helper builds or changes one piece
 * of state: a hit, an entity state, a cube projectile, a drone, an interaction or items. Cube is
 * the only helper that advances time by itself. The others leave timing to Step, so the caller
 * decides when the engine reacts.
 */
using EntityStates;
using RoR2;
using UnityEngine;

namespace UniversalSurvivorUnlocks.Tests
{
    /// <summary>What the objective tests do as the host, beside <see cref="RuntimeKit"/>.</summary>
    internal static class ObjectiveKit
    {
        /// <summary>
        /// The fixture's objective content registers this buff with the buff catalog, so tests can
        /// put it on monsters to mark them exposed.
        /// </summary>
        public static readonly BuffDef MercExpose = new BuffDef { name = "MercExpose" };

        public static void Hit(CharacterBody attacker, CharacterBody victim, GameObject inflictor = null)
        {
            // One point of damage is enough to raise a hit. The optional inflictor lets a test
            // name the weapon, as the nail and rebar objects do.
            victim.healthComponent.TakeDamage(new DamageInfo { damage = 1f, attacker = attacker.gameObject, inflictor = inflictor });
        }

        /// <summary>
        /// Reuses the body's state machine when there is one, so consecutive calls replace the
        /// current state instead of adding more machines.
        /// </summary>
        public static void State(CharacterBody body, EntityState state)
        {
            (body.GetComponent<EntityStateMachine>() ?? body.gameObject.AddComponent<EntityStateMachine>()).SetState(state);
        }

        /// <summary>A Primordial Cube's gravity sphere fired by the body, its radial force at the position; the engine starts it on the next tick.</summary>
        public static void Cube(CharacterBody owner, Vector3 position, float radius)
        {
            GameObject cube = new GameObject("GravSphere(Clone)");
            cube.AddComponent<RoR2.Projectile.ProjectileController>().owner = owner.gameObject;
            // The radial force is a child of the projectile, so its owner is reached through the
            // parent object.
            GameObject force = new GameObject("RadialForce");
            force.transform.SetParent(cube.transform);
            force.transform.position = position;
            force.AddComponent<RadialForce>().radius = radius;
            // One 0.02-second tick lets the engine start the sphere before the caller's kills.
            HostLoop.Tick(0.02f);
        }

        public static void HoldCube(CharacterBody body, int crystals)
        {
            // A body holding Blackhole counts as carrying the cube. Its crystals are given as
            // permanent NearbyDamageBonus stacks.
            body.inventory.SetEquipmentIndex(EquipmentCatalog.FindEquipmentIndex("Blackhole"));
            Give(body, "NearbyDamageBonus", crystals);
        }

        /// <summary>
        /// Returns the running manager and creates one only when none exists.
        /// </summary>
        public static RoR2.Orbs.OrbManager Orbs => RoR2.Orbs.OrbManager.instance ?? new GameObject("OrbManager").AddComponent<RoR2.Orbs.OrbManager>();

        /// <summary>A minion drone of the player's, with its network id.</summary>
        public static CharacterBody Drone(NetworkUser owner, string bodyName) => owner.master.SpawnMinion(bodyName).GetBody();

        public static void Scrap(CharacterBody drone)
        {
            // Each call makes a new scrapper and hands it the drone's network id. Drone prefabs
            // carry a NetworkIdentity for this reason.
            new GameObject("DroneScrapper").AddComponent<DroneScrapperController>().BeginScrapping(drone.GetComponent<UnityEngine.Networking.NetworkIdentity>().netId);
        }

        public static void Interact(CharacterBody body, string objectName)
        {
            // The name is all that sets the object apart, so tests pick the interactable by name,
            // e.g. "EmergencyDroneBroken".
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
