/*
 * When a Player-tagged collider enters this trigger, marks the objective on the SELF object
 * complete, but only while that objective index is 7.
 */
using UnityEngine;

public class Hitbox_Objective_Enter : MonoBehaviour {
    public GameObject SELF;// Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    void OnTriggerEnter(Collider Col) {
       if (Col.CompareTag("Player")) {
            if (SELF != null)
            {
              if (SELF.GetComponent<OBJETIVO_PLAYERS>() != null) { 
                // The objective component is read from SELF, not from the entering collider, and
                // any index other than 7 leaves OBJ_COMP unchanged.
                if (SELF.GetComponent<OBJETIVO_PLAYERS>().OBJECTIVE == 7)
                {
                    SELF.GetComponent<OBJETIVO_PLAYERS>().OBJ_COMP = true;
                    }
                 } 
            }
       }
    }

}
