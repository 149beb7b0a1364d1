/*
 * Registers each List_Itens prefab in the LobbyManager's spawnPrefabs at start, so the network can
 * spawn them.
 */
using UnityEngine;
using UnityEngine.Networking;
using Prototype.NetworkLobby;

public class Server_Spawn_List : MonoBehaviour {
	public GameObject [] List_Itens;
		

	void Start () {

		for (int i = 0; i < List_Itens.Length; i++) {
			
			GetComponent<LobbyManager> ().spawnPrefabs.Add (List_Itens[i]);


		}
	}
		

	void Update () {
		
	}
}
