/*
 * Checks the rules that decide whether an event counts and who is rewarded. These cover conditions
 * on the performer, prerequisites between objectives, the Stage reset scope, shared progress with
 * Session and Mixed rewards, and the gates for being in a run and being a player. Each test gives
 * its missions, begins a run, acts, stores the results in locals, calls Finish and only then
 * asserts.
 */
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using RoR2;
using Xunit;
using static UniversalSurvivorUnlocks.Tests.RuntimeKit;

namespace UniversalSurvivorUnlocks.Tests
{
    /// <summary>The rules the runtime missions rest on: conditions, prerequisites, reset scopes, recipients, who may earn.</summary>
    [Collection("Plugin")]
    public sealed class RuntimeRuleTests
    {
        /// <summary>
        /// The fixture is taken only so that the collection's shared start has run; the tests here
        /// never use it.
        /// </summary>
        public RuntimeRuleTests(PluginFixture plugin)
        {
        }

        private static MissionCondition Condition(string type, JObject parameters) => new MissionCondition { Type = type, Parameters = parameters };

        [Fact]
        public void ExcludedSurvivorAndAllowedPerformerSkillRefuseTheWrongPerformer()
        {
            // Kills by RtCommandoBody are refused, so Commando's kill counts 0 and Huntress's kill
            // counts 1.
            MissionDefinition excluded = GiveMission("RtExcludedTargetBody", Objective("Kill", 5, null, null, "Run", Condition("ExcludedSurvivor", new JObject { ["bodies"] = new JArray("RtCommandoBody") })));
            // Only Commando's primary with that skill token counts. Commando's secondary and
            // Huntress's primary add nothing, and Commando's primary adds 1.
            MissionDefinition allowed = GiveMission("RtAllowedTargetBody", Objective("UseSkill", 5, null, null, "Run", Condition("AllowedPerformerSkill", new JObject
                {
                    ["options"] = new JArray(new JObject { ["body"] = "RtCommandoBody", ["slot"] = "Primary", ["skillToken"] = "RTCOMMANDOBODY_RTDOUBLETAP_NAME" })
                })));
            NetworkUser commando = Player("RulesCommando", "RtCommandoBody");
            NetworkUser huntress = Player("RulesHuntress", "RtHuntressBody");
            Run.Begin();

            Kill(Body(commando), Monster());
            Kill(Body(huntress), Monster());
            Body(commando).skillLocator.secondary.ExecuteIfReady();
            Body(huntress).skillLocator.primary.ExecuteIfReady();
            Body(commando).skillLocator.primary.ExecuteIfReady();
            double[] progress =
            {
                Progress(commando, "RtExcludedTargetBody", excluded), Progress(huntress, "RtExcludedTargetBody", excluded),
                Progress(commando, "RtAllowedTargetBody", allowed), Progress(huntress, "RtAllowedTargetBody", allowed)
            };
            Finish(commando, huntress);

            Assert.Equal(new double[] { 0, 1, 1, 0 }, progress);
        }

        [Fact]
        public void APrerequisiteBlocksUntilMetAndAStageObjectiveStartsOverOnANewStage()
        {
            // The finisher names warm_up in afterObjectiveId. The first kill, made before any
            // skill use, is refused; after the skill use, the second kill completes the mission.
            MissionDefinition chained = GiveMission("RtPrereqTargetBody", Objective("UseSkill", 1, null, "warm_up"),
                Objective("Kill", 1, new JObject { ["afterObjectiveId"] = "warm_up" }, "finisher"));
            // The Stage objective counts the two kills made on this stage, giving 2, and
            // BeginStage resets it to 0.
            MissionDefinition staged = GiveMission("RtStageTargetBody", Objective("Kill", 5, null, null, "Stage"));
            NetworkUser alice = Player("PrereqAlice", "RtCommandoBody");
            Run.Begin();

            Kill(Body(alice), Monster());
            double blocked = Progress(alice, "RtPrereqTargetBody", chained, 1);
            Body(alice).skillLocator.primary.ExecuteIfReady();
            Kill(Body(alice), Monster());
            bool unlocked = HasSurvivor(alice, "RtPrereqTargetBody");
            double beforeStage = Progress(alice, "RtStageTargetBody", staged);
            Run.instance.BeginStage("foggyswamp");
            double afterStage = Progress(alice, "RtStageTargetBody", staged);
            Finish(alice);

            Assert.Equal(0, blocked);
            Assert.True(unlocked);
            Assert.Equal(2, beforeStage);
            Assert.Equal(0, afterStage);
        }

