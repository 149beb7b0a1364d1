using UnityEngine;

// The offline scene one player needs, built in code as the game's scene and prefabs hold it:
// the main camera with the scene-wide components, the ground, the player, a pistol to pick up and a dummy to shoot at.
public class Scene
{
	public const int PISTOL = 0; // the pistol's item id (Inventory_Icons.ITEM_Player / ITEM_PICKUP index)

	// The game's perks, by Perks_Player id.
	public static readonly string[] PerkNames =
	{
		"Speed", "CandyMan", "Extra XP", "Extra Life", "Long Vision", "LakeBoy", "Undiable", "Laser Gun", "Bullseye", "Fatman",
		"FireMan", "Medic", "Police", "Mechanic", "Strong Arms", "Healer", "Looter", "Gun Nut", "Gunslinger", "Coward",
		"Coward Hater", "Librarian", "FPS", "Swimmer", "Ladder Man", "TrapMaster", "ChainsawMan", "Leafy", "Australian", "Wizzard",
		"Cientist Man", "Centurion", "FishMan"
	};

	public GameObject Cam, Ground, Player, Pistol, Dummy;
	public GameObject PistolItem, PistolPickup; // prefabs

	/// <summary>
	/// The pistol prefabs come before the camera so they can go into its Inventory_Icons arrays,
	/// which NewCam leaves empty.
	/// </summary>
	public static Scene Build()
	{
		Scene s = new Scene();
		s.PistolItem = PistolItemPrefab();
		s.PistolPickup = PistolPickupPrefab();
		s.Cam = NewCam();
		Inventory_Icons icons = s.Cam.GetComponent<Inventory_Icons>();
		// The four arrays run in step by item id: index 0 is PISTOL, so each holds one entry, and
		// another item needs an entry in all four.
		icons.ITEM_Player = new GameObject[] { s.PistolItem };
		icons.ITEM_PICKUP = new GameObject[] { s.PistolPickup };
		icons.Inventory_Images = new Sprite[] { new Sprite() };
		icons.Inventory_ID_Name = new string[] { "Pistol" };
		// A centre at y -0.5 with height 1 puts the ground's top at y 0, where players built at y
		// 0.95 stand.
		s.Ground = NewGround(new Vector3(0, -0.5f, 0), new Vector3(40, 1, 40));
		// The dummy comes first: every offline Movement_Script hands the camera to itself, the last one built keeps it.
		s.Dummy = NewPlayer("Dummy", new Vector3(0, 0.95f, 6));
		// A turn of 180 about y points the dummy's forward (+z) to -z, towards the player at the
		// origin.
		s.Dummy.transform.eulerAngles = new Vector3(0, 180, 0);
		s.Dummy.GetComponent<Movement_Script>().IA = true;
		s.Player = NewPlayer("Player", new Vector3(0, 0.95f, 0));
		// Half the pickup box's height of 0.3 is 0.15, so the pistol rests on the ground's top, 2
		// ahead of the player.
		s.Pistol = Object.Instantiate(s.PistolPickup, new Vector3(0, 0.15f, 2), Quaternion.identity);
		s.Pistol.name = "Pistol";
		return s;
	}

	// A new prefab: an active object under the inactive child of the root "Prefabs" (no messages, not found), copied active by Instantiate.
	public static GameObject Prefab(string name)
	{
		// Made on first use and again once the old root has left the scene; every prefab goes
		// under its one child.
		if (prefabs == null || !InScene(prefabs))
		{
			prefabs = new GameObject("Prefabs");
			Child(prefabs, "Inactive", Vector3.zero).SetActive(false);
		}
		GameObject p = new GameObject(name);
		// The root only ever gets the one child, so index 0 is "Inactive".
		p.transform.parent = prefabs.transform.GetChild(0);
		return p;
	}

	static GameObject prefabs; // active and empty, so that it is found without waking the prefabs below it

	// After PlayerLoop.Reset the old root is gone from the scene.
	static bool InScene(GameObject root)
	{
		return GameObject.Find(root.name) == root;
	}

	// A child at a local position.
	public static GameObject Child(GameObject parent, string name, Vector3 localPosition)
	{
		GameObject c = new GameObject(name);
		c.transform.parent = parent.transform;
		c.transform.localPosition = localPosition;
		c.transform.localRotation = Quaternion.identity;
		return c;
	}

	// A prefab that only shows for a while (blood, bullet hole, level-up sparkle, attention mark).
	public static GameObject EffectPrefab(string name, float lifetime)
	{
		GameObject e = Prefab(name);
		e.AddComponent<Destroy_Script>().Time = lifetime;
		return e;
	}

