/*
 * F12 toggles SET, and every frame SET is copied to this object's NetworkManagerHUD showGUI; the
 * HUD starts shown.
 */
using UnityEngine;
using UnityEngine.Networking;

public class ONLINE_HUD_NETOWORKBEHAVIOR : MonoBehaviour {
	public bool SET;

	void Start () {
		SET = true;
	}
		
	void Update () {
		if (Input.GetKeyDown (KeyCode.F12)) {
			SET = !SET;
		}

		if (SET) {
			this.GetComponent<NetworkManagerHUD> ().showGUI = true;
		} 
		else 
		{
			this.GetComponent<NetworkManagerHUD> ().showGUI = false;
		}
	}
}
