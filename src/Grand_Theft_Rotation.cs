/*
 * Turns the object about world Y at 30 degrees per second from zero, wrapping to 0 past 360.
 */
using UnityEngine;

public class Grand_Theft_Rotation : MonoBehaviour {

	private float Y ;
	void Start () {
		
		Y = 0 ;
		gameObject.transform.eulerAngles = new Vector3(0, 0 , 0) ;
		
	}
	void Update () {
		
		Y += 30 * Time.deltaTime ;
		if(Y > 360){
			Y = 0 ;
		}
		
		gameObject.transform.eulerAngles = new Vector3(0, Y , 0) ;
		
	}
}
