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
    /// <summary>J22–J28: each survivor-specific objective advances on the events its handler describes, and completing it unlocks the survivor.</summary>
    [Collection("Plugin")]
    public sealed class ObjectiveMissionTests
    {
        public ObjectiveMissionTests(PluginFixture plugin)
        {
        }

        [Fact]
        public void BayonettaDodgeKillsAfterCommandosDodgeUnlockBayonetta()
        {
            Custom("BayoBody", "BayonettaDodgeKills", 2, new JObject { ["secondsAfterDodge"] = 4, ["damagePenalty"] = 2 });
            NetworkUser alice = Player("BayoAlice", "CommandoBody");
            Run.Begin();
            CharacterBody commando = Body(alice);

            commando.skillLocator.utility.ExecuteIfReady();
            Kill(commando, Enemy());
            Kill(commando, Enemy());
            Done(alice);

            Assert.True(HasSurvivor(alice, "BayoBody"));
        }

        [Fact]
        public void ExposeDashHitsOnExposedEnemiesWithDaggersUnlockTheSurvivor()
        {
            Custom("ObjExposeTargetBody", "ExposeDashHits", 2, new JObject { ["requiredItem"] = "Dagger", ["requiredItemCount"] = 2 });
            NetworkUser alice = Player("ExposeAlice", "MercBody");
            Run.Begin();
            CharacterBody merc = Body(alice);
            Give(merc, "Dagger", 2);
            State(merc, new EntityStates.Merc.Assaulter());

            foreach (CharacterBody victim in new[] { Enemy(), Enemy() })
            {
                victim.AddBuff(MercExpose);
                Hit(merc, victim);
            }

            Done(alice);

            Assert.True(HasSurvivor(alice, "ObjExposeTargetBody"));
        }

        [Fact]
        public void HelPOfficialPresetIsCompletedByScrappingRepairingAndTheBeam()
        {
            MissionDefinition preset = SurvivorJsonManager.GetEntryAnywhere("RobUltronBody").Challenge.Mission;
            NetworkUser alice = Player("HelpAlice", "CommandoBody");
            Run.Begin();

            Scrap(Drone(alice, "Drone2Body"));
            Scrap(Drone(alice, "Drone1Body"));
            Interact(Body(alice), "EmergencyDroneBroken");
            Drone(alice, "EmergencyDroneBody").skillLocator.primary.ExecuteIfReady();
            Done(alice);

            Assert.Equal(new[] { "HelPScrapHealing", "HelPScrapGunner", "HelPRepairEmergency", "HelPEmergencyBeam" }, preset.Routes[0].Objectives.Select(o => o.Type));
            Assert.True(HasSurvivor(alice, "RobUltronBody"));
        }

        [Fact]
        public void HornetGrappleFlyingKillsAfterAnAirborneGrappleUnlockHornet()
        {
            Custom("HornetBody", "HornetGrappleFlyingKills", 2);
            NetworkUser alice = Player("GrappleAlice", "LoaderBody");
            Run.Begin(firstSceneName: "shipgraveyard");
            CharacterBody loader = Body(alice);

            loader.characterMotor.isGrounded = false;
            loader.skillLocator.secondary.ExecuteIfReady();
            State(loader, new EntityStates.Loader.GrappleSwing());
            Step(0.1f);
            Kill(loader, Enemy("WispBody", airborne: true));
            Kill(loader, Enemy("WispBody", airborne: true));
            Done(alice);

            Assert.True(HasSurvivor(alice, "HornetBody"));
        }

        [Fact]
        public void HornetFlyingHookKillsAfterAConnectedHookAndFlightUnlockHornet()
        {
            Custom("HornetBody", "HornetFlyingHookKills", 2);
            NetworkUser alice = Player("HookAlice", "LoaderBody");
            Run.Begin(firstSceneName: "shipgraveyard");
            CharacterBody loader = Body(alice);
            GenericSkill hook = loader.skillLocator.secondary;

            hook.stock = 2;
            hook.ExecuteIfReady();
            hook.stock--;
            Step(0.1f);
            loader.characterMotor.isGrounded = false;
            Step(0.1f);
            Kill(loader, Enemy("WispBody", airborne: true));
            Kill(loader, Enemy("WispBody", airborne: true));
            Done(alice);

            Assert.True(HasSurvivor(alice, "HornetBody"));
        }

        [Fact]
        public void KnightSkullLaunchesByAnEquippedRexUnlockTheKnight()
        {
            Custom("KnightBody", "KnightSkullLaunches", 2);
            NetworkUser alice = Player("KnightAlice", "TreebotBody");
            Run.Begin();
            CharacterBody rex = Body(alice);
            Give(rex, "Infusion", 4);
            Give(rex, "NovaOnHeal", 1);

            Orbs.AddOrb(new DevilOrb { attacker = rex.gameObject });
            Orbs.AddOrb(new DevilOrb { attacker = rex.gameObject });
            Done(alice);

            Assert.True(HasSurvivor(alice, "KnightBody"));
        }

        [Fact]
        public void ShadowPowerWeaponHitsInPowerModeUnlockShadow()
        {
            Custom("ShadowBody", "ShadowPowerWeaponHits", 2, new JObject { ["weapon"] = "nail" });
            NetworkUser alice = Player("ShadowAlice", "ToolbotBody");
            Run.Begin();
            CharacterBody mult = Body(alice);
            State(mult, new EntityStates.Toolbot.ToolbotDualWield());

            Hit(mult, Enemy(), inflictor: new GameObject("NailgunBullet"));
            Hit(mult, Enemy(), inflictor: new GameObject("NailgunBullet"));
            Done(alice);

            Assert.True(HasSurvivor(alice, "ShadowBody"));
        }

        [Fact]
        public void SonicTransportHitsInTransportModeUnlockSonic()
        {
            Custom("SonicBody", "SonicTransportHits", 2);
            NetworkUser alice = Player("SonicAlice", "ToolbotBody");
            Run.Begin();
            CharacterBody mult = Body(alice);
            State(mult, new EntityStates.Toolbot.ToolbotDash());

            Hit(mult, Enemy());
            Hit(mult, Enemy());
            Done(alice);

            Assert.True(HasSurvivor(alice, "SonicBody"));
        }

        [Fact]
        public void VaderCubeKillsInsideTheCubeUnlockDarthVader()
        {
            Custom("DarthVaderBody", "VaderCubeKills", 2, new JObject { ["requiredItemCount"] = 10 });
            NetworkUser alice = Player("VaderAlice", "MercBody");
            Run.Begin();
            CharacterBody merc = Body(alice);
            HoldCube(merc, 10);
            Cube(merc, Vector3.zero, 30f);

            Kill(merc, Enemy(position: new Vector3(10f, 0f, 0f)));
            Kill(merc, Enemy(position: new Vector3(0f, 0f, 20f)));
            Done(alice);

            Assert.True(HasSurvivor(alice, "DarthVaderBody"));
        }
    }
}
