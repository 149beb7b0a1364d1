/*
 * Sets up a networked player according to who owns it. Copies controlled by other clients are
 * switched to AI-driven movement and lose their HUD, while the local player's HUD is fetched.
 * Gamu_Starto starts each gameplay component that is present. Find reparents a named scene object
 * under this player.
 */
using UnityEngine;
using UnityEngine.Networking;

public class Online_Player : NetworkBehaviour {
	[SyncVar] public bool NET;
	[SyncVar] public bool Playing;
	// Use this for initialization

	void Start () {
		if (isLocalPlayer == false) {
			GetComponent<Movement_Script> ().IA = true;
			if (GetComponent<Hud_PlayerBehavior> () != null) {
				GetComponent<Hud_PlayerBehavior> ().enabled = false;
			}


		} 

		if (isLocalPlayer) 
		{
			if (GetComponent<Hud_PlayerBehavior> () != null) {
				GetComponent<Hud_PlayerBehavior> ().GetHud ();
			}

		}
	}

	public void Gamu_Starto()
	{
		if (GetComponent<Player_Status> () != null) {
			GetComponent<Player_Status> ().Starto ();
		}
		if (GetComponent<Movement_Script> () != null) {
			GetComponent<Movement_Script> ().Starto ();
		}
		if (GetComponent<Inventory> () != null) {
			GetComponent<Inventory> ().Starto ();
		}
		if (GetComponent<Hud_PlayerBehavior> () != null) {
			GetComponent<Hud_PlayerBehavior> ().Starto ();
		}
		if (GetComponent<Perks_Player> () != null) {
			GetComponent<Perks_Player> ().Starto ();
		}
	}

	public void Find(string Name)
	{
		GetComponent<NetworkIdentity> ().gameObject.transform.FindChild (Name);
		// GameObject.Find searches the whole scene. If no object has that name, Fake is null and
		// the next line throws.
		GameObject Fake = GameObject.Find (Name);

		Fake.transform.SetParent (this.gameObject.transform);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
