using UnityEngine;

public class FOG_ENABLER : MonoBehaviour {

	
	// Use this for initialization
	void Start () {

		// Shows the mesh at start whatever its enabled state in the scene.
		gameObject.GetComponent<MeshRenderer>().enabled = true ;
		
	}
	
	// Update is called once per frame
	void Update () {
		

		
	}
}
