/*
 * Tests SurvivorBrowserScrollHelper.EnsureVisible on a hand-built scroll view that each test gets
 * afresh: a root that is both the ScrollRect and its viewport, top-anchored content and twenty
 * 40-unit rows. The asserted numbers imply a 3-unit inset inside each viewport edge: a row below
 * is lifted until its bottom sits at -97, a row above is lowered until its top sits at 97, and a
 * visible row leaves the content and its velocity untouched.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace UniversalSurvivorUnlocks.Tests
{
    [Collection("Plugin")]
    public sealed class BrowserScrollTests
    {
        private readonly RectTransform viewport;
        private readonly RectTransform content;
        private readonly ScrollRect scroll;

        public BrowserScrollTests(PluginFixture plugin)
        {
            // A 400x200 viewport whose content (top-anchored, 20 rows of 40) hangs from its top edge.
            GameObject root = new GameObject("Browser", typeof(RectTransform));
            ((RectTransform)root.transform).sizeDelta = new Vector2(400f, 200f);
            // The root carries the ScrollRect and also serves as its viewport.
            scroll = root.AddComponent<ScrollRect>();
            viewport = (RectTransform)root.transform;
            content = Rect("Content", viewport, new Vector2(0f, 1f), new Vector2(400f, 800f), Vector2.zero);
            for (int i = 0; i < 20; i++)
            {
                Rect("Row " + i, content, new Vector2(0f, 1f), new Vector2(400f, 40f), new Vector2(0f, -40f * i));
            }

            scroll.viewport = viewport;
            scroll.content = content;
            // A nonzero vertical velocity shows whether EnsureVisible stops the scroll: it is
            // zeroed when the content moves and kept when it does not.
            scroll.velocity = new Vector2(0f, 900f);
        }

        private static RectTransform Rect(string name, Transform parent, Vector2 pivot, Vector2 size, Vector2 position)
        {
            // Anchors the rect at its parent's top centre; with pivot (0, 1) its top-left corner
            // sits at the anchored position.
            RectTransform rect = (RectTransform)new GameObject(name, typeof(RectTransform)).transform;
            rect.SetParent(parent, false);
            rect.anchorMin = new Vector2(0.5f, 1f);
            rect.anchorMax = new Vector2(0.5f, 1f);
            rect.pivot = pivot;
            rect.sizeDelta = size;
            rect.anchoredPosition = position;
            return rect;
        }

        [Fact]
        public void RowBelowTheViewportIsScrolledUpToItsBottomInset()
        {
            // Row 9 spans -300..-260 around the viewport's centre; the inset bottom is -97.
            SurvivorBrowserScrollHelper.EnsureVisible((RectTransform)content.GetChild(9), content);

            // Lifting the content by 203 moves the row's bottom from -300 to -97.
            Assert.Equal(203f, content.anchoredPosition.y, 3);
            Assert.Equal(0f, scroll.velocity.y);
            Bounds after = RectTransformUtility.CalculateRelativeRectTransformBounds(viewport, content.GetChild(9));
            Assert.Equal(-97f, after.min.y, 3);
        }

        [Fact]
        public void RowAboveIsAlignedToTheTopAndAVisibleRowLeavesTheContentAlone()
        {
            content.anchoredPosition = new Vector2(0f, 300f);
            SurvivorBrowserScrollHelper.EnsureVisible((RectTransform)content.GetChild(8), content);
            // With the content raised by 300, row 8 spans 80..40, inside the 97 inset on both
            // sides, so nothing moves and the velocity stays 900.
            Assert.Equal(300f, content.anchoredPosition.y, 3);
            Assert.Equal(900f, scroll.velocity.y);

            SurvivorBrowserScrollHelper.EnsureVisible((RectTransform)content.GetChild(2), content);
            // Row 2 spans 320..280, above the view; bringing its top down to 97 takes 223, so the
            // content goes from 300 to 77.
            Assert.Equal(77f, content.anchoredPosition.y, 3);
        }
    }
}
