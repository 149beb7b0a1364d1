/*
 * Builds an online match on the host entirely in code and steps it through the test loop to check
 * the lobby's round flow, the lobby revive zone, the network menu keys and the objectives. Cam,
 * Online and Lobby assemble the scene in that order: camera and ground first, then the players,
 * then the lobby. Each test begins with PlayerLoop.Reset before building anything. Timings are
 * checked by bracketing: a state is asserted just before an expected delay runs out and again just
 * after it.
 */
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using Xunit;

// The online match (O1 to O4) on the host: every object is the server's, one player is the host's own.
public class OnlineTests
{
	// The camera as a match's scene holds it: the scene-wide parts, its HUD canvas, the rival arrow and the objectives.
	static GameObject Cam()
	{
		GameObject cam = Scene.NewCam();
		// CAMERA marks this HUD as the camera's one, as opposed to the per-player HUDs that Online
		// adds.
		Hud_PlayerBehavior hud = cam.AddComponent<Hud_PlayerBehavior>();
		hud.CAMERA = true;
		hud.Canv = cam.AddComponent<Canvas>();
		hud.Loading_Text = Label("Loading");
		// The arrow is a child placed one unit forward of the camera, so ArrowRotation has a
		// transform of its own to turn.
		cam.AddComponent<ArrowRotation>().Arrow = Scene.Child(cam, "Arrow", Vector3.forward);
		// The perks drawn are K1's; here each one is Speed, so that no chance perk (Undiable, Extra Life, ...) changes a round.
		Perks perks = cam.GetComponent<Perks>();
		// With a single name in the list, every draw can only land on that one entry.
		perks.Perk_List = new string[] { Scene.PerkNames[0] };
		// One sprite per perk name, so the image list is as long as the name list.
		perks.Perk_Images = new Sprite[] { new Sprite() };
		// Nine objectives give objective numbers 0 to 8, which is why O4 expects the first one in
		// that range and builds a wrong zone with (first + 1) % 9.
		cam.AddComponent<OBJETIVOS>().List_Objetivos = new string[] { "A", "B", "C", "D", "E", "F", "G", "H", "I" };
		// The ground's top face is at y = 0 (-0.5 plus half of 1) and spans x and z from -40 to
		// 40, so players placed at y 0.95 stand on it.
		Scene.NewGround(new Vector3(0, -0.5f, 0), new Vector3(80, 1, 80));
		return cam;
	}

	/// <summary>
	/// The Text sits on its own new object with no parent, so it only carries the string the tests
	/// read.
	/// </summary>
	static Text Label(string name) { return new GameObject(name).AddComponent<Text>(); }

	// An online player of the match, as the online player prefab holds it.
	static GameObject Online(string name, float x, bool local)
	{
		// Every player here stands at y 0.95 on the ground and is spread along x.
		GameObject p = Scene.NewPlayer(name, new Vector3(x, 0.95f, 0));
		NetworkIdentity id = p.AddComponent<NetworkIdentity>();
		// isServer is set on every player, so the server-side paths of the online scripts run.
		id.isServer = true;
		// Only one player per match is built with local set to true, and that player counts as the
		// host's own.
		id.isLocalPlayer = local;
		// The host's own HUD draws into the camera's (I8); only its canvas counts here.
		p.AddComponent<Hud_PlayerBehavior>().enabled = !local;
		p.AddComponent<Online_Player>().NET = true;
		// Each player gets an effect prefab to place when its objective is done.
		p.AddComponent<OBJETIVO_PLAYERS>().Objective_Done = Scene.EffectPrefab("Objective_Done", 2);
		return p;
	}

