/*
 * Drives the medal notification card by ticking HostLoop in 0.05 s steps and reads its visibility,
 * alpha, position and texts. The first test follows the card of a completed mission. It stays
 * hidden briefly, fades in, holds, fades out and hides again. The second shows that a new medal
 * reuses the same card, resets it and restarts its timing, leaving the view with one child.
 */
using System.Linq;
using RoR2;
using RoR2.UI;
using UnityEngine;
using Xunit;
using static UniversalSurvivorUnlocks.Tests.RuntimeKit;

namespace UniversalSurvivorUnlocks.Tests
{
    [Collection("Plugin")]
    public sealed class MedalCardTests
    {
        public MedalCardTests(PluginFixture plugin)
        {
        }

        private static GameObject Card()
        {
            MissionMedalNotificationView view = Object.FindObjectOfType<MissionMedalNotificationView>();
            // The card is the first child of the view found in the scene.
            return view.transform.GetChild(0).gameObject;
        }

        private static string Title(GameObject card) =>
            card.GetComponentsInChildren<HGTextMeshProUGUI>(true).Single(t => t.gameObject.name == "Medal Title").text;

        private static void Advance(float seconds)
        {
            // Rounds to a whole number of 0.05 s ticks: 0.3 s gives 6 ticks and 4 s gives 80.
            for (int i = 0; i < System.Math.Round(seconds / 0.05f); i++)
            {
                HostLoop.Tick(0.05f);
            }
        }

        [Fact]
        public void HunkEscapeCompletionCardWaitsFadesInHoldsFadesOutAndHides()
        {
            // A player completes HUNK's escape route: its card shows for 5.5 s.
            NetworkUser alice = Player("MedalAlice", "RtCommandoBody");
            // Naming the route "hunk_escape" selects HUNK's escape card, with the title
            // "Recruitment Authorized" and the symbol "★".
            GiveMission("RobHunkBody", Objective("Kill", 1)).Routes[0].Id = "hunk_escape";
            Run.Begin();
            Kill(Body(alice), Monster());
            Finish(alice);
            GameObject card = Card();
            CanvasGroup group = card.GetComponent<CanvasGroup>();

            // The card is still hidden at 0.5 s. At 0.8 s it is mid fade-in, with alpha near 0.5
            // and y between 190 and 193. It is fully shown at 4.8 s, fading at 5.8 s and hidden at
            // 6.3 s.
            Advance(0.5f);
            Assert.False(card.activeSelf);
            Advance(0.3f);
            Assert.True(card.activeSelf);
            Assert.InRange(group.alpha, 0.45f, 0.55f);
            Assert.InRange(card.GetComponent<RectTransform>().anchoredPosition.y, 190f, 193f);
            Advance(4f);
            Assert.Equal(1f, group.alpha);
            Assert.Equal("Recruitment Authorized", Title(card));
            Assert.Equal("★", card.GetComponentsInChildren<HGTextMeshProUGUI>(true).Single(t => t.gameObject.name == "Medal Symbol").text);
            Advance(1f);
            Assert.InRange(group.alpha, 0.01f, 0.7f);
            Advance(0.5f);
            Assert.False(card.activeSelf);
        }

        [Fact]
        public void NewMedalReplacesTheShowingOneAndRestartsItsTiming()
        {
            MissionMedalNotificationManager.Show(new MissionMedalNotification { Title = "Vieja", DurationSeconds = 5f });
            Advance(1.5f);
            GameObject card = Card();
            Assert.True(card.activeSelf);

            // Shown 1.5 s into the first card, the new medal hides that card, resets its alpha to
            // 0 and writes its own title.
            MissionMedalNotificationManager.Show(new MissionMedalNotification { Title = "Nueva", Symbol = "◆", DurationSeconds = 5f });

            Assert.Same(card, Card());
            Assert.False(card.activeSelf);
            Assert.Equal(0f, card.GetComponent<CanvasGroup>().alpha);
            Assert.Equal("Nueva", Title(card));
            Advance(1f);
            Assert.True(card.activeSelf);
            Assert.Equal(1, Object.FindObjectOfType<MissionMedalNotificationView>().transform.childCount);
        }
    }
}
