/*
 * Turns the synced Shooting flag into a one-shot trigger. While Enable is set, a true Shooting is
 * passed on to whichever gun, extinguisher or trap components exist on this object.
 */
using UnityEngine;
using UnityEngine.Networking;

public class OnlineShooting : NetworkBehaviour {
	[SyncVar] public bool Shooting;
	[SyncVar] public bool Enable;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

		if (Enable) {
			if (Shooting == true) {
				if (GetComponent<Gun_Behavior> () != null) {
					GetComponent<Gun_Behavior> ().Shooting = true;
				}

				if (GetComponent<Extintor_Behavior> () != null) {
					GetComponent<Extintor_Behavior> ().Shooting = true;
				}

				if (GetComponent<Trap_Place> () != null) {
					GetComponent<Trap_Place> ().Shooting = true;
				}

				// Clearing the flag here means each raise fires only once.
				Shooting = false;
			}
		}




	}
}
