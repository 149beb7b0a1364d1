/*
 * Places the camera relative to Player every frame, in one of four ways. First-person is chosen
 * with F6 and forced while the player is dead. Otherwise OptionsIngame.CAMERA_TYPE selects: 1
 * gives eight fixed positions around the player, 2 a free orbit at a set height and distance, 3 a
 * child at a fixed offset. In mode 1, PositionType and PositionLock are shared by PosicaoCamera,
 * Calculos, Controle_Camera and LockPositionTimer. While PositionLock is false the camera glides
 * toward the new position; when it is true the camera snaps there and accepts the next step. An
 * optional short shake is added on top of the result.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Camera_Behaviour : MonoBehaviour
{
	public GameObject Player;
	public GameObject NETWORKBEHAVIOR;
	public GameObject Colider;
	public int PositionType;
	public int LastPosition;
	public float FLOY;
	public float POSX;
	public float POSZ;
	public bool PositionLock;
	public bool FPS;
	public bool SHAKEH;
	public bool SHAKEM;
	public bool SHAKEW;
	private float ShakeTimer;
	private float Shakex, Shakey, Shakez;
	public bool MouseLock;

	void Start () 
	{
		Resources.UnloadUnusedAssets();

		transform.eulerAngles = new Vector3 (60, FLOY, 0);

		// The coroutine runs here only as far as its first yield. The false assigned below
		// therefore holds until the one-second delay ends and the lock opens.
		StartCoroutine(LockPositionTimer(1));


		PositionLock = false;
		PositionType = 1;
		LastPosition = 2;
		// FLOY holds the pitch read back here. PosicaoCamera replaces it with the target yaw of
		// the current position on its first call in mode 1.
		FLOY = transform.eulerAngles.x;

		MouseLock = false;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (Input.GetKeyDown (KeyCode.F6))
			FPS = !FPS;
		if (Input.GetKeyDown(KeyCode.F7))
		{
			if (Player != null && Player.GetComponent<Player_Status>() != null)
			{
				Player.GetComponent<Player_Status>().Vision = !Player.GetComponent<Player_Status>().Vision;
			}
		}
        if (Input.GetKeyDown(KeyCode.F1))
        {
            MouseLock = !MouseLock;
        }

        Screen.lockCursor = MouseLock;


                // Everything below needs an assigned Player; without one the camera is left
                // untouched.
                if (Player != null)
                {
			if (Player.GetComponent<Player_Status>() != null)
			{
				if (Player.GetComponent<Player_Status>().Dead)
				{
					// Set on every frame while Dead, so F6 cannot leave first-person until the
					// player is no longer dead.
					FPS = true;
				}
			}

                    if (!FPS)
                    {
                        // The call order matters. PosicaoCamera sets the targets for the current
                        // PositionType (or snaps when settled), Calculos wraps PositionType into
                        // 1..8 and glides, and Controle_Camera may change PositionType. An
                        // out-of-range value from input matches no case in the next PosicaoCamera
                        // call, so the previous targets are kept for one frame before Calculos
                        // wraps it.
                        if (OptionsIngame.CAMERA_TYPE == 1)
                        {
                            transform.parent = null;
                            PosicaoCamera();
                            Calculos();
                            Controle_Camera();
                            Colider.SetActive(true);
                            GetComponent<Camera>().fieldOfView = 45;
                            GetComponent<Camera>().farClipPlane = 25;
                        }
                        else if (OptionsIngame.CAMERA_TYPE == 2) 
                        {
                            transform.parent = null;
                            // Sideways input moves the camera around the player and holds its
                            // distance. Movement then fixes the height and aims at the player.
                            Controle_Camera_Simple();
                            Movement();
                            Colider.SetActive(true);
                            GetComponent<Camera>().fieldOfView = 45;
                            GetComponent<Camera>().farClipPlane = 35;
                        }
                        else if (OptionsIngame.CAMERA_TYPE == 3)
                        {
                           if (Player != null)
                           {

                             // As a child, the camera follows the player's movement and turning,
                             // with its local offset reapplied every frame.
                             transform.parent = Player.transform;
                             transform.localPosition = new Vector3(0,15,-10);
                             transform.LookAt(Player.transform.position);
                           }
                           Colider.SetActive(true);
                           GetComponent<Camera>().fieldOfView = 45;
                           GetComponent<Camera>().farClipPlane = 35;
                        }
                    }
                    else
                    {
                        Colider.SetActive(false);
                        // Placed 0.4 up and 0.4 forward of the player and parented, with the
                        // collider off.
                        transform.position = Player.transform.position + Vector3.up * 0.4f + Player.transform.forward * 0.4f;
                        transform.parent = Player.transform;

                        if (!Player.GetComponent<Player_Status>().Aiming)
                        {
                            transform.rotation = Player.transform.rotation;
                        }
                        else
                        {
                            // While aiming, the camera is unparented so its pitch can follow
                            // Aim_Y, negated, while yaw and roll come from the player. With no
                            // parent, local angles equal world angles.
                            transform.parent = null;
                            transform.localEulerAngles = new Vector3(-Player.GetComponent<Aim_Behavior>().Aim_Y, Player.transform.localEulerAngles.y,Player.transform.localEulerAngles.z);
                        }
                        GetComponent<Camera>().fieldOfView = 90;
                        GetComponent<Camera>().farClipPlane = 100;
                    }

                    // Only one shake plays, in the priority H, then M, then W. Each frame adds a
                    // fresh random offset on top of the position the mode set. Once ShakeTimer
                    // passes 0.3 s all three flags clear, so any shake lasts about 0.3 s.
                    if (SHAKEH)
                    {
                        ShakeTimer += 1 * Time.deltaTime;
                        Shakex = Random.Range(-0.5f, 0.5f);
                        Shakey = Random.Range(-0.5f, 0.5f);
                        transform.position += new Vector3(Shakex, Shakey, 0);

                        if (ShakeTimer > 0.3f)
                        {
                            ShakeTimer = 0;
                            SHAKEH = false;
                            SHAKEM = false;
                            SHAKEW = false;
                        }
                    }
                    else if (SHAKEM)
                    {
                        ShakeTimer += 1 * Time.deltaTime;
                        Shakex = Random.Range(-0.08f, 0.08f);
                        Shakey = Random.Range(-0.08f, 0.08f); 
                        transform.position += new Vector3(Shakex, Shakey,0);

                        if (ShakeTimer > 0.3f)
                        {
                            ShakeTimer = 0;
                            SHAKEH = false;
                            SHAKEM = false;
                            SHAKEW = false;
                        }
                    }
                    else if (SHAKEW)
                    {
                        ShakeTimer += 1 * Time.deltaTime;
                        Shakex = Random.Range(-0.08f, 0.08f);
                        transform.position += new Vector3(Shakex, 0,0);

                        if (ShakeTimer > 0.3f)
                        {
                            ShakeTimer = 0;
                            SHAKEH = false;
                            SHAKEM = false;
                            SHAKEW = false;
                        }
                    }
                }
    }

    void Movement()
    {
        if (Player != null)
        {
            // Runs only after the camera was unparented, so localPosition is the world position
            // here. X and Z are kept from the orbit step and the height is fixed 13 above the
            // player.
            transform.localPosition = new Vector3(transform.position.x, Player.transform.position.y + 13, transform.position.z);
            transform.LookAt(Player.transform.position);
        }
    }

    void Controle_Camera_Simple()
    {
        // Moves along the camera's own right axis at 12 units per second. Because Movement re-aims
        // at the player afterwards, this circles the player.
        if (Input.GetAxisRaw("CAMERA_AXIS") > 0)
            transform.position += transform.right  * 12 * Time.deltaTime;
        else
            if (Input.GetAxisRaw("CAMERA_AXIS") < 0)
            transform.position +=  transform.right * -12 * Time.deltaTime;

        Vector3 Differenc = transform.position - Player.transform.position;
        print((int)Differenc.magnitude);
        // Distance control with a dead band from 16 to 16.5. Example: at distance 20, Dist is 20
        // and the camera moves forward 20 * deltaTime; at 14 it backs off 14 * deltaTime.
        int Dist = (int)Differenc.magnitude;
        if (Differenc.magnitude > 16.5)
        {
            transform.position += transform.forward * Dist * Time.deltaTime;
        }
        else if (Differenc.magnitude < 16)
        {
            transform.position -= transform.forward * Dist * Time.deltaTime;
        }
    }


    void Controle_Camera()
	{
		// Each accepted step clears PositionLock, so any later check in the same call is skipped.
		// At most one step is taken, and no more until LockPositionTimer reopens the lock one
		// second later.
		if (Input.GetAxisRaw ("CAMERA_AXIS") > 0) //Left
		{
			if (PositionLock)
			{
				// LastPosition is kept so that Calculos can pick the short way round between
				// positions 1 and 8.
				LastPosition = PositionType;
				PositionType--;
				PositionLock = false;
				StartCoroutine(LockPositionTimer(1));
			}
		}
		else if (Input.GetAxisRaw ("CAMERA_AXIS") < 0) //Right
		{
			if (PositionLock)
			{
				LastPosition = PositionType;
				PositionType++;
				PositionLock = false;
				StartCoroutine(LockPositionTimer(1));
			}
		}


		if (Input.GetAxisRaw ("CAMERA_LEFT") != 0) //Left
		{
			if (PositionLock)
			{
				LastPosition = PositionType;
				PositionType--;
				PositionLock = false;
				StartCoroutine(LockPositionTimer(1));
			}
		}

		if (Input.GetAxisRaw ("CAMERA_RIGHT") != 0) //Right
		{
			if (PositionLock)
			{
				LastPosition = PositionType;
				PositionType++;
				PositionLock = false;
				StartCoroutine(LockPositionTimer(1));
			}
		}
	}

	IEnumerator LockPositionTimer(float Delay)
	{
		yield return new WaitForSeconds (Delay);
		// Callers clear PositionLock before starting this, which gives Calculos Delay seconds to
		// glide before PosicaoCamera snaps the camera into place.
		PositionLock = true;
	}

	void Calculos()
	{
		// Wraps the position ring: 0 becomes 8 and 9 becomes 1.
		if (PositionType < 1) 
		{
			PositionType = 8;
		}

		if (PositionType > 8) 
		{
			PositionType = 1;
		}

		if (PositionLock == false)
		{
			// Moves X and Z toward the player plus (POSX, POSZ) at 10 units per second per axis.
			// There is no tolerance, so the camera can jitter around the target by one step.
			// Height is not changed here.
			if (transform.position.x > Player.transform.position.x + POSX) 
			{
				transform.position -= new Vector3 (1, 0, 0) * 10 * Time.deltaTime;
			} 
			else if (transform.position.x < Player.transform.position.x + POSX)
			{
				transform.position += new Vector3 (1, 0, 0) * 10 * Time.deltaTime;
			}

			if (transform.position.z > Player.transform.position.z + POSZ)
			{
				transform.position -= new Vector3 (0, 0, 1) * 10 * Time.deltaTime;
			} 
			else if (transform.position.z < Player.transform.position.z + POSZ)
			{
				transform.position += new Vector3 (0, 0, 1) * 10 * Time.deltaTime;
			}

			// Yaw is read back in the range 0 to 360 and truncated, then turned toward FLOY at 35
			// degrees per second.
			if ((int)transform.eulerAngles.y > FLOY)
			{
				// Trace from 8 to 1: yaw is about 315, which is above FLOY 0, with PositionType 1
				// and LastPosition 8. The else branch increases the yaw past 360, wrapping to 0,
				// which is the short way.
				if (PositionType != 1 || LastPosition == 2)
				{
					// Covers a yaw read back just under 360 after leaving position 1. It keeps
					// turning forward through 0 toward 45 instead of back the long way.
					if (PositionType == 2 && LastPosition == 1)
					{
						transform.eulerAngles += new Vector3 (0, 1, 0) * 35 * Time.deltaTime;
					}
					else
					{
						transform.eulerAngles -= new Vector3 (0, 1, 0) * 35 * Time.deltaTime;
					}
				}
				else
				{
					transform.eulerAngles += new Vector3 (0, 1, 0) * 35 * Time.deltaTime;
				}
			}

			if ((int)transform.eulerAngles.y < FLOY)
			{
				// Trace from 1 to 8: yaw is about 0, which is below FLOY 315, with PositionType 8
				// and LastPosition 1. The else branch decreases the yaw through 0 to 359 toward
				// 315.
				if (PositionType != 8 || LastPosition == 7)
				{
					transform.eulerAngles += new Vector3 (0, 1, 0) * 35 * Time.deltaTime;
				}
				else
				{
					transform.eulerAngles -= new Vector3 (0, 1, 0) * 35 * Time.deltaTime;
				}
			}
		}
	}

	void PosicaoCamera()
	{
		// Each position sets a target yaw FLOY in 45-degree steps and a horizontal offset (POSX,
		// POSZ): 7.5 along one axis, or 5.5 on both for diagonals, which is about 7.8 away. While
		// settled, the camera is snapped exactly there each frame, 15 above the player at pitch
		// 60, so it follows the player. Example, case 3: the camera sits 7.5 toward -X, facing +X
		// with yaw 90, looking down at the player. Values outside 1..8 match no case and leave the
		// previous targets.
		switch (PositionType)
		{

			case 1:
				FLOY = 0;
				POSX = 0;
				POSZ = -7.5f;

				if (PositionLock)
				{
					transform.position = new Vector3 (Player.transform.position.x, Player.transform.position.y + 15, Player.transform.position.z - 7.5f);
					transform.eulerAngles = new Vector3 (60, 0, 0);
				}
				break;

			case 2:
				FLOY = 45;
				POSX = -5.5f;
				POSZ = -5.5f;

				if (PositionLock)
				{
					transform.position = new Vector3 (Player.transform.position.x - 5.5f, Player.transform.position.y + 15, Player.transform.position.z - 5.5f);
					transform.eulerAngles = new Vector3 (60, 45, 0);
				}

				break;

			case 3:
				FLOY = 90;
				POSX = -7.5f;
				POSZ = 0;

				if (PositionLock)
				{
					transform.position = new Vector3 (Player.transform.position.x - 7.5f, Player.transform.position.y + 15, Player.transform.position.z);
					transform.eulerAngles = new Vector3 (60, 90, 0);
				}
				break;
			case 4:
				FLOY = 135;
				POSX = -5.5f;
				POSZ = 5.5f;

				if (PositionLock)
				{
					transform.position = new Vector3 (Player.transform.position.x - 5.5f, Player.transform.position.y + 15, Player.transform.position.z + 5.5f);
					transform.eulerAngles = new Vector3 (60, 135, 0);
				}
				break;

			case 5:
				FLOY = 180;
				POSX = 0;
				POSZ = 7.5f;
				if (PositionLock)
				{
					transform.position = new Vector3 (Player.transform.position.x, Player.transform.position.y + 15, Player.transform.position.z + 7.5f);
					transform.eulerAngles = new Vector3 (60, 180, 0);
				}
				break;

			case 6:
				FLOY = 225;
				POSX = 5.5f;
				POSZ = 5.5f;

				if (PositionLock)
				{
					transform.position = new Vector3 (Player.transform.position.x + 5.5f, Player.transform.position.y + 15, Player.transform.position.z + 5.5f);
					transform.eulerAngles = new Vector3 (60, 225, 0);
				}

				break;

			case 7:
				FLOY = 270;
				POSX = 7.5f;
				POSZ = 0;

				if (PositionLock)
				{
					transform.position = new Vector3 (Player.transform.position.x + 7.5f, Player.transform.position.y + 15, Player.transform.position.z);
					transform.eulerAngles = new Vector3 (60, 270, 0);
				}
				break;

			case 8:
				FLOY = 315;
				POSX = 5.5f;
				POSZ = -5.5f;

				if (PositionLock)
				{
					transform.position = new Vector3 (Player.transform.position.x + 5.5f, Player.transform.position.y + 15, Player.transform.position.z - 5.5f);
					transform.eulerAngles = new Vector3 (60, 315, 0);
				}
				break;

		}
	}
}
