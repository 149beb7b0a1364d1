/*
 * Sets the object active at start and again every frame.
 */
using UnityEngine;

public class Fire_Player_Special_Script : MonoBehaviour {


	void Start () {
		gameObject.SetActive(true);
	}
	

	void Update () {

		gameObject.SetActive(true) ;
		
	}
}
