/*
 * Each test gives one survivor a mission, either a single objective with a goal or a shipped
 * preset, and starts a run with one or two players. It then plays events that should count and
 * events that should not, and reads progress in between. Progress returns a player's count, and an
 * optional last argument picks the objective index. Finish is called before the asserts. Most
 * goals sit just above the mid-test readings, so the closing events complete the mission and
 * unlock the survivor.
 */
using System.Linq;
using EntityStates;
using Newtonsoft.Json.Linq;
using RoR2;
using RoR2.Orbs;
using UnityEngine;
using Xunit;
using static UniversalSurvivorUnlocks.Tests.ObjectiveKit;
using static UniversalSurvivorUnlocks.Tests.RuntimeKit;

namespace UniversalSurvivorUnlocks.Tests
{
    /// <summary>
    /// Each survivor-specific objective counts the events its handler describes, refuses
    /// the others, and completing it unlocks the survivor.
    /// </summary>
    [Collection("Plugin")]
    public sealed class ObjectiveMissionTests
    {
        /// <summary>
        /// Takes the shared plugin fixture only so that xUnit creates it for this collection. The
        /// body needs nothing from it.
        /// </summary>
        public ObjectiveMissionTests(PluginFixture plugin)
        {
        }

        [Fact]
        public void BayonettaCountsKillsInsideTheDodgeWindowAndDamageTakenCostsThePenalty()
        {
            // Goal 4. Kills count within 4 seconds after a dodge, and each hit taken costs 2
            // points.
            MissionDefinition mission = GiveMission("BayoBody", "BayonettaDodgeKills", 4, new JObject { ["secondsAfterDodge"] = 4, ["damagePenalty"] = 2 });
            NetworkUser alice = Player("BayoAlice", "CommandoBody");
            Run.Begin();
            CharacterBody commando = Body(alice);
            GenericSkill dodge = commando.skillLocator.utility;

            // This kill comes before any dodge, so it falls outside every window and adds nothing.
            Kill(commando, Monster());
            dodge.ExecuteIfReady();
            // After 3 seconds the next kill is inside the 4-second window. At 5 seconds the
            // following kill is outside it, so late stays at 1.
            Step(3f);
            Kill(commando, Monster());
            Step(2f);
            Kill(commando, Monster());
            double late = Progress(alice, "BayoBody", mission);
            // Restoring stock lets the dodge fire again and reopen the window. The two kills that
            // follow bring the count to 3.
            dodge.RestoreStock();
            dodge.ExecuteIfReady();
            Kill(commando, Monster());
            Kill(commando, Monster());
            double three = Progress(alice, "BayoBody", mission);
            // A hit taken costs 2, so 3 becomes 1. The second hit floors the count at 0 instead of
            // taking it below zero.
            Hit(Monster(), commando);
            double penalized = Progress(alice, "BayoBody", mission);
            Hit(Monster(), commando);
            double floored = Progress(alice, "BayoBody", mission);
            // No time passes after the second dodge, so from 0 these four kills reach the goal of
            // 4.
            for (int i = 0; i < 4; i++)
            {
                Kill(commando, Monster());
            }

            Finish(alice);

            Assert.Equal(new[] { 1d, 3d, 1d, 0d }, new[] { late, three, penalized, floored });
            Assert.True(HasSurvivor(alice, "BayoBody"));
        }

        [Fact]
        public void ExposeDashCountsEachExposedVictimOnceDuringTheDashWithTheDaggers()
        {
            // Goal 2. Only hits made while the body carries two Daggers count.
            MissionDefinition mission = GiveMission("ObjExposeTargetBody", "ExposeDashHits", 2, new JObject { ["requiredItem"] = "Dagger", ["requiredItemCount"] = 2 });
            NetworkUser alice = Player("ExposeAlice", "MercBody");
            Run.Begin();
            CharacterBody merc = Body(alice);
            CharacterBody exposed = Monster();
            CharacterBody other = Monster();
            // Both monsters carry the expose buff. The one named other stays unhit until the dash
            // has ended.
            exposed.AddBuff(MercExpose);
            other.AddBuff(MercExpose);
            Give(merc, "Dagger", 1);
            State(merc, new EntityStates.Merc.Assaulter2());

            // With one Dagger the hit on an exposed victim is refused, so oneDagger is 0.
            Hit(merc, exposed);
            double oneDagger = Progress(alice, "ObjExposeTargetBody", mission);
            Give(merc, "Dagger", 1);
            // Two more hits on the same exposed victim count it once. The fresh monster without
            // the buff adds nothing.
            Hit(merc, exposed);
            Hit(merc, exposed);
            Hit(merc, Monster());
            // Back in the main state, hitting the other exposed victim falls outside the dash and
            // does not count.
            State(merc, new GenericCharacterMain());
            Hit(merc, other);
            double counted = Progress(alice, "ObjExposeTargetBody", mission);
            // Assaulter also counts as the dash, so this hit brings the count to 2 and finishes
            // the mission.
            State(merc, new EntityStates.Merc.Assaulter());
            Hit(merc, other);
            Finish(alice);

            Assert.Equal(0d, oneDagger);
            Assert.Equal(1d, counted);
            Assert.True(HasSurvivor(alice, "ObjExposeTargetBody"));
        }

