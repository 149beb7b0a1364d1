/*
 * Sways the object along local X. Start snaps it to the parent's origin. X then moves 0.1 units
 * per second, reverses past plus or minus 0.15, and keeps the current Y and Z.
 */
using UnityEngine;

public class Fire_Behavior : MonoBehaviour {

	public float X ;
	public bool Move ;
	void Start () {
		
		gameObject.transform.localPosition = new Vector3(0 , 0 ,0) ;
		X = gameObject.transform.localPosition.x ;
		Move = false ;
		
	}
	

	void Update () {
		
		if(Move){
			X -= 0.1f * Time.deltaTime ;
		}else{
			X += 0.1f * Time.deltaTime ;
		}
		if(X > 0.15){
			Move = true ;
		}else if (X < -0.15){
			Move = false ;
		}
		gameObject.transform.localPosition = new Vector3(X , gameObject.transform.localPosition.y ,gameObject.transform.localPosition.z) ;
	}
}
