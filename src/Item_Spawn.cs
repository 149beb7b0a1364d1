using UnityEngine;
using UnityEngine.Networking;

public class Item_Spawn : NetworkBehaviour {

	// coloca um item novo neste ponto para a proxima rodada
	[Command]
	public void Cmd_SpawnItem () {
		GameObject[] Itens = Camera.main.GetComponent<Inventory_Icons> ().ITEM_PICKUP;
		if (Itens.Length > 0) {
			GameObject Item = Instantiate (Itens [Random.Range (0, Itens.Length)], transform.position, transform.rotation) as GameObject;
			NetworkServer.Spawn (Item);
		}
	}
}
