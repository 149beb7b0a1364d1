using UnityEngine;

public class PAREDE_BUSH : MonoBehaviour {

	public Material Transparente ;
	public string[] Tags ;
	public Material[] Normal ;
	
	void Start () {
		
		Normal = new Material[Tags.Length] ;
		
	}
	void Update () {
		
	}
	void OnTriggerEnter(Collider Col){
		
		for(int a = 0 ; a < Tags.Length ; a++){
			
			if(Col.gameObject.tag == Tags[a]){
				if(Col.GetComponent<Renderer>() != null){
					Normal[a] = Col.GetComponent<Renderer>().material ;
					Col.GetComponent<Renderer>().material = Transparente ;
				}
				a = Tags.Length+1 ;
			}
		}
	}
	void OnTriggerExit(Collider Col){
		for(int a = 0 ; a < Tags.Length ; a++){
			
			if(Col.gameObject.tag == Tags[a]){
				if(Col.GetComponent<Renderer>() != null){
					Col.GetComponent<Renderer>().material = Normal[a] ;
					a = Tags.Length+1 ;
				}
			}
		}
	}
}
