// Stand-in for the game's drone scrapper, which takes a drone by its network id and turns it into scrap.
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.Networking;

namespace RoR2
{
    public partial class DroneScrapperController : MonoBehaviour
    {
        public int scrappedCount { get; private set; }

        /// <summary>Server: the drone with this id is taken and destroyed. Not inlined, so a patch of it takes effect.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void BeginScrapping(NetworkInstanceId droneId)
        {
            GameObject drone = NetworkServer.FindLocalObject(droneId);
            if (drone != null)
            {
                scrappedCount++;
                Object.Destroy(drone);
            }
        }
    }
}
