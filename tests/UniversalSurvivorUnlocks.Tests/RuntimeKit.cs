/*
 * Lets the runtime tests act as the host and as a player editing Survivors.json: they connect
 * players, build objectives, swap a survivor's challenge for a custom mission, read stored
 * progress, deal lethal damage and spawn monsters. GiveMission records each entry's earlier
 * challenge in a shared static list, and Finish puts those back, ends the run and disconnects
 * players. Any test that calls GiveMission must end with Finish, or later tests see its mission.
 */
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using RoR2;
using UnityEngine;

namespace UniversalSurvivorUnlocks.Tests
{
    /// <summary>What the runtime tests do as the host and as the player editing Survivors.json.</summary>
    internal static class RuntimeKit
    {
        /// <summary>
        /// Each GiveMission call adds the entry with the challenge object it had, and Finish
        /// restores them in the order they were added.
        /// </summary>
        private static readonly List<(SurvivorJsonEntry Entry, SurvivorChallengeJson Challenge)> Saved = new List<(SurvivorJsonEntry, SurvivorChallengeJson)>();

        public static readonly string[] TargetBodies =
        {
            "RtKillTargetBody", "RtSkillTargetBody", "RtHealTargetBody", "RtShrineTargetBody", "RtConsumeTargetBody",
            "RtScrapTargetBody", "RtExcludedTargetBody", "RtAllowedTargetBody", "RtPrereqTargetBody", "RtStageTargetBody",
            "RtCoopTargetBody", "TinkatonBody", "RtGateTargetBody"
        };

        /// <summary>A player with a profile of its own, connected before the run.</summary>
        public static NetworkUser Player(string name, string body)
        {
            // The LocalUser carries a UserProfile of its own, so HasSurvivor and the coin checks
            // read one player's unlocks and coins only.
            return NetworkUser.Connect(name, body, new LocalUser { userProfile = new UserProfile { name = name } });
        }

        /// <summary>
        /// When no id is given, it is the lower-cased type plus the amount, so Kill with 5 gives
        /// "kill_5". Pass an id when another objective must name this one, as afterObjectiveId
        /// does.
        /// </summary>
        public static MissionObjective Objective(string type, double amount, JObject parameters = null, string id = null, string resetScope = "Run", params MissionCondition[] conditions)
        {
            return new MissionObjective
            {
                Id = id ?? type.ToLowerInvariant() + "_" + amount,
                Type = type,
                Amount = amount,
                ResetScope = resetScope,
                Target = new MissionTarget { Category = "AnyEnemy", Id = "" },
                Parameters = parameters ?? new JObject(),
                Conditions = new List<MissionCondition>(conditions)
            };
        }

        /// <summary>
        /// Gives the survivor a per-player, individual custom mission of one route, as a player
        /// editing Survivors.json would; Finish puts the survivor's own mission back.
        /// </summary>
        public static MissionDefinition GiveMission(string body, params MissionObjective[] objectives)
        {
            SurvivorJsonEntry entry = SurvivorJsonManager.GetEntryAnywhere(body);
            Saved.Add((entry, entry.Challenge));
            // The round trip through JSON makes a separate copy, so the edits below leave the
            // saved challenge untouched.
            entry.Challenge = JObject.FromObject(entry.Challenge).ToObject<SurvivorChallengeJson>();
            entry.Challenge.Enabled = true;
            entry.Challenge.Type = "MissionV2";
            entry.Challenge.Mission = new MissionDefinition
            {
                SchemaVersion = 2,
                ProgressScope = "PerPlayer",
                RewardScope = "Individual",
                Routes = new List<MissionRoute> { new MissionRoute { Id = body + ".route", Objectives = new List<MissionObjective>(objectives) } }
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

        /// <summary>
        /// Shorthand for a mission with one objective, the default id and the Run reset scope.
        /// </summary>
        public static MissionDefinition GiveMission(string body, string type, double amount, JObject parameters = null) =>
            GiveMission(body, Objective(type, amount, parameters));

        public static double Progress(NetworkUser user, string body, MissionDefinition mission, int objectiveIndex = 0)
        {
            MissionRoute route = mission.Routes[0];
            // Builds the storage key for the objective in the first route, at route index 0, the
            // same way the plug-in stores it.
            string storage = MissionProgressKeyBuilder.GetStorageObjectiveId(route, 0, route.Objectives[objectiveIndex], objectiveIndex);
            MissionProgressScope scope = MissionProgressKeyBuilder.GetProgressScope(mission);
            // Under PerPlayer scope the user is passed. Under any other scope, such as Shared,
            // null is passed, so the one common value is read.
            return MissionProgressRegistry.GetProgress(scope, scope == MissionProgressScope.PerPlayer ? user : null, body, storage);
        }

        public static bool HasSurvivor(NetworkUser user, string body)
        {
            // Reads the player's own profile, so a survivor unlocked for one player does not show
            // up for another.
            return user.localUser.userProfile.HasUnlockable(SurvivorUnlockManager.FindSurvivorDef(body).unlockableDef);
        }

        public static CharacterBody Body(NetworkUser user) => user.master.GetBody();

        public static void Kill(CharacterBody attacker, CharacterBody victim)
        {
            // Damage one point above current health makes the hit lethal, and setting the attacker
            // credits the kill to it.
            victim.healthComponent.TakeDamage(new DamageInfo { damage = victim.healthComponent.health + 1f, attacker = attacker.gameObject });
        }

        /// <summary>A monster; an airborne one flies high above any ground the host placed.</summary>
        public static CharacterBody Monster(string bodyName = "ObjLemurianBody", bool airborne = false, Vector3 position = default)
        {
            CharacterBody body = CharacterMaster.SpawnMonster(bodyName).GetBody();
            body.characterMotor.isGrounded = !airborne;
            // An airborne monster is placed at height 500 above the given x and z. A grounded one
            // sits exactly at the given position.
            body.transform.position = airborne ? new Vector3(position.x, 500f, position.z) : position;
            return body;
        }

        /// <summary>Ends the run, disconnects the players and puts the survivors' own missions back, so the next test starts clean.</summary>
        public static void Finish(params NetworkUser[] users)
        {
            // The null-conditional lets Finish run even when the test has already ended the run.
            Run.instance?.End();
            foreach ((SurvivorJsonEntry entry, SurvivorChallengeJson challenge) in Saved)
            {
                entry.Challenge = challenge;
            }

            // Clearing the list stops the next test from restoring these entries a second time.
            Saved.Clear();
            foreach (NetworkUser user in users)
            {
                user.Disconnect();
            }
        }
    }
}
