// Stand-in for Unity's networked object ids and the server's lookup of a local object by id.
using System.Collections.Generic;

namespace UnityEngine.Networking
{
    public partial struct NetworkInstanceId
    {
        public NetworkInstanceId(uint value)
        {
            Value = value;
        }

        public uint Value { get; }

        public override string ToString() => Value.ToString();
    }

    /// <summary>Gives its object a network id when it is made.</summary>
    public partial class NetworkIdentity : Component
    {
        private static uint nextId = 1;

        public NetworkInstanceId netId { get; private set; }

        private void Awake()
        {
            netId = new NetworkInstanceId(nextId++);
            NetworkServer.RegisterLocalObject(this);
        }
    }

    public partial class NetworkServer
    {
        private static readonly Dictionary<uint, NetworkIdentity> localObjects = new Dictionary<uint, NetworkIdentity>();

        internal static void RegisterLocalObject(NetworkIdentity identity) => localObjects[identity.netId.Value] = identity;

        /// <summary>The live object with this id, or null.</summary>
        public static GameObject FindLocalObject(NetworkInstanceId netId)
        {
            return localObjects.TryGetValue(netId.Value, out NetworkIdentity identity) && identity != null ? identity.gameObject : null;
        }
    }
}
