/*
 * Trigger zone that changes the temperature of players inside it. Entering marks the player's
 * Player_Status as in a temperature zone, with a multiplier of 1.5 for hot zones or 0.7 for cold
 * ones. Staying moves Temperature toward Temperature_Climax at Speed per second. Leaving clears
 * the zone flag and resets the multiplier to 1.
 */
using UnityEngine;

public class Temperature_HitBox : MonoBehaviour {
    public float Temperature_Climax;
    public float Speed;
    public bool HOT;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    void OnTriggerEnter(Collider Col) {
        if (Col.gameObject.CompareTag("Player")) {
            Col.gameObject.GetComponent<Player_Status>().Temperature_Zone = true;
            if (HOT) {
                Col.gameObject.GetComponent<Player_Status>().Temperature_Multiplier = 1.5f;
            } else {
                Col.gameObject.GetComponent<Player_Status>().Temperature_Multiplier = 0.7f;
            }
        }

    }

    void OnTriggerStay(Collider Col) {
        if (Col.gameObject.CompareTag("Player")) {
            if (HOT) {
                // Hot zones only heat while below the climax; with Speed 2 and climax 40, a player
                // at 39 stops after about half a second, possibly a frame's worth past 40.
                if (Col.GetComponent<Player_Status>().Temperature < Temperature_Climax) {
                    Col.gameObject.GetComponent<Player_Status>().Temperature = Col.gameObject.GetComponent<Player_Status>().Temperature + Speed * Time.deltaTime;
                }
            } else {
                // Cold zones only cool while above the climax.
                if (Col.GetComponent<Player_Status>().Temperature > Temperature_Climax) {
                    if (Col.gameObject.GetComponent<Player_Status>() != null) {
                        // Polar players cool twice as fast, Speed times 2 per second.
                        if (Col.gameObject.GetComponent<Player_Status>().Polar) {
                            Col.gameObject.GetComponent<Player_Status>().Temperature = Col.gameObject.GetComponent<Player_Status>().Temperature - (Speed * 2f) * Time.deltaTime;
                        } else {
                            Col.gameObject.GetComponent<Player_Status>().Temperature = Col.gameObject.GetComponent<Player_Status>().Temperature - (Speed) * Time.deltaTime;
                        }
                    }
                }
            }
        }
    }
    void OnTriggerExit(Collider Col) {
        if (Col.gameObject.CompareTag("Player")) {
            Col.gameObject.GetComponent<Player_Status>().Temperature_Zone = false;
            Col.gameObject.GetComponent<Player_Status>().Temperature_Multiplier = 1f;
        }
    }
}
