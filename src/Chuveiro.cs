/*
 * Applies the Active flag to a shower on every frame, and Toggle_Behavior flips that flag. When
 * on, the water particles loop and play, the box collider is enabled, the handle sits at zero
 * rotation and the sound plays. When off, the collider is disabled, the handle turns to -90 on Z
 * and the sound stops.
 */
using UnityEngine;

public class Chuveiro : MonoBehaviour {

	public bool Active ;
	public GameObject Agua ;
	public GameObject Colider ;
	public GameObject Toggle ;
	public AudioSource Som ;
	
	void Start () {
		
	}
	

	void Update () {
		
		if(Active){
			if(Agua != null){
				Agua.GetComponent<ParticleSystem>().loop = true ;
				if(Agua.GetComponent<ParticleSystem>().isPlaying == false){
					Agua.GetComponent<ParticleSystem>().Play() ;
				}
			}
			if(Colider != null){
				Colider.GetComponent<BoxCollider>().enabled = true ;
			}
			if(Toggle != null){
				Toggle.transform.localEulerAngles = new Vector3(0 , 0, 0) ;
			}
			if(Som.isPlaying == false){
				Som.Play() ;
			}	
		}else{
			if(Agua != null){
				// Only looping is cleared, so particles already emitted finish their lifetime
				// instead of vanishing at once.
				Agua.GetComponent<ParticleSystem>().loop = false ;
			}
			if(Colider != null){
				Colider.GetComponent<BoxCollider>().enabled = false ;
			}
			if(Toggle != null){
				Toggle.transform.localEulerAngles = new Vector3(0 , 0, -90) ;
			}	
			if(Som.isPlaying == true){
				Som.Stop() ;
			}
		}
		
		
	}
}