        [Fact]
        public void HelPOfficialPresetIsCompletedByScrappingRepairingAndTheBeam()
        {
            // Loads the shipped preset instead of giving a mission. The test checks both its
            // objective order and that these four events complete it.
            MissionDefinition preset = SurvivorJsonManager.GetEntryAnywhere("RobUltronBody").Challenge.Mission;
            NetworkUser alice = Player("HelpAlice", "CommandoBody");
            Run.Begin();

            // Drone2Body is scrapped before Drone1Body, in the same order as the first two preset
            // objectives.
            Scrap(Drone(alice, "Drone2Body"));
            Scrap(Drone(alice, "Drone1Body"));
            // Repair is an interaction with an object of this name. The emergency drone's primary
            // skill then stands for the beam.
            Interact(Body(alice), "EmergencyDroneBroken");
            Drone(alice, "EmergencyDroneBody").skillLocator.primary.ExecuteIfReady();
            Finish(alice);

            Assert.Equal(new[] { "HelPScrapHealing", "HelPScrapGunner", "HelPRepairEmergency", "HelPEmergencyBeam" }, preset.Routes[0].Objectives.Select(o => o.Type));
            Assert.True(HasSurvivor(alice, "RobUltronBody"));
        }

        [Fact]
        public void HelPCountsEachDroneOnceEachRepairOncePerPlayerAndTheBeamOnlyAfterTheRepair()
        {
            // Each goal is 5, so no objective finishes while the checks run.
            MissionDefinition mission = GiveMission("RobUltronBody", Objective("HelPScrapHealing", 5), Objective("HelPRepairEmergency", 5), Objective("HelPEmergencyBeam", 5));
            NetworkUser alice = Player("HelpRulesAlice", "CommandoBody");
            NetworkUser bob = Player("HelpRulesBob", "CommandoBody");
            Run.Begin();
            CharacterBody healing = Drone(alice, "Drone2Body");
            GenericSkill beam = Drone(alice, "EmergencyDroneBody").skillLocator.primary;

            // The beam fires before any repair, so beamBeforeRepair stays 0.
            beam.ExecuteIfReady();
            double beamBeforeRepair = Progress(alice, "RobUltronBody", mission, 2);
            // Scrapping the same drone twice counts once, and Drone1Body does not count for the
            // healing objective. Index 0 therefore ends at 1.
            Scrap(healing);
            Scrap(healing);
            Scrap(Drone(alice, "Drone1Body"));
            // The second interaction name adds nothing to alice's repair count. Bob's own repair
            // counts for him, giving bobsRepair 1.
            Interact(Body(alice), "EmergencyDroneBroken");
            Interact(Body(alice), "EmergencyDroneRepair");
            Interact(Body(bob), "EmergencyDroneBroken");
            // Two beam firings after the repair leave index 2 at 1.
            beam.RestoreStock();
            beam.ExecuteIfReady();
            beam.RestoreStock();
            beam.ExecuteIfReady();
            double[] alices = { Progress(alice, "RobUltronBody", mission, 0), Progress(alice, "RobUltronBody", mission, 1), Progress(alice, "RobUltronBody", mission, 2) };
            double bobsRepair = Progress(bob, "RobUltronBody", mission, 1);
            Finish(alice, bob);

            Assert.Equal(0d, beamBeforeRepair);
            Assert.Equal(new[] { 1d, 1d, 1d }, alices);
            Assert.Equal(1d, bobsRepair);
        }

