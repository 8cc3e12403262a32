/*
 * Feeds two server-side objectives into the mission evaluator, adding one unit of progress per
 * qualifying event. For KnightSkullLaunches, each DevilOrb added to the OrbManager is traced back
 * to a body. A player on TreebotBody holding at least four Infusion and one NovaOnHeal then adds
 * progress to KnightBody bindings. For HornetFlyingHookKills, a LoaderBody player's secondary
 * activation on shipgraveyard opens a HookState, and the fixed tick confirms or expires it. A
 * monster kill counts only while that state is confirmed and has left the ground. Hooks and the
 * one-shot log flags are static and cleared on run start and run destroy.
 */
using System;
using System.Collections.Generic;
using RoR2;
using RoR2.Orbs;
using BepInEx.Logging;
using UnityEngine;
using UnityEngine.Networking;

namespace UniversalSurvivorUnlocks
{
    public static class ThreeSurvivorObjectiveHandlers
    {
        /// <summary>
        /// Per-player record of one Loader secondary use. StockAtLaunch is the stock read at
        /// activation. Confirmed flips once stock falls below it, and TookFlight is set once the
        /// Loader is seen off the ground after confirmation. ActivatedAt and ConnectedAt are
        /// run-stopwatch seconds that feed the 6 s and 1.5 s expiry windows.
        /// </summary>
        private sealed class HookState
        {
            public GenericSkill Skill;
            public float ActivatedAt;
            public int StockAtLaunch;
            public bool Confirmed;
            public bool TookFlight;
            public float ConnectedAt;
        }

        private const string KnightType = "KnightSkullLaunches";
        private const string HornetType = "HornetFlyingHookKills";

        /// <summary>
        /// Keyed by master, so a new secondary activation by the same master replaces its entry
        /// rather than adding a second one.
        /// </summary>
        private static readonly Dictionary<CharacterMaster, HookState> Hooks = new Dictionary<CharacterMaster, HookState>();

        private static readonly HashSet<string> FlyingEnemyBodies = new HashSet<string>(StringComparer.OrdinalIgnoreCase) {
            "VultureBody", "WispBody", "GreaterWispBody", "JellyfishBody", "LunarWispBody",
            "RoboBallMiniBody", "RoboBallBossBody", "FlyingVerminBody", "FlyingVerminBodySmall", "VoidJailerBody"
        };
        private static bool initialized;
        private static BepInEx.Logging.ManualLogSource logger;
        /// <summary>
        /// Each flag limits one message to a single emission per run, and Reset re-arms them. The
        /// unresolved-source flag is also set by reflection failures in ReadOrbMember, so whichever
        /// happens first silences the other.
        /// </summary>
        private static bool knightUnresolvedSourceReported;
        private static bool knightFirstSkullReported;

        public static void Initialize(BepInEx.Logging.ManualLogSource log)
        {
            if (initialized) return;
            initialized = true;
            logger = log;

            GameplayEventHub.CharacterDeath += OnCharacterDeath;
            GameplayEventHub.SkillActivationStarted += OnSkillActivationStarted;
            GameplayEventHub.FixedUpdateTick += OnFixedUpdate;
            On.RoR2.Orbs.OrbManager.AddOrb += OnAddOrb;
            MissionRunLifecycle.RunStarted += Reset;
            MissionRunLifecycle.RunDestroyed += Reset;
            UsuLog.Verbose(logger, "[USU] Knight, Hornet handlers initialized; Vader uses its dedicated area tracker");
        }

        private static void Reset(Run unused) { Hooks.Clear(); knightUnresolvedSourceReported = false; knightFirstSkullReported = false; }

        private static bool Active(string type)
        {
            // Progress is counted only when all of these hold: running on the server, a run
            // exists, the registry reports a run, and the type is both active in the plan and
            // present in the catalog.
            return NetworkServer.active && Run.instance != null && MissionProgressRegistry.IsRunActive && MissionRuntimeActivityPlan.IsTypeActive(type) && MissionRuntimeCatalog.HasObjectiveType(type);
        }

