/*
 * Checks the generated missions that the plug-in's start writes into Survivors.json for survivors
 * that have no other unlock authority. Generation must be repeatable for a given body and nonce.
 * Rerolls are refused with specific codes, and both rerolls and on-demand generation store a new
 * nonce. Titles and descriptions must fit in 50-character lines in English and Spanish, and a
 * hand-edited generated mission must load as a Custom one. The tests read the shared file at
 * SurvivorJsonManager.CurrentPath. The tests that write to it each use their own body or a copy,
 * so they do not disturb the bodies the other tests read.
 */
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using RoR2;
using Xunit;

namespace UniversalSurvivorUnlocks.Tests
{
    [Collection("Plugin")]
    public sealed class GeneratedMissionTests
    {
        /// <summary>
        /// The fixture is accepted but not stored. The tests reach the plug-in through its static
        /// classes.
        /// </summary>
        public GeneratedMissionTests(PluginFixture plugin)
        {
        }

        /// <summary>
        /// Reads from disk on every call, so a test sees the nonce a reroll has just saved.
        /// </summary>
        private static JObject SavedChallenge(string body) =>
            (JObject)JObject.Parse(File.ReadAllText(SurvivorJsonManager.CurrentPath))["availableSurvivors"][body]["challenge"];

        [Fact]
        public void StartWritesADeterministicGeneratedMissionForASurvivorNoOneElseGoverns()
        {
            JObject challenge = SavedChallenge("AnalysisArcherBody");
            // The saved nonce is used for two previews. Both must give the same candidate id and
            // amount, and that id must equal the saved generatedMissionId.
            string nonce = (string)challenge["parameters"]["generationNonce"];

            Assert.True(DeterministicMissionGeneratorService.TryPreviewForBody("AnalysisArcherBody", nonce, out GeneratedMissionCandidate first));
            Assert.True(DeterministicMissionGeneratorService.TryPreviewForBody("AnalysisArcherBody", nonce, out GeneratedMissionCandidate second));
            // Single fails unless exactly one USU_<body>_UNLOCK achievement is registered. Its
            // reward must be the survivor's own unlockable.
            AchievementDef achievement = AchievementManager.allAchievementDefs.Single(d => d.identifier == "USU_AnalysisArcherBody_UNLOCK");
            Assert.Equal("GeneratedMission", (string)challenge["type"]);
            Assert.Equal("Generated", (string)challenge["missionConfig"]["source"]);
            Assert.False(string.IsNullOrWhiteSpace((string)challenge["name"]));
            Assert.Contains("\n", (string)challenge["description"]);
            Assert.Equal(8, ((string)challenge["parameters"]["generatedSnapshotHash"]).Length);
            Assert.NotEmpty(challenge["Mission"]["routes"][0]["objectives"]);
            Assert.Equal((string)challenge["parameters"]["generatedMissionId"], first.CandidateId);
            Assert.Equal(first.CandidateId, second.CandidateId);
            Assert.Equal(first.Parameters.Amount, second.Parameters.Amount);
            Assert.Equal(SurvivorUnlockManager.FindSurvivorDef("AnalysisArcherBody").unlockableDef.cachedName, achievement.unlockableRewardIdentifier);
        }

        [Fact]
        public void SurvivorWithItsOwnUnlockGetsNoGeneratedMissionAndRerollsAreRefusedWithTheirCodes()
        {
            JObject challenge = SavedChallenge("AnalysisLockedBody");
            string nonce = (string)SavedChallenge("AnalysisArcherBody")["parameters"]["generationNonce"];
            // The reroll inside the run must be refused with "run_active". The finally block ends
            // the run even if the reroll throws, so later tests do not start inside a run.
            Run.Begin();
            string duringRun;
            try
            {
                duringRun = GeneratedMissionRerollService.Reroll("AnalysisArcherBody").Code;
            }
            finally
            {
                Run.instance.End();
            }

            Assert.NotEqual("GeneratedMission", (string)challenge["type"]);
            Assert.Null(challenge["missionConfig"]?["generatedMission"]);
            Assert.Equal(GeneratedMissionAuthorityKind.OriginalUnlock, GeneratedMissionAuthorityProbe.Detect(null, "", "AnalysisLockedBody", out _));
            // The refusal codes are "not_generated" for a body with its own unlock and
            // "invalid_body" for a blank name.
            Assert.Equal("not_generated", GeneratedMissionRerollService.Reroll("AnalysisLockedBody").Code);
            Assert.Equal("invalid_body", GeneratedMissionRerollService.Reroll("  ").Code);
            Assert.Equal("run_active", duringRun);
            // The refused reroll left the saved nonce unchanged.
            Assert.Equal(nonce, (string)SavedChallenge("AnalysisArcherBody")["parameters"]["generationNonce"]);
        }

