// Stand-in for the game's networking namespace that the event hub names in a using line.
namespace RoR2.Networking
{
    public partial class NetworkManagerSystem
    {
    }
}
