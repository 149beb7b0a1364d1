/*
 * Tests how perks are drawn for each player, turned into status flags, movement values and
 * starting items, raised by level, reset on a round restart and synced online. Most tests use
 * Build, which waits two frames for the scene's perk draw and then overwrites the player's
 * Perk_List with chosen ids. They then wait 1.2 s for Perks_Player to apply the list. Which slots
 * are active depends on level or the assassin role, so the asserts check only the effects of the
 * leading, active slots.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Networking;
using Xunit;
using Object = UnityEngine.Object;

public class PerkTests
{
	// The example's scene after the perk draw (Perks, at 0.01 s); the player's drawn perks are then replaced by the given ones.
	static Scene Build(params int[] perks)
	{
		PlayerLoop.Reset();
		Scene s = Scene.Build();
		// Two frames let the draw fill every player's list before it is overwritten.
		Game.Frames(2);
		if (perks.Length > 0) s.Player.GetComponent<Perks_Player>().Perk_List = perks;
		return s;
	}

	[Theory]
	[InlineData(false, 0, 0)]
	[InlineData(true, 0, 1)]
	[InlineData(false, 81, 2)]
	[InlineData(false, 266, 3)]
	public void K1_Perks_draws_5_perks_for_each_player_and_activates_more_by_level_or_the_assassin_role(bool assassin, int xp, int enabled)
	{
		// This test builds the scene itself, because the assassin flag has to be set before the
		// draw.
		PlayerLoop.Reset();
		Scene s = Scene.Build();
		s.Player.GetComponent<Player_Status>().Assassino = assassin;
		Game.Frames(2);
		// The XP is added after the draw. 81 points bring 2 active slots, 266 bring 3, and the
		// assassin role alone brings 1.
		s.Player.GetComponent<Perks_Player>().XP_Points += xp;
		Game.Seconds(1.2f);
		foreach (GameObject p in s.Cam.GetComponent<Perks>().Players)
		{
			Perks_Player perks = p.GetComponent<Perks_Player>();
			Assert.Equal(5, perks.Perk_List.Length);
			for (int i = 0; i < 5; i++) Assert.Equal(Scene.PerkNames[perks.Perk_List[i]], perks.Perk_List_Name[i]);
			// The draw yields only ids 0 to 9, although other tests give ids up to 30 by hand.
			Assert.True(perks.Perk_List.All(id => id >= 0 && id < 10));
		}
		bool[] active = s.Player.GetComponent<Perks_Player>().Perks;
		for (int i = 0; i < 3; i++) Assert.Equal(i < enabled, active[i]);
	}

	[Fact]
	public void K2_Active_perks_set_status_flags_and_movement_values()
	{
		// Only the first two slots are active here. Ids 0 and 1 set Runner_Up, CandyMan and the
		// movement values; 7, 8 and 9 sit in inactive slots, so their flags stay false.
		Scene s = Build(0, 1, 7, 8, 9);
		Game.Seconds(1.2f);
		Player_Status status = s.Player.GetComponent<Player_Status>();
		Movement_Script move = s.Player.GetComponent<Movement_Script>();
		Assert.True(status.Runner_Up);
		Assert.True(status.CandyMan);
		Assert.Equal(5, move.Speed);
		Assert.Equal(1.8f, move.Multiplier);
		Assert.Equal(1.5f, move.Stamina_Gasto);
		Assert.False(status.Laser_Gun || status.Bullseye || status.Fatman);
	}

	[Fact]
	public void K2_Speed_perks_without_a_Movement_Script_set_only_the_status_flags()
	{
		PlayerLoop.Reset();
		Scene s = Scene.Build();
		// The Movement_Script is destroyed before the first frames, so the perks are applied to a
		// player without one.
		Object.Destroy(s.Player.GetComponent<Movement_Script>());
		Game.Frames(2);
		s.Player.GetComponent<Perks_Player>().Perk_List = new int[] { 0, 1, 7, 8, 9 };
		Game.Seconds(1.2f);
		Player_Status status = s.Player.GetComponent<Player_Status>();
		// Without a Movement_Script, Runner_Up is not set either, while CandyMan is.
		Assert.False(status.Runner_Up);
		Assert.True(status.CandyMan);
	}

	// The scene's items for the starter perks: ITEM_Player 0 the pistol, 1 an ammo box, 2 a health pack (when given).
	static void StarterItems(Scene s, bool ammo)
	{
		// The camera's name list is the full PerkNames list, so high ids such as 11 and 12
		// resolve.
		s.Cam.GetComponent<Perks>().Perk_List = Scene.PerkNames;
		// The dummy is pinned to perks that hand out no items.
		s.Dummy.GetComponent<Perks_Player>().Perk_List = new int[] { 4, 8, 2, 3, 5 };
		GameObject balas = Scene.Prefab("Balas");
		balas.AddComponent<Item_PickUp>().Ammo = true;
		balas.AddComponent<Ammo_Behavior>();
		GameObject kit = Scene.Prefab("Kit");
		kit.AddComponent<Item_PickUp>().H_Pack = true;
		kit.AddComponent<Health_Recovery>().Recovery_Value = 2;
		s.Cam.GetComponent<Inventory_Icons>().ITEM_Player = ammo ? new GameObject[] { s.PistolItem, balas, kit } : new GameObject[] { s.PistolItem };
	}

	[Fact]
	public void K3_Medic_and_Police_perks_put_their_items_into_the_inventory()
	{
		// Ids 11 and 12 are active. The expected inventory is three kits in slots 0 to 2, the
		// pistol in slot 3 and the ammo box in slot 4.
		Scene s = Build(11, 12, 4, 7, 8);
		StarterItems(s, true);
		Game.Seconds(1.2f);
		GameObject[] items = s.Player.GetComponent<Inventory>().Itens;
		for (int i = 0; i < 3; i++) Assert.Equal("Kit(Clone)", items[i].name);
		Assert.Equal("Pistol(Clone)", items[3].name);
		// The handed-out pistol is wired to the player (Self) and carries 12 rounds; the ammo box
		// holds 30.
		Assert.Equal(s.Player, items[3].GetComponent<Gun_Behavior>().Self);
		Assert.Equal(12, items[3].GetComponent<Gun_Behavior>().Ammo);
		Assert.Equal(30, items[4].GetComponent<Ammo_Behavior>().Ammo);
	}

	[Fact]
	public void K3_Police_perk_without_its_ammo_prefab_gives_the_pistol_once()
	{
		// Only the pistol's prefab exists here, so slot 0 gets the pistol and every other slot
		// stays empty.
		Scene s = Build(12, 4, 7, 8, 9);
		StarterItems(s, false);
		Game.Seconds(1.2f);
		GameObject[] items = s.Player.GetComponent<Inventory>().Itens;
		Assert.Equal("Pistol(Clone)", items[0].name);
		Assert.True(items.Skip(1).All(i => i == null));
		// SpawnExtraItens is set once the items are handed out, which keeps them from being given
		// again.
		Assert.True(s.Player.GetComponent<Perks_Player>().SpawnExtraItens);
	}

	// Completes the player's objective with F2, as the game's debug key does, and waits for the new one.
	static void CompleteObjective()
	{
		Input.SetKey(KeyCode.F2, true);
		Game.Frames(1);
		Input.SetKey(KeyCode.F2, false);
		// 6.5 s covers the 6 s wait after completion before the next objective and its XP (see
		// O4).
		Game.Seconds(6.5f);
	}

	[Fact]
	public void K4_Objective_XP_raises_the_level_giving_speed_then_a_heart()
	{
		Scene s = Build(4, 8, 2, 3, 5);
		s.Cam.AddComponent<OBJETIVOS>().List_Objetivos = new string[] { "Hide", "Swim", "Hit", "Sleep" };
		s.Player.AddComponent<OBJETIVO_PLAYERS>().Objective_Done = Scene.EffectPrefab("Objetivo", 1);
		Game.Seconds(0.5f);
		Perks_Player perks = s.Player.GetComponent<Perks_Player>();
		Player_Status status = s.Player.GetComponent<Player_Status>();
		// The player starts at level 1.
		Assert.Equal(1, perks.Level);
		CompleteObjective();
		Assert.Equal(2, perks.Level);
		// Level 2 raises Speed to 3.2 and the maximum life to 8. Level 3 leaves Speed as it is,
		// adds one heart to 9, refills life to 9 and keeps 2 XP over.
		Assert.Equal(3.2f, s.Player.GetComponent<Movement_Script>().Speed, 3);
		Assert.Equal(8, status.Max_Hit_Point);
		CompleteObjective();
		Assert.Equal(3, perks.Level);
		Assert.Equal(3.2f, s.Player.GetComponent<Movement_Script>().Speed, 3);
		Assert.Equal(9, status.Max_Hit_Point);
		Assert.Equal(9, status.Hit_Point);
		Assert.Equal(2, perks.XP_Points);
	}

	[Fact]
	public void K5_Round_restart_resets_level_XP_and_perks()
	{
		Scene s = Build(4, 8, 2, 3, 5);
		Perks_Player perks = s.Player.GetComponent<Perks_Player>();
		// 20 XP added on top lifts the level to 4 within 1.2 s.
		perks.XP_Points += 20;
		Game.Seconds(1.2f);
		Assert.Equal(4, perks.Level);
		// Starto resets at once: level 0, 5 XP, every perk id 0, no slot active, Runner_Up off and
		// Multiplier back to 2.
		perks.Starto();
		Assert.Equal(0, perks.Level);
		Assert.Equal(5, perks.XP_Points);
		Assert.True(perks.Perk_List.All(id => id == 0));
		Assert.True(perks.Perks.All(on => !on));
		Assert.False(s.Player.GetComponent<Player_Status>().Runner_Up);
		Assert.Equal(2f, s.Player.GetComponent<Movement_Script>().Multiplier);
		// The 5 XP left by Starto are used up within 1.2 s to reach level 1, leaving 0, and a new
		// draw gives at least two different ids.
		Game.Seconds(1.2f);
		Assert.Equal(1, perks.Level);
		Assert.Equal(0, perks.XP_Points);
		Assert.True(perks.Perk_List.Distinct().Count() > 1);
		// Librarian and Cientist Man hand their book and crowbar (here pistols) again in every round.
		s.Cam.GetComponent<Perks>().Perk_List = Scene.PerkNames;
		// 75 copies of the pistol, so any item index the perks hand out is a pistol.
		s.Cam.GetComponent<Inventory_Icons>().ITEM_Player = Enumerable.Repeat(s.PistolItem, 75).ToArray();
		for (int round = 1; round <= 2; round++)
		{
			perks.Starto();
			// Ids 21 and 30 sit in the active slots and add one item each per round. Starto leaves
			// the inventory alone, so round 1 ends with 2 items and round 2 with 4.
			perks.Perk_List = new int[] { 21, 30, 2, 4, 7 };
			Game.Seconds(1.2f);
			Assert.Equal(2 * round, s.Player.GetComponent<Inventory>().Itens.Count(i => i != null));
		}
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void K6_Perks_Online_copies_the_server_perks_to_the_player(bool server)
	{
		Scene s = Build();
		// On the server, Perks_Online takes the player's drawn perks. On a client it writes the
		// synced fields into the player.
		s.Player.AddComponent<NetworkIdentity>().isServer = server;
		Perks_Online sync = s.Player.AddComponent<Perks_Online>();
		if (!server)
		{
			// The client case sets synced ids 5 to 9 and the first slot active, and expects
			// Perk_List and Perks[0] to take them over.
			sync.PERK_0 = 5; sync.PERK_1 = 6; sync.PERK_2 = 7; sync.PERK_3 = 8; sync.PERK_4 = 9;
			sync.Perks_Enable_0 = true;
		}
		Game.Seconds(1.2f);
		Perks_Player perks = s.Player.GetComponent<Perks_Player>();
		Assert.Equal(perks.Perk_List, new int[] { sync.PERK_0, sync.PERK_1, sync.PERK_2, sync.PERK_3, sync.PERK_4 });
		Assert.Equal(perks.Perks[0], sync.Perks_Enable_0);
		// On the server at level 1 the first slot is off, so the copied flag is false.
		Assert.Equal(!server, perks.Perks[0]);
		if (!server) Assert.Equal(new int[] { 5, 6, 7, 8, 9 }, perks.Perk_List);
	}

	// A hiding spot (tag HIDE) with its place inside and its way out.
	static GameObject Spot(Vector3 at)
	{
		GameObject spot = new GameObject("Armario");
		spot.tag = "HIDE";
		spot.transform.position = at;
		spot.AddComponent<BoxCollider>();
		HidePosition h = spot.AddComponent<HidePosition>();
		// Life starts at its maximum of 3.
		h.Life = h.MaxLife = 3;
		h.Position = Scene.Child(spot, "Position", Vector3.zero);
		// The spot is entered at its own position, and Out lies 1.2 units behind it on z.
		h.Out = Scene.Child(spot, "Out", new Vector3(0, 0, -1.2f));
		return spot;
	}

	[Theory]
	[InlineData("INV_PLUS", 1)]
	[InlineData("INV_MINUS", 2)]
	public void K7_LakeBoy_hidden_chooses_a_hiding_spot_and_teleports_there(string button, int chosen)
	{
		PlayerLoop.Reset();
		Scene s = Scene.Build();
		// Spot 0 lies 1.2 units in front of the player, so USE hides the player there. Spots 1 and
		// 2 lie 10 units to either side.
		GameObject[] spots = { Spot(new Vector3(0, 0.95f, 1.2f)), Spot(new Vector3(10, 0.95f, 0)), Spot(new Vector3(-10, 0.95f, 0)) };
		s.Player.AddComponent<Teleport_Behavior>().Teleport_Sound = s.Player.AddComponent<AudioSource>();
		Game.Frames(2);
		// Id 5 in the first, active slot sets LakeBoy.
		s.Player.GetComponent<Perks_Player>().Perk_List = new int[] { 5, 4, 8, 2, 3 };
		Game.Seconds(1.2f);
		Player_Status status = s.Player.GetComponent<Player_Status>();
		Assert.True(status.LakeBoy);
		Game.Press("USE");
		Game.Frames(2);
		Assert.True(status.Hidden);
		Assert.Equal(spots[0], status.Hidden_Place);
		// INV_PLUS steps from spot 0 to 1. INV_MINUS steps back from 0 and wraps to the last spot,
		// 2.
		Input.SetAxis(button, 1);
		Game.Frames(1);
		Input.SetAxis(button, 0);
		Game.Frames(2);
		// INV_DROP confirms the choice: the player is teleported into the chosen spot, the
		// occupancy moves there from spot 0, and the teleport sound plays.
		Game.Press("INV_DROP");
		Assert.Equal(spots[chosen], status.Hidden_Place);
		Assert.Equal(spots[chosen].transform.position, s.Player.transform.position);
		Assert.True(spots[chosen].GetComponent<HidePosition>().Ocupied);
		Assert.False(spots[0].GetComponent<HidePosition>().Ocupied);
		Assert.True(status.Hidden);
		Assert.True(s.Player.GetComponent<Teleport_Behavior>().Teleport_Sound.isPlaying);
	}
}