	// The lobby: its start zone at (0, 1, 10), the round's start place at x 20 to 24, its texts and the winner's crown.
	static ONLINE_LOBBY Lobby()
	{
		GameObject go = new GameObject("ONLINE_LOBBY");
		// The zone trigger is 4 by 2 by 4 around (0, 1, 10), covering x -2 to 2 and z 8 to 12, so
		// a player moved to (0, 0.95, 10) is inside it.
		go.transform.position = new Vector3(0, 1, 10);
		go.AddComponent<NetworkIdentity>().isServer = true;
		BoxCollider zone = go.AddComponent<BoxCollider>();
		zone.size = new Vector3(4, 2, 4);
		zone.isTrigger = true;
		ONLINE_LOBBY lobby = go.AddComponent<ONLINE_LOBBY>();
		lobby.Col = zone;
		lobby.Limit = 3;
		// LEFT and RIGHT mark opposite corners: x 20 to 24 and z -2 to 2. After the countdown, O1
		// checks that the player's x lies between them.
		lobby.LEFT = new GameObject("LEFT");
		lobby.LEFT.transform.position = new Vector3(20, 0.95f, -2);
		lobby.RIGHT = new GameObject("RIGHT");
		lobby.RIGHT.transform.position = new Vector3(24, 0.95f, 2);
		lobby.Texto = Label("Texto");
		lobby.TypeText = Label("TypeText");
		lobby.CandyTimerText = Label("CandyTimer");
		lobby.CandyScoreText = Label("CandyScore");
		lobby.Objective = Label("Objective");
		lobby.ObjectiveText = Label("ObjectiveText");
		lobby.Coroa_Vencedor = Scene.Prefab("Coroa");
		// The crown is tagged so that tests can count the crowns placed after a game over with
		// FindGameObjectsWithTag.
		lobby.Coroa_Vencedor.tag = "COROA";
		return lobby;
	}

