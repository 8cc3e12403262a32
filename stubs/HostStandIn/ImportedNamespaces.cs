// Stand-in for host namespaces the plug-in's text files import without using a member: HG, Unity's events and event system, Unity UI, TextMeshPro and the game's UI.
namespace HG
{
    public static partial class ArrayUtils
    {
    }
}

namespace UnityEngine.Events
{
    public partial class UnityEvent
    {
    }
}

namespace UnityEngine.EventSystems
{
    public partial class EventSystem
    {
    }
}

namespace UnityEngine.UI
{
    public partial class Image
    {
    }
}

namespace TMPro
{
    public partial class TextMeshProUGUI
    {
    }
}

namespace RoR2.UI
{
    public partial class HGTextMeshProUGUI
    {
    }
}
