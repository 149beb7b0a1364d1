/*
 * Each frame, enables Col exactly when the Player_Status on Self reports Zone_Use. If Self or its
 * status is missing, Col is left unchanged.
 */
using UnityEngine;

public class SpecialHitbox : MonoBehaviour {

	public GameObject Self;
	public Collider Col;

	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if (Self != null) {
			if (Self.GetComponent<Player_Status> () != null) {
				Col.enabled = Self.GetComponent<Player_Status> ().Zone_Use;
			}
		}
	}
}