	[Fact]
	public void O1_Online_round_starts_from_the_zone_and_game_over_resets_the_world_and_crowns_the_winner()
	{
		PlayerLoop.Reset();
		GameObject cam = Cam();
		// The pickup list is set before the frames run; the item spawn point at (10, 0.5, -10) is
		// expected to hold one item after game over.
		cam.GetComponent<Inventory_Icons>().ITEM_PICKUP = new GameObject[] { Scene.PistolPickupPrefab() };
		GameObject loser = Online("B", 3, false), winner = Online("A", -3, true);
		ONLINE_LOBBY lobby = Lobby();
		// A pickup already lying in the world when the round starts; game over is expected to
		// destroy it.
		GameObject old = Object.Instantiate(cam.GetComponent<Inventory_Icons>().ITEM_PICKUP[0], new Vector3(-10, 0.15f, -10), Quaternion.identity);
		GameObject spawn = new GameObject("Item_Spawn");
		spawn.tag = "ITEM_SPAWN";
		spawn.transform.position = new Vector3(10, 0.5f, -10);
		spawn.AddComponent<Item_Spawn>();
		GameObject chest = new GameObject("Bau");
		chest.tag = "CHEST";
		Chest_Behavior bau = chest.AddComponent<Chest_Behavior>();
		bau.Tampa = Scene.Child(chest, "Tampa", Vector3.up);
		// MaxItem 6 is the count that Number_Item has to return to after game over, even though
		// the round sets it to 0.
		bau.MaxItem = 6;
		GameObject hide = new GameObject("Armario");
		hide.tag = "HIDE";
		HidePosition spot = hide.AddComponent<HidePosition>();
		// MaxLife 3 is the value that Life must return to once the broken spot is reset.
		spot.MaxLife = 3;
		GameObject tree = new GameObject("Arvore");
		tree.tag = "ARVORE";
		Tree_Behavior arvore = tree.AddComponent<Tree_Behavior>();
		// The trunk begins at (-20, 2, 20) and is kinematic so it stays there. The round moves it,
		// and game over must put it back exactly.
		arvore.Tronco = Scene.Child(tree, "Tronco", new Vector3(-20, 2, 20));
		arvore.Tronco.AddComponent<Rigidbody>().isKinematic = true;
		arvore.Folhagem = new GameObject[0];
		GameObject mount = new GameObject("Metralhadora");
		mount.tag = "MOUNTED";
		MountedGun gun = mount.AddComponent<MountedGun>();
		gun.Gun = Scene.Child(mount, "Gun", Vector3.up);
		gun.Smoke = mount.AddComponent<ParticleSystem>();
		// Ten frames let every Start run. With two players present, the start zone is enabled;
		// with one it stays off (see the lone-player test). The default game type reads
		// DEATHMATCH.
		Game.Frames(10);
		Assert.True(lobby.Col.enabled);
		Assert.Equal("DEATHMATCH", lobby.TypeText.text);
		// the round is played: the chest looted, the spot broken, the tree cut, the gun manned
		bau.Open = true;
		bau.Number_Item = 0;
		spot.Damaged = true;
		arvore.Tronco.transform.position = new Vector3(-18, 0.5f, 20);
		gun.Ocupied = true;

		// Moving the host into the start zone starts the countdown within two frames, showing "3".
		winner.transform.position = new Vector3(0, 0.95f, 10);
		Game.Frames(2);
		Assert.True(lobby.Starting_Game);
		Assert.Equal("3", lobby.Texto.text);
		// 3.2 s covers the countdown. The host is then moved into the LEFT to RIGHT area, the
		// mouse is locked, and one of the two players is made assassin even in deathmatch.
		Game.Seconds(3.2f);
		Assert.True(lobby.Playing);
		Assert.True(winner.GetComponent<Online_Player>().Playing);
		Assert.InRange(winner.transform.position.x, 20, 24);
		Assert.True(cam.GetComponent<Camera_Behaviour>().MouseLock);
		Assert.True(lobby.AssassinGM == winner || lobby.AssassinGM == loser);
		// Only one of the two players carries the Assassino flag, and it is the lobby's
		// AssassinGM.
		Assert.NotEqual(winner.GetComponent<Player_Status>().Assassino, loser.GetComponent<Player_Status>().Assassino);
		Assert.True(lobby.AssassinGM.GetComponent<Player_Status>().Assassino);

		loser.GetComponent<Player_Status>().Hit_Point = 0;
		// Game over comes between 4.9 and 5.2 s after the last rival dies: the round is still on
		// at 4.9 s and over 0.3 s later.
		Game.Seconds(4.9f);
		Assert.True(lobby.Playing);
		Game.Seconds(0.3f);
		Assert.False(lobby.Playing);
		Assert.False(winner.GetComponent<Online_Player>().Playing);
		// Scaling by (1, 0, 1) drops y, so only the x and z of the winner, moved back to the
		// origin, are compared.
		Assert.Equal(new Vector3(0, 0, 0), Vector3.Scale(winner.transform.position, new Vector3(1, 0, 1)));
		GameObject[] crowns = GameObject.FindGameObjectsWithTag("COROA");
		Assert.Single(crowns);
		Assert.Same(winner.transform, crowns[0].transform.parent);
		Assert.False(cam.GetComponent<Camera_Behaviour>().MouseLock);
		// Unity's == reports a destroyed object as null, so this checks that game over removed the
		// old pickup.
		Assert.True(old == null);
		GameObject[] items = GameObject.FindGameObjectsWithTag("ITEM");
		Assert.Single(items);
		// The single remaining ITEM is the one respawned at the spawn point's x and z, (10, -10).
		Assert.Equal(new Vector3(10, 0, -10), Vector3.Scale(items[0].transform.position, new Vector3(1, 0, 1)));
		Assert.False(bau.Open);
		Assert.Equal(6, bau.Number_Item);
		Assert.False(spot.Damaged);
		Assert.Equal(3, spot.Life);
		Assert.Equal(new Vector3(-20, 2, 20), arvore.Tronco.transform.position);
		Assert.False(gun.Ocupied);
	}

	// The host walks into the start zone and the countdown runs out: the round is on.
	static void StartRound(ONLINE_LOBBY lobby, GameObject host)
	{
		// The host is placed inside the start zone, and 3.2 s covers the countdown seen in O1.
		host.transform.position = new Vector3(0, 0.95f, 10);
		Game.Seconds(3.2f);
		Assert.True(lobby.Playing);
	}

