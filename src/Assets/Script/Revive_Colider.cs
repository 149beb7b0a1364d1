/*
 * Revives dead players that touch this trigger, except the object stored in Self, which is taken
 * from AREA_STUN.
 */
using UnityEngine;

public class Revive_Colider : MonoBehaviour {
    public GameObject Self;
	// Use this for initialization
	void Start () {
        // Needs an AREA_STUN component on this same object.
        Self = gameObject.GetComponent<AREA_STUN>().Self;

	}

    // Update is called once per frame
    void Update() {

    }
    void OnTriggerEnter(Collider Col)
    {
        if (Col.gameObject.tag == "Player")
        {
            // Excludes Self, so the AREA_STUN owner never revives itself.
            if (Col.gameObject != Self)
            {
                if (Col.GetComponent<Player_Status>() != null)
                {
                    if (Col.GetComponent<Player_Status>().Dead == true)
                    {
                        // A player can be revived only once, unless Undiable is set, which allows
                        // repeated revives.
                        if (Col.GetComponent<Player_Status>().Revive == false || Col.GetComponent<Player_Status>().Undiable == true)
                        {
                            // A revived player comes back with a single hit point.
                            Col.GetComponent<Player_Status>().Hit_Point = 1;
                            Col.GetComponent<Player_Status>().Dead = false;
                            Col.GetComponent<Player_Status>().Revive = true;
                        }
                    }

                }
            }
        }
    }
}
