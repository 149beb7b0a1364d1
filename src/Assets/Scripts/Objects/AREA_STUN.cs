/*
 * Trigger volume that stuns players on entry and, when Eletricity is set, hurts players who are
 * wet. OnTriggerEnter stuns a living player once and attaches a single stars effect. It also
 * breaks lights, arms mines and turns plain poison clouds into a spawned Fire_Poison prefab.
 * OnTriggerStay repeats the wet damage while Zone is on, and the Dentro counter kept by enter and
 * exit decides Zone.
 */
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

public class AREA_STUN : MonoBehaviour
{
    public int DAMAGE;
    /// <summary>
    /// Zone tells OnTriggerStay that at least one player other than Self is inside. Eletricity
    /// enables damage to wet players.
    /// </summary>
    public bool Zone, Eletricity;
    public GameObject Self, Fire_Poison, Stun_Stars;
    private int Dentro; // players other than Self inside: Zone stays on while any is

    private void Start()
    {

    }

    private void Update()
    {


    }

    private void OnTriggerEnter(Collider Col)
    {
        if (Col.gameObject.tag == "Player")
        {
            if (Col.gameObject != Self)
            {
                Zone = true;
                Dentro++;
                if (Col.GetComponent<Player_Status>() != null)
                {
                    if (Col.GetComponent<Player_Status>().Dead == false)
                    {
                 
                            // A stun starts only if none is running, so re-entering does not reset
                            // Stun_Timer. The StunEffect slot keeps one stars object per player.
                            if (Col.GetComponent<Player_Status>().Stun == false)
                            {
                                Col.GetComponent<Player_Status>().Stun = true;
                                Col.GetComponent<Player_Status>().Stun_Timer = 0f;
                                if (Col.GetComponent<Player_Status>().StunEffect == null)
                                {
                                    if (Stun_Stars != null)
                                    {
                                        GameObject Efeito = Instantiate(Stun_Stars, Col.transform.position + (Vector3.up * 0.5f), Col.transform.rotation);
                                        Efeito.transform.parent = Col.transform;

                                        Col.GetComponent<Player_Status>().StunEffect = Efeito;
                                    }
                                }
                            }

                            // Entry and OnTriggerStay both wait for Damage to be false. A wet
                            // player therefore loses DAMAGE again only after Damage is cleared by
                            // other code.
                            if (Col.GetComponent<Player_Status>().Wet == true)
                            {
                                if (Eletricity == true)
                                {
                                    if (Col.GetComponent<Player_Status>().Damage == false)
                                    {
                                        Col.GetComponent<Player_Status>().Damage = true;
                                        Player_Status PStats = Col.GetComponent<Player_Status>();
                                        PStats.Hit_Point = PStats.Hit_Point - DAMAGE;
                                        Debug.Log("WET DAMAGE");


                                    }
                                }
                            }
                        

                        
                    }
                }
            }
        }
        else if (Col.gameObject.tag == "LIGHT_PLUG")
        {
            if (Col.gameObject != Self)
            {
                if (Col.GetComponent<Light_Plug_Behavior>() != null)
                {
                    Col.GetComponent<Light_Plug_Behavior>().Broken = true;
                }
            }
        }
        else if (Col.gameObject.CompareTag("MINA"))
        {
            if (Col.gameObject.GetComponent<Mine_Explosive>() != null)
            {
                Col.gameObject.GetComponent<Mine_Explosive>().Active = true;
            }
        }
        else if (Col.gameObject.CompareTag("POISON"))
        {
            // Turns a plain poison cloud into a Fire_Poison one. The cloud's box collider is
            // disabled so it stops triggering, the prefab is spawned half a unit above it, and
            // setting Destroy_Effect.Active stops this branch from spawning a second copy.
            if (Col.gameObject != Self)
            {
                if (Col.GetComponent<AREA_DAMAGE>() != null)
                {
                    if (Col.GetComponent<AREA_DAMAGE>().Fire_Poison == false)
                    {
                        if (Col.GetComponent<Destroy_Effect>() != null)
                        {
                            if (Col.GetComponent<Destroy_Effect>().Active == false)
                            {
                                if (Col.GetComponent<BoxCollider>() != null)
                                {
                                    Col.GetComponent<BoxCollider>().enabled = false;
                                }

                                Instantiate(Fire_Poison, Col.gameObject.transform.position + (Vector3.up * 0.5f), Col.gameObject.transform.rotation);
                                Col.GetComponent<Destroy_Effect>().Active = true;
                            }
                        }
                    }
                }      
            }
        }
    }

    private void OnTriggerStay(Collider Col)
    {
        // Zone is true only while Dentro counts a player, so colliders inside an otherwise empty
        // volume are ignored.
        if (Zone == true)
        {
            if (Col.gameObject.tag == "Player" && Col.gameObject != Self)
            {
                if (Col.GetComponent<Player_Status>() != null)
                {
                    if (Col.GetComponent<Player_Status>().Wet == true)
                    {
                        if (Eletricity == true)
                        {
                            if (Col.GetComponent<Player_Status>().Damage == false)
                            {
                                Col.GetComponent<Player_Status>().Damage = true;
                                Player_Status PStats = Col.GetComponent<Player_Status>();
                                PStats.Hit_Point = PStats.Hit_Point - DAMAGE;
                            }
                        }
                    }
                }
            }
        }
    }

    private void OnTriggerExit(Collider Col)
    {
        // Zone stays on until the last player other than Self has left.
        if (Col.gameObject.tag == "Player" && Col.gameObject != Self)
        {
            Dentro--;
            Zone = Dentro > 0;
        }
    }
}