	[Fact]
	public void O1_Start_zone_stays_shut_for_a_lone_player()
	{
		PlayerLoop.Reset();
		Cam();
		GameObject host = Online("A", -3, true);
		ONLINE_LOBBY lobby = Lobby();
		Game.Frames(10);
		// With only one player, the start zone collider stays off after ten frames.
		Assert.False(lobby.Col.enabled);
		host.transform.position = new Vector3(0, 0.95f, 10);
		// Four seconds is longer than the countdown, and still no start begins.
		Game.Seconds(4);
		Assert.False(lobby.Starting_Game);
		Assert.False(lobby.Playing);
	}

	[Fact]
	public void O1_Game_type_toggle_goes_through_the_three_types_and_wraps_past_3()
	{
		PlayerLoop.Reset();
		Cam();
		ONLINE_LOBBY lobby = Lobby();
		Toggle_Behavior toggle = new GameObject("Toggle").AddComponent<Toggle_Behavior>();
		// Type 4 points the toggle at the lobby's game type, and Num 1 is the step per activation.
		toggle.Type = 4;
		toggle.Num = 1;
		toggle.Target = lobby.gameObject;
		Game.Frames(1);
		// From the default 1 (DEATHMATCH) each activation steps 2 ASSASSIN, 3 CANDY HUNT, and then
		// wraps past 3 back to 1 DEATHMATCH, which the final assert checks.
		foreach (string type in new string[] { "ASSASSIN", "CANDY HUNT", "DEATHMATCH" })
		{
			toggle.Activate();
			Game.Frames(2);
			Assert.Equal(type, lobby.TypeText.text);
		}
		Assert.Equal(1, lobby.GameType);
	}

	[Fact]
	public void O1_Assassin_round_revives_the_assassin_and_ends_when_the_others_are_dead()
	{
		PlayerLoop.Reset();
		Cam();
		GameObject b = Online("B", 3, false), a = Online("A", -3, true);
		ONLINE_LOBBY lobby = Lobby();
		Game.Frames(1);
		// Game type 2 is assassin. It is set after one frame and before the host enters the zone.
		lobby.GameType = 2;
		StartRound(lobby, a);
		// With two players, the other one is whichever is not the assassin.
		GameObject assassin = lobby.AssassinGM, other = assassin == a ? b : a;
		assassin.GetComponent<Player_Status>().Hit_Point = 0;
		Game.Seconds(0.5f);
		Assert.False(assassin.GetComponent<Player_Status>().Dead);
		// The assassin is revived within 0.5 s with 12 hit points, the assassin's maximum (see
		// P1).
		Assert.Equal(12, assassin.GetComponent<Player_Status>().Hit_Point);
		other.GetComponent<Player_Status>().Hit_Point = 0;
		// Once the only non-assassin is dead, the same 4.9 to 5.2 s window ends the round.
		Game.Seconds(4.9f);
		Assert.True(lobby.Playing);
		Game.Seconds(0.3f);
		Assert.False(lobby.Playing);
	}