        private static bool IsBody(CharacterBody body, string name)
        {
            return body != null && body.master != null && body.bodyIndex == BodyCatalog.FindBodyIndex(name);
        }

        private static bool HasItem(CharacterBody body, string name, int count)
        {
            if (body?.inventory == null) return false;
            ItemIndex index = ItemCatalog.FindItemIndex(name);
            return index != ItemIndex.None && body.inventory.GetItemCountPermanent(index) >= count;
        }

        private static void OnAddOrb(On.RoR2.Orbs.OrbManager.orig_AddOrb orig, OrbManager self, Orb orb)
        {
            // The original runs first, so the orb is always added; the objective logic only
            // observes it.
            orig(self, orb);
            if (!Active(KnightType) || !(orb is DevilOrb)) return;
            CharacterBody body = ResolveSkullOwnerBody(orb);
            if (body == null)
            {
                if (!knightUnresolvedSourceReported)
                {
                    knightUnresolvedSourceReported = true;
                    logger?.LogWarning("[USU Knight] DevilOrb sin atacante identificable. No se suma progreso; revisar el origen del orbe en esta versión de RoR2.");
                }
                return;
            }
            // The resolved body must be TreebotBody, belong to a networked player, and hold at
            // least four Infusion and at least one NovaOnHeal at launch time; three Infusion with
            // any NovaOnHeal adds nothing.
            if (!IsBody(body, "TreebotBody") || MissionPlayerIdentity.GetNetworkUser(body.master) == null || !HasItem(body, "Infusion", 4) || !HasItem(body, "NovaOnHeal", 1)) return;

            if (!knightFirstSkullReported)
            {
                knightFirstSkullReported = true;
                logger?.LogInfo("[USU Knight] Primer DevilOrb válido de REX detectado (4 Infusiones + Opinión de N'kuhana). El progreso lo controla Mission V2.");
            }

            AddProgress(KnightType, "KnightBody", body.master, body, null, "REX: N'kuhana spectral skull launched");
        }

        private static CharacterBody ResolveSkullOwnerBody(Orb orb)
        {
            // The chain stops at the first member that exists with a non-null value. If that value
            // is not a body, master, Component or GameObject, later names are not tried and the
            // result is null.
            object owner =
                ReadOrbMember(orb, "attacker") ??
                ReadOrbMember(orb, "attackerBody") ??
                ReadOrbMember(orb, "attackerMaster") ??
                ReadOrbMember(orb, "source") ??
                ReadOrbMember(orb, "owner");

            CharacterBody body = owner as CharacterBody;
            if (body != null) return body;

            CharacterMaster master = owner as CharacterMaster;
            if (master != null) return master.GetBody();

            Component component = owner as Component;
            if (component != null)
            {
                CharacterBody componentBody = component.GetComponent<CharacterBody>() ?? component.GetComponentInParent<CharacterBody>();
                if (componentBody != null) return componentBody;
                CharacterMaster componentMaster = component.GetComponent<CharacterMaster>() ?? component.GetComponentInParent<CharacterMaster>();
                return componentMaster != null ? componentMaster.GetBody() : null;
            }

            GameObject gameObject = owner as GameObject;
            if (gameObject != null)
            {
                CharacterBody gameObjectBody = gameObject.GetComponent<CharacterBody>() ?? gameObject.GetComponentInParent<CharacterBody>();
                if (gameObjectBody != null) return gameObjectBody;
                CharacterMaster gameObjectMaster = gameObject.GetComponent<CharacterMaster>() ?? gameObject.GetComponentInParent<CharacterMaster>();
                return gameObjectMaster != null ? gameObjectMaster.GetBody() : null;
            }

            return null;
        }

