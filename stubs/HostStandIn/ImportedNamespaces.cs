// Stand-in for host namespaces the plug-in's text files import without using a member: HG and Unity's events and event system.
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
