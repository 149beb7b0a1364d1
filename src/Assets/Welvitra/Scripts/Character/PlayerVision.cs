/*
 * Reacts when a dead or fake-dead player other than Character enters this trigger: Character
 * becomes alert unless it is in combat mode, and its current objective is completed if it matches
 * Objective_Number.
 */
using UnityEngine;

public class PlayerVision : MonoBehaviour {
    public GameObject Character;
    public int Objective_Number;
    // Use this for initialization
    void Start() {
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    void OnTriggerEnter(Collider Col)
    {
        if (Col.gameObject.tag == "Player")
        {
            // This ignores the watching character's own collider.
            if (Col.gameObject != Character)
            {
                if (Col.GetComponent<Player_Status>() != null)
                {


                    // Living players entering the trigger are ignored.
                    if (Col.GetComponent<Player_Status>().Dead || Col.GetComponent<Player_Status>().FakeDead)
                    {

                        if (!Character.GetComponent<Player_Status>().Combate_Mode)
                        {
                            Character.GetComponent<Player_Status>().Atencao = true;
                        }
                        // For example, OBJECTIVE 2 with Objective_Number 2 sets OBJ_COMP, while
                        // OBJECTIVE 3 leaves it unchanged.
                        if (Character.GetComponent<OBJETIVO_PLAYERS>().OBJECTIVE == Objective_Number)
                        {
                            Character.GetComponent<OBJETIVO_PLAYERS>().OBJ_COMP = true;
                            
                        }

                        

                    }


                    

                }
            }
        }
    }

    void OnTriggerExit(Collider Col)
    {
        if (Col.gameObject.tag == "Player")
        {
            
        }
        
    }


}
