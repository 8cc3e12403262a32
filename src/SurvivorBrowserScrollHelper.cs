/*
 * Finds the ScrollRect above a rows container and shifts its content vertically just enough to
 * bring a given row inside the viewport, keeping a 3-unit margin at the top and bottom and moving
 * nothing when the row already fits.
 */
using UnityEngine;
using UnityEngine.UI;

namespace UniversalSurvivorUnlocks
{
    /// <summary>Scrolls the survivor browser so a selectable row is visible.</summary>
    internal static class SurvivorBrowserScrollHelper
    {
        public static void EnsureVisible(RectTransform row, Transform rowsParent)
        {
            if (row == null || rowsParent == null)
                return;

            // The ScrollRect may sit on the rows container or on any of its ancestors.
            ScrollRect scrollRect = rowsParent.GetComponentInParent<ScrollRect>();
            if (scrollRect == null)
                return;

            // When no viewport is assigned, the ScrollRect's own rect is used as the visible area.
            RectTransform viewport = scrollRect.viewport != null
                ? scrollRect.viewport
                : scrollRect.transform as RectTransform;
            RectTransform content = scrollRect.content;
            if (viewport == null || content == null)
                return;

            // Layout is flushed first so the row's bounds, measured in viewport space on the next
            // line, reflect current positions rather than last frame's.
            Canvas.ForceUpdateCanvases();
            Bounds rowBounds = RectTransformUtility.CalculateRelativeRectTransformBounds(viewport, row);
            Rect viewportRect = viewport.rect;
            float viewportTop = viewportRect.yMax - 3f;
            float viewportBottom = viewportRect.yMin + 3f;
            float delta = 0f;

            // Example: viewport yMax 200 gives a top limit of 197, so a row whose top sits at 210
            // gives delta -13, and content moves down 13 until the row's top lands at 197.
            if (rowBounds.max.y > viewportTop)
                delta = -(rowBounds.max.y - viewportTop);
            else if (rowBounds.min.y < viewportBottom)
                delta = viewportBottom - rowBounds.min.y;

            if (Mathf.Abs(delta) < 0.01f)
                return;

            // Momentum is cleared so inertia does not carry the content away from the position set
            // below.
            scrollRect.StopMovement();
            scrollRect.velocity = Vector2.zero;
            Vector2 pos = content.anchoredPosition;
            pos.y += delta;
            content.anchoredPosition = pos;
            Canvas.ForceUpdateCanvases();
        }
    }
}
