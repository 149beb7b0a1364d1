/*
 * Makes the object pulse in size. Start records its scale and sets bounds of plus or minus 0.05 on
 * X, 0.1 on Y and 0.15 on Z. Each frame adds the speeds and reverses an axis once it passes a
 * bound.
 */
using UnityEngine;

public class WaterSize : MonoBehaviour {

	public float SizeX ;
	public float SizeY ;
	public float SizeZ ;
	public float MaxSizeX ;
	public float MaxSizeY ;
	public float MaxSizeZ ;
	public float MinSizeX ;
	public float MinSizeY ;
	public float MinSizeZ ;
	public float SpeedX ;
	public float SpeedY ;
	public float SpeedZ ;
	
	void Start () {
		SizeX = transform.localScale.x ;
		SizeY = transform.localScale.y ;
		SizeZ = transform.localScale.z ;
		MaxSizeX = SizeX + 0.05f ;
		MinSizeX = SizeX - 0.05f ;
		MaxSizeY = SizeY + 0.1f ;
		MinSizeY = SizeY - 0.1f ;
		MaxSizeZ = SizeZ + 0.15f ;
		MinSizeZ = SizeZ - 0.15f ;
	}
	

	void Update () {
		
		SizeX += SpeedX ;
		SizeY += SpeedY ;
		SizeZ += SpeedZ ;
		
		// Bounds are checked after the step, so size overshoots by up to one step. For example,
		// start 1.0 and speed 0.02 give 1.02, 1.04, 1.06, which flips the speed, then 1.04.
		if(SizeX > MaxSizeX){
			SpeedX *= -1 ;
		}
		if(SizeX < MinSizeX){
			SpeedX *= -1 ;
		}
		if(SizeY > MaxSizeY){
			SpeedY *= -1 ;
		}
		if(SizeY < MinSizeY){
			SpeedY *= -1 ;
		}
		if(SizeZ > MaxSizeZ){
			SpeedZ *= -1 ;
		}
		if(SizeZ < MinSizeZ){
			SpeedZ *= -1 ;
		}
		
		transform.localScale = new Vector3(SizeX , SizeY , SizeZ) ;
	}
}
