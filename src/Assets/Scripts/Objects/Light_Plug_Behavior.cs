using UnityEngine;
using UnityEngine.Networking;

public class Light_Plug_Behavior : NetworkBehaviour {

	[SyncVar]
	public bool Broken;
	public bool Toggle;

	// Update is called once per frame
	void Update () {
		// a lampada so acende ligada e inteira
		Light Lampada = GetComponentInChildren<Light> ();
		if (Lampada != null) {
			Lampada.enabled = Toggle && !Broken;
		}
	}

	public void Sound () {
		if (GetComponent<AudioSource> () != null) {
			GetComponent<AudioSource> ().Play ();
		}
	}
}
