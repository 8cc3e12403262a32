/*
 * Checks the analysis built at start for test survivors: the archer body's mission profile, local
 * power, challenge tier and ranked mission-template families, then how community ratings feed the
 * medic's resolved power. Both tests go through static services and the shared
 * CommunityPowerCatalog.Instance.
 */
using System.Linq;
using Xunit;

namespace UniversalSurvivorUnlocks.Tests
{
    [Collection("Plugin")]
    public sealed class AnalysisTests
    {
        public AnalysisTests(PluginFixture plugin)
        {
        }

        [Fact]
        public void StartGivesEachSurvivorProfilePowerTierAndRankedFamilies()
        {
            Assert.True(MissionProfileService.TryGetByBodyName("AnalysisArcherBody", out MissionProfile profile));
            LocalPowerAssessment power = LocalPowerAssessmentService.GetAll().Single(p => p.BodyName == "AnalysisArcherBody");
            Assert.True(ChallengeTierService.TryGetByBodyName("AnalysisArcherBody", out ChallengeTierAssessment tier));
            var families = MissionTemplateCompatibilityService.GetForSurvivor(profile.SurvivorId);

            // The expected id is the text "survivor", a lower-case identifier and the lower-cased
            // body name, joined by colons.
            Assert.Equal("survivor:com.analysistest.archer:analysisarcherbody", profile.SurvivorId);
            Assert.Contains(MissionProfileCapability.Damage, profile.Capabilities);
            Assert.Equal(4, power.AggregateSkillCount);
            Assert.True(power.QuantitativeRawIndex > 0f);
            Assert.InRange(power.LocalPowerScore, 50f, 150f);
            // The tier is checked by its integer value, so any enum member from 1 to 5 passes.
            Assert.InRange((int)tier.ResolvedTier, 1, 5);
            Assert.Equal(16, families.Count);
            // Matching the highest score against the first entry shows the families come back
            // ranked best first.
            Assert.Equal(families.Max(f => f.CompatibilityScore), families[0].CompatibilityScore);
            Assert.Contains("Projectile", families.Single(f => f.Family == MissionTemplateFamily.ProjectileCombat).SupportingSignals);
        }

        [Fact]
        public void CommunityRatingMovesResolvedPowerOnlyWithTwoIndependentGroups()
        {
            MissionProfileService.TryGetByBodyName("AnalysisMedicBody", out MissionProfile profile);
            // Builds an S+ source for the medic; only the source id and its independent group
            // vary.
            CommunityPowerSource Source(string id, string group) => new CommunityPowerSource
            {
                SurvivorId = profile.SurvivorId, SourceId = id, IndependentGroupId = group, Tier = CommunityPowerTier.SPlus
            };

            // Sources go into the shared catalog instance, and nothing in this test removes them.
            CommunityPowerCatalog.Instance.Register(Source("thread-a-1", "thread-a"));
            CommunityPowerCatalog.Instance.Register(Source("thread-a-2", "thread-a"));
            // Both sources so far share group thread-a, so they count as one group: the tier stays
            // Unknown and the resolved score equals the local one.
            LocalPowerAssessment oneThread = LocalPowerAssessmentService.Assess(profile, CommunityPowerCatalog.Instance);
            CommunityPowerCatalog.Instance.Register(Source("thread-b-1", "thread-b"));
            // A source from thread-b makes two groups, which lets the S+ rating lift the resolved
            // score above the local score.
            LocalPowerAssessment twoThreads = LocalPowerAssessmentService.Assess(profile, CommunityPowerCatalog.Instance);

            Assert.Equal(oneThread.LocalPowerScore, oneThread.ResolvedPowerScore);
            Assert.Equal(CommunityPowerTier.Unknown, oneThread.CommunityPowerTier);
            Assert.Equal(CommunityPowerTier.SPlus, twoThreads.CommunityPowerTier);
            Assert.True(twoThreads.ResolvedPowerScore > twoThreads.LocalPowerScore);
        }
    }
}
