// Stand-in for Unity's UNET (UnityEngine.Networking), single process in host mode: commands and RPCs are plain calls,
// sync vars plain fields, and the writer and reader really write and read bytes.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine.Networking
{
	[AttributeUsage(AttributeTargets.Field)]
	public class SyncVarAttribute : Attribute
	{
		public string hook;
	}

	[AttributeUsage(AttributeTargets.Method)]
	public class CommandAttribute : Attribute { }

	[AttributeUsage(AttributeTargets.Method)]
	public class ClientRpcAttribute : Attribute { }

	public class NetworkIdentity : Behaviour
	{
		public bool isServer;
		public bool isClient;
		public bool isLocalPlayer;
	}

	public class NetworkBehaviour : MonoBehaviour
	{
		[NonSerialized] uint dirtyBits;

		public bool isServer { get { NetworkIdentity id = GetComponent<NetworkIdentity>(); return id != null && id.isServer; } }
		public bool isClient { get { NetworkIdentity id = GetComponent<NetworkIdentity>(); return id != null && id.isClient; } }
		public bool isLocalPlayer { get { NetworkIdentity id = GetComponent<NetworkIdentity>(); return id != null && id.isLocalPlayer; } }
		protected uint syncVarDirtyBits { get { return dirtyBits; } }

		protected void SetSyncVar<T>(T value, ref T fieldValue, uint dirtyBit)
		{
			fieldValue = value;
			dirtyBits |= dirtyBit;
		}

		public virtual bool OnSerialize(NetworkWriter writer, bool initialState) { return false; }
		public virtual void OnDeserialize(NetworkReader reader, bool initialState) { }
	}

	public class NetworkTransformChild : NetworkBehaviour
	{
		public Transform target;
	}

	public static class NetworkServer
	{
		public static void Spawn(GameObject obj) { }
		public static void Destroy(GameObject obj) { Object.Destroy(obj); }
	}

	public class NetworkManager : MonoBehaviour
	{
		public string networkAddress = "localhost";
		public int networkPort = 7777;
		public List<GameObject> spawnPrefabs = new List<GameObject>();
	}

	public class NetworkLobbyManager : NetworkManager { }

	public class NetworkManagerHUD : MonoBehaviour
	{
		public bool showGUI = true;
	}

	public class NetworkWriter
	{
		MemoryStream stream = new MemoryStream();
		BinaryWriter writer;

		public NetworkWriter() { writer = new BinaryWriter(stream); }

		public void Write(bool value) { writer.Write(value); }
		public void Write(float value) { writer.Write(value); }
		public void WritePackedUInt32(uint value)
		{
			while (value >= 0x80) { writer.Write((byte)(value | 0x80)); value >>= 7; }
			writer.Write((byte)value);
		}
		public byte[] ToArray() { writer.Flush(); return stream.ToArray(); }
	}

	public class NetworkReader
	{
		BinaryReader reader;

		public NetworkReader(byte[] buffer) { reader = new BinaryReader(new MemoryStream(buffer)); }

		public bool ReadBoolean() { return reader.ReadBoolean(); }
		public float ReadSingle() { return reader.ReadSingle(); }
		public uint ReadPackedUInt32()
		{
			uint value = 0;
			for (int shift = 0; ; shift += 7)
			{
				byte b = reader.ReadByte();
				value |= (uint)(b & 0x7f) << shift;
				if (b < 0x80) return value;
			}
		}
	}
}
