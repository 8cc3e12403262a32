// Stand-in for Unity's networking layer and R2API's network messages: the host is the server and its own client, so a message sent to clients is written, read back and received here.
using System;
using System.Collections.Generic;
using System.IO;
using R2API.Networking.Interfaces;
using UnityEngine;
using UnityEngine.Networking;

namespace UnityEngine.Networking
{
    public partial class NetworkServer
    {
        /// <summary>The host runs the server.</summary>
        public static bool active { get; set; } = true;
    }

    public partial class NetworkWriter
    {
        private readonly MemoryStream stream = new MemoryStream();
        private readonly BinaryWriter writer;

        public NetworkWriter()
        {
            writer = new BinaryWriter(stream);
        }

        public void Write(string value)
        {
            writer.Write(value != null);
            if (value != null)
            {
                writer.Write(value);
            }
        }

        /// <summary>Writes the object's network id; an object without a NetworkIdentity is written as id 0 and read back as null.</summary>
        public void Write(GameObject value)
        {
            NetworkIdentity identity = value ? value.GetComponent<NetworkIdentity>() : null;
            writer.Write(identity != null ? identity.netId.Value : 0u);
        }

        public void Write(int value) => writer.Write(value);

        public byte[] ToArray()
        {
            writer.Flush();
            return stream.ToArray();
        }
    }

    public partial class NetworkReader
    {
        private readonly BinaryReader reader;

        public NetworkReader(byte[] buffer)
        {
            reader = new BinaryReader(new MemoryStream(buffer));
        }

        public string ReadString() => reader.ReadBoolean() ? reader.ReadString() : null;

        public GameObject ReadGameObject() => NetworkServer.FindLocalObject(new NetworkInstanceId(reader.ReadUInt32()));

        public int ReadInt32() => reader.ReadInt32();
    }
}

namespace RoR2
{
    /// <summary>A connected player's network object.</summary>
    public partial class NetworkUser : MonoBehaviour
    {
        public string userName { get; set; }
    }
}

namespace R2API.Networking
{
    [Flags]
    public enum NetworkDestination : byte
    {
        Clients = 1
    }

    public static partial class NetworkingAPI
    {
        private static readonly Dictionary<int, Type> messageTypes = new Dictionary<int, Type>();

        public static bool RegisterMessageType<TMessage>() where TMessage : INetMessage, new()
        {
            int header = typeof(TMessage).FullName.GetHashCode();
            if (messageTypes.ContainsKey(header))
            {
                return false;
            }

            messageTypes[header] = typeof(TMessage);
            return true;
        }

        /// <summary>Writes the message with its header; sent to clients, the bytes are read back and received here, as this machine is its own client.</summary>
        internal static void Send(INetMessage message, NetworkDestination destination)
        {
            NetworkWriter writer = new NetworkWriter();
            writer.Write(message.GetType().FullName.GetHashCode());
            message.Serialize(writer);
            if ((destination & NetworkDestination.Clients) != 0)
            {
                Receive(writer.ToArray());
            }
        }

        private static void Receive(byte[] bytes)
        {
            NetworkReader reader = new NetworkReader(bytes);
            int header = reader.ReadInt32();
            if (!messageTypes.TryGetValue(header, out Type type))
            {
                Debug.LogError("[R2API.Networking] Received a message of an unregistered type: " + header);
                return;
            }

            INetMessage received = (INetMessage)Activator.CreateInstance(type);
            received.Deserialize(reader);
            received.OnReceived();
        }
    }
}

namespace R2API.Networking.Interfaces
{
    public interface ISerializableObject
    {
        void Serialize(NetworkWriter writer);
        void Deserialize(NetworkReader reader);
    }

    public partial interface INetMessage : ISerializableObject
    {
        void OnReceived();
    }

    public static partial class NetMessageExtensions
    {
        public static void Send(this INetMessage message, NetworkDestination destination) => NetworkingAPI.Send(message, destination);
    }
}
