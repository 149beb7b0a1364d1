/*
 * Tracks one object inside an extinguisher trigger: the last Player, FIRE or EXPLOSIVE to enter.
 * After the target has stayed 2 seconds, a player loses OnFire and DamageFire and its Fire effect
 * is told to end. A fire's Destroy_Effect is activated, and an explosive is deactivated with its
 * countdown reset. Timer then restarts, so the effect repeats every 2 s while the target stays.
 */
using UnityEngine;

public class Extintor_Colider : MonoBehaviour {

	public GameObject Target;
	public BoxCollider SelfCol;
	public float Timer;

	
	// Use this for initialization
	void Start () {
		SelfCol.GetComponent<BoxCollider>();
	}
	
	// Update is called once per frame
	void Update () {
		// Turning SelfCol off drops the target and its progress, so the next spray counts a fresh
		// 2 seconds.
		if(SelfCol.enabled == false){
			Target = null;
			Timer = 0;
		}
		if(Target != null){
			Timer += 1 * Time.deltaTime;
			if(Timer > 2){

				if(Target.gameObject.CompareTag("Player")){
					if(Target.gameObject.GetComponent<Player_Status>() != null){
						Target.gameObject.GetComponent<Player_Status>().OnFire = false;
						Target.gameObject.GetComponent<Player_Status>().DamageFire = 0;
						if(Target.gameObject.GetComponent<Player_Status>().Fire != null){
							if(Target.gameObject.GetComponent<Player_Status>().Fire.GetComponent<Destroy_Effect>() != null){
								Target.gameObject.GetComponent<Player_Status>().Fire.GetComponent<Destroy_Effect>().Active = true;
							}
						}
					}
				}
				if(Target.gameObject.CompareTag("FIRE")){
					if(Target.gameObject.GetComponent<Destroy_Effect>() != null){
						Target.gameObject.GetComponent<Destroy_Effect>().Active = true;
					}
				}
				if(Target.gameObject.CompareTag("EXPLOSIVE")){
					if(Target.gameObject.GetComponent<Explosive_Item>() != null){
						Target.gameObject.GetComponent<Explosive_Item>().Active = false;
						Target.gameObject.GetComponent<Explosive_Item>().Timer_Explosion = 0;
					}
				}
				Timer = 0;
			}
		}
		
	}

	void OnTriggerEnter (Collider Col)
	{
		if(Col.gameObject.CompareTag("Player")){
			Target = Col.gameObject;
		}
		if(Col.gameObject.CompareTag("FIRE")){
			Target = Col.gameObject;
		}
		if(Col.gameObject.CompareTag("EXPLOSIVE")){
			Target = Col.gameObject;
		}
	}

	void OnTriggerExit (Collider Col)
	{
		if(Col.gameObject.CompareTag("Player")){
			// A leaving object clears the target only if it is the current one; another tagged
			// object still inside is not picked up until it enters again.
			if(Target == Col.gameObject){
				Target = null;
				Timer = 0;
			}
		}
		if(Col.gameObject.CompareTag("FIRE")){
			if(Target == Col.gameObject){
				Target = null;
				Timer = 0;
			}
		}
		if(Col.gameObject.CompareTag("EXPLOSIVE")){
			if(Target == Col.gameObject){
				Target = null;
				Timer = 0;
			}
		}
	}
}