        [Fact]
        public void RerollAndGenerateOnDemandWriteANewNonceOutsideARun()
        {
            string before = (string)SavedChallenge("AnalysisMedicBody")["parameters"]["generationNonce"];

            // Outside a run, a reroll saves its NewNonce to disk. Generating on demand afterwards
            // saves yet another nonce.
            GeneratedMissionRerollService.RerollResult reroll = GeneratedMissionRerollService.Reroll("AnalysisMedicBody");
            string afterReroll = (string)SavedChallenge("AnalysisMedicBody")["parameters"]["generationNonce"];
            bool generated = GeneratedMissionRuntimeMaterializer.TryGenerateForBodyOnDemand("AnalysisMedicBody", null, out string error);

            Assert.True(reroll.Success, reroll.Code);
            Assert.StartsWith("rerolled", reroll.Code);
            Assert.NotEqual(before, afterReroll);
            Assert.Equal(reroll.NewNonce, afterReroll);
            Assert.True(generated, error);
            Assert.NotEqual(afterReroll, (string)SavedChallenge("AnalysisMedicBody")["parameters"]["generationNonce"]);
        }

        [Fact]
        public void PresentationLinesStayWithinFiftyCharactersInEnglishAndSpanish()
        {
            // Taken from the in-memory config. The final check requires at least two such entries,
            // so the loop cannot pass on an empty set.
            SurvivorJsonEntry[] generated = SurvivorJsonManager.CurrentConfig.AvailableSurvivors.Values
                .Where(e => e.Challenge?.Type == "GeneratedMission").ToArray();
            try
            {
                foreach (string language in new[] { "en", "es-419" })
                {
                    Language.SetCurrentLanguage(language);
                    foreach (SurvivorJsonEntry entry in generated)
                    {
                        Assert.True(GeneratedMissionPresentationFormatter.TryResolve(entry, out string name, out string description));
                        // Every line of the title and description must be 1 to 50 characters long,
                        // so an empty line fails as well.
                        Assert.All((name + "\n" + description).Split('\n'), line => Assert.InRange(line.Length, 1, 50));
                    }
                }
            }
            finally
            {
                // Restores English even when an assertion fails, because the current language is
                // shared by the whole collection.
                Language.SetCurrentLanguage("en");
            }

            Assert.True(generated.Length >= 2);
        }

        [Fact]
        public void HandEditedGeneratedMissionBecomesCustomOnLoadAndUntouchedOneStaysGenerated()
        {
            // Edits a copy beside the shared file, so the shared file keeps the untouched mission
            // for the other tests.
            string copy = Path.Combine(Path.GetDirectoryName(SurvivorJsonManager.CurrentPath), "Survivors.edited.json");
            JObject file = JObject.Parse(File.ReadAllText(SurvivorJsonManager.CurrentPath));
            // The hand edit changes the first objective's amount to 7.
            file["availableSurvivors"]["AnalysisEditedBody"]["challenge"]["Mission"]["routes"][0]["objectives"][0]["amount"] = 7;
            File.WriteAllText(copy, file.ToString());

            SurvivorJsonFile loaded = SurvivorJsonManager.LoadAndSync(copy,
                ContentCatalogReflection.ReadSurvivorProfiles(null).Select(p => p.SurvivorInfo).ToList(), null, out _);
            SurvivorChallengeJson edited = loaded.AvailableSurvivors["AnalysisEditedBody"].Challenge;

            Assert.Equal("Custom", edited.MissionConfig.Source);
            Assert.Equal(UnlockProviderKind.Custom, edited.MissionConfig.Provider);
            Assert.Equal("MissionV2", edited.Type);
            Assert.Equal(7, edited.MissionConfig.CustomMission.Routes[0].Objectives[0].Amount);
            // In the same load, the unedited entry stays Generated.
            Assert.Equal("Generated", loaded.AvailableSurvivors["AnalysisArcherBody"].Challenge.MissionConfig.Source);
        }
    }
}
