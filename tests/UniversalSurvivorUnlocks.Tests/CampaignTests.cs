/*
 * Drives the two campaign trackers through simulated runs built with the RuntimeKit helpers, then
 * checks the saved AH64Campaign.json and CWTCampaign.json under the plugin's config folder, the
 * unlocks granted on a Hard run and the progress text after a new start. The run tests rely on
 * counts already in the stores when they begin, since the values they assert sit at or next to
 * each goal. The file tests give each FreshStart its own temporary folder and check that loading,
 * counting and saving keeps every counter within its goal and leaves unreadable or newer-schema
 * files as they were.
 */
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using RoR2;
using RoR2.Projectile;
using UnityEngine;
using Xunit;
using static UniversalSurvivorUnlocks.Tests.RuntimeKit;

namespace UniversalSurvivorUnlocks.Tests
{
    /// <summary>The AH-64 and Celestial War Tank campaigns across runs and starts, and the rules of their files.</summary>
    [Collection("Plugin")]
    public sealed class CampaignTests
    {
        /// <summary>
        /// A winning ending named MainEnding, passed to BeginGameOver as the moon escape.
        /// </summary>
        private static readonly GameEndingDef MoonEscape = new GameEndingDef { cachedName = "MainEnding", isWin = true };
        private readonly PluginFixture plugin;

        public CampaignTests(PluginFixture plugin)
        {
            this.plugin = plugin;
        }

        /// <summary>
        /// Each fixed step is 0.2 s, so Step(12) advances 2.4 s of game time.
        /// </summary>
        private static void Step(int fiveHzTicks)
        {
            for (int i = 0; i < fiveHzTicks; i++)
            {
                RoR2Application.FixedStep(0.2f);
            }
        }

        private static CharacterBody Boss(Vector3 at)
        {
            CharacterBody boss = Monster("CampaignBossBody", position: at);
            boss.master.isBoss = true;
            return boss;
        }

        private static void Launch(CharacterBody owner, string projectile)
        {
            // The owner is set after AddComponent returns, and the host's AddComponent runs Awake
            // before returning, so only work done in the tick that follows can see the owner.
            new GameObject(projectile).AddComponent<ProjectileController>().owner = owner.gameObject;
            HostLoop.Tick(0.02f);
        }

        /// <summary>
        /// Reads a campaign file as saved in the config folder's UniversalSurvivorUnlocks
        /// directory.
        /// </summary>
        private JObject Saved(string file) => JObject.Parse(File.ReadAllText(Path.Combine(plugin.ConfigFolder, "UniversalSurvivorUnlocks", file)));

