/*
 * Drives a networked player character each frame. Update reads input through Controles, which
 * moves, turns, aims and handles items for the local player. SpecialRotation then faces the body
 * from the camera in movement type 2, Calculos handles stamina, dust, delays and the camera view,
 * and ShootingBehavior turns the Shooting and Drop pulses set by input into item actions.
 * LateUpdate then snaps the body to the ground with a downward ray or lets it fall, and manages a
 * ghost and the camera after death. While the body sits on a mounted gun, input instead turns and
 * fires the parent MountedGun, mirrored to the server through Command methods.
 */
using UnityEngine;
using UnityEngine.Networking;

/// <summary>
/// As a NetworkBehaviour, its [SyncVar] fields are pushed from the server copy to clients.
/// [Command] methods called on the owning client run on the server, and [ClientRpc] methods called
/// on the server run on every client.
/// </summary>
public class Movement_Script : NetworkBehaviour {

    /// <summary>
    /// Object actually moved and turned by Movement, SIDEMovement and Rotacao; its NetworkBehaviour
    /// also picks the server or client path when leaving a mounted gun.
    /// </summary>
    public GameObject Self;
    /// <summary>
    /// Side ray origins. Raycast_Movement casts from their position along their forward axis and
    /// Raycast_SIDEMovement along their right axis, each 0.6 units long.
    /// </summary>
    public GameObject Ray_Right;
    public GameObject Ray_Left;

    /// <summary>
    /// Base walk speed in units per second, reset to 3 by Start and Starto; Movement multiplies it
    /// by an underwater factor and, while running, by Multiplier.
    /// </summary>
    public float Speed;
    /// <summary>
    /// Seconds of running left. It drains by Stamina_Gasto per second while running and moving, and
    /// refills at 1 per second toward 5 while not running; Running can only turn on while it is
    /// above 0.
    /// </summary>
    public float Stamina;

    /// <summary>
    /// When set, Update skips keyboard control and the camera is never bound to this object.
    /// </summary>
    public bool IA;

    /// <summary>
    /// Set from RUN_BUTTON in Controles; it selects the running speed, the faster turn rate in type
    /// 1 and the looping dust effect.
    /// </summary>
    [SyncVar]
    public bool Running;

    /// <summary>
    /// While true, LateUpdate skips Gravidade entirely; Start turns it on and leaving a mounted gun
    /// turns it off.
    /// </summary>
    [SyncVar]
    public bool NoGravity;

    /// <summary>
    /// Short input lock. Once set, Calculos counts DelayTimer up and clears the lock after 0.2 s,
    /// so a held inventory or use key acts once per 0.2 s instead of every frame.
    /// </summary>
    public bool Delay;

    /// <summary>
    /// One-shot pulse set by input or Rpc_SetShoting and consumed, then cleared, by
    /// ShootingBehavior.
    /// </summary>
    [SyncVar]
    public bool Shooting;

    /// <summary>
    /// Pulse raised by INV_DROP and cleared by ShootingBehavior once the held item is dropped.
    /// </summary>
    [SyncVar]
    public bool Drop;

    /// <summary>
    /// Dust effect looped and played while Running and stopped otherwise.
    /// </summary>
    public ParticleSystem Fumacinha_Corrida;

    /// <summary>
    /// Raycast outputs kept as fields; the three movement hits are only used to test the collider
    /// tag, and the gravity hit gives the ground height.
    /// </summary>
    private RaycastHit Ray_Right_Hit;
    private RaycastHit Ray_Left_Hit;
    private RaycastHit Ray_Middle_Hit;
    private RaycastHit Ray_Gravity;

    /// <summary>
    /// Tags of colliders that block walking; a ray hitting a collider with any other tag does not
    /// stop movement.
    /// </summary>
    public string[] Tags;

    /// <summary>
    /// Speed applied this frame, recomputed by Movement and SIDEMovement and truncated to an int,
    /// e.g. 3 * 0.5 underwater = 1.5 becomes 1.
    /// </summary>
    public int Temporary_Speed;
    public float Stamina_Gasto;
    /// <summary>
    /// Speed factor while running: 3 * 2 gives 6 units per second on land.
    /// </summary>
    public float Multiplier;
    public float DelayTimer;
    /// <summary>
    /// Degrees per second used by Rotacao: 50 while aiming, 100 walking, 200 running in movement
    /// type 1.
    /// </summary>
    int Rotation_Speed;

    /// <summary>
    /// Each is set when its ray hits a collider with a blocking tag. All three must be false for a
    /// step to happen, and Controles clears them when no vertical input is held.
    /// </summary>
    bool STOPLEFT;
    bool STOPRIGHT;
    bool STOPMIDDLE;

    /// <summary>
    /// Body roll in degrees. Calculos reads it back from the transform every Update, and Gravidade
    /// raises it toward 90 while dead so the body tips over.
    /// </summary>
    float Zed;

    /// <summary>
    /// Height kept between the ground hit point and the pivot: 0.95 alive, sinking toward 0.3 while
    /// dead or FakeDead.
    /// </summary>
    float GravityPlace;

    /// <summary>
    /// Ground layers for the gravity ray: Layer_Alive normally, Layer_Dead once Player_Status.Dead
    /// is set.
    /// </summary>
    public LayerMask Layer_Alive;
    public LayerMask Layer_Dead;

    /// <summary>
    /// Input direction codes read by SpecialRotation: DirectionX 1 up, 2 down, 0 none; DirectionY 1
    /// right, 2 left, 0 none.
    /// </summary>
    public int DirectionX;
    public int DirectionY;
    /// <summary>
    /// True while horizontal input already moved the body this frame, so the vertical branch of
    /// movement type 2 does not move it a second time.
    /// </summary>
    public bool Left;

    /// <summary>
    /// Prefab spawned for an online local player after death; GHOST holds the instance, and
    /// GhostSpawn stops a second spawn.
    /// </summary>
    public GameObject GHOSTPREFAB;
    public GameObject GHOST;
    public bool GhostSpawn;

    /// <summary>
    /// Seconds since death, counted in LateUpdate; the ghost appears after 10.
    /// </summary>
    public float GhostTimer;

    /// <summary>
    /// Seconds without ground under the gravity ray; falling starts after 0.2.
    /// </summary>
    float Gravity_Timer;

    /// <summary>
    /// Fall speed in units per second, set to 8 in Start; StartGravity keeps that first value.
    /// </summary>
    public int Gravity;
    public int StartGravity;

	void Start ()
    {
        // Tags the object and binds the main camera's Camera_Behaviour to it when offline, or when
        // it is the local non-IA player of a networked Online_Player. Remote copies leave the
        // camera alone, so each client follows only its own character.
        gameObject.tag = "Player";
        
        if(GetComponent<Online_Player>() != null)
        {
            if(GetComponent<Online_Player>().NET)
            {
                if (isLocalPlayer)
                {
                    if (!IA)
                    {
                        Camera.main.GetComponent<Camera_Behaviour>().Player = gameObject;
                    }
                }      
            }
        }
        else
        {
            Camera.main.GetComponent<Camera_Behaviour>().Player = gameObject;
        }


        // Dust starts non-looping and is only set to loop once Calculos sees Running.
        Fumacinha_Corrida.GetComponent<ParticleSystem>().loop = false;

        Stamina = 5.0f;
        Speed = 3.0f;
        Multiplier = 2.0f;
        Temporary_Speed = (int)Speed;
        Stamina_Gasto = 1.0f;

        // Gravity starts off; in the code shown, LateUpdate only runs Gravidade after leaving a
        // mounted gun clears NoGravity.
        NoGravity = true;
        Shooting = false;

        // With Gravity 8 a falling body drops about 0.13 units per frame at 60 fps.
        Gravity = 8;
        StartGravity = Gravity;
    }

    /// <summary>
    /// Resets the movement stats to their Start values without touching the tag, camera, gravity or
    /// shooting state, so it can be called again after Start.
    /// </summary>
    public void Starto()
    {
        Fumacinha_Corrida.GetComponent<ParticleSystem>().loop = false;

        Stamina = 5.0f;
        Speed = 3.0f;
        Multiplier = 2.0f;
        Temporary_Speed = (int)Speed;
        Stamina_Gasto = 1.0f;
    }

