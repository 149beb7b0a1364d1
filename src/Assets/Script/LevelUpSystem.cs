using UnityEngine;
using UnityEngine.Networking;

public class LevelUpSystem : NetworkBehaviour {


	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Commands run on the server.
	/// </summary>
	[Command]
	public void Cmd_Add_Speed(){

		GetComponent<Movement_Script> ().Speed += 0.2f;


	}


	[Command]
	public void Cmd_Add_Health(){

		GetComponent<Player_Status> ().Max_Hit_Point ++;
		// Current health rises with the maximum, so the new point is usable at once.
		GetComponent<Player_Status> ().Hit_Point = GetComponent<Player_Status> ().Hit_Point + 1;


	}


}
