/*
 * Places the survivors and items the runtime mission tests use and seeds the player's
 * Survivors.json with one custom mission. An existing file is read and edited, so entries written
 * earlier are kept. Only the custom target's entry is set or replaced.
 */
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json.Linq;
using RoR2;

namespace UniversalSurvivorUnlocks.Tests
{
    public sealed partial class PluginFixture
    {
        /// <summary>
        /// The runtime's survivors: two performers with skills, and one locked survivor per
        /// mission test (modded, no unlockable of their own), plus the items the runs use.
        /// </summary>
        partial void PlaceRuntimeContent()
        {
            // Two performers come from the vanilla pack: this one with primary and secondary
            // skills, the next with a primary only.
            HostSkill[] commando =
            {
                new HostSkill("primary", "RtDoubleTap", "Double Tap", "Shoot twice for 2x90% damage."),
                new HostSkill("secondary", "RtPhaseRound", "Phase Round", "Fire a piercing bullet for 300% damage.")
            };
            HostContent.AddSurvivor("RtCommandoBody", "Rt Commando", HostContent.VanillaPack, null, commando);
            HostContent.AddSurvivor("RtHuntressBody", "Rt Huntress", HostContent.VanillaPack, null,
                new HostSkill("primary", "RtStrafe", "Strafe", "Fire a seeking arrow for 150% damage."));
            // Each target body takes its display name and skill name from its name without "Body".
            // All targets share one modded pack and have no unlockable.
            foreach (string body in RuntimeKit.TargetBodies)
            {
                HostContent.AddSurvivor(body, body.Replace("Body", ""), "com.example.RuntimeTargets", null,
                    new HostSkill("primary", body.Replace("Body", "") + "Shot", "Shot", "Shoot for 100% damage."));
            }

            // The player's own Survivors.json already holds a custom mission for one survivor.
            HostContent.AddSurvivor("RtCustomTargetBody", "Rt Custom Target", "com.example.RuntimeTargets", null,
                new HostSkill("primary", "RtCustomShot", "Shot", "Shoot for 100% damage."));
            string path = SurvivorsJsonPath;
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            // A missing file starts with the current schema version and an empty survivor map,
            // which the next statement indexes into.
            JObject file = File.Exists(path) ? JObject.Parse(File.ReadAllText(path))
                : new JObject { ["schemaVersion"] = SurvivorJsonFile.CurrentSchemaVersion, ["availableSurvivors"] = new JObject() };
            // Built from the entry types rather than written as raw JSON. The mission has one
            // route of two kills, with progress kept per player and rewards given individually.
            file["availableSurvivors"]["RtCustomTargetBody"] = JObject.FromObject(new SurvivorJsonEntry
            {
                BodyName = "RtCustomTargetBody",
                Source = "com.example.RuntimeTargets",
                Challenge = new SurvivorChallengeJson
                {
                    Enabled = true,
                    Name = "Two down",
                    Type = "MissionV2",
                    LunarCoinReward = 3,
                    MissionConfig = new MissionConfiguration { Provider = UnlockProviderKind.Custom, SelectionMode = UnlockSelectionMode.UserSelected, Source = "Custom" },
                    Mission = new MissionDefinition
                    {
                        ProgressScope = "PerPlayer",
                        RewardScope = "Individual",
                        Routes = new List<MissionRoute> { new MissionRoute { Id = "main", Objectives = new List<MissionObjective> { RuntimeKit.Objective("Kill", 2) } } }
                    }
                }
            });
            File.WriteAllText(path, file.ToString());

            // Registers two test items and ArmorReductionOnHit, each with its name token.
            ItemCatalog.Register("RtKey", "RT_KEY_NAME");
            ItemCatalog.Register("RtTrinket", "RT_TRINKET_NAME");
            ItemCatalog.Register("ArmorReductionOnHit", "ITEM_ARMORREDUCTIONONHIT_NAME");
        }
    }
}