    /// <summary>
    /// Runs after every Update, so ground snapping and falling act on the position already moved by
    /// input this frame. Gravity is skipped while Hidden, Dormindo or OnLadder is set.
    /// </summary>
    void LateUpdate()
    {
        //Gravity behaviour
        if (GetComponent<Player_Status>().Hidden == false && GetComponent<Player_Status>().Dormindo == false && GetComponent<Stairs_Player>().OnLadder == false)
        {
            if (NoGravity == false)
            {
                Gravidade();
            }
        }

        //minor things
        if (GetComponent<Player_Status>() != null)
        {
            //Destroy Ghost when not dead just to be safe
            if(GetComponent<Player_Status>().Dead == false)
            {
                // Alive, so the death timer resets and a later death waits the full 10 seconds
                // again.
                GhostTimer = 0;
                GhostSpawn = false;

                // A ghost left from an earlier death is destroyed. For the local human player the
                // camera is first reparented and retargeted to this body, so it does not stay on
                // the removed ghost.
                if(GHOST != null)
                {
                    if(isLocalPlayer)
                    {
                        if (!IA)
                        {
                            Camera.main.transform.parent = gameObject.transform;
                            Camera.main.GetComponent<Camera_Behaviour>().Player = gameObject;
                        }
                    }

                    Destroy(GHOST);
                }

                //Set the camera focus back to him (ONLY HIS CAMERA OBVIOUSLY)
                if (GetComponent<Online_Player>() != null)
                {
                    // Repeated every frame while alive, keeping the camera on this body in the
                    // same cases as Start.
                    if (GetComponent<Online_Player>().NET)
                    {
                        if (isLocalPlayer)
                        {
                            if (!IA)
                            {
                                Camera.main.GetComponent<Camera_Behaviour>().Player = gameObject;
                            }
                        }
                    }
                }
                else
                {
                    Camera.main.GetComponent<Camera_Behaviour>().Player = gameObject;
                }
            }
            else
            {
                ////If he is online, spawn a ghost
                if (GetComponent<Online_Player>() != null && GetComponent<Online_Player>().NET)
                {
                    // Dead: only a networked local human player gets a ghost; offline and IA
                    // bodies do nothing here.
                    if (isLocalPlayer)
                    {
                        //IA doesnt need a special thing for this
                        if (!IA)
                        {
                            //wait a little to spawn the ghost, and manage the camera travel
                            if(GhostTimer > 10)
                            {
                                //Stop any camera movement
                                Camera.main.GetComponent<Camera_Behaviour>().FPS = false;

                                // After 10 seconds the first-person camera is switched off. The
                                // first such frame spawns the ghost 5 units above the body, and
                                // later frames point the camera at it.
                                if(GHOST != null)
                                {
                                    Camera.main.GetComponent<Camera_Behaviour>().Player = GHOST;
                                }
                                else
                                {
                                    if(GhostSpawn == false)
                                    {
                                        // Made with Instantiate, so the ghost is a local object on
                                        // this client.
                                        GHOST = Instantiate(GHOSTPREFAB, transform.position + Vector3.up * 5.0f, GHOSTPREFAB.transform.rotation);
                                        GhostSpawn = true;
                                    }
                                }
                            }
                            else
                            {
                                // Frame-rate independent count: at 60 fps about 600 frames pass
                                // before the ghost appears.
                                GhostTimer += 1.0f * Time.deltaTime;
                            }
                        }
                    }   
                }
            }
        }
    }
                         
	void Update ()
    {
        //Main behaviours
        if (GetComponent<Player_Status>().Dead == false)
        {
            // Input is read only while alive, not in Atencao or Stun, and for non-IA bodies. Order
            // matters: Controles sets directions and pulses, SpecialRotation turns the body,
            // Calculos updates stamina and delays, and ShootingBehavior consumes the pulses set
            // above in the same frame.
            if (GetComponent<Player_Status>().Atencao == false && GetComponent<Player_Status>().Stun == false)
            {
                if (IA == false)
                {
                    Controles();
                }
            }
        }

        if (OptionsIngame.MOVEMENT_TYPE == 2)
        {
            SpecialRotation();
        }

        Calculos();
        ShootingBehavior();
    }