	[Fact]
	public void O1_Candy_hunt_spawns_candy_respawns_the_dead_for_5_candies_and_crowns_the_top_scorer()
	{
		PlayerLoop.Reset();
		GameObject cam = Cam();
		GameObject candy = Scene.Prefab("Doce");
		candy.tag = "CANDY";
		candy.AddComponent<BoxCollider>().size = new Vector3(0.3f, 0.3f, 0.3f);
		candy.AddComponent<Rigidbody>();
		// Every one of the 83 pickup entries is the candy prefab, so any index the candy hunt
		// draws produces candy.
		GameObject[] pickups = new GameObject[83];
		for (int i = 0; i < pickups.Length; i++) pickups[i] = candy;
		cam.GetComponent<Inventory_Icons>().ITEM_PICKUP = pickups;
		GameObject b = Online("B", 3, false), a = Online("A", -3, true);
		ONLINE_LOBBY lobby = Lobby();
		Game.Frames(1);
		// Game type 3 is candy hunt.
		lobby.GameType = 3;
		StartRound(lobby, a);
		// 5.2 s into the round there is exactly one candy, placed in the start area (x 20 to 24),
		// and the round timer reads 174.
		Game.Seconds(5.2f);
		GameObject[] candies = GameObject.FindGameObjectsWithTag("CANDY");
		Assert.Single(candies);
		Assert.InRange(candies[0].transform.position.x, 20, 24);
		Assert.Equal("174", lobby.CandyTimerText.text);
		a.GetComponent<Player_Status>().CandyScore = 4;
		b.GetComponent<Player_Status>().CandyScore = 7;
		b.GetComponent<Player_Status>().Hit_Point = 0;
		Game.Seconds(0.5f);
		Assert.False(b.GetComponent<Player_Status>().Dead);
		// Dying costs 5 candies: B goes from 7 to 2 and respawns at once instead of staying dead.
		Assert.Equal(2, b.GetComponent<Player_Status>().CandyScore);
		lobby.CandyTimer = 1; // near the end of the round's 3 minutes
		// With the timer at 1, the round is still on 1.9 s later and over after another 1.2 s.
		Game.Seconds(1.9f);
		Assert.True(lobby.Playing);
		Game.Seconds(1.2f);
		Assert.False(lobby.Playing);
		GameObject[] crowns = GameObject.FindGameObjectsWithTag("COROA");
		Assert.Single(crowns);
		// A holds 4 against B's 2 after the respawn cost, so the crown goes to A.
		Assert.Same(a.transform, crowns[0].transform.parent);
		HostWalksOff(a);
	}

	// The round is over; the host walks off, and a game over that ran once leaves it there.
	static void HostWalksOff(GameObject host)
	{
		// After the round the host moves to (5, 0.95, 5). If game over ran again, it would pull
		// the host back to the origin.
		host.transform.position = new Vector3(5, 0.95f, 5);
		Game.Frames(3);
		// x must still be 5 to one decimal place three frames later.
		Assert.Equal(5, host.transform.position.x, 1);
	}

	[Fact]
	public void O1_Assassin_out_of_revives_ends_the_round_once_while_the_others_live()
	{
		PlayerLoop.Reset();
		Cam();
		// A third player stays alive, so the round can only end because the assassin runs out of
		// revives.
		GameObject b = Online("B", 3, false), c = Online("C", 6, false), a = Online("A", -3, true);
		ONLINE_LOBBY lobby = Lobby();
		Game.Frames(1);
		lobby.GameType = 2;
		StartRound(lobby, a);
		// Each pass kills the assassin and waits 0.5 s. The fourth death is no longer revived.
		for (int i = 0; i < 4; i++) // three revives, then out
		{
			lobby.AssassinGM.GetComponent<Player_Status>().Hit_Point = 0;
			Game.Seconds(0.5f);
		}
		// 0.5 s from the last pass plus 4.4 s gives 4.9 s since the final death, just before the
		// game over at about 5 s.
		Game.Seconds(4.4f);
		Assert.True(lobby.Playing);
		Game.Seconds(0.3f);
		Assert.False(lobby.Playing);
		HostWalksOff(a);
	}

	[Fact]
	public void O1_A_player_who_leaves_mid_round_drops_out_and_the_one_left_standing_is_crowned()
	{
		PlayerLoop.Reset();
		Cam();
		// The host is created first here, which the earlier tests did not do.
		GameObject a = Online("A", -3, true), b = Online("B", 3, false), c = Online("C", 6, false);
		ONLINE_LOBBY lobby = Lobby();
		// No frames run before StartRound; its 3.2 s also cover the Start calls.
		StartRound(lobby, a);
		// C leaves through the network server. After that, B's death leaves A as the only player
		// standing, and A gets the crown.
		NetworkServer.Destroy(c);
		Game.Frames(2);
		b.GetComponent<Player_Status>().Hit_Point = 0;
		Game.Seconds(5.2f);
		Assert.False(lobby.Playing);
		GameObject[] crowns = GameObject.FindGameObjectsWithTag("COROA");
		Assert.Single(crowns);
		Assert.Same(a.transform, crowns[0].transform.parent);
	}

