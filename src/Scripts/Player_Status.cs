/*
 * Tracks a networked player's health, oxygen, temperature, timed conditions (fire, poison, freeze,
 * wet, stun) and the perk flags that change how those behave. Start or Starto reset the state, and
 * LIFE_DELAY sets the real maximum health 0.1s later while Delay_Morte blocks death until then.
 * Each frame Update runs Coisas (timers, collider and effect references), Vida (health clamp,
 * death and revive), Extra_Perks, then the handler of each active condition, breathing and
 * temperature. Conditions end by clearing their flag and setting Destroy_Effect.Active on their
 * effect object. UsarHP and Cmd_UsarHP consume the held healing item, apply its effects and remove
 * it from Inventory on server and clients.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Networking;
using UnityEngine;
using UnityEngine.UI;

public class Player_Status : NetworkBehaviour
{

	public int ID;
	public int DamageFire;
	public int Damage_Poison;
	public int MaxOxigem;
	[SyncVar(hook = "OnLifeChange")]
	public int Hit_Point;
	public int Max_Hit_Point;

	public int Oxigem;

	/// <summary>
	/// Maximum health as set by LIFE_DELAY; Extra_Perks compares Max_Hit_Point against it so the
	/// Extra_Life bonus is added only once per setup.
	/// </summary>
	private int Start_Hit_Point;
	/// <summary>
	/// True from Start/Starto until LIFE_DELAY finishes; while it is true Vida still clamps health
	/// at 0 but never sets Dead.
	/// </summary>
	public bool Delay_Morte;
	[SyncVar(hook = "OnDeadChange")]
	public bool Dead;
	[SyncVar]
	public bool Assassino;
	[SyncVar]
	public bool FakeDead;
	[SyncVar]
	public bool Aiming;

	[SyncVar]
	public bool Breathing;
	public bool Hidden;
	public bool Mounted;
	public bool Dormindo;
	public bool Combate_Mode;
	public bool Zone_Use;

	/// <summary>
	/// Shared hit cooldown: FireDamage and Poison_Damage take a point only while this is false and
	/// then set it. Coisas clears it once Damage_Timer passes 1.5s, so each condition deals at most
	/// one point per cooldown. While it is true, the followed camera also shakes.
	/// </summary>
	public bool Damage;

	public bool Atencao;


	public bool OnFire;
	public bool Poisoned;
	public bool Frozen;

	public bool Wet;

	public bool Underwater;
	public bool Revive; //extra
	public bool Boom;
	public bool Stun;
	public bool Temperature_Zone;

	//Extra Perks
	public bool Extra_XP;
	public bool CandyMan;
	public bool Runner_Up;
	public bool Extra_Life;
	public bool LONG_VISION;

	public bool Librarian;
	public bool FPS;
	public bool Laser_Gun;
	public bool Bullseye;
	public bool Undiable;
	public bool Fatman;
	public bool FireMan;
	public bool Medic;
	public bool Police;
	public bool Mechanic;
	public bool StrongArms;
	public bool Healer;
	public bool Looter;
	public bool LakeBoy;
	public bool GunNut;
	public bool Gunslinger;
	public bool Coward;
	public bool Coward_Hater;
	public bool Swimmer;
	public bool LadderMan;
	public bool Polar;
	public bool TrapMaster;
	public bool ChainsawMan;
	public bool Leafy;
	public bool Australian;
	public bool Wizzard;
	public bool Cientist_Man;
	public bool Centurion;
	public bool FishMan;


	/// <summary>
	/// Guards LockPositionTimer so one raise of Atencao starts it only once; the coroutine clears
	/// it when done.
	/// </summary>
	bool Cortina;
	public bool Vision;



	public float Damage_Timer;
	public float Revive_Timer; //extra

	public float Stun_Timer;
	public float FreezeTime;


	public float OxigenTimer;
	public float WetTimer;
	public float Temperature;

	public float Temperature_Timer;
	/// <summary>
	/// Only used by WetBehavior to scale the drying speed; Start and Starto set it to 1.
	/// </summary>
	public float Temperature_Multiplier;
	public float UseTimer;
	/// <summary>
	/// Seconds the capsule collider has stayed disabled; Coisas re-enables the collider after 5.
	/// </summary>
	float Colider_Dead;

	public Collider USE_COL;

	public GameObject AtencaoObject;
	/// <summary>
	/// Spawned once on death when Fatman is set; Boom stops a second spawn until Starto clears it.
	/// </summary>
	public GameObject Explosion; // perk
	public GameObject FOG;

	public GameObject Sangue_Morto;

	public GameObject Hidden_Place;
	/// <summary>
	/// Effect objects for the conditions. Coisas sets each to null once its flag is off, so a later
	/// condition starts from an empty reference.
	/// </summary>
	public GameObject Fire;
	public GameObject Poison_Boubles;
	public GameObject StunEffect;
	public GameObject IceEffect;
	public GameObject Water;
	public GameObject Extra;

	public AudioSource PLIM;

	public AudioSource Pain_Sound;

	public bool EatingCandy;
	[SyncVar]
	public int CandyScore;

	void Start()
	{
		// Health starts at 1 with Delay_Morte raised, so Vida cannot mark the player dead before
		// LIFE_DELAY sets the real maximum.
		Delay_Morte = true;
		Hit_Point = 1;
		Cortina = false;
		DamageFire = 0;
		StartCoroutine(LIFE_DELAY(0.1f));
		Breathing = true;
		MaxOxigem = 6;
		Oxigem = MaxOxigem;
		Temperature = 36f;
		Temperature_Multiplier = 1f;
		Zone_Use = false;
		Vision = false;

	}

	/// <summary>
	/// Public re-initialization for a new life. It repeats Start, also clears Boom and Revive so
	/// the Fatman explosion and the Undiable revive can happen again, and clears every perk locally
	/// and through the server and client calls below.
	/// </summary>
	public void Starto()
	{
		Delay_Morte = true;
		Hit_Point = 1;
		Cortina = false;
		DamageFire = 0;
		StartCoroutine(LIFE_DELAY(0.1f));
		Breathing = true;
		MaxOxigem = 6;
		Oxigem = MaxOxigem;
		Temperature = 36f;
		Temperature_Multiplier = 1f;
		Zone_Use = false;
		Boom = false;
		Revive = false;
		Cmd_ResetPerks();
		if (isServer)
		{
			Rpc_ResetPerks();
		}
		Extra_XP = false;
		CandyMan = false;
		Runner_Up = false;
		Extra_Life = false;
		LONG_VISION = false;
		Librarian = false;
		FPS = false;
		Laser_Gun = false;
		Bullseye = false;
		Undiable = false;
		Fatman = false;
		FireMan = false;
		Medic = false;
		Police = false;
		Mechanic = false;
		StrongArms = false;
		Healer = false;
		Looter = false;
		LakeBoy = false;
		GunNut = false;
		Gunslinger = false;
		Coward = false;
		Coward_Hater = false;
		Swimmer = false;
		LadderMan = false;
		Polar = false;
		TrapMaster = false;
		ChainsawMan = false;
		Leafy = false;
		Australian = false;
		Wizzard = false;
		Cientist_Man = false;
		Centurion = false;
		FishMan = false;
	}

	/// <summary>
	/// With a UNET SyncVar hook the field is not assigned automatically on clients, so the hook
	/// stores the new value itself; OnDeadChange does the same for Dead.
	/// </summary>
	void OnLifeChange(int LifeUpdate)
	{
		Hit_Point = LifeUpdate;
	}

	void OnDeadChange(bool DeadUpdate)
	{
		Dead = DeadUpdate;
	}

	//Extramente importante colocar essa parte como COMMAND e RPC para ser compatível em redes separadas.
	//Porque em rede local você não precisaria do COMMAND e nem do RPC.
	[Command]
	void Cmd_ResetPerks()
	{
		Extra_XP = false;
		CandyMan = false;
		Runner_Up = false;
		Extra_Life = false;
		LONG_VISION = false;
		Librarian = false;
		FPS = false;
		Laser_Gun = false;
		Bullseye = false;
		Undiable = false;
		Fatman = false;
		FireMan = false;
		Medic = false;
		Police = false;
		Mechanic = false;
		StrongArms = false;
		Healer = false;
		Looter = false;
		LakeBoy = false;
		GunNut = false;
		Gunslinger = false;
		Coward = false;
		Coward_Hater = false;
		Swimmer = false;
		LadderMan = false;
		Polar = false;
		TrapMaster = false;
		ChainsawMan = false;
		Leafy = false;
		Australian = false;
		Wizzard = false;
		Cientist_Man = false;
		Centurion = false;
		FishMan = false;
	}

	[ClientRpc]
	void Rpc_ResetPerks()
	{
		Extra_XP = false;
		CandyMan = false;
		Runner_Up = false;
		Extra_Life = false;
		LONG_VISION = false;
		Librarian = false;
		FPS = false;
		Laser_Gun = false;
		Bullseye = false;
		Undiable = false;
		Fatman = false;
		FireMan = false;
		Medic = false;
		Police = false;
		Mechanic = false;
		StrongArms = false;
		Healer = false;
		Looter = false;
		LakeBoy = false;
		GunNut = false;
		Gunslinger = false;
		Coward = false;
		Coward_Hater = false;
		Swimmer = false;
		LadderMan = false;
		Polar = false;
		TrapMaster = false;
		ChainsawMan = false;
		Leafy = false;
		Australian = false;
		Wizzard = false;
		Cientist_Man = false;
		Centurion = false;
		FishMan = false;
	}

	/// <summary>
	/// After the delay, maximum health becomes 8, or 12 when Assassino is set. Health is then
	/// filled, Dead and Delay_Morte are cleared, and gravity is restored if the object has a
	/// Movement_Script.
	/// </summary>
	IEnumerator LIFE_DELAY(float Delay)
	{
		yield return new WaitForSeconds(Delay);
		if (!Assassino)
		{
			Max_Hit_Point = 8;
		}
		else
		{
			Max_Hit_Point = 12;
		}
		Start_Hit_Point = Max_Hit_Point;
		Hit_Point = Max_Hit_Point;
		Dead = false;
		Delay_Morte = false;
		if (GetComponent<Movement_Script>() != null)
			GetComponent<Movement_Script>().NoGravity = false;
	}

	/// <summary>
	/// Coisas runs first, so a cooldown that expires this frame allows fire or poison to tick in
	/// the same frame. Vida runs before the condition handlers, so a tick that takes health to 0
	/// only becomes death on the next frame's Vida.
	/// </summary>
	void Update()
	{
		Coisas();
		Vida();
		Extra_Perks();
		// FireDamage runs before Poison_Damage and both share Damage, so while the player is both
		// burning and poisoned, fire takes every tick and the poison count only advances once the
		// fire is out.
		if (OnFire)
		{
			FireDamage();
		}
		if (Poisoned)
		{
			Poison_Damage();
		}
		if (Frozen)
		{
			FrozenBehavior();
		}
		if (Wet)
		{
			WetBehavior();
		}
		Respirando();
		TemperatureBehavior();
		// Only the object the main camera's Camera_Behaviour follows shakes the camera, and only
		// if it has a Movement_Script.
		if (GetComponent<Movement_Script>() != null)
		{
			if (Camera.main.GetComponent<Camera_Behaviour>().Player == gameObject)
			{
				if (Damage)
				{
					Camera.main.GetComponent<Camera_Behaviour>().SHAKEW = true;
				}
			}
		}
	}

	/// <summary>
	/// Temperature is first snapped into range (above 40 becomes 39.8, below 30.5 becomes 31), and
	/// a dead player also loses 1 per second. Then exactly one rule applies, in this order: fire
	/// heats 0.8/s up to 39.8, frozen cools 0.8/s down to 31, wet cools 0.3/s down to 33, otherwise
	/// it drifts 1/s toward the scene's ambient value unless Temperature_Zone is set. Example:
	/// ambient 20 from 36 falls to about 30.5 in 5.5s, then the snap holds it near 31.
	/// </summary>
	void TemperatureBehavior()
	{
		if (Dead)
		{
			Temperature = Temperature - (1 * Time.deltaTime);
		}
		if (Temperature > 40)
		{
			Temperature = 39.8f;
		}
		if (Temperature < 30.5f)
		{
			Temperature = 31f;
		}

		if (OnFire)
		{
			if (Temperature < 39.8f)
				Temperature = Temperature + (0.8f * Time.deltaTime);
		}
		else
		{
			if (Frozen)
			{
				if (Temperature > 31f)
					Temperature = Temperature - (0.8f * Time.deltaTime);
			}
			else
			{
				if (Wet)
				{
					if (Temperature > 33)
						Temperature = Temperature - (0.3f * Time.deltaTime);
				}
				else
				{
					// Inside a Temperature_Zone nothing here moves the temperature except the
					// cooling of a dead player.
					if (!Temperature_Zone)
					{
						if (Temperature > Camera.main.GetComponent<Temperature_Scene>().AMBIENT_TEMPERATURE)
						{
							Temperature = Temperature - (1 * Time.deltaTime);
						}
						else if (Temperature < Camera.main.GetComponent<Temperature_Scene>().AMBIENT_TEMPERATURE)
						{
							Temperature = Temperature + (1 * Time.deltaTime);
						}
					}
				}

			}
		}
	}

	/// <summary>
	/// OxigenTimer is shared by draining and refilling, so a partial count carries over when
	/// Breathing flips. Refill is 1 unit per second up to MaxOxigem. MaxOxigem only changes while
	/// not breathing, and a larger Oxigem is not cut down when the cap shrinks; it just stops
	/// refilling above it.
	/// </summary>
	void Respirando()
	{
		if (!Breathing)
		{
			// Drain rate and cap depend on the perks: LakeBoy alone 1.5/s with cap 4, Swimmer
			// alone 0.5/s with cap 8, both 0.9/s with cap 7, neither 1/s with cap 6. Example:
			// Swimmer alone loses one unit every 2s, so 6 units last about 12s.
			if (LakeBoy && !Swimmer)
			{
				OxigenTimer = OxigenTimer + (1.5f * Time.deltaTime);
				MaxOxigem = 4;
			}
			else if (!LakeBoy && Swimmer)
			{
				OxigenTimer = OxigenTimer + (0.5f * Time.deltaTime);
				MaxOxigem = 8;
			}
			else if (Swimmer && LakeBoy)
			{
				OxigenTimer = OxigenTimer + (0.9f * Time.deltaTime);
				MaxOxigem = 7;
			}
			else
			{
				OxigenTimer = OxigenTimer + (1 * Time.deltaTime);
				MaxOxigem = 6;
			}

			if (Oxigem > 0)
			{
				if (OxigenTimer > 1)
				{
					OxigenTimer = 0;
					Oxigem--;
				}
			}
			else
			{
				// With no oxygen left, each 2 timer units cost one hit point; for Swimmer alone at
				// 0.5/s that is one point every 4s.
				if (OxigenTimer > 2)
				{
					OxigenTimer = 0;
					Hit_Point = Hit_Point - 1;
				}
			}

		}
		else
		{
			if (Oxigem < MaxOxigem)
			{
				OxigenTimer = OxigenTimer + (1 * Time.deltaTime);
				if (OxigenTimer > 1)
				{
					OxigenTimer = 0;
					Oxigem++;
				}
			}
		}

	}

	/// <summary>
	/// Drying ends once WetTimer passes 15. At multiplier 1 that takes 15s, or 7.5s with FishMan
	/// doubling the rate.
	/// </summary>
	void WetBehavior()
	{
		if (!FishMan)
		{
			WetTimer = WetTimer + (1f * Temperature_Multiplier * Time.deltaTime);
		}
		else
		{
			WetTimer = WetTimer + (2f * Temperature_Multiplier * Time.deltaTime);
		}
		// Being wet puts out fire every frame, but the fire's Destroy_Effect is not activated
		// here; once OnFire is false, Coisas drops the Fire reference.
		if (OnFire)
		{
			OnFire = false;
			DamageFire = 0;
			if (Fire != null)
			{
				if (Fire.GetComponentInChildren<ParticleSystem>() != null)
				{
					Fire.GetComponentInChildren<ParticleSystem>().loop = false; Fire.GetComponentInChildren<ParticleSystem>().Stop();

				}
			}
		}
		if (WetTimer > 15)
		{
			WetTimer = 0;
			Wet = false;
			if (Water != null)
			{
				if (Water.GetComponentInChildren<ParticleSystem>() != null)
				{
					Water.GetComponentInChildren<ParticleSystem>().loop = false; Water.GetComponentInChildren<ParticleSystem>().Stop();
				}
				Water.GetComponent<Destroy_Effect>().Active = true;
			}
		}
	}

	/// <summary>
	/// Poison deals one point per Damage cooldown and ends on the eighth tick. The first tick is
	/// immediate and the rest come about 1.5s apart, so 8 points are lost over roughly 10.5s.
	/// </summary>
	void Poison_Damage()
	{
		if (!Damage)
		{
			Hit_Point = Hit_Point - 1; Damage_Poison++; Damage = true;
			if (Pain_Sound != null)
			{
				if (!Pain_Sound.isPlaying) { Pain_Sound.Play(); }
			}
		}
		// The count is compared with == 8 and reset to 0 here, so it also restarts from 0 if the
		// player is poisoned again.
		if (Damage_Poison == 8)
		{
			Poisoned = false;
			if (Poison_Boubles != null)
			{
				if (Poison_Boubles.GetComponent<Destroy_Effect>() != null)
				{
					Poison_Boubles.GetComponent<Destroy_Effect>().Active = true;
				}
				
				if (Poison_Boubles.GetComponentInChildren<ParticleSystem>() != null)
				{
					Poison_Boubles.GetComponentInChildren<ParticleSystem>().loop = false; Poison_Boubles.GetComponentInChildren<ParticleSystem>().Stop();
				}
			}
			Damage_Poison = 0;
		}
	}

	void FireDamage()
	{
		if (!Damage)
		{
			Hit_Point = Hit_Point - 1; DamageFire++; Damage = true;
			if (Pain_Sound != null)
			{
				if (!Pain_Sound.isPlaying) { Pain_Sound.Play(); }
			}
		}
		// Fire ends after 6 ticks, or 3 with FireMan; the counter is reset when it reaches that
		// value.
		int Max_Fire_Damage;
		if (FireMan)
		{
			Max_Fire_Damage = 3;
		}
		else
		{
			Max_Fire_Damage = 6;
		}
		if (DamageFire == Max_Fire_Damage)
		{
			OnFire = false;
			if (Fire != null)
			{

				if (Fire.GetComponent<Destroy_Effect>() != null)
				{
					Fire.GetComponent<Destroy_Effect>().Active = true;

				}
				if (Fire.GetComponentInChildren<ParticleSystem>() != null)
				{
					Fire.GetComponentInChildren<ParticleSystem>().loop = false; Fire.GetComponentInChildren<ParticleSystem>().Stop();
				}
			}
			DamageFire = 0;
		}
	}

	/// <summary>
	/// The thaw comes once FreezeTime passes 10: 10s normally, 5s with Polar. While frozen, fire
	/// and poison are cancelled every frame along with their counters and particles.
	/// </summary>
	void FrozenBehavior()
	{
		if (Polar)
		{
			FreezeTime = FreezeTime + (2 * Time.deltaTime);
		}
		else
		{
			FreezeTime = FreezeTime + (1 * Time.deltaTime);
		}
		if (FreezeTime > 10)
		{
			FreezeTime = 0;
			Frozen = false;
			if (IceEffect != null)
			{
				if (IceEffect.GetComponentInChildren<ParticleSystem>() != null)
				{
					IceEffect.GetComponentInChildren<ParticleSystem>().loop = false; IceEffect.GetComponentInChildren<ParticleSystem>().Stop();

				}
				if (IceEffect.GetComponent<Destroy_Effect>() != null)
				{
					IceEffect.GetComponent<Destroy_Effect>().Active = true;
				}
			}
		}
		OnFire = false;
		DamageFire = 0;
		Poisoned = false;
		Damage_Poison = 0;
		if (Fire != null)
		{
			if (Fire.GetComponentInChildren<ParticleSystem>() != null)
			{
				Fire.GetComponentInChildren<ParticleSystem>().loop = false; Fire.GetComponentInChildren<ParticleSystem>().Stop();

			}
		}
		if (Poison_Boubles != null)
		{
			if (Poison_Boubles.GetComponentInChildren<ParticleSystem>() != null)
			{
				Poison_Boubles.GetComponentInChildren<ParticleSystem>().loop = false; Poison_Boubles.GetComponentInChildren<ParticleSystem>().Stop();
			}
		}
	}

	/// <summary>
	/// The FOG light is rewritten every frame from LONG_VISION (wide and bright, or narrow and
	/// dimmer), so FOG needs a Light component.
	/// </summary>
	void Extra_Perks()
	{

		if (LONG_VISION)
		{
			if (FOG != null)
			{
				FOG.GetComponent<Light>().spotAngle = 100;
				FOG.GetComponent<Light>().range = 50;
				FOG.GetComponent<Light>().intensity = 5;
			}
		}
		else
		{
			if (FOG != null)
			{
				FOG.GetComponent<Light>().spotAngle = 70;
				FOG.GetComponent<Light>().range = 20;
				FOG.GetComponent<Light>().intensity = 3.5f;
			}
		}
		// Extra_Life adds 4 to the maximum and refills health while the maximum still equals
		// Start_Hit_Point. Example: 8 becomes 12, and since 12 no longer equals 8 the bonus is not
		// applied again.
		if (Extra_Life)
		{
			if (Max_Hit_Point == Start_Hit_Point)
			{
				Max_Hit_Point = Max_Hit_Point + 4;
				Hit_Point = Max_Hit_Point;
			}
		}

	}

	/// <summary>
	/// Health is clamped to the maximum. At 0 or below it is held at 0, and once Delay_Morte is
	/// false the death step runs a single time per Dead flag.
	/// </summary>
	void Vida()
	{
		if (Hit_Point > Max_Hit_Point) { Hit_Point = Max_Hit_Point; }

		if (Hit_Point <= 0)
		{
			Hit_Point = 0;

			if (!Delay_Morte)
			{
				if (!Dead)
				{
					Dead = true;
					// Death disables the capsule collider, spawns Sangue_Morto and, for Fatman,
					// the Explosion once.
					if (GetComponent<CapsuleCollider>() != null)
					{
						GetComponent<CapsuleCollider>().enabled = false;
					}
					Instantiate(Sangue_Morto, transform.position, transform.rotation);
					if (Fatman)
					{
						if (!Boom)
						{
							if (Explosion != null)
							{
								Instantiate(Explosion, transform.position, transform.rotation);
								Boom = true;
							}
						}
					}

				}
			}

			// Undiable waits 10s at 0 health, then revives the player with 1 point and clears fire
			// and poison. Revive stays true afterwards, so this happens once per Starto.
			if (Undiable)
			{
				if (!Revive)
				{
					Revive_Timer = Revive_Timer + (1 * Time.deltaTime);
					if (GetComponent<CapsuleCollider>() != null)
					{
						GetComponent<CapsuleCollider>().enabled = false;
					}
					if (Revive_Timer > 10)
					{
						Hit_Point = 1;
						Dead = false;
						Revive = true;
						Revive_Timer = 0;
						Poisoned = false;
						OnFire = false;
						if (Fire != null)
						{
							Fire.GetComponent<Destroy_Effect>().Active = true;
						}
						if (Poison_Boubles != null)
						{
							Poison_Boubles.GetComponent<Destroy_Effect>().Active = true;
							Poison_Boubles.GetComponentInChildren<ParticleSystem>().loop = false;
						}							
						if (GetComponent<CapsuleCollider>() != null)
						{
							GetComponent<CapsuleCollider>().enabled = true;
						}
						// After a revive, a player that is neither FPS nor IA also has the main
						// camera's FPS flag cleared.
						if (!FPS)
						{
							if (!GetComponent<Movement_Script>().IA)
							{
								Camera.main.GetComponent<Camera_Behaviour>().FPS = false;
							}
						}
					}
				}
			}
		}

		// No perk can raise the maximum above 20 for more than a frame.
		if (Max_Hit_Point > 20)
		{
			Max_Hit_Point = 20;
		}
	}

	void Coisas()
	{
		// Only objects without Online_Player drive USE_COL. Setting Zone_Use opens the collider,
		// and it turns itself off after about 0.05s of UseTimer.
		if (GetComponent<Online_Player>() == null)
		{
			USE_COL.enabled = Zone_Use;
			if (Zone_Use == true)
			{
				UseTimer = UseTimer + (1 * Time.deltaTime);
				if (UseTimer > 0.05f)
				{
					UseTimer = 0;
					Zone_Use = false;
				}
			}
			else
			{
				UseTimer = 0;
			}

		}
		if (Atencao)
		{
			if (!Cortina)
			{
				Cortina = true;
				StartCoroutine(LockPositionTimer(1));
			}
		}

		if (Damage)
		{
			Damage_Timer = Damage_Timer + (1 * Time.deltaTime);
		}
		if (Damage_Timer > 1.5f)
		{
			Damage_Timer = 0f;
			Damage = false;
		}
		// Each frame the collider stays disabled counts toward Colider_Dead. After 5s it is
		// re-enabled, whatever disabled it.
		if (GetComponent<CapsuleCollider>() != null)
		{
			if (!GetComponent<CapsuleCollider>().enabled)
			{
				Colider_Dead = Colider_Dead + (1 * Time.deltaTime);
			}
			if (Colider_Dead > 5)
			{
				GetComponent<CapsuleCollider>().enabled = true;
				Colider_Dead = 0;
			}
		}
		// Stun ends after 5s and its effect object is released through Destroy_Effect.
		if (Stun)
		{
			Stun_Timer = Stun_Timer + (1 * Time.deltaTime);
			if (Stun_Timer > 5)
			{
				Stun_Timer = 0;
				Stun = false;
				if (StunEffect != null)
				{
					StunEffect.GetComponent<Destroy_Effect>().Active = true;
					if (StunEffect.GetComponentInChildren<ParticleSystem>() != null)
					{
						StunEffect.GetComponentInChildren<ParticleSystem>().loop = false; StunEffect.GetComponentInChildren<ParticleSystem>().Stop();
					}
				}
			}
		}
		else
		{
			if (StunEffect != null)
			{
				StunEffect = null;
			}
		}

		// Once a condition flag is off its reference is dropped, so UsarHP's check for an existing
		// Poison_Boubles sees none and spawns a new one.
		if (!OnFire)
		{
			if (Fire != null)
			{
				Fire = null;
			}
		}

		if (!Poisoned)
		{
			if (Poison_Boubles != null)
			{
				Poison_Boubles = null;
			}
		}

		if (!Frozen)
		{
			if (IceEffect != null)
			{
				IceEffect = null;
			}
		}

		if (!Wet)
		{
			if (Water != null)
			{
				Water = null;
			}
		}


	}

	/// <summary>
	/// The held item and its inventory slot are read first. Effects apply only while Hit_Point does
	/// not exceed Max_Hit_Point.
	/// </summary>
	public void UsarHP()
	{
		GameObject Item_Object = GetComponent<Aim_Behavior>().Current_Hold_Item.gameObject;
		int ITEM_NUMBER = GetComponent<Inventory>().Current_Item;
		Debug.Log("UsarHP");
		if (Hit_Point <= Max_Hit_Point)
		{
			// Healer adds Recovery_Value twice; Vida trims any excess next frame. Example: 5 of 8
			// with value 3 reaches 11, then is clamped to 8.
			if (!Healer)
			{
				Hit_Point = Hit_Point + Item_Object.GetComponent<Health_Recovery>().Recovery_Value;
			}
			else
			{
				Hit_Point = Hit_Point + Item_Object.GetComponent<Health_Recovery>().Recovery_Value;
				Hit_Point = Hit_Point + Item_Object.GetComponent<Health_Recovery>().Recovery_Value;
			}
			// A clean item, or any item for a Healer, cures poison only when it is Medicine or the
			// player is a Healer. Otherwise a Poisoned item restarts the poison count and spawns
			// its Poison prefab 0.8 units above the player, parented to it, unless one exists.
			if (!Item_Object.GetComponent<Health_Recovery>().Poisoned || Healer)
			{
				if (Item_Object.GetComponent<Health_Recovery>().Medicine || Healer)
				{
					Poisoned = false;
					Damage_Poison = 0;
					if (Poison_Boubles != null)
					{
						if (Poison_Boubles.GetComponent<Destroy_Effect>() != null)
						{
							Poison_Boubles.GetComponent<Destroy_Effect>().Active = true;
							if (Poison_Boubles.GetComponentInChildren<ParticleSystem>() != null)
							{
								Poison_Boubles.GetComponentInChildren<ParticleSystem>().loop = false; Poison_Boubles.GetComponentInChildren<ParticleSystem>().Stop();
							}
						}
					}

				}
			}
			else
			{
				Poisoned = true;
				Damage_Poison = 0;
				if (Poison_Boubles == null)
				{
					GameObject PoisonObj = Instantiate(Item_Object.GetComponent<Poison_Behavior>().Poison, gameObject.transform.position + Vector3.up * 0.8f, gameObject.transform.rotation);
					PoisonObj.transform.parent = gameObject.transform;
					Poison_Boubles = PoisonObj;
				}
			}
			// Absorvent items dry the player, Liquid ones put out fire and mark objective 6
			// complete, and Hot ones end freezing.
			if (Item_Object.GetComponent<Health_Recovery>().Absorvent)
			{
				Wet = false;
				WetTimer = 0;
				if (Water != null)
				{
					if (Water.GetComponent<Destroy_Effect>() != null)
					{
						Water.GetComponent<Destroy_Effect>().Active = true;
						if (Water.GetComponentInChildren<ParticleSystem>() != null)
						{
							Water.GetComponentInChildren<ParticleSystem>().loop = false;
						}

					}
				}

			}
			if (Item_Object.GetComponent<Health_Recovery>().Liquid)
			{
				OnFire = false;
				DamageFire = 0;
				if (Fire != null)
				{

					if (Fire.GetComponent<Destroy_Effect>() != null)
					{
						Fire.GetComponent<Destroy_Effect>().Active = true;
						if (Fire.GetComponentInChildren<ParticleSystem>() != null)
						{
							Fire.GetComponentInChildren<ParticleSystem>().loop = false;
						}
					}					

				}
				//objetivo
				if (gameObject.GetComponent<OBJETIVO_PLAYERS>() != null)
				{
					if (gameObject.GetComponent<OBJETIVO_PLAYERS>().OBJECTIVE == 6)
					{
						gameObject.GetComponent<OBJETIVO_PLAYERS>().OBJ_COMP = true;
					}
				}
			}
			if (Item_Object.GetComponent<Health_Recovery>().Hot)
			{
				Frozen = false;
				FreezeTime = 0f;
				if (IceEffect != null)
				{
					if (IceEffect.GetComponent<Destroy_Effect>() != null)
					{
						IceEffect.GetComponent<Destroy_Effect>().Active = true;
						if (IceEffect.GetComponentInChildren<ParticleSystem>() != null)
						{
							IceEffect.GetComponentInChildren<ParticleSystem>().loop = false;
						}
					}					

				}
			}
			// Candy raises speed by a tenth of Recovery_Value (5 gives +0.5). CandyScore is a
			// SyncVar, so a client sends the amount through Cmd_AddScore and the server adds it
			// directly.
			if (Item_Object.GetComponent<Health_Recovery>().Candy)
			{
				GetComponent<Movement_Script>().Speed = GetComponent<Movement_Script>().Speed + Item_Object.GetComponent<Health_Recovery>().Recovery_Value / 10f;
				EatingCandy = true;
				if (!isServer)
				{
					Cmd_AddScore(Item_Object.GetComponent<Health_Recovery>().Recovery_Value);
				}
				else
				{
					CandyScore = CandyScore + Item_Object.GetComponent<Health_Recovery>().Recovery_Value;
				}
			}

			if (!Item_Object.GetComponent<Health_Recovery>().Som.isPlaying)
			{
				Item_Object.GetComponent<Health_Recovery>().Som.Play();
			}

			// The slot is emptied and the item is removed over the network and locally after 1s.
			if (Item_Object != null)
			{
				GetComponent<Inventory>().Itens[GetComponent<Inventory>().Current_Item] = null;
				NetworkServer.Destroy(Item_Object);
				Destroy(Item_Object, 1);
			}
		}
		// ITEM_NUMBER was captured before the slot was cleared, so these calls address the
		// original slot on server and clients.
		if (isServer)
		{
			Rpc_DestroyHP(ITEM_NUMBER);
		}
		Cmd_DestroyHP(ITEM_NUMBER);
		Destroy(GetComponent<Inventory>().Itens[ITEM_NUMBER]);
		NetworkServer.Destroy(GetComponent<Inventory>().Itens[ITEM_NUMBER]);
	}

	/// <summary>
	/// Runs on the server, which owns the SyncVar; the new total then reaches the clients.
	/// </summary>
	[Command]
	public void Cmd_AddScore(int Score)
	{
		CandyScore = CandyScore + Score;
	}

	/// <summary>
	/// Server-side copy of UsarHP with the same steps, but it destroys the item after 0.5s and
	/// reads the Poison prefab through Aim_Behavior's held item.
	/// </summary>
	[Command]
	public void Cmd_UsarHP()
	{
		GameObject Item_Object = GetComponent<Aim_Behavior>().Current_Hold_Item.gameObject;
		int ITEM_NUMBER = GetComponent<Inventory>().Current_Item;
		Debug.Log("UsarHP");
		if (Hit_Point <= Max_Hit_Point)
		{
			if (!Healer)
			{
				Hit_Point = Hit_Point + Item_Object.GetComponent<Health_Recovery>().Recovery_Value;
			}
			else
			{
				Hit_Point = Hit_Point + Item_Object.GetComponent<Health_Recovery>().Recovery_Value;
				Hit_Point = Hit_Point + Item_Object.GetComponent<Health_Recovery>().Recovery_Value;
			}
			if (!Item_Object.GetComponent<Health_Recovery>().Poisoned || Healer)
			{
				if (Item_Object.GetComponent<Health_Recovery>().Medicine || Healer)
				{
					Poisoned = false;
					Damage_Poison = 0;
					if (Poison_Boubles != null)
					{
						if (Poison_Boubles.GetComponent<Destroy_Effect>() != null)
						{
							Poison_Boubles.GetComponent<Destroy_Effect>().Active = true;
							if (Poison_Boubles.GetComponentInChildren<ParticleSystem>() != null)
							{
								Poison_Boubles.GetComponentInChildren<ParticleSystem>().loop = false; Poison_Boubles.GetComponentInChildren<ParticleSystem>().Stop();
							}
						}
					}

				}
			}
			else
			{
				Poisoned = true;
				Damage_Poison = 0;
				if (Poison_Boubles == null)
				{
					GameObject PoisonObj = Instantiate(GetComponent<Aim_Behavior>().Current_Hold_Item.GetComponent<Poison_Behavior>().Poison, gameObject.transform.position + Vector3.up * 0.8f, gameObject.transform.rotation);
					PoisonObj.transform.parent = gameObject.transform;
					Poison_Boubles = PoisonObj;
				}
			}
			if (Item_Object.GetComponent<Health_Recovery>().Absorvent)
			{
				Wet = false;
				WetTimer = 0;
				if (Water != null)
				{
					if (Water.GetComponent<Destroy_Effect>() != null)
					{
						Water.GetComponent<Destroy_Effect>().Active = true;
						if (Water.GetComponentInChildren<ParticleSystem>() != null)
						{
							Water.GetComponentInChildren<ParticleSystem>().loop = false;
						}

					}
				}

			}
			if (Item_Object.GetComponent<Health_Recovery>().Liquid)
			{
				OnFire = false;
				DamageFire = 0;
				if (Fire != null)
				{

					if (Fire.GetComponent<Destroy_Effect>() != null)
					{
						Fire.GetComponent<Destroy_Effect>().Active = true;
						if (Fire.GetComponentInChildren<ParticleSystem>() != null)
						{
							Fire.GetComponentInChildren<ParticleSystem>().loop = false;
						}
					}
					

				}
				//objetivo
				if (gameObject.GetComponent<OBJETIVO_PLAYERS>() != null)
				{
					if (gameObject.GetComponent<OBJETIVO_PLAYERS>().OBJECTIVE == 6)
					{
						gameObject.GetComponent<OBJETIVO_PLAYERS>().OBJ_COMP = true;
					}
				}
			}
			if (Item_Object.GetComponent<Health_Recovery>().Hot)
			{
				Frozen = false;
				FreezeTime = 0f;
				if (IceEffect != null)
				{
					if (IceEffect.GetComponent<Destroy_Effect>() != null)
					{
						IceEffect.GetComponent<Destroy_Effect>().Active = true;
						if (IceEffect.GetComponentInChildren<ParticleSystem>() != null)
						{
							IceEffect.GetComponentInChildren<ParticleSystem>().loop = false;
						}
					}
				}
			}
			if (Item_Object.GetComponent<Health_Recovery>().Candy)
			{
				GetComponent<Movement_Script>().Speed = GetComponent<Movement_Script>().Speed + Item_Object.GetComponent<Health_Recovery>().Recovery_Value / 10f;
				EatingCandy = true;
				if (!isServer)
				{
					Cmd_AddScore(Item_Object.GetComponent<Health_Recovery>().Recovery_Value);
				}
				else
				{
					CandyScore = CandyScore + Item_Object.GetComponent<Health_Recovery>().Recovery_Value;
				}
			}

			if (!Item_Object.GetComponent<Health_Recovery>().Som.isPlaying)
			{
				Item_Object.GetComponent<Health_Recovery>().Som.Play();
			}

			if (Item_Object != null)
			{
				GetComponent<Inventory>().Itens[GetComponent<Inventory>().Current_Item] = null;
				Destroy(Item_Object, 0.5f);
				NetworkServer.Destroy(Item_Object);
			}
		}
		if (isServer)
		{
			Rpc_DestroyHP(ITEM_NUMBER);
		}
		Cmd_DestroyHP(ITEM_NUMBER);
		Destroy(GetComponent<Inventory>().Itens[ITEM_NUMBER]);
		NetworkServer.Destroy(GetComponent<Inventory>().Itens[ITEM_NUMBER]);
	}

	/// <summary>
	/// Runs on every client for the given inventory slot.
	/// </summary>
	[ClientRpc]
	void Rpc_DestroyHP(int Numb)
	{
		NetworkServer.Destroy(GetComponent<Inventory>().Itens[Numb]);
		Destroy(GetComponent<Inventory>().Itens[Numb]);
	}

	/// <summary>
	/// Runs on the server for the given inventory slot.
	/// </summary>
	[Command]
	void Cmd_DestroyHP(int Numb)
	{
		NetworkServer.Destroy(GetComponent<Inventory>().Itens[Numb]);
		Destroy(GetComponent<Inventory>().Itens[Numb]);
	}

	/// <summary>
	/// Coisas starts this with a 1s delay. It plays PLIM and spawns AtencaoObject 2 units above the
	/// player, then clears Atencao, enables Combate_Mode and releases Cortina so a later Atencao
	/// can start it again.
	/// </summary>
	IEnumerator LockPositionTimer(float Delay)
	{
		PLIM.Play();
		Instantiate(AtencaoObject, transform.position + Vector3.up * 2, transform.rotation);
		yield return new WaitForSeconds(Delay);
		Atencao = false;
		Combate_Mode = true;
		Cortina = false;

	}
}