        /// <summary>
        /// Walks from the runtime type up through base types with DeclaredOnly, so each level is
        /// inspected on its own. At each level a field wins over a property, and indexed properties
        /// are skipped. Reflection exceptions are swallowed and reported at most once per run.
        /// </summary>
        private static object ReadOrbMember(object source, string name)
        {
            if (source == null) return null;
            const System.Reflection.BindingFlags flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly;
            try
            {
                for (Type type = source.GetType(); type != null; type = type.BaseType)
                {
                    var field = type.GetField(name, flags);
                    if (field != null) return field.GetValue(source);
                    var property = type.GetProperty(name, flags);
                    if (property != null && property.GetIndexParameters().Length == 0) return property.GetValue(source, null);
                }
            }
            catch (Exception exception)
            {
                if (!knightUnresolvedSourceReported)
                {
                    knightUnresolvedSourceReported = true;
                    logger?.LogWarning("[USU Knight] No se pudo leer la autoría del orbe: " + exception.Message);
                }
            }
            return null;
        }

        private static void OnSkillActivationStarted(CharacterBody body, GenericSkill skill)
        {
            // Only the Loader's secondary slot counts, compared by skill reference; the condition
            // order keeps a null body from reaching skillLocator.
            if (!Active(HornetType) || !InSirenCall() || !IsBody(body, "LoaderBody") || body.skillLocator == null || skill == null || skill != body.skillLocator.secondary) return;
            if (MissionPlayerIdentity.GetNetworkUser(body.master) == null) return;
            // Stock is snapshotted before it is spent, because confirmation later depends on
            // seeing it drop below this value.
            Hooks[body.master] = new HookState { Skill = skill, StockAtLaunch = skill.stock, ActivatedAt = Run.instance.GetRunStopwatch() };
        }

        private static bool InSirenCall()
        {
            return string.Equals(MissionStageRuntimeTracker.CurrentStageName, "shipgraveyard", StringComparison.OrdinalIgnoreCase);
        }

        private static void OnFixedUpdate()
        {
            // Leaving the stage or deactivating the objective drops every pending hook, so no
            // state carries into another stage.
            if (!Active(HornetType) || !InSirenCall()) { Hooks.Clear(); return; }
            if (Hooks.Count == 0) return;
            float now = Run.instance.GetRunStopwatch();
            // Removals are collected and applied after the loop because the dictionary cannot
            // change during enumeration. HookState is a class, so updating its fields inside the
            // loop is fine.
            List<CharacterMaster> expired = new List<CharacterMaster>();
            foreach (var pair in Hooks)
            {
                CharacterBody body = pair.Key != null ? pair.Key.GetBody() : null;
                HookState state = pair.Value;
                if (body == null || !IsBody(body, "LoaderBody") || body.characterMotor == null || body.skillLocator == null || state.Skill != body.skillLocator.secondary)
                {
                    expired.Add(pair.Key);
                    continue;
                }

                if (!state.Confirmed)
                {
                    // Example: a launch with stock 2 at 10.0 s, and at 10.1 s stock reads 1, so
                    // the hook is confirmed with ConnectedAt 10.1. With StockAtLaunch 0
                    // confirmation can never happen, and the hook expires after 6 s.
                    if (state.StockAtLaunch > 0 && state.Skill.stock < state.StockAtLaunch)
                    {
                        state.Confirmed = true;
                        state.ConnectedAt = now;
                    }
                    else if (now - state.ActivatedAt > 6.0f)
                    {
                        // El servidor debe observar el consumo real de stock antes de permitir el Fatal Hit.
                        expired.Add(pair.Key);
                        continue;
                    }
                }

                if (!state.Confirmed)
                {
                    continue;
                }

                // Any airborne tick sets TookFlight. On the ground, the hook ends if flight
                // already happened or more than 1.5 s have passed since confirmation. From
                // ConnectedAt 10.1, going airborne at 10.3 and landing at 11.0 ends it; staying
                // grounded ends it after 11.6.
                if (!body.characterMotor.isGrounded) state.TookFlight = true;
                else if (state.TookFlight || now - state.ConnectedAt > 1.5f) expired.Add(pair.Key);
            }
            foreach (CharacterMaster master in expired) Hooks.Remove(master);
        }

