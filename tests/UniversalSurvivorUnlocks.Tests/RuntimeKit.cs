using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using RoR2;
using UnityEngine;

namespace UniversalSurvivorUnlocks.Tests
{
    /// <summary>What the runtime tests do as the host and as the player editing Survivors.json.</summary>
    internal static class RuntimeKit
    {
        private static readonly List<SurvivorJsonEntry> Given = new List<SurvivorJsonEntry>();

        public static readonly string[] TargetBodies =
        {
            "RtKillTargetBody", "RtSkillTargetBody", "RtHealTargetBody", "RtShrineTargetBody", "RtConsumeTargetBody",
            "RtScrapTargetBody", "RtExcludedTargetBody", "RtAllowedTargetBody", "RtPrereqTargetBody", "RtStageTargetBody",
            "RtIndividualTargetBody", "RtCoopTargetBody", "TinkatonBody", "RtGateTargetBody"
        };

        /// <summary>A player with a profile of its own, connected before the run.</summary>
        public static NetworkUser Player(string name, string body)
        {
            return NetworkUser.Connect(name, body, new LocalUser { userProfile = new UserProfile { name = name } });
        }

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

        /// <summary>Enables the survivor's challenge with a one-route mission, as a player editing Survivors.json would.</summary>
        public static MissionDefinition GiveMission(string body, string progressScope, string rewardScope, params MissionObjective[] objectives)
        {
            SurvivorJsonEntry entry = SurvivorJsonManager.GetEntryAnywhere(body);
            MissionDefinition mission = new MissionDefinition
            {
                SchemaVersion = 2,
                ProgressScope = progressScope,
                RewardScope = rewardScope,
                Routes = new List<MissionRoute>
                {
                    new MissionRoute { Id = body + ".route", Objectives = new List<MissionObjective>(objectives) }
                }
            };
            // A mission the player writes is a Custom one, so no generated mission replaces it.
            entry.Challenge.MissionConfig = new MissionConfiguration
            {
                Provider = UnlockProviderKind.Custom,
                SelectionMode = UnlockSelectionMode.UserSelected,
                Source = "Custom",
                CustomMission = mission
            };
            entry.Challenge.Type = "MissionV2";
            entry.Challenge.Enabled = true;
            Given.Add(entry);
            entry.Challenge.LunarCoinReward = 2;
            entry.Challenge.Mission = mission;
            return mission;
        }

        public static double Progress(NetworkUser user, string body, MissionDefinition mission, int objectiveIndex = 0)
        {
            MissionRoute route = mission.Routes[0];
            string storage = MissionProgressKeyBuilder.GetStorageObjectiveId(route, 0, route.Objectives[objectiveIndex], objectiveIndex);
            MissionProgressScope scope = MissionProgressKeyBuilder.GetProgressScope(mission);
            return MissionProgressRegistry.GetProgress(scope, scope == MissionProgressScope.PerPlayer ? user : null, body, storage);
        }

        public static bool HasSurvivor(NetworkUser user, string body)
        {
            return user.localUser.userProfile.HasUnlockable(SurvivorUnlockManager.FindSurvivorDef(body).unlockableDef);
        }

        public static CharacterBody Body(NetworkUser user) => user.master.GetBody();

        public static void Kill(CharacterBody attacker, CharacterBody victim)
        {
            victim.healthComponent.TakeDamage(new DamageInfo { damage = victim.healthComponent.health + 1f, attacker = attacker.gameObject });
        }

        public static CharacterBody Monster() => CharacterMaster.SpawnMonster("RtBeetleBody").GetBody();

        /// <summary>Ends the run, disconnects the players and switches the test's missions off again, so the next test starts clean.</summary>
        public static void Finish(params NetworkUser[] users)
        {
            Run.instance?.End();
            foreach (SurvivorJsonEntry entry in Given)
            {
                entry.Challenge.Enabled = false;
            }

            Given.Clear();
            foreach (NetworkUser user in users)
            {
                user.Disconnect();
            }
        }
    }
}
