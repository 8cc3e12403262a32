// Stand-in for the game's drone scrapper, which takes a drone by its network id to turn it into scrap.
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.Networking;

namespace RoR2
{
    public partial class DroneScrapperController : MonoBehaviour
    {
        /// <summary>The drone being scrapped, or null.</summary>
        public GameObject scrappingDrone { get; private set; }

        public int scrappedCount { get; private set; }

        /// <summary>Server: takes the drone with this id. Not inlined, so a patch of it takes effect.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void BeginScrapping(NetworkInstanceId droneId)
        {
            GameObject drone = NetworkServer.FindLocalObject(droneId);
            if (drone != null)
            {
                scrappingDrone = drone;
                scrappedCount++;
            }
        }
    }
}
