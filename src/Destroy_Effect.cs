/*
 * Shrinks an object away and then destroys it. Once Active, each axis loses a fifth of its
 * starting scale per second, so a scale of 2 loses 0.4 a second and reaches zero in about five
 * seconds. With Auto set, Active turns on after Time_Limit_Auto seconds and the object is
 * unparented. When all axes are below Size_Limit, it calls Spawn_On_Destroy.Destroy if present,
 * then destroys itself.
 */
using UnityEngine;

public class Destroy_Effect : MonoBehaviour {

	public bool Active ;
	public bool Auto ;
	public float Size_Limit ;
	private float Timer ;
	public int Time_Limit_Auto ;
	private float X ;
	private float Y ;
	private float Z ;
	
	// Use this for initialization
	void Start () {
		
		X = gameObject.transform.localScale.x / 5 ;
		Y = gameObject.transform.localScale.y / 5 ;
		Z = gameObject.transform.localScale.z / 5 ;
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if(Auto){
			Timer = Timer + 1 * Time.deltaTime ;
		}
		if(Timer > Time_Limit_Auto){
			Active = true ;
			Auto = false ;
			Timer = 0 ;
			if(gameObject.transform.parent != null){
				gameObject.transform.parent = null ;
			}
		}
		
		// An axis that has gone negative stops shrinking, so it does not keep decreasing while the
		// other axes catch up.
		if(gameObject.transform.localScale.x < 0){ X = 0 ; }
		if(gameObject.transform.localScale.y < 0){ Y = 0 ; }
		if(gameObject.transform.localScale.z < 0){ Z = 0 ; }
		
		if(Active){
			gameObject.transform.localScale -= new Vector3(X, Y, Z) * Time.deltaTime ;
		}
		
		if(gameObject.transform.localScale.x < Size_Limit){
		if(gameObject.transform.localScale.y < Size_Limit){
		if(gameObject.transform.localScale.z < Size_Limit){
			if(gameObject.GetComponent<Spawn_On_Destroy>() != null){
				gameObject.GetComponent<Spawn_On_Destroy>().Destroy() ;
			}
			Destroy(gameObject);
		}}}
		
	}
}
