using System.IO;

namespace UniversalSurvivorUnlocks.Tests
{
    public sealed partial class PluginFixture
    {
        /// <summary>The AH-64 and the Celestial War Tank (both modded, locked until their campaigns end), the players' survivor and the Scavenger.</summary>
        partial void PlaceCampaignContent()
        {
            HostContent.AddSurvivor("AH64Body", "AH-64 Apache", "com.JohnstonStu.AH64", null,
                new HostSkill("primary", "Ah64Chaingun", "M230 Chaingun", "Fire 30 mm rounds for 120% damage."));
            HostContent.AddSurvivor("CampaignTankBody", "Celestial War Tank", "com.campaigntest.CelestialWarTank", null,
                new HostSkill("primary", "CampaignTankShell", "Main Gun", "Fire a shell for 600% damage."));
            HostContent.AddSurvivor("CampaignPilotBody", "Campaign Pilot", HostContent.VanillaPack, null,
                new HostSkill("primary", "CampaignPilotShot", "Shot", "Shoot for 100% damage."));

            // Both campaigns were played in earlier sessions and are close to their goals.
            string folder = Path.Combine(ConfigFolder, "UniversalSurvivorUnlocks");
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "AH64Campaign.json"),
                "{ \"SchemaVersion\": 1, \"FlightSeconds\": 3838.5, \"BulletShots\": 6390, \"MissilesLaunched\": 639, \"TeleporterBosses\": 63 }");
            File.WriteAllText(Path.Combine(folder, "CWTCampaign.json"),
                "{ \"SchemaVersion\": 1, \"GroundMeters\": 99990, \"AqueductMeters\": 9995, \"DeltaMeters\": 9995, \"AbyssMeters\": 9990, " +
                "\"ExplosiveHits\": 9998, \"CloseKills\": 999, \"TeleporterBosses\": 99 }");
        }
    }
}
