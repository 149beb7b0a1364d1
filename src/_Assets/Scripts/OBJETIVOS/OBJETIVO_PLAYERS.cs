/*
 * Per-player objective state synchronised from the server: the objective index, the completion
 * flag, whether the completion effect has played and the request for a new objective. Once
 * OBJ_COMP is true, Update spawns Objective_Done once, then after six seconds sets New_Objective,
 * which OBJETIVOS answers by assigning a new index and clearing the flags.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;

public class OBJETIVO_PLAYERS : NetworkBehaviour {
    [SyncVar]
    public int OBJECTIVE;
    [SyncVar]
    public bool New_Objective;
    [SyncVar]
    public bool Explosion;
    [SyncVar(hook = "OnObjectComplete")]
    public bool OBJ_COMP;
    public GameObject Objective_Done;
    // Use this for initialization
    void Start () {
		
	}
    public void OnObjectComplete(bool Objective) {
         OBJ_COMP = Objective;
    }
	// Update is called once per frame
	void Update () {
        // F2 forces completion, online only for the local player and offline (no Online_Player)
        // only for a non-AI player.
        if (Input.GetKeyDown(KeyCode.F2)) {
            if(GetComponent<Online_Player>() != null){
            if (isLocalPlayer)
            { 
            OBJ_COMP = true;
            }
            }else
            { 
                if(GetComponent<Movement_Script>().IA == false){ 
            OBJ_COMP = true;
            }
            }
        }
        if (OBJ_COMP)
        {
            // Explosion ensures the effect and the timer start only once per completion.
            if (!Explosion)
            {
                GameObject E = Instantiate(Objective_Done, transform.position, transform.rotation);
                E.transform.eulerAngles = new Vector3(280f, 0f, 0f);
                E.transform.parent = this.gameObject.transform;
                Explosion = true;
                StopCoroutine("Mission_Complete");
                StartCoroutine(Mission_Complete(6.0f));
            
            }
        }
    }
    IEnumerator Mission_Complete(float Delay) {
        yield return new WaitForSeconds(Delay);
        New_Objective = true;
    }
}