        [Fact]
        public void Ah64CampaignCountsAirborneActionsAcrossRunsAndUnlocksContributorsOnAHardMoonEscape()
        {
            SurvivorJsonEntry entry = SurvivorJsonManager.GetEntryAnywhere("AH64Body");
            NetworkUser alice = Player("Ah64Alice", "CampaignPilotBody");
            NetworkUser bob = Player("Ah64Bob", "CampaignPilotBody");

            // Without the air-supremacy preset nothing is counted.
            entry.Challenge.MissionConfig.BasePresetId = null;
            Run.Begin(DifficultyIndex.Hard);
            Body(alice).characterMotor.isGrounded = false;
            new BulletAttack { owner = Body(alice).gameObject, bulletCount = 5 }.Fire();
            Run.instance.End();
            // The preset is restored before the assert and the next run; the count of 6390 then
            // shows the five airborne shots fired without it were not counted.
            entry.Challenge.MissionConfig.BasePresetId = "creator.official.ah64.air_supremacy";
            Assert.Equal(6390, AH64CampaignProgressStore.Current.BulletShots);

            // Normal: alice flies, shoots, fires missiles and downs the teleporter boss; bob stays grounded.
            Run run = Run.Begin(DifficultyIndex.Normal);
            GameObject teleporter = new GameObject("Teleporter");
            teleporter.AddComponent<TeleporterInteraction>();
            CharacterBody pilot = Body(alice);
            pilot.characterMotor.isGrounded = false;
            Step(12);
            new BulletAttack { owner = pilot.gameObject, bulletCount = 6 }.Fire();
            // Bob's 40 shots are not counted because he is grounded; alice's 6 are.
            new BulletAttack { owner = Body(bob).gameObject, bulletCount = 40 }.Fire();
            // Hovering just above the ground is not flying.
            Physics.PlaceGround(pilot.corePosition.y - 2f);
            new BulletAttack { owner = pilot.gameObject, bulletCount = 3 }.Fire();
            Physics.ClearGround();
            // Here the count is 6390 + 6 = 6396: bob's shots and the 3 fired while hovering 2
            // units above ground are left out.
            string afterShots = AH64CampaignTracker.BuildProgressText();
            // These 500 shots would pass the goal, and the saved count stops at 6400.
            new BulletAttack { owner = pilot.gameObject, bulletCount = 500 }.Fire();
            Launch(pilot, "HellfireMissile(Clone)");
            Launch(pilot, "CommandoBullet(Clone)");
            Kill(pilot, Boss(Vector3.zero));
            Kill(Body(bob), Boss(Vector3.zero));
            Step(12);
            run.BeginGameOver(MoonEscape);
            // Checked during the Normal game over: a moon escape on Normal does not unlock the
            // survivor, and the saved file keeps FinalEscapeComplete false.
            bool unlockedOnNormal = HasSurvivor(alice, "AH64Body");
            run.End();
            JObject saved = Saved("AH64Campaign.json");

            // Hard: the moon escape finishes the campaign for the contributor only.
            Run.Begin(DifficultyIndex.Hard).BeginGameOver(MoonEscape);
            Object.Destroy(teleporter);
            Finish(alice, bob);

            Assert.Contains("6,396/6,400", afterShots);
            Assert.False(unlockedOnNormal);
            // 3840 seconds is the 64-minute flight goal that the progress text shows as 64.0/64
            // min.
            Assert.Equal(3840f, (float)saved["FlightSeconds"]);
            Assert.Equal(6400, (int)saved["BulletShots"]);
            Assert.Equal(640, (int)saved["MissilesLaunched"]);
            Assert.Equal(64, (int)saved["TeleporterBosses"]);
            Assert.False((bool)saved["FinalEscapeComplete"]);
            Assert.True(HasSurvivor(alice, "AH64Body"));
            Assert.False(HasSurvivor(bob, "AH64Body"));
            // The text is built again by a FreshStart over the same folder, so it is checked after
            // a new start over the saved files.
            using (FreshStart restart = new FreshStart(plugin.ConfigFolder))
            {
                string text = (string)restart.Call("AH64CampaignTracker", "BuildProgressText");
                Assert.Contains("64.0/64 min", text);
                Assert.Contains("6,400/6,400 <color=#78DE97>✓", text);
                // The Hard run's escape is reported as done on Monsoon.
                Assert.Contains("Final operation: escape on Monsoon</b>  <color=#78DE97>✓", text);
            }
        }

        /// <summary>
        /// Takes one step in place first, then moves 5 units along x before each further step, so
        /// Walk(body, n) covers 5·n units over n + 1 steps.
        /// </summary>
        private static void Walk(CharacterBody body, int steps)
        {
            Step(1);
            for (int i = 0; i < steps; i++)
            {
                body.transform.position = body.transform.position + new Vector3(5f, 0f, 0f);
                Step(1);
            }
        }

