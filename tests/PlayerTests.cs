/*
 * Tests a single player's life and status effects, death and revival, movement, camera, actions,
 * climbing, mounted guns and damage feedback. Each test drives the game with simulated axes,
 * buttons and keys and with time stepped by Game. Build gives the two-player example scene with
 * pinned perks; Solo gives one player alone, optionally as the host's local online player. The
 * assembly attribute turns off parallel xUnit runs, because all tests drive the same static
 * PlayerLoop, Input and Camera.main state.
 */
using System.IO;
using UnityEngine;
using UnityEngine.Networking;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class PlayerTests
{
	// The host example's scene, the players' perks pinned to ones that change nothing here (Extra XP, Long Vision, Laser Gun); life is full.
	static Scene Build(bool assassin = false)
	{
		PlayerLoop.Reset();
		Scene s = Scene.Build();
		// The assassin flag is set before any frame runs, so the start-up life uses it (12 rather
		// than 8, see P1).
		s.Player.GetComponent<Player_Status>().Assassino = assassin;
		Game.PinPerks(s.Player, s.Dummy);
		return s;
	}

	// The camera, the ground and one player alone (online: a host's local player with Online_Player and Use_Online_Code).
	static GameObject Solo(bool online = false)
	{
		PlayerLoop.Reset();
		GameObject p = Game.Alone();
		if (online)
		{
			NetworkIdentity id = p.AddComponent<NetworkIdentity>();
			id.isServer = true;
			id.isLocalPlayer = true;
			p.AddComponent<Online_Player>().NET = true;
			// Use_Online_Code is given the same USE collider that Player_Status switches, so the
			// online path acts on the same collider.
			p.AddComponent<Use_Online_Code>().Col = p.GetComponent<Player_Status>().USE_COL;
		}
		Game.PinPerks(p);
		return p;
	}

	// Holds an axis (a key bound to it) for some frames, then lets it go for one.
	static void Hold(string axis, float value, int frames)
	{
		Input.SetAxis(axis, value);
		Game.Frames(frames);
		// Resetting to 0 and running one more frame means the next Hold or read starts from
		// released input.
		Input.SetAxis(axis, 0);
		Game.Frames(1);
	}

	// What the stand-in writes to the error output (a message's exception) while act runs.
	static string Errors(System.Action act)
	{
		// Console.Error is swapped for a StringWriter and restored in finally even if act throws.
		// An empty result means nothing was written while act ran.
		TextWriter stderr = System.Console.Error;
		StringWriter errors = new StringWriter();
		System.Console.SetError(errors);
		try { act(); } finally { System.Console.SetError(stderr); }
		return errors.ToString();
	}

	// The ghost prefab: Movement_Ghost wired as the player's movement is.
	static GameObject GhostPrefab()
	{
		GameObject g = Scene.Prefab("Ghost");
		Movement_Ghost m = g.AddComponent<Movement_Ghost>();
		m.Self = g;
		// The rays sit 0.4 units to either side, and only WALL-tagged objects block, as in the
		// player's own movement.
		m.Ray_Left = Scene.Child(g, "Ray_Left", new Vector3(-0.4f, 0, 0));
		m.Ray_Right = Scene.Child(g, "Ray_Right", new Vector3(0.4f, 0, 0));
		m.Fumacinha_Corrida = g.AddComponent<ParticleSystem>();
		m.Tags = new string[] { "WALL" };
		m.Layer_Alive = 1;
		return g;
	}

	[Theory]
	[InlineData(false, 8)]
	[InlineData(true, 12)]
	public void P1_Spawn_sets_life_to_max_after_the_start_delay(bool assassin, int max)
	{
		PlayerLoop.Reset();
		GameObject p = new GameObject("Player");
		p.tag = "Player";
		Player_Status status = p.AddComponent<Player_Status>();
		status.Assassino = assassin;
		Game.Frames(1);
		// One frame in, life is still 1. Within six more frames both the maximum and the current
		// life are set to 8, or 12 for an assassin.
		Assert.Equal(1, status.Hit_Point);
		Game.Frames(6);
		Assert.Equal(max, status.Max_Hit_Point);
		Assert.Equal(max, status.Hit_Point);
	}

	[Fact]
	public void P1_Gamu_Starto_restarts_every_part_and_clears_the_perk_flags()
	{
		GameObject p = Solo(true);
		Player_Status status = p.GetComponent<Player_Status>();
		Movement_Script move = p.GetComponent<Movement_Script>();
		GameObject gun = Object.Instantiate(Scene.PistolItemPrefab(), Vector3.zero, Quaternion.identity);
		// A pistol placed in inventory slot 2 is expected to be destroyed by the restart.
		p.GetComponent<Inventory>().Itens[2] = gun;
		status.Hit_Point = 3;
		status.Undiable = status.Medic = status.LakeBoy = status.Fatman = true;
		status.Cientist_Man = status.Centurion = status.FishMan = true;
		move.Stamina = 1;
		move.Speed = 7;
		// Gamu_Starto resets at once: life to 1, every listed perk flag cleared, stamina 5, Speed
		// 3, Multiplier 2 and level 0. Seven frames later life is full at 8.
		p.GetComponent<Online_Player>().Gamu_Starto();
		Assert.Equal(1, status.Hit_Point);
		Assert.False(status.Undiable || status.Medic || status.LakeBoy || status.Fatman);
		Assert.False(status.Cientist_Man || status.Centurion || status.FishMan);
		Assert.False(status.Extra_XP || status.LONG_VISION || status.Runner_Up);
		Assert.Equal(5f, move.Stamina);
		Assert.Equal(3f, move.Speed);
		Assert.Equal(2f, move.Multiplier);
		Assert.Equal(0, p.GetComponent<Perks_Player>().Level);
		Game.Frames(7);
		Assert.Equal(8, status.Hit_Point);
		Assert.True(gun == null);
		// The new draw: only its active perks (the first two) are set.
		p.GetComponent<Perks_Player>().Perk_List = new int[] { 7, 8, 2, 4, 9 };
		Game.Seconds(1.2f);
		Assert.True(status.Laser_Gun && status.Bullseye);
		Assert.False(status.Extra_XP || status.LONG_VISION || status.Runner_Up || status.Fatman);
	}

	[Theory]
	[InlineData("OnFire", 8f, 6)]
	[InlineData("Poisoned", 11f, 4)]
	[InlineData("Frozen", 10.1f, 12)]
	[InlineData("Wet", 15.1f, 12)]
	[InlineData("Stun", 5.1f, 12)]
	public void P2_Status_effects_drain_life_until_they_wear_off(string effect, float lasts, int life)
	{
		Scene s = Build(true);
		Player_Status status = s.Player.GetComponent<Player_Status>();
		// The effect is set and read by field name through reflection, so each row names a public
		// bool field of Player_Status.
		System.Reflection.FieldInfo flag = typeof(Player_Status).GetField(effect);
		flag.SetValue(status, true);
		// The flag must still be on 0.5 s before its duration ends and off at the end. Starting
		// from the assassin's 12, fire ends at 6, poison at 4, and the other three drain nothing.
		Game.Seconds(lasts - 0.5f);
		Assert.True((bool)flag.GetValue(status));
		Game.Seconds(0.5f);
		Assert.False((bool)flag.GetValue(status));
		Assert.Equal(life, status.Hit_Point);
	}

	[Fact]
	public void P2_Without_breath_oxygen_falls_then_life()
	{
		Scene s = Build();
		Player_Status status = s.Player.GetComponent<Player_Status>();
		status.Breathing = false;
		// After 6.2 s without breath the oxygen is 0 and life is still 8. Two more seconds cost 1
		// hit point.
		Game.Seconds(6.2f);
		Assert.Equal(0, status.Oxigem);
		Assert.Equal(8, status.Hit_Point);
		Game.Seconds(2);
		Assert.Equal(7, status.Hit_Point);
	}

	[Fact]
	public void P2_Temperature_drifts_toward_the_ambient_temperature()
	{
		Scene s = Build();
		Player_Status status = s.Player.GetComponent<Player_Status>();
		s.Cam.GetComponent<Temperature_Scene>().AMBIENT_TEMPERATURE = 33;
		Game.Seconds(2);
		// About 34 at 2 s and about 33 at 4 s: the body temperature falls toward the ambient 33.
		Assert.InRange(status.Temperature, 33.9f, 34.1f);
		Game.Seconds(2);
		Assert.InRange(status.Temperature, 32.9f, 33.1f);
	}

	[Fact]
	public void P3_Death_bleeds_drops_the_collider_for_5_s_rolls_the_body_and_goes_first_person()
	{
		GameObject p = Solo();
		Player_Status status = p.GetComponent<Player_Status>();
		status.Hit_Point = 0;
		// Within two frames of death the player is dead, a blood pool has been spawned, the
		// capsule collider is off and the camera is in first person.
		Game.Frames(2);
		Assert.True(status.Dead);
		Assert.NotNull(GameObject.Find("Sangue_Morto(Clone)"));
		Assert.False(p.GetComponent<CapsuleCollider>().enabled);
		Assert.True(Camera.main.GetComponent<Camera_Behaviour>().FPS);
		Game.Seconds(3.1f);
		// By 3.1 s the body has rolled onto its side, at z about 90 degrees.
		Assert.InRange(p.transform.eulerAngles.z, 90f, 90.6f);
		Game.Seconds(2);
		// After 5 s the collider is back although the player stays dead, and the next frame writes
		// nothing to the error output.
		Assert.True(p.GetComponent<CapsuleCollider>().enabled);
		Assert.True(status.Dead);
		Assert.Equal("", Errors(() => Game.Frames(1)));
	}

	[Fact]
	public void P4_Undiable_revives_after_10_s()
	{
		Player_Status status = Solo().GetComponent<Player_Status>();
		status.Undiable = true;
		status.Hit_Point = 0;
		// The revival lands between 9.9 and 10.1 s after death. It returns 1 hit point, sets
		// Revive and leaves first person.
		Game.Seconds(9.9f);
		Assert.True(status.Dead);
		Game.Seconds(0.2f);
		Assert.False(status.Dead);
		Assert.True(status.Revive);
		Assert.Equal(1, status.Hit_Point);
		Assert.False(Camera.main.GetComponent<Camera_Behaviour>().FPS);
	}

	[Theory]
	[InlineData(false, false)]
	[InlineData(true, true)]
	public void P4_Revive_zone_revives_a_dead_player_entering_it_but_not_its_own_self(bool own, bool staysDead)
	{
		Scene s = Build();
		Player_Status dummy = s.Dummy.GetComponent<Player_Status>();
		dummy.Hit_Point = 0;
		// 5.1 s after the dummy's death its collider is back on (see P3), so the zone's trigger
		// can meet it.
		Game.Seconds(5.1f);
		// The zone is made away from the dummy and moved onto it a frame later, so its arrival
		// counts as the dummy entering it.
		GameObject zone = Game.Box("Revive", new Vector3(10, 1, 6), new Vector3(2, 2, 2), true);
		// When the zone's Self is the dead dummy itself, the dummy stays dead at 0 hit points;
		// otherwise it is revived with 1.
		zone.AddComponent<AREA_STUN>().Self = own ? s.Dummy : s.Player;
		zone.AddComponent<Revive_Colider>();
		Game.Frames(1);
		zone.transform.position = s.Dummy.transform.position;
		Game.Frames(1);
		Assert.Equal(staysDead, dummy.Dead);
		Assert.Equal(own ? 0 : 1, dummy.Hit_Point);
	}

	[Fact]
	public void P5_Up_down_walks_run_button_runs_on_stamina_and_the_ground_ray_keeps_the_feet_on_the_floor()
	{
		GameObject p = Solo();
		// 60 frames of walking carry the player 3 units along z, and the ground ray keeps the feet
		// at y 0.95.
		Hold("UP_DOWN", 1, 60);
		Assert.Equal(3, p.transform.position.z, 1);
		Assert.Equal(0.95f, p.transform.position.y, 3);
		Input.SetButton("RUN_BUTTON", true);
		// With the run button held, the next 60 frames cover about 6 units, twice the walk, ending
		// near z 9. Stamina drops from 5 to 4.
		Hold("UP_DOWN", 1, 60);
		Assert.InRange(p.transform.position.z, 8.9f, 9f);
		Assert.Equal(4, p.GetComponent<Movement_Script>().Stamina, 1);
	}

	[Theory]
	[InlineData(1, 50, 0)]
	[InlineData(3, 0, 1.5f)]
	public void P5_Left_right_turns_or_strafes_by_the_movement_type(int type, float yaw, float x)
	{
		GameObject p = Solo();
		// Movement type 1 turns the player by 50 degrees over 30 frames. Type 3 instead strafes
		// 1.5 units along x with no turn.
		Camera.main.GetComponent<OptionsIngame>().Movement_Type_Local = type;
		Game.Frames(1);
		Hold("LEFT_RIGHT", 1, 30);
		Assert.Equal(yaw, p.transform.eulerAngles.y, 1);
		Assert.Equal(x, p.transform.position.x, 2);
	}

	[Theory]
	[InlineData("WALL", 0.3f)]
	[InlineData("Untagged", 3)]
	public void P5_Only_a_wall_in_the_way_stops_the_move(string tag, float z)
	{
		GameObject p = Solo();
		// The box's near face is at z 1.0. A WALL stops the player at z 0.3, while an untagged box
		// is walked through to the full 3 units.
		Game.Box(tag, new Vector3(0, 1, 1.5f), new Vector3(4, 2, 1));
		Hold("UP_DOWN", 1, 60);
		Assert.Equal(z, p.transform.position.z, 1);
	}

	[Fact]
	public void P5_Without_ground_below_the_player_falls()
	{
		GameObject p = Solo();
		// At x 30 there is no ground beneath the player, and one second later it has dropped to
		// between -6 and -5.
		p.transform.position = new Vector3(30, 0.95f, 0);
		Game.Seconds(1);
		Assert.InRange(p.transform.position.y, -6f, -5f);
	}

	[Fact]
	public void P5_Movement_Ghost_moves_the_ghost_the_same_way()
	{
		Solo();
		// The ghost starts at x 5 and, from the same input, moves 3 units on z and turns 50
		// degrees, as the player does.
		GameObject g = Object.Instantiate(GhostPrefab(), new Vector3(5, 0.95f, 0), Quaternion.identity);
		Game.Frames(1);
		Hold("UP_DOWN", 1, 60);
		Assert.Equal(3, g.transform.position.z, 1);
		Hold("LEFT_RIGHT", 1, 30);
		Assert.Equal(50, g.transform.eulerAngles.y, 1);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void P5_In_the_child_view_with_movement_type_2_left_right_faces_and_walks_sideways(bool ghost)
	{
		GameObject p = Solo();
		OptionsIngame options = Camera.main.GetComponent<OptionsIngame>();
		options.Camera_Type_Local = 3;
		options.Movement_Type_Local = 2;
		GameObject g = ghost ? Object.Instantiate(GhostPrefab(), new Vector3(5, 0.95f, 0), Quaternion.identity) : p;
		Game.Frames(2);
		// In child view with movement type 2, holding right turns the mover to face +x (yaw 90)
		// and walks it about 3 units that way, with z staying near 0.
		Hold("LEFT_RIGHT", 1, 60);
		Assert.Equal(90, g.transform.eulerAngles.y, 1);
		Assert.InRange(g.transform.position.x - (ghost ? 5 : 0), 2.9f, 3f);
		Assert.InRange(g.transform.position.z, 0f, 0.1f);
	}

	[Fact]
	public void P6_Ten_seconds_after_an_online_player_dies_a_ghost_rises_the_camera_follows_it_until_the_player_lives()
	{
		GameObject p = Solo(true);
		Player_Status status = p.GetComponent<Player_Status>();
		Movement_Script move = p.GetComponent<Movement_Script>();
		Camera_Behaviour cam = Camera.main.GetComponent<Camera_Behaviour>();
		move.GHOSTPREFAB = GhostPrefab();
		status.Hit_Point = 0;
		// The ghost does not exist 9.9 s after death but exists by 10.1 s. It appears more than
		// 4.5 units above the body, and the camera follows it out of first person.
		Game.Seconds(9.9f);
		Assert.True(move.GHOST == null);
		Game.Seconds(0.2f);
		GameObject ghost = move.GHOST;
		Assert.True(ghost != null);
		Assert.True(ghost.transform.position.y > p.transform.position.y + 4.5f);
		Assert.Same(ghost, cam.Player);
		Assert.False(cam.FPS);
		status.Hit_Point = 1;
		// Once the player lives again, two frames remove the ghost and give the camera back to the
		// player.
		status.Dead = false;
		Game.Frames(2);
		Assert.True(ghost == null);
		Assert.Same(p, cam.Player);
	}

	[Theory]
	[InlineData("CAMERA_AXIS", -1, 2, -5.5f, -5.5f, 45)]
	[InlineData("CAMERA_AXIS", 1, 8, 5.5f, -5.5f, 315)]
	[InlineData("CAMERA_LEFT", 1, 8, 5.5f, -5.5f, 315)]
	[InlineData("CAMERA_RIGHT", 1, 2, -5.5f, -5.5f, 45)]
	public void P7_Camera_keys_turn_the_orbit_to_the_next_slot(string axis, float value, int slot, float x, float z, float yaw)
	{
		GameObject p = Solo();
		Transform cam = Camera.main.transform;
		// After one settling second, one frame of the axis moves the camera orbit slot.
		// CAMERA_AXIS -1 and CAMERA_RIGHT give slot 2 at (-5.5, 15, -5.5) and yaw 45; +1 and
		// CAMERA_LEFT give slot 8 at (5.5, 15, -5.5) and yaw 315.
		Game.Seconds(1);
		Hold(axis, value, 1);
		Assert.Equal(slot, Camera.main.GetComponent<Camera_Behaviour>().PositionType);
		Game.Seconds(1);
		Assert.Equal(p.transform.position + new Vector3(x, 15, z), cam.position);
		Assert.Equal(yaw, cam.eulerAngles.y, 1);
	}

	[Theory]
	[InlineData(2)]
	[InlineData(3)]
	public void P7_Strafe_follow_and_child_view_camera_types(int type)
	{
		GameObject p = Solo();
		Transform cam = Camera.main.transform;
		Camera.main.GetComponent<OptionsIngame>().Camera_Type_Local = type;
		Game.Frames(2);
		// Type 2 keeps the camera 13 above the player. Type 3 parents it to the player at the
		// offset (0, 15, -10).
		if (type == 2) Assert.Equal(p.transform.position.y + 13, cam.position.y, 3);
		else Assert.Equal(p.transform.position + new Vector3(0, 15, -10), cam.position);
		Assert.Equal(type == 3, cam.parent == p.transform);
	}

	[Fact]
	public void P7_F6_first_person_F7_vision_F1_cursor_lock_F4_cycles_the_camera_types()
	{
		GameObject p = Solo();
		Camera_Behaviour cam = Camera.main.GetComponent<Camera_Behaviour>();
		OptionsIngame options = Camera.main.GetComponent<OptionsIngame>();
		void Key(KeyCode key) { Input.SetKey(key, true); Game.Frames(1); Input.SetKey(key, false); Game.Frames(1); }
		Key(KeyCode.F6);
		Assert.True(cam.FPS);
		// In first person the camera sits 0.4 above and 0.4 in front of the player's position.
		Assert.Equal(p.transform.position + new Vector3(0, 0.4f, 0.4f), cam.transform.position);
		Key(KeyCode.F7);
		// F7 turns Vision on and, in doing so, leaves first person.
		Assert.True(p.GetComponent<Player_Status>().Vision);
		Assert.False(cam.FPS);
		Key(KeyCode.F1);
		Assert.True(Screen.lockCursor);
		// Three F4 presses cycle the camera type 1 → 2 → 3 → 1. The last press also brings the
		// movement type back to 1.
		Key(KeyCode.F4);
		Assert.Equal(2, OptionsIngame.CAMERA_TYPE);
		Key(KeyCode.F4);
		Key(KeyCode.F4);
		Assert.Equal(1, options.Camera_Type_Local);
		Assert.Equal(1, options.Movement_Type_Local);
	}

	[Fact]
	public void P8_Combat_toggle_enters_combat_aim_aims_up_down_and_camera_axis_up_set_it_run_plays_dead()
	{
		GameObject p = Solo();
		Player_Status status = p.GetComponent<Player_Status>();
		Aim_Behavior aim = p.GetComponent<Aim_Behavior>();
		Game.Press("COMBAT_TOGGLE");
		Assert.True(status.Combate_Mode);
		Input.SetButton("COMBAT_AIM", true);
		Game.Frames(1);
		Assert.True(status.Aiming);
		// While aiming, UP_DOWN sets the aim direction instead of moving the player, who stays at
		// z 0.
		Input.SetAxis("UP_DOWN", 1);
		Game.Frames(2);
		Assert.Equal(1, aim.AimDirection);
		Assert.Equal(0, p.transform.position.z, 3);
		Input.SetAxis("UP_DOWN", 0);
		// 30 frames of CAMERA_AXIS_UP raise Aim_Y to 25.
		Hold("CAMERA_AXIS_UP", 1, 30);
		Assert.Equal(25, aim.Aim_Y, 1);
		// The run button while aiming makes the player play dead.
		Game.Press("RUN_BUTTON");
		Assert.True(status.FakeDead);
		Input.SetButton("COMBAT_AIM", false);
		Game.Frames(1);
		Assert.False(status.Aiming);
	}

	[Theory]
	[InlineData(false, 5)]
	[InlineData(true, 15)]
	public void P9_Use_switches_the_use_collider_on_briefly(bool online, int frames)
	{
		GameObject p = Solo(online);
		Collider use = p.GetComponent<Player_Status>().USE_COL;
		// The USE collider is on right after the press and off again within 5 frames offline, or
		// 15 online.
		Game.Press("USE");
		Assert.True(use.enabled);
		Game.Frames(frames);
		Assert.False(use.enabled);
	}

	// Puts an item made from a new prefab into the first slot and aims with it in combat mode.
	static GameObject Hold_Item(GameObject p, System.Action<GameObject> make)
	{
		GameObject prefab = Scene.Prefab("Item");
		make(prefab);
		// The item is made far from the scene at (-100, -100, -100), so it touches nothing before
		// it is held.
		GameObject item = Object.Instantiate(prefab, new Vector3(-100, -100, -100), Quaternion.identity);
		p.GetComponent<Inventory>().Itens[0] = item;
		// Combat mode plus a held aim makes the slot-0 item the one that USE acts on.
		Game.Press("COMBAT_TOGGLE");
		Input.SetButton("COMBAT_AIM", true);
		Game.Frames(1);
		return item;
	}

	[Fact]
	public void P9_Use_while_aiming_eats_the_held_health_pack_healing_by_its_recovery_value()
	{
		GameObject p = Solo();
		Player_Status status = p.GetComponent<Player_Status>();
		GameObject pack = Hold_Item(p, i =>
		{
			i.AddComponent<Item_PickUp>().H_Pack = true;
			Health_Recovery h = i.AddComponent<Health_Recovery>();
			h.Recovery_Value = 3;
			h.Som = i.AddComponent<AudioSource>();
		});
		status.Hit_Point = 2;
		Game.Press("USE");
		// Life goes from 2 to 2 + 3 = 5, the slot is emptied and the pack is destroyed.
		Assert.Equal(5, status.Hit_Point);
		Assert.True(p.GetComponent<Inventory>().Itens[0] == null);
		Assert.True(pack == null);
	}

	[Fact]
	public void P9_Use_while_aiming_reads_the_held_book_raising_the_level_once()
	{
		GameObject p = Solo();
		Perks_Player perks = p.GetComponent<Perks_Player>();
		GameObject book = Hold_Item(p, i =>
		{
			i.AddComponent<Item_PickUp>().Book = true;
			i.AddComponent<LevelUp_Item>();
		});
		int level = perks.Level;
		Game.Press("USE");
		// The first USE consumes the book. The second, 0.3 s later, has no book to read, so the
		// level rises by exactly one.
		Assert.True(book == null);
		Game.Seconds(0.3f);
		Game.Press("USE");
		Assert.Equal(level + 1, perks.Level);
	}

	[Fact]
	public void P9_Use_while_aiming_swings_the_held_weapon()
	{
		GameObject p = Solo();
		Aim_Behavior aim = p.GetComponent<Aim_Behavior>();
		GameObject bat = Hold_Item(p, i =>
		{
			i.AddComponent<Item_PickUp>().Arma = true;
			i.AddComponent<Melle_Enable>().SwingSound = i.AddComponent<AudioSource>();
		});
		Game.Press("USE");
		Assert.True(aim.Swing);
		Assert.True(bat.GetComponent<Melle_Enable>().SwingSound.isPlaying);
		Game.Seconds(1);
		// The swing is over within one second.
		Assert.False(aim.Swing);
	}

	[Theory]
	[InlineData("INV_PLUS", 1, 3)]
	[InlineData("INV_PLUS", -1, 1)]
	[InlineData("INV_MINUS", 1, 1)]
	public void P9_Inventory_keys_move_the_slot_by_one_per_press(string axis, float value, int slot)
	{
		GameObject p = Solo();
		Inventory inventory = p.GetComponent<Inventory>();
		inventory.Current_Item = 2;
		// Six frames of holding count as one press. From slot 2, INV_PLUS with +1 gives 3 and then
		// 4 (2 * 3 - 2); with -1, or INV_MINUS with +1, it gives 1 and then 0.
		Hold(axis, value, 6);
		Assert.Equal(slot, inventory.Current_Item);
		// Eight released frames separate the two presses.
		Game.Frames(8);
		Hold(axis, value, 6);
		Assert.Equal(2 * slot - 2, inventory.Current_Item);
	}

	[Theory]
	[InlineData("dead", true)]
	[InlineData("fake", true)]
	[InlineData("alive", false)]
	public void P10_Player_vision_alerts_its_character_to_a_dead_or_playing_dead_player(string state, bool alerted)
	{
		Scene s = Build();
		Player_Status watcher = s.Dummy.GetComponent<Player_Status>();
		OBJETIVO_PLAYERS objective = s.Dummy.AddComponent<OBJETIVO_PLAYERS>();
		objective.Objective_Done = Scene.EffectPrefab("Objective_Done", 1);
		objective.OBJECTIVE = 3;
		GameObject eyes = Scene.Child(s.Dummy, "Vision", new Vector3(0, 0, 2));
		BoxCollider box = eyes.AddComponent<BoxCollider>();
		box.size = new Vector3(2, 2, 2);
		box.isTrigger = true;
		PlayerVision vision = eyes.AddComponent<PlayerVision>();
		vision.Character = s.Dummy;
		// The dummy's vision trigger is tied to objective 3, which is also the dummy's objective,
		// so spotting completes it.
		vision.Objective_Number = 3;
		s.Player.GetComponent<Player_Status>().Hit_Point = state == "dead" ? 0 : 8;
		s.Player.GetComponent<Player_Status>().FakeDead = state == "fake";
		Game.Frames(1);
		s.Player.transform.position = new Vector3(0, 0.95f, 4);
		// A dead player is only seen after 5.1 s, once its collider is back (see P3). A live
		// player playing dead is seen within 0.1 s.
		Game.Seconds(state == "dead" ? 5.1f : 0.1f);
		Assert.Equal(alerted, watcher.Atencao);
		// 1.1 s after the alert, the watcher is in combat mode and its objective is complete. A
		// player who is alive and not playing dead triggers none of this.
		Game.Seconds(1.1f);
		Assert.Equal(alerted, watcher.Combate_Mode);
		Assert.Equal(alerted, objective.OBJ_COMP);
	}

	[Fact]
	public void P11_Use_on_a_ladder_climbs_it_between_its_limits_and_use_again_gets_off()
	{
		GameObject p = Solo();
		Stairs_Player stairs = p.GetComponent<Stairs_Player>();
		Stairs_Object ladder = Game.Box("LADDER", new Vector3(0, 3, 1.4f), new Vector3(1, 6, 0.6f)).AddComponent<Stairs_Object>();
		ladder.Min_Y = 0.95f;
		// The climb is bounded between y 0.95 and 3.
		ladder.Max_Y = 3;
		Game.Press("USE");
		Assert.True(stairs.OnLadder);
		// USE snaps the player to the ladder, at x 0 and y 0.95, 1.0 units short of the ladder's z
		// of 1.4.
		Assert.Equal(new Vector3(0, 0.95f, 0.4f), p.transform.position);
		Hold("UP_DOWN", 1, 60);
		// Climbing stops at the top limit and descending at the bottom, each within about 0.09
		// units of it.
		Assert.InRange(p.transform.position.y, 3f, 3.09f);
		Hold("UP_DOWN", -1, 60);
		Assert.InRange(p.transform.position.y, 0.86f, 0.95f);
		Hold("UP_DOWN", 1, 20);
		Game.Press("USE");
		Assert.False(stairs.OnLadder);
		// Leaving partway up the ladder drops the player back onto the ground at y 0.95 within a
		// second.
		Game.Seconds(1);
		Assert.Equal(0.95f, p.transform.position.y, 3);
	}

	// A mounted gun (tag MOUNTED) in front of the player, turning 45 degrees either way.
	static MountedGun Mounted_Gun()
	{
		GameObject mount = Game.Box("MOUNTED", new Vector3(0, 1, 1.4f), new Vector3(1, 1, 0.6f));
		MountedGun gun = mount.AddComponent<MountedGun>();
		// A pistol serves as the gun, so each shot uses up its ammo.
		gun.Gun = Object.Instantiate(Scene.PistolItemPrefab(), mount.transform.position, Quaternion.identity);
		gun.Gun.transform.parent = mount.transform;
		gun.Smoke = mount.AddComponent<ParticleSystem>();
		gun.Type = 1;
		// Place lies at (0, 0.95, 0) in world terms (1 - 0.05, and 1.4 - 1.4), which is where the
		// player already stands.
		gun.Place = Scene.Child(mount, "Place", new Vector3(0, -0.05f, -1.4f));
		gun.MinRotation = gun.ZedMinRotation = -45;
		gun.MaxRotation = gun.ZedMaxRotation = 45;
		return gun;
	}

	[Fact]
	public void P12_Use_mounts_the_gun_the_axes_turn_it_combat_shot_fires_and_use_leaves_it()
	{
		GameObject p = Solo();
		Player_Status status = p.GetComponent<Player_Status>();
		MountedGun gun = Mounted_Gun();
		GameObject mount = gun.gameObject;
		Game.Press("USE");
		Assert.True(status.Mounted && gun.Ocupied);
		// Mounting parents the player to the gun's object.
		Assert.Same(mount.transform, p.transform.parent);
		Hold("LEFT_RIGHT", 1, 30);
		// 30 frames of each axis turn the gun by -30 degrees and tilt it by -17.5, inside the ±45
		// limits.
		Assert.Equal(-30, gun.GunRotation, 1);
		Hold("UP_DOWN", 1, 30);
		Assert.Equal(-17.5f, gun.ZedRotation, 1);
		Input.SetButton("COMBAT_SHOT", true);
		Game.Frames(2);
		Assert.True(gun.Shooting);
		// Firing takes one round from the pistol's 12.
		Assert.Equal(11, gun.Gun.GetComponent<Gun_Behavior>().Ammo);
		Input.SetButton("COMBAT_SHOT", false);
		Game.Frames(1);
		Assert.False(gun.Shooting);
		// Leaving the gun with USE writes nothing to the error output, clears both mounted flags
		// and unparents the player.
		Assert.Equal("", Errors(() => Game.Press("USE")));
		Assert.False(status.Mounted || gun.Ocupied);
		Assert.Null(p.transform.parent);
	}

	[Fact]
	public void P12_With_a_free_camera_camera_axis_up_turns_the_mounted_gun_up_and_down_only()
	{
		Solo(true);
		MountedGun gun = Mounted_Gun();
		// Camera type 2 is the free camera. With it, CAMERA_AXIS_UP tilts the gun up to 25 and
		// leaves its turn at 0.
		Camera.main.GetComponent<OptionsIngame>().Camera_Type_Local = 2;
		Game.Press("USE");
		Hold("CAMERA_AXIS_UP", 1, 30);
		Assert.Equal(25, gun.ZedRotation, 1);
		Assert.Equal(0, gun.GunRotation, 3);
	}

	[Fact]
	public void P13_Damage_tints_the_player_red_and_the_blood_pool_grows()
	{
		GameObject p = Solo();
		Player_Status status = p.GetComponent<Player_Status>();
		Material skin = p.AddComponent<MeshRenderer>().material;
		skin.SetColor("_ColorTint", Color.cyan);
		p.AddComponent<PlayerDamageColor>();
		status.Damage = true;
		Game.Frames(1);
		// Damage tints the player red within a frame, and 1.6 s later the original cyan is back.
		Assert.Equal(Color.red, skin.GetColor("_ColorTint"));
		Game.Seconds(1.6f);
		Assert.Equal(Color.cyan, skin.GetColor("_ColorTint"));
		status.Hit_Point = 0;
		Game.Frames(2);
		Transform blood = GameObject.Find("Sangue_Morto(Clone)").transform;
		// The death pool starts at scale 0.1 and grows to 0.5 on x and z within a second.
		Assert.Equal(0.1f, blood.localScale.x, 1);
		Game.Seconds(1);
		Assert.Equal(0.5f, blood.localScale.x, 1);
		Assert.Equal(0.5f, blood.localScale.z, 1);
	}

	[Fact]
	public void P13_Cancel_Damage_removes_the_zones_damage_3_s_after_it_touches_the_floor()
	{
		Solo();
		GameObject zone = Game.Box("FIRE", new Vector3(10, 3, 0), Vector3.one, true);
		zone.AddComponent<AREA_DAMAGE>();
		zone.AddComponent<Cancel_Damage>();
		Game.Frames(1);
		// The zone is made at y 3 and then lowered to 0.4 so that it touches the floor.
		zone.transform.position = new Vector3(10, 0.4f, 0);
		// AREA_DAMAGE is still present at 2.9 s and removed by 3.1 s after the zone touches down.
		Game.Seconds(2.9f);
		Assert.NotNull(zone.GetComponent<AREA_DAMAGE>());
		Game.Seconds(0.2f);
		Assert.Null(zone.GetComponent<AREA_DAMAGE>());
	}
}
