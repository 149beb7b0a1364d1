/*
 * Adds Speed degrees per second to Y and spins the object about world Y. With Diferent set it
 * spins about X and keeps its current Y and Z. Start clears Enable, and setting Enable true pauses
 * the applied rotation.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;

public class Constant_Rotation_Itens : MonoBehaviour {

	private float Y ;
	public int Speed ;
	public bool Enable ;
	public bool Diferent ;
	
	void Start () {
		Enable = false ;
	}
	
	void Update () {
		
		Y = Y + Speed * Time.deltaTime ;

		if(Y > 360){
			Y = 1 ;
		}
		if(Diferent == false){
			if(Enable == false){
				gameObject.transform.eulerAngles = new Vector3(0 ,Y, 0) ;
			}
		}else{
			if(Enable == false){
				gameObject.transform.eulerAngles = new Vector3(Y ,gameObject.transform.eulerAngles.y , gameObject.transform.eulerAngles.z) ;
			}
		}
	}
}
