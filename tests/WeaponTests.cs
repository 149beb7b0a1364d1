/*
 * Exercises the game's weapon, item and trap components inside a simulated frame loop and checks
 * their state after set amounts of time. Every test first clears the loop, either directly or
 * through Build. It then assembles objects with the Scene helpers and advances time with
 * Game.Frames or Game.Seconds. Play is driven either by pressing mapped buttons or by setting a
 * component's Shooting field directly. Held-item tests call Build, then Hold, then AimAndShoot.
 * Spawned copies are found world-wide by their "(Clone)" names with GameObject.Find, so each test
 * relies on starting from a cleared loop.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.Networking;
using Xunit;
using Object = UnityEngine.Object;

public class WeaponTests
{
	// The example's scene, its pistol pickup taken away and the ground made wider, after the perk draw;
	// both players get the same perks, the active two (Long Vision, Bullseye) changing neither life nor speed.
	static Scene Build()
	{
		// Comes before Scene.Build so the scene is made in a cleared loop; tests that skip Build
		// call this themselves.
		PlayerLoop.Reset();
		Scene s = Scene.Build();
		Object.Destroy(s.Pistol);
		// The wider floor gives the thrown-item tests room; the kunai test expects its player to
		// end up past z = 5.
		s.Ground.GetComponent<BoxCollider>().size = new Vector3(100, 1, 100);
		// The two frames come first so the perk lists below are set after the draw rather than
		// before it; both players then get the same five indices.
		Game.Frames(2);
		s.Player.GetComponent<Perks_Player>().Perk_List = new int[] { 4, 8, 2, 3, 5 };
		s.Dummy.GetComponent<Perks_Player>().Perk_List = new int[] { 4, 8, 2, 3, 5 };
		return s;
	}

	// A copy of an item prefab in the player's first slot, as the offline pickup puts it (Use_Collider_Behavior).
	static GameObject Hold(GameObject player, GameObject prefab)
	{
		GameObject item = Object.Instantiate(prefab, player.transform.position, player.transform.rotation);
		item.transform.parent = player.transform;
		item.transform.position = player.GetComponent<Aim_Behavior>().Holster.transform.position;
		// W1 expects the item's right axis to point straight down once it sits on the holster.
		item.transform.localEulerAngles = new Vector3(0, 270, 270);
		// Each owner link is set only when the item has that component; GetComponentsInChildren
		// also covers the item's own damage zone.
		if (item.GetComponent<Gun_Behavior>() != null) item.GetComponent<Gun_Behavior>().Self = player;
		if (item.GetComponent<GoBack_Behavior>() != null) item.GetComponent<GoBack_Behavior>().Player = player;
		foreach (AREA_DAMAGE a in item.GetComponentsInChildren<AREA_DAMAGE>()) a.Self = player;
		// Slot 0 is overwritten without checking what was there; later tests read this same slot
		// to see an item used up.
		player.GetComponent<Inventory>().Itens[0] = item;
		return item;
	}

	// Combat mode on, the aim button held; then the shot button held for a number of frames.
	static void AimAndShoot(int frames)
	{
		// Each test calls this at most once and sets COMBAT_SHOT itself afterwards when it needs
		// more shooting.
		Game.Press("COMBAT_TOGGLE");
		Input.SetButton("COMBAT_AIM", true);
		// One frame with aim held passes before the shot button goes down, so aiming and shooting
		// start on different frames.
		Game.Frames(1);
		// With frames = 0 the shot button stays up and Frames(0) advances nothing, leaving combat
		// on and aim held; W1, W2 and W12 use this before their own input.
		Input.SetButton("COMBAT_SHOT", frames > 0);
		Game.Frames(frames);
		// Only the shot is released; COMBAT_AIM stays pressed after return, which W1 relies on
		// when it checks the hand position.
		Input.SetButton("COMBAT_SHOT", false);
	}

	// A gun prefab (the pistol's parts) that fires or throws one projectile.
	static GameObject Launcher(GameObject projectile, bool throwable)
	{
		GameObject gun = Scene.PistolItemPrefab();
		Gun_Behavior g = gun.GetComponent<Gun_Behavior>();
		g.Projectile = true;
		g.Throwable = throwable;
		g.Projectile_Item = projectile;
		g.Capsule_Place = null;
		// The fields are set on the prefab, so every held copy inherits them; one round makes the
		// first shot also the last, which the W4 and W5 tests check through Ammo 0 or a destroyed
		// item.
		g.Ammo = 1;
		return gun;
	}

	// A projectile prefab: a small box with a rigidbody.
	static GameObject Projectile(string name)
	{
		GameObject p = Scene.Prefab(name);
		// A 0.1 cube, so a copy resting on a floor at height 0 has its center at 0.05, as the
		// boomerang test expects of its pickup.
		p.AddComponent<BoxCollider>().size = new Vector3(0.1f, 0.1f, 0.1f);
		p.AddComponent<Rigidbody>();
		return p;
	}

	// A thing of the world with a box collider and a tag.
	static GameObject Thing(string tag, Vector3 position)
	{
		// The object is named after its tag, and its default BoxCollider is a 1 m cube around the
		// position, which several tests use to place things touching or overlapping.
		GameObject t = new GameObject(tag);
		t.tag = tag;
		t.transform.position = position;
		t.AddComponent<BoxCollider>();
		return t;
	}

	[Fact]
	public void W1_Held_item_follows_the_hand_when_aiming_and_the_holster_otherwise()
	{
		Scene s = Build();
		GameObject gun = Hold(s.Player, s.PistolItem);
		Aim_Behavior aim = s.Player.GetComponent<Aim_Behavior>();
		Game.Frames(2);
		// Two frames in and not aiming, the held copy sits on the holster.
		Assert.Equal(aim.Holster.transform.position, gun.transform.position);
		Assert.Equal(Vector3.down, gun.transform.right);
		AimAndShoot(0);
		// Camera up for 30 frames raises Aim_Y above 20 while aim stays held.
		Input.SetAxis("CAMERA_AXIS_UP", 1);
		Game.Frames(30);
		// Aim_Y is in degrees; with Aim_Y = 30 the expected right axis is (0, 0.5, 0.866), forward
		// along z tilted 30 degrees up.
		double a = aim.Aim_Y * Math.PI / 180;
		Assert.True(aim.Aim_Y > 20);
		Assert.Equal(aim.Hand.transform.position, gun.transform.position);
		Assert.Equal(new Vector3(0, (float)Math.Sin(a), (float)Math.Cos(a)), gun.transform.right);
	}

	[Fact]
	public void W2_Melee_swing_plays_its_sound_sweeps_and_switches_the_hitbox_on_while_swinging()
	{
		Scene s = Build();
		GameObject bat = Scene.Prefab("Bat");
		bat.AddComponent<Item_PickUp>().Arma = true;
		bat.AddComponent<Melle_Enable>().SwingSound = bat.AddComponent<AudioSource>();
		// The hitbox is a trigger child 0.5 along the bat's x axis; its damage zone gets its Self
		// from Hold.
		BoxCollider box = Scene.Child(bat, "Hitbox", new Vector3(0.5f, 0, 0)).AddComponent<BoxCollider>();
		box.isTrigger = true;
		box.gameObject.AddComponent<AREA_DAMAGE>().DAMAGE = 1;
		GameObject item = Hold(s.Player, bat);
		AimAndShoot(0);
		// Looked up on the held copy, not the prefab, since only the copy is swung.
		BoxCollider hitbox = item.GetComponentInChildren<BoxCollider>();
		// In combat with aim held but before USE, the hitbox is off.
		Assert.False(hitbox.enabled);
		Game.Press("USE");
		Assert.True(item.GetComponent<Melle_Enable>().SwingSound.isPlaying);
		Assert.True(hitbox.enabled);
		// Mid-swing the item is turned away from forward; within a second it is back to forward
		// with the hitbox off.
		Assert.NotEqual(Vector3.forward, item.transform.right);
		Game.Seconds(1);
		Assert.False(hitbox.enabled);
		Assert.Equal(Vector3.forward, item.transform.right);
	}

	// Fires the held pistol with some rounds at the dummy 3 m ahead (within the pistol's spread); gives the dummy's life before the shot.
	static Gun_Behavior ShootDummy(Scene s, int ammo, out int life)
	{
		// 3 m straight ahead along z at the dummy's standing height.
		s.Dummy.transform.position = new Vector3(0, 0.95f, 3);
		Game.Frames(7);
		Gun_Behavior gun = Hold(s.Player, s.PistolItem).GetComponent<Gun_Behavior>();
		// Ammo is set on the held copy after Hold.
		gun.Ammo = ammo;
		life = s.Dummy.GetComponent<Player_Status>().Hit_Point;
		// The shot button is held three frames; W3 still expects one round spent, so holding fires
		// once in that span.
		AimAndShoot(3);
		return gun;
	}

	[Fact]
	public void W3_Gun_shot_spends_ammo_and_damages_a_player()
	{
		Scene s = Build();
		int life;
		Gun_Behavior gun = ShootDummy(s, 12, out life);
		// 12 rounds become 11 after three held frames: one shot, one hit point of damage.
		Assert.Equal(11, gun.Ammo);
		Assert.True(gun.Bang_Sound.isPlaying);
		Assert.Equal(life - 1, s.Dummy.GetComponent<Player_Status>().Hit_Point);
		// A clone of that prefab is parented to the dummy.
		Assert.NotNull(s.Dummy.transform.FindChild("Buraco_Player(Clone)"));
		Assert.True(s.Cam.GetComponent<Camera_Behaviour>().SHAKEM);
	}

	[Fact]
	public void W3_Gun_without_ammo_plays_the_empty_sound_and_does_not_shoot()
	{
		Scene s = Build();
		int life;
		Gun_Behavior gun = ShootDummy(s, 0, out life);
		// Zero stays zero; the count does not go below it on an empty trigger.
		Assert.Equal(0, gun.Ammo);
		Assert.True(gun.No_Ammo_Sound.isPlaying);
		Assert.False(gun.Bang_Sound.isPlaying);
		Assert.Equal(life, s.Dummy.GetComponent<Player_Status>().Hit_Point);
	}

	[Theory]
	[InlineData("EXPLOSIVE")]
	[InlineData("MINA")]
	[InlineData("GLASS")]
	[InlineData("HIDE")]
	[InlineData("LIGHT_PLUG")]
	[InlineData("WALL")]
	public void W3_Gun_shot_acts_on_what_it_hits(string tag)
	{
		PlayerLoop.Reset();
		// An unheld copy at (0, 1, 0) with no rotation and no Self; the target lies 3 m away along
		// +x.
		GameObject gun = Object.Instantiate(Scene.PistolItemPrefab(), new Vector3(0, 1, 0), Quaternion.identity);
		// Every case gives the target the same components; only the tag differs, so each assertion
		// checks that just the matching component reacts.
		GameObject t = Thing(tag, new Vector3(3, 1.05f, 0));
		Explosive_Item bomb = t.AddComponent<Explosive_Item>();
		// A delay of 100 keeps an armed bomb from exploding during the test.
		bomb.Delay = 100;
		if (tag == "MINA") t.AddComponent<Mine_Explosive>();
		GlassBehavior glass = t.AddComponent<GlassBehavior>();
		glass.Life = 8;
		HidePosition hide = t.AddComponent<HidePosition>();
		hide.Life = hide.MaxLife = 3;
		Light_Plug_Behavior plug = t.AddComponent<Light_Plug_Behavior>();
		plug.Toggle = true;
		Light lamp = Scene.Child(t, "Lamp", Vector3.zero).AddComponent<Light>();
		Rigidbody body = t.AddComponent<Rigidbody>();
		// The target's 1 m box has its bottom at 1.05 - 0.5 = 0.55, and this floor's top is 0.05 +
		// 0.5 = 0.55, so the target starts touching it.
		Scene.NewGround(new Vector3(0, 0.05f, 0), new Vector3(10, 1, 10)); // the crate rests on it
		Game.Frames(2);
		// Shooting is set directly, without input or a holder.
		gun.GetComponent<Gun_Behavior>().Shooting = true;
		Game.Frames(2);
		Assert.Equal(tag == "EXPLOSIVE" || tag == "MINA", bomb.Active);
		// A single shot takes glass from 8 to 7 and a hide spot from 3 to 2.
		Assert.Equal(tag == "GLASS" ? 7 : 8, glass.Life);
		Assert.Equal(tag == "HIDE" ? 2 : 3, hide.Life);
		Assert.Equal(tag == "LIGHT_PLUG", plug.Broken);
		Assert.Equal(tag != "LIGHT_PLUG", lamp.enabled);
		// The Lamp is the first child; a second one appears only for glass and wall hits.
		Assert.Equal(tag == "GLASS" || tag == "WALL", t.transform.childCount == 2);
		Assert.True(body.velocity.x > 0);
		Game.Seconds(0.5f);
		// Half a second later the pushed target is still at its resting height and has slid less
		// than 0.5 m.
		Assert.Equal(1.05f, t.transform.position.y, 2);
		Assert.Equal(Vector3.zero, body.velocity); // the ground's friction stopped it
		Assert.True(t.transform.position.x < 3.5f);
	}

	[Fact]
	public void W4_Projectile_gun_fires_its_loaded_projectile_with_a_force()
	{
		Scene s = Build();
		GameObject bow = Launcher(Projectile("Flecha"), false);
		// Round is a child shown while the bow is loaded; it is active a frame after Hold and
		// hidden once the shot is fired.
		bow.AddComponent<Special_Projectile_Enable>().Projectile = Scene.Child(bow, "Round", Vector3.zero);
		GameObject item = Hold(s.Player, bow);
		Game.Frames(1);
		GameObject round = item.transform.FindChild("Round").gameObject;
		Assert.True(round.activeSelf);
		AimAndShoot(1);
		Rigidbody arrow = GameObject.Find("Flecha(Clone)").GetComponent<Rigidbody>();
		// Fired along +z, the arrow leaves faster than 25 m/s, and its one round drops the gun's
		// Ammo to 0.
		Assert.True(arrow.velocity.z > 25);
		Assert.Equal(0, item.GetComponent<Gun_Behavior>().Ammo);
		Assert.False(round.activeSelf);
	}

	[Fact]
	public void W4_Projectile_gun_without_its_projectile_does_not_shoot()
	{
		Scene s = Build();
		// With a null Projectile_Item the button is held two frames, yet the one round is kept and
		// no bang plays.
		GameObject item = Hold(s.Player, Launcher(null, false));
		AimAndShoot(2);
		Assert.Equal(1, item.GetComponent<Gun_Behavior>().Ammo);
		Assert.False(item.GetComponent<Gun_Behavior>().Bang_Sound.isPlaying);
	}

	[Theory]
	[InlineData(true, false)]
	[InlineData(false, true)]
	public void W4_Arrow_hands_its_fire_or_the_bow_poison_to_its_hitbox(bool fireArrow, bool poisonedBow)
	{
		PlayerLoop.Reset();
		GameObject arrow = Projectile("Flecha");
		// Gravity is off so the arrow keeps going straight during the frames checked.
		arrow.GetComponent<Rigidbody>().useGravity = false;
		arrow.AddComponent<Flecha_Behavior>().Fire_Damage = fireArrow;
		Scene.Child(arrow, "Hitbox", Vector3.zero).AddComponent<AREA_DAMAGE>();
		GameObject bow = Launcher(arrow, false);
		Poison_Behavior poison = bow.AddComponent<Poison_Behavior>();
		poison.TYPE = 2;
		poison.Poisoned = poisonedBow;
		// The prefab variable is replaced by its instance, so the last assertion reads the copy
		// that fired, whose poison is spent after one shot.
		bow = Object.Instantiate(bow, Vector3.zero, Quaternion.identity);
		Game.Frames(1);
		bow.GetComponent<Gun_Behavior>().Shooting = true;
		Game.Frames(2);
		AREA_DAMAGE hitbox = GameObject.Find("Flecha(Clone)").GetComponentInChildren<AREA_DAMAGE>();
		Assert.Equal(fireArrow, hitbox.Fire_Damage);
		Assert.Equal(poisonedBow, hitbox.Poison_Damage);
		Assert.False(bow.GetComponent<Poison_Behavior>().Poisoned);
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void W4_Rocket_and_Projectile_Colision_act_on_impact(bool rocket)
	{
		PlayerLoop.Reset();
		// Floor top at y = 0.
		Scene.NewGround(new Vector3(0, -0.5f, 0), new Vector3(10, 1, 10));
		GameObject p = Projectile("Projetil");
		GameObject blast = Scene.Prefab("Explosao");
		if (rocket)
		{
			RPG_PROJETIL r = p.AddComponent<RPG_PROJETIL>();
			r.Explosao = blast;
			r.Boom = p.AddComponent<AudioSource>();
			r.Boom.clip = new AudioClip { length = 1 };
		}
		else
		{
			Projectile_Colision c = p.AddComponent<Projectile_Colision>();
			c.Particle_Spawn = blast;
			c.Item_Spawn = Scene.Prefab("Item");
		}
		// Dropped from y = 1, the 0.1 box falls 0.95 m, about sqrt(2 × 0.95 / 9.81) ≈ 0.44 s at
		// 9.81 m/s², so it has landed by 0.6 s.
		GameObject shot = Object.Instantiate(p, new Vector3(0, 1, 0), Quaternion.identity);
		Game.Seconds(0.6f);
		Assert.NotNull(GameObject.Find("Explosao(Clone)"));
		// Projectile_Colision also spawns the item and removes itself at once; the rocket spawns
		// only the explosion and stays while its one-second Boom plays, then is gone a second
		// later.
		Assert.Equal(rocket, GameObject.Find("Item(Clone)") == null);
		Assert.Equal(!rocket, shot == null);
		if (rocket) Assert.True(shot.GetComponent<AudioSource>().isPlaying);
		Game.Seconds(1);
		Assert.True(shot == null);
	}

	[Fact]
	public void W5_Kunai_brings_its_thrower_where_it_lands_and_the_last_one_uses_the_item_up()
	{
		Scene s = Build();
		Object.Destroy(s.Dummy);
		GameObject kunai = Projectile("Kunai");
		kunai.AddComponent<KunaiTeleport>();
		GameObject item = Hold(s.Player, Launcher(kunai, true));
		AimAndShoot(1);
		GameObject thrown = GameObject.Find("Kunai(Clone)");
		// The loop ends as soon as the player reaches z = 1, yet the assertions want it past z =
		// 5, level with the kunai to 2 decimals, so it jumps there in one frame rather than
		// walking.
		for (int i = 0; i < 90 && s.Player.transform.position.z < 1; i++) Game.Frames(1);
		Assert.True(s.Player.transform.position.z > 5);
		Assert.Equal(thrown.transform.position.z, s.Player.transform.position.z, 2);
		// item == null goes through UnityEngine.Object's overloaded ==, under which a destroyed
		// object equals null; the single round used the item up and emptied slot 0.
		Assert.True(item == null);
		Assert.True(s.Player.GetComponent<Inventory>().Itens[0] == null);
	}

	[Fact]
	public void W5_Smoke_grenade_thrown_online_lifts_its_thrower_and_gives_gravity_back()
	{
		Scene s = Build();
		GameObject smoke = Projectile("Fumaca");
		smoke.AddComponent<SmokeGranadeTeleport>();
		GameObject item = Hold(s.Player, Launcher(smoke, true));
		// A server-side NetworkIdentity with NET set sends the throw down the online path.
		item.AddComponent<NetworkIdentity>().isServer = true;
		item.GetComponent<Gun_Behavior>().NET = true;
		float y = s.Player.transform.position.y;
		AimAndShoot(1);
		Game.Seconds(0.2f);
		// Within 0.2 s the thrower is over 9 m higher with Gravity lowered to 1; 4.4 s after the
		// throw it is back to 8.
		Assert.True(s.Player.transform.position.y > y + 9);
		Assert.Equal(1, s.Player.GetComponent<Movement_Script>().Gravity);
		Game.Seconds(4.2f);
		Assert.Equal(8, s.Player.GetComponent<Movement_Script>().Gravity);
	}

	// Makes an object meat, on fire or not (Fireable_Item) and cooked to a stage (Meat_Behavior).
	static void Meat(GameObject meat, bool burning, int stage)
	{
		Fireable_Item f = meat.AddComponent<Fireable_Item>();
		f.Fire_Spawn = Scene.Prefab("Fogo");
		f.Place = meat;
		f.OnFire = burning;
		Meat_Behavior m = meat.AddComponent<Meat_Behavior>();
		// Four material slots, all left null.
		m.Cor = new Material[4];
		// Place and MeatObject are the meat itself, so fire spawned for it is parented to it.
		m.MeatObject = meat;
		m.Stage = stage;
		meat.AddComponent<MeshRenderer>();
	}

	[Fact]
	public void W5_Thrown_meat_keeps_its_fire_and_its_stage()
	{
		PlayerLoop.Reset();
		GameObject meat = Projectile("Carne");
		Meat(meat, false, 0);
		GameObject item = Launcher(meat, true);
		item.GetComponent<Gun_Behavior>().Fireable = true;
		// The prefab is unburnt at stage 0 and the launcher is burning at stage 2, so the thrown
		// copy's fire and stage must come from the launcher.
		Meat(item, true, 2);
		item = Object.Instantiate(item, Vector3.zero, Quaternion.identity);
		Game.Frames(1);
		item.GetComponent<Gun_Behavior>().Shooting = true;
		Game.Frames(2);
		GameObject thrown = GameObject.Find("Carne(Clone)");
		Assert.True(thrown.GetComponent<Fireable_Item>().OnFire);
		Assert.Equal(thrown.transform, thrown.GetComponent<Fireable_Item>().Fire.transform.parent);
		Assert.Equal(2, thrown.GetComponent<Meat_Behavior>().Stage);
	}

	[Fact]
	public void W6_Boomerang_flies_turns_back_at_a_wall_and_returns_as_a_pickup()
	{
		Scene s = Build();
		Object.Destroy(s.Dummy);
		// Wall 0.5 deep at z = 6, its near face at 5.75.
		Thing("WALL", new Vector3(0, 1, 6)).GetComponent<BoxCollider>().size = new Vector3(4, 3, 0.5f);
		GameObject boom = Scene.Prefab("Boomerang");
		boom.AddComponent<Boomerang_Behavior>().Speed = 10;
		// Kinematic, so the boomerang moves only by its own script.
		boom.AddComponent<Rigidbody>().isKinematic = true;
		GameObject edge = Scene.Child(boom, "Hitbox", Vector3.zero);
		BoxCollider box = edge.AddComponent<BoxCollider>();
		box.isTrigger = true;
		box.size = new Vector3(0.3f, 0.3f, 0.3f);
		Boomerang_Hitbox hit = edge.AddComponent<Boomerang_Hitbox>();
		hit.Parent = boom;
		hit.Tags = new string[] { "WALL" };
		hit.Pickup = Projectile("Boomerang_PickUp");
		hit.Pickup.AddComponent<PickUpDelay>().Tempo = 1;
		GameObject item = Launcher(boom, true);
		item.GetComponent<Gun_Behavior>().Boomerang = true;
		item.AddComponent<GoBack_Behavior>();
		Hold(s.Player, item);
		AimAndShoot(1);
		Boomerang_Behavior thrown = GameObject.Find("Boomerang(Clone)").GetComponent<Boomerang_Behavior>();
		Game.Seconds(0.3f);
		// Speed 10 for 0.3 s is about 3 m, past z = 2 and still flying out.
		Assert.True(thrown.Foward);
		Assert.True(thrown.transform.position.z > 2);
		Game.Seconds(0.4f);
		// By 0.7 s it has met the wall and turned back, but no pickup exists yet.
		Assert.False(thrown.Foward);
		Assert.True(GameObject.Find("Boomerang_PickUp(Clone)") == null);
		Game.Seconds(1);
		// A second later the flying copy is gone; after one more, the pickup lies at 0.05, half
		// its 0.1 height above a floor at 0.
		Assert.True(thrown == null);
		Game.Seconds(1);
		Assert.Equal(0.05f, GameObject.Find("Boomerang_PickUp(Clone)").transform.position.y, 2);
	}

	// An explosion prefab that grows (Explosion) and lights up (Explosive_Light).
	static GameObject Blast()
	{
		GameObject b = Scene.Prefab("Explosao");
		Explosion e = b.AddComponent<Explosion>();
		e.Int = 2;
		e.Time_Limit_Auto = 1;
		GameObject glow = Scene.Child(b, "Luz", Vector3.zero);
		Explosive_Light l = glow.AddComponent<Explosive_Light>();
		l.Self = b;
		l.Self_Light = glow.AddComponent<Light>();
		return b;
	}

	[Fact]
	public void W7_Active_explosive_explodes_after_its_delay_growing_shaking_and_lighting()
	{
		Scene s = Build();
		Explosive_Item bomb = Thing("EXPLOSIVE", new Vector3(0, 0.5f, 3)).AddComponent<Explosive_Item>();
		// Delay 1: nothing at 0.9 s, the explosion by 1.1 s.
		bomb.Delay = 1;
		bomb.Explosao_Hitbox = Blast();
		bomb.Active = true;
		Game.Seconds(0.9f);
		Assert.Null(GameObject.Find("Explosao(Clone)"));
		Game.Seconds(0.2f);
		GameObject blast = GameObject.Find("Explosao(Clone)");
		float size = blast.transform.localScale.x;
		Game.Frames(10);
		Assert.True(blast.transform.localScale.x > size);
		// Light range tracks scale at 50 times the x scale, e.g. 20 for a scale of 0.4.
		Assert.Equal(blast.transform.localScale.x * 50, blast.GetComponentInChildren<Light>().range, 3);
		Assert.True(s.Cam.GetComponent<Camera_Behaviour>().SHAKEH);
		Game.Seconds(1);
		// Both the bomb and its explosion are gone a second later.
		Assert.True(bomb == null);
		Assert.True(blast == null);
	}

	[Fact]
	public void W7_Explosive_drink_explodes_3_s_after_it_is_set_off()
	{
		PlayerLoop.Reset();
		Bebida_Explosivo drink = new GameObject("Bebida").AddComponent<Bebida_Explosivo>();
		drink.Explosive = Scene.Prefab("Explosao");
		// A second passes before arming, so the 3 s count runs from activation: nothing 2.9 s
		// after it, the blast by 3.1 s, and the drink removed.
		Game.Seconds(1);
		drink.Active = true;
		Game.Seconds(2.9f);
		Assert.Null(GameObject.Find("Explosao(Clone)"));
		Game.Seconds(0.2f);
		Assert.NotNull(GameObject.Find("Explosao(Clone)"));
		Assert.True(drink == null);
	}

	// The extinguisher as held (Item_PickUp.ArmaTipo2): its spray is a trigger ahead of it (Extintor_Colider).
	static GameObject Extinguisher()
	{
		GameObject ext = Scene.Prefab("Extintor");
		ext.AddComponent<Item_PickUp>().ArmaTipo2 = true;
		ext.AddComponent<OnlineShooting>().Enable = true;
		Extintor_Behavior e = ext.AddComponent<Extintor_Behavior>();
		e.Ammo = 100;
		e.Shot_Sound = ext.AddComponent<AudioSource>();
		e.NoAmmo_Sound = ext.AddComponent<AudioSource>();
		e.Fumaca = ext.AddComponent<ParticleSystem>();
		e.FumacaGrossa = Scene.Child(ext, "Fumaca", Vector3.zero).AddComponent<ParticleSystem>();
		// The spray trigger is centered 1 m along the item's x axis and 1.5 m long on it; Col and
		// Trig share it.
		GameObject spray = Scene.Child(ext, "Spray", new Vector3(1, 0, 0));
		BoxCollider box = spray.AddComponent<BoxCollider>();
		box.isTrigger = true;
		box.size = new Vector3(1.5f, 1, 1);
		e.Col = e.Trig = box;
		spray.AddComponent<Extintor_Colider>().SelfCol = box;
		return ext;
	}

	[Fact]
	public void W8_Extinguisher_spray_puts_out_a_burning_player_after_2_s()
	{
		Scene s = Build();
		// 1.8 m ahead, near the spray's far end at 1 + 0.75 = 1.75 m.
		s.Dummy.transform.position = new Vector3(0, 0.95f, 1.8f);
		Extintor_Behavior held = Hold(s.Player, Extinguisher()).GetComponent<Extintor_Behavior>();
		Player_Status dummy = s.Dummy.GetComponent<Player_Status>();
		dummy.OnFire = true;
		// The light is added to the held copy only, after Hold.
		held.Luz = held.gameObject.AddComponent<Light>();
		held.Fumaca.startLifetime = 1;
		// 90 frames of spraying are not yet enough; 40 more, still holding, put the fire out.
		AimAndShoot(90);
		Assert.True(dummy.OnFire);
		Assert.True(held.Shot_Sound.isPlaying);
		Assert.True(held.Ammo < 100);
		Input.SetButton("COMBAT_SHOT", true);
		Game.Frames(40);
		Assert.False(dummy.OnFire);
		Assert.True(held.Luz.enabled);
		Input.SetButton("COMBAT_SHOT", false);
		// Released, the light and smoke both stop within one smoke lifetime of 1 s and start again
		// within two frames of pressing.
		Game.Seconds(held.Fumaca.startLifetime);
		Assert.False(held.Luz.enabled || held.Fumaca.isPlaying);
		Input.SetButton("COMBAT_SHOT", true);
		Game.Frames(2);
		Assert.True(held.Luz.enabled && held.Fumaca.isPlaying);
	}

	[Fact]
	public void W8_Extinguisher_without_its_smoke_sprays_and_runs_dry()
	{
		PlayerLoop.Reset();
		GameObject prefab = Extinguisher();
		// With no Fumaca, spraying still works through FumacaGrossa, the sound and the collider.
		prefab.GetComponent<Extintor_Behavior>().Fumaca = null;
		Extintor_Behavior e = Object.Instantiate(prefab, Vector3.zero, Quaternion.identity).GetComponent<Extintor_Behavior>();
		Game.Frames(1);
		e.Shooting = true;
		Game.Frames(1);
		Assert.True(e.Ammo < 100 && e.FumacaGrossa.isPlaying && e.Shot_Sound.isPlaying && e.Col.enabled);
		e.Ammo = 0;
		// Shooting is set again for the frame checked with no ammo.
		e.Shooting = true;
		Game.Frames(1);
		Assert.True(e.NoAmmo_Sound.isPlaying && !e.Shot_Sound.isPlaying && !e.Col.enabled);
	}

	[Theory]
	[InlineData("LIGHT_PLUG")]
	[InlineData("HIDE")]
	[InlineData("EXPLOSIVE")]
	[InlineData("Player")]
	public void W8_Repair_tool_repairs_lamps_and_hide_spots_arms_explosives_and_burns_players(string tag)
	{
		PlayerLoop.Reset();
		Scene.NewCam();
		// Every target carries a plug, a hide spot and a bomb; only its tag decides what the tool
		// does.
		GameObject t = tag == "Player" ? Scene.NewPlayer("Dummy", new Vector3(0, 0.95f, 0)) : Thing(tag, Vector3.zero);
		Light_Plug_Behavior plug = t.AddComponent<Light_Plug_Behavior>();
		plug.Broken = true;
		HidePosition hide = t.AddComponent<HidePosition>();
		hide.Life = 1;
		hide.MaxLife = 3;
		Explosive_Item bomb = t.AddComponent<Explosive_Item>();
		bomb.Delay = 100;
		GameObject tool = new GameObject("Repair_Tool");
		// The tool's 1 m trigger at z = 0.6 overlaps a 1 m box at the origin.
		tool.transform.position = new Vector3(0, 0.5f, 0.6f);
		BoxCollider box = tool.AddComponent<BoxCollider>();
		box.isTrigger = true;
		Repair_Tool_Colloder repair = tool.AddComponent<Repair_Tool_Colloder>();
		repair.SelfCol = box;
		repair.Fire_Player = Scene.Prefab("Fogo");
		// After 3.1 s a plug is fixed, a hide spot goes from 1 to 2, a bomb is armed, or a player
		// burns with a Fogo clone as its Fire; the other components stay as set.
		Game.Seconds(3.1f);
		Assert.Equal(tag != "LIGHT_PLUG", plug.Broken);
		Assert.Equal(tag == "HIDE" ? 2 : 1, hide.Life);
		Assert.Equal(tag == "EXPLOSIVE", bomb.Active);
		if (tag == "Player") Assert.True(t.GetComponent<Player_Status>().OnFire);
		if (tag == "Player") Assert.Equal("Fogo(Clone)", t.GetComponent<Player_Status>().Fire.name);
	}

	// The mine of the traps: its laser (Mine_ITem) and its charge (Mine_Explosive on an Explosive_Item).
	static GameObject Mine()
	{
		GameObject mine = Scene.Prefab("Mina");
		mine.tag = "MINA";
		mine.AddComponent<BoxCollider>().size = new Vector3(0.4f, 0.1f, 0.4f);
		Mine_ITem laser = mine.AddComponent<Mine_ITem>();
		laser.Laser_Linha = mine.AddComponent<LineRenderer>();
		laser.Position = Scene.Child(mine, "Laser", new Vector3(0, 0.1f, 0));
		// The Laser child is 0.1 m up and turned 180 degrees about y; Tamanho 3 gives the 3 m line
		// W9 checks.
		laser.Position.transform.localEulerAngles = new Vector3(0, 180, 0);
		laser.Tamanho = 3;
		mine.AddComponent<Mine_Explosive>();
		Explosive_Item charge = mine.AddComponent<Explosive_Item>();
		// Half a second from arming to explosion.
		charge.Delay = 0.5f;
		charge.Explosao_Hitbox = Scene.Prefab("Explosao");
		return mine;
	}

	// A trap item that places a mine (Trap_Place), held as a trap (Item_PickUp.Trap).
	static GameObject Trap()
	{
		GameObject trap = Scene.Prefab("Trap");
		trap.AddComponent<Item_PickUp>().Trap = true;
		trap.AddComponent<OnlineShooting>().Enable = true;
		trap.AddComponent<Trap_Place>().Trap_Object = Mine();
		return trap;
	}

	[Fact]
	public void W9_Trap_is_put_on_the_ground_below_uses_up_the_item_and_draws_its_laser()
	{
		Scene s = Build();
		GameObject item = Hold(s.Player, Trap());
		AimAndShoot(2);
		GameObject mine = GameObject.Find("Mina(Clone)");
		// The mine lands on the floor below the held trap, at height 0.3.
		Assert.Equal(0.3f, mine.transform.position.y, 3);
		Assert.True(item == null);
		LineRenderer laser = mine.GetComponent<LineRenderer>();
		// The line starts at the Laser child and is 3 m long.
		Assert.Equal(mine.transform.FindChild("Laser").position, laser.GetPosition(0));
		Assert.Equal(3, (laser.GetPosition(0) - laser.GetPosition(1)).magnitude, 3);
	}

	[Fact]
	public void W9_Trap_with_nothing_below_is_not_placed()
	{
		PlayerLoop.Reset();
		// No floor in this test, so there is nothing under the trap.
		Trap_Place trap = Object.Instantiate(Trap(), new Vector3(0, 1, 0), Quaternion.identity).GetComponent<Trap_Place>();
		trap.Shooting = true;
		Game.Frames(2);
		Assert.Null(GameObject.Find("Mina(Clone)"));
		Assert.False(trap == null);
		// Spawn stays false and the trap item is kept.
		Assert.False(trap.Spawn);
	}

	[Fact]
	public void W9_Mine_set_off_by_a_damage_zone_explodes()
	{
		PlayerLoop.Reset();
		GameObject mine = Object.Instantiate(Mine(), Vector3.zero, Quaternion.identity);
		Game.Frames(1);
		// A damage zone's 1 m trigger at the origin overlaps the mine.
		BoxCollider zone = new GameObject("Zone").AddComponent<BoxCollider>();
		zone.isTrigger = true;
		zone.gameObject.AddComponent<AREA_DAMAGE>();
		// Armed by 0.4 s but not yet exploded; the 0.5 s delay puts the blast before 0.6 s, and
		// the mine is gone a second later.
		Game.Seconds(0.4f);
		Assert.True(mine.GetComponent<Explosive_Item>().Active);
		Assert.Null(GameObject.Find("Explosao(Clone)"));
		Game.Seconds(0.2f);
		Assert.NotNull(GameObject.Find("Explosao(Clone)"));
		Game.Seconds(1);
		Assert.True(mine == null);
	}

	[Fact]
	public void W10_Mounted_gun_fires_heats_overheats_and_cools()
	{
		PlayerLoop.Reset();
		GameObject stand = new GameObject("Metralhadora");
		MountedGun m = stand.AddComponent<MountedGun>();
		m.Type = 1;
		m.MinRotation = m.ZedMinRotation = -90;
		m.MaxRotation = m.ZedMaxRotation = 90;
		m.Smoke = stand.AddComponent<ParticleSystem>();
		m.Gun = Object.Instantiate(Scene.PistolItemPrefab(), Vector3.zero, Quaternion.identity);
		m.Gun.transform.parent = stand.transform;
		// The pistol instance is both Gun and Cano, so the barrel color read below comes from the
		// gun's renderer.
		m.Cano = m.Gun;
		m.Gun.AddComponent<MeshRenderer>();
		Gun_Behavior gun = m.Gun.GetComponent<Gun_Behavior>();
		gun.Ammo = 100;
		m.Shooting = true;
		Game.Frames(2);
		// Two frames of Shooting spend one round, 100 to 99.
		Assert.Equal(99, gun.Ammo);
		Game.Seconds(3);
		float red = m.Cano.GetComponent<Renderer>().material.color.r;
		// 3 s of firing bring Heat above 40 and the barrel nearly fully red.
		Assert.True(m.Heat > 40 && red > 0.9f);
		Game.Seconds(4);
		// By 7 s it has overheated: Delay set, Shooting cleared, smoke playing.
		Assert.True(m.Delay);
		Assert.False(m.Shooting);
		Assert.True(m.Smoke.isPlaying);
		int ammo = gun.Ammo;
		// 5 s of cooling clear Delay and drop Heat below 60; with Shooting cleared, no rounds were
		// spent meanwhile.
		Game.Seconds(5);
		Assert.False(m.Delay);
		Assert.True(m.Heat < 60);
		Assert.Equal(ammo, gun.Ammo);
		// One smoke lifetime later the smoke has stopped; 7 more seconds of firing overheat it
		// again.
		Game.Seconds(m.Smoke.startLifetime);
		Assert.False(m.Smoke.isPlaying);
		m.Shooting = true;
		Game.Seconds(7);
		Assert.True(m.Delay && m.Smoke.isPlaying);
	}

	[Fact]
	public void W10_Mounted_gun_with_a_seat_lets_go_of_a_player_no_longer_mounted()
	{
		PlayerLoop.Reset();
		MountedGun m = new GameObject("Metralhadora").AddComponent<MountedGun>();
		m.Gun = Scene.Child(m.gameObject, "Cano", Vector3.zero);
		m.Smoke = m.gameObject.AddComponent<ParticleSystem>();
		m.Place = Scene.Child(m.gameObject, "Place", new Vector3(0, 0, -1));
		m.Person = Game.Alone();
		m.Ocupied = true;
		// Console.Error is swapped for a buffer for two frames and restored in finally even if a
		// frame throws; the buffer must stay empty.
		TextWriter stderr = Console.Error;
		StringWriter errors = new StringWriter();
		Console.SetError(errors);
		try { Game.Frames(2); } finally { Console.SetError(stderr); }
		Assert.Equal("", errors.ToString());
		Assert.False(m.Ocupied);
		Assert.Null(m.Person);
	}

	[Fact]
	public void W11_Axe_hits_wear_the_cut_place_down_then_the_tree_falls_and_its_leaves_fade()
	{
		PlayerLoop.Reset();
		Scene.NewGround(new Vector3(0, -0.5f, 0), new Vector3(20, 1, 20));
		GameObject tree = new GameObject("Arvore");
		Tree_Behavior t = tree.AddComponent<Tree_Behavior>();
		t.Tronco = Scene.Child(tree, "Tronco", new Vector3(0, 3, 0));
		Rigidbody trunk = t.Tronco.AddComponent<Rigidbody>();
		// The trunk is held in place until the tree falls.
		trunk.isKinematic = true;
		trunk.useGravity = false;
		t.Folhagem = new GameObject[2];
		for (int i = 0; i < 2; i++)
		{
			t.Folhagem[i] = Scene.Child(tree, "Folha", new Vector3(i, 5, 0));
			t.Folhagem[i].AddComponent<BoxCollider>();
			t.Folhagem[i].AddComponent<Rigidbody>().isKinematic = true;
			// Each leaf shrinks away down to Size_Limit 0.2 and spawns one WOOD-tagged piece when
			// destroyed, two in all.
			t.Folhagem[i].AddComponent<Destroy_Effect>().Size_Limit = 0.2f;
			Spawn_On_Destroy spawn = t.Folhagem[i].AddComponent<Spawn_On_Destroy>();
			spawn.Spawn = new GameObject[] { Scene.Prefab("Madeira") };
			spawn.Spawn[0].tag = "WOOD";
			spawn.Quantidade = 1;
		}
		GameObject cut = Thing("TREE_CUT", new Vector3(0, 1, 0));
		Tree_CutPlace place = cut.AddComponent<Tree_CutPlace>();
		place.Tree = tree;
		GameObject axe = new GameObject("Machado");
		// 0.8 m from the cut place, so the two 1 m boxes overlap.
		axe.transform.position = new Vector3(0, 1, 0.8f);
		BoxCollider blade = axe.AddComponent<BoxCollider>();
		blade.isTrigger = true;
		// The blade starts disabled, so the hit comes from switching it on after the first frame.
		blade.enabled = false;
		axe.AddComponent<Tree_Cut_Weapon>().Damage_Tree = 60;
		Game.Frames(1);
		blade.enabled = true;
		Game.Frames(2);
		blade.enabled = false;
		Game.Frames(2);
		// Two enabled frames take 60 once: Life ends at 40, so it started at 100; the cut place
		// also shrinks.
		Assert.Equal(40, place.Life);
		Assert.True(cut.transform.localScale.x < 1);
		blade.enabled = true;
		Game.Frames(3);
		// Enabled again, a second 60 destroys the cut place and hands the trunk to physics.
		Assert.True(cut == null);
		Assert.False(trunk.isKinematic);
		Assert.True(trunk.useGravity);
		Game.Seconds(1);
		Assert.True(t.Tronco.transform.position.y < 3);
		Assert.True(t.Folhagem[0].transform.position.y < 5);
		Game.Seconds(8);
		// 8 s later both leaves are gone and each left one piece of wood.
		Assert.True(t.Folhagem[0] == null && t.Folhagem[1] == null);
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("WOOD").Length);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void W12_Item_set_on_fire_gets_a_fire_at_its_place_and_a_special_one_bursts(bool special)
	{
		PlayerLoop.Reset();
		GameObject crate = Thing("FLAMEABLE", Vector3.zero);
		Fireable_Item f = crate.AddComponent<Fireable_Item>();
		f.SpecialFire = special;
		f.Fire_Spawn = Scene.Prefab("Fogo");
		// Place is 0.5 m above the crate.
		f.Place = Scene.Child(crate, "Place", new Vector3(0, 0.5f, 0));
		Game.Frames(1);
		BoxCollider zone = new GameObject("Fire_Zone").AddComponent<BoxCollider>();
		zone.isTrigger = true;
		// A fire damage zone at the origin overlaps the crate.
		zone.gameObject.AddComponent<AREA_DAMAGE>().Fire_Damage = true;
		Game.Frames(3);
		GameObject fire = GameObject.Find("Fogo(Clone)");
		// Normal fire sits at the Place (y = 0.5) as the crate's child; special fire appears at y
		// = 1.5 with no parent and the crate destroyed.
		Assert.Equal(special ? 1.5f : 0.5f, fire.transform.position.y, 3);
		Assert.Equal(special, crate == null);
		Assert.Equal(special ? null : crate.transform, fire.transform.parent);
	}

	[Fact]
	public void W12_Poisoned_food_poisons_who_eats_it()
	{
		Scene s = Build();
		GameObject food = Scene.Prefab("Comida");
		food.AddComponent<Item_PickUp>().H_Pack = true;
		Health_Recovery h = food.AddComponent<Health_Recovery>();
		h.Recovery_Value = 1;
		h.Som = food.AddComponent<AudioSource>();
		Poison_Behavior poison = food.AddComponent<Poison_Behavior>();
		poison.TYPE = 1;
		poison.Poisoned = true;
		poison.Poison = Scene.Prefab("Veneno");
		GameObject item = Hold(s.Player, food);
		Game.Frames(1);
		// One frame after Hold, Health_Recovery shows the poison from Poison_Behavior.
		Assert.True(item.GetComponent<Health_Recovery>().Poisoned);
		AimAndShoot(0);
		// USE with combat on and aim held eats it: the player is poisoned, its bubbles a Veneno
		// clone, and slot 0 emptied.
		Game.Press("USE");
		Player_Status status = s.Player.GetComponent<Player_Status>();
		Assert.True(status.Poisoned);
		Assert.Equal("Veneno(Clone)", status.Poison_Boubles.name);
		Assert.True(s.Player.GetComponent<Inventory>().Itens[0] == null);
	}

	[Fact]
	public void W12_Syringe_makes_its_aiming_holder_the_Self_of_its_zone()
	{
		Scene s = Build();
		GameObject syringe = new GameObject("Seringa");
		// A child of the player, not placed by Hold.
		syringe.transform.parent = s.Player.transform;
		AREA_DAMAGE zone = syringe.AddComponent<AREA_DAMAGE>();
		syringe.AddComponent<Seringa_Self>();
		Game.Frames(2);
		// Two frames without aiming leave Self unset; aiming sets it to the player.
		Assert.Null(zone.Self);
		AimAndShoot(0);
		Assert.Equal(s.Player, zone.Self);
	}

	[Fact]
	public void W12_Gasoline_lays_its_trail_until_it_is_empty()
	{
		PlayerLoop.Reset();
		LayGasoline can = new GameObject("Galao").AddComponent<LayGasoline>();
		can.Gasoline = Scene.Prefab("Gasolina");
		can.Gasoline.tag = "GAS";
		can.Quantidade = 3;
		// The can moves 0.1 m a frame for 30 frames, 2.9 m in all, yet Quantidade 3 caps the trail
		// at three pieces at different places, and Vazio is then set.
		for (int i = 0; i < 30; i++)
		{
			can.transform.position = new Vector3(0, 0, i * 0.1f);
			Game.Frames(1);
		}
		GameObject[] trail = GameObject.FindGameObjectsWithTag("GAS");
		Assert.Equal(3, trail.Length);
		Assert.NotEqual(trail[0].transform.position, trail[2].transform.position);
		Assert.True(can.Vazio);
	}

	[Fact]
	public void W13_Thrown_item_hurts_the_player_it_hits()
	{
		Scene s = Build();
		// Seven frames pass before Hold, as in ShootDummy.
		Game.Frames(7);
		Hold(s.Player, s.PistolItem);
		Player_Status dummy = s.Dummy.GetComponent<Player_Status>();
		int life = dummy.Hit_Point;
		AimAndShoot(0);
		// Dropping while aiming throws the pistol as its pickup, with Throw_Damage active in
		// flight.
		Game.Press("INV_DROP");
		Throw_Damage thrown = GameObject.Find("Pistol_PickUp(Clone)").GetComponent<Throw_Damage>();
		Assert.True(thrown.Active);
		Game.Seconds(0.5f);
		// It costs the dummy one hit point, leaves blood and goes inactive.
		Assert.Equal(life - 1, dummy.Hit_Point);
		Assert.NotNull(GameObject.Find("Sangue(Clone)"));
		Assert.False(thrown.Active);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void W13_Empty_ammo_box_goes_away_but_a_thrown_item_stays(bool throwable)
	{
		PlayerLoop.Reset();
		GameObject box = new GameObject("Balas");
		box.AddComponent<Ammo_Behavior>().Ammo = 1;
		if (throwable) box.AddComponent<Throw_Damage>();
		Game.Frames(2);
		Assert.False(box == null);
		// Ammo 0 destroys the box within one frame, except when a Throw_Damage is on it.
		box.GetComponent<Ammo_Behavior>().Ammo = 0;
		Game.Frames(1);
		Assert.Equal(!throwable, box == null);
	}

	[Fact]
	public void W13_Throwable_respawn_sets_off_its_blast_when_used()
	{
		Scene s = Build();
		// The pile stands 0.9 m in front of the player.
		GameObject pile = Thing("THROW", new Vector3(0, 0.95f, 0.9f));
		pile.AddComponent<Throwable_Item_Respawn>().Explosao_Hitbox = Scene.Prefab("Granada");
		Game.Frames(8);
		Game.Press("USE");
		Game.Frames(1);
		// The grenade appears 1 m above the pile, at 0.95 + 1 = 1.95, and the pile is removed.
		Assert.Equal(1.95f, GameObject.Find("Granada(Clone)").transform.position.y, 3);
		Assert.True(pile == null);
	}

	// On a client's copy of a networked object (its NetworkIdentity a client's) the server alone makes, spawns and destroys.
	[Theory]
	[InlineData("explosive")]
	[InlineData("gasoline")]
	[InlineData("throwable")]
	public void W7_W12_W13_Explosive_gasoline_and_throwable_spawn_nothing_on_a_clients_copy(string kind)
	{
		PlayerLoop.Reset();
		GameObject t = Thing(kind, Vector3.zero);
		t.AddComponent<NetworkIdentity>().isClient = true;
		GameObject made = Scene.Prefab("Made");
		if (kind == "explosive")
		{
			Explosive_Item bomb = t.AddComponent<Explosive_Item>();
			bomb.Explosao_Hitbox = made;
			// The bomb is armed with NET set, so it takes the networked path.
			bomb.NET = bomb.Active = true;
		}
		else if (kind == "gasoline")
		{
			LayGasoline can = t.AddComponent<LayGasoline>();
			can.Gasoline = made;
			can.Quantidade = 3;
		}
		else
		{
			Throwable_Item_Respawn pile = t.AddComponent<Throwable_Item_Respawn>();
			pile.Explosao_Hitbox = made;
			pile.Active = true;
		}
		// Half a second passes with no copy of Made spawned and the object itself kept.
		Game.Seconds(0.5f);
		Assert.Null(GameObject.Find("Made(Clone)"));
		Assert.False(t == null);
	}

	[Fact]
	public void W13_Shell_plays_its_sound_on_hitting_the_floor()
	{
		PlayerLoop.Reset();
		Scene.NewGround(new Vector3(0, -0.5f, 0), new Vector3(10, 1, 10));
		// The pistol prefab's Capsule, dropped from 1 m onto a floor topped at 0.
		GameObject shell = Object.Instantiate(Scene.PistolItemPrefab().GetComponent<Gun_Behavior>().Capsule, Vector3.up, Quaternion.identity);
		AudioSource sound = shell.GetComponent<Shell_Sound_Effects>().Som[0];
		// Silent at 0.3 s and playing at 0.6 s, so the floor hit falls between; the sound plays at
		// volume 0.8.
		Game.Seconds(0.3f);
		Assert.False(sound.isPlaying);
		Game.Seconds(0.3f);
		Assert.True(sound.isPlaying);
		Assert.Equal(0.8f, sound.volume);
	}

	[Fact]
	public void W14_Decal_is_left_where_its_rays_hit()
	{
		PlayerLoop.Reset();
		Scene.NewGround(new Vector3(0, -0.5f, 0), new Vector3(10, 1, 10));
		// Default 1 m box at z = 2, its near face at z = 1.5.
		Thing("WALL", new Vector3(0, 1, 2));
		GameObject blood = new GameObject("Sangue");
		blood.transform.position = Vector3.up;
		blood.AddComponent<LeaveDecal>().Decal = Scene.Prefab("Mancha");
		blood.GetComponent<LeaveDecal>().Decal.tag = "DECAL";
		// One decal where the downward ray meets the floor at (0, 0, 0) and one on the wall at (0,
		// 1, 1.5); the array order is taken as spawn order.
		Game.Frames(3);
		GameObject[] decals = GameObject.FindGameObjectsWithTag("DECAL");
		Assert.Equal(2, decals.Length);
		Assert.Equal(Vector3.zero, decals[0].transform.position);
		Assert.Equal(new Vector3(0, 1, 1.5f), decals[1].transform.position);
	}

	[Fact]
	public void W14_Egg_leaves_its_decal_on_what_it_hits_and_goes()
	{
		PlayerLoop.Reset();
		// Wall near face at z = 0.4, which the egg's trigger overlaps.
		GameObject wall = Thing("WALL", new Vector3(0, 1, 0.9f));
		GameObject egg = new GameObject("Ovo");
		egg.transform.position = Vector3.up;
		egg.AddComponent<BoxCollider>().isTrigger = true;
		egg.AddComponent<Egg_Decal>().BulletHole = Scene.Prefab("Mancha");
		Game.Frames(2);
		Transform decal = wall.transform.FindChild("Mancha(Clone)");
		// The decal is parented to the wall at its face, (0, 1, 0.4); the egg is removed within
		// 0.5 s.
		Assert.Equal(new Vector3(0, 1, 0.4f), decal.position);
		Game.Seconds(0.5f);
		Assert.True(egg == null);
	}

	[Fact]
	public void W14_Chainsaw_scrolls_its_texture()
	{
		PlayerLoop.Reset();
		Chainsaw_Texture saw = new GameObject("Motosserra").AddComponent<Chainsaw_Texture>();
		saw.Material = new Material();
		Game.Frames(6);
		// Six frames give an x offset of 5, 1 per frame in all frames but one.
		Assert.Equal(5, saw.Material.mainTextureOffset.x, 3);
	}

	[Theory]
	[InlineData("gun", true)]
	[InlineData("extinguisher", true)]
	[InlineData("trap", true)]
	[InlineData("gun", false)]
	public void W15_OnlineShooting_passes_a_shot_on_to_the_item_when_enabled(string kind, bool enabled)
	{
		PlayerLoop.Reset();
		Scene.NewGround(new Vector3(0, -0.5f, 0), new Vector3(10, 1, 10));
		GameObject prefab = kind == "gun" ? Scene.PistolItemPrefab() : kind == "trap" ? Trap() : Extinguisher();
		GameObject item = Object.Instantiate(prefab, Vector3.up, Quaternion.identity);
		// Enable is set on the copy before its first frame.
		item.GetComponent<OnlineShooting>().Enable = enabled;
		Game.Frames(1);
		item.GetComponent<OnlineShooting>().Shooting = true;
		Game.Frames(2);
		// With Enable off the gun keeps all 12 rounds; with it on one is spent, the extinguisher
		// sprays and the trap lays a mine on the floor.
		if (kind == "gun") Assert.Equal(enabled ? 11 : 12, item.GetComponent<Gun_Behavior>().Ammo);
		if (kind == "extinguisher") Assert.True(item.GetComponent<Extintor_Behavior>().Ammo < 100);
		if (kind == "trap") Assert.NotNull(GameObject.Find("Mina(Clone)"));
	}

	[Fact]
	public void W15_Online_item_is_the_target_of_its_transform_child()
	{
		PlayerLoop.Reset();
		GameObject item = new GameObject("Item");
		NetworkTransformChild sync = item.AddComponent<NetworkTransformChild>();
		item.AddComponent<Online_Item>();
		Game.Frames(1);
		// Online_Item points the transform child's target at its own transform within one frame.
		Assert.Equal(item.transform, sync.target);
	}

	[Fact]
	public void W15_Arrow_points_the_camera_at_a_living_rival()
	{
		PlayerLoop.Reset();
		GameObject cam = Scene.NewCam();
		Scene.NewGround(new Vector3(0, -0.5f, 0), new Vector3(40, 1, 40));
		GameObject[] p = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			// Players at (0, 0.95, 0), (4, 0.95, 3) and (8, 0.95, 6); P0 is the local player.
			p[i] = Scene.NewPlayer("P" + i, new Vector3(i * 4, 0.95f, i * 3));
			p[i].AddComponent<NetworkIdentity>().isLocalPlayer = i == 0;
			Online_Player online = p[i].AddComponent<Online_Player>();
			online.NET = true;
			online.Playing = true;
		}
		ArrowRotation arrow = cam.AddComponent<ArrowRotation>();
		arrow.ENABLE = true;
		arrow.Arrow = Scene.Child(cam, "Arrow", Vector3.zero);
		Game.Frames(10);
		// P2 drops to 0 life, leaving P1 the only living rival.
		p[2].GetComponent<Player_Status>().Hit_Point = 0;
		Game.Frames(2);
		Assert.Equal(p[0], arrow.Self);
		Assert.Equal(p[1], arrow.Target);
		// P0 minus P1 is (-4, 0, -3), length 5, so Arrow's forward should be (-0.8, 0, -0.6).
		Assert.Equal((p[0].transform.position - p[1].transform.position).normalized, arrow.Arrow.transform.forward);
	}

	[Fact]
	public void W15_Debug_auto_shot_keeps_a_gun_firing()
	{
		PlayerLoop.Reset();
		GameObject prefab = Scene.PistolItemPrefab();
		// The tag is set on the prefab's capsule so spawned shells can be counted.
		prefab.GetComponent<Gun_Behavior>().Capsule.tag = "SHELL";
		GameObject gun = Object.Instantiate(prefab, Vector3.up, Quaternion.identity);
		gun.GetComponent<Gun_Behavior>().Ammo = 0;
		gun.AddComponent<Debug_Auto_Shot>().Delay = 0.5f;
		Game.Seconds(1.1f);
		// Delay 0.5 over 1.1 s gives two shots, near 0.5 s and 1.0 s, each leaving a shell, while
		// Ammo stays 0.
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("SHELL").Length);
		Assert.Equal(0, gun.GetComponent<Gun_Behavior>().Ammo);
	}
}
