// Stand-in for Unity's UI (canvas, rect transforms, images, scroll rects), TextMeshPro text and the game's HG text: plain data, with the rect and bounds arithmetic the plug-in reads.

using System.Linq;

namespace UnityEngine
{
    public partial class Object
    {
        /// <summary>The first live, active behaviour of the type (the stand-in searches the behaviours the host ticks).</summary>
        public static T FindObjectOfType<T>() where T : Object
        {
            return HostLoop.behaviours.OfType<T>().FirstOrDefault(b => b && ((Component)(Object)b).gameObject.activeInHierarchy);
        }
    }

    public partial struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 zero => new Vector2(0f, 0f);
    }

    public partial struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color white => new Color(1f, 1f, 1f, 1f);
    }

    public partial struct Rect
    {
        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }

        public float x { get; set; }
        public float y { get; set; }
        public float width { get; set; }
        public float height { get; set; }
        public float xMin => x;
        public float yMin => y;
        public float xMax => x + width;
        public float yMax => y + height;
    }

    public partial struct Bounds
    {
        public Bounds(Vector3 center, Vector3 size)
        {
            this.center = center;
            extents = size * 0.5f;
        }

        public Vector3 center { get; set; }
        public Vector3 extents { get; set; }
        public Vector3 min => center - extents;
        public Vector3 max => center + extents;

        public void SetMinMax(Vector3 min, Vector3 max)
        {
            extents = (max - min) * 0.5f;
            center = min + extents;
        }
    }

    public enum RenderMode
    {
        ScreenSpaceOverlay
    }

    /// <summary>A UI rectangle: size and position from its anchors, pivot and offsets within the parent's rectangle.</summary>
    public partial class RectTransform : Transform
    {
        public Vector2 anchorMin { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 anchorMax { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 pivot { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 sizeDelta { get; set; } = new Vector2(100f, 100f);
        public Vector2 anchoredPosition { get; set; }

        private Rect ParentRect => parent is RectTransform p ? p.rect : new Rect(0f, 0f, 0f, 0f);

        /// <summary>The rectangle in its own space, with the pivot at the origin.</summary>
        public Rect rect
        {
            get
            {
                Rect p = ParentRect;
                float width = sizeDelta.x + (anchorMax.x - anchorMin.x) * p.width;
                float height = sizeDelta.y + (anchorMax.y - anchorMin.y) * p.height;
                return new Rect(-pivot.x * width, -pivot.y * height, width, height);
            }
        }

        /// <summary>Where the pivot sits in the parent's space.</summary>
        internal Vector2 LocalPivotPosition
        {
            get
            {
                Rect p = ParentRect;
                float ax = anchorMin.x + (anchorMax.x - anchorMin.x) * pivot.x;
                float ay = anchorMin.y + (anchorMax.y - anchorMin.y) * pivot.y;
                return new Vector2(p.xMin + ax * p.width + anchoredPosition.x, p.yMin + ay * p.height + anchoredPosition.y);
            }
        }

        /// <summary>The pivot's position summed up the rect hierarchy (no rotation or scale in the stand-in).</summary>
        internal Vector2 CanvasPosition
        {
            get
            {
                Vector2 own = LocalPivotPosition;
                if (parent is RectTransform p)
                {
                    Vector2 up = p.CanvasPosition;
                    return new Vector2(own.x + up.x, own.y + up.y);
                }

                return own;
            }
        }
    }

    public static partial class RectTransformUtility
    {
        /// <summary>The box around the child's rectangle and its descendants' rectangles, in the root's space.</summary>
        public static Bounds CalculateRelativeRectTransformBounds(Transform root, Transform child)
        {
            RectTransform[] rects = child.gameObject.GetComponentsInChildren<RectTransform>(false);
            if (rects.Length == 0)
            {
                return new Bounds(Vector3.zero, Vector3.zero);
            }

            Vector2 origin = root is RectTransform r ? r.CanvasPosition : Vector2.zero;
            float minX = float.MaxValue, minY = float.MaxValue, maxX = float.MinValue, maxY = float.MinValue;
            foreach (RectTransform rt in rects)
            {
                Vector2 at = rt.CanvasPosition;
                Rect own = rt.rect;
                minX = Mathf.Min(minX, at.x - origin.x + own.xMin);
                minY = Mathf.Min(minY, at.y - origin.y + own.yMin);
                maxX = Mathf.Max(maxX, at.x - origin.x + own.xMax);
                maxY = Mathf.Max(maxY, at.y - origin.y + own.yMax);
            }

            Bounds bounds = new Bounds();
            bounds.SetMinMax(new Vector3(minX, minY, 0f), new Vector3(maxX, maxY, 0f));
            return bounds;
        }
    }

    public partial class Canvas : Behaviour
    {
        public RenderMode renderMode { get; set; }
        public bool overrideSorting { get; set; }
        public int sortingOrder { get; set; }
        public bool pixelPerfect { get; set; }

        /// <summary>The stand-in lays rectangles out when read, so there is nothing pending to flush.</summary>
        public static void ForceUpdateCanvases()
        {
        }
    }

    public sealed partial class CanvasGroup : Behaviour
    {
        public float alpha { get; set; } = 1f;
        public bool interactable { get; set; } = true;
        public bool blocksRaycasts { get; set; } = true;
    }

    public sealed partial class CanvasRenderer : Component
    {
    }
}

namespace UnityEngine.UI
{
    public partial class CanvasScaler : Behaviour
    {
        public enum ScaleMode
        {
            ScaleWithScreenSize = 1
        }

        public enum ScreenMatchMode
        {
            MatchWidthOrHeight
        }

        public ScaleMode uiScaleMode { get; set; }
        public Vector2 referenceResolution { get; set; }
        public ScreenMatchMode screenMatchMode { get; set; }
        public float matchWidthOrHeight { get; set; }
    }

    public abstract partial class Graphic : MonoBehaviour
    {
        public Color color { get; set; } = Color.white;
        public bool raycastTarget { get; set; } = true;
    }

    public partial class Image : Graphic
    {
    }

    /// <summary>Scrolls its content inside its viewport; the stand-in keeps the content's offset and the inertia velocity.</summary>
    public partial class ScrollRect : MonoBehaviour
    {
        public RectTransform viewport { get; set; }
        public RectTransform content { get; set; }
        public Vector2 velocity { get; set; }

        public void StopMovement()
        {
            velocity = Vector2.zero;
        }
    }
}

namespace TMPro
{
    /// <summary>
    /// Left and Center are 0 and 1 here, while TextMeshPro's own values combine horizontal and
    /// vertical alignment flags, so numbers cast to this enum differ.
    /// </summary>
    public enum TextAlignmentOptions
    {
        Left,
        Center
    }

    public enum FontStyles
    {
        Normal = 0,
        Bold = 1
    }

    public enum TextOverflowModes
    {
        Ellipsis = 1
    }

    public partial class TextMeshProUGUI : UnityEngine.UI.Graphic
    {
        public string text { get; set; } = string.Empty;
        public float fontSize { get; set; } = 36f;
        public FontStyles fontStyle { get; set; }
        public TextAlignmentOptions alignment { get; set; }
        public bool enableAutoSizing { get; set; }
        public bool enableWordWrapping { get; set; } = true;
        public TextOverflowModes overflowMode { get; set; }
    }
}

namespace RoR2.UI
{
    public partial class HGTextMeshProUGUI : TMPro.TextMeshProUGUI
    {
    }
}
