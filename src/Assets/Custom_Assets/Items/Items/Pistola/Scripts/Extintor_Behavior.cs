/*
 * Runs a spraying tool whose Shooting flag has to be set again every frame, because Shot clears it
 * at the end. While the flag is set and Ammo is above 0, the smoke loops, the Col and Trig
 * colliders are on, the spray sound plays and Ammo drains 10 per second. At 0 everything stops and
 * NoAmmo_Sound plays; when not shooting, Update switches everything off.
 */
using UnityEngine;
using UnityEngine.Networking;

public class Extintor_Behavior : NetworkBehaviour {

	public AudioSource Shot_Sound;
	public AudioSource NoAmmo_Sound;

	[SyncVar]
	public bool Shooting;
	[SyncVar]
	public float Ammo;
	public float MaxAmmo;
	public int AmmoType;
	public ParticleSystem Fumaca;
	public ParticleSystem FumacaGrossa;

	public Collider Col;
	public Collider Trig;
	public Light Luz;
	// Use this for initialization
	void Start () {
		// Fumaca and Luz may be left empty, and the light is only handled together with Fumaca.
		if(Fumaca != null){
			Fumaca.loop = false;
			if(Luz != null){
				Luz.enabled = false;
			}
		}
		FumacaGrossa.loop = false;
		Shot_Sound.Stop();

		
	}
	
	// Update is called once per frame
	void Update () {
		if(Shooting == true){
			Shot();
		}
		else{
			if(Fumaca != null){
				Fumaca.loop = false;
				if(Luz != null){
					Luz.enabled = false;
				}
			}
			FumacaGrossa.loop = false;
			Col.enabled = false;
			Trig.enabled = false;
			if(Shot_Sound.isPlaying){
				Shot_Sound.Stop();
			}
		}
	}

	void Fumaca_Online (){
		Fumaca.Play();
		FumacaGrossa.Play();

		Fumaca.loop = true;
		FumacaGrossa.loop = true;
	}

	void Shot (){

		if(Ammo > 0){				
			if(GetComponent<Online_Player>() != null){
				Fumaca_Online ();	
				
			}
			if(Fumaca != null){
				if(Fumaca.isPlaying == false){
					Fumaca.Play();
					if(Luz != null){
						Luz.enabled = true;
					}
				}
				Fumaca.loop = true;
			}
			if(FumacaGrossa.isPlaying == false){
				FumacaGrossa.Play();
			}
			FumacaGrossa.loop = true;
			Col.enabled = true;
			Trig.enabled = true;
			// Example: 100 ammo lasts 10 seconds of holding.
			Ammo = Ammo - 10 * Time.deltaTime;
		
			if(Shot_Sound.isPlaying == false){
				Shot_Sound.Play();
			}
		}
		else{
			if(Fumaca != null){
				Fumaca.loop = false;
			}
			FumacaGrossa.loop = false;
			Col.enabled = false;
			Trig.enabled = false;
			if(Shot_Sound.isPlaying){
				Shot_Sound.Stop();
			}
			if(NoAmmo_Sound.isPlaying == false){
				NoAmmo_Sound.Play();
			}

		}
		Shooting = false;
	}
}
