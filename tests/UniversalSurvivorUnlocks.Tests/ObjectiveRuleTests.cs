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
    /// <summary>Each survivor-specific handler's own rules: what it counts and what it refuses.</summary>
    [Collection("Plugin")]
    public sealed class ObjectiveRuleTests
    {
        public ObjectiveRuleTests(PluginFixture plugin)
        {
        }

        [Fact]
        public void BayonettaCountsOnlyInsideTheWindowAndDamageTakenCostsThePenalty()
        {
            MissionDefinition mission = Custom("BayoBody", "BayonettaDodgeKills", 10, new JObject { ["secondsAfterDodge"] = 4, ["damagePenalty"] = 2 });
            NetworkUser alice = Player("BayoRulesAlice", "CommandoBody");
            Run.Begin();
            CharacterBody commando = Body(alice);

            Kill(commando, Enemy());
            commando.skillLocator.utility.ExecuteIfReady();
            Step(3f);
            Kill(commando, Enemy());
            Step(2f);
            Kill(commando, Enemy());
            double late = Progress(alice, "BayoBody", mission);
            commando.skillLocator.utility.RestoreStock();
            commando.skillLocator.utility.ExecuteIfReady();
            Kill(commando, Enemy());
            Kill(commando, Enemy());
            double three = Progress(alice, "BayoBody", mission);
            Hit(Enemy(), commando);
            double penalized = Progress(alice, "BayoBody", mission);
            Hit(Enemy(), commando);
            double floored = Progress(alice, "BayoBody", mission);
            Done(alice);

            Assert.Equal(new[] { 1d, 3d, 1d, 0d }, new[] { late, three, penalized, floored });
        }

        [Fact]
        public void ExposeDashCountsEachVictimOnceAndNeedsTheDaggersTheDashAndTheExpose()
        {
            MissionDefinition mission = Custom("ObjExposeTargetBody", "ExposeDashHits", 10, new JObject { ["requiredItem"] = "Dagger", ["requiredItemCount"] = 2 });
            NetworkUser alice = Player("ExposeRulesAlice", "MercBody");
            Run.Begin();
            CharacterBody merc = Body(alice);
            CharacterBody exposed = Enemy();
            exposed.AddBuff(MercExpose);
            Give(merc, "Dagger", 1);
            State(merc, new EntityStates.Merc.Assaulter2());

            Hit(merc, exposed);
            double oneDagger = Progress(alice, "ObjExposeTargetBody", mission);
            Give(merc, "Dagger", 1);
            Hit(merc, exposed);
            Hit(merc, exposed);
            Hit(merc, Enemy());
            CharacterBody other = Enemy();
            other.AddBuff(MercExpose);
            State(merc, new GenericCharacterMain());
            Hit(merc, other);
            double counted = Progress(alice, "ObjExposeTargetBody", mission);
            Done(alice);

            Assert.Equal(0d, oneDagger);
            Assert.Equal(1d, counted);
        }

        [Fact]
        public void HelPCountsEachDroneOnceEachRepairOncePerPlayerAndTheBeamOnlyAfterTheRepair()
        {
            MissionDefinition mission = Custom("RobUltronBody", Objective("HelPScrapHealing", 5), Objective("HelPRepairEmergency", 5), Objective("HelPEmergencyBeam", 5));
            NetworkUser alice = Player("HelpRulesAlice", "CommandoBody");
            NetworkUser bob = Player("HelpRulesBob", "CommandoBody");
            Run.Begin();
            CharacterBody healing = Drone(alice, "Drone2Body");
            GenericSkill beam = Drone(alice, "EmergencyDroneBody").skillLocator.primary;

            beam.ExecuteIfReady();
            double beamBeforeRepair = Progress(alice, "RobUltronBody", mission, 2);
            Scrap(healing);
            Scrap(healing);
            Scrap(Drone(alice, "Drone1Body"));
            Interact(Body(alice), "EmergencyDroneBroken");
            Interact(Body(alice), "EmergencyDroneRepair");
            Interact(Body(bob), "EmergencyDroneBroken");
            beam.RestoreStock();
            beam.ExecuteIfReady();
            beam.RestoreStock();
            beam.ExecuteIfReady();
            double[] alices = { Progress(alice, "RobUltronBody", mission, 0), Progress(alice, "RobUltronBody", mission, 1), Progress(alice, "RobUltronBody", mission, 2) };
            double bobsRepair = Progress(bob, "RobUltronBody", mission, 1);
            Done(alice, bob);

            Assert.Equal(0d, beamBeforeRepair);
            Assert.Equal(new[] { 1d, 1d, 1d }, alices);
            Assert.Equal(1d, bobsRepair);
        }

        [Fact]
        public void HornetCountsOnlyOnSirensCallWhileBothAreAirborne()
        {
            MissionDefinition mission = Custom("HornetBody", "HornetGrappleFlyingKills", 10);
            NetworkUser alice = Player("HornetRulesAlice", "LoaderBody");
            Run run = Run.Begin();
            Grapple(Body(alice));
            Kill(Body(alice), Enemy("WispBody", airborne: true));
            double elsewhere = Progress(alice, "HornetBody", mission);
            run.BeginStage("shipgraveyard");
            CharacterBody loader = Body(alice);
            loader.skillLocator.secondary.ExecuteIfReady();
            State(loader, new EntityStates.Loader.GrappleSwing());
            Step(0.1f);
            Kill(loader, Enemy("WispBody", airborne: true));
            Grapple(loader);
            Kill(loader, Enemy("WispBody"));
            Kill(loader, Enemy("ObjLemurianBody", airborne: true));
            Kill(loader, Enemy("WispBody", airborne: true));
            double counted = Progress(alice, "HornetBody", mission);
            Done(alice);

            Assert.Equal(0d, elsewhere);
            Assert.Equal(1d, counted);
        }

        [Fact]
        public void KnightCountsOnlySkullsOfARexWithFourInfusionsAndNkuhanasOpinion()
        {
            MissionDefinition mission = Custom("KnightBody", "KnightSkullLaunches", 10);
            NetworkUser alice = Player("KnightRulesAlice", "TreebotBody");
            Run.Begin();
            CharacterBody rex = Body(alice);

            Give(rex, "Infusion", 3);
            Give(rex, "NovaOnHeal", 1);
            Orbs.AddOrb(new DevilOrb { attacker = rex.gameObject });
            Give(rex, "Infusion", 1);
            Orbs.AddOrb(new Orb());
            Orbs.AddOrb(new DevilOrb { attacker = rex.gameObject });
            double counted = Progress(alice, "KnightBody", mission);
            Done(alice);

            Assert.Equal(1d, counted);
        }

        [Fact]
        public void ShadowCountsOnlyTheConfiguredWeaponInPowerMode()
        {
            MissionDefinition mission = Custom("ShadowBody", "ShadowPowerWeaponHits", 10, new JObject { ["weapon"] = "rebar" });
            NetworkUser alice = Player("ShadowRulesAlice", "ToolbotBody");
            Run.Begin();
            CharacterBody mult = Body(alice);

            Hit(mult, Enemy(), inflictor: new GameObject("ToolbotRebar"));
            State(mult, new EntityStates.Toolbot.ToolbotDualWield());
            Hit(mult, Enemy(), inflictor: new GameObject("NailgunBullet"));
            Hit(mult, Enemy(), inflictor: new GameObject("ToolbotRebar"));
            double counted = Progress(alice, "ShadowBody", mission);
            Done(alice);

            Assert.Equal(1d, counted);
        }

        [Fact]
        public void SonicCountsDistinctVictimsOnlyInTransportMode()
        {
            MissionDefinition mission = Custom("SonicBody", "SonicTransportHits", 10);
            NetworkUser alice = Player("SonicRulesAlice", "ToolbotBody");
            Run.Begin();
            CharacterBody mult = Body(alice);
            CharacterBody first = Enemy();

            Hit(mult, Enemy());
            State(mult, new EntityStates.Toolbot.ToolbotDash());
            Hit(mult, first);
            Hit(mult, first);
            Hit(mult, Enemy());
            double counted = Progress(alice, "SonicBody", mission);
            Done(alice);

            Assert.Equal(2d, counted);
        }

        [Fact]
        public void VaderCountsKillsInsideTheClampedRadiusWhenKillerAndOwnerHoldTheCrystals()
        {
            MissionDefinition mission = Custom("DarthVaderBody", "VaderCubeKills", 10, new JObject { ["requiredItemCount"] = 10 });
            NetworkUser alice = Player("VaderRulesAlice", "MercBody");
            NetworkUser bob = Player("VaderRulesBob", "MercBody");
            Run.Begin();
            CharacterBody owner = Body(alice);
            CharacterBody killer = Body(bob);
            HoldCube(owner, 10);
            HoldCube(killer, 9);
            Cube(owner, Vector3.zero, 75f);

            Kill(owner, Enemy(position: new Vector3(50f, 0f, 0f)));
            Kill(owner, Enemy(position: new Vector3(70f, 0f, 0f)));
            Kill(killer, Enemy(position: new Vector3(5f, 0f, 0f)));
            double bobsBefore = Progress(bob, "DarthVaderBody", mission);
            Give(killer, "NearbyDamageBonus", 1);
            Kill(killer, Enemy(position: new Vector3(5f, 0f, 0f)));
            double[] counted = { Progress(alice, "DarthVaderBody", mission), bobsBefore, Progress(bob, "DarthVaderBody", mission) };
            Done(alice, bob);

            Assert.Equal(new[] { 1d, 0d, 1d }, counted);
        }

        /// <summary>Loader fires the grapple in the air and swings on it, for one fixed step.</summary>
        private static void Grapple(CharacterBody loader)
        {
            loader.characterMotor.isGrounded = false;
            loader.skillLocator.secondary.RestoreStock();
            loader.skillLocator.secondary.ExecuteIfReady();
            State(loader, new EntityStates.Loader.GrappleSwing());
            Step(0.1f);
        }
    }
}
