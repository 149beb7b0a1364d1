/*
 * A water volume or water balloon driven by triggers. Entry spawns a Splash, limited to once a
 * second for ordinary water. Players in deep, non-Shalow water are marked underwater with a bubble
 * effect, and every entering player is put out. Fire and flammable items are put out on entry and,
 * for ordinary water, while they stay. A balloon that hits a player or CHAO-tagged object spawns
 * Water_Special_Colider and destroys itself. On exit the player breathes, is marked Wet, gets
 * dripping water, and the bubbles wind down.
 */
using UnityEngine;
using UnityEngine.Networking;

public class Water_Behavior : NetworkBehaviour {

	public GameObject Splash ;
	public GameObject Water_Special_Colider ;
	public GameObject Bolhas ;
	public GameObject Water ;
	/// <summary>
	/// True after a splash, and Update clears it after about a second for ordinary water only.
	/// Nothing resets it for a balloon, so a balloon splashes at most once.
	/// </summary>
	public bool SplashBool ;
	public bool Shalow ;
	public bool Baloon ;
	public bool DestroyBool ;
	public float Timer ;
	
	void Start () {
		
		SplashBool = false ;
		
	}

	void Update () {
		
		if(Baloon == false){
			if(SplashBool){
				Timer = Timer + 1 * Time.deltaTime ;
				if(Timer > 1){
					Timer = 0 ;
					SplashBool = false ;
				}
			}
		}
	}
	
	void OnTriggerEnter(Collider Col){
		
		if(SplashBool == false){
			if(Baloon == false){
				// Ordinary water splashes at the entering object's position, and a balloon
				// splashes at its own.
				Instantiate(Splash , Col.transform.position , transform.rotation) ;
			}else{
				Instantiate(Splash , transform.position , transform.rotation) ;
			}
			SplashBool = true ;
		}
		
		if(Col.gameObject.CompareTag("Player")){
			
			//Make Player Wet
			if(Shalow == false){
				// Extra holds the one bubble effect per player, so a player already carrying one
				// gets no second. The effect is parented to the player so it follows them.
				if(Col.GetComponent<Player_Status>().Extra == null){
					GameObject Bol = Instantiate(Bolhas ,  Col.transform.position , transform.rotation) ;
					Bol.transform.parent = Col.transform ;
						Col.GetComponent<Player_Status>().Extra = Bol ;
				}
				if(Col.gameObject.GetComponent<Player_Status>() != null){
					
					Col.gameObject.GetComponent<Player_Status>().Breathing = false ;
					Col.gameObject.GetComponent<Player_Status>().Underwater = true ;
				}
			}
			// Every entering player, in deep or shallow water, is put out. OnFire and fire damage
			// are cleared, and an attached Fire effect with Destroy_Effect starts shrinking away.
			Col.gameObject.GetComponent<Player_Status>().OnFire = false;
			Col.gameObject.GetComponent<Player_Status>().DamageFire = 0;
			if(Col.gameObject.GetComponent<Player_Status>().Fire != null){
				if(Col.gameObject.GetComponent<Player_Status>().Fire.GetComponent<Destroy_Effect>() != null){
					Col.gameObject.GetComponent<Player_Status>().Fire.GetComponent<Destroy_Effect>().Active = true ;
				}
			}
			// Entering water completes the player's objective when it is number 6 or 8.
			if(Col.GetComponent<OBJETIVO_PLAYERS>() != null){
				if(Col.GetComponent<OBJETIVO_PLAYERS>().OBJECTIVE == 6){
					Col.GetComponent<OBJETIVO_PLAYERS>().OBJ_COMP = true ;
				}
				if(Col.GetComponent<OBJETIVO_PLAYERS>().OBJECTIVE == 8){
					Col.GetComponent<OBJETIVO_PLAYERS>().OBJ_COMP = true ;
				}
				
			}	
		}
		//make objects not on fire
		if(Col.gameObject.CompareTag("FIRE")){
			// Fire is put out by starting its Destroy_Effect shrink and stopping the particle
			// loop, so it fades instead of vanishing.
			Col.GetComponent<Destroy_Effect>().Active = true ;
			Col.GetComponent<ParticleSystem>().loop = false ;
		}
		if(Col.gameObject.CompareTag("FLAMEABLE")){
			Col.GetComponent<Fireable_Item>().OnFire = false ;
		}
		
		//Special Water ball traps
		if(Baloon){
			// A balloon bursts on a player or the CHAO ground. DestroyBool stops a second burst
			// while the destroy is pending. The burst runs only on the server or when no client is
			// running.
			if(Col.gameObject.CompareTag("Player") || Col.gameObject.CompareTag("CHAO")){
				if(DestroyBool == false && (isServer || !isClient)){
					GameObject Agu = Instantiate(Water_Special_Colider ,  transform.position , transform.rotation) ;
					// On the server, the spawned collider is replicated to clients and the balloon
					// is removed across the network.
					if(isServer){
					NetworkServer.Spawn(Agu);	
					NetworkServer.Destroy(gameObject);
					}
					Destroy(gameObject) ;
					DestroyBool = true ;
				}
			}
		}
	}