        [Fact]
        public void HornetGrappleCountsFlyersKilledOnSirensCallWhileBothAreAirborne()
        {
            // Goal 2. A kill counts only on shipgraveyard, with both the loader and a flying
            // victim in the air.
            MissionDefinition mission = GiveMission("HornetBody", "HornetGrappleFlyingKills", 2);
            NetworkUser alice = Player("GrappleAlice", "LoaderBody");
            Run run = Run.Begin();
            // On the run's first stage, a kill made while grappling in the air is refused, so
            // elsewhere is 0.
            Grapple(Body(alice));
            Kill(Body(alice), Monster("WispBody", airborne: true));
            double elsewhere = Progress(alice, "HornetBody", mission);
            run.BeginStage("shipgraveyard");
            CharacterBody loader = Body(alice);
            // The grounded flag of this stage's new body is not cleared before the next kill. The
            // final reading of 1 shows that kill is left out.
            loader.skillLocator.secondary.ExecuteIfReady();
            State(loader, new EntityStates.Loader.GrappleSwing());
            Step(0.1f);
            Kill(loader, Monster("WispBody", airborne: true));
            // From here on the loader is airborne. A wisp not spawned airborne is refused.
            Grapple(loader);
            Kill(loader, Monster("WispBody"));
            CharacterBody hovering = Monster("WispBody", airborne: true);
            // Ground placed 1 unit under a hovering wisp makes it count as grounded, so this kill
            // is refused. ClearGround removes the ground again for the kills that follow.
            Physics.PlaceGround(hovering.corePosition.y - 1f);
            Kill(loader, hovering);
            Physics.ClearGround();
            // An airborne ObjLemurianBody is refused. The airborne wisp after it is the only
            // counted kill in this block, so counted is 1.
            Kill(loader, Monster("ObjLemurianBody", airborne: true));
            Kill(loader, Monster("WispBody", airborne: true));
            double counted = Progress(alice, "HornetBody", mission);
            Kill(loader, Monster("WispBody", airborne: true));
            Finish(alice);

            Assert.Equal(0d, elsewhere);
            Assert.Equal(1d, counted);
            Assert.True(HasSurvivor(alice, "HornetBody"));
        }

        [Fact]
        public void HornetFlyingHookKillsAfterAConnectedHookAndFlightUnlockHornet()
        {
            GiveMission("HornetBody", "HornetFlyingHookKills", 2);
            NetworkUser alice = Player("HookAlice", "LoaderBody");
            // The run begins directly on shipgraveyard.
            Run.Begin(firstSceneName: "shipgraveyard");
            CharacterBody loader = Body(alice);
            GenericSkill hook = loader.skillLocator.secondary;

            hook.skillDef.stockToConsume = 0;
            // The hook fires and time advances before the loader leaves the ground, following the
            // test's order of a connected hook and then flight.
            hook.ExecuteIfReady();
            hook.stock--;
            Step(0.1f);
            loader.characterMotor.isGrounded = false;
            Step(0.1f);
            // Two airborne wisp kills reach the goal of 2.
            Kill(loader, Monster("WispBody", airborne: true));
            Kill(loader, Monster("WispBody", airborne: true));
            Finish(alice);

            Assert.True(HasSurvivor(alice, "HornetBody"));
        }

        [Fact]
        public void KnightCountsOnlySkullsOfARexWithFourInfusionsAndNkuhanasOpinion()
        {
            // Goal 2. TreebotBody plays the part of REX.
            MissionDefinition mission = GiveMission("KnightBody", "KnightSkullLaunches", 2);
            NetworkUser alice = Player("KnightAlice", "TreebotBody");
            Run.Begin();
            CharacterBody rex = Body(alice);

            // Three Infusion stacks are one short of four, so the first DevilOrb adds nothing even
            // with NovaOnHeal held.
            Give(rex, "Infusion", 3);
            Give(rex, "NovaOnHeal", 1);
            Orbs.AddOrb(new DevilOrb { attacker = rex.gameObject });
            // The fourth Infusion qualifies the body. The plain Orb is refused and the next
            // DevilOrb counts, giving 1.
            Give(rex, "Infusion", 1);
            Orbs.AddOrb(new Orb());
            Orbs.AddOrb(new DevilOrb { attacker = rex.gameObject });
            double counted = Progress(alice, "KnightBody", mission);
            Orbs.AddOrb(new DevilOrb { attacker = rex.gameObject });
            Finish(alice);

            Assert.Equal(1d, counted);
            Assert.True(HasSurvivor(alice, "KnightBody"));
        }