	// The main camera with the scene-wide components; Inventory_Icons is left empty for the scene's items.
	public static GameObject NewCam()
	{
		GameObject cam = new GameObject("Main Camera");
		cam.tag = "MainCamera";
		cam.transform.position = new Vector3(0, 15, -7.5f);
		cam.AddComponent<Camera>();
		OptionsIngame options = cam.AddComponent<OptionsIngame>();
		options.Movement_Type_Local = 1;
		options.Camera_Type_Local = 1;
		OptionsIngame.MOVEMENT_TYPE = 1;
		OptionsIngame.CAMERA_TYPE = 1;
		cam.AddComponent<Camera_Behaviour>().Colider = Child(cam, "Colider", Vector3.zero);
		cam.AddComponent<Temperature_Scene>().AMBIENT_TEMPERATURE = 36;
		Inventory_Icons icons = cam.AddComponent<Inventory_Icons>();
		icons.ITEM_Player = new GameObject[0];
		icons.ITEM_PICKUP = new GameObject[0];
		icons.Inventory_Images = new Sprite[0];
		icons.Inventory_ID_Name = new string[0];
		cam.AddComponent<Enable_Mouse_Text>().Text = "";
		// The perks drawn here are those that need no starter item (ids 0 to 9).
		Perks perks = cam.AddComponent<Perks>();
		// Both arrays have the same length, and the loop reads only the first ten of the 33
		// PerkNames.
		perks.Perk_List = new string[10];
		perks.Perk_Images = new Sprite[10];
		for (int i = 0; i < 10; i++) { perks.Perk_List[i] = PerkNames[i]; perks.Perk_Images[i] = new Sprite(); }
		perks.Players = new GameObject[0];
		Especial_Perk_Teleport teleport = cam.AddComponent<Especial_Perk_Teleport>();
		teleport.TAG = "HIDE";
		teleport.Teleport_Position = new GameObject[0];
		teleport.Set = new int[0];
		return cam;
	}

	// Flat ground (tag CHAO) whose top is at center.y + size.y / 2.
	public static GameObject NewGround(Vector3 center, Vector3 size)
	{
		GameObject g = new GameObject("Ground");
		g.tag = "CHAO";
		g.transform.position = center;
		g.AddComponent<BoxCollider>().size = size;
		return g;
	}

	// A player standing at position (its feet 0.95 below), every part wired as the player prefab holds it.
	public static GameObject NewPlayer(string name, Vector3 position)
	{
		GameObject p = new GameObject(name);
		p.tag = "Player";
		p.transform.position = position;

		CapsuleCollider body = p.AddComponent<CapsuleCollider>();
		// Height 1.9 from a centre at 0.95 runs the capsule from y 0 to 1.9; the side rays below
		// sit on its radius of 0.4.
		body.radius = 0.4f;
		body.height = 1.9f;

		GameObject use = Child(p, "Use_Collider", new Vector3(0, 0, 0.75f));
		BoxCollider useBox = use.AddComponent<BoxCollider>();
		useBox.size = new Vector3(1, 1.8f, 1);
		useBox.isTrigger = true;
		useBox.enabled = false;
		use.AddComponent<Use_Collider_Behavior>().Self = p;

		Player_Status status = p.AddComponent<Player_Status>();
		status.USE_COL = useBox;
		// Each player gets its own prefabs here, so building two players makes two of each under
		// "Prefabs".
		status.Sangue_Morto = Prefab("Sangue_Morto");
		status.Sangue_Morto.AddComponent<Blood_Expansion>().Speed = 0.5f;
		status.AtencaoObject = EffectPrefab("Atencao", 1);
		status.PLIM = p.AddComponent<AudioSource>();
		status.Pain_Sound = p.AddComponent<AudioSource>();
		status.FOG = Child(p, "FOG", new Vector3(0, 1, 0));
		status.FOG.AddComponent<Light>();

		Movement_Script move = p.AddComponent<Movement_Script>();
		move.Self = p;
		move.Ray_Left = Child(p, "Ray_Left", new Vector3(-0.4f, 0, 0));
		move.Ray_Right = Child(p, "Ray_Right", new Vector3(0.4f, 0, 0));
		// 0.9 below the centre, just above the feet at 0.95 below.
		move.Fumacinha_Corrida = Child(p, "Fumacinha_Corrida", new Vector3(0, -0.9f, 0)).AddComponent<ParticleSystem>();
		move.Tags = new string[] { "WALL" };
		move.Layer_Alive = 1;
		move.Layer_Dead = 1;

		p.AddComponent<Stairs_Player>();

		Inventory inventory = p.AddComponent<Inventory>();
		// Five inventory slots, all null at the start.
		inventory.Itens = new GameObject[5];
		inventory.Item_Drop_Location = Child(p, "Item_Drop_Location", new Vector3(0, 0, 1.5f));

		Aim_Behavior aim = p.AddComponent<Aim_Behavior>();
		aim.Hand = Child(p, "Hand", new Vector3(0.15f, 0.3f, 0.6f));
		aim.Holster = Child(p, "Holster", new Vector3(0.35f, 0, -0.1f));

		p.AddComponent<Perks_Player>().LevelUpParticle = EffectPrefab("LevelUp", 2);
		p.AddComponent<LevelUpSystem>();
		return p;
	}

