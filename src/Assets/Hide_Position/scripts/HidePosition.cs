/*
 * Hiding spot with hit points that holds one occupant, HidenThing, while Ocupied is set. Each
 * Update it restores MaxLife when the spot is empty, caps Life and then handles the occupant. A
 * Movable spot follows its occupant; otherwise the occupant is pinned to Position, or for a Cama
 * to Position or OverPosition depending on whether it is Hidden or Dormindo, and objective 5 or 4
 * is marked complete. When Life reaches 0, OutLife sends the occupant to Out and sets Damaged,
 * which keeps the spot unoccupied until Life rises above 0.
 */
using UnityEngine;
using UnityEngine.Networking;

public class HidePosition : NetworkBehaviour
{
	[SyncVar]
	public bool Ocupied;
	[SyncVar]
	public bool Damaged;
	[SyncVar]
	public int Life;

	public bool Cama;

	public bool Movable;
	public GameObject HidenThing;
	public GameObject Position, OverPosition;
	public GameObject Out;

	public int MaxLife,StartLife;

	// Use this for initialization
	void Start () 
	{
		// The MaxLife set in the Inspector is saved here so Update can restore it whenever the
		// spot is empty.
		StartLife = MaxLife;
	}

	// Update is called once per frame
	void Update () 
	{
		if (!Ocupied) 
		{
			MaxLife = StartLife;
		}

		if (Life > MaxLife) 
		{
			Life = MaxLife;
		}

		// Clearing Ocupied here, before positioning, stops a damaged spot from holding its
		// occupant in this same frame.
		if (Damaged) 
		{
			Ocupied = false;
		}

		if (Movable) {
			if (Ocupied) {
				if (HidenThing != null) {
					transform.position = HidenThing.transform.position;
					transform.localRotation = HidenThing.transform.localRotation;

					if (HidenThing.GetComponent<OBJETIVO_PLAYERS> () != null) {
						if (HidenThing.GetComponent<OBJETIVO_PLAYERS> ().OBJECTIVE == 5) {
							HidenThing.GetComponent<OBJETIVO_PLAYERS> ().OBJ_COMP = true;
						}
					}
				}
			}
		} else 
		{
			if (!Cama) 
			{
				if (Ocupied) 
				{
					if (HidenThing != null) 
					{
						HidenThing.transform.position = Position.transform.position;
						HidenThing.transform.rotation = Position.transform.rotation;

						if (HidenThing.GetComponent<OBJETIVO_PLAYERS> () != null) 
						{
							if (HidenThing.GetComponent<OBJETIVO_PLAYERS> ().OBJECTIVE == 5) {
								HidenThing.GetComponent<OBJETIVO_PLAYERS> ().OBJ_COMP = true;
							}	
						}
					}
				}
			} else 
			{
				if (Ocupied) 
				{
					if (HidenThing != null) 
					{
						if (HidenThing.GetComponent<Player_Status> ().Hidden) {
							HidenThing.transform.position = Position.transform.position;
							HidenThing.transform.rotation = Position.transform.rotation;
						} else if (HidenThing.GetComponent<Player_Status> ().Dormindo) {
							HidenThing.transform.position = OverPosition.transform.position;
							HidenThing.transform.rotation = OverPosition.transform.rotation;
						}

						if (HidenThing.GetComponent<OBJETIVO_PLAYERS> () != null) {
							if (HidenThing.GetComponent<OBJETIVO_PLAYERS> ().OBJECTIVE == 4) {
								HidenThing.GetComponent<OBJETIVO_PLAYERS> ().OBJ_COMP = true;
							}
						}
					}
				}
			}
		}

		// While Life stays at or below 0, OutLife runs every frame. After the first call
		// HidenThing is null, so later calls only set Damaged again.
		if (Life <= 0) 
		{


			OutLife ();
			Life = 0;
		} else if (Life > 0) 
		{
			Damaged = false;
		}
	}

	public void Exit()
	{
		if (HidenThing != null) {
			HidenThing.transform.position = Out.transform.position;
			HidenThing.transform.rotation = Out.transform.rotation;
		}
	}

	/// <summary>
	/// Cmd_Hide sets the flag on the server, and Rpc_Hide sets it on every client.
	/// </summary>
	[Command]
	public void Cmd_Hide(bool Type)
	{
		Ocupied = Type;
	}

	[ClientRpc]
	public void Rpc_Hide(bool Type)
	{
		Ocupied = Type;
	}

	public void OutLife()
	{
		if (Ocupied) 
		{
			gameObject.GetComponent<HidePosition> ().Ocupied = false;
			gameObject.GetComponent<HidePosition> ().Exit ();
		}

		if (HidenThing != null) 
		{
			HidenThing.gameObject.GetComponent<Player_Status> ().Hidden = false;
			gameObject.GetComponent<HidePosition> ().HidenThing = null;
		}

		Damaged = true;
	}
}
