/*
 * Runs a mounted turret. While the turret is occupied, it holds the Person at Place and frees them
 * once their Player_Status reports them unmounted. While it is empty, it parks the vertical angle.
 * Each frame it applies and clamps the synced angles, then runs a heat cycle: firing raises Heat
 * until an overheat forces a cooldown Delay with smoke, and Heat also tints the barrel red.
 */
using UnityEngine;
using UnityEngine.Networking;

public class MountedGun : NetworkBehaviour
{
    public bool NET;
    public GameObject Gun;
    public GameObject Cano;
    public GameObject Place;
    [SyncVar] public float GunRotation, ZedRotation;
    [SyncVar] public bool Ocupied;
    [SyncVar] public GameObject Person;
    public float MinRotation, MaxRotation, ZedMinRotation, ZedMaxRotation, Delay_Time, Heat;
    public bool Shooting, Delay;
    public int Type;
    Color Col;
    public ParticleSystem Smoke;

    // Start is called before the first frame update
    void Start()
    {
        if (Cano != null)
        {
            Col = Cano.GetComponent<Renderer>().material.color;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (Ocupied)
        {        
            if (Person != null)
            {
                if (Person.GetComponent<Player_Status>() != null)
                {
                    if (Person.GetComponent<Player_Status>().Mounted == false)
                    {
                        Ocupied = false;
                        Person = null;
                    }
                }
                if (Place != null && Person != null)
                {
                    Person.transform.position = Place.transform.position;
                    Person.transform.rotation = Place.transform.rotation;
                }
            }
        }
        else
        {
            if (Type != 4)
            {
                // An empty turret rests at -25, or at 90 for type 4, and the clamps below can
                // still shift these values into the ZedMin to ZedMax range.
                ZedRotation = -25;
            }
            else
            {
                ZedRotation = 90;
            }
            Person = null;
        }

        // The angles are applied before the clamps below, so an out-of-range value shows for one
        // frame and is corrected on the next.
        Gun.transform.localEulerAngles = new Vector3(0, this.GunRotation, this.ZedRotation);

        if (GunRotation > MaxRotation)
        {
            GunRotation = MaxRotation;
        }
        if (GunRotation < MinRotation)
        {
            GunRotation = MinRotation;
        }

        if (this.ZedRotation > ZedMaxRotation)
        {
            ZedRotation = ZedMaxRotation;
        }
        if (this.ZedRotation < ZedMinRotation)
        {
            ZedRotation = ZedMinRotation;
        }

        if (Shooting == true)
        {
            if (Delay == false)
            {
                Type_Choose();
            }
            if (Heat < 100)
            {
                // Heat climbs 15 per second while firing, so a type 1 gun overheats after about
                // 6.7 seconds of steady fire.
                Heat += 15 * Time.deltaTime;
            }
        }
        else
        {
            if (Heat > 0)
            {
                // The cooling rate per second depends on Type: 10 for type 1, 5 for types 2 and 4,
                // and 2 for type 3. Any other Type never cools.
                switch (Type)
                {
                    case 1:
                        Heat -= 10 * Time.deltaTime;
                        break;
                    case 2:
                        Heat -= 5 * Time.deltaTime;
                        break;
                    case 3:
                        Heat -= 2 * Time.deltaTime;
                        break;
                    case 4:
                        Heat -= 5 * Time.deltaTime;
                        break;
                }
            }
        }
        // Reaching 100 stops Type_Choose from being called. The cooldown ends after 5 seconds, or
        // after 7 seconds for types 3 and 4.
        if (Heat >= 100)
        {
            Delay = true;
            Shooting = false;
        }
        if (Delay == true)
        {
            Delay_Time += 1 * Time.deltaTime;
            if (Type != 4 && Type != 3)
            {
                if (Delay_Time > 5)
                {
                    Delay = false;
                    Delay_Time = 0;
                }
            }
            else
            {
                if (Delay_Time > 7)
                {
                    Delay = false;
                    Delay_Time = 0;
                }
            }
            if (Smoke.isPlaying == false)
            {
                Smoke.Play();
                Smoke.loop = true;
            }
        }
        else
        {
            if (Smoke.isPlaying == true)
            {
                // Turning off looping lets the current smoke cycle finish on its own instead of
                // cutting it off.
                Smoke.loop = false;
            }
        }

        // The red channel runs from 0.5 at Heat 0 to 1.5 at Heat 100, and the other channels keep
        // the values read from the barrel material in Start.
        Col.r = .5f + Heat / 100;
        if(Cano != null)
        {
            Cano.GetComponent<Renderer>().material.color = Col;
        }
    }

    /// <summary>
    /// Cmd_Hide runs on the server when a client calls it, Rpc_Hide runs on clients when the server
    /// calls it, and both only set the synced Ocupied flag.
    /// </summary>
    [Command]
    public void Cmd_Hide(bool Mounted)
    {
        Ocupied = Mounted;
    }
    [ClientRpc]
    public void Rpc_Hide(bool Mounted)
    {
        Ocupied = Mounted;
    }
    /// <summary>
    /// Types 2 to 4 set Heat to 100 here, so a single call overheats them and fires only once per
    /// cooldown.
    /// </summary>
    public void Type_Choose()
    {
        switch (Type)
        {
            case 1:
                Gun.GetComponent<Gun_Behavior>().Shooting = Shooting;
                break;
            case 2:
                Gun.GetComponent<Gun_Behavior>().Shooting = Shooting;
                Heat = 100;
                Delay = true;
                break;
            case 3:
                Gun.GetComponent<Gun_Behavior>().Shooting = Shooting;
                Heat = 100;
                Delay = true;
                break;
            case 4:
                Gun.GetComponent<Gun_Behavior>().Shooting = Shooting;
                Heat = 100;
                Delay = true;
                break;
        }
    }
}
