/*
 * A trigger zone that restores players and clears items. A dead player entering it is set alive
 * and breathing, with 1 hit point and 1 oxygen. Cmd_Revive then repeats this on the server. A
 * living player gets the same values and has its Inventory items destroyed. Where the player's
 * identity is the server, both cases call DeadIventory and clear Drop_Dead. Every Player-tagged
 * collider also loses any child carrying Item_PickUp, and objects tagged ITEM are destroyed.
 */
using UnityEngine;
using UnityEngine.Networking;


public class REVIVE_LOBBY : NetworkBehaviour {
	/// <summary>
	/// Rebuilt on each Player entry to hold that collider's direct children.
	/// </summary>
	public GameObject []ITENS;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    private void OnTriggerEnter(Collider Col)
    {
        if (Col.CompareTag("Player"))
        {
            if (Col.GetComponent<Player_Status>() != null)
            {
                // Both branches need a NetworkIdentity, which tells whether this side is the
                // server.
                if (Col.GetComponent<NetworkIdentity>() != null) {
                    //To Ressurrect a Dead Player.
                    if (Col.GetComponent<Player_Status>().Dead)
                    {
                        Col.GetComponent<Player_Status>().Hit_Point = 1;
                        Col.GetComponent<Player_Status>().Dead = false;
                        Col.GetComponent<Player_Status>().Breathing = true;
                        Col.GetComponent<Player_Status>().Oxigem = 1;
                        if (Col.GetComponent<NetworkIdentity>().isServer)
                        {
                          Col.GetComponent<Inventory>().DeadIventory();
                            Col.GetComponent<Inventory>().Drop_Dead = false;
                        }


                        if (Col.gameObject != null)
                        {
                            // The changes above apply at once on this side; the command asks the
                            // server to apply them as well.
                            Cmd_Revive(Col.gameObject);
                        }
                    }
                    else
                    {
                        //Refils All.
                        Col.GetComponent<Player_Status>().Hit_Point = 1;
                        Col.GetComponent<Player_Status>().Dead = false;
                        Col.GetComponent<Player_Status>().Breathing = true;
                        Col.GetComponent<Player_Status>().Oxigem = 1;
                        // Each Inventory slot is destroyed both as a networked object and locally.
                        // The array keeps its length.
                        for (int i = 0; i < Col.GetComponent<Inventory>().Itens.Length; i++)
                        {
                            NetworkServer.Destroy(Col.GetComponent<Inventory>().Itens[i]);
                            Destroy(Col.GetComponent<Inventory>().Itens[i]);
                        }
                        if (Col.GetComponent<NetworkIdentity>().isServer)
                        {
                            Col.GetComponent<Inventory>().DeadIventory();
                            Col.GetComponent<Inventory>().Drop_Dead = false;
                        }
                    }
                }
            }

            // GetChild reaches one level only, so grandchildren are never checked.
            ITENS =  new GameObject[Col.transform.childCount];
            for (int i = 0; i < ITENS.Length; i++)
            {
                ITENS[i] = Col.transform.GetChild(i).gameObject;
                if (ITENS[i].GetComponent<Item_PickUp>() != null)
                {
                    Destroy(ITENS[i]);
                    NetworkServer.Destroy(ITENS[i]);
                }
            }
        }

        if (Col.CompareTag("ITEM")) {
            NetworkServer.Destroy(Col.gameObject);
            Destroy(Col.gameObject);
        }
    }

    [Command]
    void Cmd_Revive(GameObject Col)
    {
        // The server re-checks the GameObject it receives. A wrong tag, missing status or living
        // player returns without any change.
        if (Col == null || !Col.CompareTag("Player"))
        {
            return;
        }
        Player_Status Status = Col.GetComponent<Player_Status>();
        if (Status == null || !Status.Dead)
        {
            return;
        }
        Collider Zone = GetComponent<Collider>();
        Collider Target = Col.GetComponent<Collider>();
        // A player whose collider bounds no longer overlap the zone's bounds is refused, so only
        // players still inside the zone are revived.
        if (Zone == null || Target == null || !Zone.bounds.Intersects(Target.bounds))
        {
            return;
        }
        Col.GetComponent<Player_Status>().Hit_Point = 1;
        Col.GetComponent<Player_Status>().Dead = false;
        Col.GetComponent<Player_Status>().Breathing = true;
        Col.GetComponent<Player_Status>().Oxigem = 1;
    }
}
