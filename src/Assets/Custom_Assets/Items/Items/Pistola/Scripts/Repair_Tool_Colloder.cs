/*
 * Acts on one object in a tool's trigger: the last Player, LIGHT_PLUG, HIDE or EXPLOSIVE to enter.
 * Other players are set on fire once, and explosives are activated at once. Plugs and hide spots
 * must stay inside and are repaired on a timer that repeats while they stay. Double, set when
 * Self's Player_Status has Mechanic, shortens those timers.
 */
using UnityEngine;

public class Repair_Tool_Colloder : MonoBehaviour {

	public GameObject Self;
	public GameObject Target;
	public GameObject Fire_Player;
	public BoxCollider SelfCol;
	public float Timer;
	public bool Double;
	
	// Use this for initialization
	void Start () {
		SelfCol.GetComponent<BoxCollider>();
	}
	
	// Update is called once per frame
	void Update () {
		// Nothing here sets Double back to false, so it stays set once Mechanic has been seen.
		if(Self != null){
			if(Self.GetComponent<Player_Status>() != null){
				if(Self.GetComponent<Player_Status>().Mechanic == true){
					Double = true;
				}
			}
		}
		if(SelfCol.enabled == false){
			Target = null;
			Timer = 0;
		}
		if(Target != null){

			if(Target.gameObject.CompareTag("Player")){
				if(Target.gameObject.GetComponent<Player_Status>() != null){
					if(Target.gameObject != Self){
						if(Fire_Player != null){
							// Checking OnFire first means each player gets only one Fire_Player,
							// even though this runs every frame.
							if(Target.gameObject.GetComponent<Player_Status>().OnFire == false){
								GameObject FIRE = Instantiate(Fire_Player, Target.gameObject.transform.position, Target.gameObject.transform.rotation);
								Target.gameObject.GetComponent<Player_Status>().Fire = FIRE;
								Target.gameObject.GetComponent<Player_Status>().OnFire = true;
							}
						}
					}
				}
			}
			if(Target.gameObject.CompareTag("EXPLOSIVE")){
				if(Target.gameObject.GetComponent<Explosive_Item>() != null){
					Target.gameObject.GetComponent<Explosive_Item>().Active = true;
				}
			}
			if(Target.gameObject.CompareTag("LIGHT_PLUG")){
				// A plug is fixed after 3 s, or 1 s with Double, and the timer restarts, so the
				// repair repeats while the plug stays inside.
				Timer += 1 * Time.deltaTime;
				if(Double == false){
					if(Timer > 3){
						if(Target.gameObject.GetComponent<Light_Plug_Behavior>() != null){
							Target.gameObject.GetComponent<Light_Plug_Behavior>().Broken = false;
						}
						Timer = 0;
					}
				}
				else{
					if(Timer > 1){
						if(Target.gameObject.GetComponent<Light_Plug_Behavior>() != null){
							Target.gameObject.GetComponent<Light_Plug_Behavior>().Broken = false;
						}
						Timer = 0;
					}
				}
			}
			if(Target.gameObject.CompareTag("HIDE")){
				Timer += 1 * Time.deltaTime;
				// Every 2 s (1 s with Double) adds 1 Life; for example, 5 s inside without Double
				// adds 2, at 2 s and at 4 s.
				if(Double == false){
					if(Timer > 2){
						if(Target.gameObject.GetComponent<HidePosition>() != null){
							Target.gameObject.GetComponent<HidePosition>().Life = Target.gameObject.GetComponent<HidePosition>().Life + 1;
						}
						Timer = 0;
					}
				}
				else{
					if(Timer > 1){
						if(Target.gameObject.GetComponent<HidePosition>() != null){
							Target.gameObject.GetComponent<HidePosition>().Life = Target.gameObject.GetComponent<HidePosition>().Life + 1;
						}
						Timer = 0;
					}
				}
			}
		}		
	}
	
	void OnTriggerEnter (Collider Col)
	{
		if(Col.gameObject.CompareTag("Player")){
			Target = Col.gameObject;
		}
		if(Col.gameObject.CompareTag("LIGHT_PLUG")){
			Target = Col.gameObject;
		}
		if(Col.gameObject.CompareTag("HIDE")){
			Target = Col.gameObject;
		}
		if(Col.gameObject.CompareTag("EXPLOSIVE")){
			Target = Col.gameObject;
		}
	}
	
	void OnTriggerExit (Collider Col)
	{
		// Players and explosives never advance Timer, so their exits leave it alone; plugs and
		// hide spots reset it.
		if(Col.gameObject.CompareTag("Player")){
			if(Target == Col.gameObject){
				Target = null;
			}
		}
		if(Col.gameObject.CompareTag("LIGHT_PLUG")){
			if(Target == Col.gameObject){
				Target = null;
				Timer = 0;
			}
		}
		if(Col.gameObject.CompareTag("HIDE")){
			if(Target == Col.gameObject){
				Target = null;
				Timer = 0;
			}
		}
		if(Col.gameObject.CompareTag("EXPLOSIVE")){
			if(Target == Col.gameObject){
				Target = null;
			}
		}
	}
}
