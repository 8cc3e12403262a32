// Stand-in for the networking namespaces the plug-in's UI files name in using lines (the networking types themselves come from the networking stand-in).
namespace R2API.Networking
{
    public static partial class NetworkingAPI
    {
    }
}

namespace R2API.Networking.Interfaces
{
    public partial interface INetMessage
    {
    }
}
