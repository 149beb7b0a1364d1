/*
 * Moves a piece of meat through cooking stages 0 to 3 while Barbecue is set, and each frame
 * applies the stage to its material, a Temperature_HitBox and a Health_Recovery. The material step
 * runs first because it clamps Stage to the range of Cor, so later steps read a valid stage.
 * Cooking and health values update only while Pickup is false; the temperature updates every
 * frame.
 */
using UnityEngine;

public class Meat_Behavior : MonoBehaviour {

	public GameObject MeatObject;
	public GameObject Temperature;
	public Material[] Cor;
	public int Stage;
	public bool Barbecue;
	public bool Pickup;
	public float BBQTimer;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		Meat_Color_Stuff();
		TemperatureBehavior ();
		if(Pickup == false){
			BBQ ();
			HealthStuff ();
		}
	}

	void TemperatureBehavior (){
		
		if(Temperature != null){
			// Stage 0 stays cool (33.5, not HOT); stages 1, 2 and 3 raise the climax to 37.5, 38.8
			// and 39.5 and set HOT. Other stages leave the hit box as it was.
			switch (Stage){
				
			case 0:
				if(Temperature.GetComponent<Temperature_HitBox>() != null){
					Temperature.GetComponent<Temperature_HitBox>().Temperature_Climax = 33.5f;
					Temperature.GetComponent<Temperature_HitBox>().HOT = false;
				}
				break;
				
			case 1:
				if(Temperature.GetComponent<Temperature_HitBox>() != null){
					Temperature.GetComponent<Temperature_HitBox>().Temperature_Climax = 37.5f;
					Temperature.GetComponent<Temperature_HitBox>().HOT = true;
				}
				break;
				
			case 2:
				if(Temperature.GetComponent<Temperature_HitBox>() != null){
					Temperature.GetComponent<Temperature_HitBox>().Temperature_Climax = 38.8f;
					Temperature.GetComponent<Temperature_HitBox>().HOT = true;
				}
				break;
				
			case 3:
				if(Temperature.GetComponent<Temperature_HitBox>() != null){
					Temperature.GetComponent<Temperature_HitBox>().Temperature_Climax = 39.5f;
					Temperature.GetComponent<Temperature_HitBox>().HOT = true;
				}
				break;
			}
		}
	}
	
	void HealthStuff (){
		
		// Recovery goes 1, 4, 8, then drops to 2 at stage 3, which also sets Absorvent; Hot starts
		// at stage 2.
		switch (Stage){
		case 0:
			if(GetComponent<Health_Recovery>() != null){
				GetComponent<Health_Recovery>().Recovery_Value = 1;
				GetComponent<Health_Recovery>().Hot = false;
			}
			break;
		case 1:
			if(GetComponent<Health_Recovery>() != null){
				GetComponent<Health_Recovery>().Recovery_Value = 4;
				GetComponent<Health_Recovery>().Hot = false;
			}
			break;
		case 2:
			if(GetComponent<Health_Recovery>() != null){
				GetComponent<Health_Recovery>().Recovery_Value = 8;
				GetComponent<Health_Recovery>().Hot = true;
			}
			break;
		case 3:
			if(GetComponent<Health_Recovery>() != null){
				GetComponent<Health_Recovery>().Recovery_Value = 2;
				GetComponent<Health_Recovery>().Hot = true;
				GetComponent<Health_Recovery>().Absorvent = true;
			}
			break;
		}
	}


	void BBQ(){
		if(Barbecue == true){
			// Stage 0 takes 5 s, stage 1 takes 2.5 s and stage 2 takes 1 s, so 8.5 s of unbroken
			// barbecue reaches stage 3, where Barbecue turns itself off.
			if(Stage < 3){
				BBQTimer += 1 * Time.deltaTime;
			}
			switch (Stage){
			case 0:
				if(BBQTimer > 5){
					Stage += 1;
					BBQTimer = 0;
				}
				break;
			case 1:
				if(BBQTimer > 2.5f){
					Stage += 1;
					BBQTimer = 0;
				}
				break;
			case 2:
				if(BBQTimer > 1){
					Stage += 1;
					BBQTimer = 0;
					Barbecue = false;
				}
				break;
			}
		}
		else{
			// Leaving the barbecue loses the progress made inside the current stage, but keeps
			// stages already reached.
			BBQTimer = 0;
		}
	}

	void Meat_Color_Stuff ()
	{
		if(Stage > Cor.Length - 1){
			Stage = Cor.Length - 1;
		}
		if(Stage < 0){
			Stage = 0;
		}
		MeatObject.GetComponent<Renderer>().material = Cor[Stage];
	}

}
