// The host's part: what BepInEx and the game do to load and drive the plug-in, against the stand-in.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BepInEx;
using BepInEx.Logging;
using RoR2;
using RoR2.ContentManagement;
using RoR2.Skills;
using UnityEngine;
using UniversalSurvivorUnlocks;

namespace Example
{
    internal static class Program
    {
        private sealed class ConsoleListener : ILogListener
        {
            public void LogEvent(object sender, LogEventArgs eventArgs) => Console.WriteLine(eventArgs);
        }

        private static void Main(string[] args)
        {
            Paths.ConfigPath = Path.GetFullPath(args.Length > 0 ? args[0] : "example-config");
            Directory.CreateDirectory(Paths.ConfigPath);
            BepInEx.Logging.Logger.Listeners.Add(new ConsoleListener());
            Console.WriteLine("Config folder: " + Paths.ConfigPath);

            PlaceSurvivors();
            new GameObject("BepInEx_Manager").AddComponent<UniversalPlugin>();
            RoR2Application.onLoad?.Invoke();
            HostLoop.Tick(0.02f);
            PrintSurvivorsJson();
            PlayRun();
        }

        /// <summary>
        /// Vanilla MUL-T with his nailgun; a modded Archer with no unlock of its own, whose skills carry English texts
        /// (it gets a generated mission); Sonic in his official pack (he gets his official preset).
        /// </summary>
        private static void PlaceSurvivors()
        {
            SkillLocator mult = AddSurvivor("RoR2.BaseContent", "ToolbotBody", "MUL-T").AddComponent<SkillLocator>();
            mult.primary = AddSkill(mult, "EXAMPLE_TOOLBOT_NAILGUN", "Auto-Nailgun", "Fire nails for 70% damage.");
            SkillLocator archer = AddSurvivor("com.example.Archer", "ArcherBody", "Archer").AddComponent<SkillLocator>();
            archer.primary = AddSkill(archer, "EXAMPLE_ARCHER_SHOT", "Quick Shot", "Fire an arrow for 250% damage.");
            archer.secondary = AddSkill(archer, "EXAMPLE_ARCHER_BOLT", "Piercing Bolt", "Launch a piercing projectile for 600% damage.");
            archer.utility = AddSkill(archer, "EXAMPLE_ARCHER_ROLL", "Evasive Roll", "Dash forward and become invulnerable for 1 second.");
            archer.special = AddSkill(archer, "EXAMPLE_ARCHER_RAIN", "Rain of Arrows", "Rain arrows in an area for 8x150% damage.");
            AddSurvivor("com.ds_gaming.Sonic", "SonicBody", "Sonic");
        }

        /// <summary>A survivor alone in its content pack, with its English name.</summary>
        private static GameObject AddSurvivor(string pack, string bodyName, string englishName)
        {
            string token = bodyName.Replace("Body", "").ToUpperInvariant() + "_BODY_NAME";
            Language.english.SetStringByToken(token, englishName);
            GameObject prefab = new GameObject(bodyName);
            prefab.AddComponent<CharacterBody>().baseNameToken = token;
            ContentPack content = new ContentPack { identifier = pack };
            content.bodyPrefabs.Add(prefab);
            content.survivorDefs.Add(new SurvivorDef { cachedName = bodyName, bodyPrefab = prefab, displayNameToken = token });
            ContentManager.AddContentPack(content);
            return prefab;
        }

        /// <summary>A GenericSkill whose family holds one skill with its English name and description.</summary>
        private static GenericSkill AddSkill(SkillLocator locator, string token, string name, string description)
        {
            Language.english.SetStringByToken(token + "_NAME", name);
            Language.english.SetStringByToken(token + "_DESCRIPTION", description);
            SkillDef skill = new SkillDef { skillName = name.Replace(" ", ""), skillNameToken = token + "_NAME", skillDescriptionToken = token + "_DESCRIPTION" };
            GenericSkill generic = locator.gameObject.AddComponent<GenericSkill>();
            generic.skillFamily = new SkillFamily { variants = new[] { new SkillFamily.Variant { skillDef = skill } } };
            return generic;
        }

        /// <summary>What the start wrote to Survivors.json: each entry's state and who governs its unlock.</summary>
        private static void PrintSurvivorsJson()
        {
            SurvivorJsonFile file = SurvivorJsonManager.CurrentConfig;
            Console.WriteLine("== Survivors.json ==");
            foreach (KeyValuePair<string, SurvivorJsonEntry> pair in file.AvailableSurvivors.Concat(file.UnavailableSurvivors))
            {
                SurvivorJsonEntry entry = pair.Value;
                Console.WriteLine("   " + pair.Key + " | " + entry.Source + " | " + entry.Status + " | challenge: " + entry.Challenge.Name
                    + " | provider: " + MissionProviderSelectionPolicy.ResolveFromStoredEntry(entry).ActiveProvider);
            }
        }

        /// <summary>
        /// One short run as MUL-T: a hit in Transport Mode completes Sonic's official mission, and the
        /// player's profile then holds Sonic.
        /// </summary>
        private static void PlayRun()
        {
            LocalUser local = LocalUserManager.AddLocalUser(new UserProfile { name = "ExamplePlayer", fileName = "ExamplePlayer.xml" });
            NetworkUser player = NetworkUser.Connect("ExamplePlayer", "ToolbotBody", local);
            Run run = Run.Begin(DifficultyIndex.Normal);
            CharacterBody mult = player.master.GetBody();
            mult.gameObject.AddComponent<EntityStateMachine>().SetState(new EntityStates.Toolbot.ToolbotDash());
            CharacterMaster.SpawnMonster("LemurianBody").GetBody().healthComponent.TakeDamage(new DamageInfo { damage = 1f, attacker = mult.gameObject });
            run.End();
            player.Disconnect();
            UnlockableDef sonic = SurvivorUnlockManager.FindSurvivorDef("SonicBody").unlockableDef;
            Console.WriteLine("== After the run: ExamplePlayer's profile holds " + sonic.cachedName + ": " + local.userProfile.HasUnlockable(sonic) + " ==");
        }
    }
}
