/*
 * Turns the local Z angle by Speed degrees per second, up when Positive and down otherwise. It
 * wraps within 0 to 360 and makes a negative Zed positive first.
 */
using UnityEngine;

public class ZedRotation : MonoBehaviour {

	public float Zed ;
	public float Speed ;
	public bool Positive ;
	void Start () {
		
		
	}
	
	void Update () {

		if(Zed < 0){
			Zed = Zed * -1 ;
		}
		
		if(Positive){
			Zed += Speed * Time.deltaTime ;
			
			if(Zed > 360){
				Zed = 0 ;
			}
		}else{
			Zed -= Speed * Time.deltaTime ;
			
			if(Zed < 0){
				Zed = 360 ;
			}
		}
		transform.localEulerAngles = new Vector3(transform.localEulerAngles.x , transform.localEulerAngles.y , Zed) ;
		
	}
}
