/*
 * Finds a CharacterMaster's NetworkUser, first through its player controller and then through a
 * lookup by master. It turns that user's NetworkUserId into two prefixed string keys. TryCreate
 * fails when there is no user or no usable id.
 */
using RoR2;

namespace UniversalSurvivorUnlocks
{
    /// <summary>
    /// A player's identity for mission progress. Key tells players apart in this session;
    /// PersistentKey is the same platform id and stays stable across sessions.
    /// </summary>
    public sealed class MissionPlayerIdentity
    {
        public string Key { get; private set; } = "";
        public string PersistentKey { get; private set; } = "";

        public static NetworkUser GetNetworkUser(CharacterMaster master)
        {
            if (master == null)
            {
                return null;
            }

            PlayerCharacterMasterController controller = master.playerCharacterMasterController;
            NetworkUser user = controller != null ? controller.networkUser : null;
            // When the controller gives no user, MissionConnectedPlayerEnumerator is asked to find
            // one for this master.
            return user != null ? user : MissionConnectedPlayerEnumerator.FindNetworkUser(master);
        }

        public static bool TryCreate(NetworkUser user, out MissionPlayerIdentity identity)
        {
            identity = null;
            if (user == null)
            {
                return false;
            }

            NetworkUserId id = user.id;
            // A nonzero numeric id is written as value and subId. For example, value 123 with
            // subId 1 gives "user:123:1" and "platform:123:1". Otherwise the trimmed string id is
            // used.
            string platform = id.value != 0UL
                ? id.value.ToString() + ":" + id.subId.ToString()
                : (id.strValue ?? "").Trim();
            // When neither form is present there is no identity, and the out value stays null.
            if (string.IsNullOrWhiteSpace(platform))
            {
                return false;
            }

            identity = new MissionPlayerIdentity
            {
                Key = "user:" + platform,
                PersistentKey = "platform:" + platform
            };
            return true;
        }

        public static bool TryCreate(CharacterMaster master, out MissionPlayerIdentity identity)
        {
            return TryCreate(GetNetworkUser(master), out identity);
        }
    }
}
