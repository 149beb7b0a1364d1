/*
 * A breakable glass pane. Once other code drops Life below zero, it hides its mesh and collider,
 * spawns the broken-glass object, plays the shatter sound and sets the synced Broken flag once.
 * Starto restores it with Life 8 and destroys the spawned pieces.
 */
using UnityEngine;
using UnityEngine.Networking;

public class GlassBehavior : NetworkBehaviour {
	
	public int Life ;
	public GameObject Self ;
	public GameObject Particles ;
	public GameObject BrokenGlass ;
	[SyncVar] public bool Broken ;
	public AudioSource SomVidro ;
	
	void Start () {

		Self = gameObject ;
		
	}
	
	public void Starto () {
		
		Life = 8 ;
		Broken = false ;
		Self.GetComponent<MeshRenderer>().enabled = true ;
		Self.GetComponent<BoxCollider>().enabled = true ;
		Destroy(BrokenGlass) ;
		NetworkServer.Destroy(BrokenGlass) ;
	}
	
	void Update () {

		if(Life < 0){
			if(Broken == false){
				Self.GetComponent<MeshRenderer>().enabled = false ;
				Self.GetComponent<BoxCollider>().enabled = false ;
				BrokenGlass = Instantiate(Particles ,transform.position , transform.rotation) ;
				if(SomVidro.isPlaying == false){
					SomVidro.Play() ;
				}
				Broken = true ;
				
			}
		}
	}
}
