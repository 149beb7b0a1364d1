/*
 * While Shooting is set, casts a ray straight down for up to 50 units and places Trap_Object 0.3
 * units above the hit point, then removes this placer. When NET is false, Shot instantiates the
 * trap locally and destroys the placer at once. When NET is true, a server command spawns the trap
 * on the network and destroys the placer across the network after 0.1 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;

public class Trap_Place : NetworkBehaviour
{
    public GameObject Trap_Object;
    [SyncVar] public bool Shooting, NET;
    public bool Spawn;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (Shooting)
        {
            if (NET == false)
            {
                Shot();
            }
            else
            {
                Cmd_Shot();
            }
        }
    }
    [Command]
    void Cmd_Shot()
    {
        Debug.DrawRay(transform.position, transform.up * -1, Color.yellow, 0);

        RaycastHit hit;
        if (Physics.Raycast(transform.position, Vector3.up * -1, out hit, 50))
        {
            if (Spawn == false)
            {
                GameObject Clone = Instantiate(Trap_Object, hit.point + Vector3.up * .3f, (transform.rotation));
                NetworkServer.Spawn(Clone);
                StartCoroutine(Delay_Destoy(.1f));
                // Spawn stays true afterwards, so frames that still have Shooting set during the
                // 0.1-second wait place no second trap.
                Spawn = true;
            }
        }
    }
    void Shot()
    {
        Debug.DrawRay(transform.position, transform.up * -1, Color.yellow, 0);

        RaycastHit hit;
        if (Physics.Raycast(transform.position, Vector3.up *  -1, out hit, 50))
        {
            if (Spawn == false)
            {
                GameObject Clone = Instantiate(Trap_Object, hit.point + Vector3.up * .3f, (transform.rotation));
                if (NET == true)
                {
                    NetworkServer.Spawn(Clone);
                    StartCoroutine(Delay_Destoy(.1f));
                }
                else
                {
                    Destroy(gameObject);
                }
                Spawn = true;
            }
        }
    }

    IEnumerator Delay_Destoy(float Delay)
    {
        yield return new WaitForSeconds(Delay);
        NetworkServer.Destroy(gameObject);
    }
}
