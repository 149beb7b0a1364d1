/*
 * While Ative, moves Objecto up at Speed units per second until its local Y reaches Max, then down
 * to Min, where it clears Ative. Starting from the bottom, each activation makes one round trip.
 */
using UnityEngine;

public class UpDOwnMovement : MonoBehaviour {

	public GameObject Objecto ;
	public float Max ;
	public float Min ;
	public float Speed ;
	public bool Ative ;
	public bool Direction ;
	void Start () {
		
		Direction = false ;
		
	}
	

	void Update () {
		if(Ative){
			if(Direction == false){
				if(Objecto.transform.localPosition.y < Max){
					Objecto.transform.localPosition += Vector3.up * Speed * Time.deltaTime ;
				}else{
					Direction = !Direction ;
				}
			}else{
				if(Objecto.transform.localPosition.y > Min){
					Objecto.transform.localPosition -= Vector3.up * Speed * Time.deltaTime ;
				}else{
					Direction = !Direction ;
					Ative = false ;
				}
			}
			
			
		}
		
		
	}
}
