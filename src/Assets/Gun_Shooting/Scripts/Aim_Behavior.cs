/*
 * Keeps the item selected in the Inventory in the player's hand or holster and rotates it by two
 * angles: Aim_Y for pitch and Aim_X for the melee sweep. Each Update, on the server or on objects
 * without Online_Player, Coisas first reads the current inventory item. Aim then places and
 * rotates that item and switches its melee, laser and aim helpers, and Melee runs while Swing is
 * set. Aim_Y is clamped to ±50 only after Aim has used it, so values Aim writes, such as ±90 for
 * traps, reach that frame's rotation unclamped.
 */
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

public class Aim_Behavior : NetworkBehaviour {

	[SyncVar]
	public GameObject Current_Hold_Item;
	public float Aim_Y;
	public float Aim_X;
	public float Speed;
	[SyncVar]
	public bool Swing;
	public GameObject Hand;
	public GameObject Holster;
	public int AimDirection;
	public float SwingTimer;

	/// <summary>
	/// Melee sweep phase: 1 starts a swing, 2 sweeps Aim_X down and 3 ends it. Start sets it to 1.
	/// </summary>
	private int MelleStage;

	// Use this for initialization
	void Start () 
	{
		MelleStage = 1;
		Aim_X = 0;
	}

	/// <summary>
	/// Types 1 and 2 raise Aim_Y by Speed*50 per second and type 3 lowers it by Speed per second,
	/// so with Speed 1 at 60 fps type 1 adds about 0.83 and type 3 subtracts about 0.017. Other
	/// types leave Aim_Y unchanged, and the Speed parameter hides the Speed field.
	/// </summary>
	public void Aiming(int Types, float Speed)
	{
		
		switch (Types) {
		case 1:
			GetComponent<Aim_Behavior> ().Aim_Y += Speed * 50f * Time.deltaTime;
			break;
		case 2:
			GetComponent<Aim_Behavior> ().Aim_Y += Speed * 50f * Time.deltaTime;
			break;
		case 3:
			GetComponent<Aim_Behavior> ().Aim_Y -= Speed * Time.deltaTime;
			break;
		}
	}

	// Update is called once per frame
	void Update () 
	{

		// Clients skip all of this for objects with Online_Player, so only the server or objects
		// without that component move the held item.
		if(GetComponent<Online_Player>() != null && !isServer)
		{

		}
		else
		{
			Coisas ();
			Aim ();
			if (Swing) 
			{
				Melee ();
			}

			// When the local player stops aiming, pitch returns to 0, after Aim has already
			// rotated the item for this frame.
			if (isLocalPlayer) {
				if (!GetComponent<Player_Status> ().Aiming) {
					Aim_Y = 0;
				}
			}

			if(Aim_Y > 50)
			{
				Aim_Y = 50;
			}

			if(Aim_Y < -50)
			{
				Aim_Y = -50;
			}
		}
	}

	/// <summary>
	/// Runs on the server, and only items with OnlineShooting are flagged to fire.
	/// </summary>
	[Command]
	public void Cmd_ShotOnline()
	{
		if (Current_Hold_Item.GetComponent<OnlineShooting> () != null) {
			Current_Hold_Item.GetComponent<OnlineShooting> ().Shooting = true;
		}
	}

