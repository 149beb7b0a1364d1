/*
 * Tests for the game's world zones and objects. Each test starts with PlayerLoop.Reset, builds a
 * small scene with the Game and Scene helpers, runs it forward with Game.Frames or Game.Seconds,
 * then checks component fields, transforms and how many tagged objects exist. Spawned prefabs get
 * their own tags (BOOM, SPLASH, SHARDS, PUDDLE, WINE, LOOT) so Count can check how many copies
 * exist. The helpers World, Effect, Pool, Elevator and Button build the shared fixtures.
 * AssertOpenAt holds the elevator tests' idea of a cab stopped with its doors open.
 */
using UnityEngine;
using Xunit;

// The world's zones and objects (O5 to O15), each in a small scene built as the game's scene and prefabs hold it.
public class WorldTests
{
	// The camera, the ground (top at y = 0) and a player standing at the origin; its life is full after the start delay.
	static GameObject World()
	{
		GameObject p = Game.Alone();
		// Ten frames run before the caller moves the player, so every test that uses this helper
		// moves the player into a zone from that settled state.
		Game.Frames(10);
		return p;
	}

	// A shrinking effect prefab (fire, bubbles, stars, ...), as the game's effects are.
	static GameObject Effect(string name)
	{
		GameObject e = Scene.Prefab(name);
		e.AddComponent<ParticleSystem>();
		// The effect is a Destroy_Effect like those O13 tests. The zones hand these prefabs to the
		// player, and the tests then check that the player's effect fields are parented to the
		// player.
		e.AddComponent<Destroy_Effect>().Size_Limit = 0.1f;
		return e;
	}

	/// <summary>
	/// FindGameObjectsWithTag returns only active objects. Tests expect 0 before anything spawns,
	/// so the tagged prefab itself is not counted and a count of 1 means one live copy.
	/// </summary>
	static int Count(string tag) { return GameObject.FindGameObjectsWithTag(tag).Length; }

