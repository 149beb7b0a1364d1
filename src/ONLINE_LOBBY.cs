/*
 * Runs networked match rounds in three modes: deathmatch, assassin and candy hunt. Each frame,
 * Update refreshes the mode UI and gathers players while idle. Update also arms the lobby trigger
 * once two players are present, counts down after someone walks in, and then starts the round.
 * While a round runs, GameSettings checks the server-side end rules for the chosen mode. A met
 * rule starts GAMEOVER_DELAY, which calls GameOver to reset the scene, crown winners and send
 * players back. Playing, Starting_Game, GameOvering, GameOverDelay, DEADLIST and the Players array
 * are shared by all these steps.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;

public class ONLINE_LOBBY : NetworkBehaviour {

	public GameObject AssassinGM;
	public GameObject Coroa_Vencedor;
	public GameObject LOCALPLAYER;
	public GameObject[] Players;
	public GameObject[] ItemSpawnPlace;
	public GameObject[] ItensCenario;
	public GameObject[] ItensHIDE;
	public GameObject[] ItensChest;
	public GameObject[] TreesCenario;
	public GameObject[] Mounts;
	public GameObject[] Coroas;

	public GameObject LEFT;
	public GameObject RIGHT;

	public Collider Col;

	/// <summary>
	/// Playing, Starting_Game, GameType and CandyTimer are SyncVars, so only values set on the
	/// server reach clients.
	/// </summary>
	[SyncVar]		public bool Playing;
	[SyncVar]		public bool Starting_Game;
	[SyncVar]		public			int GameType;
	/// <summary>
	/// Timer counts up toward Limit while Starting_Game is true; the countdown shown is Limit minus
	/// Timer, both truncated.
	/// </summary>
	public 			float Timer;
	public			float Limit;

	public Text Texto;
	public Text TypeText;

	public Text CandyTimerText;
	public Text CandyScoreText;
	public Text Objective;
	public Text ObjectiveText;


	/// <summary>
	/// Recomputed each frame by GameSettings. In deathmatch it counts fallen players; in assassin
	/// mode it counts players still standing, assassin included.
	/// </summary>
	public 			int DEADLIST;
	public			bool GameOvering;
	/// <summary>
	/// Holds the deathmatch and assassin game-over coroutine so it can be stopped if the end
	/// condition stops holding before the delay runs out.
	/// </summary>
	private			IEnumerator GameOverDelay;
	/// <summary>
	/// Extra lives for the assassin in mode 2. It is set to 3 in Start and again in GameOver, and
	/// lowered by one per respawn.
	/// </summary>
	private			int Revive;

	[SyncVar]		public float CandyTimer;
	/// <summary>
	/// Seconds since the last candy spawn; a candy appears once it exceeds 5.
	/// </summary>
	public float CandyTimeSpawn;


	public GameObject Weiner;
	/// <summary>
	/// Starts at 1, so a candy hunt winner needs a score strictly above 1; the first player to
	/// reach the top score keeps the win on ties.
	/// </summary>
	private int WeinerScore;


	void Start () {
		Starting_Game = false;
		Playing = false;
		Revive = 3;
		GameType = 1;
		CandyTimer = 180;
		WeinerScore = 1;
	}

	/// <summary>
	/// GameType has no case above 3, so for such a value the label keeps whatever text it last had.
	/// </summary>
	void TextName(){
		TypeText.enabled = true;
		switch (GameType) {
		case 1:
			TypeText.text = "DEATHMATCH";
			break;
		case 2:
			TypeText.text = "ASSASSIN";
			break;
		case 3:
			TypeText.text = "CANDY HUNT";
			break;
		}
	}

	/// <summary>
	/// The UI changes only while Playing; between rounds the labels keep the state of the last
	/// frame played.
	/// </summary>
	void UISpecial(){
		if (Playing) {
			if (GameType == 3) {
				CandyTimerText.enabled = true;
				CandyTimerText.text = ((int)CandyTimer).ToString ();
				CandyScoreText.enabled = true;
				// Reads the local player's score, so LOCALPLAYER must already have been found by
				// the idle scan in Update.
				CandyScoreText.text = LOCALPLAYER.GetComponent<Player_Status> ().CandyScore.ToString ();
				Objective.text = "SCORE:";
				ObjectiveText.enabled = false;
			} else {
				CandyTimerText.enabled = false;
				CandyScoreText.enabled = false;
				Objective.text = "OBJECTIVE:";
				ObjectiveText.enabled = true;
			}
		}
	}
	// Update is called once per frame
	void Update () {
		
		TextName ();
		UISpecial ();
		// Values above 3 wrap back to deathmatch. This runs after TextName, so on that frame the
		// label still shows the old text.
		if(GameType > 3){
			GameType = 1;
		}

		// The player list is rebuilt only between rounds, so players who join mid-round are not
		// counted until the next one.
		if (!Playing) {
			Players = GameObject.FindGameObjectsWithTag ("Player");

			for (int i = 0; i < Players.Length; i++) {
				if (Players [i].GetComponent<NetworkIdentity> ().isLocalPlayer) {
					LOCALPLAYER = Players [i].gameObject;
				}
			}
		}
		Players = System.Array.FindAll (Players, P => P != null); // one who left during the round drops out of it


		// A round can only be started from the trigger when at least two players are present.
		if (Players.Length > 1) {
			Col.enabled = true;
		}else{Col.enabled = false;}

		if (Starting_Game == true) {
			Texto.enabled = true;
			// Example: with Limit 10 and Timer 3.7, this shows 10 - 3 = 7.
			int TIME = (int)Limit - (int)Timer;
			Texto.text = TIME.ToString ();

			Timer += 1f * Time.deltaTime;
			if (Timer > Limit) {
				// Only the server sends placement RPCs, and only for players not already marked as
				// playing. Each client then moves its own local player.
				if (isServer == true) {
					for (int i = 0; i < Players.Length; i++) {
						if (Players [i].GetComponent<Online_Player> ().Playing == false) {
							Rpc_SetPlayerPlace (Players [i]);
						}
					}

				}
				// Candy hunt state is reset here so a new round starts with 180 seconds, no spawn
				// backlog and no winner.
				if (GameType == 3) {

					CandyTimer = 180;
					CandyTimeSpawn = 0;
					Weiner = null;
					WeinerScore = 1;
				}
				Timer = 0;
				Playing = true;
				Cmd_Playing ();
				// MasterReset returns at once on clients, so the assassin is picked only on the
				// server.
				MasterReset ();
				Starting_Game = false;
				Camera.main.GetComponent<Camera_Behaviour> ().MouseLock = true;
				if (Camera.main.GetComponent<Camera_Behaviour> ().NETWORKBEHAVIOR != null) {
					Camera.main.GetComponent<Camera_Behaviour> ().NETWORKBEHAVIOR.GetComponent<ONLINE_HUD_NETOWORKBEHAVIOR> ().SET = false;
				}

				// Hide spots carrying a Cornina component receive the current player list before
				// their SetCol call.
				ItensHIDE = GameObject.FindGameObjectsWithTag ("HIDE");
				for (int i = 0; i < ItensHIDE.Length; i++) {
					if (ItensHIDE [i].GetComponent<Cornina> () != null) {
						ItensHIDE [i].GetComponent<Cornina> ().Players = Players;
						ItensHIDE [i].GetComponent<Cornina> ().SetCol ();
					}
				}

			}
		} else {
			Texto.enabled = false;
		}

		if (Playing == true) {
			GameSettings (GameType);
		}
	}

	[ClientRpc]
	void Rpc_SetParent(GameObject Winner, string name){
		
		for (int i = 0; i < Players.Length; i++) {
			if (Players [i] == Winner && Players [i].GetComponent<Online_Player> () != null) {
				Players [i].GetComponent<Online_Player> ().Find (name);
			}
		}
	}
	[Command]
	void Cmd_SetParent(GameObject Winner, string name){
		
		for (int i = 0; i < Players.Length; i++) {
			if (Players [i] == Winner && Players [i].GetComponent<Online_Player> () != null) {
				Players [i].GetComponent<Online_Player> ().Find (name);
			}
		}
	}

	[ClientRpc]
	public void Rpc_SetArrowTrue(){
		Camera Cam = Camera.main;
		// GameSettings calls this every frame while the condition holds, so the guard makes
		// FindPlayers run only once until the arrow is turned off.
		if (Cam.GetComponent<ArrowRotation> ().ENABLE == false) {
			Cam.GetComponent<ArrowRotation> ().ENABLE = true;
			Cam.GetComponent<ArrowRotation> ().FindPlayers ();
		}
	}
	[ClientRpc]
	public void Rpc_SetArrowFalse(){
		Camera Cam = Camera.main;
			Cam.GetComponent<ArrowRotation> ().ENABLE = false;
	}

	/// <summary>
	/// Called every frame during a round, but only the server decides outcomes. Clients return at
	/// once.
	/// </summary>
	public void GameSettings(int Type){
		if (isServer == false) {
			return;
		}
		switch (Type) {
		case 1://DEATHMATCH
			if(Playing == true){
				DEADLIST = 0;
				for (int i = 0; i < Players.Length; i++) {
					// A player counts as fallen if flagged dead or at exactly zero hit points.
					if (Players [i].GetComponent<Player_Status> ().Dead == true || Players [i].GetComponent<Player_Status> ().Hit_Point == 0) {
						DEADLIST ++;
					}
				}
				// Ends the round once one player or none remains. Example: with 4 players, 3
				// fallen means 3 >= 3, so the game is over; 2 fallen shows the arrows. A lone
				// player gives 0 >= 0, so the round ends right away.
				if (DEADLIST >= Players.Length - 1) {
					if (GameOvering == false) {
						// GameOvering keeps the 5 second delay from being started again on later
						// frames.
						StartCoroutine (GameOverDelay = GAMEOVER_DELAY (5));
						GameOvering = true;
					}
				}else if(DEADLIST == Players.Length - 2){
					Rpc_SetArrowTrue ();
				}else {
					// If enough players are standing again, a pending game over is cancelled.
					GameOvering = false;
					if (GameOverDelay != null) StopCoroutine (GameOverDelay);
				}
			}
			break;
		case 2://ASSASSIN
			if(Playing == true){
				// Starts at the player count and loses one for each fallen non-assassin. Example:
				// 5 players with 4 fallen leaves 1, so the game is over; 3 fallen leaves 2, so the
				// arrows show.
				DEADLIST = Players.Length;
				Debug.Log (DEADLIST);
				if (AssassinGM == null || AssassinGM.gameObject.GetComponent<Player_Status> ().Dead == true || AssassinGM.gameObject.GetComponent<Player_Status> ().Hit_Point == 0) {
					// With lives left, the assassin is respawned and restored instead of losing.
					// Revive starting at 3 allows three such returns.
					if (Revive > 0 && AssassinGM != null) {
						Rpc_SetPlayerPlace (AssassinGM);
						Cmd_RESETLIFE (AssassinGM);
						Revive--;
					}else{
					if (GameOvering == false) {
						StartCoroutine (GameOverDelay = GAMEOVER_DELAY (5));
						GameOvering = true;
					}
					break; // the assassin is out: the round ends whatever the others' count
					}
				}
				for (int i = 0; i < Players.Length; i++) {
					if (Players [i] != AssassinGM) {
						if (Players [i].GetComponent<Player_Status> ().Dead == true || Players [i].GetComponent<Player_Status> ().Hit_Point == 0) {
							DEADLIST --;
						}
					}
				}
				if (DEADLIST == 1) {
					if (GameOvering == false) {
						StartCoroutine (GameOverDelay = GAMEOVER_DELAY (5));
						GameOvering = true;
					}
				}else if(DEADLIST == 2){
					Rpc_SetArrowTrue ();
				}else {
					GameOvering = false;
					if (GameOverDelay != null) StopCoroutine (GameOverDelay);
				}
			}
			break;
		case 3://CANDYHUNT
			if(Playing == true){
				// The timer counts from 180 down past zero, so the round ends about 181 seconds
				// in.
				if (CandyTimer <= -1) {
					if (GameOvering == false) {
						// This coroutine is not stored in GameOverDelay, so nothing cancels it.
						StartCoroutine (GAMEOVER_DELAY (1));
						GameOvering = true;
					}
					// Re-run every frame until GameOver fires, picking the highest score above
					// WeinerScore.
					for (int i = 0; i < Players.Length; i++) {
						if (Players [i].GetComponent<Player_Status> ().CandyScore > WeinerScore) {
							WeinerScore = Players [i].GetComponent<Player_Status> ().CandyScore;
							Weiner = Players [i];
						}
					}
				}else{
					CandyTimer = CandyTimer - 1f * Time.deltaTime;
					CandyTimeSpawn += 1f * Time.deltaTime;
				}
				for (int i = 0; i < Players.Length; i++) {
					// In candy hunt a fallen player is respawned at once and loses 5 points. The
					// score can go below zero.
					if (Players [i].GetComponent<Player_Status> ().Dead == true || Players [i].GetComponent<Player_Status> ().Hit_Point == 0) {

						Rpc_SetPlayerPlace (Players [i]);
						Cmd_RESETLIFE (Players [i]);

						Players [i].GetComponent<Player_Status> ().CandyScore -= 5;
					}
					if(Players [i].GetComponent<Player_Status> ().EatingCandy == true){
						Players [i].GetComponent<Player_Status> ().EatingCandy = false;
					}
				}
				if (CandyTimeSpawn > 5) {
					int RAND = 0;
					// Random.Range with ints excludes the upper bound, so RAND is 0 to 8 and case
					// 9 is never chosen. Index 38 comes up 4 times in 9, index 82 4 times in 9,
					// and index 81 once in 9.
					RAND = Random.Range (0, 9);
					float PR = 0;
					float NP = 0;
					float NR = 0;

					// Each axis is drawn between the LEFT and RIGHT markers, so candies appear
					// inside the box they span; the Vector3 is built as (PR, NR, NP), that is (x,
					// y, z).
					PR = Random.Range (LEFT.transform.position.x, RIGHT.transform.position.x);
					NP = Random.Range (LEFT.transform.position.z, RIGHT.transform.position.z);
					NR = Random.Range (LEFT.transform.position.y, RIGHT.transform.position.y);
					GameObject Candy;

					switch (RAND) {
					case 0:
						Candy = Instantiate (Camera.main.GetComponent<Inventory_Icons> ().ITEM_PICKUP [38], new Vector3 (PR, NR, NP), this.transform.rotation);
						NetworkServer.Spawn (Candy);
						break;
					case 1:
						
						Candy = Instantiate (Camera.main.GetComponent<Inventory_Icons> ().ITEM_PICKUP [82], new Vector3 (PR, NR, NP), this.transform.rotation);
						NetworkServer.Spawn (Candy);
						break;
					case 2:
						Candy = Instantiate (Camera.main.GetComponent<Inventory_Icons> ().ITEM_PICKUP [38], new Vector3 (PR, NR, NP), this.transform.rotation);
						NetworkServer.Spawn (Candy);
						break;
					case 3:
						Candy = Instantiate (Camera.main.GetComponent<Inventory_Icons> ().ITEM_PICKUP [82], new Vector3 (PR, NR, NP), this.transform.rotation);
						NetworkServer.Spawn (Candy);
						break;
					case 4:
						Candy = Instantiate (Camera.main.GetComponent<Inventory_Icons> ().ITEM_PICKUP [81], new Vector3 (PR, NR, NP), this.transform.rotation);
						NetworkServer.Spawn (Candy);
						break;
					case 5:
						Candy = Instantiate (Camera.main.GetComponent<Inventory_Icons> ().ITEM_PICKUP [38], new Vector3 (PR, NR, NP), this.transform.rotation);
						NetworkServer.Spawn (Candy);
						break;
					case 6:
						Candy = Instantiate (Camera.main.GetComponent<Inventory_Icons> ().ITEM_PICKUP [82], new Vector3 (PR, NR, NP), this.transform.rotation);
						NetworkServer.Spawn (Candy);
						break;
					case 7:
						Candy = Instantiate (Camera.main.GetComponent<Inventory_Icons> ().ITEM_PICKUP [38], new Vector3 (PR, NR, NP), this.transform.rotation);
						NetworkServer.Spawn (Candy);
						break;
					case 8:
						Candy = Instantiate (Camera.main.GetComponent<Inventory_Icons> ().ITEM_PICKUP [82], new Vector3 (PR, NR, NP), this.transform.rotation);
						NetworkServer.Spawn (Candy);
						break;
					case 9:
						Candy = Instantiate (Camera.main.GetComponent<Inventory_Icons> ().ITEM_PICKUP [38], new Vector3 (PR, NR, NP), this.transform.rotation);
						NetworkServer.Spawn (Candy);
						break;
				}
					CandyTimeSpawn = 0;
				}
			}
			break;
		}

	}
	/// <summary>
	/// Gives players a delay between meeting the end condition and the reset.
	/// </summary>
	IEnumerator GAMEOVER_DELAY(float Delay){
		yield return new WaitForSeconds (Delay);
		GameOver ();
	}
	void GameOver(){
		Revive = 3;
		// Scene objects are gathered by tag at game-over time, so objects spawned during the round
		// are included.
		Mounts = GameObject.FindGameObjectsWithTag ("MOUNTED");
		ItensCenario = GameObject.FindGameObjectsWithTag ("ITEM");
		ItemSpawnPlace = GameObject.FindGameObjectsWithTag ("ITEM_SPAWN");
		ItensHIDE = GameObject.FindGameObjectsWithTag ("HIDE");
		ItensChest = GameObject.FindGameObjectsWithTag ("CHEST");
		TreesCenario = GameObject.FindGameObjectsWithTag ("ARVORE");
		Coroas = GameObject.FindGameObjectsWithTag ("COROA");


		Cmd_StopPlaying();
		Playing = false;

		Cmd_StopGameovering();
		GameOvering = false;
		Rpc_SetArrowFalse ();


		// Crowns from the previous round are removed before new ones are handed out.
		if (Coroas.Length > 0) {
			for (int i = 0; i < Coroas.Length; i++) {
				
				Destroy (Coroas [i]);
				NetworkServer.Destroy (Coroas [i]);
			}
		}

		// Outside candy hunt, every player not flagged dead is crowned. In candy hunt only Weiner
		// is crowned, and only if someone scored above 1.
		if (GameType != 3) {
			if (Players.Length > 0) {
				for (int i = 0; i < Players.Length; i++) {
					// Mounted is cleared only for players that have a Movement_Script.
					if (Players [i].GetComponent<Movement_Script> () != null) {
						Players [i].GetComponent<Player_Status> ().Mounted = false;
					}
					Rpc_RESetPlayerPlace (Players [i]);
					if (Players [i].GetComponent<Player_Status> () != null) {
						if (Players [i].GetComponent<Player_Status> ().Dead == false) {
							// The crown is parented on the server, then both Rpc_SetParent and
							// Cmd_SetParent pass its name so the player object can find it by
							// name.
							GameObject Coroa = Instantiate (Coroa_Vencedor, Players [i].transform.position, Players [i].transform.rotation);
							Coroa.transform.parent = Players [i].transform;
							NetworkServer.Spawn (Coroa);
							Rpc_SetParent (Players [i], Coroa.name);
							Cmd_SetParent (Players [i], Coroa.name);
						}
					}

				}
			}
		} else {

			if (Players.Length > 0) {
				for (int i = 0; i < Players.Length; i++) {
					if (Players [i].GetComponent<Movement_Script> () != null) {
						Players [i].GetComponent<Player_Status> ().Mounted = false;
					}
					Rpc_RESetPlayerPlace (Players [i]);

				}
			}
			if (Weiner != null) {
				GameObject Coroa = Instantiate (Coroa_Vencedor, Weiner.transform.position, Weiner.transform.rotation);
				Coroa.transform.parent = Weiner.transform;
				NetworkServer.Spawn (Coroa);
				Rpc_SetParent (Weiner, Coroa.name);
				Cmd_SetParent (Weiner, Coroa.name);
			}
		}

		if (Mounts.Length > 0) {
			for (int i = 0; i < Mounts.Length; i++) {
				if (Mounts [i].GetComponent<MountedGun> () != null) {
					Mounts [i].GetComponent<MountedGun> ().Ocupied = false;
				}
			}
		} 

		if (ItensCenario.Length > 0) {
			for (int i = 0; i < ItensCenario.Length; i++) {
				if (ItensCenario [i].GetComponent<Item_PickUp> () != null) {
					// Destroy is deferred to the end of the frame, so the NetworkIdentity check
					// and NetworkServer.Destroy below still see the object.
					Destroy (ItensCenario [i]);
					if (ItensCenario [i].GetComponent<NetworkIdentity> () != null) {
						NetworkServer.Destroy (ItensCenario [i]);
					}
				}
			}
		}

		if (ItensHIDE.Length > 0) {
			for (int i = 0; i < ItensHIDE.Length; i++) {
				if (ItensHIDE [i] != null) {
					ItensHIDE [i].GetComponent<HidePosition> ().Life = ItensHIDE [i].GetComponent<HidePosition> ().StartLife;
					ItensHIDE [i].GetComponent<HidePosition> ().Damaged = false;
					ItensHIDE [i].GetComponent<HidePosition> ().Ocupied = false;
				}
			}
		}
		if (ItemSpawnPlace.Length > 0) {
			for (int i = 0; i < ItemSpawnPlace.Length; i++) {
				if (ItemSpawnPlace [i] != null) {
					// Each spawn point is asked to produce a fresh item for the next round.
					ItemSpawnPlace [i].GetComponent<Item_Spawn> ().Cmd_SpawnItem();
				}
			}
		}
		if (ItensChest.Length > 0) {
			for (int i = 0; i < ItensChest.Length; i++) {
				if (ItensChest [i] != null) {
					// Chests are closed again and refilled to 6 items.
					ItensChest [i].GetComponent<Chest_Behavior> ().Number_Item = 6;
					ItensChest [i].GetComponent<Chest_Behavior> ().Open = false;
				}
			}
		}
		if (TreesCenario.Length > 0) {
			for (int i = 0; i <= TreesCenario.Length-1; i++) {
				if (TreesCenario [i] != null) {
					TreesCenario [i].GetComponent<Tree_Behavior> ().Starto ();


				}
			}
		}

		// Both flags end false, so the lobby trigger must be entered again to start another
		// countdown.
		Starting_Game = false;
		DEADLIST = 0;
		Rpc_FreeMouse ();


	}

	[ClientRpc]
	void Rpc_FreeMouse(){
		Camera.main.GetComponent<Camera_Behaviour> ().MouseLock = false;
		if (Camera.main.GetComponent<Camera_Behaviour> ().NETWORKBEHAVIOR != null) {
			Camera.main.GetComponent<Camera_Behaviour> ().NETWORKBEHAVIOR.GetComponent<ONLINE_HUD_NETOWORKBEHAVIOR> ().SET = true;
		}
	}

	/// <summary>
	/// Picks one assassin uniformly: Random.Range(0, n) gives 0 to n-1. With no players the loop
	/// does nothing and AssassinGM keeps its previous value.
	/// </summary>
	void MasterReset(){
		if (isServer == false) {
			return;
		}
		int RAND = Random.Range (0, Players.Length);
		for (int i = 0; i < Players.Length; i++) {
			if (i == RAND) {
				Players [i].GetComponent<Player_Status> ().Assassino = true;
				Rpc_SetAssasin (Players [i], true);
				AssassinGM = Players [i];
			} else {
				Players [i].GetComponent<Player_Status> ().Assassino = false;
				Rpc_SetAssasin (Players [i], false);
			}
		}

		Camera Cam = Camera.main;
		// Restarts objectives and perks on the main camera of the machine running this, which is
		// the server.
		Cam.GetComponent<OBJETIVOS> ().Starto ();
		Cam.GetComponent<Perks> ().Starto ();

	}

	[ClientRpc]
	void Rpc_SetAssasin(GameObject Player, bool Assassino){
		if(Player != null)
		Player.GetComponent<Player_Status> ().Assassino = Assassino;
	}
	[ClientRpc]
	void Rpc_SetPlayerPlace(GameObject Player){
		if (Player != null) {
			if (Player.GetComponent<NetworkIdentity> () != null) {
				if (Player.GetComponent<NetworkIdentity> ().isLocalPlayer == true) {
					float PR = 0;
					float NP = 0;
					float NR = 0;

					PR = Random.Range (LEFT.transform.position.x, RIGHT.transform.position.x);
					NP = Random.Range (LEFT.transform.position.z, RIGHT.transform.position.z);
					NR = Random.Range (LEFT.transform.position.y, RIGHT.transform.position.y);
					Player.transform.position = new Vector3 (PR, NR, NP);
					Player.GetComponent<Online_Player> ().Playing = true;
					Player.GetComponent<Online_Player> ().Gamu_Starto ();
					Camera.main.GetComponent<Camera_Behaviour> ().FPS = false;
				}
			}
		}
	}
	[ClientRpc]
	void Rpc_RESetPlayerPlace(GameObject Player){
		if (Player != null) {
			if (Player.GetComponent<NetworkIdentity> () != null) {
				if (Player.GetComponent<NetworkIdentity> ().isLocalPlayer == true) {
					Player.transform.position = new Vector3 (0, 2.5f, 0f);
					Cmd_RESETLIFE (Player);
					Player.GetComponent<Online_Player> ().Playing = false;
					Player.GetComponent<Player_Status> ().Hit_Point = 1;
					Player.GetComponent<Player_Status> ().Dead = false;
					Player.GetComponent<Player_Status> ().Breathing = true;
					Player.GetComponent<Player_Status> ().Oxigem = 1;
					Player.GetComponent<Hud_PlayerBehavior> ().ResetCanvas ();
					Player.GetComponent<Player_Status> ().Starto ();
					Camera.main.GetComponent<Camera_Behaviour> ().FPS = false;
				}
			}
		}

	}
	[Command]
	void Cmd_RESETLIFE(GameObject Player){
		
		Player.GetComponent<Online_Player> ().Playing = false;
		Player.GetComponent<Player_Status> ().Hit_Point = 1;
		Player.GetComponent<Player_Status> ().Dead = false;
		Player.GetComponent<Player_Status> ().Breathing = true;
		Player.GetComponent<Player_Status> ().Oxigem = 1;
		Player.GetComponent<Hud_PlayerBehavior> ().ResetCanvas ();
		Player.GetComponent<Player_Status> ().Starto ();
		Camera.main.GetComponent<Camera_Behaviour> ().FPS = false;
	}
		
		

	/// <summary>
	/// Any object tagged Player that enters the lobby trigger starts the countdown, both locally
	/// and through a command so the server's SyncVar changes. The trigger is only live with two or
	/// more players.
	/// </summary>
	void OnTriggerEnter(Collider Col){
		if (Col.gameObject.CompareTag ("Player")) {
			Cmd_StartingGame ();
			Starting_Game = true;
		}
	}

	[Command]
	void Cmd_StartingGame(){

		Starting_Game = true;
	}
	[Command]
	void Cmd_Playing(){

		Playing = true;
	}
	[Command]
	void Cmd_StopPlaying(){

		Playing = false;
	}
	[Command]
	void Cmd_StopGameovering(){
		GameOvering = false;
	}

}