        [Fact]
        public void TankCampaignCountsGroundFrontsBlastsAndKillsAndUnlocksTheContributorOnAHardScavengerKill()
        {
            NetworkUser carol = Player("CwtCarol", "CampaignPilotBody");
            NetworkUser dave = Player("CwtDave", "CampaignPilotBody");

            // Normal: carol drives on the three fronts, hits three enemies with one blast and
            // makes a close kill and a teleporter-boss kill; a jump of 50 units is not driving.
            Run run = Run.Begin(DifficultyIndex.Normal, "goolake");
            GameObject teleporter = new GameObject("Teleporter");
            teleporter.AddComponent<TeleporterInteraction>();
            Walk(Body(carol), 1);
            Body(carol).transform.position = new Vector3(50f, 0f, 50f);
            Step(1);
            // The 5-unit walk takes ground from its starting count to 99995; the 50-unit jump that
            // follows adds nothing, as the assert shows.
            double groundAfterJump = CWTCampaignProgressStore.Current.GroundMeters;
            // goolake counts toward the aqueduct front, which already sits at its 10,000 goal.
            double aqueductAfterJump = CWTCampaignProgressStore.Current.AqueductMeters;
            Walk(Body(carol), 1);
            run.BeginStage("frozenwall");
            Walk(Body(carol), 1);
            run.BeginStage("dampcavesimple");
            Walk(Body(carol), 2);
            CharacterBody tank = Body(carol);
            Vector3 at = tank.transform.position;
            for (int i = 0; i < 3; i++)
            {
                Monster("CampaignLemurianBody", position: at + new Vector3(0f, 0f, 4f + i));
            }

            // One blast at z + 5 with radius 8 reaches all three Lemurians at z + 4, 5 and 6.
            new BlastAttack { attacker = tank.gameObject, position = at + new Vector3(0f, 0f, 5f), radius = 8f }.Fire();
            // The close kill is 10 units away, the teleporter boss 60 units away and the Normal
            // Scavenger 30 units away.
            Kill(tank, Monster("CampaignLemurianBody", position: at + new Vector3(10f, 0f, 0f)));
            Kill(tank, Boss(at + new Vector3(60f, 0f, 0f)));
            Kill(tank, Monster("ScavBody", position: at + new Vector3(30f, 0f, 0f)));
            bool unlockedOnNormal = HasSurvivor(carol, "CampaignTankBody");
            run.End();
            JObject saved = Saved("CWTCampaign.json");

            // Hard: carol contributes in this run and is near the Scavenger; dave is not.
            Run.Begin(DifficultyIndex.Hard, "wispgraveyard");
            tank = Body(carol);
            Monster("CampaignLemurianBody", position: tank.transform.position);
            // This blast makes carol a contributor in the Hard run; the Scavenger then dies 40
            // units from her.
            new BlastAttack { attacker = tank.gameObject, position = tank.transform.position, radius = 8f }.Fire();
            Kill(tank, Monster("ScavBody", position: tank.transform.position + new Vector3(40f, 0f, 0f)));
            Object.Destroy(teleporter);
            Finish(carol, dave);

            Assert.Equal(99995d, groundAfterJump, 3);
            Assert.Equal(10000d, aqueductAfterJump);
            Assert.False(unlockedOnNormal);
            Assert.Equal(100000d, (double)saved["GroundMeters"]);
            Assert.Equal(10000d, (double)saved["AqueductMeters"]);
            Assert.Equal(10000d, (double)saved["DeltaMeters"]);
            Assert.Equal(10000d, (double)saved["AbyssMeters"]);
            Assert.Equal(10000, (int)saved["ExplosiveHits"]);
            Assert.Equal(1000, (int)saved["CloseKills"]);
            Assert.Equal(100, (int)saved["TeleporterBosses"]);
            Assert.True(HasSurvivor(carol, "CampaignTankBody"));
            Assert.False(HasSurvivor(dave, "CampaignTankBody"));
            // The unlock achievement's id is USU_, the body name and _UNLOCK, and its English name
            // is looked up through its token.
            AchievementDef achievement = AchievementManager.allAchievementDefs.Single(d => d.identifier == "USU_CampaignTankBody_UNLOCK");
            Assert.Equal("Steel Campaign: Land Supremacy", Language.GetString(achievement.nameToken, "en"));
            using (FreshStart restart = new FreshStart(plugin.ConfigFolder))
            {
                // The progress lines are in Spanish, except the Scavenger line checked below.
                Assert.StartsWith("100.0/100 km (Acueducto 10.0/10, Delta 10.0/10, Abisales 10.0/10)\n10,000/10,000 impactos explosivos\n1,000/1,000 bajas cercanas\n100/100 jefes",
                    (string)restart.Call("CWTCampaignTracker", "BuildProgressText"));
                Assert.EndsWith("✓ Normal Scavenger on Monsoon", (string)restart.Call("CWTCampaignTracker", "BuildProgressText"));
            }
        }

        /// <summary>
        /// Creates a unique temporary folder with a UniversalSurvivorUnlocks directory and writes
        /// each campaign file only when its text is not null.
        /// </summary>
        private static string NewFolder(string ah64, string cwt)
        {
            string folder = Path.Combine(Path.GetTempPath(), "usu-campaign-" + System.Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(folder, "UniversalSurvivorUnlocks"));
            if (ah64 != null) File.WriteAllText(Path.Combine(folder, "UniversalSurvivorUnlocks", "AH64Campaign.json"), ah64);
            if (cwt != null) File.WriteAllText(Path.Combine(folder, "UniversalSurvivorUnlocks", "CWTCampaign.json"), cwt);
            return folder;
        }