        [Fact]
        public void ShadowCountsOnlyTheConfiguredWeaponInPowerMode()
        {
            // Goal 2. Only hits whose inflictor matches the configured "nail" weapon count.
            MissionDefinition mission = GiveMission("ShadowBody", "ShadowPowerWeaponHits", 2, new JObject { ["weapon"] = "nail" });
            NetworkUser alice = Player("ShadowAlice", "ToolbotBody");
            Run.Begin();
            CharacterBody mult = Body(alice);

            // A NailgunBullet hit before power mode is refused.
            Hit(mult, Monster(), inflictor: new GameObject("NailgunBullet"));
            // ToolbotDualWield stands for power mode. A ToolbotRebar hit there is refused and the
            // NailgunBullet hit counts, giving 1.
            State(mult, new EntityStates.Toolbot.ToolbotDualWield());
            Hit(mult, Monster(), inflictor: new GameObject("ToolbotRebar"));
            Hit(mult, Monster(), inflictor: new GameObject("NailgunBullet"));
            double counted = Progress(alice, "ShadowBody", mission);
            Hit(mult, Monster(), inflictor: new GameObject("NailgunBullet"));
            Finish(alice);

            Assert.Equal(1d, counted);
            Assert.True(HasSurvivor(alice, "ShadowBody"));
        }

        [Fact]
        public void SonicCountsDistinctVictimsOnlyInTransportMode()
        {
            MissionDefinition mission = GiveMission("SonicBody", "SonicTransportHits", 2);
            NetworkUser alice = Player("SonicAlice", "ToolbotBody");
            Run.Begin();
            CharacterBody mult = Body(alice);
            CharacterBody first = Monster();

            // A hit outside ToolbotDash is refused.
            Hit(mult, Monster());
            State(mult, new EntityStates.Toolbot.ToolbotDash());
            // Inside the dash the same victim hit twice counts once, so counted is 1. The fresh
            // monster afterwards completes the goal of 2.
            Hit(mult, first);
            Hit(mult, first);
            double counted = Progress(alice, "SonicBody", mission);
            Hit(mult, Monster());
            Finish(alice);

            Assert.Equal(1d, counted);
            Assert.True(HasSurvivor(alice, "SonicBody"));
        }

        [Fact]
        public void VaderCountsKillsInsideTheClampedRadiusWhenKillerAndOwnerHoldTheCrystals()
        {
            // Uses the preset mission. By the time 66 qualifying kills have counted, it is
            // complete for both the killer and the cube's owner.
            MissionDefinition preset = SurvivorJsonManager.GetEntryAnywhere("DarthVaderBody").Challenge.Mission;
            NetworkUser alice = Player("VaderAlice", "MercBody");
            NetworkUser bob = Player("VaderBob", "MercBody");
            Run.Begin();
            CharacterBody owner = Body(alice);
            CharacterBody killer = Body(bob);
            // The owner holds the cube with 10 crystals and the killer with 9. The sphere sits at
            // the origin with radius 75.
            HoldCube(owner, 10);
            HoldCube(killer, 9);
            Cube(owner, Vector3.zero, 75f);

            // With 9 crystals the killer's kill 5 units away is refused.
            Kill(killer, Monster(position: new Vector3(5f, 0f, 0f)));
            double withNineCrystals = Progress(bob, "DarthVaderBody", preset);
            // At 10 crystals, a kill 70 units out is still refused although it lies inside 75. The
            // kill at 50 counts, so counted is 1.
            Give(killer, "NearbyDamageBonus", 1);
            Kill(killer, Monster(position: new Vector3(70f, 0f, 0f)));
            Kill(killer, Monster(position: new Vector3(50f, 0f, 0f)));
            double counted = Progress(bob, "DarthVaderBody", preset);
            // The loop runs 65 times, which brings the counted kills to 66.
            for (int kill = 1; kill < 66; kill++)
            {
                Kill(killer, Monster(position: new Vector3(5f, 0f, 0f)));
            }

            Finish(alice, bob);

            Assert.Equal(new[] { 0d, 1d }, new[] { withNineCrystals, counted });
            Assert.True(HasSurvivor(bob, "DarthVaderBody"));
            // The cube's owner is unlocked as well, even though bob made every kill.
            Assert.True(HasSurvivor(alice, "DarthVaderBody"));
        }

        /// <summary>Loader fires the grapple in the air and swings on it, for one fixed step.</summary>
        private static void Grapple(CharacterBody loader)
        {
            // Clearing the grounded flag first makes the grapple start in the air. Restoring stock
            // lets repeated calls fire again.
            loader.characterMotor.isGrounded = false;
            loader.skillLocator.secondary.RestoreStock();
            loader.skillLocator.secondary.ExecuteIfReady();
            State(loader, new EntityStates.Loader.GrappleSwing());
            Step(0.1f);
        }
    }
}
