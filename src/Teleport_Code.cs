/*
 * Moves anything entering the trigger to height zero and keeps its X and Z.
 */
using UnityEngine;

public class Teleport_Code : MonoBehaviour {

	
	void Start () {
		
		
	}
	
	void Update () {
		
		
	}

	void OnTriggerEnter(Collider Col){
		
		Col.transform.position = new Vector3(Col.transform.position.x , 0 , Col.transform.position.z) ;
		
	}
}