	// The lobby's revive zone at x = 20, and the host holding a pistol as a pickup leaves it in its hand.
	static GameObject ReviveZoneAndArmedHost()
	{
		GameObject cam = Cam();
		Inventory_Icons icons = cam.GetComponent<Inventory_Icons>();
		// The held form of the pistol is the one placed in the host's hand; the pickup form is
		// what an item drop would use.
		icons.ITEM_Player = new GameObject[] { Scene.PistolItemPrefab() };
		icons.ITEM_PICKUP = new GameObject[] { Scene.PistolPickupPrefab() };
		GameObject zone = new GameObject("REVIVE_LOBBY");
		// The trigger is 10 by 4 by 10 around (20, 2, 0), covering x 15 to 25 and y 0 to 4. The
		// host starts outside it at x 0.
		zone.transform.position = new Vector3(20, 2, 0);
		BoxCollider box = zone.AddComponent<BoxCollider>();
		box.size = new Vector3(10, 4, 10);
		box.isTrigger = true;
		zone.AddComponent<NetworkIdentity>().isServer = true;
		zone.AddComponent<REVIVE_LOBBY>();
		GameObject host = Online("A", 0, true);
		Game.Frames(10);
		// The pistol is put into the host's hand, wired as held by the host (Self) and placed in
		// slot 0.
		GameObject pistol = Object.Instantiate(icons.ITEM_Player[0], host.transform.position, host.transform.rotation);
		pistol.transform.parent = host.transform;
		pistol.GetComponent<Gun_Behavior>().Self = host;
		host.GetComponent<Inventory>().Itens[0] = pistol;
		// One more frame so that the held item registers; O2 expects Current_Hold_Item to be set
		// before entering the zone.
		Game.Frames(1);
		return host;
	}

	[Fact]
	public void O2_Lobby_revive_zone_revives_a_dead_player()
	{
		PlayerLoop.Reset();
		GameObject host = ReviveZoneAndArmedHost();
		Player_Status status = host.GetComponent<Player_Status>();
		status.Hit_Point = 0;
		// Within a second of reaching zero hit points the host is dead and marked to drop its
		// items.
		Game.Seconds(1);
		Assert.True(status.Dead);
		Assert.True(host.GetComponent<Inventory>().Drop_Dead);
		host.transform.position = new Vector3(20, 0.95f, 0);
		// Standing inside the zone, the host is still dead at 3.5 s and revived by 4.5 s, with 1
		// hit point and breathing again.
		Game.Seconds(3.5f);
		Assert.True(status.Dead);
		Game.Seconds(1);
		Assert.False(status.Dead);
		Assert.Equal(1, status.Hit_Point);
		Assert.True(status.Breathing);
		Assert.False(host.GetComponent<Inventory>().Drop_Dead);
	}

	[Fact]
	public void O2_Lobby_revive_zone_refills_a_living_player_and_clears_its_items()
	{
		PlayerLoop.Reset();
		GameObject host = ReviveZoneAndArmedHost();
		Player_Status status = host.GetComponent<Player_Status>();
		// The host is made breathless with no oxygen so the zone's refill shows.
		status.Breathing = false;
		status.Oxigem = 0;
		Assert.NotNull(host.GetComponent<Aim_Behavior>().Current_Hold_Item);
		host.transform.position = new Vector3(20, 0.95f, 0);
		Game.Seconds(3);
		Assert.True(status.Breathing);
		Assert.True(status.Oxigem >= 1);
		Assert.All(host.GetComponent<Inventory>().Itens, item => Assert.True(item == null));
		Assert.True(host.GetComponent<Aim_Behavior>().Current_Hold_Item == null);
		// No ITEM-tagged object is left in the world: the cleared items are not dropped as
		// pickups.
		Assert.Empty(GameObject.FindGameObjectsWithTag("ITEM"));
	}

