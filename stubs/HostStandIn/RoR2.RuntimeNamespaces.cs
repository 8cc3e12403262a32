// Stand-in for the game's networking and stats namespaces that runtime files name in using lines.
namespace RoR2.Networking
{
    public partial class NetworkManagerSystem
    {
    }
}

namespace RoR2.Stats
{
    public partial class StatSheet
    {
    }
}