	void OnTriggerStay(Collider Col){
		
		//Ground Water Verification
		if(Baloon == false){
			if(Col.gameObject.CompareTag("Player")){

				if(Col.gameObject.GetComponent<Player_Status>() != null){
					
					//Checks for death, and activate or desactivate player bollean
					if(Col.gameObject.GetComponent<Player_Status>().Dead){
						
							// A dead player's bubble effect is destroyed and the slot cleared, so
							// none lingers on the body.
							if(Col.GetComponent<Player_Status>().Extra != null){
							Destroy(Col.GetComponent<Player_Status>().Extra) ;
							Col.GetComponent<Player_Status>().Extra = null ;
							}
					}else{
						// A living player inside freezes the linked UpDOwnMovement wherever it is
						// in its trip.
						if(Water_Special_Colider != null){
							if(Water_Special_Colider.GetComponent<UpDOwnMovement>() != null){
								Water_Special_Colider.GetComponent<UpDOwnMovement>().Ative = false ;
							}
						}
						// Deep water reasserts the underwater flags every frame and re-adds
						// bubbles whenever Extra is empty.
						if(Shalow == false){
							
							if(Col.gameObject.GetComponent<Player_Status>() != null){
								Col.gameObject.GetComponent<Player_Status>().Breathing = false ;
								Col.gameObject.GetComponent<Player_Status>().Underwater = true ;
							}
							
							if(Col.GetComponent<Player_Status>().Extra == null){
								GameObject Bol = Instantiate(Bolhas ,  Col.transform.position , transform.rotation) ;
								Bol.transform.parent = Col.transform ;
								Col.GetComponent<Player_Status>().Extra = Bol ;
							}
							
						}
					}
				}
			}
			//Make Objects not on fire
			if(Col.gameObject.CompareTag("FIRE")){
				Col.GetComponent<Destroy_Effect>().Active = true ;
				if(Col.GetComponent<ParticleSystem>() != null){
					Col.GetComponent<ParticleSystem>().loop = false ;
				}
			}
			if(Col.gameObject.CompareTag("FLAMEABLE")){
				Col.GetComponent<Fireable_Item>().OnFire = false ;
			}
		}
	}
	
	void OnTriggerExit(Collider Col){
		
		if(Col.gameObject.CompareTag("Player")){
			if(Col.gameObject.GetComponent<Player_Status>() != null){
				// Any exit, even from shallow water or a balloon, restores breathing, clears
				// underwater and sets Wet.
				Col.gameObject.GetComponent<Player_Status>().Breathing = true ;
				Col.gameObject.GetComponent<Player_Status>().Underwater = false ;
				//Make player have wet sprite , start wet timer
				Col.gameObject.GetComponent<Player_Status>().Wet = true ;
				//Instatiate water falling from players
				if(Col.gameObject.GetComponent<Player_Status>().Water == null){
					if(Water != null){
						GameObject Ag = Instantiate(Water , Col.gameObject.transform.position , Col.gameObject.transform.rotation) ;
						Ag.transform.parent = Col.gameObject.transform ;
						Col.gameObject.GetComponent<Player_Status>().Water = Ag ;
					}
				}
			}
			
			
			//Break Bubbles
			if(Col.gameObject.GetComponent<Player_Status>().Breathing){
				// Breathing was set just above, so this runs on each exit. Bubbles stop looping,
				// get a 0.5 second lifetime, start shrinking, and free the slot for a new effect.
				if(Col.GetComponent<Player_Status>().Extra != null){	
					Col.GetComponent<Player_Status>().Extra.GetComponentInChildren<ParticleSystem>().loop = false ;
					Col.GetComponent<Player_Status>().Extra.GetComponentInChildren<ParticleSystem>().startLifetime = 0.5f ;
					Col.GetComponent<Player_Status>().Extra.GetComponent<Destroy_Effect>().Active = true ;
					Col.GetComponent<Player_Status>().Extra = null ;
				}
			}

		}
	}
}