	[Theory]
	[InlineData("hurt")]
	[InlineData("fire")]
	[InlineData("poison")]
	[InlineData("ice")]
	public void O5_Damage_zone_hurts_burns_poisons_or_freezes_a_player(string kind)
	{
		PlayerLoop.Reset();
		GameObject p = World();
		Player_Status status = p.GetComponent<Player_Status>();
		// The tag is the kind in upper case (HURT, FIRE, POISON, ICE), matching the damage flag
		// set below. The 2-unit box at x = 5 spans x 4 to 6 and y 0 to 2.
		AREA_DAMAGE zone = Game.Box(kind.ToUpper(), new Vector3(5, 1, 0), new Vector3(2, 2, 2), true).AddComponent<AREA_DAMAGE>();
		zone.DAMAGE = 2;
		zone.Sangue = kind == "hurt" ? Scene.EffectPrefab("Sangue", 1) : null;
		zone.Fire_Damage = kind == "fire";
		zone.Poison_Damage = kind == "poison";
		zone.Ice_Damage = kind == "ice";
		zone.Fire = Effect("Fire");
		zone.Poison = Effect("Poison");
		zone.Ice = Effect("Ice");
		// At (5, 0.95, 0) the player stands inside the box's span, so it enters the zone during
		// the next frames.
		p.transform.position = new Vector3(5, 0.95f, 0);
		Game.Frames(3);
		Assert.True(status.Damage);
		// Players the stun tests leave untouched read 8. A hurt zone with DAMAGE 2 is expected to
		// leave 6. Fire, poison and ice zones are expected to set only their status within these
		// three frames, so life stays at 8.
		Assert.Equal(kind == "hurt" ? 6 : 8, status.Hit_Point);
		Assert.Equal(kind == "fire", status.OnFire);
		Assert.Equal(kind == "poison", status.Poisoned);
		Assert.Equal(kind == "ice", status.Frozen);
		GameObject effect = kind == "fire" ? status.Fire : kind == "poison" ? status.Poison_Boubles : kind == "ice" ? status.IceEffect : null;
		// Only the three status kinds give the player an effect object. For a hurt zone effect is
		// null, so there is nothing to check.
		if (effect != null) Assert.Same(p.transform, effect.transform.parent);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void O5_Damage_zone_breaks_a_lamp_and_sets_off_a_mine_unless_it_is_ice(bool ice)
	{
		PlayerLoop.Reset();
		Scene.NewCam();
		GameObject lamp = Game.Box("LIGHT_PLUG", new Vector3(0, 1, 0), Vector3.one, true);
		lamp.GetComponent<BoxCollider>().isTrigger = false;
		Light_Plug_Behavior plug = lamp.AddComponent<Light_Plug_Behavior>();
		plug.Toggle = true;
		Light light = Scene.Child(lamp, "Lampada", Vector3.zero).AddComponent<Light>();
		GameObject mine = Game.Box("MINA", new Vector3(3, 0.1f, 0), new Vector3(0.5f, 0.2f, 0.5f), true);
		mine.AddComponent<Mine_Explosive>();
		Explosive_Item bomb = mine.AddComponent<Explosive_Item>();
		bomb.Delay = 0.5f;
		bomb.Explosao_Hitbox = Scene.Prefab("Explosao");
		bomb.Explosao_Hitbox.tag = "BOOM";
		bomb.Explosao_Hitbox.AddComponent<Explosion>().Time_Limit_Auto = 5;
		// The zone starts ten units up, touching neither the lamp nor the mine. It is moved onto
		// the lamp, and then onto the mine.
		AREA_DAMAGE zone = Game.Box(ice ? "ICE" : "FIRE", new Vector3(0, 10, 0), Vector3.one, true).AddComponent<AREA_DAMAGE>();
		zone.Ice_Damage = ice;
		Game.Frames(2);
		Assert.True(light.enabled);
		zone.transform.position = new Vector3(0, 1, 0);
		Game.Frames(2);
		zone.transform.position = new Vector3(3, 0.1f, 0);
		// Two seconds is longer than the bomb's 0.5 s Delay. The explosion's Time_Limit_Auto of 5
		// is longer than the wait, and the test expects its BOOM copy to still be there.
		Game.Seconds(2);
		Assert.Equal(ice, !plug.Broken);
		Assert.Equal(ice, light.enabled);
		Assert.Equal(ice ? 0 : 1, Count("BOOM"));
		// Unity's overloaded equality makes a destroyed object compare equal to null. So mine !=
		// null is false once the mine has blown up.
		Assert.Equal(ice, mine != null);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void O5_Only_a_fire_poison_zone_explodes_on_a_poison_zone(bool firePoison)
	{
		PlayerLoop.Reset();
		Game.Box("POISON", Vector3.zero, Vector3.one, true).AddComponent<AREA_DAMAGE>().Poison_Damage = true;
		// Both zones sit at the origin, so they overlap from the first frame. The explosion prefab
		// is tagged BOOM so its copies can be counted.
		AREA_DAMAGE zone = Game.Box("HURT", Vector3.zero, Vector3.one, true).AddComponent<AREA_DAMAGE>();
		zone.Fire_Poison = firePoison;
		zone.Explosion = Scene.Prefab("Explosao");
		zone.Explosion.tag = "BOOM";
		Game.Frames(3);
		// When Fire_Poison is set, the hurt zone is expected to destroy itself and spawn exactly
		// one Explosion. Without it, the zone stays and nothing spawns.
		Assert.Equal(firePoison, zone == null);
		Assert.Equal(firePoison ? 1 : 0, Count("BOOM"));
	}

	[Fact]
	public void O5_Damage_zone_keeps_hurting_a_player_still_in_it_when_another_leaves()
	{
		PlayerLoop.Reset();
		GameObject p = World(), q = Scene.NewPlayer("Q", new Vector3(-5, 0.95f, 0));
		// The zone is 4 deep, spanning z −2 to 2. So both players, at z = −1 and z = 1, stand in
		// it at the same time.
		Game.Box("HURT", new Vector3(5, 1, 0), new Vector3(2, 2, 4), true).AddComponent<AREA_DAMAGE>();
		p.transform.position = new Vector3(5, 0.95f, -1);
		q.transform.position = new Vector3(5, 0.95f, 1);
		Game.Frames(2);
		q.transform.position = new Vector3(-5, 0.95f, 0);
		// Q's exit happens while P is still inside. After two more seconds P must still show
		// Damage, so one player's leaving must not clear the zone's hold on another.
		Game.Seconds(2);
		Assert.True(p.GetComponent<Player_Status>().Damage);
	}

	[Fact]
	public void O6_Stun_zone_stuns_a_player_for_5_seconds()
	{
		PlayerLoop.Reset();
		GameObject p = World();
		Player_Status status = p.GetComponent<Player_Status>();
		AREA_STUN zone = Game.Box("STUN", new Vector3(5, 1, 0), new Vector3(2, 2, 2), true).AddComponent<AREA_STUN>();
		zone.Stun_Stars = Effect("Stun_Stars");
		p.transform.position = new Vector3(5, 0.95f, 0);
		Game.Frames(2);
		Assert.True(status.Stun);
		// The stun stars must be parented to the player, so they follow it.
		Assert.Same(p.transform, status.StunEffect.transform.parent);
		Assert.Equal(8, status.Hit_Point);
		// Stun set at entry is expected to clear within five seconds.
		Game.Seconds(5);
		Assert.False(status.Stun);
	}

	[Theory]
	[InlineData(false, 8)]
	[InlineData(true, 6)]
	public void O6_Electric_zone_hurts_only_a_wet_player(bool wet, int life)
	{
		PlayerLoop.Reset();
		GameObject p = World();
		Player_Status status = p.GetComponent<Player_Status>();
		// Wet alone decides the damage. Both cases expect Stun, but only the wet player loses
		// DAMAGE 2, going from 8 to 6.
		status.Wet = wet;
		AREA_STUN zone = Game.Box("STUN", new Vector3(5, 1, 0), new Vector3(2, 2, 2), true).AddComponent<AREA_STUN>();
		zone.Eletricity = true;
		zone.DAMAGE = 2;
		p.transform.position = new Vector3(5, 0.95f, 0);
		Game.Frames(2);
		Assert.True(status.Stun);
		Assert.Equal(life, status.Hit_Point);
	}

	[Fact]
	public void O6_Electric_zone_spares_its_wet_owner_and_keeps_hurting_a_wet_player_left_in_it()
	{
		PlayerLoop.Reset();
		GameObject p = Game.Alone(), owner = Scene.NewPlayer("Owner", new Vector3(5, 0.95f, -1)), q = Scene.NewPlayer("Q", new Vector3(-5, 0.95f, 0));
		Game.PinPerks(p, owner, q);
		Player_Status status = p.GetComponent<Player_Status>(), own = owner.GetComponent<Player_Status>();
		status.Wet = own.Wet = true;
		// The 4-deep zone covers the owner at z = −1, P at z = 1 and Q at z = 0. Self marks the
		// owner, whom the zone must leave at 8 even though the owner is wet.
		AREA_STUN zone = Game.Box("STUN", new Vector3(5, 1, 0), new Vector3(2, 2, 4), true).AddComponent<AREA_STUN>();
		zone.Eletricity = true;
		zone.DAMAGE = 2;
		zone.Self = owner;
		p.transform.position = new Vector3(5, 0.95f, 1);
		q.transform.position = new Vector3(5, 0.95f, 0);
		Game.Frames(2);
		q.transform.position = new Vector3(-5, 0.95f, 0);
		Game.Seconds(2);
		Assert.Equal(8, own.Hit_Point);
		// P stays in the zone after Q leaves and is expected to drop from 8 to 4, the size of two
		// hits of DAMAGE 2.
		Assert.Equal(4, status.Hit_Point);
	}

	// A pool of water (not shallow) at x = 5, over the ground.
	static Water_Behavior Pool()
	{
		// The 2-unit box centred at y = 1.01 spans y 0.01 to 2.01. It sits just above the ground
		// top at y = 0 and holds a player standing at y = 0.95.
		Water_Behavior pool = Game.Box("WATER", new Vector3(5, 1.01f, 0), new Vector3(2, 2, 2), true).AddComponent<Water_Behavior>();
		pool.Splash = Scene.EffectPrefab("Splash", 5);
		pool.Splash.tag = "SPLASH";
		pool.Bolhas = Effect("Bolhas");
		pool.Water = Effect("Water");
		return pool;
	}

	[Fact]
	public void O7_Pool_stops_breathing_puts_out_fire_and_leaves_the_player_wet()
	{
		PlayerLoop.Reset();
		GameObject p = World();
		Player_Status status = p.GetComponent<Player_Status>();
		Pool();
		status.OnFire = true;
		p.transform.position = new Vector3(5, 0.95f, 0);
		Game.Frames(2);
		// Entering the water makes one splash, and the water puts out the fire the test set just
		// before.
		Assert.Equal(1, Count("SPLASH"));
		Assert.False(status.Breathing);
		Assert.True(status.Underwater);
		Assert.False(status.OnFire);
		Game.Seconds(2);
		Assert.True(status.Oxigem < 6);
		// After two seconds under water the oxygen must have dropped below 6. Moving back to x = 0
		// takes the player out of the pool.
		p.transform.position = new Vector3(0, 0.95f, 0);
		Game.Frames(2);
		Assert.True(status.Breathing);
		Assert.True(status.Wet);
		Assert.Same(p.transform, status.Water.transform.parent);
	}

	[Fact]
	public void O7_Pool_splashes_once_within_a_second()
	{
		PlayerLoop.Reset();
		GameObject p = World();
		Pool();
		GameObject stone = Game.Box("Untagged", new Vector3(-5, 1, 0), new Vector3(0.2f, 0.2f, 0.2f), true);
		p.transform.position = new Vector3(5, 0.95f, 0);
		// The player's entry makes the first splash. The stone enters within a second of it, and
		// the count stays at 1.
		Game.Frames(2);
		stone.transform.position = new Vector3(5, 1, 0);
		Game.Frames(2);
		Assert.Equal(1, Count("SPLASH"));
		Game.Seconds(1);
		stone.transform.position = new Vector3(-5, 1, 0);
		Game.Frames(1);
		stone.transform.position = new Vector3(5, 1, 0);
		Game.Frames(2);
		// After a full second, the stone's second entry is expected to add a splash, bringing the
		// count to 2.
		Assert.Equal(2, Count("SPLASH"));
	}

	[Fact]
	public void O7_Water_balloon_bursts_on_the_floor_into_a_splash_zone()
	{
		PlayerLoop.Reset();
		World();
		GameObject balloon = Game.Box("ITEM", new Vector3(5, 3, 0), new Vector3(0.3f, 0.3f, 0.3f), true);
		balloon.AddComponent<Rigidbody>();
		Water_Behavior water = balloon.AddComponent<Water_Behavior>();
		water.Baloon = true;
		water.Splash = Scene.EffectPrefab("Splash", 5);
		water.Water_Special_Colider = Scene.Prefab("Agua_Especial");
		water.Water_Special_Colider.tag = "PUDDLE";
		// The balloon's bottom starts at y = 2.85. Under Unity's default gravity of 9.81 it takes
		// about sqrt(2 × 2.85 / 9.81) ≈ 0.76 s to fall to the ground top, well within the 1.5 s
		// waited.
		Game.Seconds(1.5f);
		Assert.True(balloon == null);
		GameObject[] puddles = GameObject.FindGameObjectsWithTag("PUDDLE");
		Assert.Single(puddles);
		Assert.Equal(5, puddles[0].transform.position.x, 3);
		// The puddle must be placed where the balloon fell (x = 5) and down near the floor, not at
		// the height the balloon was dropped from.
		Assert.True(puddles[0].transform.position.y < 0.5f);
	}

	[Fact]
	public void O7_Shower_toggles_its_water_on_and_off()
	{
		PlayerLoop.Reset();
		Scene.NewCam();
		GameObject shower = new GameObject("Chuveiro");
		Chuveiro chuveiro = shower.AddComponent<Chuveiro>();
		ParticleSystem agua = Scene.Child(shower, "Agua", Vector3.zero).AddComponent<ParticleSystem>();
		chuveiro.Agua = agua.gameObject;
		BoxCollider water = Scene.Child(shower, "Colider", Vector3.down).AddComponent<BoxCollider>();
		water.isTrigger = true;
		chuveiro.Colider = water.gameObject;
		chuveiro.Toggle = Scene.Child(shower, "Registro", Vector3.zero);
		chuveiro.Som = shower.AddComponent<AudioSource>();
		GameObject tap = Game.Box("TOGGLE", Vector3.zero, Vector3.one, true);
		Toggle_Behavior toggle = tap.AddComponent<Toggle_Behavior>();
		toggle.Type = 1;
		toggle.Target = shower;
		Game.Frames(1);
		Assert.False(water.enabled);
		toggle.Activate();
		Game.Frames(1);
		Assert.True(toggle.Active);
		Assert.True(agua.isPlaying);
		Assert.True(water.enabled);
		Assert.True(chuveiro.Som.isPlaying);
		// With the water on, the valve child is expected to be at z = 0.
		Assert.Equal(0, chuveiro.Toggle.transform.localEulerAngles.z, 3);
		toggle.Activate();
		Game.Frames(1);
		Assert.False(toggle.Active);
		Assert.False(water.enabled);
		Assert.False(chuveiro.Som.isPlaying);
		// localEulerAngles returns angles in the range 0 to 360, so a valve turned to −90 would
		// also read 270 here.
		Assert.Equal(270, chuveiro.Toggle.transform.localEulerAngles.z, 3);
	}

	[Theory]
	[InlineData(1, false)]
	[InlineData(2, true)]
	public void O8_Glass_breaks_once_when_its_life_falls_below_0(int damage, bool broken)
	{
		PlayerLoop.Reset();
		Scene.NewCam();
		GameObject glass = Game.Box("GLASS", new Vector3(0, 1, 0), new Vector3(2, 2, 0.1f), true);
		glass.GetComponent<BoxCollider>().isTrigger = false;
		MeshRenderer look = glass.AddComponent<MeshRenderer>();
		GlassBehavior behavior = glass.AddComponent<GlassBehavior>();
		behavior.Life = 1;
		behavior.Particles = Scene.Prefab("Vidro_Quebrado");
		behavior.Particles.tag = "SHARDS";
		behavior.SomVidro = glass.AddComponent<AudioSource>();
		AREA_DAMAGE blast = Game.Box("BOOM", new Vector3(0, 5, 0), Vector3.one, true).AddComponent<AREA_DAMAGE>();
		blast.DAMAGE = damage;
		Game.Frames(1);
		blast.transform.position = new Vector3(0, 1, 0);
		Game.Frames(30);
		// Life starts at 1. A blast of 1 leaves 0, which is not below 0, so the glass holds. A
		// blast of 2 leaves −1 and breaks it. Because the exact value 1 − damage is expected, the
		// blast counts once over all 30 frames.
		Assert.Equal(1 - damage, behavior.Life);
		Assert.Equal(broken, behavior.Broken);
		Assert.Equal(!broken, look.enabled);
		Assert.Equal(!broken, glass.GetComponent<BoxCollider>().enabled);
		Assert.Equal(broken, behavior.SomVidro.isPlaying);
		// Breaking disables the glass's renderer and its solid collider, plays the sound, and
		// spawns one SHARDS copy. None of this happens while the glass holds.
		Assert.Equal(broken ? 1 : 0, Count("SHARDS"));
	}

	[Theory]
	[InlineData(true, 39f, 39f)]
	[InlineData(false, 33f, 33f)]
	[InlineData(false, 38f, 36f)]
	public void O9_Temperature_zone_moves_temperature_toward_its_climax(bool hot, float climax, float reached)
	{
		PlayerLoop.Reset();
		GameObject p = World();
		Player_Status status = p.GetComponent<Player_Status>();
		Temperature_HitBox zone = Game.Box("TEMPERATURE", new Vector3(5, 1, 0), new Vector3(2, 2, 2), true).AddComponent<Temperature_HitBox>();
		zone.HOT = hot;
		zone.Temperature_Climax = climax;
		zone.Speed = 2;
		p.transform.position = new Vector3(5, 0.95f, 0);
		// The third case expects 36 from a cold zone whose climax of 38 is above that. This
		// implies 36 is the player's starting temperature and that a cold zone does not raise it.
		// The hot 39 and cold 33 cases are each reached within the four seconds waited.
		Game.Seconds(4);
		Assert.True(status.Temperature_Zone);
		Assert.Equal(hot ? 1.5f : 0.7f, status.Temperature_Multiplier);
		Assert.Equal(reached, status.Temperature, 1);
		p.transform.position = new Vector3(0, 0.95f, 0);
		Game.Frames(2);
		Assert.False(status.Temperature_Zone);
		// Leaving the zone is expected to reset the multiplier to 1: it is 1.5 while in a hot zone
		// and 0.7 in a cold one.
		Assert.Equal(1f, status.Temperature_Multiplier);
	}

	// An elevator of 3 floors 4 apart (cab speed 4), its doors sliding 0.5 open.
	static Elevador_MainScript Elevator()
	{
		GameObject root = new GameObject("Elevador");
		Elevador_MainScript e = root.AddComponent<Elevador_MainScript>();
		e.Andares = 3;
		// The floor heights match the doors' y of 4 × a and the y that AssertOpenAt expects for
		// each floor.
		e.Altura_Andar = new float[] { 0, 4, 8 };
		e.Speed = 4;
		e.PortaEMax = 0.5f;
		// The right doors open to −0.5 and the left to +0.5, so the two doors of a floor slide
		// apart.
		e.PortaDMax = -0.5f;
		e.Elevador = Scene.Child(root, "Cabine", Vector3.zero);
		e.PortaEsquerda = new GameObject[3];
		e.PortaDireita = new GameObject[3];
		for (int a = 0; a < 3; a++)
		{
			e.PortaEsquerda[a] = Scene.Child(root, "PortaE" + a, new Vector3(0, 4 * a, 0));
			e.PortaDireita[a] = Scene.Child(root, "PortaD" + a, new Vector3(0, 4 * a, 0));
		}
		return e;
	}

	// A hall call (type 2, floor) or cab button (type 3: 1 up, 2 open, 3 down), used as the use collider uses a TOGGLE.
	static Toggle_Behavior Button(Elevador_MainScript e, int type, int num)
	{
		// Buttons sit 20 up, away from everything. The tests call Activate directly instead of
		// touching them.
		Toggle_Behavior b = Game.Box("TOGGLE", new Vector3(0, 20, 0), Vector3.one, true).AddComponent<Toggle_Behavior>();
		b.Target = e.gameObject;
		b.Type = type;
		b.Num = num;
		return b;
	}

	// The cab has stopped at the floor and its doors there stand open.
	static void AssertOpenAt(Elevador_MainScript e, int floor)
	{
		Assert.Equal(floor, e.Agora);
		Assert.False(e.Moving);
		Assert.Equal(4 * floor, e.Elevador.transform.localPosition.y, 3);
		Assert.Equal(0.5f, e.PortaEsquerda[floor].transform.localPosition.x, 3);
		Assert.Equal(-0.5f, e.PortaDireita[floor].transform.localPosition.x, 3);
	}

	[Fact]
	public void O10_Elevator_hall_calls_bring_the_cab_up_and_down_and_open_its_doors()
	{
		PlayerLoop.Reset();
		Elevador_MainScript e = Elevator();
		Game.Frames(1);
		Button(e, 2, 2).Activate();
		// Going from floor 0 to floor 2 covers 8 units. The test expects the trip and the door
		// opening to be done within 3.5 s.
		Game.Seconds(3.5f);
		AssertOpenAt(e, 2);
		Assert.Equal(0, e.PortaEsquerda[0].transform.localPosition.x, 3);
		Game.Seconds(4);
		// After four seconds, the doors at floor 2 are expected to be closed again before the next
		// call.
		Assert.Equal(0, e.PortaEsquerda[2].transform.localPosition.x, 3);
		Button(e, 2, 1).Activate();
		Game.Seconds(3.5f);
		AssertOpenAt(e, 1);
		Game.Seconds(4);
		Button(e, 2, 0).Activate();
		Game.Seconds(3.5f);
		AssertOpenAt(e, 0);
		// from the middle floor a call from below, made while the cab goes up, waits for the trip up
		Game.Seconds(4);
		Button(e, 2, 1).Activate();
		Game.Seconds(7.5f);
		Button(e, 2, 2).Activate();
		Game.Seconds(0.5f);
		Button(e, 2, 0).Activate();
		Game.Frames(2);
		// Being above floor 1 (y > 4) shows the cab kept going up to floor 2 instead of turning
		// back for the later call from floor 0.
		Assert.True(e.Elevador.transform.localPosition.y > 4);
		Game.Seconds(2);
		AssertOpenAt(e, 2);
		Game.Seconds(5.5f);
		// The cab then goes from floor 2 down to 0, and the 5.5 s wait covers that 8-unit trip and
		// the doors opening.
		AssertOpenAt(e, 0);
	}

	[Fact]
	public void O10_Cab_buttons_move_the_cab_one_floor_stop_at_the_top_and_open_the_doors()
	{
		PlayerLoop.Reset();
		Elevador_MainScript e = Elevator();
		Toggle_Behavior up = Button(e, 3, 1), open = Button(e, 3, 2), down = Button(e, 3, 3);
		Game.Frames(1);
		up.Activate();
		Game.Seconds(3.5f);
		AssertOpenAt(e, 1);
		Game.Seconds(4);
		up.Activate();
		Game.Seconds(3.5f);
		AssertOpenAt(e, 2);
		Game.Seconds(4);
		up.Activate();
		Game.Seconds(2);
		// Up at the top floor is expected to change nothing: Proximo stays 2, the cab stays at y =
		// 8 and the doors stay closed.
		Assert.Equal(2, e.Proximo);
		Assert.Equal(8, e.Elevador.transform.localPosition.y, 3);
		Assert.Equal(0, e.PortaEsquerda[2].transform.localPosition.x, 3);
		open.Activate();
		// The open button alone is expected to reopen the doors at the current floor within 1.5 s.
		Game.Seconds(1.5f);
		AssertOpenAt(e, 2);
		Game.Seconds(4);
		down.Activate();
		Game.Seconds(3.5f);
		AssertOpenAt(e, 1);
	}

	[Fact]
	public void O11_Teleport_zone_puts_what_enters_it_at_ground_level()
	{
		PlayerLoop.Reset();
		Game.Box("Untagged", new Vector3(5, 5, 0), new Vector3(2, 2, 2), true).AddComponent<Teleport_Code>();
		Scene.NewGround(new Vector3(0, -0.5f, 0), new Vector3(40, 1, 40));
		GameObject crate = new GameObject("Crate");
		crate.AddComponent<BoxCollider>();
		Rigidbody body = crate.AddComponent<Rigidbody>();
		// The crate starts outside the zone and spends a frame there, so moving it into the zone
		// counts as an entry.
		crate.transform.position = new Vector3(-5, 5, 1);
		Game.Frames(1);
		crate.transform.position = new Vector3(5, 5, 0.5f);
		Game.Frames(1);
		// The zone is expected to keep x and z and set y to 0, the ground's top.
		Assert.Equal(new Vector3(5, 0, 0.5f), crate.transform.position);
		Game.Seconds(1); // half in the ground: pushed out, it rests on it
		Assert.Equal(0.5f, crate.transform.position.y, 2);
	}

	[Fact]
	public void O12_Wine_spawn_throws_out_its_bottles_at_start()
	{
		PlayerLoop.Reset();
		GameObject bottle = Scene.Prefab("Vinho");
		bottle.tag = "WINE";
		bottle.AddComponent<BoxCollider>();
		bottle.AddComponent<Rigidbody>();
		bottle.AddComponent<PickUpDelay>();
		GameObject spawner = new GameObject("Wine_Spawn");
		spawner.transform.position = new Vector3(0, 1, 0);
		Wine_Spawn wine = spawner.AddComponent<Wine_Spawn>();
		wine.Spawn = bottle;
		wine.Number = 3;
		Game.Frames(2);
		GameObject[] bottles = GameObject.FindGameObjectsWithTag("WINE");
		Assert.Equal(3, bottles.Length);
		foreach (GameObject b in bottles)
		{
			Assert.Equal(1f, b.GetComponent<PickUpDelay>().Tempo);
			Assert.False(b.GetComponent<BoxCollider>().enabled);
			// Each bottle is expected to leave with pickup delayed by a Tempo of 1, its collider
			// off and an upward speed above 15.
			Assert.True(b.GetComponent<Rigidbody>().velocity.y > 15);
			Assert.True(b.transform.position.y > 1);
		}
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void O13_Active_or_timed_effect_shrinks_away_and_spawns_on_destroy(bool timed)
	{
		PlayerLoop.Reset();
		GameObject holder = new GameObject("Holder");
		GameObject effect = Scene.Child(holder, "Efeito", new Vector3(0, 1, 0));
		Destroy_Effect shrink = effect.AddComponent<Destroy_Effect>();
		shrink.Size_Limit = 0.1f;
		shrink.Active = !timed;
		shrink.Auto = timed;
		shrink.Time_Limit_Auto = 1;
		Spawn_On_Destroy spawn = effect.AddComponent<Spawn_On_Destroy>();
		spawn.Spawn = new GameObject[] { Scene.Prefab("Loot") };
		spawn.Spawn[0].tag = "LOOT";
		spawn.Quantidade = 1;
		Game.Seconds(1.5f);
		Assert.True(shrink.Active);
		// Both modes are expected to be shrinking after 1.5 s. A timed effect is detached from its
		// holder; an active one stays parented.
		Assert.Equal(timed ? null : holder.transform, effect.transform.parent);
		Assert.InRange(effect.transform.localScale.x, 0.6f, 0.95f);
		Game.Seconds(5);
		Assert.True(effect == null);
		GameObject[] loot = GameObject.FindGameObjectsWithTag("LOOT");
		Assert.Single(loot);
		// The one loot copy is expected at (0, 3, 0), while the effect started at y = 1.
		Assert.Equal(new Vector3(0, 3, 0), loot[0].transform.position);
	}

	[Fact]
	public void O13_Destroy_script_removes_its_object_after_its_time()
	{
		PlayerLoop.Reset();
		GameObject shell = new GameObject("Capsula");
		shell.AddComponent<Destroy_Script>().Time = 2;
		Game.Seconds(1.9f);
		// At 1.9 s of a Time of 2 the object must still exist, and by 2.1 s it must be gone.
		Assert.True(shell != null);
		Game.Seconds(0.2f);
		Assert.True(shell == null);
	}

	[Fact]
	public void O14_Bush_makes_a_hiding_player_see_through_and_restores_it_on_leaving()
	{
		PlayerLoop.Reset();
		GameObject p = World();
		MeshRenderer look = p.AddComponent<MeshRenderer>();
		// Reading .material gives the renderer its own material instance. Keeping that instance
		// lets Assert.Same check that the very same material is put back, not just an equal one.
		Material normal = look.material;
		PAREDE_BUSH bush = Game.Box("BUSH", new Vector3(5, 1, 0), new Vector3(2, 2, 2), true).AddComponent<PAREDE_BUSH>();
		bush.Tags = new string[] { "ITEM", "Player" };
		bush.Transparente = new Material();
		Game.Frames(1);
		p.transform.position = new Vector3(5, 0.95f, 0);
		Game.Frames(1);
		Assert.Same(bush.Transparente, look.material);
		p.transform.position = new Vector3(0, 0.95f, 0);
		Game.Frames(1);
		Assert.Same(normal, look.material);
	}

	[Fact]
	public void O14_Bush_restores_each_of_two_same_tagged_objects_its_own_look()
	{
		PlayerLoop.Reset();
		PAREDE_BUSH bush = Game.Box("BUSH", new Vector3(5, 1, 0), new Vector3(2, 2, 2), true).AddComponent<PAREDE_BUSH>();
		bush.Tags = new string[] { "ITEM" };
		bush.Transparente = new Material();
		MeshRenderer a = Game.Box("ITEM", new Vector3(5, 1, -0.5f), Vector3.one * 0.2f, true).AddComponent<MeshRenderer>();
		MeshRenderer b = Game.Box("ITEM", new Vector3(5, 1, 0.5f), Vector3.one * 0.2f, true).AddComponent<MeshRenderer>();
		Material lookA = a.material, lookB = b.material;
		Game.Frames(1);
		// Both ITEM boxes start inside the bush at z = ±0.5, so both turn transparent in the first
		// frame.
		Assert.Same(bush.Transparente, a.material);
		a.transform.position = b.transform.position = new Vector3(-5, 1, 0);
		Game.Frames(1);
		Assert.Same(lookA, a.material);
		// Both objects leave in the same frame. Each must get back its own material, not the
		// other's, even though they share a tag.
		Assert.Same(lookB, b.material);
	}

	[Fact]
	public void O14_Special_hitbox_follows_its_players_use()
	{
		PlayerLoop.Reset();
		GameObject p = World();
		SpecialHitbox hitbox = Scene.Child(p, "SpecialHitbox", Vector3.forward).AddComponent<SpecialHitbox>();
		hitbox.Self = p;
		hitbox.Col = hitbox.gameObject.AddComponent<BoxCollider>();
		hitbox.Col.isTrigger = true;
		Game.Frames(1);
		Assert.False(hitbox.Col.enabled);
		Input.SetButton("USE", true);
		Game.Frames(1);
		Assert.True(hitbox.Col.enabled);
		Input.SetButton("USE", false);
		Game.Frames(10);
		// The collider is expected to be on only while USE is held, and off again within ten
		// frames of release.
		Assert.False(hitbox.Col.enabled);
	}

	[Fact]
	public void O14_Curtain_gets_the_players_capsules()
	{
		PlayerLoop.Reset();
		Scene.NewCam();
		GameObject a = Scene.NewPlayer("A", new Vector3(-2, 0.95f, 0)), b = Scene.NewPlayer("B", new Vector3(2, 0.95f, 0));
		GameObject curtain = new GameObject("Cortina");
		curtain.tag = "HIDE";
		Cornina cornina = curtain.AddComponent<Cornina>();
		cornina.ContinaEsquerda = Scene.Child(curtain, "Esquerda", Vector3.left).AddComponent<Cloth>();
		cornina.ContinaDireita = Scene.Child(curtain, "Direita", Vector3.right).AddComponent<Cloth>();
		Game.Frames(1);
		CapsuleCollider[] capsules = { a.GetComponent<CapsuleCollider>(), b.GetComponent<CapsuleCollider>() };
		// Assert.Equal compares the arrays element by element and in order, so each cloth must
		// hold A's capsule first and B's second.
		Assert.Equal(capsules, cornina.ContinaEsquerda.capsuleColliders);
		Assert.Equal(capsules, cornina.ContinaDireita.capsuleColliders);
	}

	[Fact]
	public void O15_Motion_and_looks_move_each_frame()
	{
		PlayerLoop.Reset();
		GameObject o = new GameObject("Itens");
		o.AddComponent<Constant_Rotation_Itens>().Speed = 90;
		GameObject car = new GameObject("Carro");
		car.AddComponent<Grand_Theft_Rotation>();
		ZedRotation zed = new GameObject("Zed").AddComponent<ZedRotation>();
		zed.Positive = true;
		zed.Speed = 90;
		zed.transform.localEulerAngles = new Vector3(30, 40, 0);
		WaterBallRotation ball = new GameObject("Bola").AddComponent<WaterBallRotation>();
		ball.SpeedY = 2;
		WaterSize size = new GameObject("Agua").AddComponent<WaterSize>();
		size.SpeedX = 0.01f;
		GameObject fire = Scene.Child(new GameObject("Fogueira"), "Fogo", Vector3.one);
		fire.AddComponent<Fire_Behavior>();
		UpDOwnMovement bob = new GameObject("Boia").AddComponent<UpDOwnMovement>();
		bob.Objecto = Scene.Child(bob.gameObject, "Objecto", Vector3.zero);
		bob.Ative = true;
		bob.Max = 1;
		bob.Speed = 1;
		GameObject wall = new GameObject("ParedeEletrica");
		wall.AddComponent<MeshRenderer>();
		ParedeEletrica electric = wall.AddComponent<ParedeEletrica>();
		electric.SpeedX = 0.1f;
		electric.MaxX = 1;
		SetSizeType sized = new GameObject("Tamanho").AddComponent<SetSizeType>();
		sized.X = 2; sized.Y = 3; sized.Z = 4;
		GameObject fog = new GameObject("FOG");
		fog.AddComponent<MeshRenderer>().enabled = false;
		fog.AddComponent<FOG_ENABLER>();
		Game.Frames(3);
		// After three frames, the water scale of 1.03 is 1 plus three steps of 0.01, and the
		// wall's texture offset of 0.3 is three steps of 0.1.
		Assert.Equal(1.03f, size.transform.localScale.x, 4);
		Assert.Equal(0.3f, wall.GetComponent<Renderer>().material.GetTextureOffset("_MainTex").x, 4);
		Assert.Equal(new Vector3(2, 3, 4), sized.transform.localScale);
		Assert.True(fog.GetComponent<MeshRenderer>().enabled);
		Game.Frames(57);
		// After 60 frames in all, the speeds of 90 give 90 degrees. The ball's 120 is 60 steps of
		// SpeedY 2.
		Assert.Equal(90, o.transform.eulerAngles.y, 1);
		Assert.Equal(30, car.transform.eulerAngles.y, 1);
		Assert.Equal(30, zed.transform.localEulerAngles.x, 1);
		Assert.Equal(40, zed.transform.localEulerAngles.y, 1);
		// Zed turns only around z, keeping the 30 and 40 degrees set on x and y.
		Assert.Equal(90, zed.transform.localEulerAngles.z, 1);
		Assert.Equal(120, ball.transform.localEulerAngles.y, 1);
		Assert.Equal(0.1f, fire.transform.localPosition.x, 3);
		Assert.Equal(1, bob.Objecto.transform.localPosition.y, 1);
		Game.Seconds(2);
		// The bobbing object reaches its Max of 1. Within two more seconds it is expected to stop
		// (Ative false) and be back at or below 0.
		Assert.False(bob.Ative);
		Assert.True(bob.Objecto.transform.localPosition.y <= 0);
	}
}
