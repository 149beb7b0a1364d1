/*
 * Turns the local player's USE press into a brief active window. Cmd_Call sets the synced Zone on
 * the server. Every instance enables Col while Zone holds and clears it after about 0.2 seconds.
 */
using UnityEngine;
using UnityEngine.Networking;

public class Use_Online_Code : NetworkBehaviour {
	public GameObject PrefabTest;
	public Collider Col;
	public float Timer;
	[SyncVar] public bool Zone;
	// Use this for initialization
	void Start () {
		Timer = 0;
		Zone = false;
		Col.enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
		// Runs before the ownership check, so remote copies also time out their zone.
		Stuff ();
		if (!isLocalPlayer) {
			return;
		}

		if (!GetComponent<Player_Status>().Mounted) {

			if (!GetComponent<Player_Status>().Frozen) {

				if (!GetComponent<Player_Status>().FakeDead) {

					if (!GetComponent<Player_Status>().Aiming) {

						// The press is ignored while mounted, frozen, faking death or aiming, or
						// during Movement_Script's Delay, which a successful press then sets.
						if (Input.GetButtonDown ("USE") && !GetComponent<Movement_Script>().Delay) {

							Cmd_Call ();
							GetComponent<Movement_Script> ().Delay = true;
						}
					}
				}
			}
		}

	}

	void Stuff(){
		Col.enabled = Zone;
		if (Zone) {
			Timer += 1 * Time.deltaTime;
		}

		// At 60 fps, Timer passes 0.2 after about a dozen frames.
		if (Timer > 0.2f) {
			Zone = false;
			Timer = 0;
		}
	}

	[Command]
	void Cmd_Call()
	{
		Zone = true;
	}
}
