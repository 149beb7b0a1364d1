using UnityEngine;
using UnityEngine.Networking;

public class Online_Item : NetworkBehaviour {
	public Transform Self;
	// Use this for initialization
	void Start () {
		Self = this.gameObject.transform;
		// Makes the child transform sync follow this object, when one is attached.
		if (GetComponent<NetworkTransformChild> () != null) {
			GetComponent<NetworkTransformChild> ().target = Self;
		}
			
		}
	
	// Update is called once per frame
	void Update () {
		
	}
}
