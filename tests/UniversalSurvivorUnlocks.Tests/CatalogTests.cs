/*
 * Checks the survivor catalog and the Survivors.json file built from it. The tests cover several
 * areas: what the plug-in's start wrote for the survivors in the shared "Plugin" collection, how
 * catalog profiles report skill slots, variants and unlock state, how the unlock provider and the
 * stored mission slots are resolved, and how LoadAndSync migrates, protects, parks, restores or
 * replaces a file on disk. Tests about the start read the file path and log lines exposed by
 * PluginFixture. Tests of LoadAndSync work on their own temp path, so the shared file is left as
 * the start wrote it. Provider resolution and slot switching are checked on in-memory objects
 * only.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using RoR2;
using Xunit;

namespace UniversalSurvivorUnlocks.Tests
{
    /// <summary>
    /// Joining the "Plugin" collection lets xUnit hand these tests the collection's PluginFixture
    /// through the constructor, and keeps them from running in parallel with the other classes in
    /// that collection.
    /// </summary>
    [Collection("Plugin")]
    public sealed class CatalogTests
    {
        /// <summary>
        /// Supplies the path of the Survivors.json written at start and the log lines the tests
        /// search.
        /// </summary>
        private readonly PluginFixture plugin;

        public CatalogTests(PluginFixture plugin)
        {
            this.plugin = plugin;
        }

        /// <summary>
        /// Reparses the file on every access, so each read reflects what is on disk at that moment.
        /// </summary>
        private JObject SurvivorsJson => JObject.Parse(File.ReadAllText(plugin.SurvivorsJsonPath));

        /// <summary>
        /// Puts the file in a new folder named with a GUID in "N" format, so runs never share a
        /// file. With null content only the folder is created and the file does not yet exist,
        /// which is how a test starts LoadAndSync from nothing.
        /// </summary>
        private static string TempJson(string content = null)
        {
            string path = Path.Combine(Path.GetTempPath(), "usu-catalog-" + Guid.NewGuid().ToString("N"), "Survivors.json");
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            if (content != null)
            {
                File.WriteAllText(path, content);
            }

            return path;
        }

        /// <summary>
        /// The pack identifier feeds the survivorId: "com.edit.Mod" with body "EditBody" becomes
        /// "survivor:com.edit.mod:editbody".
        /// </summary>
        private static SurvivorInfo Installed(string body, string pack) =>
            new SurvivorInfo { BodyName = body, DisplayName = body, ContentPackIdentifier = pack, IsModded = true, Status = SurvivorStatus.Available };

        [Fact]
        public void StartWritesEachInstalledSurvivorToSurvivorsJson()
        {
            // The survivor with no unlockable stores the text "Ninguno" as its originalUnlock. The
            // modded one stores its unlockable's name and is given a challenge entry.
            JObject file = SurvivorsJson;
            JObject vanilla = (JObject)file["availableSurvivors"]["CatalogVanillaBody"];
            JObject modded = (JObject)file["availableSurvivors"]["CatalogModdedBody"];

            Assert.Equal(2, (int)file["schemaVersion"]);
            Assert.NotNull(file["guide"]["exampleChallenge"]);
            Assert.Equal("RoR2.BaseContent", (string)vanilla["source"]);
            Assert.Equal("Ninguno", (string)vanilla["originalUnlock"]);
            Assert.Equal("Catalog Modded", (string)modded["displayName"]);
            Assert.Equal("Characters.CatalogModded", (string)modded["originalUnlock"]);
            // The id is "survivor:" plus the lowercased pack, a colon and the lowercased body
            // name.
            Assert.Equal("survivor:com.catalogtest.modded:catalogmoddedbody", (string)modded["survivorId"]);
            Assert.NotNull(modded["challenge"]);
            // Survivors that are not available go under unavailableSurvivors with their status,
            // here "Hidden".
            Assert.Equal("Hidden", (string)file["unavailableSurvivors"]["CatalogHiddenBody"]["status"]);
            Assert.Contains(plugin.Lines, l => l.StartsWith("[SURVIVOR CATALOG] Survivors instalados:"));
            Assert.Contains(plugin.Lines, l => l.StartsWith("[PERSISTENCE MIGRATION] C5 OK | Schema: 2/2"));
        }

        [Fact]
        public void CatalogReadsSlotsVariantsAndTheLocalProfilesUnlocks()
        {
            // The two reads bracket the grant. The test expects the earlier profile to still
            // report locked afterwards, so a read's unlock state must be fixed when the read
            // happens.
            SurvivorContentProfile before = ContentCatalogReflection.ReadSurvivorProfiles(null).Single(p => p.BodyName == "CatalogModdedBody");
            // Granting on HostContent.LocalUser's profile is what makes the second read report
            // unlocked, so the read with a null argument takes its unlock state from that local
            // profile.
            HostContent.LocalUser.userProfile.GrantUnlockable(before.SurvivorDef.unlockableDef);
            SurvivorContentProfile after = ContentCatalogReflection.ReadSurvivorProfiles(null).Single(p => p.BodyName == "CatalogModdedBody");

            Assert.True(before.SurvivorInfo.IsModded);
            Assert.True(before.SurvivorInfo.HasOriginalUnlock);
            // Passive is expected after Special, and SkillGroups[0] below relies on Primary coming
            // first.
            Assert.Equal(new[] { SurvivorContentSkillSlot.Primary, SurvivorContentSkillSlot.Special, SurvivorContentSkillSlot.Passive }, before.SkillGroups.Select(g => g.Slot));
            SurvivorContentSkillGroup primary = before.SkillGroups[0];
            Assert.Equal(new[] { "Catalog Slash", "Catalog Stab" }, primary.Variants.Select(v => v.DisplayName));
            // The first variant is the default and counts as unlocked. The second has an unlock
            // requirement that the profile has not met.
            Assert.True(primary.Variants[0].IsDefaultVariant && primary.Variants[0].Unlock.IsUnlocked);
            Assert.True(primary.Variants[1].Unlock.HasRequirement && !primary.Variants[1].Unlock.IsUnlocked);
            Assert.Equal(SurvivorContentUnlockSource.Original, before.SurvivorUnlock.Source);
            Assert.False(before.SurvivorUnlock.IsUnlocked);
            Assert.True(after.SurvivorUnlock.IsUnlocked);
            // A survivor from the vanilla pack is not flagged as modded.
            Assert.False(ContentCatalogReflection.ReadSurvivorProfiles(null).Single(p => p.BodyName == "CatalogVanillaBody").SurvivorInfo.IsModded);
        }

        [Fact]
        public void OfficialEntryIsGovernedByUsuAndTargetsItsPreset()
        {
            // SonicBody, an official registry entry, resolves to USU and names its target preset.
            // The modded survivor has its own unlock, so it stays with the Original provider.
            MissionProviderSelectionState official = MissionProviderSelectionPolicy.ResolveFromStoredEntry(SurvivorJsonManager.GetEntryAnywhere("SonicBody"));
            MissionProviderSelectionState modded = MissionProviderSelectionPolicy.ResolveFromStoredEntry(SurvivorJsonManager.GetEntryAnywhere("CatalogModdedBody"));

            Assert.Equal(UnlockProviderKind.USU, official.ActiveProvider);
            Assert.True(official.IsUsuActive);
            Assert.Equal("creator.official.sonic.rolling_at_speed_of_sound", official.UsuTargetPresetId);
            Assert.True(modded.OriginalAvailable);
            Assert.Equal(UnlockProviderKind.Original, modded.ActiveProvider);
        }

        [Fact]
        public void InstalledOfficialSurvivorGetsItsChallengeAndTheValidatorReports()
        {
            // The challenge comes from the file written at start, not from a fresh LoadAndSync.
            JObject challenge = (JObject)SurvivorsJson["availableSurvivors"]["SonicBody"]["challenge"];

            Assert.True((bool)challenge["enabled"]);
            Assert.Equal("MissionV2", (string)challenge["type"]);
            Assert.Equal("official.sonic", (string)challenge["localizationKey"]);
            Assert.Equal(4, (int)challenge["lunarCoinReward"]);
            Assert.Equal("USU", (string)challenge["missionConfig"]["provider"]);
            Assert.Equal("creator.official.sonic.rolling_at_speed_of_sound", (string)challenge["missionConfig"]["basePresetId"]);
            // The mission's first route begins with a SonicTransportHits objective.
            Assert.Equal("SonicTransportHits", (string)challenge["Mission"]["routes"][0]["objectives"][0]["type"]);
            Assert.Contains(plugin.Lines, l => l.StartsWith("[SURVIVORS JSON] Desafío oficial asignado | SonicBody"));
            // Registry entries without a mission in the mod have no preset: the check reports them.
            Assert.Contains(plugin.Lines, l => l == "[MISSION AUTHORITY] Misión oficial inválida o desalineada | Body: JhinBody | Preset: creator.official.jhin.fourth_act");
            Assert.Contains("[MISSION AUTHORITY] Integridad final INCOMPLETA. Revisar warnings anteriores antes de continuar.", plugin.Lines);
        }

        [Fact]
        public void OlderSchemaIsMigratedAndUserEditsAndUnknownKeysSurviveReloads()
        {
            // A schema-1 file carrying a top-level key and an entry key the plug-in does not
            // define. Its challenge still names its preset with basePresetId.
            string path = TempJson(@"{ ""schemaVersion"": 1, ""myTopLevelKey"": ""top"",
              ""availableSurvivors"": { ""EditBody"": { ""bodyName"": ""EditBody"", ""playerNote"": ""keep me"",
                ""challenge"": { ""enabled"": true, ""name"": ""Mi reto"", ""missionConfig"": { ""source"": ""Preset"", ""basePresetId"": ""my.preset"" } } } } }");
            SurvivorInfo[] installed = { Installed("EditBody", "com.edit.Mod") };

            // The first load migrates and saves. readOnly is taken from this call only.
            SurvivorJsonManager.LoadAndSync(path, installed, null, out bool readOnly);
            JObject first = JObject.Parse(File.ReadAllText(path));
            // A hand edit made on disk between two loads must survive the second load.
            first["availableSurvivors"]["EditBody"]["challenge"]["description"] = "Editado a mano";
            File.WriteAllText(path, first.ToString());
            SurvivorJsonFile second = SurvivorJsonManager.LoadAndSync(path, installed, null, out _);
            JObject saved = JObject.Parse(File.ReadAllText(path));

            Assert.False(readOnly);
            Assert.Equal(2, (int)first["schemaVersion"]);
            // Migration copies the old basePresetId into usuPresetId.
            Assert.Equal("my.preset", (string)first["availableSurvivors"]["EditBody"]["challenge"]["missionConfig"]["usuPresetId"]);
            Assert.Equal("Mi reto", second.AvailableSurvivors["EditBody"].Challenge.Name);
            Assert.Equal("Editado a mano", second.AvailableSurvivors["EditBody"].Challenge.Description);
            Assert.Equal("top", (string)saved["myTopLevelKey"]);
            Assert.Equal("keep me", (string)saved["availableSurvivors"]["EditBody"]["playerNote"]);
            // A survivorId absent from the old entry is filled in from the installed survivor's
            // pack and body.
            Assert.Equal("survivor:com.edit.mod:editbody", (string)saved["availableSurvivors"]["EditBody"]["survivorId"]);
        }

        [Fact]
        public void NewerSchemaIsReadOnlyAndLeftUntouchedOnDisk()
        {
            // Schema 3 is above the version written by this plug-in (2).
            const string newer = @"{ ""schemaVersion"": 3, ""availableSurvivors"": { ""FutureBody"": { ""bodyName"": ""FutureBody"", ""challenge"": { ""enabled"": true } } } }";
            string path = TempJson(newer);

            SurvivorJsonFile file = SurvivorJsonManager.LoadAndSync(path, new[] { Installed("OtherBody", "com.other.Mod") }, null, out bool readOnly);

            Assert.True(readOnly);
            // Exact text equality shows the file was neither rewritten nor reformatted. The
            // returned object still lists the installed survivor.
            Assert.Equal(newer, File.ReadAllText(path));
            Assert.NotNull(file.AvailableSurvivors["OtherBody"]);
        }

        [Fact]
        public void UninstalledSurvivorsMissionIsParkedAndRestoredWhenItReturns()
        {
            // No content, so the file starts missing and the first LoadAndSync creates it.
            string path = TempJson();
            SurvivorInfo returning = Installed("ParkBody", "com.park.Mod");
            SurvivorJsonFile first = SurvivorJsonManager.LoadAndSync(path, new[] { returning }, null, out _);
            first.AvailableSurvivors["ParkBody"].Challenge = new SurvivorChallengeJson { Enabled = true, Name = "Reto aparcado" };
            // The challenge is put on disk by serialising the returned object, as if the player
            // had saved it.
            File.WriteAllText(path, Newtonsoft.Json.JsonConvert.SerializeObject(first));

            // With nothing installed, the entry moves to unavailableSurvivors with
            // NotInstalledStatus and a disabled challenge. The challenge itself is parked in
            // DormantMissions under its survivorId with state "PendingContent".
            SurvivorJsonFile gone = SurvivorJsonManager.LoadAndSync(path, Array.Empty<SurvivorInfo>(), null, out _);
            SurvivorMissionRecord parked = gone.DormantMissions["survivor:com.park.mod:parkbody"];
            // Reinstalling brings the parked challenge back into availableSurvivors and leaves
            // DormantMissions empty.
            SurvivorJsonFile back = SurvivorJsonManager.LoadAndSync(path, new[] { returning }, null, out _);

            Assert.Equal("PendingContent", parked.State);
            Assert.Equal("Reto aparcado", parked.Challenge.Name);
            Assert.Equal(SurvivorJsonManager.NotInstalledStatus, gone.UnavailableSurvivors["ParkBody"].Status);
            Assert.False(gone.UnavailableSurvivors["ParkBody"].Challenge.Enabled);
            Assert.Empty(back.DormantMissions);
            Assert.False(back.UnavailableSurvivors.ContainsKey("ParkBody"));
            Assert.Equal("Reto aparcado", back.AvailableSurvivors["ParkBody"].Challenge.Name);
        }

        [Fact]
        public void UnreadableFileIsKeptAsACopyAndStartedAgain()
        {
            // Invalid JSON. Exactly one Survivors.json.invalid-* copy is kept beside the file, and
            // a new file listing the installed survivor is written in its place.
            string path = TempJson("{ not json");

            SurvivorJsonFile file = SurvivorJsonManager.LoadAndSync(path, new[] { Installed("FreshBody", "com.fresh.Mod") }, null, out _);

            Assert.Single(Directory.GetFiles(Path.GetDirectoryName(path), "Survivors.json.invalid-*"));
            Assert.True(file.AvailableSurvivors.ContainsKey("FreshBody"));
            Assert.Contains("FreshBody", File.ReadAllText(path));
        }

        /// <summary>
        /// The rows cover these cases. A survivor unlocked by default resolves to Original even
        /// when the user selected Custom. A Custom that was only an automatic fallback yields
        /// Original, while a user-selected Custom is kept. With stored "Ninguno" and a USU fallback
        /// the result is USU. With no mission config, stored "None" gives Original for an Original
        /// source, and " null " gives USU when the source is None.
        /// </summary>
        [Theory]
        [InlineData(SurvivorContentUnlockSource.UnlockedByDefault, "Characters.X", UnlockProviderKind.Custom, UnlockSelectionMode.UserSelected, UnlockProviderKind.Original)]
        [InlineData(SurvivorContentUnlockSource.Original, "Characters.X", UnlockProviderKind.Custom, UnlockSelectionMode.AutomaticFallback, UnlockProviderKind.Original)]
        [InlineData(SurvivorContentUnlockSource.Original, "Characters.X", UnlockProviderKind.Custom, UnlockSelectionMode.UserSelected, UnlockProviderKind.Custom)]
        [InlineData(SurvivorContentUnlockSource.Original, "Ninguno", UnlockProviderKind.USU, UnlockSelectionMode.AutomaticFallback, UnlockProviderKind.USU)]
        [InlineData(SurvivorContentUnlockSource.Original, "None", null, null, UnlockProviderKind.Original)]
        [InlineData(SurvivorContentUnlockSource.None, " null ", null, null, UnlockProviderKind.USU)]
        public void ProviderResolution(SurvivorContentUnlockSource source, string storedOriginal, UnlockProviderKind? provider, UnlockSelectionMode? mode, UnlockProviderKind expected)
        {
            SurvivorJsonEntry entry = new SurvivorJsonEntry { OriginalUnlock = storedOriginal };
            if (provider.HasValue)
            {
                // Relies on a new SurvivorJsonEntry already having a Challenge. Rows without a
                // provider keep its default MissionConfig.
                entry.Challenge.MissionConfig = new MissionConfiguration { Provider = provider, SelectionMode = mode };
            }

            Assert.Equal(expected, UnlockProviderPolicy.ResolveEffectiveProvider(entry, source));
        }

        [Fact]
        public void SwitchingSourcesKeepsOneSlotPerSourceAndRestoresIt()
        {
            // Builds one route whose single objective type ("Kill" or "Heal") tells the two slots
            // apart.
            MissionDefinition Mission(string type) => new MissionDefinition { Routes = { new MissionRoute { Id = "main", Objectives = { new MissionObjective { Id = type, Type = type } } } } };
            SurvivorChallengeJson challenge = new SurvivorChallengeJson
            {
                Enabled = true,
                Name = "Generada",
                Type = "GeneratedMission",
                Mission = Mission("Kill"),
                MissionConfig = new MissionConfiguration { Provider = UnlockProviderKind.USU, Source = "Generated", BasePresetId = "generated.v1.abc" }
            };

            // The first capture stores the Generated slot. After the edits with Source "Custom",
            // the second capture stores the Custom slot.
            MissionProviderSlotStore.CaptureActiveSlots(challenge);
            challenge.Name = "Mía";
            challenge.Mission = Mission("Heal");
            challenge.MissionConfig.Source = "Custom";
            MissionProviderSlotStore.CaptureActiveSlots(challenge);
            bool generatedBack = MissionProviderSlotStore.RestoreGenerated(challenge);
            // Read before RestoreCustom, which replaces challenge.Mission.
            string generatedType = challenge.Mission.Routes[0].Objectives[0].Type;
            bool customBack = MissionProviderSlotStore.RestoreCustom(challenge);

            Assert.True(generatedBack);
            Assert.Equal("Kill", generatedType);
            Assert.True(customBack);
            Assert.Equal("Mía", challenge.Name);
            Assert.Equal("Heal", challenge.Mission.Routes[0].Objectives[0].Type);
            Assert.Equal(UnlockProviderKind.Custom, challenge.MissionConfig.Provider);
            // Even after restoring Custom, the generated slot still holds its id, taken from the
            // BasePresetId "generated.v1.abc".
            Assert.Equal("generated.v1.abc", challenge.MissionConfig.GeneratedMission.GeneratedId);
        }
    }
}
