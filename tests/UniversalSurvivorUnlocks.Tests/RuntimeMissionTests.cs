/*
 * Runs whole missions through the host's events. Players connect, Run.Begin binds the missions,
 * and kills, skill uses, heals, shrine and lockbox purchases and scrapping advance progress until
 * completion unlocks the survivor. Each test sets up its missions before Run.Begin and reads
 * progress into locals. It calls Finish before any assert, so a failing assert cannot skip the
 * cleanup that the other tests in the shared collection depend on.
 */
using System.Linq;
using Newtonsoft.Json.Linq;
using RoR2;
using UnityEngine;
using Xunit;
using static UniversalSurvivorUnlocks.Tests.RuntimeKit;

namespace UniversalSurvivorUnlocks.Tests
{
    /// <summary>Missions bound at run start, advanced by the host's events, completed and unlocked.</summary>
    [Collection("Plugin")]
    public sealed class RuntimeMissionTests
    {
        private readonly PluginFixture plugin;

        public RuntimeMissionTests(PluginFixture plugin)
        {
            this.plugin = plugin;
        }

        [Fact]
        public void GeneratedKillMissionCompletedByKillsUnlocksTheSurvivorForTheSession()
        {
            // The start generated and saved a CombatKills mission (session reward) for this survivor.
            const string target = "RtKillTargetBody";
            // The mission is read from the survivor's saved entry, so the number of kills needed
            // is whatever amount the generator chose, and the loop below adapts to it.
            MissionDefinition mission = SurvivorJsonManager.GetEntryAnywhere(target).Challenge.Mission;
            MissionObjective kills = mission.Routes[0].Objectives[0];
            NetworkUser alice = Player("KillAlice", "RtCommandoBody");
            NetworkUser bob = Player("KillBob", "RtHuntressBody");
            Run.Begin();

            // Starting at 1 stops one kill short. With an Amount of 5 the loop kills four times,
            // leaving progress at 4 and the survivor still locked.
            for (int i = 1; i < kills.Amount; i++)
            {
                Kill(Body(alice), Monster());
            }

            double beforeLast = Progress(alice, target, mission);
            bool lockedBeforeLast = !HasSurvivor(alice, target);
            // This last kill completes the objective.
            Kill(Body(alice), Monster());
            Finish(alice, bob);

            Assert.Equal("Kill", kills.Type);
            Assert.Equal(kills.Amount - 1, beforeLast);
            Assert.True(lockedBeforeLast);
            Assert.True(HasSurvivor(alice, target));
            // Bob made no kills yet still has the survivor, because the reward is for the whole
            // session.
            Assert.True(HasSurvivor(bob, target));
            // The unlock log line is matched by its prefix, which names the body and the player
            // who completed the mission.
            Assert.Contains(plugin.Lines, l => l.StartsWith("[UNLOCK] Superviviente desbloqueado | Body: " + target + " | Jugador: KillAlice"));
        }

        [Fact]
        public void ACustomMissionFromSurvivorsJsonPaysItsCoinsToItsIndividualCompleterWithItsAchievement()
        {
            // This survivor already carries a custom mission of its own, so the test gives none,
            // and two kills by Alice complete it.
            const string target = "RtCustomTargetBody";
            NetworkUser alice = Player("CoinAlice", "RtCommandoBody");
            NetworkUser bob = Player("CoinBob", "RtHuntressBody");
            Run.Begin();

            Kill(Body(alice), Monster());
            Kill(Body(alice), Monster());
            Finish(alice, bob);

            Assert.True(HasSurvivor(alice, target));
            // The reward is individual, so Bob, who did nothing, gets neither the survivor nor any
            // coins.
            Assert.False(HasSurvivor(bob, target));
            // Alice receives the mission's payout of 3 coins.
            Assert.Equal(3u, alice.localUser.userProfile.coins);
            Assert.Equal(0u, bob.localUser.userProfile.coins);
            // Unlock achievements are registered under "USU_" + body + "_UNLOCK", for example
            // USU_RtCustomTargetBody_UNLOCK, and reward the survivor's own unlockable.
            AchievementDef achievement = AchievementManager.allAchievementDefs.Single(d => d.identifier == "USU_" + target + "_UNLOCK");
            Assert.Equal(typeof(UniversalSurvivorAchievement), achievement.type);
            Assert.Equal(SurvivorUnlockManager.FindSurvivorDef(target).unlockableDef.cachedName, achievement.unlockableRewardIdentifier);
        }

