// The host's part: what BepInEx and the game do to load and drive the plug-in, against the stand-in.
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using BepInEx;
using BepInEx.Logging;
using RoR2;
using RoR2.ContentManagement;
using RoR2.Skills;
using UnityEngine;
using UnityEngine.Networking;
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

            UserProfile profile = PlaceTextContent();
            PlaceCatalogContent();
            PlaceAnalysisContent();
            PlaceObjectiveContent();
            PlaceCampaignContent();

            new GameObject("BepInEx_Manager").AddComponent<UniversalPlugin>();
            RoR2Application.onLoad?.Invoke();
            HostLoop.Tick(0.02f);
            PrintSurvivorsJson();
            PrintAndRerollGeneratedMissions();

            PlayCaptainRun();
            PlayMissionRun(profile);
            PlayObjectiveRun();
            PlayCampaignRuns();
            ScrollSurvivorBrowser();
        }

        /// <summary>The game's texts and a few survivors: vanilla Huntress and Captain, a modded Knight and a mod's "Free the End" skin.</summary>
        private static UserProfile PlaceTextContent()
        {
            Language.english.SetStringByToken("UNLOCK_VIA_ACHIEVEMENT_FORMAT", "Complete the '{0}' challenge to unlock.\n{1}");
            Language.FindOrCreateLanguage("es-419").SetStringByToken("UNLOCK_VIA_ACHIEVEMENT_FORMAT", "Completa el desafío «{0}» para desbloquear.\n{1}");
            ContentPack game = new ContentPack { identifier = "RoR2.BaseContent" };
            AddSurvivor(game, "HuntressBody", "HUNTRESS_BODY", "Huntress", "She was the finest archer of her guild.");
            AddSurvivor(game, "CaptainBody", "CAPTAIN_BODY", "Captain", "The captain of the UES Safe Travels.");
            ContentManager.AddContentPack(game);

            AddModded("com.fanto.TheKnight", "KnightBody", "The Knight", "VIBON_KNIGHT", "A silent vessel.");
            Language.english.SetStringByToken("VIBON_KNIGHT_PRIMARY_NAIL_DESCRIPTION", "Slash for <style=cIsDamage>220% damage</style>. Aim up to slash upward; aim down in the air to pogo off enemies.");

            ContentPack end = new ContentPack { identifier = "com.example.TheEnd" };
            UnlockableDef dragon = new UnlockableDef { cachedName = "Skins.Dragon.Ender", nameToken = "ENDER_UNLOCKABLE_NAME" };
            end.unlockableDefs.Add(dragon);
            GameObject dragonBody = AddSurvivor(end, "DragonBody", "DRAGON_BODY", "Dragon", "");
            GameObject model = new GameObject("mdlDragon");
            model.transform.SetParent(dragonBody.transform);
            dragonBody.AddComponent<ModelLocator>().modelTransform = model.transform;
            model.AddComponent<ModelSkinController>().skins = new[] { new SkinDef { nameToken = "ENDER_SKIN_NAME", unlockableDef = dragon } };
            Language.english.SetStringByToken("ENDER_SKIN_NAME", "Ender Dragon");
            Language.english.SetStringByToken("FREE_THE_END_NAME", "Free the End");
            Language.english.SetStringByToken("FREE_THE_END_DESCRIPTION", "Defeat the Ender Dragon and leave The End through its exit portal.");
            ContentManager.AddContentPack(end);
            AchievementManager.AddAchievementDef(new AchievementDef { identifier = "FreeTheEnd", nameToken = "FREE_THE_END_NAME", descriptionToken = "FREE_THE_END_DESCRIPTION", unlockableRewardIdentifier = dragon.cachedName });

            return LocalUserManager.AddLocalUser(new UserProfile { name = "ExamplePlayer", fileName = "ExamplePlayer.xml" }).userProfile;
        }

        /// <summary>
        /// A modded survivor with skills and a locked variant, and the player's Survivors.json from
        /// an older version (written once): schema 1, a hand-edited entry with a key this version
        /// does not know, and an entry whose mod is no longer installed.
        /// </summary>
        private static void PlaceCatalogContent()
        {
            ContentPack pack = new ContentPack { identifier = "com.example.Gunslinger" };
            GameObject prefab = AddSurvivor(pack, "GunslingerBody", "EXAMPLE_GUNSLINGER", "Gunslinger", "A drifter with two revolvers.");
            pack.survivorDefs[pack.survivorDefs.Count - 1].unlockableDef = new UnlockableDef { cachedName = "Characters.Gunslinger" };
            SkillLocator locator = prefab.AddComponent<SkillLocator>();
            locator.primary = AddSkill(prefab, "primary", "EXAMPLE_GUNSLINGER_FAN", "Fan the Hammer", "Fire six shots for 6x80% damage.", "EXAMPLE_GUNSLINGER_AIM", "Steady Aim", "Fire one shot for 400% damage.");
            locator.utility = AddSkill(prefab, "utility", "EXAMPLE_GUNSLINGER_ROLL", "Tumble", "Roll forward and reload.");
            ContentManager.AddContentPack(pack);

            string json = Path.Combine(Paths.ConfigPath, "UniversalSurvivorUnlocks", "Survivors.json");
            if (!File.Exists(json))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(json));
                File.WriteAllText(json, "{ \"schemaVersion\": 1, \"availableSurvivors\": {"
                    + " \"GunslingerBody\": { \"bodyName\": \"GunslingerBody\", \"playerNote\": \"my favourite\", \"challenge\": { \"enabled\": true, \"name\": \"High Noon\", \"missionConfig\": { \"provider\": \"Custom\", \"selectionMode\": \"UserSelected\", \"source\": \"Custom\" },"
                    + " \"Mission\": { \"routes\": [ { \"id\": \"main\", \"objectives\": [ { \"id\": \"kills_12\", \"type\": \"Kill\", \"amount\": 12 } ] } ] } } },"
                    + " \"RetiredBody\": { \"bodyName\": \"RetiredBody\", \"source\": \"com.example.Retired\", \"challenge\": { \"enabled\": true, \"name\": \"Old Glory\" } } } }");
            }
        }

        /// <summary>Three modded survivors with no unlock of their own, whose skills carry English texts.</summary>
        private static void PlaceAnalysisContent()
        {
            SkillLocator locator = AddModded("com.example.Archer", "ArcherBody", "Archer", "EXAMPLE_ARCHER").AddComponent<SkillLocator>();
            locator.primary = AddSkill(locator.gameObject, "primary", "EXAMPLE_ARCHER_SHOT", "Quick Shot", "Fire an arrow for 250% damage.");
            locator.secondary = AddSkill(locator.gameObject, "secondary", "EXAMPLE_ARCHER_BOLT", "Piercing Bolt", "Launch a piercing projectile for 600% damage.");
            locator.utility = AddSkill(locator.gameObject, "utility", "EXAMPLE_ARCHER_ROLL", "Evasive Roll", "Dash forward and become invulnerable for 1 second.");
            locator.special = AddSkill(locator.gameObject, "special", "EXAMPLE_ARCHER_RAIN", "Rain of Arrows", "Rain arrows in an area for 8x150% damage.");
            locator = AddModded("com.example.Medic", "MedicBody", "Medic", "EXAMPLE_MEDIC").AddComponent<SkillLocator>();
            locator.primary = AddSkill(locator.gameObject, "primary", "EXAMPLE_MEDIC_SCALPEL", "Scalpel", "Slash nearby enemies in melee for 200% damage.");
            locator.secondary = AddSkill(locator.gameObject, "secondary", "EXAMPLE_MEDIC_FIELD", "Mending Field", "Heal allies for 20% of their maximum health.");
            locator.special = AddSkill(locator.gameObject, "special", "EXAMPLE_MEDIC_FINISHER", "Finisher", "Execute enemies below 20% health for 1000% damage.");
            locator = AddModded("com.example.Brawler", "BrawlerBody", "Brawler", "EXAMPLE_BRAWLER").AddComponent<SkillLocator>();
            locator.primary = AddSkill(locator.gameObject, "primary", "EXAMPLE_BRAWLER_PUNCH", "Punch", "Punch enemies in melee for 300% damage.");
            locator.secondary = AddSkill(locator.gameObject, "secondary", "EXAMPLE_BRAWLER_HEAL", "Heal Up", "Heal yourself for 15% health.");
            locator.special = AddSkill(locator.gameObject, "special", "EXAMPLE_BRAWLER_SLAM", "Slam", "Slam the ground for 800% damage.");
        }

        /// <summary>
        /// The generated missions the start wrote, in English and Spanish; then the player asks for
        /// a new one for the Archer (the reroll button outside a run).
        /// </summary>
        private static void PrintAndRerollGeneratedMissions()
        {
            Console.WriteLine("== Generated missions ==");
            foreach (SurvivorJsonEntry entry in SurvivorJsonManager.CurrentConfig.AvailableSurvivors.Values)
            {
                if (entry.Challenge?.MissionConfig?.Source != "Generated")
                {
                    continue;
                }

                GeneratedMissionPresentationFormatter.TryResolve(entry, out string name, out string description);
                Language.SetCurrentLanguage("es-419");
                GeneratedMissionPresentationFormatter.TryResolve(entry, out string nameEs, out string descriptionEs);
                Language.SetCurrentLanguage("en");
                Console.WriteLine("   " + entry.BodyName + " | " + name + " | " + description.Replace("\n", " ") + " | " + nameEs + " | " + descriptionEs.Replace("\n", " ")
                    + " | hash: " + entry.Challenge.Parameters.Value<string>("generatedSnapshotHash"));
            }

            GeneratedMissionRerollService.RerollResult reroll = GeneratedMissionRerollService.Reroll("ArcherBody");
            Console.WriteLine("   reroll ArcherBody: " + reroll.Code + " | " + reroll.OldDescription.Replace("\n", " ") + " -> " + reroll.NewDescription.Replace("\n", " "));
        }

        /// <summary>A GenericSkill whose family holds one variant per (token, name, description) triple; variants after the first are locked.</summary>
        private static GenericSkill AddSkill(GameObject prefab, string slot, params string[] texts)
        {
            List<SkillFamily.Variant> variants = new List<SkillFamily.Variant>();
            for (int i = 0; i + 2 < texts.Length; i += 3)
            {
                Language.english.SetStringByToken(texts[i] + "_NAME", texts[i + 1]);
                Language.english.SetStringByToken(texts[i] + "_DESCRIPTION", texts[i + 2]);
                SkillDef skill = new SkillDef { skillName = texts[i + 1].Replace(" ", ""), skillNameToken = texts[i] + "_NAME", skillDescriptionToken = texts[i] + "_DESCRIPTION" };
                variants.Add(new SkillFamily.Variant { skillDef = skill, unlockableDef = i == 0 ? null : new UnlockableDef { cachedName = "Skills." + skill.skillName } });
            }

            GenericSkill generic = prefab.AddComponent<GenericSkill>();
            generic.skillName = slot;
            generic.skillFamily = new SkillFamily { variants = variants.ToArray() };
            return generic;
        }

        /// <summary>What the start wrote to Survivors.json: each entry's state and who governs its unlock.</summary>
        private static void PrintSurvivorsJson()
        {
            SurvivorJsonFile file = SurvivorJsonManager.CurrentConfig;
            Console.WriteLine("== Survivors.json (schema " + file.SchemaVersion + ") ==");
            foreach (KeyValuePair<string, SurvivorJsonEntry> pair in file.AvailableSurvivors.Concat(file.UnavailableSurvivors))
            {
                SurvivorJsonEntry entry = pair.Value;
                MissionProviderSelectionState state = MissionProviderSelectionPolicy.ResolveFromStoredEntry(entry);
                Console.WriteLine("   " + pair.Key + " | " + entry.Source + " | " + entry.Status + " | challenge: " + entry.Challenge.Name
                    + " | provider: " + state.ActiveProvider + " | preset: " + (entry.Challenge.MissionConfig?.BasePresetId ?? "")
                    + (entry.ExtraData.Count > 0 ? " | kept keys: " + string.Join(",", entry.ExtraData.Keys) : ""));
            }

            foreach (KeyValuePair<string, SurvivorMissionRecord> pair in file.DormantMissions)
            {
                Console.WriteLine("   dormant " + pair.Key + " | " + pair.Value.State + " | challenge: " + pair.Value.Challenge?.Name);
            }
        }

        private static GameObject AddSurvivor(ContentPack pack, string bodyName, string prefix, string englishName, string englishLore)
        {
            GameObject prefab = new GameObject(bodyName);
            prefab.AddComponent<CharacterBody>().baseNameToken = prefix + "_NAME";
            Language.english.SetStringByToken(prefix + "_NAME", englishName);
            Language.english.SetStringByToken(prefix + "_LORE", englishLore);
            pack.bodyPrefabs.Add(prefab);
            pack.survivorDefs.Add(new SurvivorDef { cachedName = bodyName, bodyPrefab = prefab, displayNameToken = prefix + "_NAME" });
            return prefab;
        }

        /// <summary>A modded survivor alone in its mod's content pack.</summary>
        private static GameObject AddModded(string pack, string bodyName, string englishName, string prefix = null, string englishLore = "")
        {
            ContentPack mod = new ContentPack { identifier = pack };
            GameObject prefab = AddSurvivor(mod, bodyName, prefix ?? bodyName.Replace("Body", "").ToUpperInvariant(), englishName, englishLore);
            ContentManager.AddContentPack(mod);
            return prefab;
        }

        /// <summary>A player with a profile of its own joins before the run.</summary>
        private static NetworkUser Connect(string name, string bodyName) =>
            NetworkUser.Connect(name, bodyName, new LocalUser { userProfile = new UserProfile { name = name, fileName = name + ".xml" } });

        /// <summary>Prints which of the survivors each player's profile now holds; the players leave.</summary>
        private static void PrintUnlocked(string title, NetworkUser[] users, params string[] bodies)
        {
            Console.WriteLine("== " + title + " ==");
            foreach (NetworkUser user in users)
            {
                string[] unlocked = bodies.Where(b => user.localUser.userProfile.HasUnlockable(SurvivorUnlockManager.FindSurvivorDef(b)?.unlockableDef)).ToArray();
                Console.WriteLine("   " + user.userName + ": " + string.Join(", ", unlocked));
                user.Disconnect();
            }
        }

        /// <summary>One player wins a run as Captain by escaping the Moon; the texts are read before and after.</summary>
        private static void PlayCaptainRun()
        {
            Print("Huntress lore before the run", Language.GetString("HUNTRESS_BODY_LORE"));
            Print("Knight nail (es-419)", Language.GetString("VIBON_KNIGHT_PRIMARY_NAIL_DESCRIPTION", "es-419"));
            NetworkUser player = NetworkUser.Connect("ExamplePlayer", "CaptainBody", LocalUserManager.GetFirstLocalUser());
            Run run = Run.Begin(DifficultyIndex.Normal);
            run.BeginGameOver(new GameEndingDef { cachedName = "MainEnding" });
            run.End();
            player.Disconnect();
            Print("Huntress lore after a Captain moon escape", Language.GetString("HUNTRESS_BODY_LORE"));
            Print("Scout lore after the broadcast", Language.GetString("KENKO_SCOUT_LORE"));
            Print("HUNK lore (no route stored)", Language.GetString("ROB_HUNK_BODY_LORE"));
            Language.SetCurrentLanguage("es-419");
            Print("Free the End how-to (es-419)", BodyCatalog.FindBodyPrefab("DragonBody").GetComponent<ModelLocator>().modelTransform.GetComponent<ModelSkinController>().skins[0].unlockableDef.getHowToUnlockString());
            Print("Huntress lore (es-419)", Language.GetString("HUNTRESS_BODY_LORE"));
            Language.SetCurrentLanguage("en");
        }

        /// <summary>
        /// One short run as Huntress: Gunslinger's mission from Survivors.json (12 kills) is bound at
        /// run start, the player kills twelve monsters, and the profile then holds Gunslinger.
        /// </summary>
        private static void PlayMissionRun(UserProfile profile)
        {
            NetworkUser player = NetworkUser.Connect("ExamplePlayer", "HuntressBody", LocalUserManager.GetFirstLocalUser());
            Run run = Run.Begin(DifficultyIndex.Normal);
            CharacterBody huntress = player.master.GetBody();
            for (int i = 0; i < 12; i++)
            {
                Kill(huntress, Monster("LemurianBody", Vector3.zero));
                RoR2Application.FixedStep(0.5f);
            }

            UnlockableDef gunslinger = SurvivorCatalog.survivorDefs.First(d => d.bodyPrefab.name == "GunslingerBody").unlockableDef;
            Console.WriteLine("== After the run: ExamplePlayer's profile holds " + gunslinger.cachedName + ": " + profile.HasUnlockable(gunslinger) + " | lunar coins: " + profile.coins + " ==");
            run.End();
            player.Disconnect();
        }

        /// <summary>
        /// The objective handlers' content: vanilla performers with the skill each handler watches,
        /// the modded survivors they unlock (official packs, so each gets its official mission),
        /// drones, a flyer, the Expose buff, the items and the Primordial Cube.
        /// </summary>
        private static void PlaceObjectiveContent()
        {
            ContentPack game = new ContentPack { identifier = "RoR2.BaseContent" };
            foreach ((string body, string name, string slot, string token) in new[]
            {
                ("CommandoBody", "Commando", "utility", "COMMANDO_UTILITY"), ("MercBody", "Mercenary", "utility", "MERC_UTILITY"),
                ("ToolbotBody", "MUL-T", "primary", "TOOLBOT_PRIMARY"), ("LoaderBody", "Loader", "secondary", "LOADER_SECONDARY"),
                ("TreebotBody", "REX", "primary", "TREEBOT_PRIMARY")
            })
            {
                GameObject prefab = AddSurvivor(game, body, body.Replace("Body", "").ToUpperInvariant(), name, "");
                SkillLocator locator = prefab.AddComponent<SkillLocator>();
                GenericSkill skill = AddSkill(prefab, slot, token, name + " " + slot, "A " + slot + " skill.");
                locator.primary = slot == "primary" ? skill : null;
                locator.secondary = slot == "secondary" ? skill : null;
                locator.utility = slot == "utility" ? skill : null;
            }

            foreach (string name in new[] { "Drone1Body", "Drone2Body", "EmergencyDroneBody", "WispBody" })
            {
                GameObject prefab = new GameObject(name);
                prefab.AddComponent<CharacterBody>();
                prefab.AddComponent<SkillLocator>().primary = prefab.AddComponent<GenericSkill>();
                prefab.AddComponent<NetworkIdentity>();
                game.bodyPrefabs.Add(prefab);
            }

            ContentManager.AddContentPack(game);
            foreach ((string body, string name, string pack) in new[]
            {
                ("BayoBody", "Bayonetta", "com.psyche.BayoMod"), ("GwenBody", "Gwen", "com.Dragonyck.Gwen"), ("RobUltronBody", "HEL-P", "com.rob.Ultron"),
                ("HornetBody", "Hornet", "com.fanto.HornetSilksong"), ("ShadowBody", "Shadow", "com.ds_gaming.Shadow"),
                ("SonicBody", "Sonic", "com.ds_gaming.Sonic"), ("DarthVaderBody", "Darth Vader", "com.PopcornFactory.DarthVaderMod")
            })
            {
                AddModded(pack, body, name);
            }

            BuffCatalog.SetBuffDefs(new BuffDef { name = "MercExpose" });
            foreach (string item in new[] { "Dagger", "Infusion", "NovaOnHeal", "NearbyDamageBonus" })
            {
                ItemCatalog.Register(item);
            }

            EquipmentCatalog.SetEquipmentDefs(new EquipmentDef { name = "Blackhole" });
        }

        /// <summary>
        /// Five players on Siren's Call, each doing what one survivor's official mission asks:
        /// Commando kills after dodging, Mercenary dashes through exposed enemies with daggers and
        /// kills inside a Primordial Cube, MUL-T hits with the nailgun in Power Mode and rams in
        /// Transport Mode, Loader grapples and kills flyers in the air, REX launches N'kuhana's
        /// skulls, and Commando scraps and repairs drones.
        /// </summary>
        private static void PlayObjectiveRun()
        {
            string[] bodies = { "CommandoBody", "MercBody", "ToolbotBody", "LoaderBody", "TreebotBody" };
            NetworkUser[] users = bodies.Select(b => Connect(b.Replace("Body", "Player"), b)).ToArray();
            Run run = Run.Begin(DifficultyIndex.Normal, "shipgraveyard");
            CharacterBody commando = users[0].master.GetBody(), merc = users[1].master.GetBody(), mult = users[2].master.GetBody(), loader = users[3].master.GetBody(), rex = users[4].master.GetBody();

            commando.skillLocator.utility.ExecuteIfReady();
            Kill(commando, Monster("LemurianBody", Vector3.zero));

            GiveItem(merc, "Dagger", 2);
            GiveItem(merc, "NearbyDamageBonus", 10);
            merc.inventory.SetEquipmentIndex(EquipmentCatalog.FindEquipmentIndex("Blackhole"));
            merc.gameObject.AddComponent<EntityStateMachine>().SetState(new EntityStates.Merc.Assaulter());
            CharacterBody exposed = Monster("LemurianBody", Vector3.zero);
            exposed.AddBuff(BuffCatalog.GetBuffDef(BuffCatalog.FindBuffIndex("MercExpose")));
            exposed.healthComponent.TakeDamage(new DamageInfo { damage = 1f, attacker = merc.gameObject });
            GameObject cube = new GameObject("GravSphere(Clone)");
            cube.AddComponent<RoR2.Projectile.ProjectileController>().owner = merc.gameObject;
            GameObject force = new GameObject("RadialForce");
            force.transform.SetParent(cube.transform);
            force.AddComponent<RadialForce>().radius = 30f;
            HostLoop.Tick(0.02f);
            for (int i = 0; i < 66; i++)
            {
                Kill(merc, Monster("LemurianBody", new Vector3(i % 20, 0f, 0f)));
            }

            EntityStateMachine toolbot = mult.gameObject.AddComponent<EntityStateMachine>();
            toolbot.SetState(new EntityStates.Toolbot.ToolbotDualWield());
            Monster("LemurianBody", Vector3.zero).healthComponent.TakeDamage(new DamageInfo { damage = 1f, attacker = mult.gameObject, inflictor = new GameObject("NailgunBullet") });
            toolbot.SetState(new EntityStates.Toolbot.ToolbotDash());
            Monster("LemurianBody", Vector3.zero).healthComponent.TakeDamage(new DamageInfo { damage = 1f, attacker = mult.gameObject });

            loader.characterMotor.isGrounded = false;
            loader.skillLocator.secondary.ExecuteIfReady();
            loader.gameObject.AddComponent<EntityStateMachine>().SetState(new EntityStates.Loader.GrappleSwing());
            RoR2Application.FixedStep(0.1f);
            for (int i = 0; i < 9; i++)
            {
                CharacterBody wisp = Monster("WispBody", new Vector3(0f, 500f, 0f));
                wisp.characterMotor.isGrounded = false;
                Kill(loader, wisp);
            }

            GiveItem(rex, "Infusion", 4);
            GiveItem(rex, "NovaOnHeal", 1);
            RoR2.Orbs.OrbManager orbs = new GameObject("OrbManager").AddComponent<RoR2.Orbs.OrbManager>();
            for (int i = 0; i < 40; i++)
            {
                orbs.AddOrb(new RoR2.Orbs.DevilOrb { attacker = rex.gameObject });
            }

            DroneScrapperController scrapper = new GameObject("DroneScrapper").AddComponent<DroneScrapperController>();
            scrapper.BeginScrapping(users[0].master.SpawnMinion("Drone2Body").GetBody().GetComponent<NetworkIdentity>().netId);
            scrapper.BeginScrapping(users[0].master.SpawnMinion("Drone1Body").GetBody().GetComponent<NetworkIdentity>().netId);
            GameObject broken = new GameObject("EmergencyDroneBroken");
            broken.AddComponent<PurchaseInteraction>();
            commando.GetComponent<Interactor>().AttemptInteraction(broken);
            users[0].master.SpawnMinion("EmergencyDroneBody").GetBody().skillLocator.primary.ExecuteIfReady();
            run.End();

            PrintUnlocked("Survivors unlocked by the objective run", users, "BayoBody", "GwenBody", "RobUltronBody", "HornetBody", "KnightBody", "ShadowBody", "SonicBody", "DarthVaderBody");
        }

        /// <summary>
        /// The AH-64, the Celestial War Tank and HUNK (modded, locked), the two campaigns' files from
        /// earlier sessions close to their goals (written once), and a HUNK mission the player put
        /// in Survivors.json: the escape route, reaching the extraction pod.
        /// </summary>
        private static void PlaceCampaignContent()
        {
            foreach ((string body, string name, string pack) in new[]
            {
                ("AH64Body", "AH-64 Apache", "com.JohnstonStu.AH64"), ("CelestialWarTankBody", "Celestial War Tank", "com.example.CelestialWarTank"), ("RobHunkBody", "HUNK", "com.rob.Hunk")
            })
            {
                AddModded(pack, body, name);
            }

            string folder = Path.Combine(Paths.ConfigPath, "UniversalSurvivorUnlocks");
            if (!File.Exists(Path.Combine(folder, "AH64Campaign.json")))
            {
                File.WriteAllText(Path.Combine(folder, "AH64Campaign.json"), "{ \"SchemaVersion\": 1, \"FlightSeconds\": 3838, \"BulletShots\": 6380, \"MissilesLaunched\": 638, \"TeleporterBosses\": 63 }");
                File.WriteAllText(Path.Combine(folder, "CWTCampaign.json"), "{ \"SchemaVersion\": 1, \"GroundMeters\": 99980, \"AqueductMeters\": 9995, \"DeltaMeters\": 9990, \"AbyssMeters\": 9995, \"ExplosiveHits\": 9990, \"CloseKills\": 999, \"TeleporterBosses\": 99 }");
            }

            string json = Path.Combine(folder, "Survivors.json");
            Newtonsoft.Json.Linq.JObject file = Newtonsoft.Json.Linq.JObject.Parse(File.ReadAllText(json));
            if (file["availableSurvivors"]["RobHunkBody"] == null)
            {
                file["availableSurvivors"]["RobHunkBody"] = Newtonsoft.Json.Linq.JObject.Parse("{ \"bodyName\": \"RobHunkBody\", \"source\": \"com.rob.Hunk\", \"challenge\": { \"enabled\": true, \"name\": \"Extraction\","
                    + " \"missionConfig\": { \"provider\": \"Custom\", \"selectionMode\": \"UserSelected\", \"source\": \"Custom\" }, \"Mission\": { \"progressScope\": \"PerPlayer\", \"rewardScope\": \"Individual\","
                    + " \"routes\": [ { \"id\": \"hunk_escape\", \"objectives\": [ { \"id\": \"extraction_pod\", \"type\": \"InteractWithTarget\", \"amount\": 1, \"parameters\": { \"objectName\": \"UmbrellaExtractionPod\" } } ] } ] } } }");
                File.WriteAllText(json, file.ToString());
            }
        }

        /// <summary>
        /// One Monsoon run to the Moon's escape: the pilot flies, fires, launches missiles and downs
        /// the teleporter boss in the air; the tanker drives on the three fronts, blasts a pack,
        /// makes a close kill and kills a Scavenger; the pilot reaches HUNK's extraction pod and the
        /// medal card plays as the host ticks.
        /// </summary>
        private static void PlayCampaignRuns()
        {
            Console.WriteLine("== Campaigns before the run ==");
            Console.WriteLine("   AH-64: " + AH64CampaignTracker.BuildProgressText().Replace("\n", " "));
            Console.WriteLine("   Tank: " + CWTCampaignTracker.BuildProgressText().Replace("\n", " "));
            NetworkUser pilotUser = Connect("PilotPlayer", "HuntressBody");
            NetworkUser tankerUser = Connect("TankerPlayer", "CaptainBody");
            Run run = Run.Begin(DifficultyIndex.Hard, "goolake");
            new GameObject("Teleporter").AddComponent<TeleporterInteraction>();
            CharacterBody pilot = pilotUser.master.GetBody(), tank = tankerUser.master.GetBody();
            pilot.characterMotor.isGrounded = false;
            foreach (string scene in new[] { "goolake", "frozenwall", "dampcavesimple" })
            {
                if (scene != "goolake")
                {
                    run.BeginStage(scene);
                    pilot = pilotUser.master.GetBody();
                    tank = tankerUser.master.GetBody();
                    pilot.characterMotor.isGrounded = false;
                }

                for (int i = 0; i < 15; i++)
                {
                    tank.transform.position = tank.transform.position + new Vector3(4f, 0f, 0f);
                    RoR2Application.FixedStep(0.2f);
                }
            }

            new BulletAttack { owner = pilot.gameObject, bulletCount = 30 }.Fire();
            for (int i = 0; i < 2; i++)
            {
                new GameObject("HellfireMissile(Clone)").AddComponent<RoR2.Projectile.ProjectileController>().owner = pilot.gameObject;
            }

            HostLoop.Tick(0.02f);
            CharacterMaster boss = CharacterMaster.SpawnMonster("BeetleQueenBody");
            boss.isBoss = true;
            Kill(pilot, boss.GetBody());
            for (int i = 0; i < 12; i++)
            {
                Monster("LemurianBody", tank.transform.position + new Vector3(0f, 0f, 3f));
            }

            new BlastAttack { attacker = tank.gameObject, position = tank.transform.position, radius = 6f }.Fire();
            Kill(tank, Monster("LemurianBody", tank.transform.position + new Vector3(5f, 0f, 0f)));
            Kill(tank, Monster("ScavBody", tank.transform.position + new Vector3(40f, 0f, 0f)));
            GameObject pod = new GameObject("UmbrellaExtractionPod");
            pod.AddComponent<PurchaseInteraction>();
            pilot.GetComponent<Interactor>().AttemptInteraction(pod);
            for (int i = 0; i < 8; i++)
            {
                HostLoop.Tick(0.25f);
                MissionMedalNotificationView view = UnityEngine.Object.FindObjectOfType<MissionMedalNotificationView>();
                GameObject card = view?.transform.GetChild(0).gameObject;
                Console.WriteLine("   medal card at " + ((i + 1) * 0.25f).ToString("0.00") + " s: " + (card == null ? "none" : (card.activeSelf ? "shown" : "hidden") + ", alpha "
                    + card.GetComponent<CanvasGroup>().alpha.ToString("0.00") + ", " + string.Join(" / ", card.GetComponentsInChildren<RoR2.UI.HGTextMeshProUGUI>(true).Select(t => t.text))));
            }

            run.BeginGameOver(new GameEndingDef { cachedName = "MainEnding", isWin = true });
            run.End();
            Console.WriteLine("== Campaigns after the run (saved to AH64Campaign.json / CWTCampaign.json) ==");
            Console.WriteLine("   AH-64: " + AH64CampaignTracker.BuildProgressText().Replace("\n", " "));
            Console.WriteLine("   Tank: " + CWTCampaignTracker.BuildProgressText().Replace("\n", " "));
            PrintUnlocked("Survivors unlocked by the campaign run", new[] { pilotUser, tankerUser }, "AH64Body", "CelestialWarTankBody", "RobHunkBody");
        }

        /// <summary>The survivor browser: a 200-high viewport over 20 rows of 40; the player selects row 12 with the gamepad.</summary>
        private static void ScrollSurvivorBrowser()
        {
            RectTransform Rect(string name, Transform parent, float height, float y)
            {
                RectTransform rect = (RectTransform)new GameObject(name, typeof(RectTransform)).transform;
                rect.SetParent(parent, false);
                rect.anchorMin = rect.anchorMax = rect.pivot = new Vector2(0.5f, 1f);
                rect.sizeDelta = new Vector2(400f, height);
                rect.anchoredPosition = new Vector2(0f, y);
                return rect;
            }

            GameObject browser = new GameObject("SurvivorBrowser", typeof(RectTransform));
            RectTransform viewport = (RectTransform)browser.transform;
            viewport.sizeDelta = new Vector2(400f, 200f);
            UnityEngine.UI.ScrollRect scroll = browser.AddComponent<UnityEngine.UI.ScrollRect>();
            RectTransform content = Rect("Rows", viewport, 800f, 0f);
            for (int i = 0; i < 20; i++)
            {
                Rect("Row " + i, content, 40f, -40f * i);
            }

            scroll.viewport = viewport;
            scroll.content = content;
            SurvivorBrowserScrollHelper.EnsureVisible((RectTransform)content.GetChild(12), content);
            Console.WriteLine("== Survivor browser: row 12 selected, rows scrolled by " + content.anchoredPosition.y + " ==");
        }

        private static CharacterBody Monster(string bodyName, Vector3 position)
        {
            CharacterBody body = CharacterMaster.SpawnMonster(bodyName).GetBody();
            body.transform.position = position;
            return body;
        }

        private static void Kill(CharacterBody attacker, CharacterBody victim)
        {
            victim.healthComponent.TakeDamage(new DamageInfo { damage = victim.healthComponent.health + 1f, attacker = attacker.gameObject });
        }

        private static void GiveItem(CharacterBody body, string item, int count)
        {
            body.inventory.GiveItemPermanent(ItemCatalog.FindItemIndex(item), count);
        }

        /// <summary>Prints the text's first line and each appended page's heading with its first line.</summary>
        private static void Print(string title, string text)
        {
            string[] lines = (text ?? "").Split('\n');
            Console.WriteLine("== " + title + " ==");
            for (int i = 0; i < lines.Length; i++)
            {
                if (i == 0 || lines[i].Contains("</b></size>") || (i > 0 && lines[i - 1].Contains("</b></size>")))
                {
                    Console.WriteLine("   " + (lines[i].Length > 110 ? lines[i].Substring(0, 110) + "…" : lines[i]));
                }
            }
        }
    }
}
