/*
 * Gives every Player-tagged object a random objective index from 0 to List_Objetivos.Length - 1
 * and replaces it once that player asks for a new one. Start and Starto assign objectives to the
 * cached player array, which Start also hands to the Perks component. Update polls each player's
 * OBJETIVO_PLAYERS for New_Objective, rolls a different index, clears the completion and effect
 * flags and grants XP.
 */
using UnityEngine;
using UnityEngine.Networking;

public class OBJETIVOS : NetworkBehaviour {
    public string[] List_Objetivos;
    public bool NET;
    public GameObject[] Players;
    // Use this for initialization
    void Start () {
        // The list is captured once here, so unless NET is set, players that appear later are
        // never seen by Update.
        Players = GameObject.FindGameObjectsWithTag("Player");
        GetComponent<Perks>().Players = Players;
        for (int i = 0; i < Players.Length; i++) {
            // Random.Range with int arguments excludes the maximum, so with 4 objectives this
            // yields 0 to 3.
            int Random_Number = Random.Range(0, List_Objetivos.Length);
            if (Players[i].GetComponent<OBJETIVO_PLAYERS>() != null) {
                Players[i].GetComponent<OBJETIVO_PLAYERS>().OBJECTIVE = Random_Number;
            }
        }
	}
    /// <summary>
    /// Re-rolls every cached player's objective without clearing flags or granting XP, and the new
    /// index may equal the old one.
    /// </summary>
    public void Starto() {
        for (int i = 0; i < Players.Length; i++) {
            int Random_Number = Random.Range(0, List_Objetivos.Length);
            if (Players[i].GetComponent<OBJETIVO_PLAYERS>() != null) {
                Players[i].GetComponent<OBJETIVO_PLAYERS>().OBJECTIVE = Random_Number;
            }
        }
    }
	// Update is called once per frame
	void Update () {
        // With NET set the player list is rebuilt every frame so players joining over the network
        // are included.
        if (NET)
        {
            Players = GameObject.FindGameObjectsWithTag("Player");
        }
		for(int i = 0; i < Players.Length; i++)
        {
            if (Players[i].GetComponent<OBJETIVO_PLAYERS>() != null)
            {
                if (Players[i].GetComponent<OBJETIVO_PLAYERS>().New_Objective)
                {
                    int CURRENT = Players[i].GetComponent<OBJETIVO_PLAYERS>().OBJECTIVE;
                    int Random_Number = Random.Range(0, List_Objetivos.Length);
                    // A roll equal to the current objective is dropped and retried next frame, so
                    // the new objective differs from the old one; with a single entry every roll
                    // is 0, so a player already on 0 keeps waiting.
                    if(Random_Number != CURRENT)
                        {
                        Players[i].GetComponent<OBJETIVO_PLAYERS>().New_Objective = false;
                        Players[i].GetComponent<OBJETIVO_PLAYERS>().OBJ_COMP = false;
                        Players[i].GetComponent<OBJETIVO_PLAYERS>().Explosion = false;
                        Players[i].GetComponent<OBJETIVO_PLAYERS>().OBJECTIVE = Random_Number;
                        // The reward is 5 plus Level without Extra_XP, or 10 plus Level with it;
                        // at level 3 that is 8 or 13 XP.
                        if (!Players[i].GetComponent<Player_Status>().Extra_XP)
                        {
                            Players[i].GetComponent<Perks_Player>().XP_Points = Players[i].GetComponent<Perks_Player>().XP_Points + (5 + Players[i].GetComponent<Perks_Player>().Level);
                        }else
                        {
                          
                                Players[i].GetComponent<Perks_Player>().XP_Points = Players[i].GetComponent<Perks_Player>().XP_Points + (10 + Players[i].GetComponent<Perks_Player>().Level);
                        }
                     }
                }
            }
        }
    }

}
