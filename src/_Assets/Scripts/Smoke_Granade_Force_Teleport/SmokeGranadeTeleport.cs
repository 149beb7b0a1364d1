/*
 * After about 0.1 seconds, links the Stun area to Player, lifts Player 10 units and sets its
 * gravity to 1; about four seconds later it restores the player's StartGravity. Timer and
 * GravityTimer accumulate Time.deltaTime, and Enable moves the script from the first phase to the
 * second.
 */
using UnityEngine;
using UnityEngine.Networking;

public class SmokeGranadeTeleport : NetworkBehaviour {
    public GameObject Player;
    public GameObject Stun;
    float Timer;
    float GravityTimer;
    bool Enable;
    public bool Gravity_Resset;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        if (!Enable) {
            // Enable is set right after, so the lift and stun link happen once.
            if (Timer > 0.1f) {
                if (Stun != null) {
                    if (Stun.GetComponent<AREA_STUN>() != null) {
                        Stun.GetComponent<AREA_STUN>().Self = Player;
                    }
                }
                if (Player != null) {
                    Player.transform.position = Player.transform.position + new Vector3(0f, 10f, 0f);
                    Player.GetComponent<Movement_Script>().Gravity = 1;
                }
                Enable = true;
            } else {
                Timer = Timer + 1f * Time.deltaTime;
            }
        } else {
            if (Gravity_Resset) {
                if (Player != null) {
                    // Once Gravity_Resset is true this runs every frame, so StartGravity keeps
                    // overwriting other gravity changes while this object exists.
                    Player.GetComponent<Movement_Script>().Gravity = Player.GetComponent<Movement_Script>().StartGravity;
                }
            } else {
                GravityTimer = GravityTimer + 1f * Time.deltaTime;
                if (GravityTimer > 4f) {
                    Gravity_Resset = true;
                }
            }
        }
	}
}
