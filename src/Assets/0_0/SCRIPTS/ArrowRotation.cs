/*
 * Each frame this reads the player from the Camera_Behaviour on the same object. While that player
 * has an Online_Player that is Playing, it rescans every object tagged "Player" for a living
 * player other than itself and stores it as Target. The Arrow is shown only when ENABLE is set and
 * a Target exists, and it is turned to face along the line from Target to the player.
 */
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

public class ArrowRotation : NetworkBehaviour 
{
	public bool ENABLE;
	public GameObject Self;
	public GameObject Target;
	public GameObject Arrow;
	public Vector3 Direction;

	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame

	void Update() 
	{
		Self = GetComponent<Camera_Behaviour>().Player;
		if (Self != null)
		{
			if (Self.GetComponent<Online_Player>() != null)
			{
				if (Self.GetComponent<Online_Player>().Playing)
				{
					FindPlayers();
				}
			}
		}


		if (GetComponent<Camera_Behaviour>().FPS)
		{
			Arrow.transform.localEulerAngles = new Vector3(0, 0.08f, 0.1f);
		}
		else
		{
			Arrow.transform.localEulerAngles = new Vector3(0, 0.035f, 0.1f);
		}

		if (!ENABLE || Target == null)
		{
			Arrow.gameObject.SetActive(false);
		}
		else
		{
			Arrow.gameObject.SetActive(true);
		}

		if (Self != null)
		{
			if (Target != null)
			{
				Direction = Self.transform.position - Target.transform.position;
				// The slerp starts from this object's rotation, not the arrow's, with t = 100 *
				// deltaTime. Slerp clamps t to 1, so at frame times of 0.01 s or more the arrow
				// jumps straight to the look rotation.
				Arrow.transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(Direction), 100 * Time.deltaTime);
			}
		}
	}

	public void FindPlayers()
	{

		GameObject[] Players = GameObject.FindGameObjectsWithTag("Player");
		// Target is cleared first so that it stays null, and the arrow hides, when no living other
		// player is found. When several match, the last one in array order wins.
		Target = null;
		for (int Actual = 0; Actual < Players.Length; Actual++)
		{
			if (Players[Actual] != null)
			{
                if (Players[Actual].gameObject != GetComponent<Camera_Behaviour>().Player)
                {
                    if (!Players[Actual].GetComponent<Player_Status>().Dead)
                    {
                        Target = Players[Actual];
                    }
                }
			}
		}
	}
}
