/*
 * Drives a firearm, either networked or local. Update reads the synced Shooting flag every frame
 * and sends it to hitscan firing (Shot) or spawned-object firing (Shot_Projectile), in some cases
 * only after a charge-up. Two latches gate each fire call. Capsule_On is cleared when Muzzle_Timer
 * passes Timer_Float, and ShootDelay is cleared when Delay_Timer passes Tempo. The fire calls
 * advance both timers so Update can release them. Hand_Shake writes a random offset into RNG, and
 * the raycasts, the laser and projectile launches add it to the muzzle's forward vector. Hits are
 * resolved by collider tag into damage, state flags, decals and pushes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;

/// <summary>
/// One component per weapon object; its public references (muzzle, capsule points, prefabs, sounds)
/// are set on the object and read directly by the fire methods.
/// </summary>
public class Gun_Behavior : NetworkBehaviour {
	public GameObject Self;
    /// <summary>
    /// When set, each hit on a HIDE object subtracts Dano_Arma twice instead of once, in both the
    /// single-ray and the pellet paths.
    /// </summary>
    public bool CH;
    /// <summary>
    /// Synced mode switch: when true, only the server advances Muzzle_Timer, spawns projectiles and
    /// destroys the weapon; when false, all of it runs locally.
    /// </summary>
    [SyncVar] public bool NET;
    /// <summary>
    /// Good_Aim or ChargeWeapons selects the narrower offset ranges in Hand_Shake.
    /// </summary>
    public bool Good_Aim;
	/// <summary>
	/// Only changes the empty-magazine sound: automatic weapons restart it on every trigger cycle,
	/// others let it finish first.
	/// </summary>
	public bool Automatic;
    /// <summary>
    /// Hitscan weapons with this set cast 8 rays per shot, each with its own offset and full
    /// Dano_Arma, for one round of Ammo.
    /// </summary>
    public bool Spread;

    /// <summary>
    /// Trigger state polled by Update; it stays true until Update clears it after Muzzle_Timer
    /// passes Timer_Float, so a fire method runs on every frame in between.
    /// </summary>
    [SyncVar] public bool Shooting;
	/// <summary>
	/// Per-trigger latch: the first fire call that passes sets it, which blocks further ammo use
	/// until Update clears it at the end of the cycle; it also limits the empty click to once per
	/// cycle.
	/// </summary>
	public bool Capsule_On;
    public bool Projectile;
    /// <summary>
    /// Projectile weapons with this set are gated by ShootDelay instead of Capsule_On, and the
    /// weapon object is destroyed once its last round is thrown.
    /// </summary>
    public bool Throwable;
    /// <summary>
    /// Shooting must be held for longer than Tempo seconds before a shot goes out; ChargeTrail,
    /// Muzzle_Particle and Muzzle_Light are used for these weapons without null checks.
    /// </summary>
    public bool ChargeWeapons;
    /// <summary>
    /// One-shot flag: the next projectile launched gets Poison_Damage, and this flag and the
    /// owner's Poison_Behavior flag are cleared.
    /// </summary>
    public bool Poisoned;
    /// <summary>
    /// Set at the end of every fire call; Update counts Delay_Timer while it is set and clears it
    /// once Delay_Timer passes Tempo, and Shot and the throwable branch refuse to fire while it is
    /// set.
    /// </summary>
    public bool ShootDelay;
    public bool Boomerang;
    public bool Fireable;
    /// <summary>
    /// Throwables with this set are spawned without launch force.
    /// </summary>
    public bool PlaceableObject;

    /// <summary>
    /// Synced round count; one round per trigger cycle, even for an 8-pellet spread shot.
    /// </summary>
    [SyncVar] public int Ammo;
	public int MaxAmmo;
	public int AmmoType;
	/// <summary>
	/// Damage per ray, also used to scale the push on struck rigidbodies (×100 for a single ray,
	/// ×250 per pellet).
	/// </summary>
	public int Dano_Arma;
	public Light Muzzle_Light;
	public ParticleSystem Muzzle_Particle;

    /// <summary>
    /// Synced; each fire call adds deltaTime, and passing Timer_Float ends the cycle. Example:
    /// Timer_Float 0.25 at 60 fps ends the cycle after about 15 fire calls.
    /// </summary>
    [SyncVar] public float Muzzle_Timer;
	public float Timer_Float;
    public float Delay_Timer;
	public float ChargeTempo;
	/// <summary>
	/// Serves two roles: the charge time for ChargeWeapons and the length of the ShootDelay window.
	/// </summary>
	public float Tempo;

	public GameObject Capsule;
	public GameObject Capsule_Place;
	public GameObject Bullet_Start_Place;
	/// <summary>
	/// Generic impact decal, used only for surfaces whose tag is in Tags.
	/// </summary>
	public GameObject Bullet_Hole;
    public GameObject Bullet_Hole_Vidro;
	public GameObject Bullet_Hole_Player;
    /// <summary>
    /// Prefab spawned by Shot_Projectile for both launched and thrown items.
    /// </summary>
    public GameObject Projectile_Item;

    /// <summary>
    /// Synced aim offset; on objects with Online_Player only the server rolls it, and clients see
    /// the server's value.
    /// </summary>
    [SyncVar] private  Vector3 RNG;
    /// <summary>
    /// Shared by LaserBehavior and Shot; each raycast overwrites it, so it only holds the latest
    /// hit.
    /// </summary>
    private RaycastHit Ray_Hit;
    /// <summary>
    /// Tags that receive Bullet_Hole when no named tag matched; a tag listed twice produces two
    /// decals.
    /// </summary>
    public string[] Tags;

    public AudioSource Bang_Sound;
    public AudioSource No_Ammo_Sound;
    public AudioSource Reload_Sound;
    public AudioSource ChargingSound;

    public LineRenderer Laser_Linha;
    public LineRenderer ChargeTrail;
    /// <summary>
    /// Synced switch read by Update to show and aim the laser each frame.
    /// </summary>
    [SyncVar] public bool LaserToggle;


    void Start () {        
        // Starts with the flash hidden; Shot is what turns it on.
        if (Muzzle_Light != null) Muzzle_Light.enabled = false;
        if (Muzzle_Particle != null) Muzzle_Particle.Stop();  
    }
                
    /// <summary>
    /// Per-frame order matters here: fire first, then the Muzzle_Timer cycle reset, the flash
    /// cleanup, the laser and finally the ShootDelay countdown. A latch released here is therefore
    /// seen by the next frame's fire call.
    /// </summary>
    void Update () {
        // Non-charge weapons call the fire method on every frame Shooting is true; the latches
        // inside decide whether a round actually goes out.
        if(!ChargeWeapons) { 
            if(Shooting){  
                if (!Projectile) { 
                    Shot();  
                } else { 
                    Shot_Projectile();  
                }      
            }
        } else{
            //verificar se está carregando
            if (Shooting) { 
                // Seconds the trigger has been held. Example: Tempo 1.5 at 60 fps makes the check
                // below pass from about the 91st held frame.
                ChargeTempo += 1 * Time.deltaTime; 
                // The particle is replayed every frame of the charge, so the muzzle effect runs
                // during charge-up as well.
                Muzzle_Particle.Play();
                
                if (ChargingSound != null) { 
                    if (!ChargingSound.isPlaying) {
                        ChargingSound.Play();
                    }
                }

                // Once charged, a fire method is called every frame until the Muzzle_Timer reset
                // clears Shooting and ChargeTempo.
                if (ChargeTempo > Tempo) {
                    
                    if (ChargingSound != null) { 
                        ChargingSound.Stop();
                    }
                
                    if (!Projectile) {
                        Shot();  
                    } else {
                        Shot_Projectile();  
                    }
                }
            } else{
                // Letting go before Tempo discards the charge entirely.
                ChargeTempo = 0;
            }        
        }
        
        // End of a trigger cycle; Muzzle_Timer only grows inside fire calls, so this only triggers
        // while shooting.
        if( Muzzle_Timer > Timer_Float){
            Muzzle_Timer = 0;
            // Clearing Shooting stops further fire calls, and clearing Capsule_On re-arms the ammo
            // latch for the next pull.
            Shooting = false;
            Capsule_On = false;
            if (Muzzle_Light != null) Muzzle_Light.enabled = false;
            if(ChargeWeapons) { 
                ChargeTrail.enabled = false;
                ChargeTempo = 0;
            }
        }

        if (Muzzle_Particle != null){
            // When the muzzle burst has finished, the flash light goes off with it.
            if(!Muzzle_Particle.isPlaying){
                if (Muzzle_Light != null) Muzzle_Light.enabled = false;
                Muzzle_Particle.Stop();
            }
        }

        if(Laser_Linha != null) {
            // The laser is redrawn each frame it is on, so it follows the muzzle.
            if (!LaserToggle) {
                Laser_Linha.enabled = false;
            } else{
                Laser_Linha.enabled = true;
                LaserBehavior();
            }
        }

        // Counts only while the delay is active; Tempo again sets its length.
        if(ShootDelay) { 
            Delay_Timer += 1 * Time.deltaTime;
        }

        // Releases ShootDelay after the window. A following fire call sets it again, so while the
        // trigger is held the window repeats every Tempo seconds.
        if(Delay_Timer > Tempo) { 
            Delay_Timer = 0;
            ShootDelay = false;
        }
    }
        
    /// <summary>
    /// Aims along forward + RNG, the same direction a single ray uses, so the line shows the most
    /// recently rolled offset and not the next one.
    /// </summary>
    void LaserBehavior() {
        if(Laser_Linha != null) {
            // A hit pins the end of the laser to the hit point.
            if (Physics.Raycast(Bullet_Start_Place.transform.position, Bullet_Start_Place.transform.forward + RNG, out Ray_Hit, float.PositiveInfinity)) {                
                Laser_Linha.SetPosition(0, Bullet_Start_Place.transform.position);                
                Laser_Linha.SetPosition(1, Ray_Hit.point);                
            } else {
                Laser_Linha.SetPosition(0, Bullet_Start_Place.transform.position);
                // With no hit, the line runs 100 units out. Example: forward (0,0,1) and RNG
                // (0.02,0.01,-0.02) put the end at the muzzle plus (2,1,98).
                Laser_Linha.SetPosition(1, Bullet_Start_Place.transform.position + (Bullet_Start_Place.transform.forward + RNG) * 100);
            }
        }
        
        // Charge weapons reuse the same cast to place ChargeTrail; this also overwrites Ray_Hit.
        if(ChargeWeapons) { 
            if (Physics.Raycast(Bullet_Start_Place.transform.position, Bullet_Start_Place.transform.forward + RNG, out Ray_Hit, float.PositiveInfinity)) {
                ChargeTrail.SetPosition(0, Bullet_Start_Place.transform.position);
                ChargeTrail.SetPosition(1, Ray_Hit.point); 

            } else {
                    ChargeTrail.SetPosition(0, Bullet_Start_Place.transform.position);
                    ChargeTrail.SetPosition(1, Bullet_Start_Place.transform.position + (Bullet_Start_Place.transform.forward + RNG) * 100); 
            }
        }
    }

    void Hand_Shake () {
        // On objects with Online_Player, clients skip the roll and keep the synced RNG; objects
        // without it always roll locally.
        if(GetComponent<Online_Player>() != null) { 
            if(!isServer) return;
        }
        // Wide ranges: ±0.06 for a single ray, ±0.05 per pellet and ±0.08 for projectiles.
        if(!Good_Aim && !ChargeWeapons){
            if(!Projectile) {  
                if (!Spread) {
                    float multiplicador_X_Y = Random.Range(-0.06f,0.06f);
                    float multiplicador_X_Z = Random.Range(-0.06f,0.06f);
                    // The second value feeds both left and forward, so RNG is (-b, a, b). Example:
                    // a = 0.03 and b = -0.05 give (0.05, 0.03, -0.05), in world axes and not
                    // relative to the muzzle.
                    RNG = ((Vector3.up * multiplicador_X_Y)+(Vector3.left * multiplicador_X_Z)+(Vector3.forward * multiplicador_X_Z));
                } else {
                    float multiplicador_X_Y = Random.Range(-0.05f,0.05f);
                    float multiplicador_X_Z = Random.Range(-0.05f,0.05f);
                    RNG = ((Vector3.up * multiplicador_X_Y)+(Vector3.left * multiplicador_X_Z)+(Vector3.forward * multiplicador_X_Z));
                }
            } else{
                float multiplicador_X_Y = Random.Range(-0.08f,0.08f);
                float multiplicador_X_Z = Random.Range(-0.08f,0.08f);
                RNG = ((Vector3.up * multiplicador_X_Y)+(Vector3.left * multiplicador_X_Z)+(Vector3.forward * multiplicador_X_Z));
            }
        } else {            
            if(!Projectile) { 
                if (!Spread) {
                    float multiplicador_X_Y = Random.Range(-0.035f,0.035f);
                    float multiplicador_X_Z = Random.Range(-0.035f,0.035f);
                    RNG = ((Vector3.up * multiplicador_X_Y)+(Vector3.left * multiplicador_X_Z)+(Vector3.forward * multiplicador_X_Z));
                } else{
                    float multiplicador_X_Y = Random.Range(-0.03f,0.03f);
                    float multiplicador_X_Z = Random.Range(-0.03f,0.03f);
                    RNG = ((Vector3.up * multiplicador_X_Y)+(Vector3.left * multiplicador_X_Z)+(Vector3.forward * multiplicador_X_Z));
                }
            } else{
                float multiplicador_X_Y = Random.Range(-0.01f,0.01f);
                float multiplicador_X_Z = Random.Range(-0.01f,0.01f);
                RNG = ((Vector3.up * multiplicador_X_Y)+(Vector3.left * multiplicador_X_Z)+(Vector3.forward * multiplicador_X_Z));
            }
        }
    }

    /// <summary>
    /// Hitscan fire. It needs ammo, an open ShootDelay and an open Capsule_On latch to spend a
    /// round. On every call it still re-arms ShootDelay and advances Muzzle_Timer, so Update can
    /// end the cycle.
    /// </summary>
    void Shot () {      
		if (Ammo > 0) {
            if(!ShootDelay) { 
                // Muzzle_Light and Muzzle_Particle are used here without the null checks that
                // Start applies.
                Muzzle_Light.enabled = true;
                Muzzle_Particle.Play();
                if(ChargeWeapons) { 
                    // Charge weapons draw their trail along the aim at the moment of firing.
                    LaserBehavior();
                    ChargeTrail.enabled = true;
                }

                // Only the first call that gets this far in a cycle spends ammo and casts rays;
                // later calls in the same cycle only refresh the flash.
                if (Capsule_On == false) {
                    Capsule_On = true;
                
                    Ammo -= 1; // ammo - 1
                    
                    if(Self != null) {
                        // Shakes the camera only when Self is the player the main camera follows.
                        if(Camera.main.GetComponent<Camera_Behaviour>().Player == Self) {
                            Camera.main.GetComponent<Camera_Behaviour>().SHAKEM = true;     
                        }
                    }
                    
                    Vector3 Multiplicadores_Capsula;
                    // Random 0..1 values make each ejected casing fly differently.
                    float multiplicador_X_Y_cap = Random.Range(0f,1f);
                    float multiplicador_X_Z_cap = Random.Range(0f,1f);
                                                                        
                    // Example: values 0.5 and 0.2 give (-0.2, 0.5, 0.2); scaled by 100 and added
                    // to the base push, the up component is 150.
                    Multiplicadores_Capsula = ((Vector3.up * multiplicador_X_Y_cap)+(Vector3.left * multiplicador_X_Z_cap)+(Vector3.forward * multiplicador_X_Z_cap));
                    
                    if(Capsule != null) {
                        GameObject Capsula = Instantiate(Capsule, Capsule_Place.transform.position, Capsule_Place.transform.rotation);
                        Capsula.GetComponent<Rigidbody>().AddForce((100 * Vector3.up) + (50 * transform.forward) + (Multiplicadores_Capsula * 100));                         
                    }

                    if (!Spread) {
                        // The offset is rolled before the cast, so each shot uses a fresh
                        // deviation.
                        Hand_Shake();
                        //line draw for test
                        Debug.DrawRay(Bullet_Start_Place.transform.position, Bullet_Start_Place.transform.forward + RNG, Color.red, 0f);
					    // No distance limit: anything along the line with a collider can be hit.
					    if (Physics.Raycast(Bullet_Start_Place.transform.position, Bullet_Start_Place.transform.forward + RNG, out Ray_Hit, float.PositiveInfinity)) {
                                              
                            if (Ray_Hit.collider.CompareTag ("Player")) {
							    // The decal is rotated from the target's up axis onto the surface
							    // normal and parented to the target, so it moves with it.
							    GameObject Buraco = Instantiate (Bullet_Hole_Player, Ray_Hit.point,Quaternion.FromToRotation(Ray_Hit.collider.transform.up, Ray_Hit.normal));
                                Buraco.transform.parent = Ray_Hit.collider.transform;
							    
                                if (Ray_Hit.collider.GetComponent<Player_Status>() != null) {
								    // Damage is subtracted with no floor here, so Hit_Point can go
								    // below zero.
								    Ray_Hit.collider.GetComponent<Player_Status>().Hit_Point = Ray_Hit.collider.GetComponent<Player_Status>().Hit_Point - Dano_Arma;
								    
                                    //checka se a animação de dor já está ocorrendo
								    if(!Ray_Hit.collider.GetComponent<Player_Status>().Dead) { 
									    // The pain sound plays only for living targets and is not
									    // restarted while already playing.
									    if(Ray_Hit.collider.GetComponent<Player_Status>().Pain_Sound != null) { 
										    if(!Ray_Hit.collider.GetComponent<Player_Status>().Pain_Sound.isPlaying) {
											    Ray_Hit.collider.GetComponent<Player_Status>().Pain_Sound.Play();
										    }
									    }
								    }
                                }					
                            } else if (Ray_Hit.collider.CompareTag("LIGHT_PLUG")) { //lampada
                                if(Ray_Hit.collider.GetComponent<Light_Plug_Behavior>() != null) { 
                                    // Lamps break on any hit, whatever the damage.
                                    Ray_Hit.collider.GetComponent<Light_Plug_Behavior>().Broken = true;
                                }
                            } else if(Ray_Hit.collider.CompareTag("EXPLOSIVE")) {
                                if(Ray_Hit.collider.GetComponent<Explosive_Item>() != null) { 
                                    Ray_Hit.collider.GetComponent<Explosive_Item>().Active = true;
                                }
                            } else if(Ray_Hit.collider.CompareTag("GLASS")) { 
                                if(Ray_Hit.collider.GetComponent<GlassBehavior>() != null) { 
                                    // Glass loses Life and gets its own decal only when it carries
                                    // GlassBehavior.
                                    Ray_Hit.collider.GetComponent<GlassBehavior>().Life -= Dano_Arma;
                                    GameObject Buraco = Instantiate (Bullet_Hole_Vidro, Ray_Hit.point,Quaternion.FromToRotation(Ray_Hit.collider.transform.up, Ray_Hit.normal));
                                    Buraco.transform.parent = Ray_Hit.collider.transform;
                                }
                            } else if(Ray_Hit.collider.CompareTag("MINA")) {                            
                                if(Ray_Hit.collider.GetComponent<Mine_Explosive>() != null) { 
                                    Ray_Hit.collider.GetComponent<Mine_Explosive>().Active = true;
                                }
                            } else if(Ray_Hit.collider.CompareTag("HIDE")) { 
                                if(Ray_Hit.collider.GetComponent<HidePosition>() != null) { 
                                    // Both branches subtract Dano_Arma; CH adds a second
                                    // subtraction.
                                    if(!CH) { 
                                        Ray_Hit.collider.GetComponent<HidePosition>().Life = Ray_Hit.collider.GetComponent<HidePosition>().Life - Dano_Arma;
                                    } else { 
                                        Ray_Hit.collider.GetComponent<HidePosition>().Life = Ray_Hit.collider.GetComponent<HidePosition>().Life - Dano_Arma;
                                        Ray_Hit.collider.GetComponent<HidePosition>().Life = Ray_Hit.collider.GetComponent<HidePosition>().Life - Dano_Arma;
                                    }
                                }
                            } else { 
                                // Fallback for every other tag: the decal is placed only on
                                // surfaces listed in Tags, so other objects are hit without a
                                // mark.
                                for(int x = 0; x < Tags.Length; x++) { 
                                    if(Ray_Hit.collider.CompareTag(Tags[x])) {                                    
                                        GameObject Buraco = Instantiate (Bullet_Hole, Ray_Hit.point,Quaternion.FromToRotation(Ray_Hit.collider.transform.up, Ray_Hit.normal));
                                        Buraco.transform.parent = Ray_Hit.collider.transform;
                                    }
                                }
                            }
                            // The push is applied after the tag branch for any hit object,
                            // including players, as long as its rigidbody is not kinematic.
                            // Example: Dano_Arma 10 gives a force of 1000 along the muzzle.
                            if (Ray_Hit.collider.GetComponent<Rigidbody> () != null) {
								if(!Ray_Hit.collider.GetComponent<Rigidbody>().isKinematic) { 
									Ray_Hit.collider.GetComponent<Rigidbody> ().AddForce (Bullet_Start_Place.transform.forward * (Dano_Arma*100));
								}
							}
					    }
                    } else if (Spread) {
                        // Eight pellets per round, each re-rolling RNG and dealing full damage;
                        // with every pellet on one player, the total is 8 × Dano_Arma.
                        for (int x = 0; x < 8; x++) {
                            Hand_Shake();
                            if (Physics.Raycast(Bullet_Start_Place.transform.position, Bullet_Start_Place.transform.forward + RNG, out Ray_Hit, float.PositiveInfinity)) {
                                                
                                if (Ray_Hit.collider.CompareTag("Player")) {
                                    GameObject Buraco = Instantiate(Bullet_Hole_Player, Ray_Hit.point,Quaternion.FromToRotation(Ray_Hit.collider.transform.up, Ray_Hit.normal));
                                    Buraco.transform.parent = Ray_Hit.collider.transform;
                                
                                    if (Ray_Hit.collider.GetComponent<Player_Status>() != null) {
                                        Ray_Hit.collider.GetComponent<Player_Status>().Hit_Point = Ray_Hit.collider.GetComponent<Player_Status>().Hit_Point - Dano_Arma;
									
                                        //checka se a animação de dor já está ocorrendo
                                        if(!Ray_Hit.collider.GetComponent<Player_Status>().Dead) { 
                                            if(Ray_Hit.collider.GetComponent<Player_Status>().Pain_Sound != null) { 
                                                if(!Ray_Hit.collider.GetComponent<Player_Status>().Pain_Sound.isPlaying) {
                                                    Ray_Hit.collider.GetComponent<Player_Status>().Pain_Sound.Play();
                                                }
                                            }
                                        }
                                    }					
                                } else if (Ray_Hit.collider.CompareTag("LIGHT_PLUG")) { //lampada
                                    if(Ray_Hit.collider.GetComponent<Light_Plug_Behavior>() != null) { 
                                        Ray_Hit.collider.GetComponent<Light_Plug_Behavior>().Broken = true;
                                    }
                                } else if(Ray_Hit.collider.CompareTag("HIDE")) { 
                                    if(Ray_Hit.collider.GetComponent<HidePosition>() != null) { 
                                        if(!CH) { 
                                            Ray_Hit.collider.GetComponent<HidePosition>().Life = Ray_Hit.collider.GetComponent<HidePosition>().Life - Dano_Arma;
                                        } else { 
                                            Ray_Hit.collider.GetComponent<HidePosition>().Life = Ray_Hit.collider.GetComponent<HidePosition>().Life - Dano_Arma;
                                            Ray_Hit.collider.GetComponent<HidePosition>().Life = Ray_Hit.collider.GetComponent<HidePosition>().Life - Dano_Arma;
                                        }
                                    }
                                } else if(Ray_Hit.collider.CompareTag("GLASS")) { 
                                    if(Ray_Hit.collider.GetComponent<GlassBehavior>() != null) { 
                                        Ray_Hit.collider.GetComponent<GlassBehavior>().Life -= Dano_Arma;
                                        GameObject Buraco = Instantiate (Bullet_Hole_Vidro, Ray_Hit.point,Quaternion.FromToRotation(Ray_Hit.collider.transform.up, Ray_Hit.normal));
                                        Buraco.transform.parent = Ray_Hit.collider.transform;
                                    }
                                } else if(Ray_Hit.collider.CompareTag("MINA")) {                            
                                    if(Ray_Hit.collider.GetComponent<Mine_Explosive>() != null) { 
                                        Ray_Hit.collider.GetComponent<Mine_Explosive>().Active = true;
                                    }
                                } else if(Ray_Hit.collider.CompareTag("EXPLOSIVE")) {
                                    if(Ray_Hit.collider.GetComponent<Explosive_Item>() != null) { 
                                        Ray_Hit.collider.GetComponent<Explosive_Item>().Active = true;
                                    }
                                } else { 
                                    for(int x2 = 0; x2 < Tags.Length; x2++) {
                                    
                                        if(Ray_Hit.collider.CompareTag(Tags[x2])) {                                    
                                        GameObject Buraco = Instantiate (Bullet_Hole, Ray_Hit.point,Quaternion.FromToRotation(Ray_Hit.collider.transform.up, Ray_Hit.normal));
                                        Buraco.transform.parent = Ray_Hit.collider.transform;
                                        }
                                    }
                                }

                            
                                if (Ray_Hit.collider.GetComponent<Rigidbody> () != null) {
                                    if(!Ray_Hit.collider.GetComponent<Rigidbody>().isKinematic) { 
                                        // Pellet push is ×250 per pellet. Example: Dano_Arma 10
                                        // and all 8 pellets on one body give 8 pushes of 2500.
                                        Ray_Hit.collider.GetComponent<Rigidbody> ().AddForce (Bullet_Start_Place.transform.forward * (Dano_Arma*250));
                                    }
                                }
                            }
                        }
                    }
                    
					// One bang per round, however many pellets were cast.
					Bang_Sound.Play ();
                }
            }
		} else {
			//play no ammo sound
            if (Capsule_On == false) {
                // Latching here makes the empty click sound once per trigger cycle and not every
                // frame.
                Capsule_On = true;

                if(!Automatic) { 
                    // Semi-automatic weapons let a running click finish; automatic ones restart it
                    // every cycle.
                    if(!No_Ammo_Sound.isPlaying) { 
                        No_Ammo_Sound.Play ();
                    }
                } else { 
			        No_Ammo_Sound.Play ();
                }
            }
		}
        
        // Set even when nothing fired, so the Delay_Timer window keeps repeating while the trigger
        // is held.
        ShootDelay = true;

        if(NET) {
            // Networked weapons advance the cycle only on the server; clients get Muzzle_Timer by
            // sync, so their cycle ends when the server's does.
            if(isServer){
                Muzzle_Timer = Muzzle_Timer + 1 * Time.deltaTime;
            }
        } else{
            Muzzle_Timer = Muzzle_Timer + 1 * Time.deltaTime; 
        }
        if(ChargeWeapons) { 
            // For charge weapons the burst is stopped and the light is left on after each call;
            // Update turns the light off when the cycle ends.
            Muzzle_Particle.Stop();
            Muzzle_Light.enabled = true;
        }
	}

    /// <summary>
    /// Removes the weapon object after Delay seconds: on a networked server through
    /// NetworkServer.Destroy, locally through Destroy; a networked client does nothing.
    /// </summary>
    IEnumerator Delay_Dead(float Delay) { 
        yield return new WaitForSeconds(Delay);
        if(NET) { 
            if(isServer) { 
                NetworkServer.Destroy(gameObject);
            }
        } else { 
            Destroy(gameObject);
        }  
    }

    /// <summary>
    /// Spawned-object fire. Launched items are gated by Capsule_On, and thrown items by ShootDelay.
    /// On a networked client both branches return before spawning, and the return also skips the
    /// latch and timer updates at the end.
    /// </summary>
    void Shot_Projectile () {
        if (Ammo > 0) {
            if(ChargeWeapons) { 
                // Charge weapons show trail, light and particle at launch, before the ammo gate
                // below.
                LaserBehavior();
                ChargeTrail.enabled = true;
                Muzzle_Light.enabled = true;
                Muzzle_Particle.Play();
            }
            //checka se EH projectil ou se EH lançavel
            if (!Throwable) { 
                if(Projectile_Item != null) { 
                    if(Capsule_On == false) {
                        if(NET) {
                            // Clients leave here before Capsule_On, Ammo, ShootDelay or
                            // Muzzle_Timer change.
                            if(!isServer) { 
                                return;
                            }
                        }                                            
                            //instancia a flecha ou granada                        
                            GameObject Raio = Instantiate (Projectile_Item, Bullet_Start_Place.transform.position + RNG, Bullet_Start_Place.transform.rotation);
                            Hand_Shake();
                            // Fixed launch force of 1500 along the item's forward plus the offset,
                            // applied to the first rigidbody found in it or its children.
                            Raio.GetComponentInChildren<Rigidbody>().AddForce(( Raio.transform.forward + RNG) * 1500);                                                    
                            if(NET) {
                                if(isServer) { 
                                    // Spawned on the network by the server, and gravity is
                                    // switched on only there.
                                    Cmd_NetworkSpawn(Raio);
                                    Raio.GetComponent<Rigidbody>().useGravity = true;
                                }
                                // Networked launched items are told they are in network mode.
                                if(Raio.GetComponent<Explosive_Item>() != null) { 
                                    Raio.GetComponent<Explosive_Item>().NET = NET;
                                }
                                if(Raio.GetComponent<Projectile_Colision>() != null) { 
                                    Raio.GetComponent<Projectile_Colision>().NET = NET;
                                }
                            }
                            //envenena a flecha se o player estiver com efeito de veneno
                            if(Poisoned) { 
                                // Poison is used up by a single projectile: both flags are cleared
                                // before the arrow is marked.
                                if(GetComponent<Poison_Behavior>() != null) { 
                                    if(GetComponent<Poison_Behavior>().Poisoned) { 
                                        GetComponent<Poison_Behavior>().Poisoned = false;
                                    }
                                }
                                Poisoned = false;
                                if (Raio.GetComponent<Flecha_Behavior>() != null) { 
                                    Raio.GetComponent<Flecha_Behavior>().Poison_Damage = true;
                                }                               
                            }

                            //muda o estado para true e desconta uma municao da arma
                            Capsule_On = true;
                            // Latch and ammo change only after a successful launch.
                            Ammo -= 1;              
                            Bang_Sound.Play();
                    }
                }
            } else {
                //se for lançavel 
                //checa se é o tempo entre tiros
                if(!ShootDelay) { 
                    // A casing is ejected only when Capsule_Place is set and the latch is open;
                    // the throw itself does not wait for Capsule_On.
                    if (Capsule_Place != null) { //cria capsulas se tiver espaco pra isso
                        if (Capsule_On == false) {
                            Vector3 Multiplicadores_Capsula;
                            float multiplicador_X_Y_cap = Random.Range(0f,1f);
                            float multiplicador_X_Z_cap = Random.Range(0f,1f);

                            Multiplicadores_Capsula = ((Vector3.up * multiplicador_X_Y_cap)+(Vector3.left * multiplicador_X_Z_cap)+(Vector3.forward * multiplicador_X_Z_cap));
                    
                            GameObject Capsula = Instantiate(Capsule, Capsule_Place.transform.position, Capsule_Place.transform.rotation);
                            Capsula.GetComponent<Rigidbody>().AddForce((100 * Vector3.up) + (50 * transform.forward) + (Multiplicadores_Capsula * 100)); 
                        }
                    }
                    // Here the offset is rolled before spawning, so position and force use the
                    // same value.
                    Hand_Shake();
                    if(NET) {
                        // Clients stop after the casing and the roll, without spawning or spending
                        // ammo.
                        if(!isServer) { 
                            return;
                        }
                    }
                    //instancia a granada
                    GameObject Flecha = Instantiate (Projectile_Item, Bullet_Start_Place.transform.position + RNG, Bullet_Start_Place.transform.rotation);
                    // The item takes the muzzle's angles.
                    Flecha.transform.eulerAngles = Bullet_Start_Place.transform.eulerAngles;
                    // Placeable items are left where they spawn; others get the same 1500 launch
                    // force as launched items.
                    if(!PlaceableObject) { 
                        Flecha.GetComponentInChildren<Rigidbody>().AddForce(( Flecha.transform.forward + RNG) * 1500);                                                    
                    }
                    // Network spawn and mode flags; the smoke grenade is told its owner only in
                    // networked play.
                    if(NET) {
                        if(isServer) { 
                            Cmd_NetworkSpawn(Flecha);
                        }
                        if(Flecha.GetComponent<Explosive_Item>() != null) { 
                            Flecha.GetComponent<Explosive_Item>().NET = NET;
                        }
                        if(Flecha.GetComponent<SmokeGranadeTeleport>() != null) { 
                            Flecha.GetComponent<SmokeGranadeTeleport>().Player = Self;
                        }
                        if(Flecha.GetComponent<Projectile_Colision>() != null) { 
                            Flecha.GetComponent<Projectile_Colision>().NET = NET;
                        }
                    }
                    //Pega o player para matar em caso de morte
                    if (Flecha.GetComponent<KunaiTeleport>() != null) { 
                        // The kunai gets its owner in every mode.
                        Flecha.GetComponent<KunaiTeleport>().Self = Self;
                    } 
                    // A burning weapon passes fire to the thrown item when both carry
                    // Fireable_Item.
                    if(Fireable) { 
                        if(GetComponentInChildren<Fireable_Item>() != null) { 
                            if(GetComponentInChildren<Fireable_Item>().OnFire) {
                                if(Flecha.GetComponentInChildren<Fireable_Item>() != null) { 
                                    Flecha.GetComponentInChildren<Fireable_Item>().OnFire = true;
                                }
                            }
                        }
                    }  

                    // Area damage and objective hitboxes are told their owner only when Self is
                    // set.
                    if(Flecha.GetComponent<AREA_DAMAGE>() != null) { 
                        if(Self != null) { 
                            Flecha.GetComponent<AREA_DAMAGE>().Self = Self;
                        }
                    }

                    if(Flecha.GetComponentInChildren<Hitbox_Objective_Enter>() != null) { 
                        if(Self != null) { 
                            Flecha.GetComponentInChildren<Hitbox_Objective_Enter>().SELF = Self;
                        }
                    }


                    //Passa os parametros para o boomerang voltar para quem atirou nele
                    if(Boomerang) { 
                        // The boomerang needs a GoBack_Behavior on the weapon. Offline, the return
                        // target comes from that component; networked, it is Self, which is also
                        // set on the server through the command.
                        if(Flecha.GetComponent<Boomerang_Behavior>() != null) { 
                            if(GetComponent<GoBack_Behavior>() != null) { 
                                if(!NET) { 
                                    Flecha.GetComponent<Boomerang_Behavior>().Self = GetComponent<GoBack_Behavior>().Player;
                                } else { 
                                    Flecha.GetComponent<Boomerang_Behavior>().Self = Self;
                                    Cmd_BoomerangSelf(Flecha);
                                }
                                // Starts the boomerang on its outward leg.
                                Flecha.GetComponent<Boomerang_Behavior>().Foward = true;
                            }
                        }
                    }

                    //envenena a flecha se o player estiver com efeito de veneno
                    if(Poisoned) { 
                        // Thrown items use poison the same one-shot way as launched ones.
                        if(GetComponent<Poison_Behavior>() != null) { 
                            if(GetComponent<Poison_Behavior>().Poisoned) { 
                                GetComponent<Poison_Behavior>().Poisoned = false;
                            }
                        }
                        Poisoned = false;
                        if (Flecha.GetComponent<Flecha_Behavior>() != null) { 
                            Flecha.GetComponent<Flecha_Behavior>().Poison_Damage = true;
                        }                               
                    }

                    // The thrown item copies the weapon's Meat_Behavior stage when both have one.
                    if(GetComponent<Meat_Behavior>() != null) { 
                        if(Flecha.GetComponent<Meat_Behavior>() != null) { 
                            Flecha.GetComponent<Meat_Behavior>().Stage = GetComponent<Meat_Behavior>().Stage;
                        }
                    }
                    Capsule_On = true;
                    // Ammo is spent on every throw, since this branch is not blocked by
                    // Capsule_On.
                    Ammo -= 1;
                    // After the last throw, the weapon object itself is removed 0.1 seconds later.
                    if(Ammo == 0) { 
                        if(NET) { 
                            StartCoroutine (Delay_Dead(0.1f));
                        } else { 
                            StartCoroutine (Delay_Dead(0.1f));
                        }
                    }  

                }
            }
        } else {
            if (Capsule_On == false) {
                // Empty weapons click once per cycle and never restart a running click.
                Capsule_On = true;             
			    if(!No_Ammo_Sound.isPlaying) { 
                        No_Ammo_Sound.Play ();
                }
            }
        }
        // As in Shot, the delay and cycle timers are advanced even when nothing was thrown.
        ShootDelay = true;
        
        if(NET) {
            // Only the server advances Muzzle_Timer in networked play; offline it always advances.
            if(isServer){
                Muzzle_Timer = Muzzle_Timer + 1 * Time.deltaTime;
            }
        } else{
            Muzzle_Timer = Muzzle_Timer + 1 * Time.deltaTime; 
        }
        if(ChargeWeapons) { 
            Muzzle_Particle.Stop();
            Muzzle_Light.enabled = true;
        }
    }

    /// <summary>
    /// Runs on the server and copies the owner and network flag onto the boomerang there.
    /// </summary>
    [Command]
    void Cmd_BoomerangSelf(GameObject Item) { 
        Item.GetComponent<Boomerang_Behavior>().Self = Self;
        Item.GetComponent<Boomerang_Behavior>().NET = NET;
    }

    /// <summary>
    /// Runs on the server and spawns the item on the network, so connected clients also get it.
    /// </summary>
    [Command]
    void Cmd_NetworkSpawn(GameObject Item) { 
        NetworkServer.Spawn(Item);
    }

}
