/*
 * Trigger that completes a player's objective when that player enters it while the player's
 * OBJECTIVE equals this hitbox's OBJETIVO_NUMERO.
 */
using UnityEngine;

public class OBJETIVO_HITBOXES : MonoBehaviour {
    public float OBJETIVO_NUMERO;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    void OnTriggerEnter(Collider Col) {
        if (Col.gameObject.tag == "Player")
        {
            if (Col.GetComponent<OBJETIVO_PLAYERS>() != null)
            {
                // OBJECTIVE is an int compared against a float, so a fractional OBJETIVO_NUMERO
                // such as 2.5 never matches.
                if(Col.GetComponent<OBJETIVO_PLAYERS>().OBJECTIVE == OBJETIVO_NUMERO)
                {
                    Col.GetComponent<OBJETIVO_PLAYERS>().OBJ_COMP = true;
                }
            }
        }
    }
}
