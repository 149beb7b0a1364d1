/*
 * Keeps a player's level, XP and a five-slot list of perk indices, turns the unlocked perks into
 * flags and movement values on sibling components, and hands out each perk's starting items into
 * the Inventory. Start or Starto resets the counters and starts DelayPerks, which after one second
 * removes duplicate picks, unlocks slots from Level, fills the names, applies the perks and runs
 * one item pass. Update runs LevelUpSystem every frame. It then reruns the duplicate check five
 * times about 0.1 s apart, and after that calls PerkBehaviors each frame. Item passes are gated
 * twice: SpawnExtraItens allows one whole pass until a level-up or reset clears it, and each
 * *_Item flag lets its own item be handed out once. A client with an Online_Player sends the item
 * pass to the server through Cmd_Start_Perks_NET, while the server or an offline player runs
 * Start_Perks itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

/// <summary>
/// Level, XP_Points, Max_XP, SpawnExtraItens and the Extra_* counters are SyncVars, so the server's
/// values reach clients. Cmd_* methods run on the server and RpcStart runs on clients. The arrays
/// and the *_Item flags are plain fields, so each peer keeps its own copy.
/// </summary>
public class Perks_Player : NetworkBehaviour {

	/// <summary>
	/// Display names parallel to Perk_List, copied from the Perks component on the main camera.
	/// Perk_Name and Perk_Repetida rely on it holding at least as many entries as Perk_List.
	/// </summary>
	public string[] Perk_List_Name;
	/// <summary>
	/// Five perk indices. Each value indexes the camera's Perks list and picks a case in
	/// PerkBehaviors, which handles 0 to 32. Only the first Perk_Count slots take effect.
	/// </summary>
	public int[] Perk_List;
	/// <summary>
	/// Three unlock flags, written by Enable_Perks from Level. In PerkBehaviors they raise
	/// Perk_Count to 3, 4 and 5, in that order.
	/// </summary>
	public bool[] Perks;

	/// <summary>
	/// Sets the unlock thresholds in Enable_Perks (5, 10, 20) and the next Max_XP in LevelUpSystem
	/// (Level + 5). The Librarian book also raises it by one.
	/// </summary>
	[SyncVar]
	public int Level;
	/// <summary>
	/// Starts equal to Max_XP, so the first LevelUpSystem call levels up at once: XP 5 - 5 = 0,
	/// Max_XP becomes 0 + 5 = 5, Level becomes 1.
	/// </summary>
	[SyncVar]
	public int XP_Points;
	/// <summary>
	/// Threshold for the next level-up, compared with XP_Points in LevelUpSystem.
	/// </summary>
	[SyncVar]
	public int Max_XP;
	/// <summary>
	/// Optional prefab, created as a child of the player on each level-up. A null value skips it.
	/// </summary>
	public GameObject LevelUpParticle;

	/// <summary>
	/// How many leading Perk_List slots PerkBehaviors applies. The base is 2, and PerkBehaviors
	/// only ever raises it, from the Perks flags.
	/// </summary>
	private int Perk_Count;

	// Use this for initialization
	void Start () {
		// Fresh arrays replace any values set in the inspector, so Perk_List starts as five zeros.
		// Perk_Repetida then rerolls it into distinct picks.
		Perk_List_Name = new string[5];
		Perk_List = new int[5];
		Perks = new bool[3];
		Extra_Bool = false;
		SpawnExtraItens = false;
		Perk_Count = 2;
		Level = 0;
		// XP equal to Max_XP is what triggers the immediate first level-up described at the field.
		XP_Points = 5;
		Max_XP = 5;

		// The one-second wait gives other components time to run their own Start before the perks
		// are applied and items are handed out.
		StartCoroutine(DelayPerks(1));

		// Clearing every item flag lets each perk's starting item be handed out once again.
		Police_Item = false;
		Fireman_ITem = false;
		Mechanic_Item = false;
		Medic_Item = false;
		Swimmer_Item = false;
		Ice_Item = false;
		Trap_Item = false;
		Chainsaw_Item = false;
		Axe_Item = false;
		Boomerang_Item = false;
		Mage_Item = false;
		CrowBat_Item = false;
		Roma_Item = false;
	}

	/// <summary>
	/// Public reset for a new run. It asks the server to reset through Cmd_Starto, tells clients
	/// through RpcStart when it runs on the server, then resets the local copy and restarts
	/// DelayPerks.
	/// </summary>
	public void Starto(){
		Cmd_Starto();

		// Only the server may send a ClientRpc, so the client call is guarded here.
		if(isServer){
			RpcStart();
		}

		// New arrays drop the previous picks. Perk_List goes back to zeros, and the DelayPerks
		// pass one second later rerolls it.
		Perk_List_Name = new string[5];
		Perk_List = new int[5];
		Perks = new bool[3];

		Perk_Count = 2;
		Level = 0;
		XP_Points = 5;
		Max_XP = 5;

		StartCoroutine(DelayPerks(1));

		Extra_Int = 0;
		Extra_Timer = 0;
		Extra_Bool = false;
		// This pass runs before the gate and flags are cleared below. It does nothing if
		// SpawnExtraItens is still true, and it cannot hand out items whose flags are still set.
		if(GetComponent<Player_Status>() != null){
			Cmd_Start_Perks_NET();
		}
		else{
			Start_Perks();
		}
		// Clearing the gate and every item flag after that call means the DelayPerks pass one
		// second later can hand out all items again. This list also clears Book_Item.
		SpawnExtraItens = false;
		Police_Item = false;
		Fireman_ITem = false;
		Mechanic_Item = false;
		Medic_Item = false;
		Book_Item = false;
		Swimmer_Item = false;
		Ice_Item = false;
		Trap_Item = false;
		Chainsaw_Item = false;
		Axe_Item = false;
		Boomerang_Item = false;
		Mage_Item = false;
		CrowBat_Item = false;
		Roma_Item = false;

	}

	/// <summary>
	/// Runs on the server. It resets the server's SyncVars so clients receive Level 0, XP 5 and
	/// Max_XP 5, and it restarts the server's own DelayPerks. The perk arrays are not reallocated
	/// here.
	/// </summary>
	[Command]
	void Cmd_Starto(){
		Perk_Count = 2;
		Level = 0;
		XP_Points = 5;
		Max_XP = 5;

		StartCoroutine(DelayPerks(1));

		Extra_Int = 0;
		Extra_Timer = 0;
		Extra_Bool = false;
		SpawnExtraItens = false;
	}

	/// <summary>
	/// Runs on each client. It restarts that client's DelayPerks and resets the counters there.
	/// Extra_Bool and the item flags are left as they are.
	/// </summary>
	[ClientRpc]
	void RpcStart(){
		Perk_Count = 2;
		Level = 0;
		XP_Points = 5;
		Max_XP = 5;

		StartCoroutine(DelayPerks(1));

		Extra_Int = 0;
		Extra_Timer = 0;
	}
		
	// Update is called once per frame
	void Update () {
		// Level-ups are checked every frame, during and after the warm-up below.
		LevelUpSystem();

		// While Extra_Bool is false the component is in the warm-up phase: five timed duplicate
		// checks and no PerkBehaviors from Update.
		if(Extra_Bool == false){
			// The server-side count is requested by the local player, or by any object without an
			// Online_Player. The local count below runs on every peer.
			if(GetComponent<Online_Player>() == null || isLocalPlayer){
				Cmd_Calculos();
			}
			Calculos();
		}
		else{
			// Both branches call PerkBehaviors, so once warm-up ends the perks are applied every
			// frame whether or not there is an Online_Player.
			if(GetComponent<Online_Player>() != null){
				PerkBehaviors();
			}
			else{
				PerkBehaviors();
			}

		}
	}

	/// <summary>
	/// Local warm-up step. For example, at 0.03 s per frame the timer passes 0.1 on the fourth
	/// frame (0.12), so five checks take about 20 frames, roughly 0.6 s.
	/// </summary>
	void Calculos()
	{
		Extra_Timer += 1 * Time.deltaTime;

		// The timer is reset to zero rather than reduced by 0.1, so leftover time is dropped and
		// each check waits a full 0.1 s after the previous one.
		if (Extra_Timer > 0.1f) 
		{
			Extra_Timer = 0f;

			Perk_Repetida();	
			Extra_Int = Extra_Int + 1;
		}
		// At five completed checks warm-up ends. Update then stops calling this method, so the
		// count does not move further from here.
		if (Extra_Int == 5) 
		{
			Extra_Bool = true;
		}		
	}

	/// <summary>
	/// Server copy of Calculos. Extra_Timer, Extra_Int and Extra_Bool are SyncVars, so the server's
	/// progress replaces the clients' counts when it arrives.
	/// </summary>
	[Command]
	void Cmd_Calculos()
	{
		Extra_Timer += 1 * Time.deltaTime;

		if (Extra_Timer > 0.1f) 
		{
			Extra_Timer = 0f;

			Perk_Repetida();	
			Extra_Int = Extra_Int + 1;
		}
		if (Extra_Int == 5) 
		{
			Extra_Bool = true;
		}		
	}

	//BEHAVIORS
	void PerkBehaviors()
	{
		// Later flags override earlier ones, so the highest unlock wins. For example, Perks {true,
		// true, false} gives 4, which applies slots 0 to 3. If no flag is set, Perk_Count keeps
		// whatever value it already had.
		if(Perks[0] == true){
			Perk_Count = 3;
		}
		if(Perks[1] == true){
			Perk_Count = 4;
		}
		if(Perks[2] == true){
			Perk_Count = 5;
		}

		// Each pass only turns effects on. A perk that leaves the list keeps its Player_Status
		// flag and movement values.
		for (int i = 0; i < Perk_Count; i++) {

			//SPEED
			if (GetComponent<Perks_Player> ().Perk_List [i] == 0) {

				// Speed needs a Movement_Script. It also sets Player_Status.Runner_Up, which the
				// candyman case reads. If speed sits in a later slot than candyman, candyman only
				// sees it on the next pass.
				if (GetComponent<Movement_Script> () != null) {
					GetComponent<Movement_Script> ().Multiplier = 2.5f;
					GetComponent<Player_Status> ().Runner_Up = true;
				}
			}
		
			//CANDYMAN
			if (GetComponent<Perks_Player> ().Perk_List [i] == 1) {

				// Candyman sets the base speed to 5 and the stamina cost to 1.5. The multiplier is
				// 0.8, or 1.8 when Runner_Up is already set. The CandyMan flag is set even without
				// a Movement_Script, and the Police item pass reads it to add donuts.
				if (GetComponent<Movement_Script> () != null) {
					GetComponent<Movement_Script> ().Speed = 5;

					if (GetComponent<Player_Status> ().Runner_Up == false) {
						GetComponent<Movement_Script> ().Multiplier = 0.8f;
					} else {
						GetComponent<Movement_Script> ().Multiplier = 1.8f;
					}

					GetComponent<Movement_Script> ().Stamina_Gasto = 1.5f;
				}
				GetComponent<Player_Status> ().CandyMan = true;
			}

			//EXTRA EXPERIENCE
			if (GetComponent<Perks_Player> ().Perk_List [i] == 2) {
				// Cases 2 to 32 each only set one Player_Status flag. Several of these flags are
				// read by Start_Perks to choose starting items: FireMan, Medic, Police, Mechanic,
				// Librarian, Swimmer, TrapMaster, ChainsawMan, Leafy, Australian, Wizzard,
				// Cientist_Man and Centurion.
				GetComponent<Player_Status> ().Extra_XP = true;
			}

			//EXTRA LIFE
			if (GetComponent<Perks_Player> ().Perk_List [i] == 3) {
				GetComponent<Player_Status> ().Extra_Life = true;
			}

			//LONG VISION
			if (GetComponent<Perks_Player> ().Perk_List [i] == 4) {
				GetComponent<Player_Status> ().LONG_VISION = true;
			}

			//LAKEBOY
			if (GetComponent<Perks_Player> ().Perk_List [i] == 5) {
				GetComponent<Player_Status> ().LakeBoy = true;
			}

			//UNDIABLE
			if (GetComponent<Perks_Player> ().Perk_List [i] == 6) {
				GetComponent<Player_Status> ().Undiable = true;
			}

			//LASER GUN
			if (GetComponent<Perks_Player> ().Perk_List [i] == 7) {
				GetComponent<Player_Status> ().Laser_Gun = true;
			}

			//BULLSEYE
			if (GetComponent<Perks_Player> ().Perk_List [i] == 8) {
				GetComponent<Player_Status> ().Bullseye = true;
			}

			//FATMAN
			if (GetComponent<Perks_Player> ().Perk_List [i] == 9) {
				GetComponent<Player_Status> ().Fatman = true;
			}

			//FIREMAN
			if (GetComponent<Perks_Player> ().Perk_List [i] == 10) {
				GetComponent<Player_Status> ().FireMan = true;
			}

			//MEDIC
			if (GetComponent<Perks_Player> ().Perk_List [i] == 11) {
				GetComponent<Player_Status> ().Medic = true;
			}

			//POLICE
			if (GetComponent<Perks_Player> ().Perk_List [i] == 12) {
				GetComponent<Player_Status> ().Police = true;
			}

			//MECHANIC
			if (GetComponent<Perks_Player> ().Perk_List [i] == 13) {
				GetComponent<Player_Status> ().Mechanic = true;
			}

			//STRONGARMS
			if (GetComponent<Perks_Player> ().Perk_List [i] == 14) {
				GetComponent<Player_Status> ().StrongArms = true;
			}

			//HEALER
			if (GetComponent<Perks_Player> ().Perk_List [i] == 15) {
				GetComponent<Player_Status> ().Healer = true;
			}

			//LOOTER
			if (GetComponent<Perks_Player> ().Perk_List [i] == 16) {
				GetComponent<Player_Status> ().Looter = true;
			}

			//GUNNUT
			if (GetComponent<Perks_Player> ().Perk_List [i] == 17) {
				// Read by Start_Perks: the Police and Polar guns get their MaxAmmo doubled and are
				// filled to it.
				GetComponent<Player_Status> ().GunNut = true;
			}

			//GUNSLINGER
			if (GetComponent<Perks_Player> ().Perk_List [i] == 18) {
				// Read by Start_Perks: the Police and Polar guns get their Tempo set to 0.35.
				GetComponent<Player_Status> ().Gunslinger = true;
			}

			//COWARD
			if (GetComponent<Perks_Player> ().Perk_List [i] == 19) {
				GetComponent<Player_Status> ().Coward = true;
			}

			//COWARD HATER
			if (GetComponent<Perks_Player> ().Perk_List [i] == 20) {
				GetComponent<Player_Status> ().Coward_Hater = true;
			}

			//LIBRARIAN
			if (GetComponent<Perks_Player> ().Perk_List [i] == 21) {
				GetComponent<Player_Status> ().Librarian = true;
			}

			//FPS GUY
			if (GetComponent<Perks_Player> ().Perk_List [i] == 22) {
				GetComponent<Player_Status> ().FPS = true;
			}

			//SWIMMER
			if (GetComponent<Perks_Player> ().Perk_List [i] == 23) {
				GetComponent<Player_Status> ().Swimmer = true;
			}

			//SLIDER
			if (GetComponent<Perks_Player> ().Perk_List [i] == 24) {
				GetComponent<Player_Status> ().LadderMan = true;
			}

			//TRAPMASTER
			if (GetComponent<Perks_Player> ().Perk_List [i] == 25) {
				GetComponent<Player_Status> ().TrapMaster = true;
			}

			//CHAINSAW
			if (GetComponent<Perks_Player> ().Perk_List [i] == 26) {
				GetComponent<Player_Status> ().ChainsawMan = true;
			}

			//LEAFY GUY
			if (GetComponent<Perks_Player> ().Perk_List [i] == 27) {
				GetComponent<Player_Status> ().Leafy = true;
			}

			//AUSTRALIAN
			if (GetComponent<Perks_Player> ().Perk_List [i] == 28) {
				GetComponent<Player_Status> ().Australian = true;
			}

			//WIZZARD
			if (GetComponent<Perks_Player> ().Perk_List [i] == 29) {
				// Wizzard also changes what Medic hands out (item 22 instead of 2) and adds three
				// random items of its own.
				GetComponent<Player_Status> ().Wizzard = true;
			}

			//SCIENTIST MAN
			if (GetComponent<Perks_Player> ().Perk_List [i] == 30) {
				GetComponent<Player_Status> ().Cientist_Man = true;
			}

			//CENTURION
			if (GetComponent<Perks_Player> ().Perk_List [i] == 31) {
				GetComponent<Player_Status> ().Centurion = true;
			}

			//FISHMAN
			if (GetComponent<Perks_Player> ().Perk_List [i] == 32) {
				GetComponent<Player_Status> ().FishMan = true;
			}
		}

		// After the flags are set, an item pass is run: a client with an Online_Player asks the
		// server, while the server or an offline player runs it locally. Because of the
		// SpawnExtraItens gate, this per-frame call does nothing until a level-up or reset clears
		// the gate.
		if(GetComponent<Online_Player>() != null){
			if(isServer == false){
				Cmd_Start_Perks_NET();
			}
			else{
				Start_Perks();
			}
		}
		else{
			Start_Perks();
		}


	}

	/// <summary>
	/// Item pass. For each Player_Status flag that is set and whose *_Item flag is still false, it
	/// creates prefabs from the main camera's Inventory_Icons.ITEM_Player table. It then
	/// network-spawns them on the server, parents and positions them on the player, points their
	/// Self or Player references at this object, and stores each one in the first empty Inventory
	/// slot.
	/// </summary>
	void Start_Perks() {
		if (SpawnExtraItens == false) {

			// Every prefab is looked up through Camera.main, so the main camera must carry
			// Inventory_Icons.
			Camera GameCamera = Camera.main;

			// Without a Player_Status no items are given, but the gate is still set to true at the
			// end.
			if (GetComponent<Player_Status>() != null) {
				if (GetComponent<Player_Status> ().FireMan == true && Fireman_ITem == false) {
					// The item flag is set before creating the item, so later passes skip this
					// perk even when no inventory slot was free.
					Fireman_ITem = true;

					GameObject Fireman = Instantiate (GameCamera.GetComponent<Inventory_Icons>().ITEM_Player[7], gameObject.transform.position, gameObject.transform.rotation);

					// Only the server network-spawns. On a client that runs this pass, the object
					// exists only in its local scene.
					if (isServer) {
						NetworkServer.Spawn (Fireman);
					}

					// With an Aim_Behavior the item is moved to the holster. Otherwise it stays at
					// the player's position.
					if (GetComponent<Aim_Behavior> () != null) {
						Fireman.transform.position = GetComponent<Aim_Behavior> ().Holster.transform.position;
					}

					// Assigning transform.parent keeps the world position, so the holster
					// placement above survives the parenting.
					Fireman.transform.parent = gameObject.transform;
					// (0, 270, 270) is the local rotation used for every held item in this pass.
					Fireman.transform.localEulerAngles = new Vector3(0,270,270);
					Fireman.GetComponent<Extintor_Behavior> ().Ammo = 100;
					if (Fireman.GetComponent<AREA_DAMAGE> () != null) {
						Fireman.GetComponent<AREA_DAMAGE> ().Self = gameObject;
					}
						

					// Linear search for the first null slot. The jump of 50 ends the loop after
					// one placement for inventories of up to 51 slots. If every slot is taken, the
					// item is created but not stored.
					for (int i = 0; i < gameObject.GetComponent<Inventory> ().Itens.Length; i++) {

						if (gameObject.GetComponent<Inventory> ().Itens [i] == null) {

							gameObject.GetComponent<Inventory> ().Itens [i] = Fireman.gameObject;

							i = i + 50;
						}
					}
				}

				// Medic gives up to three healing items: ITEM_Player[2], or [22] for a Wizzard.
				if (GetComponent<Player_Status> ().Medic == true && Medic_Item == false) {
					Medic_Item = true;
				
					// Three outer rounds, each storing one item in the first empty slot. An item
					// is only created once a slot is found, so a nearly full inventory gets fewer
					// than three.
					for (int a = 0; a < 3; a++) {

						for (int i = 0; i < gameObject.GetComponent<Inventory> ().Itens.Length; i++) {
						
							if (gameObject.GetComponent<Inventory> ().Itens [i] == null) {

								int Heals = 0;

								if (GetComponent<Player_Status>().Wizzard == false) {
									Heals = 2;
								} else {
									Heals = 22;
								}

								GameObject Hurt = Instantiate (GameCamera.GetComponent<Inventory_Icons>().ITEM_Player[Heals], gameObject.transform.position, gameObject.transform.rotation);

								if (isServer) {
									NetworkServer.Spawn (Hurt);
								}

								if (GetComponent<Aim_Behavior> () != null) {
									// Healing items are not parented or holstered. With an
									// Aim_Behavior they are moved to (-100, -100, -100), and
									// without one they stay at the player's position.
									Hurt.transform.position = new Vector3 (-100, -100, -100);
								}
							
								Hurt.transform.localEulerAngles = new Vector3(0,270,270);
								gameObject.GetComponent<Inventory> ().Itens [i] = Hurt.gameObject;
								i = i + 50;

							}
						}
					}
				}

				// Police gives gun item 0 and ammo item 1. CandyMan adds donuts (item 107) first,
				// so the donuts take the earlier free slot.
				if (GetComponent<Player_Status> ().Police == true && Police_Item == false) {
					Police_Item = true;

					GameObject Policio = Instantiate (GameCamera.GetComponent<Inventory_Icons>().ITEM_Player[0], gameObject.transform.position, gameObject.transform.rotation);
					Policio.transform.parent = gameObject.transform;



					if (GetComponent<Player_Status> ().CandyMan == true) {
						Debug.Log ("DONUTS");
						GameObject Donuts = Instantiate (GameCamera.GetComponent<Inventory_Icons> ().ITEM_Player [107], gameObject.transform.position, gameObject.transform.rotation);
						Donuts.transform.parent = gameObject.transform;
						Donuts.transform.position = new Vector3 (-100, -100, -100);

						if (isServer) {
							NetworkServer.Spawn (Donuts);
						}

						for (int a = 0; a < gameObject.GetComponent<Inventory> ().Itens.Length; a++) {

							if (gameObject.GetComponent<Inventory> ().Itens [a] == null) {

								gameObject.GetComponent<Inventory> ().Itens [a] = Donuts.gameObject;

								a = a + 50;
							}
						}
					}

					// The gun is spawned on the network after being parented but before being
					// moved to the holster and rotated.
					if (isServer) {
						NetworkServer.Spawn (Policio);
					}

					if (GetComponent<Aim_Behavior> () != null) {
						Policio.transform.position = GetComponent<Aim_Behavior> ().Holster.transform.position;
					}
					Policio.transform.localEulerAngles = new Vector3(0,270,270);
					if (Policio.GetComponent<Gun_Behavior> () != null) {
						Policio.GetComponent<Gun_Behavior> ().Self = gameObject;
					}
					if (Policio.GetComponent<AREA_DAMAGE> () != null) {
						Policio.GetComponent<AREA_DAMAGE> ().Self = gameObject;
					}

					// Ammo is set only when the item has a Gun_Behavior. With GunNut, MaxAmmo is
					// doubled before filling: a MaxAmmo of 12 becomes 24 and Ammo is set to 24.
					if (Policio.GetComponent<Gun_Behavior> () != null) {
						if (GetComponent<Player_Status> ().GunNut == false) {
							Policio.GetComponent<Gun_Behavior> ().Ammo = Policio.GetComponent<Gun_Behavior> ().MaxAmmo;
						} else {
							Policio.GetComponent<Gun_Behavior> ().MaxAmmo = Policio.GetComponent<Gun_Behavior> ().MaxAmmo + Policio.GetComponent<Gun_Behavior> ().MaxAmmo;
							Policio.GetComponent<Gun_Behavior> ().Ammo = Policio.GetComponent<Gun_Behavior> ().MaxAmmo;
						}

						if (GetComponent<Player_Status> ().Gunslinger == true) {
							Policio.GetComponent<Gun_Behavior> ().Tempo = 0.35f;
						}
					}

					for (int i = 0; i < gameObject.GetComponent<Inventory> ().Itens.Length; i++) {

						if (gameObject.GetComponent<Inventory> ().Itens [i] == null) {

							gameObject.GetComponent<Inventory> ().Itens [i] = Policio.gameObject;

							i = i + 50;
						}
					}

					// Spare ammo for the gun: 30 rounds, parked at (-100, -100, -100) and stored
					// in the next free slot after the gun.
					GameObject Balas = Instantiate (GameCamera.GetComponent<Inventory_Icons>().ITEM_Player[1], gameObject.transform.position, gameObject.transform.rotation);


					if (isServer) {
						NetworkServer.Spawn (Balas);
					}
					Balas.transform.parent = gameObject.transform;
					Balas.transform.position = new Vector3 (-100, -100, -100);

					if (Balas.GetComponent<Ammo_Behavior> () != null) {
						Balas.GetComponent<Ammo_Behavior> ().Ammo = 30;
					}

					for (int i = 0; i < gameObject.GetComponent<Inventory> ().Itens.Length; i++) {

						if (gameObject.GetComponent<Inventory> ().Itens [i] == null) {

							gameObject.GetComponent<Inventory> ().Itens [i] = Balas.gameObject;

							i = i + 50;
						}
					}
				}

				// Mechanic item 20 gets 500 on its Extintor_Behavior and, if it also has a
				// Gun_Behavior, 15 ammo.
				if (GetComponent<Player_Status> ().Mechanic == true && Mechanic_Item == false) {
					Mechanic_Item = true;

					GameObject Mechanicium = Instantiate (GameCamera.GetComponent<Inventory_Icons>().ITEM_Player[20], gameObject.transform.position, gameObject.transform.rotation);
					Mechanicium.transform.parent = gameObject.transform;

					if (GetComponent<Aim_Behavior> () != null) {
						Mechanicium.transform.position = GetComponent<Aim_Behavior> ().Holster.transform.position;
					}

					if (isServer) {
						NetworkServer.Spawn (Mechanicium);
					}
					Mechanicium.transform.localEulerAngles = new Vector3(0,270,270);
					Mechanicium.GetComponent<Extintor_Behavior> ().Ammo = 500;
					if (Mechanicium.GetComponent<AREA_DAMAGE> () != null) {
						Mechanicium.GetComponent<AREA_DAMAGE> ().Self = gameObject;
					}
					if (Mechanicium.GetComponent<Gun_Behavior> () != null) {
						Mechanicium.GetComponent<Gun_Behavior> ().Ammo = 15;
					}

					for (int i = 0; i < gameObject.GetComponent<Inventory> ().Itens.Length; i++) {

						if (gameObject.GetComponent<Inventory> ().Itens [i] == null) {

							gameObject.GetComponent<Inventory> ().Itens [i] = Mechanicium.gameObject;

							i = i + 50;
						}
					}
				}

				// Librarian gives book item 37 and one extra Level. That changes the next Max_XP
				// (Level + 5) and can cross an unlock threshold the next time Enable_Perks runs.
				if (GetComponent<Player_Status> ().Librarian == true && Book_Item == false) {
					Book_Item = true;

					GameObject Booko = Instantiate (GameCamera.GetComponent<Inventory_Icons>().ITEM_Player[37], gameObject.transform.position, gameObject.transform.rotation);

					if (isServer) {
						NetworkServer.Spawn (Booko);
					}
					Booko.transform.parent = gameObject.transform;
					Booko.transform.position = new Vector3 (-100, -100, -100);

					Level = Level + 1;

					for (int i = 0; i < gameObject.GetComponent<Inventory> ().Itens.Length; i++) {

						if (gameObject.GetComponent<Inventory> ().Itens [i] == null) {

							gameObject.GetComponent<Inventory> ().Itens [i] = Booko.gameObject;

							i = i + 50;
						}
					}
				}

				// Swimmer item 68 is parked at (-100, -100, -100) like the other non-held items.
				if (GetComponent<Player_Status> ().Swimmer == true && Swimmer_Item == false) {
					Swimmer_Item = true;

					GameObject Swimo = Instantiate (GameCamera.GetComponent<Inventory_Icons>().ITEM_Player[68], gameObject.transform.position, gameObject.transform.rotation);

					if (isServer) {
						NetworkServer.Spawn (Swimo);
					}
					Swimo.transform.parent = gameObject.transform;
					Swimo.transform.position = new Vector3 (-100, -100, -100);

					for (int i = 0; i < gameObject.GetComponent<Inventory> ().Itens.Length; i++) {

						if (gameObject.GetComponent<Inventory> ().Itens [i] == null) {

							gameObject.GetComponent<Inventory> ().Itens [i] = Swimo.gameObject;

							i = i + 50;
						}
					}
				}

				// Polar gives gun item 78 with the same GunNut and Gunslinger handling as Police,
				// then ammo item 79 with 16 rounds.
				if (GetComponent<Player_Status> ().Polar == true && Ice_Item == false) {
					Ice_Item = true;

					GameObject Iceman = Instantiate (GameCamera.GetComponent<Inventory_Icons>().ITEM_Player[78], gameObject.transform.position, gameObject.transform.rotation);

					if (isServer) {
						NetworkServer.Spawn (Iceman);
					}
					Iceman.transform.parent = gameObject.transform;

					if (GetComponent<Aim_Behavior> () != null) {
						Iceman.transform.position = GetComponent<Aim_Behavior> ().Holster.transform.position;
					}
					Iceman.transform.localEulerAngles = new Vector3(0,270,270);

					if (Iceman.GetComponent<Gun_Behavior> () != null) {
						if (GetComponent<Player_Status> ().GunNut == false) {
							Iceman.GetComponent<Gun_Behavior> ().Ammo = Iceman.GetComponent<Gun_Behavior> ().MaxAmmo;
						} else {
							Iceman.GetComponent<Gun_Behavior> ().MaxAmmo = Iceman.GetComponent<Gun_Behavior> ().MaxAmmo + Iceman.GetComponent<Gun_Behavior> ().MaxAmmo;
							Iceman.GetComponent<Gun_Behavior> ().Ammo = Iceman.GetComponent<Gun_Behavior> ().MaxAmmo;
						}

						if (GetComponent<Player_Status> ().Gunslinger == true) {
							Iceman.GetComponent<Gun_Behavior> ().Tempo = 0.35f;
						}
					}

					if (Iceman.GetComponent<Gun_Behavior> () != null) {
						Iceman.GetComponent<Gun_Behavior> ().Self = gameObject;
					}
					if (Iceman.GetComponent<AREA_DAMAGE> () != null) {
						Iceman.GetComponent<AREA_DAMAGE> ().Self = gameObject;
					}

					for (int i = 0; i < gameObject.GetComponent<Inventory> ().Itens.Length; i++) {

						if (gameObject.GetComponent<Inventory> ().Itens [i] == null) {

							gameObject.GetComponent<Inventory> ().Itens [i] = Iceman.gameObject;

							i = i + 50;
						}
					}


					GameObject Balas = Instantiate (GameCamera.GetComponent<Inventory_Icons>().ITEM_Player[79], gameObject.transform.position, gameObject.transform.rotation);

					if (isServer) {
						NetworkServer.Spawn (Balas);
					}
					Balas.transform.parent = gameObject.transform;
					Balas.transform.position = new Vector3 (-100, -100, -100);

					if (Balas.GetComponent<Ammo_Behavior> () != null) {
						Balas.GetComponent<Ammo_Behavior> ().Ammo = 16;
					}

					for (int i = 0; i < gameObject.GetComponent<Inventory> ().Itens.Length; i++) {

						if (gameObject.GetComponent<Inventory> ().Itens [i] == null) {

							gameObject.GetComponent<Inventory> ().Itens [i] = Balas.gameObject;

							i = i + 50;
						}
					}
				}

				// TrapMaster gives up to three trap items, each drawn independently, so the same
				// trap can come twice.
				if (GetComponent<Player_Status> ().TrapMaster == true && Trap_Item == false) {
					Trap_Item = true;

					for (int a = 0; a < 3; a++) {
						for (int i = 0; i < gameObject.GetComponent<Inventory> ().Itens.Length; i++) {
						
							if (gameObject.GetComponent<Inventory> ().Itens [i] == null) {

								int trap = 0;


								// Random.Range with ints excludes the upper bound, so 0 to 4 map
								// evenly onto items 16, 31, 32, 33 and 53. For example, a roll of
								// 3 gives ITEM_Player[33].
								switch (Random.Range(0,5)) {

								case 0:
									trap = 16;
									break;

								case 1:
									trap = 31;
									break;

								case 2:
									trap = 32;
									break;

								case 3:
									trap = 33;
									break;

								case 4:
									trap = 53;
									break;

								}

								GameObject Hurt = Instantiate (GameCamera.GetComponent<Inventory_Icons>().ITEM_Player[trap], gameObject.transform.position, gameObject.transform.rotation);

								if (isServer) {
									NetworkServer.Spawn (Hurt);
								}

								if (GetComponent<Aim_Behavior> () != null) {
									Hurt.transform.position = GetComponent<Aim_Behavior> ().Holster.transform.position;
								}
								Hurt.transform.localEulerAngles = new Vector3(0,270,270);
								gameObject.GetComponent<Inventory> ().Itens [i] = Hurt.gameObject;

								i = i + 50;

							}
						}
					}
				}

				// Chainsaw item 59 gets this player as its Self on both Gun_Behavior and
				// AREA_DAMAGE when they exist.
				if (GetComponent<Player_Status> ().ChainsawMan == true && Chainsaw_Item == false) {
					Chainsaw_Item = true;
					GameObject Chainsawo = Instantiate (GameCamera.GetComponent<Inventory_Icons>().ITEM_Player[59], gameObject.transform.position, gameObject.transform.rotation);

					if (isServer) {
						NetworkServer.Spawn (Chainsawo);
					}
					Chainsawo.transform.parent = gameObject.transform;
					if (Chainsawo.GetComponent<Gun_Behavior> () != null) {
						Chainsawo.GetComponent<Gun_Behavior> ().Self = gameObject;
					}

					if (Chainsawo.GetComponent<AREA_DAMAGE> () != null) {
						Chainsawo.GetComponent<AREA_DAMAGE> ().Self = gameObject;
					}

					if (GetComponent<Aim_Behavior> () != null) {
						Chainsawo.transform.position = GetComponent<Aim_Behavior> ().Holster.transform.position;
					}
					Chainsawo.transform.localEulerAngles = new Vector3(0,270,270);

					for (int i = 0; i < gameObject.GetComponent<Inventory> ().Itens.Length; i++) {

						if (gameObject.GetComponent<Inventory> ().Itens [i] == null) {

							gameObject.GetComponent<Inventory> ().Itens [i] = Chainsawo.gameObject;

							i = i + 50;
						}
					}
				}

				// The Leafy flag gives item 64, set up the same way as the chainsaw.
				if (GetComponent<Player_Status> ().Leafy == true && Axe_Item == false) {
					Axe_Item = true;

					GameObject Axeo = Instantiate (GameCamera.GetComponent<Inventory_Icons>().ITEM_Player[64], gameObject.transform.position, gameObject.transform.rotation);

					if (isServer) {
						NetworkServer.Spawn (Axeo);
					}
					Axeo.transform.parent = gameObject.transform;

					if (GetComponent<Aim_Behavior> () != null) {
						Axeo.transform.position = GetComponent<Aim_Behavior> ().Holster.transform.position;
					}
					Axeo.transform.localEulerAngles = new Vector3(0,270,270);
					if (Axeo.GetComponent<Gun_Behavior> () != null) {
						Axeo.GetComponent<Gun_Behavior> ().Self = gameObject;
					}

					if (Axeo.GetComponent<AREA_DAMAGE> () != null) {
						Axeo.GetComponent<AREA_DAMAGE> ().Self = gameObject;
					}

					for (int i = 0; i < gameObject.GetComponent<Inventory> ().Itens.Length; i++) {

						if (gameObject.GetComponent<Inventory> ().Itens [i] == null) {

							gameObject.GetComponent<Inventory> ().Itens [i] = Axeo.gameObject;

							i = i + 50;
						}
					}
				}

				// Boomerang item 24. GoBack_Behavior.Player is set to this player so the item has
				// a reference to its owner.
				if (GetComponent<Player_Status> ().Australian == true && Boomerang_Item == false) {
					Boomerang_Item = true;

					GameObject Boomerango = Instantiate (GameCamera.GetComponent<Inventory_Icons>().ITEM_Player[24], gameObject.transform.position, gameObject.transform.rotation);

					if (isServer) {
						NetworkServer.Spawn (Boomerango);
					}
					Boomerango.transform.parent = gameObject.transform;

					if (GetComponent<Aim_Behavior> () != null) {
						Boomerango.transform.position = GetComponent<Aim_Behavior> ().Holster.transform.position;
					}

					Boomerango.transform.localEulerAngles = new Vector3(0,270,270);

					if (Boomerango.GetComponent<Gun_Behavior> () != null) {
						Boomerango.GetComponent<Gun_Behavior> ().Self = gameObject;
					}

					if (Boomerango.GetComponent<GoBack_Behavior> () != null) {
						Boomerango.GetComponent<GoBack_Behavior> ().Player = gameObject;
					}
					for (int i = 0; i < gameObject.GetComponent<Inventory> ().Itens.Length; i++) {

						if (gameObject.GetComponent<Inventory> ().Itens [i] == null) {

							gameObject.GetComponent<Inventory> ().Itens [i] = Boomerango.gameObject;

							i = i + 50;
						}
					}
				}

				// Wizzard gives up to three items, each drawn independently from seven entries.
				if (GetComponent<Player_Status> ().Wizzard == true && Mage_Item == false) {
					
					Mage_Item = true;

					for (int a = 0; a < 3; a++) {
						for (int i = 0; i < gameObject.GetComponent<Inventory> ().Itens.Length; i++) {
						
							if (gameObject.GetComponent<Inventory> ().Itens [i] == null) {

								int Wizo = 0;


								// Rolls 0 to 6 map to items 55, 56, 57, 58, 21, 22 and 95. For
								// example, a roll of 5 gives ITEM_Player[22], the same item a
								// Wizzard Medic receives.
								switch (Random.Range(0,7)) {

								case 0:
									Wizo = 55;
									break;

								case 1:
									Wizo = 56;
									break;

								case 2:
									Wizo = 57;
									break;

								case 3:
									Wizo = 58;
									break;

								case 4:
									Wizo = 21;
									break;

								case 5:
									Wizo = 22;
									break;

								case 6:
									Wizo = 95;
									break;

								}

								GameObject Hurt = Instantiate (GameCamera.GetComponent<Inventory_Icons>().ITEM_Player[Wizo], gameObject.transform.position, gameObject.transform.rotation);

								if (isServer) {
									NetworkServer.Spawn (Hurt);
								}

								if (Hurt.GetComponent<Gun_Behavior> () != null) {
									Hurt.GetComponent<Gun_Behavior> ().Self = gameObject;
								}

								if (Hurt.GetComponent<AREA_DAMAGE> () != null) {
									Hurt.GetComponent<AREA_DAMAGE> ().Self = gameObject;
								}

								Hurt.transform.parent = gameObject.transform;

								if (GetComponent<Aim_Behavior> () != null) {
									Hurt.transform.position = GetComponent<Aim_Behavior> ().Holster.transform.position;
								}

								Hurt.transform.localEulerAngles = new Vector3(0,270,270);

								gameObject.GetComponent<Inventory> ().Itens [i] = Hurt.gameObject;

								i = i + 50;

							}
						}
					}
				}

				// The Cientist_Man flag gives item 74, held at the holster.
				if (GetComponent<Player_Status> ().Cientist_Man == true && CrowBat_Item == false) {
					CrowBat_Item = true;
					GameObject CrowBato = Instantiate (GameCamera.GetComponent<Inventory_Icons>().ITEM_Player[74], gameObject.transform.position, gameObject.transform.rotation);
					if (isServer) {
						NetworkServer.Spawn (CrowBato);
					}

					CrowBato.transform.parent = gameObject.transform;

					if (GetComponent<Aim_Behavior> () != null) {
						CrowBato.transform.position = GetComponent<Aim_Behavior> ().Holster.transform.position;
					}
					CrowBato.transform.localEulerAngles = new Vector3(0,270,270);
					if (CrowBato.GetComponent<Gun_Behavior> () != null) {
						CrowBato.GetComponent<Gun_Behavior> ().Self = gameObject;
					}

					if (CrowBato.GetComponent<AREA_DAMAGE> () != null) {
						CrowBato.GetComponent<AREA_DAMAGE> ().Self = gameObject;
					}

					for (int i = 0; i < gameObject.GetComponent<Inventory> ().Itens.Length; i++) {

						if (gameObject.GetComponent<Inventory> ().Itens [i] == null) {

							gameObject.GetComponent<Inventory> ().Itens [i] = CrowBato.gameObject;

							i = i + 50;
						}
					}
				}

				// Centurion gives two held items, 66 and then 75, each in its own free slot.
				if (GetComponent<Player_Status> ().Centurion == true && Roma_Item == false) {
					Roma_Item = true;

					GameObject Italian = Instantiate (GameCamera.GetComponent<Inventory_Icons>().ITEM_Player[66], gameObject.transform.position, gameObject.transform.rotation);

					if (isServer) {
						NetworkServer.Spawn (Italian);
					}

					Italian.transform.parent = gameObject.transform;

					if (GetComponent<Aim_Behavior> () != null) {
						Italian.transform.position = GetComponent<Aim_Behavior> ().Holster.transform.position;
					}
					Italian.transform.localEulerAngles = new Vector3(0,270,270);
					if (Italian.GetComponent<Gun_Behavior> () != null) {
						Italian.GetComponent<Gun_Behavior> ().Self = gameObject;
					}

					if (Italian.GetComponent<AREA_DAMAGE> () != null) {
						Italian.GetComponent<AREA_DAMAGE> ().Self = gameObject;
					}

					for (int i = 0; i < gameObject.GetComponent<Inventory> ().Itens.Length; i++) {

						if (gameObject.GetComponent<Inventory> ().Itens [i] == null) {

							gameObject.GetComponent<Inventory> ().Itens [i] = Italian.gameObject;

							i = i + 50;
						}
					}

					GameObject Cara = Instantiate (GameCamera.GetComponent<Inventory_Icons>().ITEM_Player[75], gameObject.transform.position, gameObject.transform.rotation);

					if (isServer) {
						NetworkServer.Spawn (Cara);
					}
					Cara.transform.parent = gameObject.transform;

					if (GetComponent<Aim_Behavior> () != null) {
						Cara.transform.position = GetComponent<Aim_Behavior> ().Holster.transform.position;
					}
					Cara.transform.localEulerAngles = new Vector3(0,270,270);
					if (Cara.GetComponent<Gun_Behavior> () != null) {
						Cara.GetComponent<Gun_Behavior> ().Self = gameObject;
					}

					if (Cara.GetComponent<AREA_DAMAGE> () != null) {
						Cara.GetComponent<AREA_DAMAGE> ().Self = gameObject;
					}

					for (int i = 0; i < gameObject.GetComponent<Inventory> ().Itens.Length; i++) {

						if (gameObject.GetComponent<Inventory> ().Itens [i] == null) {

							gameObject.GetComponent<Inventory> ().Itens [i] = Cara.gameObject;

							i = i + 50;
						}
					}
				
				}
			}

			// The gate closes after every pass, whether or not anything was handed out. Only
			// LevelUpSystem, Starto and Cmd_Starto set it back to false.
			SpawnExtraItens = true;
		}
	}

	/// <summary>
	/// Server-side copy of Start_Perks, requested by clients. It reads the server's Player_Status,
	/// *_Item flags, Inventory and Camera.main. Because it runs on the server, the isServer checks
	/// inside always pass and every item is network-spawned.
	/// </summary>
	[Command]
	void Cmd_Start_Perks_NET() {
		if (SpawnExtraItens == false) {

			Camera GameCamera = Camera.main;

			if (GetComponent<Player_Status>() != null) {
				// The item flags here are the server's own copies, so one item per perk is given
				// per server-side gate, whatever the client's flags say.
				if (GetComponent<Player_Status> ().FireMan == true && Fireman_ITem == false) {
					Fireman_ITem = true;

					GameObject Fireman = Instantiate (GameCamera.GetComponent<Inventory_Icons>().ITEM_Player[7], gameObject.transform.position, gameObject.transform.rotation);

					if (isServer) {
						NetworkServer.Spawn (Fireman);
					}

					if (GetComponent<Aim_Behavior> () != null) {
						Fireman.transform.position = GetComponent<Aim_Behavior> ().Holster.transform.position;
					}

					Fireman.transform.parent = gameObject.transform;
					Fireman.transform.localEulerAngles = new Vector3(0,270,270);
					Fireman.GetComponent<Extintor_Behavior> ().Ammo = 100;
					if (Fireman.GetComponent<AREA_DAMAGE> () != null) {
						Fireman.GetComponent<AREA_DAMAGE> ().Self = gameObject;
					}


					for (int i = 0; i < gameObject.GetComponent<Inventory> ().Itens.Length; i++) {

						if (gameObject.GetComponent<Inventory> ().Itens [i] == null) {

							gameObject.GetComponent<Inventory> ().Itens [i] = Fireman.gameObject;

							i = i + 50;
						}
					}
				}

				if (GetComponent<Player_Status> ().Medic == true && Medic_Item == false) {
					Medic_Item = true;

					for (int a = 0; a < 3; a++) {

						for (int i = 0; i < gameObject.GetComponent<Inventory> ().Itens.Length; i++) {

							if (gameObject.GetComponent<Inventory> ().Itens [i] == null) {

								int Heals = 0;

								if (GetComponent<Player_Status>().Wizzard == false) {
									Heals = 2;
								} else {
									Heals = 22;
								}

								GameObject Hurt = Instantiate (GameCamera.GetComponent<Inventory_Icons>().ITEM_Player[Heals], gameObject.transform.position, gameObject.transform.rotation);

								if (isServer) {
									NetworkServer.Spawn (Hurt);
								}

								if (GetComponent<Aim_Behavior> () != null) {
									Hurt.transform.position = new Vector3 (-100, -100, -100);
								}


								Hurt.transform.localEulerAngles = new Vector3(0,270,270);
								gameObject.GetComponent<Inventory> ().Itens [i] = Hurt.gameObject;
								i = i + 50;

							}
						}
					}
				}

				// Same Police handout as the local pass: donuts first when CandyMan is set, then
				// the gun with GunNut and Gunslinger applied, then 30 rounds of item 1.
				if (GetComponent<Player_Status> ().Police == true && Police_Item == false) {
					Police_Item = true;

					GameObject Policio = Instantiate (GameCamera.GetComponent<Inventory_Icons>().ITEM_Player[0], gameObject.transform.position, gameObject.transform.rotation);
					Policio.transform.parent = gameObject.transform;

					if (GetComponent<Player_Status> ().CandyMan == true) {
						Debug.Log ("DONUTS");
						GameObject Donuts = Instantiate (GameCamera.GetComponent<Inventory_Icons> ().ITEM_Player [107], gameObject.transform.position, gameObject.transform.rotation);
						Donuts.transform.parent = gameObject.transform;
						Donuts.transform.position = new Vector3 (-100, -100, -100);

						if (isServer) {
							NetworkServer.Spawn (Donuts);
						}

						for (int a = 0; a < gameObject.GetComponent<Inventory> ().Itens.Length; a++) {

							if (gameObject.GetComponent<Inventory> ().Itens [a] == null) {

								gameObject.GetComponent<Inventory> ().Itens [a] = Donuts.gameObject;

								a = a + 50;
							}
						}
					}

					if (isServer) {
						NetworkServer.Spawn (Policio);
					}

					if (GetComponent<Aim_Behavior> () != null) {
						Policio.transform.position = GetComponent<Aim_Behavior> ().Holster.transform.position;
					}
					Policio.transform.localEulerAngles = new Vector3(0,270,270);
					if (Policio.GetComponent<Gun_Behavior> () != null) {
						Policio.GetComponent<Gun_Behavior> ().Self = gameObject;
					}

					if (Policio.GetComponent<AREA_DAMAGE> () != null) {
						Policio.GetComponent<AREA_DAMAGE> ().Self = gameObject;
					}

					if (Policio.GetComponent<Gun_Behavior> () != null) {
						if (GetComponent<Player_Status> ().GunNut == false) {
							Policio.GetComponent<Gun_Behavior> ().Ammo = Policio.GetComponent<Gun_Behavior> ().MaxAmmo;
						} else {
							Policio.GetComponent<Gun_Behavior> ().MaxAmmo = Policio.GetComponent<Gun_Behavior> ().MaxAmmo + Policio.GetComponent<Gun_Behavior> ().MaxAmmo;
							Policio.GetComponent<Gun_Behavior> ().Ammo = Policio.GetComponent<Gun_Behavior> ().MaxAmmo;
						}

						if (GetComponent<Player_Status> ().Gunslinger == true) {
							Policio.GetComponent<Gun_Behavior> ().Tempo = 0.35f;
						}
					}

					for (int i = 0; i < gameObject.GetComponent<Inventory> ().Itens.Length; i++) {

						if (gameObject.GetComponent<Inventory> ().Itens [i] == null) {

							gameObject.GetComponent<Inventory> ().Itens [i] = Policio.gameObject;

							i = i + 50;
						}
					}

					GameObject Balas = Instantiate (GameCamera.GetComponent<Inventory_Icons>().ITEM_Player[1], gameObject.transform.position, gameObject.transform.rotation);


					if (isServer) {
						NetworkServer.Spawn (Balas);
					}
					Balas.transform.parent = gameObject.transform;
					Balas.transform.position = new Vector3 (-100, -100, -100);

					if (Balas.GetComponent<Ammo_Behavior> () != null) {
						Balas.GetComponent<Ammo_Behavior> ().Ammo = 30;
					}

					for (int i = 0; i < gameObject.GetComponent<Inventory> ().Itens.Length; i++) {

						if (gameObject.GetComponent<Inventory> ().Itens [i] == null) {

							gameObject.GetComponent<Inventory> ().Itens [i] = Balas.gameObject;

							i = i + 50;
						}
					}
				}

				if (GetComponent<Player_Status> ().Mechanic == true && Mechanic_Item == false) {
					Mechanic_Item = true;

					GameObject Mechanicium = Instantiate (GameCamera.GetComponent<Inventory_Icons>().ITEM_Player[20], gameObject.transform.position, gameObject.transform.rotation);
					Mechanicium.transform.parent = gameObject.transform;

					if (GetComponent<Aim_Behavior> () != null) {
						Mechanicium.transform.position = GetComponent<Aim_Behavior> ().Holster.transform.position;
					}

					if (isServer) {
						NetworkServer.Spawn (Mechanicium);
					}
					Mechanicium.transform.localEulerAngles = new Vector3(0,270,270);
					Mechanicium.GetComponent<Extintor_Behavior> ().Ammo = 500;
					if (Mechanicium.GetComponent<AREA_DAMAGE> () != null) {
						Mechanicium.GetComponent<AREA_DAMAGE> ().Self = gameObject;
					}
					if (Mechanicium.GetComponent<Gun_Behavior> () != null) {
						Mechanicium.GetComponent<Gun_Behavior> ().Ammo = 15;
					}

					for (int i = 0; i < gameObject.GetComponent<Inventory> ().Itens.Length; i++) {

						if (gameObject.GetComponent<Inventory> ().Itens [i] == null) {

							gameObject.GetComponent<Inventory> ().Itens [i] = Mechanicium.gameObject;

							i = i + 50;
						}
					}
				}

				// The Level increase happens on the server's copy, and as a SyncVar it then
				// reaches clients.
				if (GetComponent<Player_Status> ().Librarian == true && Book_Item == false) {
					Book_Item = true;

					GameObject Booko = Instantiate (GameCamera.GetComponent<Inventory_Icons>().ITEM_Player[37], gameObject.transform.position, gameObject.transform.rotation);

					if (isServer) {
						NetworkServer.Spawn (Booko);
					}
					Booko.transform.parent = gameObject.transform;
					Booko.transform.position = new Vector3 (-100, -100, -100);

					Level = Level + 1;

					for (int i = 0; i < gameObject.GetComponent<Inventory> ().Itens.Length; i++) {

						if (gameObject.GetComponent<Inventory> ().Itens [i] == null) {

							gameObject.GetComponent<Inventory> ().Itens [i] = Booko.gameObject;

							i = i + 50;
						}
					}
				}

				if (GetComponent<Player_Status> ().Swimmer == true && Swimmer_Item == false) {
					Swimmer_Item = true;

					GameObject Swimo = Instantiate (GameCamera.GetComponent<Inventory_Icons>().ITEM_Player[68], gameObject.transform.position, gameObject.transform.rotation);

					if (isServer) {
						NetworkServer.Spawn (Swimo);
					}
					Swimo.transform.parent = gameObject.transform;
					Swimo.transform.position = new Vector3 (-100, -100, -100);

					for (int i = 0; i < gameObject.GetComponent<Inventory> ().Itens.Length; i++) {

						if (gameObject.GetComponent<Inventory> ().Itens [i] == null) {

							gameObject.GetComponent<Inventory> ().Itens [i] = Swimo.gameObject;

							i = i + 50;
						}
					}
				}

				if (GetComponent<Player_Status> ().Polar == true && Ice_Item == false) {
					Ice_Item = true;

					GameObject Iceman = Instantiate (GameCamera.GetComponent<Inventory_Icons>().ITEM_Player[78], gameObject.transform.position, gameObject.transform.rotation);

					if (isServer) {
						NetworkServer.Spawn (Iceman);
					}
					Iceman.transform.parent = gameObject.transform;

					if (GetComponent<Aim_Behavior> () != null) {
						Iceman.transform.position = GetComponent<Aim_Behavior> ().Holster.transform.position;
					}
					Iceman.transform.localEulerAngles = new Vector3(0,270,270);

					if (Iceman.GetComponent<Gun_Behavior> () != null) {
						if (GetComponent<Player_Status> ().GunNut == false) {
							Iceman.GetComponent<Gun_Behavior> ().Ammo = Iceman.GetComponent<Gun_Behavior> ().MaxAmmo;
						} else {
							Iceman.GetComponent<Gun_Behavior> ().MaxAmmo = Iceman.GetComponent<Gun_Behavior> ().MaxAmmo + Iceman.GetComponent<Gun_Behavior> ().MaxAmmo;
							Iceman.GetComponent<Gun_Behavior> ().Ammo = Iceman.GetComponent<Gun_Behavior> ().MaxAmmo;
						}

						if (GetComponent<Player_Status> ().Gunslinger == true) {
							Iceman.GetComponent<Gun_Behavior> ().Tempo = 0.35f;
						}
					}

					if (Iceman.GetComponent<Gun_Behavior> () != null) {
						Iceman.GetComponent<Gun_Behavior> ().Self = gameObject;
					}

					if (Iceman.GetComponent<AREA_DAMAGE> () != null) {
						Iceman.GetComponent<AREA_DAMAGE> ().Self = gameObject;
					}

					for (int i = 0; i < gameObject.GetComponent<Inventory> ().Itens.Length; i++) {

						if (gameObject.GetComponent<Inventory> ().Itens [i] == null) {

							gameObject.GetComponent<Inventory> ().Itens [i] = Iceman.gameObject;

							i = i + 50;
						}
					}


					GameObject Balas = Instantiate (GameCamera.GetComponent<Inventory_Icons>().ITEM_Player[79], gameObject.transform.position, gameObject.transform.rotation);

					if (isServer) {
						NetworkServer.Spawn (Balas);
					}
					Balas.transform.parent = gameObject.transform;
					Balas.transform.position = new Vector3 (-100, -100, -100);

					if (Balas.GetComponent<Ammo_Behavior> () != null) {
						Balas.GetComponent<Ammo_Behavior> ().Ammo = 16;
					}

					for (int i = 0; i < gameObject.GetComponent<Inventory> ().Itens.Length; i++) {

						if (gameObject.GetComponent<Inventory> ().Itens [i] == null) {

							gameObject.GetComponent<Inventory> ().Itens [i] = Balas.gameObject;

							i = i + 50;
						}
					}
				}

				// Trap rolls are made on the server, so the server alone decides which traps the
				// player receives.
				if (GetComponent<Player_Status> ().TrapMaster == true && Trap_Item == false) {
					Trap_Item = true;

					for (int a = 0; a < 3; a++) {
						for (int i = 0; i < gameObject.GetComponent<Inventory> ().Itens.Length; i++) {

							if (gameObject.GetComponent<Inventory> ().Itens [i] == null) {

								int trap = 0;


								switch (Random.Range(0,5)) {

								case 0:
									trap = 16;
									break;

								case 1:
									trap = 31;
									break;

								case 2:
									trap = 32;
									break;

								case 3:
									trap = 33;
									break;

								case 4:
									trap = 53;
									break;

								}

								GameObject Hurt = Instantiate (GameCamera.GetComponent<Inventory_Icons>().ITEM_Player[trap], gameObject.transform.position, gameObject.transform.rotation);

								if (isServer) {
									NetworkServer.Spawn (Hurt);
								}

								if (GetComponent<Aim_Behavior> () != null) {
									Hurt.transform.position = GetComponent<Aim_Behavior> ().Holster.transform.position;
								}
								Hurt.transform.localEulerAngles = new Vector3(0,270,270);
								gameObject.GetComponent<Inventory> ().Itens [i] = Hurt.gameObject;

								i = i + 50;

							}
						}
					}
				}

				if (GetComponent<Player_Status> ().ChainsawMan == true && Chainsaw_Item == false) {
					Chainsaw_Item = true;
					GameObject Chainsawo = Instantiate (GameCamera.GetComponent<Inventory_Icons>().ITEM_Player[59], gameObject.transform.position, gameObject.transform.rotation);

					if (isServer) {
						NetworkServer.Spawn (Chainsawo);
					}
					Chainsawo.transform.parent = gameObject.transform;
					if (Chainsawo.GetComponent<Gun_Behavior> () != null) {
						Chainsawo.GetComponent<Gun_Behavior> ().Self = gameObject;
					}

					if (Chainsawo.GetComponent<AREA_DAMAGE> () != null) {
						Chainsawo.GetComponent<AREA_DAMAGE> ().Self = gameObject;
					}

					if (GetComponent<Aim_Behavior> () != null) {
						Chainsawo.transform.position = GetComponent<Aim_Behavior> ().Holster.transform.position;
					}
					Chainsawo.transform.localEulerAngles = new Vector3(0,270,270);

					for (int i = 0; i < gameObject.GetComponent<Inventory> ().Itens.Length; i++) {

						if (gameObject.GetComponent<Inventory> ().Itens [i] == null) {

							gameObject.GetComponent<Inventory> ().Itens [i] = Chainsawo.gameObject;

							i = i + 50;
						}
					}
				}

				if (GetComponent<Player_Status> ().Leafy == true && Axe_Item == false) {
					Axe_Item = true;

					GameObject Axeo = Instantiate (GameCamera.GetComponent<Inventory_Icons>().ITEM_Player[64], gameObject.transform.position, gameObject.transform.rotation);

					if (isServer) {
						NetworkServer.Spawn (Axeo);
					}
					Axeo.transform.parent = gameObject.transform;

					if (GetComponent<Aim_Behavior> () != null) {
						Axeo.transform.position = GetComponent<Aim_Behavior> ().Holster.transform.position;
					}
					Axeo.transform.localEulerAngles = new Vector3(0,270,270);
					if (Axeo.GetComponent<Gun_Behavior> () != null) {
						Axeo.GetComponent<Gun_Behavior> ().Self = gameObject;
					}

					if (Axeo.GetComponent<AREA_DAMAGE> () != null) {
						Axeo.GetComponent<AREA_DAMAGE> ().Self = gameObject;
					}

					for (int i = 0; i < gameObject.GetComponent<Inventory> ().Itens.Length; i++) {

						if (gameObject.GetComponent<Inventory> ().Itens [i] == null) {

							gameObject.GetComponent<Inventory> ().Itens [i] = Axeo.gameObject;

							i = i + 50;
						}
					}
				}

				if (GetComponent<Player_Status> ().Australian == true && Boomerang_Item == false) {
					Boomerang_Item = true;

					GameObject Boomerango = Instantiate (GameCamera.GetComponent<Inventory_Icons>().ITEM_Player[24], gameObject.transform.position, gameObject.transform.rotation);

					if (isServer) {
						NetworkServer.Spawn (Boomerango);
					}
					Boomerango.transform.parent = gameObject.transform;

					if (GetComponent<Aim_Behavior> () != null) {
						Boomerango.transform.position = GetComponent<Aim_Behavior> ().Holster.transform.position;
					}

					Boomerango.transform.localEulerAngles = new Vector3(0,270,270);

					if (Boomerango.GetComponent<Gun_Behavior> () != null) {
						Boomerango.GetComponent<Gun_Behavior> ().Self = gameObject;
					}

					if (Boomerango.GetComponent<GoBack_Behavior> () != null) {
						Boomerango.GetComponent<GoBack_Behavior> ().Player = gameObject;
					}
					for (int i = 0; i < gameObject.GetComponent<Inventory> ().Itens.Length; i++) {

						if (gameObject.GetComponent<Inventory> ().Itens [i] == null) {

							gameObject.GetComponent<Inventory> ().Itens [i] = Boomerango.gameObject;

							i = i + 50;
						}
					}
				}

				if (GetComponent<Player_Status> ().Wizzard == true && Mage_Item == false) {

					Mage_Item = true;

					for (int a = 0; a < 3; a++) {
						for (int i = 0; i < gameObject.GetComponent<Inventory> ().Itens.Length; i++) {

							if (gameObject.GetComponent<Inventory> ().Itens [i] == null) {

								int Wizo = 0;


								switch (Random.Range(0,7)) {

								case 0:
									Wizo = 55;
									break;

								case 1:
									Wizo = 56;
									break;

								case 2:
									Wizo = 57;
									break;

								case 3:
									Wizo = 58;
									break;

								case 4:
									Wizo = 21;
									break;

								case 5:
									Wizo = 22;
									break;

								case 6:
									Wizo = 95;
									break;

								}

								GameObject Hurt = Instantiate (GameCamera.GetComponent<Inventory_Icons>().ITEM_Player[Wizo], gameObject.transform.position, gameObject.transform.rotation);

								if (isServer) {
									NetworkServer.Spawn (Hurt);
								}

								if (Hurt.GetComponent<Gun_Behavior> () != null) {
									Hurt.GetComponent<Gun_Behavior> ().Self = gameObject;
								}

								if (Hurt.GetComponent<AREA_DAMAGE> () != null) {
									Hurt.GetComponent<AREA_DAMAGE> ().Self = gameObject;
								}

								Hurt.transform.parent = gameObject.transform;

								if (GetComponent<Aim_Behavior> () != null) {
									Hurt.transform.position = GetComponent<Aim_Behavior> ().Holster.transform.position;
								}

								Hurt.transform.localEulerAngles = new Vector3(0,270,270);

								gameObject.GetComponent<Inventory> ().Itens [i] = Hurt.gameObject;

								i = i + 50;

							}
						}
					}
				}

				if (GetComponent<Player_Status> ().Cientist_Man == true && CrowBat_Item == false) {
					CrowBat_Item = true;
					GameObject CrowBato = Instantiate (GameCamera.GetComponent<Inventory_Icons>().ITEM_Player[74], gameObject.transform.position, gameObject.transform.rotation);
					if (isServer) {
						NetworkServer.Spawn (CrowBato);
					}

					CrowBato.transform.parent = gameObject.transform;

					if (GetComponent<Aim_Behavior> () != null) {
						CrowBato.transform.position = GetComponent<Aim_Behavior> ().Holster.transform.position;
					}
					CrowBato.transform.localEulerAngles = new Vector3(0,270,270);
					if (CrowBato.GetComponent<Gun_Behavior> () != null) {
						CrowBato.GetComponent<Gun_Behavior> ().Self = gameObject;
					}

					if (CrowBato.GetComponent<AREA_DAMAGE> () != null) {
						CrowBato.GetComponent<AREA_DAMAGE> ().Self = gameObject;
					}

					for (int i = 0; i < gameObject.GetComponent<Inventory> ().Itens.Length; i++) {

						if (gameObject.GetComponent<Inventory> ().Itens [i] == null) {

							gameObject.GetComponent<Inventory> ().Itens [i] = CrowBato.gameObject;

							i = i + 50;
						}
					}
				}

				if (GetComponent<Player_Status> ().Centurion == true && Roma_Item == false) {
					Roma_Item = true;

					GameObject Italian = Instantiate (GameCamera.GetComponent<Inventory_Icons>().ITEM_Player[66], gameObject.transform.position, gameObject.transform.rotation);

					if (isServer) {
						NetworkServer.Spawn (Italian);
					}

					Italian.transform.parent = gameObject.transform;

					if (GetComponent<Aim_Behavior> () != null) {
						Italian.transform.position = GetComponent<Aim_Behavior> ().Holster.transform.position;
					}
					Italian.transform.localEulerAngles = new Vector3(0,270,270);
					if (Italian.GetComponent<Gun_Behavior> () != null) {
						Italian.GetComponent<Gun_Behavior> ().Self = gameObject;
					}

					if (Italian.GetComponent<AREA_DAMAGE> () != null) {
						Italian.GetComponent<AREA_DAMAGE> ().Self = gameObject;
					}

					for (int i = 0; i < gameObject.GetComponent<Inventory> ().Itens.Length; i++) {

						if (gameObject.GetComponent<Inventory> ().Itens [i] == null) {

							gameObject.GetComponent<Inventory> ().Itens [i] = Italian.gameObject;

							i = i + 50;
						}
					}

					GameObject Cara = Instantiate (GameCamera.GetComponent<Inventory_Icons>().ITEM_Player[75], gameObject.transform.position, gameObject.transform.rotation);

					if (isServer) {
						NetworkServer.Spawn (Cara);
					}
					Cara.transform.parent = gameObject.transform;

					if (GetComponent<Aim_Behavior> () != null) {
						Cara.transform.position = GetComponent<Aim_Behavior> ().Holster.transform.position;
					}
					Cara.transform.localEulerAngles = new Vector3(0,270,270);
					if (Cara.GetComponent<Gun_Behavior> () != null) {
						Cara.GetComponent<Gun_Behavior> ().Self = gameObject;
					}

					if (Cara.GetComponent<AREA_DAMAGE> () != null) {
						Cara.GetComponent<AREA_DAMAGE> ().Self = gameObject;
					}

					for (int i = 0; i < gameObject.GetComponent<Inventory> ().Itens.Length; i++) {

						if (gameObject.GetComponent<Inventory> ().Itens [i] == null) {

							gameObject.GetComponent<Inventory> ().Itens [i] = Cara.gameObject;

							i = i + 50;
						}
					}



				}
			}
			// Closing the server-side gate also affects clients, because SpawnExtraItens is a
			// SyncVar.
			SpawnExtraItens = true;
		}
	}

	/// <summary>
	/// Order matters. Duplicates are removed before the names are copied, so the names match the
	/// final indices. Enable_Perks runs before PerkBehaviors, so Perk_Count already reflects the
	/// level when the slots are applied.
	/// </summary>
	IEnumerator DelayPerks(float Delay)
	{       
		yield return new WaitForSeconds(Delay);

		Perk_Repetida ();

		Enable_Perks ();

		Perk_Name ();


		PerkBehaviors ();

		// Item pass after the perks are applied: the server or an offline player runs it locally,
		// and a networked client asks the server.
		if (GetComponent<Player_Status>() != null) {
			if(isServer == false){
				Cmd_Start_Perks_NET();
			}
			else{
				Start_Perks();
			}
		}
		else{
			Start_Perks();
		}
	}


	/// <summary>
	/// Each Perk_List value must be a valid index into the camera's Perks.Perk_List. For example,
	/// Perk_List[2] = 7 copies entry 7 into Perk_List_Name[2].
	/// </summary>
	void Perk_Name()
	{
		for (int i = 0; i < Perk_List.Length; i++) 
		{
			Perk_List_Name [i] = Camera.main.GetComponent<Perks> ().Perk_List [Perk_List [i]];
		}
	}

	void Perk_Repetida()
	{
		//online the server draws the perks and Perks_Online brings them to the clients
		if (GetComponent<Online_Player> () != null && !isServer)
		{
			return;
		}

		// Each slot is compared with all five slots and rerolled through Perk_Nova when it equals
		// a different one. Starting from five zeros, slot 0 is rerolled because it equals slot 1,
		// then slots 1, 2 and 3 are rerolled in turn, each into a value not yet in the list. Slot
		// 4 stays 0 because no later slot matches it. A perk 0 in slot 4 only takes effect once
		// Perk_Count reaches 5.
		for (int i = 0; i < 5; i++) 
		{
			if (Perk_List[i]  == Perk_List[0]) 
			{
				if (i != 0) 
				{
					int a = Perk_Nova ();
					Perk_List [i] = a;
					Perk_List_Name [i] = Camera.main.GetComponent<Perks> ().Perk_List [a];
				}
			}

			if (Perk_List[i]  == Perk_List[1]) 
			{
				if (i != 1) 
				{
					int a = Perk_Nova ();
					Perk_List [i] = a;
					Perk_List_Name [i] = Camera.main.GetComponent<Perks> ().Perk_List [a];
				}
			}

			if (Perk_List[i]  == Perk_List[2]) 
			{
				if (i != 2) 
				{
					int a = Perk_Nova ();
					Perk_List [i] = a;
					Perk_List_Name [i] = Camera.main.GetComponent<Perks> ().Perk_List [a];
				}
			}

			if (Perk_List[i]  == Perk_List[3]) 
			{
				if (i != 3) 
				{
					int a = Perk_Nova ();
					Perk_List [i] = a;
					Perk_List_Name [i] = Camera.main.GetComponent<Perks> ().Perk_List [a];
				}
			}

			if (Perk_List[i]  == Perk_List[4]) 
			{
				if (i != 4) 
				{
					int a = Perk_Nova ();
					Perk_List [i] = a;
					Perk_List_Name [i] = Camera.main.GetComponent<Perks> ().Perk_List [a];

				}
			}
		}
	}

	//a random perk, the next one not in the list yet when there is one
	int Perk_Nova()
	{
		// Worked case: with Total 33 and Perk_List {5, 6, 0, 0, 0}, a roll of 5 steps to 6, then
		// to 7, which is unused, so 7 is returned. After Total steps the search stops and returns
		// the current value, even if it is already in the list.
		int Total = Camera.main.GetComponent<Perks> ().Perk_List.Length;
		int a = Random.Range (0, Total);
		for (int k = 0; k < Total && System.Array.IndexOf (Perk_List, a) >= 0; k++)
		{
			a = (a + 1) % Total;
		}
		return a;
	}

	/// <summary>
	/// Thresholds: below 5 only Player_Status.Assassino unlocks the first extra slot; 5 to 9
	/// unlocks one slot, 10 to 19 two, and 20 or more all three. For example, Level 12 gives {true,
	/// true, false}, which becomes Perk_Count 4 in PerkBehaviors.
	/// </summary>
	void Enable_Perks()
	{
		if (GetComponent<Perks_Player> ().Level < 5)
		{
			if (GetComponent<Player_Status>().Assassino == true)
			{
				Perks[0] = true;
			}
			else
			{
				Perks [0] = false;
			}
			Perks[1] = false;
			Perks[2] = false;
		}
		else if (GetComponent<Perks_Player> ().Level >= 5 && GetComponent<Perks_Player> ().Level < 10)
		{
			Perks[0] = true;
			Perks[1] = false;
			Perks[2] = false;
		}
		else if (GetComponent<Perks_Player> ().Level >= 10 && GetComponent<Perks_Player> ().Level < 20)
		{
			Perks[0] = true;
			Perks[1] = true;
			Perks[2] = false;
		}
		else if (GetComponent<Perks_Player> ().Level >= 20)
		{
			Perks [2] = true;
			Perks [1] = true;
			Perks [0] = true;
		}

	}

	void LevelUpSystem()
	{
		// At most one level per frame; any surplus XP carries over and can trigger another
		// level-up on the next frame.
		if (XP_Points >= Max_XP) {
			
			XP_Points = XP_Points - Max_XP;
			if (XP_Points < 0) {
				XP_Points = 0;
			}
			// Max_XP is computed from the old Level. For example, at Level 3 with Max_XP 7 and XP
			// 9: XP becomes 2, Max_XP becomes 8, and Level becomes 4.
			Max_XP = Level + 5;
			Level = Level + 1;

			// Even new levels call Cmd_Add_Speed and odd ones call Cmd_Add_Health, so the first
			// level-up, from 0 to 1, adds health.
			if (Level % 2 == 0) {
				GetComponent<LevelUpSystem> ().Cmd_Add_Speed();
			} else {

				GetComponent<LevelUpSystem> ().Cmd_Add_Health();
			}

			if (LevelUpParticle != null) {
				GameObject LevelUpOBJECT = Instantiate (LevelUpParticle, transform.position, transform.rotation);
				LevelUpOBJECT.transform.parent = gameObject.transform;
			}

			// Names and unlock flags are refreshed right away. Perk_Count only rises the next time
			// PerkBehaviors runs.
			Perk_Name ();

			Enable_Perks ();
			// Reopening the gate lets the next PerkBehaviors pass run the item pass again. The
			// *_Item flags are still set, so only perks whose status flags were newly turned on
			// receive items.
			SpawnExtraItens = false;
		}
	}


	//LEVEL SYSTEM

	[SyncVar]
	public bool SpawnExtraItens;

	/// <summary>
	/// Seconds since the last warm-up duplicate check, reset to zero each time it passes 0.1.
	/// </summary>
	[SyncVar]
	private float Extra_Timer;
	/// <summary>
	/// Becomes true after five warm-up checks; from then on Update calls PerkBehaviors instead of
	/// the checks.
	/// </summary>
	[SyncVar]
	private bool Extra_Bool;
	/// <summary>
	/// Number of warm-up duplicate checks done so far; warm-up ends when it reaches exactly 5.
	/// </summary>
	[SyncVar]
	private int Extra_Int;

	//POLICE

	public bool Police_Item;
	/// <summary>
	/// Each of these flags marks that its perk's starting item has been handed out. They are set
	/// inside the item passes and cleared only by Start and Starto. They are not synced, so the
	/// server and each client track them separately.
	/// </summary>
	public bool Fireman_ITem;
	public bool Mechanic_Item;
	public bool Medic_Item;
	public bool Book_Item;
	public bool Swimmer_Item;
	public bool Ice_Item;
	public bool Trap_Item;
	public bool Chainsaw_Item;
	public bool Axe_Item;
	public bool Boomerang_Item;
	public bool Mage_Item;
	public bool CrowBat_Item;
	public bool Roma_Item;
}