    void Gravidade()
    {
        // Casts a 1-unit ray straight down. On a hit the body is placed GravityPlace above the hit
        // point and the fall timer resets; otherwise the timer grows, and after 0.2 s the body
        // sinks by Gravity per second. The 1-unit ray is longer than the 0.95 standing offset, so
        // a body already snapped keeps finding the ground.
        LayerMask GroundLayer = Layer_Alive;

        

        if(GetComponent<Player_Status>().Dead == true)
        {
            // Dead bodies test a different set of ground layers.
            GroundLayer = Layer_Dead;
        }

        //Gravity Checker
        if (Physics.Raycast(transform.position, Vector3.up * -1, out Ray_Gravity, 1.0f, GroundLayer))
        {
            float Place;

            // E.g. ground hit at y 2 while alive puts the pivot at 2.95.
            Place = Ray_Gravity.point.y + GravityPlace;

            transform.position = new Vector3(transform.position.x, Place, transform.position.z);

            Gravity_Timer = 0.0f;
        }
        else
        {
            Gravity_Timer += 1.0f * Time.deltaTime;
        }

        //if the timer passes, apply gravity, it prevents small holes on the ground
        if (Gravity_Timer > 0.2)
        {
            // E.g. Gravity 8 with 0.02 s frames lowers y by 0.16 each frame.
            transform.position = new Vector3(transform.position.x, transform.position.y - (Gravity * Time.deltaTime), transform.position.z);
        }

        // While dead or FakeDead the body rolls at 30 degrees per second and its ground offset
        // sinks at 0.18 per second. Rolling from 0 to 90 takes 3 s, and sinking from 0.95 to 0.3
        // takes about 3.6 s; each stops at its limit, with at most one frame of overshoot.
        if(GetComponent<Player_Status>().Dead == true || GetComponent<Player_Status>().FakeDead == true)
        {
            if(Zed < 90)
            {
                Zed += 30.0f * Time.deltaTime;
            }

            if(GravityPlace > 0.3f)
            {
                GravityPlace -= 0.18f * Time.deltaTime;
            }
        }
        else
        {
            // Alive again, so the body is set upright and back to standing height at once.
            Zed = 0;
            GravityPlace = 0.95f;
        }

        // Only the z angle is written, so the yaw set by input is kept.
        transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, Zed);
    }

    void Calculos()
    {
        // Per-frame bookkeeping after input: stamina, dust, the Delay timer, the first-person
        // camera switch and Frozen key mashing. Zed is taken from the actual roll, so Gravidade
        // continues from the real angle.
        Zed = transform.eulerAngles.z;

        //Limit speed and Run Timer
        if (Stamina < 5.0f && Running == false)
        {
            // Refills at 1 per second; the last step can pass 5 slightly, e.g. 4.99 + 0.02 = 5.01.
            Stamina += 1.0f * Time.deltaTime;
        }

        if(Running == true)
        {
            // Play is called only when the effect is not already playing, so it is not restarted
            // every frame.
            if(Fumacinha_Corrida.GetComponent<ParticleSystem>().isPlaying == false)
            {
                Fumacinha_Corrida.GetComponent<ParticleSystem>().loop = true;
                Fumacinha_Corrida.GetComponent<ParticleSystem>().Play();
            }        
        }
        else
        {
            // Looping is turned off before Stop.
            Fumacinha_Corrida.GetComponent<ParticleSystem>().loop = false;

            if(Fumacinha_Corrida.GetComponent<ParticleSystem>().isPlaying == true)
            {
                Fumacinha_Corrida.GetComponent<ParticleSystem>().Stop();
            }    
        }

        //Delays
        if(Delay == true)
        {
            DelayTimer += 1.0f * Time.deltaTime;
        }

        // With Delay set, the timer passes 0.2 after about 12 frames at 60 fps; then both the
        // timer and the lock reset.
        if(DelayTimer > 0.2f)
        {
            DelayTimer = 0.0f;
            Delay = false;
        }

        //FPS
        if(IA == false)
        {

            //Immerse Mode
            if (GetComponent<Player_Status>().Vision == false)
            {
                // The camera goes first-person only when the status asks for FPS and Vision is
                // off; Vision on always forces it off.
                if (GetComponent<Player_Status>().FPS == true)
                {
                    Camera.main.GetComponent<Camera_Behaviour>().FPS = true;
                }
            }
            else
            {
                Camera.main.GetComponent<Camera_Behaviour>().FPS = false;
            }

            // Each new key press while Frozen adds 0.5 to FreezeTime in Player_Status.
            if(GetComponent<Player_Status>().Frozen == true)
            {
                if(Input.anyKeyDown == true)
                {
                    GetComponent<Player_Status>().FreezeTime += 0.5f;
                }
            }
        }
    }

    void ShootingBehavior()
    {
        // Consumes the Shooting pulse. With an Online_Player component, the held item's own
        // behavior gets Shooting set. Without one, Aim_Behavior.Cmd_ShotOnline is called instead.
        // The pulse is cleared afterwards, so each set acts once.
        if(Shooting == true)
        {
            if (GetComponent<Online_Player>() != null)
            {
                // Only one behavior is triggered: Arma is checked before ArmaTipo2, which is
                // checked before Trap, and the matching component must also be present.
                if(GetComponent<Aim_Behavior>().Current_Hold_Item != null)
                {
                    if(GetComponent<Aim_Behavior>().Current_Hold_Item.GetComponent<Item_PickUp>().Arma == true)
                    {
                        if(GetComponent<Aim_Behavior>().Current_Hold_Item.GetComponent<Gun_Behavior>() != null)
                        {
                            GetComponent<Aim_Behavior>().Current_Hold_Item.GetComponent<Gun_Behavior>().Shooting = true;
                        }
                    }
                    else if (GetComponent<Aim_Behavior>().Current_Hold_Item.GetComponent<Item_PickUp>().ArmaTipo2 == true)
                    {
                        if (GetComponent<Aim_Behavior>().Current_Hold_Item.GetComponent<Extintor_Behavior>() != null)
                        {
                            GetComponent<Aim_Behavior>().Current_Hold_Item.GetComponent<Extintor_Behavior>().Shooting = true;
                        }
                    }
                    else if (GetComponent<Aim_Behavior>().Current_Hold_Item.GetComponent<Item_PickUp>().Trap == true)
                    {
                        if (GetComponent<Aim_Behavior>().Current_Hold_Item.GetComponent<Trap_Place>() != null)
                        {
                            GetComponent<Aim_Behavior>().Current_Hold_Item.GetComponent<Trap_Place>().Shooting = true;
                        }
                    }
                }
            }
            else
            {
                if (GetComponent<Aim_Behavior>().Current_Hold_Item != null)
                {
                    GetComponent<Aim_Behavior>().Cmd_ShotOnline();
                }    
            }

            Shooting = false;
        }

        if(Drop == true)
        {
            // On a client that is not the server, Drop sends Commands for the inventory drop and
            // the held-item removal; the server or an offline player calls the local versions
            // directly.
            if(GetComponent<Online_Player>() != null)
            {
                if(!isServer)
                {
                    GetComponent<Inventory>().Cmd_Item_Drop();
                    GetComponent<Aim_Behavior>().Cmd_Destroy_Item();
                }
                else
                {
                    GetComponent<Inventory>().Item_Drop();
                    GetComponent<Aim_Behavior>().Destroy_Item();
                }
            }
            else
            {
                GetComponent<Inventory>().Item_Drop();
                GetComponent<Aim_Behavior>().Destroy_Item();
            }

            Drop = false;
        }
    }

    //Server Shooting Bool
    [Command]
    void Cmd_SetShoting()
    {
        // Runs on the server, where isServer holds. It sets the server copy, which SyncVar pushes
        // out, and calls Rpc_SetShoting so every client copy sets its own pulse.
        Shooting = true;
        if(isServer)
        {
            Rpc_SetShoting();
        }
    }

    /// <summary>
    /// Sets the pulse on each client copy so its ShootingBehavior fires the held item there.
    /// </summary>
    [ClientRpc]
    void Rpc_SetShoting()
    {
        Shooting = true;
    }

    //Keyboard Controls
    void Controles()
    {
        // Reads all keyboard and axis input. A networked body only accepts input on its owning
        // client, and remote copies return here.
        if (GetComponent<Online_Player>() != null)
        {
            if(!GetComponent<NetworkIdentity>().isLocalPlayer)
            {
                return;
            }
        }

        //On combat he doesnt see any camera movement
        if (GetComponent<Player_Status>().Mounted == false)
        {
            // Not mounted. OnLadder chooses between the normal controls below and ladder climbing
            // further down; the final else branch drives a mounted gun.
            if (GetComponent<Stairs_Player>().OnLadder == false)
            {
                // Hidden, Dormindo or Frozen block movement and aiming, but use, inventory and
                // reload below still run.
                if (GetComponent<Player_Status>().Hidden == false && GetComponent<Player_Status>().Dormindo == false && GetComponent<Player_Status>().Frozen == false)
                {
                    //if he is not dead
                    if (GetComponent<Player_Status>().FakeDead == false)
                    {
                        //KEYBOARD
                        if (!GetComponent<Player_Status>().Aiming)
                        {
                            //Single View Rotations
                            if (Input.GetAxisRaw("LEFT_RIGHT") > 0)
                            {
                                //Kochamon
                                if (OptionsIngame.MOVEMENT_TYPE == 1)
                                {
                                    // Movement types: 1 turns the body with left and right, 2
                                    // walks forward and lets SpecialRotation face the input, 3 or
                                    // FPS strafes. Type 1 is checked first, so FPS with type 1
                                    // still turns.
                                    Rotacao(1);
                                }
                                //Castlevania
                                else if (OptionsIngame.MOVEMENT_TYPE == 2)
                                {
                                    // Type 2 always walks forward along the facing that
                                    // SpecialRotation sets from DirectionY. For this reason the
                                    // left branch below also calls Raycast_Movement(1).
                                    Raycast_Movement(1);

                                    DirectionY = 1;
                                    Left = true;
                                }
                                //FPS and Side Scroller
                                else if (OptionsIngame.MOVEMENT_TYPE == 3 || GetComponent<Player_Status>().FPS == true)
                                {
                                    // Strafes right along the body's right axis, using the side
                                    // ray checks.
                                    Raycast_SIDEMovement(1);

                                    DirectionY = 1;
                                    Left = true;
                                }
                            }
                            else if (Input.GetAxisRaw("LEFT_RIGHT") < 0)
                            {
                                if (OptionsIngame.MOVEMENT_TYPE == 1)
                                {
                                    Rotacao(2);
                                }
                                else if (OptionsIngame.MOVEMENT_TYPE == 2)
                                {
                                    Raycast_Movement(1);

                                    DirectionY = 2;
                                    Left = true;
                                }
                                //FPS and Side Scroller
                                else if (OptionsIngame.MOVEMENT_TYPE == 3 || GetComponent<Player_Status>().FPS == true)
                                {
                                    Raycast_SIDEMovement(-1);

                                    DirectionY = 2;
                                    Left = true;
                                }
                            }
                            else
                            {
                                // No horizontal input clears DirectionY and Left, so the vertical
                                // branch then moves on its own.
                                DirectionY = 0;
                                Left = false;
                            }

                            //3rd and 4TH PERSON
                            //if in fps mode, the rotation axis is now vertical
                            if (GetComponent<Player_Status>().FPS == true || OptionsIngame.CAMERA_TYPE == 3)
                            {
                                // FPS or camera type 3: CAMERA_AXIS turns the body as well.
                                // DirectionY is cleared only when horizontal input did not already
                                // set it this frame.
                                if (Input.GetAxisRaw("CAMERA_AXIS") < 0)
                                {
                                    Rotacao(1);
                                }
                                else if (Input.GetAxisRaw("CAMERA_AXIS") > 0)
                                {
                                    Rotacao(2);
                                }
                                else if (!Left)
                                {
                                    DirectionY = 0;
                                }
                            }
                        }
                        else
                        {
                            //In aiming mode, use this only if the options is on kochamon keyboard type 1
                            if (OptionsIngame.MOVEMENT_TYPE == 1 || OptionsIngame.MOVEMENT_TYPE == 3 || GetComponent<Player_Status>().FPS == true)
                            {
                                // While aiming, movement keys only turn the body, and only in
                                // types 1, 3 or FPS.
                                if (Input.GetAxisRaw("LEFT_RIGHT") > 0)
                                {
                                    Rotacao(1);
                                }
                                else if (Input.GetAxisRaw("LEFT_RIGHT") < 0)
                                {
                                    Rotacao(2);
                                }
                            }

                            //Single View Rotations
                            if (Input.GetAxisRaw("CAMERA_AXIS") < 0)
                            {
                                // CAMERA_AXIS also turns the body while aiming; no camera input
                                // clears DirectionY.
                                Rotacao(1);
                            }
                            else if (Input.GetAxisRaw("CAMERA_AXIS") > 0)
                            {
                                Rotacao(2);
                            }
                            else
                            {
                                DirectionY = 0;
                            }
                        }
                    }

                    //Normal Movement -- RAYCASTED COLLISIONS!
                    if (GetComponent<Player_Status>() != null)
                    {
                        // Walking happens only when not aiming, because aiming uses the vertical
                        // axis for the aim below.
                        if (GetComponent<Player_Status>().Aiming == false)
                        {
                            //if he is not dead
                            if (GetComponent<Player_Status>().FakeDead == false)
                            {
                                if (Input.GetAxisRaw("UP_DOWN") > 0)
                                {
                                    //Kochamon
                                    if (OptionsIngame.MOVEMENT_TYPE == 1 || GetComponent<Player_Status>().FPS == true)
                                    {
                                        Raycast_Movement(1);
                                    }
                                    //Castlevania
                                    else if (OptionsIngame.MOVEMENT_TYPE == 2)
                                    {
                                        // When Left is true the horizontal branch already stepped
                                        // forward this frame. Skipping here keeps a diagonal press
                                        // from moving twice as far as a straight one.
                                        if (Left == false)
                                        {
                                            Raycast_Movement(1);
                                        }

                                        // Records up for SpecialRotation.
                                        DirectionX = 1;
                                    }
                                    //Side Scroller
                                    else if (OptionsIngame.MOVEMENT_TYPE == 3)
                                    {
                                        Raycast_Movement(1);
                                    }
                                }
                                else if (Input.GetAxisRaw("UP_DOWN") < 0)
                                {
                                    //Kochamon
                                    if (OptionsIngame.MOVEMENT_TYPE == 1 || GetComponent<Player_Status>().FPS == true)
                                    {
                                        Raycast_Movement(-1);
                                    }
                                    //Castlevania
                                    else if (OptionsIngame.MOVEMENT_TYPE == 2)
                                    {
                                        if (Left == false)
                                        {
                                            // Down in type 2 still walks forward, because
                                            // SpecialRotation faces the body 180 degrees from the
                                            // camera.
                                            Raycast_Movement(1);
                                        }

                                        DirectionX = 2;
                                    }
                                    //Side Scroller
                                    else if (OptionsIngame.MOVEMENT_TYPE == 3)
                                    {
                                        Raycast_Movement(-1);
                                    }
                                }
                                else
                                {
                                    STOPRIGHT = false;
                                    STOPLEFT = false;
                                    STOPMIDDLE = false;

                                    // DirectionX 0 lets SpecialRotation use the horizontal-only
                                    // facings.
                                    DirectionX = 0;
                                }

                                //Keyboard run managment
                                if (Input.GetButton("RUN_BUTTON"))
                                {
                                    // At 0 stamina Running turns off even with the button held.
                                    // Calculos then refills stamina, and running resumes as soon
                                    // as it is above 0 again.
                                    if (Stamina > 0)
                                    {
                                        Running = true;
                                    }
                                    else
                                    {
                                        Running = false;
                                    }
                                }
                                else
                                {
                                    Running = false;
                                }
                            }
                        }
                        //when in aiming mode
                        else
                        {
                            //Aiming managment
                            if (GetComponent<Aim_Behavior>() != null)
                            {
                                // Free aim input takes priority over UP_DOWN aiming. On a
                                // networked body, Cmd_Mira type 3 carries the axis value so the
                                // server copy aims too.
                                if (Input.GetAxisRaw("CAMERA_AXIS_UP") != 0)
                                {
                                    float AimAxis = Input.GetAxis("CAMERA_AXIS_UP");

                                    if(GetComponent<Online_Player>() != null)
                                    {
                                        Cmd_Mira(3, AimAxis);
                                    }

                                    GetComponent<Aim_Behavior>().Speed = AimAxis;

                                    // Full deflection of ±1 moves Aim_Y by 50 per second with the
                                    // axis sign. Partial values subtract the raw axis instead, so
                                    // 0.5 lowers Aim_Y by 0.5 per second.
                                    if (AimAxis == 1)
                                    {
                                        GetComponent<Aim_Behavior>().Aim_Y += (AimAxis * 50.0f) * Time.deltaTime;
                                    }
                                    else if (AimAxis == -1)
                                    {
                                        GetComponent<Aim_Behavior>().Aim_Y += (AimAxis * 50.0f) * Time.deltaTime;
                                    }
                                    else
                                    {
                                        GetComponent<Aim_Behavior>().Aim_Y -= AimAxis * Time.deltaTime;
                                    }
                                }
                                else if (Input.GetAxisRaw("UP_DOWN") > 0)
                                {
                                    // Keyboard aim sets AimDirection 1, -1 or 0, mirrored to the
                                    // server by Cmd_Mira codes 1, 2 and 0.
                                    if (GetComponent<Online_Player>() != null)
                                    {
                                        Cmd_Mira(1, 0);
                                    }
    
                                    GetComponent<Aim_Behavior>().AimDirection = 1;
                                }
                                else if (Input.GetAxisRaw("UP_DOWN") < 0)
                                {
                                    if (GetComponent<Online_Player>() != null)
                                    {
                                        Cmd_Mira(2, 0);
                                    }

                                    GetComponent<Aim_Behavior>().AimDirection = -1;
                                }
                                else
                                {
                                    if (GetComponent<Online_Player>() != null)
                                    {
                                        Cmd_Mira(0, 0);
                                    }

                                    GetComponent<Aim_Behavior>().AimDirection = 0;
                                }
                            }

                            //Special Keyboard behaviours
                            //Shoting
                            if (Input.GetButton("COMBAT_SHOT"))
                            {
                                // A held shot sets the pulse every frame; online it is also sent
                                // to the server, which passes it on to all clients.
                                if (GetComponent<Online_Player>() != null)
                                {
                                    Cmd_SetShoting();
                                    Shooting = true;
                                }
                                else
                                {
                                    Shooting = true;
                                }
                            }
                            else if (Input.GetButtonDown("USE"))
                            {
                                // USE while aiming applies the held item: a health pack is used
                                // locally and, online, on the server, and either kind of weapon
                                // starts a swing.
                                if (GetComponent<Aim_Behavior>().Current_Hold_Item != null)
                                {

                                    //hp
                                    if (GetComponent<Aim_Behavior>().Current_Hold_Item.GetComponent<Item_PickUp>().H_Pack == true)
                                    {
                                        if (GetComponent<Online_Player>() != null)
                                        {
                                            Cmd_UseHP();
                                        }
                                        GetComponent<Player_Status>().UsarHP();
                                    }

                                    //Weapon swinging
                                    if (GetComponent<Aim_Behavior>().Current_Hold_Item.GetComponent<Item_PickUp>().Arma == true || GetComponent<Aim_Behavior>().Current_Hold_Item.GetComponent<Item_PickUp>().ArmaTipo2 == true)
                                    {
                                        if (GetComponent<Online_Player>() != null)
                                        {
                                            Cmd_Swinging();
                                        }
                                        GetComponent<Aim_Behavior>().Swing = true;
                                    }
                                }
                            }

                            // RUN_BUTTON while aiming toggles FakeDead. That blocks walking and
                            // makes Gravidade roll the body over.
                            if(Input.GetButtonDown("RUN_BUTTON"))
                            {
                                GetComponent<Player_Status>().FakeDead = !GetComponent<Player_Status>().FakeDead;
                            }
                        }

                        //Combat Mode
                        if (GetComponent<Player_Status>().Combate_Mode == true)
                        {
                            //Aiming State Switch
                            if (GetComponent<Online_Player>() != null)
                            {
                                // In combat mode, holding COMBAT_AIM sets Aiming. A networked body
                                // sets it only through Cmd_AimSwitch, sent every frame, and not on
                                // its own copy here.
                                if (Input.GetButton("COMBAT_AIM"))
                                {
                                    Cmd_AimSwitch(true);
                                }
                                else
                                {
                                    Cmd_AimSwitch(false);
                                }

                            }
                            else
                            {
                                if (Input.GetButton("COMBAT_AIM"))
                                {
                                    GetComponent<Player_Status>().Aiming = true;
                                }
                                else
                                {
                                    GetComponent<Player_Status>().Aiming = false;
                                }
                            }    
                        }
                    }

                    //SWITCH COMBAT MODE
                    if (Input.GetButtonDown("COMBAT_TOGGLE"))
                    {
                        // COMBAT_TOGGLE flips combat mode, and the aim button is only read while
                        // it is on.
                        if (GetComponent<Player_Status>() != null)
                        {
                            GetComponent<Player_Status>().Combate_Mode = !GetComponent<Player_Status>().Combate_Mode;
                        }
                    }
                }

                //use
                if (Input.GetButtonDown("USE"))
                {
                    // USE without COMBAT_AIM marks Zone_Use, for offline players only. With
                    // COMBAT_AIM held, a held book item with LevelUp_Item is triggered for this
                    // player. Delay blocks a second use for 0.2 s.
                    if (Delay == false)
                    {
                        if (Input.GetButton("COMBAT_AIM") == false)
                        {
                            if (GetComponent<Player_Status>() != null)
                            {
                                if(GetComponent<Online_Player>() == null)
                                {
                                    GetComponent<Player_Status>().Zone_Use = true;
                                }
                            }
                        }
                        else
                        {
                            if (GetComponent<Aim_Behavior>().Current_Hold_Item != null)
                            {
                                Delay = true;

                                //book (stat book)
                                if (GetComponent<Aim_Behavior>().Current_Hold_Item.GetComponent<Item_PickUp>().Book == true)
                                {
                                    if(GetComponent<Aim_Behavior>().Current_Hold_Item.GetComponent<LevelUp_Item>() != null)
                                    {
                                        GetComponent<Aim_Behavior>().Current_Hold_Item.GetComponent<LevelUp_Item>().Self = gameObject;
                                        GetComponent<Aim_Behavior>().Current_Hold_Item.GetComponent<LevelUp_Item>().Shooting = true;
                                    }
                                }
                            }
                        }          
                    }
                }

                //change inventary
                if (GetComponent<Inventory>() != null)
                {
                    // Not hidden: INV_PLUS positive steps the item up, and INV_PLUS negative or
                    // INV_MINUS positive steps it down.
                    if (GetComponent<Player_Status>().Hidden == false)
                    {
                        if (GetComponent<Online_Player>() != null)
                        {
                            if (Input.GetAxisRaw("INV_PLUS") > 0 && Delay == false)
                            {
                                // The Command changes the server copy. A client that is not the
                                // server changes its own copy as well; the host skips that,
                                // because the Command already ran on this same object.
                                Cmd_ChangeInventaryNumbers(true);
                                if (!isServer)
                                {
                                    ChangeInventaryNumbers(true);
                                }

                                // Set here because Cmd_ChangeInventaryNumbers does not set Delay
                                // itself.
                                Delay = true;
                            }
                            else if (Input.GetAxisRaw("INV_PLUS") < 0 && Delay == false)
                            {
                                Cmd_ChangeInventaryNumbers(false);
                                if(!isServer)
                                {
                                    ChangeInventaryNumbers(false);
                                }

                                Delay = true;
                            }

                            // INV_MINUS is checked separately, but Delay set above keeps it from
                            // stepping again in the same frame.
                            if (Input.GetAxisRaw("INV_MINUS") > 0 && Delay == false)
                            {
                                Cmd_ChangeInventaryNumbers(false);
                                if (!isServer)
                                {
                                    ChangeInventaryNumbers(false);
                                }

                                Delay = true;
                            }
                        }
                        else
                        {
                            // Offline, ChangeInventaryNumbers sets Delay itself.
                            if (Input.GetAxisRaw("INV_PLUS") > 0 && Delay == false)
                            {
                                ChangeInventaryNumbers(true);
                            }
                            else if (Input.GetAxisRaw("INV_PLUS") < 0 && Delay == false)
                            {
                                ChangeInventaryNumbers(false);
                            }

                            if (Input.GetAxisRaw("INV_MINUS") > 0 && Delay == false)
                            {
                                ChangeInventaryNumbers(false);
                            }
                        }

                        //DROP
                        if (Input.GetButtonDown("INV_DROP"))
                        {
                            // Only raises the pulse; ShootingBehavior does the drop.
                            Drop = true;
                        }
                    }
                    else
                    {
                        // Hidden LakeBoy: the inventory keys change this player's entry in the
                        // camera's Especial_Perk_Teleport.Set, indexed by Player_Status.ID, and
                        // INV_DROP calls Teleport instead of dropping an item.
                        if (GetComponent<Player_Status>().LakeBoy == true)
                        {
                            GameObject CamObj = Camera.main.gameObject;

                            if (Input.GetAxisRaw("INV_PLUS") > 0 && Delay == false)
                            {
                                CamObj.GetComponent<Especial_Perk_Teleport>().Set[GetComponent<Player_Status>().ID] += 1;

                                Delay = true;
                            }

                            if (Input.GetAxisRaw("INV_MINUS") > 0 && Delay == false)
                            {
                                CamObj.GetComponent<Especial_Perk_Teleport>().Set[GetComponent<Player_Status>().ID] -= 1;

                                Delay = true;
                            }

                            if (Input.GetButtonDown("INV_DROP"))
                            {
                                if(GetComponent<Teleport_Behavior>() != null)
                                {
                                    GetComponent<Teleport_Behavior>().Teleport();
                                } 
                            }
                        }
                        else
                        {
                            // Hidden but not LakeBoy: scrolling works as when visible, but there
                            // is no drop.
                            if (GetComponent<Online_Player>() != null)
                            {
                                if (Input.GetAxisRaw("INV_PLUS") > 0 && Delay == false)
                                {
                                    Cmd_ChangeInventaryNumbers(true);
                                    if (!isServer)
                                    {
                                        ChangeInventaryNumbers(true);
                                    }

                                    Delay = true;
                                }
                                else if (Input.GetAxisRaw("INV_PLUS") < 0 && Delay == false)
                                {
                                    Cmd_ChangeInventaryNumbers(false);
                                    if (!isServer)
                                    {
                                        ChangeInventaryNumbers(false);
                                    }

                                    Delay = true;
                                }

                                if (Input.GetAxisRaw("INV_MINUS") > 0 && Delay == false)
                                {
                                    Cmd_ChangeInventaryNumbers(false);
                                    if (!isServer)
                                    {
                                        ChangeInventaryNumbers(false);
                                    }

                                    Delay = true;
                                }  
                            }
                            else
                            {
                                if (Input.GetAxisRaw("INV_PLUS") > 0 && Delay == false)
                                {
                                    ChangeInventaryNumbers(true);
                                }
                                else if (Input.GetAxisRaw("INV_PLUS") < 0 && Delay == false)
                                {
                                    ChangeInventaryNumbers(false);
                                }

                                if (Input.GetAxisRaw("INV_MINUS") > 0 && Delay == false)
                                {
                                    ChangeInventaryNumbers(false);
                                }
                            }
                        }
                    }

                    //reload
                    if (Input.GetButtonDown("RELOAD"))
                    {
                        // RELOAD works whether hidden or not.
                        GetComponent<Inventory>().Try_Reload();
                    }
                }
            }
            else
            {
                //Ladder Movement

                if (Input.GetAxisRaw("UP_DOWN") > 0f)
                {
                    // Ladder: the body moves along its up axis at the ladder's speed, only while
                    // below Max_Y or above Min_Y, so the last step can pass a limit by one frame
                    // of movement.
                    if (transform.position.y < GetComponent<Stairs_Player>().Ladder_Object.GetComponent<Stairs_Object>().Max_Y)
                    {
                        transform.position += transform.up * GetComponent<Stairs_Player>().Speed * Time.deltaTime;
                    }
                }
                else if (Input.GetAxisRaw("UP_DOWN") < 0f)
                {
                    if (transform.position.y > GetComponent<Stairs_Player>().Ladder_Object.GetComponent<Stairs_Object>().Min_Y)
                    {
                        transform.position -= transform.up * GetComponent<Stairs_Player>().Speed * Time.deltaTime;
                    }
                }

                //use
                if (Input.GetButtonDown("USE"))
                {
                    // On a ladder, USE only sets Zone_Use for offline players.
                    if (Delay == false)
                    {
                        if (Input.GetButton("COMBAT_AIM") == false)
                        {
                            if (GetComponent<Player_Status>() != null)
                            {
                                if(GetComponent<Online_Player>() == null)
                                {
                                    GetComponent<Player_Status>().Zone_Use = true;
                                }
                            }
                        }
                    }
                }
            }
        }
        //MACHINEGUN CONTROLS
        else
        {
            // Mounted: acts only while alive. A mounted body whose parent is gone takes the final
            // else branch and is dismounted there.
            if (GetComponent<Player_Status>().Dead == false)
            {
                if (transform.parent != null)
                {
                    if (GetComponentInParent<MountedGun>() != null)
                    {

                        //exit gun with USE button
                        if (Input.GetButtonDown("USE"))
                        {
                            // Leaving the gun frees it and hides it through Rpc_Hide on the server
                            // or Cmd_Hide on a client. The body is then unparented, its x rotation
                            // levelled and gravity turned back on, and Cmd_ExitGun repeats the
                            // state on the server copy.
                            Delay = true;

                            GetComponentInParent<MountedGun>().Ocupied = false;
                            if (Self.GetComponent<NetworkBehaviour>().isServer)
                            {
                                GetComponentInParent<MountedGun>().Rpc_Hide(false);
                            }
                            else                         
                            {
                                GetComponentInParent<MountedGun>().Cmd_Hide(false);
                            }

                            GetComponent<Player_Status>().Mounted = false;
                            transform.parent = null;
                            transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, transform.eulerAngles.z);

                            NoGravity = false;

                            Cmd_ExitGun();
                        }

                        //left right
                        if (Input.GetAxisRaw("LEFT_RIGHT") > 0)
                        {
                            // The local gun turns 45 degrees per second, while the Command turns
                            // the server copy 15 degrees per second for the same input.
                            Cmd_LeftRight(1, 0, 0);
                            GetComponentInParent<MountedGun>().GunRotation -= 45.0f * Time.deltaTime;
                        }
                        else if (Input.GetAxisRaw("LEFT_RIGHT") < 0)
                        {
                            Cmd_LeftRight(2, 0, 0);
                            GetComponentInParent<MountedGun>().GunRotation += 45.0f * Time.deltaTime;
                        }

                        //With free camera rotations
                        if (Input.GetAxisRaw("CAMERA_AXIS") != 0)
                        {
                            // With Camera_Type_Local 1 the gun turns at a fixed +45 per second
                            // whatever the axis sign. Otherwise a full ±1 turns 30 per second
                            // against the axis, and partial values turn by a third of the raw
                            // axis, e.g. 0.6 gives 0.2 per second.
                            Cmd_LeftRight(3, Input.GetAxis("CAMERA_AXIS"), Camera.main.GetComponent<OptionsIngame>().Camera_Type_Local);

                            if (Camera.main.GetComponent<OptionsIngame>().Camera_Type_Local == 1)
                            {
                                GetComponentInParent<MountedGun>().GunRotation += 45.0f * Time.deltaTime;
                            }
                            else
                            {
                                if (Input.GetAxis("CAMERA_AXIS") == 1)
                                {
                                    GetComponentInParent<MountedGun>().GunRotation -= 1.0f * ((Input.GetAxis("CAMERA_AXIS") * 30.0f)) * Time.deltaTime;
                                }
                                else if (Input.GetAxis("CAMERA_AXIS") == -1)
                                {
                                    GetComponentInParent<MountedGun>().GunRotation -= 1.0f * ((Input.GetAxis("CAMERA_AXIS") * 30.0f)) * Time.deltaTime;
                                }
                                else
                                {
                                    GetComponentInParent<MountedGun>().GunRotation -= 1.0f * ((Input.GetAxis("CAMERA_AXIS") / 3.0f)) * Time.deltaTime;
                                }
                            }
                        }

                        //up down
                        if (Input.GetAxisRaw("UP_DOWN") > 0)
                        {
                            // Elevation works like turning: 25 per second locally, 10 per second
                            // in the Command.
                            Cmd_UpDown(1, 0, 0);
                            GetComponentInParent<MountedGun>().ZedRotation-= 25.0f * Time.deltaTime;
                        }
                        else if (Input.GetAxisRaw("UP_DOWN") < 0)
                        {
                            Cmd_UpDown(2, 0, 0);
                            GetComponentInParent<MountedGun>().ZedRotation += 25.0f * Time.deltaTime;
                        }

                        //With free camera rotations
                        if (Input.GetAxisRaw("CAMERA_AXIS_UP") != 0)
                        {
                            // With Camera_Type_Local 1 elevation rises at a fixed 25 per second.
                            // Otherwise a full ±1 moves 25 per second with the axis, and partial
                            // values move a quarter of the raw axis, e.g. 0.8 gives 0.2 per
                            // second.
                            Cmd_UpDown(3, Input.GetAxis("CAMERA_AXIS_UP"), Camera.main.GetComponent<OptionsIngame>().Camera_Type_Local);

                            if (Camera.main.GetComponent<OptionsIngame>().Camera_Type_Local == 1)
                            {
                                GetComponentInParent<MountedGun>().ZedRotation += 25.0f * Time.deltaTime;
                            }
                            else
                            {
                                if (Input.GetAxis("CAMERA_AXIS_UP") == 1)
                                {
                                    GetComponentInParent<MountedGun>().ZedRotation += 1.0f * ((Input.GetAxis("CAMERA_AXIS_UP") * 25.0f)) * Time.deltaTime;
                                }
                                else if (Input.GetAxis("CAMERA_AXIS_UP") == -1)
                                {
                                    GetComponentInParent<MountedGun>().ZedRotation += 1.0f * ((Input.GetAxis("CAMERA_AXIS_UP") * 25.0f)) * Time.deltaTime;
                                }
                                else
                                {
                                    GetComponentInParent<MountedGun>().ZedRotation += 1.0f * ((Input.GetAxis("CAMERA_AXIS_UP") / 4.0f)) * Time.deltaTime;
                                }
                            }
                        }

                        //shot
                        if (Input.GetButton("COMBAT_SHOT"))
                        {
                            // Firing starts only while the gun's own Delay is clear, and the
                            // server copy is asked to do the same.
                            if (!GetComponentInParent<MountedGun>().Delay)
                            {
                                GetComponentInParent<MountedGun>().Shooting = true;

                                Cmd_MountedShot();
                            }
                        }
                        else
                        {
                            if (transform.parent != null)
                            {
                                // On release, firing is stopped once and only if the gun is still
                                // shooting, so the stop Command is not sent on every idle frame.
                                if (GetComponentInParent<MountedGun>().Shooting == true)
                                {
                                    Cmd_MountedStopShot();

                                    GetComponentInParent<MountedGun>().Shooting = false;
                                }
                            }
                        }
                    }
                }
                else
                {
                    //exit gun because the gun was destroyed

                    Cmd_ExitGun();

                    // Frees any MountedGun still found, clears Mounted locally after asking the
                    // server to do the same, then unparents and levels the body.
                    if (GetComponentInParent<MountedGun>() != null)
                    {
                        GetComponentInParent<MountedGun>().Ocupied = false;
                    }
                    GetComponent<Player_Status>().Mounted = false;
                    transform.parent = null;
                    transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, transform.eulerAngles.z);
                }
            }
        }
        
    }

    #region MOUNTEDGUN
    //Mounted gun stuff

    [Command]
    public void Cmd_ExitGun()
    {
        // Server copy of leaving the gun, called by the owning client; it also sets Delay on the
        // server copy.
        Delay = true;

        if (GetComponentInParent<MountedGun>() != null)
        {
            GetComponentInParent<MountedGun>().Ocupied = false;
        }
        GetComponent<Player_Status>().Mounted = false;
        transform.parent = null;
        transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, transform.eulerAngles.z);
    }

    [Command]
    void Cmd_LeftRight(int Type, float Axis, int Camera_Type)
    {
        // Type codes match the client calls: 1 right key, 2 left key, 3 camera axis with its value
        // and the client's camera type. Each case does nothing when the body has no parent.
        switch (Type)
        {
            case 1:
                if (transform.parent != null)
                {
                    GetComponentInParent<MountedGun>().GunRotation -= 15.0f * Time.deltaTime;
                }
                break;

            case 2:
                if (transform.parent != null)
                {
                    GetComponentInParent<MountedGun>().GunRotation += 15.0f * Time.deltaTime;
                }
                break;

            case 3:
                //With free camera rotations
                if (transform.parent != null)
                {
                    if (Camera_Type == 1)
                    {
                        GetComponentInParent<MountedGun>().GunRotation += 15.0f * Time.deltaTime;
                    }
                    else
                    {
                        if (Axis == 1)
                        {
                            GetComponentInParent<MountedGun>().GunRotation -= 1.0f * ((Axis * 30.0f)) * Time.deltaTime;
                        }
                        else if (Axis == -1)
                        {
                            GetComponentInParent<MountedGun>().GunRotation -= 1.0f * ((Axis * 30.0f)) * Time.deltaTime;
                        }
                        else
                        {
                            GetComponentInParent<MountedGun>().GunRotation -= 1.0f * ((Axis / 3.0f)) * Time.deltaTime;
                        }
                    }
                }
                break;
        }

    }

    [Command]
    void Cmd_UpDown(int Type, float Axis, int Camera_Type)
    {
        // Same codes for elevation: 1 lowers ZedRotation by 10 per second, 2 raises it, and 3
        // follows the axis, with a quarter of the raw value for partial input.
        switch (Type)
        {
            case 1:
                if (transform.parent != null)
                {
                    GetComponentInParent<MountedGun>().ZedRotation -= 10.0f * Time.deltaTime;
                }
                break;

            case 2:
                if (transform.parent != null)
                {
                    GetComponentInParent<MountedGun>().ZedRotation += 10.0f * Time.deltaTime;
                }
                break;

            case 3:
                //With free camera rotations
                if (transform.parent != null)
                {
                    if (Camera_Type == 1)
                    {
                        GetComponentInParent<MountedGun>().ZedRotation += 10.0f * Time.deltaTime;
                    }
                    else
                    {
                        if (Axis == 1)
                        {
                            GetComponentInParent<MountedGun>().ZedRotation += 1.0f * ((Axis * 25.0f)) * Time.deltaTime;
                        }
                        else if (Axis == -1)
                        {
                            GetComponentInParent<MountedGun>().ZedRotation += 1.0f * ((Axis * 25.0f)) * Time.deltaTime;
                        }
                        else
                        {
                            GetComponentInParent<MountedGun>().ZedRotation += 1.0f * ((Axis / 4.0f)) * Time.deltaTime;
                        }
                    }
                }
                break;
        }
    }

    //Singleview camera mod
    [Command]
    void Cmd_MountedShot()
    {       
        // Server copy of starting fire, checked against the gun's Delay on the server.
        if (transform.parent != null)
        {
            if (!GetComponentInParent<MountedGun>().Delay)
            {
                GetComponentInParent<MountedGun>().Shooting = true;
            }
        }
    }

    [Command]
    void Cmd_MountedStopShot()
    {
        if (transform.parent != null)
        {
            // Stopping is also skipped while the gun's Delay is set on the server.
            if (!GetComponentInParent<MountedGun>().Delay)
            {
                GetComponentInParent<MountedGun>().Shooting = false;
            }
        }
    }

    #endregion

    void ChangeInventaryNumbers(bool Type)
    {
        // Steps Current_Item up for true and down for false, then sets Delay so a held key repeats
        // only every 0.2 s.
        if (Type == true)
        {
            GetComponent<Inventory>().Current_Item += 1;
            Delay = true;
        }
        else
        {
            GetComponent<Inventory>().Current_Item -= 1;
            Delay = true;
        }
    }

    [Command]
    void Cmd_Mira(int Type, float Speed)
    {
        // Server copy of aiming. Types 0, 1 and 2 set AimDirection to 0, 1 and -1. Type 3 calls
        // Aiming with selector 1 for full positive input, 2 for full negative input and 3 for
        // partial values.
        GetComponent<Aim_Behavior>().Speed = Speed;

        switch (Type)
        {
            case 0:
                GetComponent<Aim_Behavior>().AimDirection = 0;
                break;

            case 1:
                GetComponent<Aim_Behavior>().AimDirection = 1;
                break;

            case 2:
                GetComponent<Aim_Behavior>().AimDirection = -1;
                break;

            case 3:

                if (Speed == 1)
                {
                    GetComponent<Aim_Behavior>().Aiming(1, Speed);
                }
                else if (Speed == -1)
                {
                    GetComponent<Aim_Behavior>().Aiming(2, Speed);

                }
                else
                {
                    GetComponent<Aim_Behavior>().Aiming(3, Speed);
                }
                break;
        }
    }

    //Network Inventary numbers
    [Command]
    void Cmd_ChangeInventaryNumbers(bool Type)
    {
        // Changes only the server copy and leaves Delay alone; the caller sets Delay.
        if (Type == true)
        {
            GetComponent<Inventory>().Current_Item += 1;
        }
        else
        {
            GetComponent<Inventory>().Current_Item -= 1;
        }
    }

    [Command]
    void Cmd_AimSwitch(bool Switch)
    {
        // Runs on the server; Controles sends it every frame while in combat mode on a networked
        // body.
        GetComponent<Player_Status>().Aiming = Switch;
    }

    [Command]
    void Cmd_Swinging()
    {
        // Server copy of starting a swing.
        GetComponent<Aim_Behavior>().Swing = true;
    }

    [Command]
    void Cmd_UseHP()
    {
        // Runs both the Player_Status command and the heal on the server copy; the client has
        // already called UsarHP on its own copy.
        GetComponent<Player_Status>().Cmd_UsarHP();
        GetComponent<Player_Status>().UsarHP();
    }

    void AimSwitch(bool Switch)
    {
        // Sets Aiming directly on this copy, with no Command involved.
        GetComponent<Player_Status>().Aiming = Switch;
    }

    //Raycasts for collision
    void Raycast_Movement(int Direction)
    {
        //Raycastes
        if (Physics.Raycast(transform.position, transform.forward * Direction, out Ray_Middle_Hit, 0.7f))
        {
            //Middle

            for (int i = 0; i < Tags.Length; i++)
            {
                // The middle ray, 0.7 units from the pivot along forward times Direction, hit
                // something; it blocks only if the collider's tag is in Tags.
                if (Ray_Middle_Hit.collider.CompareTag(Tags[i]))
                {
                    STOPMIDDLE = true;
                    // Moving i past the end leaves the loop once a tag matches, so later
                    // non-matching tags cannot clear the flag again.
                    i = Tags.Length + 1;
                }
                else
                {
                    STOPMIDDLE = false;
                }
            }

        }
        else
        {
            STOPMIDDLE = false;
        }

        // The left and right rays start from the side objects and are 0.6 units long, a little
        // shorter than the middle ray.
        if (Physics.Raycast(Ray_Left.transform.position, Ray_Left.transform.forward * Direction, out Ray_Left_Hit, 0.6f))
        {
            for (int i = 0; i < Tags.Length; i++)
            {
                if (Ray_Left_Hit.collider.CompareTag(Tags[i]))
                {
                    STOPLEFT = true;
                    i = Tags.Length + 1;
                }
                else
                {
                    STOPLEFT = false;
                }
            }
        }
        else
        {
            STOPLEFT = false;
        }

        if (Physics.Raycast(Ray_Right.transform.position, Ray_Right.transform.forward * Direction, out Ray_Right_Hit, 0.6f))
        {
            for (int i = 0; i < Tags.Length; i++)
            {
                if (Ray_Right_Hit.collider.CompareTag(Tags[i]))
                {
                    STOPRIGHT = true;
                    i = Tags.Length + 1;
                }
                else
                {
                    STOPRIGHT = false;
                }
            }
        }
        else
        {
            STOPRIGHT = false;
        }

        // Steps only when none of the three rays hit a blocking tag. Direction 1 maps to
        // Movement(1) forward and -1 to Movement(2) backward; any other value does nothing.
        if (STOPLEFT == false && STOPRIGHT == false && STOPMIDDLE == false)
        {
            switch (Direction)
            {
                case 1:
                    //MOVE FRONT
                    Movement(1);
                    break;

                case -1:
                    //MOVE BACK
                    Movement(2);
                    break;
            }
        }
    }

    /// <summary>
    /// Same three-ray check as Raycast_Movement but along the right axis, so 1 strafes right
    /// through SIDEMovement(1) and -1 strafes left through SIDEMovement(2).
    /// </summary>
    void Raycast_SIDEMovement(int Direction)
    {
        //Raycastes
        if (Physics.Raycast(transform.position, transform.right * Direction, out Ray_Middle_Hit, 0.7f))
        {
            //Middle

            for (int i = 0; i < Tags.Length; i++)
            {
                if (Ray_Middle_Hit.collider.CompareTag(Tags[i]))
                {
                    STOPMIDDLE = true;
                    i = Tags.Length + 1;
                }
                else
                {
                    STOPMIDDLE = false;
                }
            }

        }
        else
        {
            STOPMIDDLE = false;
        }

        if (Physics.Raycast(Ray_Left.transform.position, Ray_Left.transform.right * Direction, out Ray_Left_Hit, 0.6f))
        {
            for (int i = 0; i < Tags.Length; i++)
            {
                if (Ray_Left_Hit.collider.CompareTag(Tags[i]))
                {
                    STOPLEFT = true;
                    i = Tags.Length + 1;
                }
                else
                {
                    STOPLEFT = false;
                }
            }
        }
        else
        {
            STOPLEFT = false;
        }

        if (Physics.Raycast(Ray_Right.transform.position, Ray_Right.transform.right * Direction, out Ray_Right_Hit, 0.6f))
        {
            for (int i = 0; i < Tags.Length; i++)
            {
                if (Ray_Right_Hit.collider.CompareTag(Tags[i]))
                {
                    STOPRIGHT = true;
                    i = Tags.Length + 1;
                }
                else
                {
                    STOPRIGHT = false;
                }
            }
        }
        else
        {
            STOPRIGHT = false;
        }

        if (STOPLEFT == false && STOPRIGHT == false && STOPMIDDLE == false)
        {
            switch (Direction)
            {
                case 1:
                    //MOVE RIGHT
                    SIDEMovement(1);
                    break;

                case -1:
                    //MOVE LEFT
                    SIDEMovement(2);
                    break;
            }
        }
    }

    /// <summary>
    /// Type 2 facing: yaw becomes the camera's local yaw plus an offset chosen from DirectionX and
    /// DirectionY. The offsets are up 0, up-right 45, right 90, down-right 135, down 180, down-left
    /// 225, left 270 and up-left 315. With no input the facing is kept, and the diagonal cases also
    /// halve Temporary_Speed by integer division, e.g. 3 becomes 1.
    /// </summary>
    void SpecialRotation()
    {
        //Camera rotation
        float CameraRoate = Camera.main.transform.localEulerAngles.y;

        //X movement
        if (DirectionX == 1)
        {
            //these two represents the right side and left side joystick
            if (DirectionY == 1)
            {
                transform.localEulerAngles = new Vector3(0, CameraRoate + 45, 0);

                Temporary_Speed /= 2;
            }
            else if (DirectionY == 2)
            {
                transform.localEulerAngles = new Vector3(0, CameraRoate + 315, 0);

                Temporary_Speed /= 2;
            }
            else if (DirectionY == 0)
            {
                transform.localEulerAngles = new Vector3(0, CameraRoate, 0);
            }
        }
        else if(DirectionX == 2)
        {
            if (DirectionY == 1)
            {
                transform.localEulerAngles = new Vector3(0, CameraRoate + 135, 0);

                Temporary_Speed /= 2;
            }
            else if (DirectionY == 2)
            {
                transform.localEulerAngles = new Vector3(0, CameraRoate + 225, 0);

                Temporary_Speed /= 2;
            }
            else if (DirectionY == 0)
            {
                transform.localEulerAngles = new Vector3(0, CameraRoate + 180, 0);
            }
        }
        else if (DirectionX == 0)
        {
            if (DirectionY == 1)
            {
                transform.localEulerAngles = new Vector3(0, CameraRoate + 90, 0);
            }
            else if (DirectionY == 2)
            {
                transform.localEulerAngles = new Vector3(0, CameraRoate + 270, 0);
            }
        }
    }

    /// <summary>
    /// Recomputes Temporary_Speed from Speed, an underwater factor and Running, drains stamina
    /// while running, then moves Self along its forward axis. The factor is 1 on land, 0.5
    /// underwater, 1.5 underwater as FishMan, and stays 0 without Player_Status. E.g. running
    /// underwater as FishMan gives 3 * 1.5 * 2 = 9, and walking underwater gives 3 * 0.5 = 1.5,
    /// truncated to 1.
    /// </summary>
    void Movement(int Direction)
    {
        //UNDERWATER
        float UnderwaterSpeedReduction = 0;

        if(GetComponent<Player_Status>() != null)
        {
            if(GetComponent<Player_Status>().Underwater == true)
            {
                if(GetComponent<Player_Status>().FishMan == true)
                {
                    UnderwaterSpeedReduction = 1.5f;
                }
                else
                {
                    UnderwaterSpeedReduction = 0.5f;
                }
            }
            else
            {
                UnderwaterSpeedReduction = 1;
            }
        }

        if (Running == true)
        {
            Temporary_Speed = (int)((Speed * UnderwaterSpeedReduction) * Multiplier);
            // Stamina only drains on frames where a step is taken, because this runs only after
            // the ray checks pass.
            Stamina -= ((1 * Stamina_Gasto) * Time.deltaTime);
        }
        else
        {
            Temporary_Speed = (int)(Speed * UnderwaterSpeedReduction);
        }

        switch (Direction)
        {
            case 1:
                //MOVE FRONT
                Self.transform.position += Self.transform.forward * Temporary_Speed * Time.deltaTime;
                break;

            case 2:
                //MOVE BACK
                Self.transform.position -= Self.transform.forward * Temporary_Speed * Time.deltaTime;
                break;
        }
    }

    /// <summary>
    /// Same speed and stamina rules as Movement, but moves Self along its right axis: 1 right, 2
    /// left.
    /// </summary>
    void SIDEMovement(int Direction)
    {
        //UNDERWATER
        float UnderwaterSpeedReduction = 0;

        if (GetComponent<Player_Status>() != null)
        {
            if (GetComponent<Player_Status>().Underwater == true)
            {
                if (GetComponent<Player_Status>().FishMan == true)
                {
                    UnderwaterSpeedReduction = 1.5f;
                }
                else
                {
                    UnderwaterSpeedReduction = 0.5f;
                }
            }
            else
            {
                UnderwaterSpeedReduction = 1;
            }
        }

        if (Running == true)
        {
            Temporary_Speed = (int)((Speed * UnderwaterSpeedReduction) * Multiplier);
            Stamina -= ((1 * Stamina_Gasto) * Time.deltaTime);
        }
        else
        {
            Temporary_Speed = (int)(Speed * UnderwaterSpeedReduction);
        }

        switch (Direction)
        {
            case 1:
                //MOVE RIGHT
                Self.transform.position += Self.transform.right * Temporary_Speed * Time.deltaTime;
                break;

            case 2:
                //MOVE LEFT
                Self.transform.position -= Self.transform.right * Temporary_Speed * Time.deltaTime;
                break;
        }
    }

    /// <summary>
    /// Turns Self around the vertical axis. Rotation_Speed is 50 while aiming, 200 when running in
    /// type 1 and 100 otherwise; without Player_Status the last value is kept. With
    /// Camera_Type_Local 1, Direction 1 adds yaw and 2 subtracts it.
    /// </summary>
    void Rotacao(int Direction)
    {
        //If in aiming mode, rotation is different
        if(GetComponent<Player_Status>() != null)
        {
            if (GetComponent<Player_Status>().Aiming == false)
            {
                //If is running, rotation speed is greater
                if (Running == true)
                {
                    if (OptionsIngame.MOVEMENT_TYPE == 1)
                    {
                        Rotation_Speed = 200;
                    }
                    else
                    {
                        Rotation_Speed = 100;
                    }   
                }
                else
                {
                    Rotation_Speed = 100;
                }
            }
            else
            {
                Rotation_Speed = 50;
            }
        }

        if(Camera.main.GetComponent<OptionsIngame>().Camera_Type_Local == 1)
        {
            switch (Direction)
            {
                case 1:
                    Self.transform.localEulerAngles += Vector3.up * Rotation_Speed * Time.deltaTime;
                    break;

                case 2:
                    Self.transform.localEulerAngles += Vector3.down * Rotation_Speed * Time.deltaTime;
                    break;
            }
        }
        else
        {
            // Other camera types do not use Direction and read CAMERA_AXIS instead. A full ±1
            // turns Rotation_Speed degrees per second against the axis sign, and partial values
            // turn by the raw axis only, e.g. 0.5 gives 0.5 degrees per second.
            if (Input.GetAxis("CAMERA_AXIS") == 1)
            {
                Self.transform.localEulerAngles -= Vector3.up * ((Input.GetAxis("CAMERA_AXIS") * Rotation_Speed)) * Time.deltaTime;
            }
            else if (Input.GetAxis("CAMERA_AXIS") == -1)
            {
                Self.transform.localEulerAngles -= Vector3.up * ((Input.GetAxis("CAMERA_AXIS") * Rotation_Speed)) * Time.deltaTime;
            }
            else
            {
                Self.transform.localEulerAngles -= Vector3.up * (Input.GetAxis("CAMERA_AXIS")) * Time.deltaTime;
            }
        }
    }
}
