/*
 * Mirrors a player's perk state from the server to clients through SyncVars. Each frame the server
 * copies five Perk_List entries and three Perks flags from Perks_Player into the synced fields.
 * Clients copy those fields back into their own Perks_Player, so the server's values overwrite any
 * local change. Both branches run only when an Inventory component is present.
 */
using UnityEngine;
using UnityEngine.Networking;

public class Perks_Online : NetworkBehaviour
{

	[SyncVar] public int PERK_0;
	[SyncVar] public int PERK_1;
	[SyncVar] public int PERK_2;
	[SyncVar] public int PERK_3;
	[SyncVar] public int PERK_4;

	[SyncVar] public bool Perks_Enable_0;
	[SyncVar] public bool Perks_Enable_1;
	[SyncVar] public bool Perks_Enable_2;
	// Use this for initialization
	void Start ()
	{

	}

	// Update is called once per frame
	void Update ()
	{
		if (isServer) {
			if (GetComponent<Inventory> () != null) {
			
				// The fixed indexes require Perk_List to hold at least five entries and Perks at
				// least three.
				PERK_0 = GetComponent<Perks_Player> ().Perk_List [0];
				PERK_1 = GetComponent<Perks_Player> ().Perk_List [1];
				PERK_2 = GetComponent<Perks_Player> ().Perk_List [2];
				PERK_3 = GetComponent<Perks_Player> ().Perk_List [3];
				PERK_4 = GetComponent<Perks_Player> ().Perk_List [4];

				Perks_Enable_0 = GetComponent<Perks_Player> ().Perks [0];
				Perks_Enable_1 = GetComponent<Perks_Player> ().Perks [1];
				Perks_Enable_2 = GetComponent<Perks_Player> ().Perks [2];

			}
		} else {
			if (GetComponent<Inventory> () != null) {

				GetComponent<Perks_Player> ().Perk_List [0] = PERK_0;
				GetComponent<Perks_Player> ().Perk_List [1] = PERK_1;
				GetComponent<Perks_Player> ().Perk_List [2] = PERK_2;
				GetComponent<Perks_Player> ().Perk_List [3] = PERK_3;
				GetComponent<Perks_Player> ().Perk_List [4] = PERK_4;

				GetComponent<Perks_Player> ().Perks [0] = Perks_Enable_0;
				GetComponent<Perks_Player> ().Perks [1] = Perks_Enable_1;
				GetComponent<Perks_Player> ().Perks [2] = Perks_Enable_2;
			}
		}

	}
}
