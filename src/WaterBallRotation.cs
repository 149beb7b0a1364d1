/*
 * Adds SpeedX, SpeedY and SpeedZ degrees per frame, not per second, to the local Euler angles.
 * Each angle wraps from past 360 to 0 and from below 0 to 360.
 */
using UnityEngine;

public class WaterBallRotation : MonoBehaviour {

	public float X ;
	public float Y ;
	public float Z ;
	public float SpeedX ;
	public float SpeedY ;
	public float SpeedZ ;
	
	void Start () {
		
		
	}
	

	void Update () {
		
		X += SpeedX ;
		Y += SpeedY ;
		Z += SpeedZ ;
		if(X > 360){
			X = 0 ;
		}
		if(X < 0){
			X = 360 ;
		}
		if(Y > 360){
			Y = 0 ;
		}
		if(Y < 0){
			Y = 360 ;
		}
		if(Z > 360){
			Z = 0 ;
		}
		if(Z < 0){
			Z = 360 ;
		}
		
		transform.localEulerAngles = new Vector3 (X , Y , Z) ;
		
	}
}
