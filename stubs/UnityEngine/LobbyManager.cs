// Stand-in for the "Network Lobby" sample asset of Unity's asset store: its lobby manager, a NetworkLobbyManager.
using UnityEngine.Networking;

namespace Prototype.NetworkLobby
{
	public class LobbyManager : NetworkLobbyManager { }
}