        /// <summary>What the trackers do: load at start, count, save.</summary>
        private static void AddAndSave(FreshStart start)
        {
            // The AH64 store gets 25 shots and a boss, the tank store 25 blast hits and a close
            // kill, and each is saved after.
            start.Call("AH64CampaignProgressStore", "Initialize", (object)null);
            start.Call("CWTCampaignProgressStore", "Initialize", (object)null);
            start.Call("AH64CampaignProgressStore", "AddBullets", 25);
            start.Call("AH64CampaignProgressStore", "AddBoss");
            start.Call("AH64CampaignProgressStore", "Save");
            start.Call("CWTCampaignProgressStore", "AddBlastHits", 25);
            start.Call("CWTCampaignProgressStore", "AddCloseKill");
            start.Call("CWTCampaignProgressStore", "Save");
        }

        [Theory]
        [InlineData("{ \"SchemaVersion\": 1, \"BulletShots\": ")]
        [InlineData("{ \"SchemaVersion\": 2, \"BulletShots\": 10, \"ExplosiveHits\": 10 }")]
        public void AnUnreadableOrNewerCampaignFileIsNeverOverwritten(string content)
        {
            // The same text goes into both files: first a truncated JSON that cannot be parsed,
            // then one with SchemaVersion 2, above the 1 the other files use.
            string folder = NewFolder(content, content);

            using (FreshStart start = new FreshStart(folder))
            {
                AddAndSave(start);
            }

            // Equal text shows that Save left each file untouched.
            Assert.Equal(content, File.ReadAllText(Path.Combine(folder, "UniversalSurvivorUnlocks", "AH64Campaign.json")));
            Assert.Equal(content, File.ReadAllText(Path.Combine(folder, "UniversalSurvivorUnlocks", "CWTCampaign.json")));
        }

        [Fact]
        public void CountersStopAtTheirGoalsWhenAddedAndWhenAHandEditedFileIsLoaded()
        {
            // FlightSeconds is the string NaN, missiles are far past 640, ground is negative, and
            // several counters start at or near their goals.
            string folder = NewFolder(
                "{ \"SchemaVersion\": 1, \"FlightSeconds\": \"NaN\", \"BulletShots\": 6390, \"MissilesLaunched\": 99999, \"TeleporterBosses\": 64 }",
                "{ \"SchemaVersion\": 1, \"GroundMeters\": -5, \"ExplosiveHits\": 9990, \"CloseKills\": 1000 }");

            using (FreshStart start = new FreshStart(folder))
            {
                AddAndSave(start);
                start.Call("CWTCampaignProgressStore", "AddGround", 250000d, "goolake");
                start.Call("CWTCampaignProgressStore", "Save");
            }

            JObject ah64 = JObject.Parse(File.ReadAllText(Path.Combine(folder, "UniversalSurvivorUnlocks", "AH64Campaign.json")));
            JObject cwt = JObject.Parse(File.ReadAllText(Path.Combine(folder, "UniversalSurvivorUnlocks", "CWTCampaign.json")));
            // The NaN flight time is read as 0 seconds.
            Assert.Equal(0f, (float)ah64["FlightSeconds"]);
            // 6390 + 25 shots stop at 6400, 99999 missiles are cut to 640, and the boss added at
            // 64 leaves 64.
            Assert.Equal(6400, (int)ah64["BulletShots"]);
            Assert.Equal(640, (int)ah64["MissilesLaunched"]);
            Assert.Equal(64, (int)ah64["TeleporterBosses"]);
            // 250,000 metres on goolake fill ground and the aqueduct front only to their goals and
            // leave delta at 0; 9990 + 25 hits stop at 10,000 and 1000 + 1 close kills stay at
            // 1000.
            Assert.Equal(100000d, (double)cwt["GroundMeters"]);
            Assert.Equal(10000d, (double)cwt["AqueductMeters"]);
            Assert.Equal(0d, (double)cwt["DeltaMeters"]);
            Assert.Equal(10000, (int)cwt["ExplosiveHits"]);
            Assert.Equal(1000, (int)cwt["CloseKills"]);
        }
    }
}