        /// <summary>
        /// A target qualifies only as a Monster-team body listed in FlyingEnemyBodies, not grounded
        /// per its motor, with no world geometry within 2.0 units below its core. A listed flyer
        /// hovering 1.5 units over the floor does not count.
        /// </summary>
        private static bool IsAirborneFlyingEnemy(CharacterBody target)
        {
            if (target == null || target.teamComponent == null || target.teamComponent.teamIndex != TeamIndex.Monster) return false;
            string cloneName = target.name.Replace("(Clone)", "").Trim();
            if (!FlyingEnemyBodies.Contains(cloneName))
            {
                string bodyName = BodyCatalog.GetBodyName(target.bodyIndex);
                if (!FlyingEnemyBodies.Contains(bodyName)) return false;
            }
            if (target.characterMotor != null && target.characterMotor.isGrounded) return false;
            RaycastHit hit;
            if (Physics.Raycast(target.corePosition, Vector3.down, out hit, 2.0f, LayerIndex.world.mask)) return false;
            return true;
        }

        private static void OnCharacterDeath(DamageReport report)
        {
            if (report?.victimBody == null || report.victimBody.teamComponent == null || report.victimBody.teamComponent.teamIndex != TeamIndex.Monster) return;
            CharacterMaster owner = PlayerOwnerResolver.ResolveOwningPlayerMaster(report.attackerMaster);
            CharacterBody body = owner?.GetBody();
            if (body == null || MissionPlayerIdentity.GetNetworkUser(owner) == null) return;
            HookState state;
            // The Loader itself must be airborne at the death, with a confirmed hook that took
            // flight. The hook is not removed here, so several kills during one flight each add
            // progress.
            if (Active(HornetType) && InSirenCall() && IsBody(body, "LoaderBody") && body.characterMotor != null && !body.characterMotor.isGrounded &&
                IsAirborneFlyingEnemy(report.victimBody) && Hooks.TryGetValue(owner, out state) && state.Confirmed && state.TookFlight)
                AddProgress(HornetType, "HornetBody", owner, body, report.victimBody, "Loader: flying enemy after successful grapple");
        }

        private static void AddProgress(string type, string unlockBody, CharacterMaster master, CharacterBody performer, CharacterBody victim, string detail)
        {
            // Only bindings whose BodyName matches unlockBody case-insensitively, and whose
            // mission this player has not completed, receive 1.0 progress.
            var objectives = MissionRuntimeCatalog.GetObjectives(type);
            for (int index = 0; index < objectives.Count; index++)
            {
                var binding = objectives[index];
                if (binding?.Mission == null || binding.Objective == null || !string.Equals(binding.BodyName, unlockBody, StringComparison.OrdinalIgnoreCase)) continue;
                NetworkUser user = MissionPlayerIdentity.GetNetworkUser(master);
                if (user == null || MissionProgressRegistry.IsMissionCompleted(MissionProgressScope.PerPlayer, user, binding.MissionId)) continue;
                // IsFatalHit is true only when a victim is passed, so Hornet kills are fatal hits
                // and Knight launches are not.
                MissionEventContext context = new MissionEventContext { PlayerMaster = master, PlayerBody = performer, ActionBody = performer, TargetBody = victim, EventType = type, IsFatalHit = victim != null };
                var result = MissionCompositionProgressEvaluator.AddProgress(binding.MissionId, binding.Mission, binding.RouteIndex, binding.ObjectiveIndex, context, 1.0);
                GenericMissionDispatcher.HandleProgressResult(binding, result, detail, user, victim);
            }
        }
    }
}