	void Aim ()
	{
		if (Current_Hold_Item != null) {
			if (Current_Hold_Item.GetComponent<Item_PickUp> () != null) 
			{
				// Non-trap items held by the local player get a fixed pitch of ±45 from
				// AimDirection only when the in-game camera type is 1. Directions 0 and 2 keep the
				// current pitch.
				if (!Current_Hold_Item.GetComponent<Item_PickUp> ().Trap) {

					if (isLocalPlayer) {
						switch (AimDirection) {
						case 1:
							if (Camera.main.GetComponent<OptionsIngame> ().Camera_Type_Local == 1) {
								Aim_Y = 45;
							}
							break;
						case -1:
							if (Camera.main.GetComponent<OptionsIngame> ().Camera_Type_Local == 1) {
								Aim_Y = -45;
							}
							break;
						case 2:
							break;
						case 0:
							break;
						}
					}


				} else {
					// Traps point straight up or down for AimDirection ±1 and level for 0, on
					// every instance that runs Aim.
					switch (AimDirection) {
					case 1:
						Aim_Y = 90;
						break;
					case -1:
						Aim_Y = -90;
						break;
					case 0:
						Aim_Y = 0;
						break;
					}
				}
			}
		}
		if (GetComponent<Player_Status> () != null) {
			if (GetComponent<Player_Status> ().Aiming) {

				if (Current_Hold_Item != null) {
					if (Current_Hold_Item.GetComponent<Gun_Behavior> () != null) {
						if (Current_Hold_Item.GetComponent<Gun_Behavior> ().Shooting) {
							Swing = false;
						}
					}
					// Only weapons (Arma, ArmaTipo2) or traps are moved to the hand, and this line
					// expects the item to have Item_PickUp.
					if (Current_Hold_Item.GetComponent<Item_PickUp> ().Arma || Current_Hold_Item.GetComponent<Item_PickUp> ().ArmaTipo2 || Current_Hold_Item.GetComponent<Item_PickUp>().Trap) {
						if (Current_Hold_Item.GetComponent<Melle_Enable> () != null) {

							// Items with Poison_Behavior keep their melee hit enabled for as long
							// as the player aims; other items have it enabled only during a swing.
							if (Current_Hold_Item.GetComponent<Poison_Behavior> () != null) {
								Current_Hold_Item.GetComponent<Melle_Enable> ().Enable = true;
							} else {
								if (Swing) {
									Current_Hold_Item.GetComponent<Melle_Enable> ().Enable = true;
								} else {
									Current_Hold_Item.GetComponent<Melle_Enable> ().Enable = false;
								}
							}
						}


						Current_Hold_Item.transform.position = Hand.transform.position;


						// Outside a swing, traps pitch around X while other items tilt around Z
						// facing 270. During a swing, Aim_X from Melee drives yaw.
						if (!Swing) {
							if (Current_Hold_Item.GetComponent<Item_PickUp> ().Trap) {
								Current_Hold_Item.transform.localEulerAngles = new Vector3 (Aim_Y, 180, 0);
							} else {
								Current_Hold_Item.transform.localEulerAngles = new Vector3 (0, 270, Aim_Y);
							}
						} else {
							Current_Hold_Item.transform.localEulerAngles = new Vector3 (0, Aim_X, Aim_Y);
						}

						if (Current_Hold_Item.GetComponent<Gun_Behavior> () != null) {

							if (GetComponent<Player_Status> ().Laser_Gun) {
								if (!Swing) {
									Current_Hold_Item.GetComponent<Gun_Behavior> ().LaserToggle = true;
								} else {
									Current_Hold_Item.GetComponent<Gun_Behavior> ().LaserToggle = false;
								}
							}

							if (GetComponent<Player_Status> ().Bullseye) {
								Current_Hold_Item.GetComponent<Gun_Behavior> ().Good_Aim = true;
							}
						}
					}
				}
			} else 
			{
				// When the player is not aiming, melee is disabled and weapons go to the holster
				// at a fixed angle with the laser off.
				if (Current_Hold_Item != null) 
				{
					if (Current_Hold_Item.GetComponent<Melle_Enable> () != null) 
					{
						Current_Hold_Item.GetComponent<Melle_Enable> ().Enable = false;
					}

					if (Current_Hold_Item.GetComponent<Item_PickUp> ().Arma || Current_Hold_Item.GetComponent<Item_PickUp> ().ArmaTipo2 || Current_Hold_Item.GetComponent<Item_PickUp>().Trap) 
					{
						Current_Hold_Item.transform.position = Holster.transform.position;

						Current_Hold_Item.transform.localEulerAngles = new Vector3 (0, 270, 270);
						if (Current_Hold_Item.GetComponent<Gun_Behavior> () != null) 
						{
							Current_Hold_Item.GetComponent<Gun_Behavior> ().LaserToggle = false;
						}
					}
				}
			}
		}
	}

	void Coisas()
	{
		if (GetComponent<Inventory> () != null) {
			// The index is checked against the array length, so a negative or out-of-range
			// Current_Item leaves the previously held item in place.
			if (GetComponent<Inventory> ().Current_Item >= 0 && GetComponent<Inventory> ().Current_Item < GetComponent<Inventory> ().Itens.LongLength) {
				Current_Hold_Item = GetComponent<Inventory> ().Itens [GetComponent<Inventory> ().Current_Item];
			}
		}
	}

	/// <summary>
	/// On a server the item is also unspawned over the network before it is destroyed locally.
	/// </summary>
	public void Destroy_Item()
	{
		if (Current_Hold_Item != null) {

			if (Current_Hold_Item.GetComponent<Item_PickUp> () != null) {

				if(isServer)
				{
					NetworkServer.Destroy (Current_Hold_Item);
				}

				Destroy (Current_Hold_Item);
			}
		}
	}

	[Command]
	public void Cmd_Destroy_Item()
	{
		if (Current_Hold_Item != null) {

			if (Current_Hold_Item.GetComponent<Item_PickUp> () != null) {
				
					NetworkServer.Destroy (Current_Hold_Item);
				

				Destroy (Current_Hold_Item);
			}
		}
	}

	/// <summary>
	/// Example: stage 1 sets Aim_X to 90 and moves to stage 2 in the same frame, which then
	/// subtracts 500 per second. The 270-degree sweep down to -180 takes about 0.54 s, then stage 3
	/// resets Aim_X to 0, the stage to 1 and Swing to false in that same frame. Items without
	/// Melle_Enable cancel the swing at once.
	/// </summary>
	public void Melee()
	{
		if (Current_Hold_Item != null) {
			if (Current_Hold_Item.GetComponent<Melle_Enable> () != null) {
				if (!Current_Hold_Item.GetComponent<Melle_Enable> ().SwingSound.isPlaying) {
					Current_Hold_Item.GetComponent<Melle_Enable> ().SwingSound.Play ();
				}


				if (MelleStage == 1) {
					Aim_X = 90;
					MelleStage = 2;
				}
				if (MelleStage == 2) {
					if (Aim_X > -180) {
						Aim_X -= 500 * Time.deltaTime;
					} else {
						MelleStage = 3;
					}
				}

				if (MelleStage == 3) {
					MelleStage = 1;
					Aim_X = 0;
					Swing = false;
				}
			} else {
				Swing = false;
			}
		}
	}
}
