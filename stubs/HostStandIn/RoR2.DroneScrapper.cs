// Stand-in for the game's drone scrapper, which takes a drone by its network id to turn it into scrap.
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.Networking;

namespace RoR2
{
    public partial class DroneScrapperController : MonoBehaviour
    {
        /// <summary>Server: takes the drone with this id (turning it into scrap is engine work nothing reads). Not inlined, so a patch of it takes effect.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void BeginScrapping(NetworkInstanceId droneId)
        {
        }
    }
}
