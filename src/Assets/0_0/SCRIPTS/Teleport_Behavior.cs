/*
 * Moves this player into a teleport slot. The player is switched to combat mode and its current
 * HidePosition is freed. The player's ID indexes Set on the main camera's Especial_Perk_Teleport
 * to pick a slot in Teleport_Position. That slot is marked as held by this object, the player is
 * moved to its Position and it becomes the new Hidden_Place, and then the optional sound plays.
 */
using UnityEngine;

public class Teleport_Behavior : MonoBehaviour
{
	private GameObject Self;
	public AudioSource Teleport_Sound;


    // Use this for initialization
    void Start ()
    {
		// Teleport relies on Self, so it must not be called before Start has run.
		Self = gameObject;
	}
	
	// Update is called once per frame
	void Update ()
    {


	}

	public void Teleport()
	{
		Self.GetComponent<Player_Status>().Combate_Mode = true;

		// The old slot is freed before the new one is taken. If both are the same slot, it ends up
		// occupied by this player again.
		GetComponent<Player_Status>().Hidden_Place.GetComponent<HidePosition>().Ocupied = false;
		GetComponent<Player_Status>().Hidden_Place.GetComponent<HidePosition>().HidenThing = null;

		Camera.main.GetComponent<Especial_Perk_Teleport>().Teleport_Position[Camera.main.GetComponent<Especial_Perk_Teleport>().Set[GetComponent<Player_Status> ().ID]].GetComponent<HidePosition>().HidenThing = gameObject;
		transform.position = Camera.main.GetComponent<Especial_Perk_Teleport> ().Teleport_Position [Camera.main.GetComponent<Especial_Perk_Teleport> ().Set [GetComponent<Player_Status> ().ID]].GetComponent<HidePosition> ().Position.transform.position;
		Camera.main.GetComponent<Especial_Perk_Teleport>().Teleport_Position[Camera.main.GetComponent<Especial_Perk_Teleport> ().Set [GetComponent<Player_Status> ().ID]].GetComponent<HidePosition>().Ocupied = true;
		Self.GetComponent<Player_Status>().Hidden_Place =  Camera.main.GetComponent<Especial_Perk_Teleport>().Teleport_Position[Camera.main.GetComponent<Especial_Perk_Teleport> ().Set [GetComponent<Player_Status> ().ID]];

		if (Teleport_Sound != null)
		{
			Teleport_Sound.Play ();
		}
	}
}