        [Fact]
        public void EachGenericObjectiveAdvancesOnTheEventsMadeForIt()
        {
            // Each objective type goes on a survivor of its own, so one player's actions can be
            // checked against all five at once.
            MissionDefinition skill = GiveMission("RtSkillTargetBody", Objective("UseSkill", 10));
            MissionDefinition heal = GiveMission("RtHealTargetBody", Objective("Heal", 500));
            MissionDefinition shrine = GiveMission("RtShrineTargetBody", Objective("InteractWithTarget", 3, new JObject { ["bloodShrine"] = true, ["sameTargetInstance"] = true }));
            MissionDefinition consume = GiveMission("RtConsumeTargetBody", Objective("ConsumeItemOnInteraction", 5, new JObject { ["objectName"] = "RtLockbox", ["item"] = "RtKey" }));
            MissionDefinition scrap = GiveMission("RtScrapTargetBody", Objective("ScrapItems", 10));
            NetworkUser alice = Player("EventsAlice", "RtCommandoBody");
            Run.Begin();
            CharacterBody body = Body(alice);
            Inventory inventory = alice.master.inventory;

            // UseSkill: two activations.
            body.skillLocator.primary.ExecuteIfReady();
            // Restoring the stock lets the second ExecuteIfReady fire as well, giving 2 uses.
            body.skillLocator.primary.RestoreStock();
            body.skillLocator.primary.ExecuteIfReady();
            // Heal: after the skill uses, 30 lands, then 30 of 50 (capped at full health);
            // regeneration does not count.
            body.healthComponent.health = 40f;
            body.healthComponent.Heal(30f, default(ProcChainMask));
            body.healthComponent.Heal(50f, default(ProcChainMask));
            // At 90 health the next 5 would fit, yet it adds nothing, because that Heal call
            // passes false.
            body.healthComponent.health = 90f;
            body.healthComponent.Heal(5f, default(ProcChainMask), false);
            // InteractWithTarget: two purchases at shrine A and one at shrine B.
            GameObject shrineA = BloodShrine();
            // Each call builds a separate instance, which is what sameTargetInstance tells apart.
            // The expected count is 2, from the two purchases at A, and the single purchase at B
            // does not add to it.
            GameObject shrineB = BloodShrine();
            body.GetComponent<Interactor>().AttemptInteraction(shrineA);
            body.GetComponent<Interactor>().AttemptInteraction(shrineA);
            body.GetComponent<Interactor>().AttemptInteraction(shrineB);
            // ConsumeItemOnInteraction: a lockbox taking two keys.
            inventory.GiveItemPermanent(ItemCatalog.FindItemIndex("RtKey"), 3);
            GameObject lockbox = new GameObject("RtLockbox");
            PurchaseInteraction purchase = lockbox.AddComponent<PurchaseInteraction>();
            purchase.costItem = ItemCatalog.FindItemIndex("RtKey");
            purchase.cost = 2;
            // The lockbox takes 2 of the 3 keys, and the objective counts the 2 keys consumed.
            body.GetComponent<Interactor>().AttemptInteraction(lockbox);
            // ScrapItems: four trinkets scrapped.
            ItemIndex trinket = ItemCatalog.FindItemIndex("RtTrinket");
            inventory.GiveItemPermanent(trinket, 4);
            ScrapperController scrapper = new GameObject("Scrapper").AddComponent<ScrapperController>();
            body.GetComponent<Interactor>().AttemptInteraction(scrapper.gameObject);
            // The expected 4 equals the whole trinket stack given above.
            scrapper.BeginScrapping(new UniquePickup(PickupCatalog.FindPickupIndex(trinket)));

            double[] progress =
            {
                Progress(alice, "RtSkillTargetBody", skill), Progress(alice, "RtHealTargetBody", heal),
                Progress(alice, "RtShrineTargetBody", shrine), Progress(alice, "RtConsumeTargetBody", consume),
                Progress(alice, "RtScrapTargetBody", scrap)
            };
            // Finish runs before the asserts so that cleanup happens even if one fails.
            Finish(alice);

            // The values are in the same order as the progress array: skill, heal, shrine,
            // lockbox, scrap.
            Assert.Equal(new double[] { 2, 60, 2, 2, 4 }, progress);
        }

        private static GameObject BloodShrine()
        {
            // A bare object with purchase and blood-shrine components, and nothing else, stands in
            // as the interactable.
            GameObject shrine = new GameObject("ShrineBlood");
            shrine.AddComponent<PurchaseInteraction>();
            shrine.AddComponent<ShrineBloodBehavior>();
            return shrine;
        }
    }
}
