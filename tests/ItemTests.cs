using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ItemTests
{
	const int AMMO = 1; // the ammo box's item id

	// The host example's scene with an ammo box among the items; the players' perks pinned to ones that change nothing here.
	static Scene Build()
	{
		PlayerLoop.Reset();
		Scene s = Scene.Build();
		Inventory_Icons icons = s.Cam.GetComponent<Inventory_Icons>();
		GameObject box = Scene.Prefab("Ammo_Box"), pick = Scene.Prefab("Ammo_Box_PickUp");
		foreach (GameObject a in new GameObject[] { box, pick })
		{
			Item_PickUp id = a.AddComponent<Item_PickUp>();
			id.ITEM_ID = AMMO;
			id.ITEM_NAME = "Ammo";
			id.Ammo = true;
			a.AddComponent<Ammo_Behavior>();
		}
		pick.tag = "ITEM";
		pick.GetComponent<Ammo_Behavior>().Ammo = 6;
		pick.AddComponent<BoxCollider>().size = new Vector3(0.3f, 0.2f, 0.3f);
		pick.AddComponent<Rigidbody>();
		pick.AddComponent<PickUpDelay>().Tempo = 0.1f;
		icons.ITEM_Player = new GameObject[] { s.PistolItem, box };
		icons.ITEM_PICKUP = new GameObject[] { s.PistolPickup, pick };
		icons.Inventory_Images = new Sprite[] { new Sprite(), new Sprite() };
		icons.Inventory_ID_Name = new string[] { "Pistol", "Ammo" };
		Game.PinPerks(s.Player, s.Dummy);
		return s;
	}

	// A pistol put in a slot, as a pick-up leaves it.
	static Gun_Behavior Gun(Scene s, int slot, int ammo)
	{
		GameObject g = Object.Instantiate(s.PistolItem, s.Player.transform.position, s.Player.transform.rotation);
		g.transform.parent = s.Player.transform;
		g.GetComponent<Gun_Behavior>().Self = s.Player;
		g.GetComponent<Gun_Behavior>().Ammo = ammo;
		s.Player.GetComponent<Inventory>().Itens[slot] = g;
		return g.GetComponent<Gun_Behavior>();
	}

	static int Pickups() { return GameObject.FindGameObjectsWithTag("ITEM").Length; }

	// The player's HUD as the HUD canvas holds it: bars, texts, 5 hearts, perks and slots, 6 buttons with keyboard and gamepad icons.
	static Hud_PlayerBehavior Hud(GameObject p)
	{
		T[] Ui<T>(int n) where T : Component
		{
			T[] a = new T[n];
			for (int k = 0; k < n; k++) a[k] = new GameObject(typeof(T).Name + k).AddComponent<T>();
			return a;
		}
		Hud_PlayerBehavior h = p.AddComponent<Hud_PlayerBehavior>();
		h.Canv = new GameObject("Canvas").AddComponent<Canvas>();
		Image[] i = Ui<Image>(8);
		h.StaminaBar = i[0]; h.Assassin_Icon = i[1]; h.Experience_Bar = i[2]; h.Iv_Icon = i[3];
		h.Ded_Eye = i[4]; h.OxigemBar = i[5]; h.Temperature = i[6]; h.Painel = i[7];
		Text[] t = Ui<Text>(4);
		h.Texto_Combate = t[0]; h.Level_Text = t[1]; h.Loading_Text = t[2]; h.Mouse_Position_Mouse = t[3];
		h.Life_Heart = Ui<Image>(5);
		h.PerksBG2 = Ui<Image>(5);
		h.Perks_Image = Ui<Image>(5);
		h.Iv_Space = Ui<Image>(5);
		for (int n = 0; n < 5; n++)
		{
			h.Perks_Image[n].gameObject.AddComponent<Mouse_Number>();
			h.Iv_Space[n].gameObject.AddComponent<Mouse_Number>();
		}
		h.Counter = Ui<Text>(5);
		h.Button_Icons = Ui<Image>(6);
		h.Button_BG = Ui<Image>(6);
		h.Button_Text = Ui<Text>(6);
		h.Keyboard_Icons = new Sprite[6];
		h.Gamepad_Icons = new Sprite[6];
		for (int n = 0; n < 6; n++) { h.Keyboard_Icons[n] = new Sprite(); h.Gamepad_Icons[n] = new Sprite(); }
		Camera.main.gameObject.AddComponent<Hud_Controler>();
		return h;
	}

	[Theory]
	[InlineData(1)]
	[InlineData(5)]
	public void I1_Use_near_an_item_puts_its_copy_with_its_ammo_in_the_first_free_slot_unless_all_5_are_full(int full)
	{
		Scene s = Build();
		Inventory inventory = s.Player.GetComponent<Inventory>();
		for (int i = 0; i < full; i++) Gun(s, i, 12);
		GameObject[] before = (GameObject[])inventory.Itens.Clone();
		s.Pistol.GetComponent<Ammo_Behavior>().Ammo = 7;
		Input.SetAxis("UP_DOWN", 1);
		Game.Frames(15);
		Input.SetAxis("UP_DOWN", 0);
		Game.Press("USE");
		Game.Frames(1);
		if (full == 5)
		{
			Assert.Equal(before, inventory.Itens);
			Assert.True(s.Pistol != null);
			return;
		}
		GameObject gun = inventory.Itens[1];
		Assert.Equal("Pistol(Clone)", gun.name);
		Assert.Equal(7, gun.GetComponent<Gun_Behavior>().Ammo);
		Assert.Same(s.Player, gun.GetComponent<Gun_Behavior>().Self);
		Assert.Same(s.Player.transform, gun.transform.parent);
		Assert.True(s.Pistol == null);
	}

	[Theory]
	[InlineData(false, 2, 10)]
	[InlineData(true, 10, 2)]
	public void I2_Inv_drop_drops_the_held_item_as_its_pickup_or_throws_it_when_aiming(bool aiming, float forward, float up)
	{
		Scene s = Build();
		Gun_Behavior gun = Gun(s, 0, 5);
		Game.Frames(1);
		if (aiming)
		{
			Game.Press("COMBAT_TOGGLE");
			Input.SetButton("COMBAT_AIM", true);
			Game.Frames(1);
		}
		Game.Press("INV_DROP");
		GameObject drop = GameObject.Find("Pistol_PickUp(Clone)");
		Assert.Equal(5, drop.GetComponent<Ammo_Behavior>().Ammo);
		Assert.Equal(forward, drop.GetComponent<Rigidbody>().velocity.z, 3);
		Assert.InRange(drop.GetComponent<Rigidbody>().velocity.y, up - 0.4f, up);
		Assert.Equal(aiming, drop.GetComponent<Throw_Damage>().Active);
		Assert.True(gun == null);
		Assert.True(s.Player.GetComponent<Inventory>().Itens[0] == null);
		Game.Seconds(3);
		Assert.Equal(0.15f, drop.transform.position.y, 2);
	}

	[Theory]
	[InlineData("INV_DROP")]
	[InlineData("RELOAD")]
	public void I2_Drop_and_reload_with_nothing_held_do_nothing(string button)
	{
		Scene s = Build();
		Gun_Behavior gun = Gun(s, 1, 2);
		Game.Frames(1);
		Game.Press(button);
		Assert.Equal(1, Pickups());
		Assert.Equal(2, gun.Ammo);
		Assert.Same(gun.gameObject, s.Player.GetComponent<Inventory>().Itens[1]);
	}

	[Fact]
	public void I2_A_dead_player_drops_everything()
	{
		Scene s = Build();
		Inventory inventory = s.Player.GetComponent<Inventory>();
		Gun(s, 1, 3);
		Gun(s, 3, 4);
		s.Player.GetComponent<Player_Status>().Hit_Point = 0;
		Game.Frames(2);
		Assert.Equal(3, Pickups());
		Assert.True(inventory.Drop_Dead);
		foreach (GameObject item in inventory.Itens) Assert.True(item == null);
		Assert.True(GameObject.Find("Pistol(Clone)") == null);
	}

	[Fact]
	public void I2_A_pickup_cannot_be_taken_until_its_pickup_delay_ends()
	{
		Scene s = Build();
		GameObject drop = Object.Instantiate(s.PistolPickup, new Vector3(0, 0.15f, 1), Quaternion.identity);
		drop.GetComponent<PickUpDelay>().Tempo = 1;
		drop.GetComponent<Rigidbody>().isKinematic = true; // lying still on a shelf
		Game.Frames(1);
		Game.Press("USE");
		Assert.True(drop != null);
		Game.Seconds(1);
		Game.Press("USE");
		Assert.True(drop == null);
		Assert.Equal("Pistol(Clone)", s.Player.GetComponent<Inventory>().Itens[0].name);
	}

	[Theory]
	[InlineData(0, 7, 0)]
	[InlineData(1, 2, 5)]
	public void I3_Reload_moves_rounds_of_the_matching_ammo_type_from_the_inventory_into_the_held_gun(int type, int loaded, int left)
	{
		Scene s = Build();
		Inventory inventory = s.Player.GetComponent<Inventory>();
		Gun_Behavior gun = Gun(s, 0, 2);
		GameObject pick = Object.Instantiate(s.Cam.GetComponent<Inventory_Icons>().ITEM_PICKUP[AMMO], new Vector3(0, 0.1f, 1), Quaternion.identity);
		pick.GetComponent<Ammo_Behavior>().Ammo = 5;
		s.Cam.GetComponent<Inventory_Icons>().ITEM_Player[AMMO].GetComponent<Ammo_Behavior>().AmmoType = type;
		Game.Frames(8);
		Game.Press("USE");
		Ammo_Behavior box = inventory.Itens[1].GetComponent<Ammo_Behavior>();
		Assert.Equal(5, box.Ammo);
		Game.Press("RELOAD");
		Assert.Equal(loaded, gun.Ammo);
		Assert.Equal(left, box.Ammo);
		Assert.Equal(left == 0, inventory.Itens[1] == null);
	}

	[Theory]
	[InlineData(4, "INV_PLUS", 0)]
	[InlineData(0, "INV_MINUS", 4)]
	public void I4_The_slot_wraps_around_and_aim_behavior_holds_the_selected_item(int from, string axis, int to)
	{
		Scene s = Build();
		Inventory inventory = s.Player.GetComponent<Inventory>();
		Gun(s, to, 12);
		inventory.Current_Item = from;
		Input.SetAxis(axis, 1);
		Game.Frames(1);
		Input.SetAxis(axis, 0);
		Assert.Equal(to, inventory.Current_Item);
		Assert.Same(inventory.Itens[to], s.Player.GetComponent<Aim_Behavior>().Current_Hold_Item);
	}

	[Fact]
	public void I5_Use_opens_a_chest_lifting_its_lid_and_spilling_its_loot_once_and_use_closes_it()
	{
		Scene s = Build();
		GameObject chest = Game.Box("CHEST", new Vector3(0, 0.5f, 1), new Vector3(1, 1, 0.4f));
		Chest_Behavior c = chest.AddComponent<Chest_Behavior>();
		c.Chest = true;
		c.MaxItem = 2;
		c.Tampa = Scene.Child(chest, "Tampa", Vector3.zero);
		c.SpawnPosition = Scene.Child(chest, "SpawnPosition", new Vector3(0, 1.5f, 0));
		c.C_OPEN = Scene.Child(chest, "Open", Vector3.zero).AddComponent<AudioSource>();
		c.C_CLOSE = Scene.Child(chest, "Close", Vector3.zero).AddComponent<AudioSource>();
		Game.Frames(1);
		Game.Press("USE");
		Game.Frames(1);
		Assert.True(c.Open && c.C_OPEN.isPlaying);
		Assert.Equal(new Vector3(0.296f, 0.771f, 0), c.Tampa.transform.localPosition);
		Assert.Equal(1 + c.MaxItem, Pickups());
		Game.Seconds(0.2f);
		Game.Press("USE");
		Game.Frames(1);
		Assert.False(c.Open);
		Assert.True(c.C_CLOSE.isPlaying);
		Assert.Equal(new Vector3(0.003145218f, 0.4080495f, 0), c.Tampa.transform.localPosition);
		Assert.Equal(1 + c.MaxItem, Pickups());
	}

	// A hide spot in front of the player: fixed, a movable box or a bed, of life 3.
	static HidePosition Spot(string kind)
	{
		GameObject spot = Game.Box("HIDE", new Vector3(0, 1, 1.5f), new Vector3(2, 2, 2));
		HidePosition h = spot.AddComponent<HidePosition>();
		h.Movable = kind == "box";
		h.Cama = kind == "bed";
		h.MaxLife = h.Life = 3;
		h.Position = Scene.Child(spot, "Position", Vector3.zero);
		h.OverPosition = Scene.Child(spot, "OverPosition", new Vector3(0, 1, 0));
		h.Out = Scene.Child(spot, "Out", new Vector3(2, 0, 0));
		Game.Frames(1);
		Game.Press("USE");
		Game.Seconds(0.2f);
		return h;
	}

	[Theory]
	[InlineData("fixed")]
	[InlineData("box")]
	[InlineData("bed")]
	public void I6_Use_hides_in_a_spot_fixed_box_or_bed_and_use_again_leaves_it(string kind)
	{
		Scene s = Build();
		Player_Status status = s.Player.GetComponent<Player_Status>();
		Transform p = s.Player.transform;
		HidePosition h = Spot(kind);
		Assert.True(h.Ocupied);
		Assert.Equal(kind == "fixed", status.Hidden);
		Assert.Equal(kind == "bed", status.Dormindo);
		if (kind == "box")
		{
			Input.SetAxis("UP_DOWN", -1);
			Game.Frames(20);
			Input.SetAxis("UP_DOWN", 0);
			Assert.Equal(p.position, h.transform.position);
		}
		else Assert.Equal((kind == "bed" ? h.OverPosition : h.Position).transform.position, p.position);
		Game.Press("USE");
		Assert.False(h.Ocupied || status.Hidden || status.Dormindo);
		Assert.Equal(h.Out.transform.position, p.position);
	}

	[Fact]
	public void I6_Damage_to_the_spots_life_throws_the_hidden_player_out()
	{
		Scene s = Build();
		Player_Status status = s.Player.GetComponent<Player_Status>();
		HidePosition h = Spot("fixed");
		Assert.True(status.Hidden);
		h.Life -= 3;
		Game.Frames(1);
		Assert.False(status.Hidden || h.Ocupied);
		Assert.True(h.Damaged);
		Assert.Equal(new Vector3(2, 0.95f, 1.5f), s.Player.transform.position);
	}

	[Theory]
	[InlineData("TOGGLE")]
	[InlineData("THROW")]
	[InlineData("LIGHT_PLUG")]
	public void I7_Use_works_a_shower_tap_a_throwable_respawn_and_a_lamp_plug(string tag)
	{
		Scene s = Build();
		GameObject t = Game.Box(tag, new Vector3(0, 1, 1), new Vector3(0.5f, 0.5f, 0.5f));
		System.Func<bool> done;
		if (tag == "TOGGLE")
		{
			Chuveiro shower = new GameObject("Shower").AddComponent<Chuveiro>();
			shower.Som = shower.gameObject.AddComponent<AudioSource>();
			Toggle_Behavior tap = t.AddComponent<Toggle_Behavior>();
			tap.Type = 1;
			tap.Target = shower.gameObject;
			done = () => shower.Active && tap.Active && shower.Som.isPlaying;
		}
		else if (tag == "THROW")
		{
			t.AddComponent<Throwable_Item_Respawn>().Explosao_Hitbox = Scene.Prefab("Blast");
			done = () => t == null && GameObject.Find("Blast(Clone)") != null;
		}
		else
		{
			Light_Plug_Behavior plug = t.AddComponent<Light_Plug_Behavior>();
			Light lamp = Scene.Child(t, "Lamp", Vector3.zero).AddComponent<Light>();
			AudioSource click = t.AddComponent<AudioSource>();
			done = () => plug.Toggle && lamp.enabled && click.isPlaying;
		}
		Game.Frames(1);
		Assert.False(done());
		Game.Press("USE");
		Game.Frames(1);
		Assert.True(done());
	}

	[Fact]
	public void I8_Hud_shows_stamina_oxygen_hearts_xp_level_perks_slots_with_ammo_labels_and_temperature()
	{
		Scene s = Build();
		Hud_PlayerBehavior h = Hud(s.Player);
		Player_Status status = s.Player.GetComponent<Player_Status>();
		Perks_Player perks = s.Player.GetComponent<Perks_Player>();
		Gun(s, 0, 9);
		Game.Seconds(1);
		s.Player.GetComponent<Movement_Script>().Stamina = 2.5f;
		status.Oxigem = 3;
		status.Hit_Point = 5;
		status.Temperature = 38;
		perks.XP_Points = 1;
		Game.Frames(1);
		Assert.Equal(0.5f, h.StaminaBar.fillAmount, 1);
		Assert.Equal(0.5f, h.OxigemBar.fillAmount, 3);
		Assert.True(h.Life_Heart[1].enabled && !h.Life_Heart[2].enabled);
		Assert.Equal(new float[] { 1, 0.25f, 0, 0, 0 }, System.Array.ConvertAll(h.Life_Heart, i => i.fillAmount));
		Assert.Equal((float)perks.XP_Points / perks.Max_XP, h.Experience_Bar.fillAmount);
		Assert.Equal(perks.Level.ToString(), h.Level_Text.text);
		Assert.Same(s.Cam.GetComponent<Perks>().Perk_Images[2], h.Perks_Image[0].sprite);
		Assert.True(h.Perks_Image[1].enabled && !h.Perks_Image[2].enabled);
		Assert.Same(s.Cam.GetComponent<Inventory_Icons>().Inventory_Images[0], h.Iv_Space[0].sprite);
		Assert.Equal("9", h.Counter[0].text);
		Assert.Equal(0, h.Iv_Space[1].color.a);
		Assert.Equal("Reload", h.Button_Text[0].text);
		Assert.Equal("Drop", h.Button_Text[2].text);
		Assert.Equal("OFF", h.Texto_Combate.text);
		Assert.Equal(0.8f, h.Temperature.fillAmount, 2);
		Assert.True(h.Painel.enabled);
		Game.Press("COMBAT_TOGGLE");
		Input.SetButton("COMBAT_AIM", true);
		Game.Frames(1);
		Assert.Equal("Throw", h.Button_Text[2].text);
		Input.SetButton("COMBAT_AIM", false);
		Game.Frames(1);
		Assert.Equal("Drop", h.Button_Text[2].text);
	}

	[Fact]
	public void I8_Hud_controler_swaps_keyboard_and_gamepad_icons()
	{
		Scene s = Build();
		Hud_PlayerBehavior h = Hud(s.Player);
		Game.Frames(1);
		foreach (KeyCode key in new KeyCode[] { KeyCode.JoystickButton0, KeyCode.F2 })
		{
			Input.SetKey(key, true);
			Game.Frames(1);
			Input.SetKey(key, false);
			bool pad = key == KeyCode.JoystickButton0;
			Assert.Equal(pad, s.Cam.GetComponent<Hud_Controler>().Controler);
			Assert.Same((pad ? h.Gamepad_Icons : h.Keyboard_Icons)[3], h.Button_Icons[3].sprite);
			Assert.Equal(pad ? 10 : 20, h.Button_Icons[3].rectTransform.sizeDelta.x);
		}
	}

	[Theory]
	[InlineData("ITEM", "Take")]
	[InlineData("CHEST", "Open")]
	public void I9_Collider_hud_tracks_what_is_in_front_of_the_player_for_the_use_label(string tag, string label)
	{
		Scene s = Build();
		Hud_PlayerBehavior h = Hud(s.Player);
		GameObject front = Scene.Child(s.Player.GetComponent<Player_Status>().USE_COL.gameObject, "Collider_HUD", Vector3.zero);
		BoxCollider box = front.AddComponent<BoxCollider>();
		box.size = new Vector3(1, 1.8f, 0.6f);
		box.isTrigger = true;
		Collider_HUD hud = front.AddComponent<Collider_HUD>();
		GameObject thing = Game.Box(tag, new Vector3(5, 0.5f, 5), new Vector3(0.5f, 0.5f, 0.5f));
		if (tag == "ITEM") thing.AddComponent<Mouse_Pickup>();
		else thing.AddComponent<Chest_Behavior>().Tampa = Scene.Child(thing, "Tampa", Vector3.zero);
		Game.Seconds(1);
		thing.transform.position = new Vector3(0, 0.5f, 1);
		Game.Frames(3);
		Assert.Same(thing, hud.ITEM);
		Assert.Equal(label, h.Button_Text[1].text);
		thing.transform.position = new Vector3(5, 0.5f, 5);
		Game.Frames(1);
		Assert.Null(hud.ITEM);
	}

	[Fact]
	public void I10_Mouse_over_a_pickup_or_a_slot_shows_the_items_name_following_the_mouse()
	{
		Scene s = Build();
		Hud_PlayerBehavior h = Hud(s.Player);
		Enable_Mouse_Text mouse = s.Cam.GetComponent<Enable_Mouse_Text>();
		h.Mouse_Position_Mouse.gameObject.AddComponent<Mouse_FollowBehavior>();
		s.Pistol.AddComponent<Mouse_Pickup>();
		s.Cam.GetComponent<Camera_Behaviour>().enabled = false;
		s.Cam.transform.position = new Vector3(0, 0.15f, 4); // looking back at the pistol from behind it
		s.Cam.transform.eulerAngles = new Vector3(0, 180, 0);
		Input.mousePosition = new Vector3(400, 300, 0);
		Game.Frames(1);
		Assert.True(mouse.Text_Mouse && h.Mouse_Position_Mouse.enabled);
		Assert.Equal("Pistol", h.Mouse_Position_Mouse.text);
		Assert.Equal(new Vector3(400 + 800 / 20, 300 + 600 / 20, 0), h.Mouse_Position_Mouse.transform.position);
		Input.mousePosition = new Vector3(0, 600, 0);
		Game.Frames(1);
		Assert.False(mouse.Text_Mouse);
		Gun(s, 0, 12);
		Game.Frames(1);
		h.Iv_Space[0].gameObject.AddComponent<Mouse_Item>().Mouse_Enter_UI();
		Assert.True(mouse.Text_Mouse);
		Assert.Equal("Pistol", mouse.Text);
		h.Iv_Space[0].GetComponent<Mouse_Item>().Mouse_Exit_UI();
		Assert.False(mouse.Text_Mouse);
	}

	[Fact]
	public void I11_Meat_on_a_fire_cooks_in_stages_changing_its_material_and_recovery_values()
	{
		PlayerLoop.Reset();
		GameObject meat = Game.Box("ITEM", new Vector3(5, 0.2f, 0), new Vector3(0.3f, 0.3f, 0.3f));
		Meat_Behavior m = meat.AddComponent<Meat_Behavior>();
		m.MeatObject = meat;
		MeshRenderer look = meat.AddComponent<MeshRenderer>();
		m.Cor = new Material[] { new Material(), new Material(), new Material(), new Material() };
		Health_Recovery food = meat.AddComponent<Health_Recovery>();
		Game.Box("FIRE", new Vector3(10, 0.5f, 0), Vector3.one, true).AddComponent<AREA_DAMAGE>().Fire_Damage = true;
		Game.Frames(1);
		Assert.Equal(1, food.Recovery_Value);
		Assert.Same(m.Cor[0], look.material);
		meat.transform.position = new Vector3(10, 0.2f, 0);
		Game.Seconds(5.1f);
		Assert.Equal(1, m.Stage);
		Assert.Same(m.Cor[1], look.material);
		Assert.Equal(4, food.Recovery_Value);
		Assert.False(food.Hot);
		Game.Seconds(2.5f);
		Assert.Equal(2, m.Stage);
		Assert.Equal(8, food.Recovery_Value);
		Assert.True(food.Hot);
		Game.Seconds(1.1f);
		Assert.Equal(3, m.Stage);
		Assert.Same(m.Cor[3], look.material);
		Assert.Equal(2, food.Recovery_Value);
		Assert.True(food.Hot && food.Absorvent && !m.Barbecue);
	}
}