	// The network manager object of the menu scene, with its address and port fields.
	static GameObject Manager()
	{
		GameObject go = new GameObject("LobbyManager");
		// All of the menu's network parts sit on one object. The tests read the NetworkManager
		// from it with GetComponent.
		go.AddComponent<Prototype.NetworkLobby.LobbyManager>();
		go.AddComponent<NetworkManagerHUD>();
		go.AddComponent<ONLINE_HUD_NETOWORKBEHAVIOR>();
		go.AddComponent<UNET_SETLOCALIP>();
		Start_Server_Hamachi menu = go.AddComponent<Start_Server_Hamachi>();
		menu.IP_TEXT = new GameObject("IP").AddComponent<InputField>();
		menu.PORT = new GameObject("PORT").AddComponent<InputField>();
		return go;
	}

	/// <summary>
	/// The key is held for one frame and released for another, so that the next call counts as a
	/// new press.
	/// </summary>
	static void Key(KeyCode key)
	{
		Input.SetKey(key, true);
		Game.Frames(1);
		Input.SetKey(key, false);
		Game.Frames(1);
	}

	[Fact]
	public void O3_Host_menu_fills_the_IP_sets_address_and_port_and_registers_the_spawnables()
	{
		PlayerLoop.Reset();
		GameObject go = Manager();
		Server_Spawn_List list = go.AddComponent<Server_Spawn_List>();
		list.List_Itens = new GameObject[] { Scene.PistolItemPrefab(), Scene.PistolPickupPrefab() };
		NetworkManager manager = go.GetComponent<NetworkManager>();
		Start_Server_Hamachi menu = go.GetComponent<Start_Server_Hamachi>();
		// One frame lets the menu fill the IP field with the local address and register the spawn
		// list in spawnPrefabs.
		Game.Frames(1);
		Assert.Equal(Network.player.ipAddress, menu.IP_TEXT.text);
		Assert.Equal(list.List_Itens, manager.spawnPrefabs);
		menu.IP_TEXT.text = "25.10.20.30";
		// SetIP copies the field's text into both networkAddress and the UNET_SETLOCALIP IP, and
		// SetPort parses "7780" into networkPort.
		menu.SetIP();
		menu.PORT.text = "7780";
		menu.SetPort();
		Assert.Equal("25.10.20.30", manager.networkAddress);
		Assert.Equal("25.10.20.30", go.GetComponent<UNET_SETLOCALIP>().IP);
		Assert.Equal(7780, manager.networkPort);
	}

	[Fact]
	public void O3_F5_reads_the_IP_F6_sets_it_and_F12_shows_or_hides_the_network_HUD()
	{
		PlayerLoop.Reset();
		GameObject go = Manager();
		NetworkManagerHUD hud = go.GetComponent<NetworkManagerHUD>();
		Game.Frames(1);
		// Before any key is pressed, the address is still "localhost".
		Assert.Equal("localhost", go.GetComponent<NetworkManager>().networkAddress);
		// F5 only reads the local address into UNET_SETLOCALIP; F6 then applies it to the
		// NetworkManager.
		Key(KeyCode.F5);
		Assert.Equal(Network.player.ipAddress, go.GetComponent<UNET_SETLOCALIP>().IP);
		Key(KeyCode.F6);
		Assert.Equal(Network.player.ipAddress, go.GetComponent<NetworkManager>().networkAddress);
		Assert.True(hud.showGUI);
		// Two F12 presses turn the HUD off and back on.
		Key(KeyCode.F12);
		Assert.False(hud.showGUI);
		Key(KeyCode.F12);
		Assert.True(hud.showGUI);
	}

	// The player's own character with its objective; the camera's OBJETIVOS has handed it one at start.
	static GameObject ObjectivePlayer()
	{
		// Cam supplies the OBJETIVOS list of nine objectives that the player draws from.
		Cam();
		GameObject p = Scene.NewPlayer("P", new Vector3(0, 0.95f, 0));
		p.AddComponent<OBJETIVO_PLAYERS>().Objective_Done = Scene.Prefab("Objective_Done");
		// The mark is tagged so that the one placed on completion can be found and its parent
		// checked.
		p.GetComponent<OBJETIVO_PLAYERS>().Objective_Done.tag = "MARK";
		// Ten frames let OBJETIVOS hand the player its first objective.
		Game.Frames(10);
		return p;
	}

