// Stand-in for Unity's networking server flag: this machine is the host.
namespace UnityEngine.Networking
{
    public partial class NetworkServer
    {
        public static bool active { get; set; } = true;
    }
}
