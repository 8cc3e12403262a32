/*
 * Counts a Mercenary player's monster kills inside a gravity cube's pull area toward
 * DarthVaderBody bindings, on the server only. A GravSphere or Blackhole projectile is tracked
 * when it starts, if its owner is a player MercBody with Blackhole equipped. Its RadialForce
 * component is stored with the owner and spawn time. On a monster death, stale areas are pruned
 * and the victim's core position is tested against each remaining radius. Progress is added when
 * both killer and cube owner hold the cube and enough NearbyDamageBonus.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using BepInEx.Logging;
using RoR2;
using RoR2.Projectile;
using UnityEngine;
using UnityEngine.Networking;

namespace UniversalSurvivorUnlocks
{
    public static class VaderCubeKillsObjectiveHandler
    {
        /// <summary>
        /// RadialForce is typed as Component because it is located by type name rather than by a
        /// compile-time type.
        /// </summary>
        private sealed class CubeArea
        {
            internal ProjectileController Projectile;
            internal Component RadialForce;
            internal CharacterMaster CubeOwner;
            internal float SpawnedAt;
        }

        private const string ObjectiveType = "VaderCubeKills";
        /// <summary>
        /// A cube registered at 100.0 s stops counting after 111.5 s, even if its objects are still
        /// active.
        /// </summary>
        private const float CubeLifetimeSafetySeconds = 11.5f;
        private const float DefaultCubeRadius = 30.0f;
        private static readonly List<CubeArea> ActiveCubes = new List<CubeArea>();

        private static bool initialized;
        private static bool warnedMissingForce;
        private static ManualLogSource logger;

        public static void Initialize(ManualLogSource log)
        {
            if (initialized) return;
            initialized = true;
            logger = log;

            On.RoR2.Projectile.ProjectileController.Start += OnProjectileStart;
            GameplayEventHub.CharacterDeath += OnEnemyDeath;
            MissionRunLifecycle.RunStarted += Reset;
            MissionRunLifecycle.RunDestroyed += Reset;
        }

        private static void Reset(Run unused)
        {
            ActiveCubes.Clear();
            warnedMissingForce = false;
        }

        private static bool Active
        {
            get
            {
                return
                    NetworkServer.active &&
                    Run.instance != null &&
                    MissionProgressRegistry.IsRunActive &&
                    MissionRuntimeActivityPlan.IsTypeActive(ObjectiveType) &&
                    MissionRuntimeCatalog.HasObjectiveType(ObjectiveType);
            }
        }

        private static bool IsMercenary(CharacterBody body)
        {
            return body != null && body.master != null && body.bodyIndex == BodyCatalog.FindBodyIndex("MercBody");
        }

        private static bool HoldingCube(CharacterBody body)
        {
            // Holding means Blackhole is the current equipment on a MercBody with a master; an
            // unknown equipment name never matches.
            if (!IsMercenary(body) || body.inventory == null) return false;
            EquipmentIndex index = EquipmentCatalog.FindEquipmentIndex("Blackhole");
            return index != EquipmentIndex.None && body.inventory.currentEquipmentIndex == index;
        }

        private static bool Qualifies(CharacterBody body, int requiredCrystals)
        {
            if (!HoldingCube(body)) return false;
            ItemIndex crystal = ItemCatalog.FindItemIndex("NearbyDamageBonus");
            return crystal != ItemIndex.None && body.inventory.GetItemCountPermanent(crystal) >= requiredCrystals;
        }

        private static bool IsCubeProjectile(string name)
        {
            if (string.IsNullOrEmpty(name)) return false;
            return
                name.Equals("GravSphere", StringComparison.OrdinalIgnoreCase) ||
                name.Equals("GravSphere(Clone)", StringComparison.OrdinalIgnoreCase) ||
                name.Equals("Blackhole", StringComparison.OrdinalIgnoreCase) ||
                name.Equals("Blackhole(Clone)", StringComparison.OrdinalIgnoreCase);
        }

        private static Component FindRadialForce(GameObject projectile)
        {
            if (projectile == null) return null;

            // Searches inactive children too and matches on type name; the first match in
            // hierarchy order wins.
            Component[] components = projectile.GetComponentsInChildren<Component>(true);
            for (int index = 0; index < components.Length; index++)
                if (components[index] != null && string.Equals(components[index].GetType().Name, "RadialForce", StringComparison.Ordinal))
                    return components[index];
            return null;
        }

        private static void OnProjectileStart(On.RoR2.Projectile.ProjectileController.orig_Start orig, ProjectileController projectile)
        {
            orig(projectile);
            if (!Active || projectile == null || projectile.owner == null || !IsCubeProjectile(projectile.gameObject.name)) return;

            // The owner GameObject is searched for a body on itself, then on its parents.
            CharacterBody owner = projectile.owner.GetComponent<CharacterBody>() ?? projectile.owner.GetComponentInParent<CharacterBody>();
            if (!HoldingCube(owner) || MissionPlayerIdentity.GetNetworkUser(owner.master) == null) return;

            Component radialForce = FindRadialForce(projectile.gameObject);
            // Without a force component there is no area to test against, so the cube is not
            // tracked.
            if (radialForce == null)
            {
                // Sin RadialForce no hay área jugable comprobable y el objetivo no avanza.
                if (!warnedMissingForce)
                {
                    warnedMissingForce = true;
                    logger?.LogWarning("[VADER] GravSphere sin RadialForce; las bajas no se contabilizan hasta confirmar el prefab del juego.");
                }
                return;
            }

            PruneCubes();
            ActiveCubes.Add(new CubeArea {
                Projectile = projectile,
                RadialForce = radialForce,
                CubeOwner = owner.master,
                SpawnedAt = Time.fixedTime
            });
            UsuLog.Verbose(logger, "[VADER] Cubo activo registrado | Owner: " + owner.master.name + " | Prefab: " + projectile.gameObject.name);
        }

        private static bool IsLive(CubeArea cube)
        {
            // A cube is live while all its references exist, both GameObjects are active, the
            // force is an enabled Behaviour, and the lifetime cap is not exceeded. A RadialForce
            // that is not a Behaviour is never live.
            return
                cube != null &&
                cube.Projectile != null &&
                cube.RadialForce != null &&
                cube.CubeOwner != null &&
                cube.Projectile.gameObject.activeInHierarchy &&
                cube.RadialForce.gameObject.activeInHierarchy &&
                cube.RadialForce is Behaviour &&
                ((Behaviour)(object)cube.RadialForce).isActiveAndEnabled &&
                Time.fixedTime - cube.SpawnedAt <= CubeLifetimeSafetySeconds;
        }

        private static void PruneCubes()
        {
            // Iterates backward so RemoveAt does not shift entries that have not been visited yet.
            for (int index = ActiveCubes.Count - 1; index >= 0; index--)
                if (!IsLive(ActiveCubes[index])) ActiveCubes.RemoveAt(index);
        }

        private static float ReadForceRadius(Component force)
        {
            try
            {
                Type type = force.GetType();
                FieldInfo field = type.GetField("radius", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                object value = field != null ? field.GetValue(force) : null;
                if (value == null)
                {
                    PropertyInfo property = type.GetProperty("radius", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                    value = property != null ? property.GetValue(force, null) : null;
                }
                if (value != null)
                {
                    float radius = Convert.ToSingle(value);
                    // Finite positive radii are capped at 60, so 80 reads as 60 and 25 stays 25.
                    // Zero, negative, NaN or unreadable values fall back to 30.
                    if (!float.IsNaN(radius) && !float.IsInfinity(radius) && radius > 0.0f)
                        return Mathf.Min(radius, 60.0f);
                }
            }
            catch (Exception exception)
            {
                UsuLog.Verbose(logger, "[VADER] RadialForce.radius no legible: " + exception.Message);
            }
            return DefaultCubeRadius;
        }

        private static CubeArea FindCubeForDeath(CharacterBody victim, CharacterMaster killer)
        {
            // Prefers an in-range cube owned by the killer. Otherwise it returns the first
            // in-range cube in registration order, so kills inside a teammate's cube can count.
            CubeArea fallback = null;
            for (int index = 0; index < ActiveCubes.Count; index++)
            {
                CubeArea cube = ActiveCubes[index];
                CharacterBody cubeOwner = cube.CubeOwner.GetBody();
                // Cubes whose owner lost the equipment, has no body or is not a networked player
                // are skipped for this death but not removed.
                if (!HoldingCube(cubeOwner) || MissionPlayerIdentity.GetNetworkUser(cube.CubeOwner) == null) continue;

                float radius = ReadForceRadius(cube.RadialForce);
                Vector3 delta = victim.corePosition - cube.RadialForce.transform.position;
                // Squared distances avoid a square root: radius 30 gives 900, so a victim 25 away
                // (625) is inside and one 31 away (961) is not.
                if (delta.sqrMagnitude > radius * radius) continue;

                if (cube.CubeOwner == killer) return cube;
                if (fallback == null) fallback = cube;
            }
            return fallback;
        }

        private static void OnEnemyDeath(DamageReport report)
        {
            if (!Active || report?.victimBody == null || report.victimBody.teamComponent == null || report.victimBody.teamComponent.teamIndex != TeamIndex.Monster) return;

            CharacterMaster killer = report.attackerMaster;
            if (killer == null) killer = report.attackerBody != null ? report.attackerBody.master : null;
            CharacterMaster owner = PlayerOwnerResolver.ResolveOwningPlayerMaster(killer);
            CharacterBody killerBody = owner != null ? owner.GetBody() : null;
            NetworkUser user = owner == null ? null : MissionPlayerIdentity.GetNetworkUser(owner);
            // The killer's resolved player must also be a Mercenary holding the cube, regardless
            // of who owns the cube around the victim.
            if (user == null || !HoldingCube(killerBody)) return;

            // Pruned first, so the search sees only live entries with non-null owners and force
            // components.
            PruneCubes();
            CubeArea cube = FindCubeForDeath(report.victimBody, owner);
            if (cube == null) return;

            var objectives = MissionRuntimeCatalog.GetObjectives(ObjectiveType);
            for (int index = 0; index < objectives.Count; index++)
            {
                MissionObjectiveRuntimeBinding binding = objectives[index];
                if (binding?.Mission == null || binding.Objective == null || !string.Equals(binding.BodyName, "DarthVaderBody", StringComparison.OrdinalIgnoreCase))
                    continue;
                if (MissionProgressRegistry.IsMissionCompleted(MissionProgressScope.PerPlayer, user, binding.MissionId))
                    continue;

                // The threshold comes from the objective's requiredItemCount parameter, defaulting
                // to 10 and raised to at least 1. A missing value gives 10, and 0 or -3 gives 1.
                int minimumCrystals = Math.Max(1, binding.Objective.Parameters == null ? 10 : binding.Objective.Parameters.Value<int?>("requiredItemCount") ?? 10);
                // Both the killer and the cube owner must meet the threshold; when they are the
                // same player, the one body is checked twice.
                if (!Qualifies(killerBody, minimumCrystals) ||
                    !Qualifies(cube.CubeOwner.GetBody(), minimumCrystals))
                    continue;

                MissionEventContext context = new MissionEventContext
                {
                    PlayerMaster = owner,
                    PlayerBody = killerBody,
                    ActionBody = killerBody,
                    TargetBody = report.victimBody,
                    EventType = ObjectiveType,
                    IsFatalHit = true
                };
                var result = MissionCompositionProgressEvaluator.AddProgress(
                    binding.MissionId,
                    binding.Mission,
                    binding.RouteIndex,
                    binding.ObjectiveIndex,
                    context,
                    1.0);
                // When the cube belongs to another player, that owner is recorded against this
                // result in the contribution ledger and participation tracker before dispatch.
                if (cube.CubeOwner != owner)
                {
                    MissionContributionLedger.RecordValidatedVaderCubeOwner(binding, result, cube.CubeOwner);
                    MixedMissionParticipationTracker.RecordVaderCubeOwner(binding, result, cube.CubeOwner);
                }
                GenericMissionDispatcher.HandleProgressResult(binding, result, "Mercenary: muerte dentro del RadialForce del Cubo", user, report.victimBody);
            }
        }
    }
}