	static OBJETIVO_HITBOXES ObjectiveZone(float x, int number)
	{
		GameObject z = new GameObject("Objetivo" + number);
		// The 2 by 2 by 2 trigger is centred at (x, 1, 0), so a player moved to (x, 0.95, 0) is
		// inside it.
		z.transform.position = new Vector3(x, 1, 0);
		BoxCollider box = z.AddComponent<BoxCollider>();
		box.size = new Vector3(2, 2, 2);
		box.isTrigger = true;
		OBJETIVO_HITBOXES zone = z.AddComponent<OBJETIVO_HITBOXES>();
		zone.OBJETIVO_NUMERO = number;
		return zone;
	}

	[Fact]
	public void O4_Objective_zone_completes_the_objective_marks_it_and_gives_XP_and_a_new_one_after_6_seconds()
	{
		PlayerLoop.Reset();
		GameObject p = ObjectivePlayer();
		OBJETIVO_PLAYERS objective = p.GetComponent<OBJETIVO_PLAYERS>();
		int first = objective.OBJECTIVE, level = p.GetComponent<Perks_Player>().Level;
		Assert.InRange(first, 0, 8);
		// The zone at x 5 has a different number, since (first + 1) % 9 never equals first; for
		// example, first 8 gives 0. The zone at x -5 has the player's own number.
		ObjectiveZone(5, (first + 1) % 9);
		ObjectiveZone(-5, first);
		p.transform.position = new Vector3(5, 0.95f, 0);
		Game.Frames(2);
		// Entering the zone with the wrong number completes nothing.
		Assert.False(objective.OBJ_COMP);
		p.transform.position = new Vector3(-5, 0.95f, 0);
		Game.Frames(2);
		Assert.True(objective.OBJ_COMP);
		GameObject[] marks = GameObject.FindGameObjectsWithTag("MARK");
		// Completion places exactly one mark, parented to the player.
		Assert.Single(marks);
		Assert.Same(p.transform, marks[0].transform.parent);
		// The new objective arrives between 5.8 and 6.1 s after completion, and with it the level
		// rises from the XP.
		Game.Seconds(5.8f);
		Assert.Equal(first, objective.OBJECTIVE);
		Game.Seconds(0.3f);
		Assert.NotEqual(first, objective.OBJECTIVE);
		Assert.False(objective.OBJ_COMP);
		Assert.True(p.GetComponent<Perks_Player>().Level > level);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void O4_F2_completes_the_objective_of_the_players_own_character_only(bool ai)
	{
		PlayerLoop.Reset();
		GameObject p = ObjectivePlayer();
		p.GetComponent<Movement_Script>().IA = ai;
		Key(KeyCode.F2);
		// F2 completes the objective only when IA is off, i.e. for the player's own character.
		Assert.Equal(!ai, p.GetComponent<OBJETIVO_PLAYERS>().OBJ_COMP);
	}

	[Fact]
	public void O4_Hit_objective_completes_when_a_player_enters_the_holders_hitbox()
	{
		PlayerLoop.Reset();
		GameObject p = ObjectivePlayer();
		OBJETIVO_PLAYERS objective = p.GetComponent<OBJETIVO_PLAYERS>();
		// Objective 7 is the one that the holder's hitbox completes.
		objective.OBJECTIVE = 7;
		Hitbox_Objective_Enter hitbox = Scene.Child(p, "Hitbox", new Vector3(0, 1, 1.5f)).AddComponent<Hitbox_Objective_Enter>();
		hitbox.SELF = p;
		BoxCollider box = hitbox.gameObject.AddComponent<BoxCollider>();
		box.isTrigger = true;
		// The other player starts 10 units away, outside the hitbox, and is then moved into it at
		// (0, 0.95, 2).
		GameObject other = Scene.NewPlayer("Other", new Vector3(10, 0.95f, 0));
		Game.Frames(2);
		Assert.False(objective.OBJ_COMP);
		other.transform.position = new Vector3(0, 0.95f, 2);
		Game.Frames(2);
		Assert.True(objective.OBJ_COMP);
	}
}
