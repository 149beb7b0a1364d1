/*
 * Makes objects see-through while they are inside this trigger. On entry, an object whose tag is
 * listed in Tags has its material saved under its Renderer and replaced with Transparente. On
 * exit, the saved material is put back.
 */
using UnityEngine;
using System.Collections.Generic;

public class PAREDE_BUSH : MonoBehaviour {

	public Material Transparente ;
	public string[] Tags ;
	public Material[] Normal ;
	Dictionary<Renderer, Material> Normais ; // each object's own material, to restore on exit
	
	void Start () {
		
		Normal = new Material[Tags.Length] ;
		Normais = new Dictionary<Renderer, Material>() ;
		
	}
	void Update () {
		
	}
	void OnTriggerEnter(Collider Col){
		
		for(int a = 0 ; a < Tags.Length ; a++){
			
			if(Col.gameObject.tag == Tags[a]){
				if(Col.GetComponent<Renderer>() != null){
					Normal[a] = Col.GetComponent<Renderer>().material ;
					Normais[Col.GetComponent<Renderer>()] = Normal[a] ;
					Col.GetComponent<Renderer>().material = Transparente ;
				}
				// Pushes a past the end, so only the first matching tag is handled.
				a = Tags.Length+1 ;
			}
		}
	}
	void OnTriggerExit(Collider Col){
		for(int a = 0 ; a < Tags.Length ; a++){
			
			if(Col.gameObject.tag == Tags[a]){
				if(Col.GetComponent<Renderer>() != null){
					Col.GetComponent<Renderer>().material = Normais[Col.GetComponent<Renderer>()] ;
					a = Tags.Length+1 ;
				}
			}
		}
	}
}