	// The pistol as held in the inventory (ITEM_Player[PISTOL]): its barrel along its +x, the way Aim_Behavior turns it.
	public static GameObject PistolItemPrefab()
	{
		GameObject gun = Prefab("Pistol");
		Item_PickUp item = gun.AddComponent<Item_PickUp>();
		// The same ITEM_ID on the held and the lying pistol ties both to index PISTOL of the icon
		// arrays.
		item.ITEM_ID = PISTOL;
		item.ITEM_NAME = "Pistol";
		item.Arma = true;
		gun.AddComponent<OnlineShooting>().Enable = true;
		Gun_Behavior g = gun.AddComponent<Gun_Behavior>();
		// A full clip of 12, the same count and ammo type 0 that the pickup carries.
		g.Ammo = 12;
		g.MaxAmmo = 12;
		g.AmmoType = 0;
		g.Dano_Arma = 1;
		g.Timer_Float = 0.1f;
		g.Tempo = 0.4f;
		g.Tags = new string[] { "WALL" };
		// Muzzle and bullet start sit 0.35 along +x, at the barrel's end.
		GameObject muzzle = Child(gun, "Muzzle", new Vector3(0.35f, 0.05f, 0));
		g.Muzzle_Light = muzzle.AddComponent<Light>();
		g.Muzzle_Particle = muzzle.AddComponent<ParticleSystem>();
		g.Bullet_Start_Place = Child(gun, "Bullet_Start_Place", new Vector3(0.35f, 0.05f, 0));
		// A 90 degree turn about y points this spot's forward (+z) along the barrel's +x.
		g.Bullet_Start_Place.transform.localEulerAngles = new Vector3(0, 90, 0);
		g.Capsule_Place = Child(gun, "Capsule_Place", new Vector3(0, 0.1f, 0));
		g.Capsule = Prefab("Capsula");
		g.Capsule.AddComponent<BoxCollider>().size = new Vector3(0.05f, 0.05f, 0.05f);
		g.Capsule.AddComponent<Rigidbody>();
		g.Capsule.AddComponent<Shell_Sound_Effects>().Som = new AudioSource[] { g.Capsule.AddComponent<AudioSource>() };
		g.Capsule.AddComponent<Destroy_Script>().Time = 3;
		g.Bullet_Hole = EffectPrefab("Buraco", 10);
		g.Bullet_Hole_Vidro = EffectPrefab("Buraco_Vidro", 10);
		g.Bullet_Hole_Player = EffectPrefab("Buraco_Player", 10);
		g.Bang_Sound = gun.AddComponent<AudioSource>();
		g.No_Ammo_Sound = gun.AddComponent<AudioSource>();
		g.Reload_Sound = gun.AddComponent<AudioSource>();
		return gun;
	}

	// The pistol lying on the ground (ITEM_PICKUP[PISTOL], tag ITEM), with the rounds it holds.
	public static GameObject PistolPickupPrefab()
	{
		GameObject pick = Prefab("Pistol_PickUp");
		pick.tag = "ITEM";
		Item_PickUp item = pick.AddComponent<Item_PickUp>();
		item.ITEM_ID = PISTOL;
		item.ITEM_NAME = "Pistol";
		item.Arma = true;
		Ammo_Behavior ammo = pick.AddComponent<Ammo_Behavior>();
		ammo.Ammo = 12;
		ammo.AmmoType = 0;
		// Its height of 0.3 is why Build places the pickup at y 0.15.
		pick.AddComponent<BoxCollider>().size = new Vector3(0.5f, 0.3f, 0.5f);
		pick.AddComponent<Rigidbody>();
		pick.AddComponent<PickUpDelay>().Tempo = 0.1f;
		pick.AddComponent<Throw_Damage>().Blood = EffectPrefab("Sangue", 2);
		return pick;
	}
}
