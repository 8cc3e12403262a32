using RoR2;

namespace UniversalSurvivorUnlocks
{
    /// <summary>
    /// A player's identity for mission progress.
    /// </summary>
    public sealed class MissionPlayerIdentity
    {
        public static NetworkUser GetNetworkUser(CharacterMaster master)
        {
            if (master == null)
            {
                return null;
            }

            PlayerCharacterMasterController controller = master.playerCharacterMasterController;
            return controller != null ? controller.networkUser : null;
        }
    }
}
