// Stand-in for Unity's UNET (UnityEngine.Networking), single process in host mode: commands and RPCs are plain calls,
// sync vars plain fields.
using System;
using System.Collections.Generic;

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
		public bool isServer { get { NetworkIdentity id = GetComponent<NetworkIdentity>(); return id != null && id.isServer; } }
		public bool isClient { get { NetworkIdentity id = GetComponent<NetworkIdentity>(); return id != null && id.isClient; } }
		public bool isLocalPlayer { get { NetworkIdentity id = GetComponent<NetworkIdentity>(); return id != null && id.isLocalPlayer; } }
	}

	public class NetworkTransformChild : NetworkBehaviour
	{
		public Transform target;
	}

	public static class NetworkServer
	{
		/// <summary>
		/// This does nothing in the stub, unlike UNET, which spawns the object on every connected
		/// client.
		/// </summary>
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
}