        [Fact]
        public void SharedProgressAndTheRewardScopeNameTheRecipients()
        {
            // Individual: see the custom mission paying its completer only (RuntimeMissionTests).
            MissionDefinition coop = GiveMission("RtCoopTargetBody", Objective("UseSkill", 2));
            MissionDefinition mixed = GiveMission("TinkatonBody", Objective("Kill", 2, null, "scrap_6"));
            // Under shared progress, Alice's and Bob's skill uses add to one count, 2 in all,
            // which completes the coop mission. Alice's two kills complete the mixed mission.
            coop.ProgressScope = mixed.ProgressScope = "Shared";
            coop.RewardScope = "Session";
            // Expected results: the Session mission unlocks for all three players, while the Mixed
            // mission unlocks for Alice and Bob but not for Carol. Bob is the player given
            // ArmorReductionOnHit, and Carol does nothing at all.
            mixed.RewardScope = "Mixed";
            NetworkUser alice = Player("ScopeAlice", "RtCommandoBody");
            NetworkUser bob = Player("ScopeBob", "RtHuntressBody");
            NetworkUser carol = Player("ScopeCarol", "RtHuntressBody");
            Run.Begin();
            bob.master.inventory.GiveItemPermanent(ItemCatalog.FindItemIndex("ArmorReductionOnHit"));

            Kill(Body(alice), Monster());
            Body(alice).skillLocator.primary.ExecuteIfReady();
            Body(bob).skillLocator.primary.ExecuteIfReady();
            Kill(Body(alice), Monster());
            var unlocked = new List<bool>();
            foreach (string body in new[] { "RtCoopTargetBody", "TinkatonBody" })
            {
                unlocked.Add(HasSurvivor(alice, body));
                unlocked.Add(HasSurvivor(bob, body));
                unlocked.Add(HasSurvivor(carol, body));
            }

            Finish(alice, bob, carol);

            Assert.Equal(new[] { true, true, true, true, true, false }, unlocked);
        }

        [Fact]
        public void NothingCountsOutsideARunOrForANonPlayerButAPlayersMinionDoes()
        {
            MissionDefinition mission = GiveMission("RtGateTargetBody", Objective("Kill", 5));
            NetworkUser alice = Player("GateAlice", "RtCommandoBody");
            Run.Begin();

            // A monster killing a monster has no player behind it and counts nothing. The drone
            // spawned as Alice's minion is credited instead, giving 1.
            Kill(Monster(), Monster());
            CharacterMaster drone = alice.master.SpawnMinion("RtDroneBody");
            Kill(drone.GetBody(), Monster());
            double inRun = Progress(alice, "RtGateTargetBody", mission);
            CharacterBody body = Body(alice);
            // With the run ended, calling the evaluator directly shows the gate: the result is not
            // accepted, and the reason given is no_run.
            Run.instance.End();
            MissionCompositionProgressResult outside = MissionCompositionProgressEvaluator.AddProgress("RtGateTargetBody", mission, 0, 0,
                new MissionEventContext { PlayerMaster = alice.master, PlayerBody = body }, 1);
            Finish(alice);

            Assert.Equal(1, inRun);
            Assert.False(outside.Accepted);
            Assert.Equal("no_run", outside.Reason);
        }
    }
}
