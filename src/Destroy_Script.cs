/*
 * Destroys the object Time seconds after a call, and every Update issues that call.
 */
using UnityEngine;
using UnityEngine.Networking;

public class Destroy_Script : NetworkBehaviour {
	
	public float Time ;
	void Start () {
	}
	void Update () {
		
		Destroy(gameObject , Time) ;
		
	}
}
