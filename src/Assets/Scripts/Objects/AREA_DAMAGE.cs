/*
 * Trigger volume that applies elemental effects to whatever enters it, chosen by its flags: fire,
 * poison, ice, Boom and Fire_Poison. OnTriggerEnter reacts once per entering collider, keyed on
 * the collider's tag. It takes DAMAGE from players, breaks lights, wears down hiding spots and
 * glass, arms or disarms explosives, and passes fire or poison between overlapping AREA_DAMAGE
 * volumes. OnTriggerStay acts only while Zone is set, which the Dentro counter keeps on while a
 * player is inside, and gives those players fire, poison, freeze or plain damage states each
 * physics step. Update watches for a volume holding both fire and poison and turns it into an
 * explosion.
 */
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

public class AREA_DAMAGE : MonoBehaviour
{
    /// <summary>
    /// Amount subtracted on entry from a player's Hit_Point (only when Sangue is assigned), from
    /// HidePosition.Life and from GlassBehavior.Life.
    /// </summary>
    public int DAMAGE;
    /// <summary>
    /// Fire_Damage and Poison_Damage can be switched on at runtime by this script or by other
    /// volumes touching it. Having both on at once makes Update destroy the object.
    /// </summary>
    public bool Zone, Fire_Damage, Poison_Damage, Boom, Fire_Poison, Ice_Damage, Pontudo, Stay;
    /// <summary>
    /// Every branch that checks Self skips it, so a volume never affects the object it belongs to.
    /// Effects spawned onto a player get their own Self set to that player for this reason.
    /// Explosion replaces this object, and Sangue is spawned at a hit player.
    /// </summary>
    public GameObject Self, Fire, Ice, Poison, Explosion, Sangue;
    private int Dentro; // players other than Self inside: Zone stays on while any is

    private void Start()
    {

    }

    /// <summary>
    /// Checked every frame rather than where the flags change, so every path that sets both flags
    /// leads to the explosion on the next Update. That includes the FIRE and POISON branches below
    /// and other volumes writing these fields. The object is destroyed even when no Explosion
    /// prefab is assigned.
    /// </summary>
    private void Update()
    {
        if (Fire_Damage && Poison_Damage)
        {
            if (Explosion != null)
            {
                Instantiate(Explosion, transform.position, transform.rotation);
            }
            Destroy(gameObject);
        }            
    }

    private void OnTriggerEnter(Collider Col)
    {

        // The player is counted and Zone opened before the Sangue check, so OnTriggerStay still
        // acts on a player who took no entry damage.
        if (Col.gameObject.tag == "Player")
        {
            if (Col.gameObject != Self)
            {
                Zone = true;
                // Example: two players enter (Dentro 2) and one leaves (Dentro 1), so
                // OnTriggerExit keeps Zone true until the second one leaves too.
                Dentro++;
                if (Col.gameObject != Self)
                {
                    // The blood effect and the one-time DAMAGE hit are tied together and happen
                    // only when a Sangue prefab is assigned. Lasting fire, poison and freeze
                    // states come from OnTriggerStay instead.
                    if (Sangue != null)
                    {
                        Instantiate(Sangue, Col.transform.position, transform.rotation);
                        Player_Status PStats = Col.GetComponent<Player_Status>();
                        PStats.Hit_Point = PStats.Hit_Point - DAMAGE;

                    }
                }

                // Parenting makes the volume follow the player it hit. A later player entering
                // re-parents it to that player.
                if(Stay)
                {
                    transform.parent = Col.transform;
                }
            }
        }
        else if(Col.gameObject.tag == "LIGHT_PLUG")
        {
            // Every kind of volume except ice breaks a light plug on contact.
            if(Ice_Damage == false)
            {
                if(Col.gameObject != Self)
                {
                    if(Col.gameObject.GetComponent<Light_Plug_Behavior>() != null)
                    {
                        Col.gameObject.GetComponent<Light_Plug_Behavior>().Broken = true;
                    }
                }
            }
        }
        else if (Col.gameObject.tag == "FLAMEABLE")
        {
            // Only fire ignites, and the OnFire check leaves an item that is already burning as it
            // is.
            if (Fire_Damage == true)
            {
                if (Col.gameObject != Self)
                {
                    if (Col.GetComponent<Fireable_Item>() != null)
                    {
                        if (Col.GetComponent<Fireable_Item>().OnFire == false)
                        {
                            Col.GetComponent<Fireable_Item>().OnFire = true;
                        }
                    }
                }
            }
        }
        else if (Col.gameObject.tag == "HIDE")
        {
            // Hiding spots lose DAMAGE from any non-ice volume.
            if (Ice_Damage == false)
            {
                if (Col.gameObject != Self)
                {
                    if (Col.gameObject.GetComponent<HidePosition>() != null)
                    {
                        HidePosition Hide = Col.gameObject.GetComponent<HidePosition>();
                        Hide.Life = Hide.Life - DAMAGE;

                    }
                }
            }
        }
        else if (Col.gameObject.tag == "GLASS")
        {
            // Glass loses DAMAGE from every kind of volume, ice included.
            if (Col.gameObject != Self)
            {
                if (Col.gameObject.GetComponent<GlassBehavior>() != null)
                {
                    Col.gameObject.GetComponent<GlassBehavior>().Life -= DAMAGE;

                }
            }
        }
        else if (Col.gameObject.CompareTag("MINA"))
        {
            // Any non-ice volume arms a mine, with no Self check here.
            if (Ice_Damage == false)
            {
                if (Col.gameObject.GetComponent<Mine_Explosive>() != null)
                {
                    Col.gameObject.GetComponent<Mine_Explosive>().Active = true;
                }            
            }
        }
        else if (Col.gameObject.tag == "FIRE")
        {           
            // Fire spreads between overlapping non-Boom, non-ice volumes. A burning volume ignites
            // the other one, and a volume that is not burning catches fire from a burning one. Ice
            // volumes neither give nor take fire.
            if (Ice_Damage == false)
            {
                if (Boom == false)
                {
                    if (Col.gameObject != Self)
                    {
                        if (Fire_Damage == true)
                        {                          
                            if (Col.gameObject.GetComponent<AREA_DAMAGE>() != null)
                            {
                                if (!Col.gameObject.GetComponent<AREA_DAMAGE>().Ice_Damage)
                                {
                                    if (!Col.gameObject.GetComponent<AREA_DAMAGE>().Fire_Damage)
                                    {
                                        Col.gameObject.GetComponent<AREA_DAMAGE>().Fire_Damage = true;
                                    }
                                }
                            }
                        }
                        else
                        {
                            if (Col.gameObject.GetComponent<AREA_DAMAGE>() != null)
                            {
                                if (!Col.gameObject.GetComponent<AREA_DAMAGE>().Ice_Damage)
                                {
                                    if (Col.gameObject.GetComponent<AREA_DAMAGE>().Fire_Damage)
                                    {
                                        Fire_Damage = true;
                                    }
                                }
                            }
                        }

                        // A Fire_Poison volume touching any non-ice AREA_DAMAGE sets both flags on
                        // itself. Its next Update then spawns its Explosion and destroys it.
                        if (Fire_Poison == true)
                        {
                            if (Col.gameObject.GetComponent<AREA_DAMAGE>() != null)
                            {
                                if (!Col.gameObject.GetComponent<AREA_DAMAGE>().Ice_Damage)
                                {
                                    Fire_Damage = true;
                                    Poison_Damage = true;
                                }
                            }
                        }
                    }
                }
            }
        }
        else if (Col.gameObject.CompareTag("ICE"))
        {
            // Fire or a Boom activates the ice object's Destroy_Effect.
            if (Boom == true || Fire_Damage == true)
            {
                Col.GetComponent<Destroy_Effect>().Active = true;
            }
        }
        else if (Col.gameObject.CompareTag("POISON"))
        {            
            // A non-Boom volume trades fire with a poison volume the same way as in the FIRE
            // branch. A Fire_Poison volume also sets both its own flags here, even when the other
            // object has no AREA_DAMAGE.
            if (Boom == false)
            {
                if (Ice_Damage == false)
                {
                    if (Col.gameObject != Self)
                    {
                        if (Col.gameObject.GetComponent<AREA_DAMAGE>() != null)
                        {
                            if (Fire_Damage)
                            {
                                Col.gameObject.GetComponent<AREA_DAMAGE>().Fire_Damage = true;
                            }

                            if (Fire_Damage == false)
                            {
                                if (Col.gameObject.GetComponent<AREA_DAMAGE>().Fire_Damage)
                                {
                                    Fire_Damage = true;
                                }
                            }
                        }

                        if (Fire_Poison == true)
                        {
                            Fire_Damage = true;
                            Poison_Damage = true;
                        }
                    }
                }
            }
            else
            {
                // A Boom sets the poison volume on fire. If that volume is Fire_Poison it also
                // gets poison, so with both flags on its own Update makes it explode too, chaining
                // blasts.
                if (Ice_Damage == false)
                {
                    if (Col.gameObject != Self)
                    {
                        if (Col.gameObject.GetComponent<AREA_DAMAGE>() != null)
                        {
                            Col.gameObject.GetComponent<AREA_DAMAGE>().Fire_Damage = true;
                            if(Col.gameObject.GetComponent<AREA_DAMAGE>().Fire_Poison == true)
                            {
                                Col.gameObject.GetComponent<AREA_DAMAGE>().Poison_Damage = true;
                            }
                        }
                    }
                }
            }
        }
        else if (Col.gameObject.CompareTag("EXPLOSIVE"))
        {
            // Non-ice volumes without poison arm explosive items. Ice volumes disarm them in the
            // else branch, whatever their other flags.
            if (Ice_Damage == false)
            {
                if (Col.gameObject != Self)
                {
                    if (Poison_Damage == false)
                    {
                        if (Col.gameObject.GetComponent<Explosive_Item>() != null)
                        {
                            Col.gameObject.GetComponent<Explosive_Item>().Active = true;

                        }
                    }
                }
            }
            else
            {

                if (Col.gameObject != Self)
                {
                    if (Col.gameObject.GetComponent<Explosive_Item>() != null)
                    {
                        Col.gameObject.GetComponent<Explosive_Item>().Active = false;

                    }
                }
            }
        }
        else if (Col.gameObject.CompareTag("ITEM"))
        {
            if (Col.gameObject != Self)
            {
                // Poison taints items that have Poison_Behavior.
                if (Poison_Damage == true)
                {
                    if (Col.gameObject.GetComponent<Poison_Behavior>() != null)
                    {
                        Col.gameObject.GetComponent<Poison_Behavior>().Poisoned = true;
                    }
                }

                // Fire or a Boom sets off explosive drinks and cooks meat. Fire turns Barbecue on
                // (OnTriggerExit turns it off), while each Boom entry adds one Stage.
                if(Fire_Damage == true || Boom == true)
                {
                    if (Col.gameObject.GetComponent<Bebida_Explosivo>() != null)
                    {
                        Col.gameObject.GetComponent<Bebida_Explosivo>().Active = true;
                    }

                    if (Col.GetComponent<Meat_Behavior>() != null)
                    {
                        if (Boom == false)
                        {
                            Col.GetComponent<Meat_Behavior>().Barbecue = true;
                        }
                        else
                        {
                            Col.GetComponent<Meat_Behavior>().Stage += 1;
                        }
                    }
                }

            }
        }
        else if (Col.gameObject.CompareTag("FLECHA"))
        {
            // Arrows passing through a non-ice volume pick up its fire and poison. An ice volume
            // strips both from them.
            if (Ice_Damage == false)
            {
                if (Col.gameObject != Self)
                {
                    if (Col.gameObject.GetComponent<Flecha_Behavior>() != null)
                    {
                        if (Fire_Damage == true)
                        {
                            Col.gameObject.GetComponent<Flecha_Behavior>().Fire_Damage = true;
                        }

                        if (Poison_Damage == true)
                        {
                            Col.gameObject.GetComponent<Flecha_Behavior>().Poison_Damage = true;
                        }
                    }
                }
            }
            else
            {
                if (Col.gameObject != Self)
                {
                    if (Col.gameObject.GetComponent<Flecha_Behavior>() != null)
                    {
                            Col.gameObject.GetComponent<Flecha_Behavior>().Fire_Damage = false;
                            Col.gameObject.GetComponent<Flecha_Behavior>().Poison_Damage = false;                        
                    }
                }
            }
        }
    }

    /// <summary>
    /// Unity calls this for every collider inside each physics step, and Zone limits it to times
    /// when Dentro counts a player. The Damage, Frozen, OnFire and Poisoned checks stop each effect
    /// from being applied again while its flag stays set.
    /// </summary>
    private void OnTriggerStay(Collider Col)
    {
        if (Zone == true)
        {
            if (Col.gameObject.tag == "Player")
            {
                if (Col.gameObject != Self)
                {
                    if (Col.GetComponent<Player_Status>() != null)
                    {
                        if (Col.GetComponent<Player_Status>().Dead == false)
                        {
                                // Ice sets Damage and Frozen once. It attaches a single Ice
                                // effect, using the player's IceEffect slot so repeated steps do
                                // not stack effects.
                                if (Ice_Damage == true)
                                {
                                    if (Col.GetComponent<Player_Status>().Damage == false)
                                    {
                                        Col.GetComponent<Player_Status>().Damage = true;

                                        if (Col.GetComponent<Player_Status>().Frozen == false)
                                        {
                                            Col.GetComponent<Player_Status>().Frozen = true;

                                            if (Ice != null)
                                            {
                                                if (Col.GetComponent<Player_Status>().IceEffect == null)
                                                {
                                                    GameObject Efeito = Instantiate(Ice, Col.transform.position, Col.transform.rotation);
                                                    Efeito.transform.parent = Col.transform;
                                                    if (Efeito.GetComponent<AREA_DAMAGE>() != null)
                                                    {
                                                        Efeito.GetComponent<AREA_DAMAGE>().Self = Col.gameObject;
                                                    }
                                                    Col.GetComponent<Player_Status>().IceEffect = Efeito;
                                                }
                                            }
                                        }
                                    }
                                }

                                // Plain fire needs the player dry and not already burning. Once
                                // OnFire is set this block is skipped, so the FreezeTime increase
                                // runs for one step only. Example: at deltaTime 0.02 a frozen
                                // player gets FreezeTime += 0.04 once.
                                if (Fire_Damage == true && Poison_Damage == false)
                                {
                                    if (Col.GetComponent<Player_Status>().OnFire == false && Col.GetComponent<Player_Status>().Wet == false)
                                    {
                                        if (Col.GetComponent<Player_Status>().Damage == false)
                                        {
                                            Col.GetComponent<Player_Status>().Damage = true;                                        
                                        }

                                   
                                        if (Col.GetComponent<Player_Status>().Frozen == true)
                                        {
                                                Col.GetComponent<Player_Status>().FreezeTime += 2 * Time.deltaTime;
                                        }

                                        Col.GetComponent<Player_Status>().OnFire = true;

                                        if (Fire != null)
                                        {
                                            // The flame sits half a unit above the player and is
                                            // parented so it moves with them. Its own AREA_DAMAGE,
                                            // if any, gets Self set so it never hits its wearer.
                                            GameObject Efeito = Instantiate(Fire, Col.transform.position + (Vector3.up * 0.5f), Col.transform.rotation);
                                            Efeito.transform.parent = Col.transform;
                                            if (Efeito.GetComponent<AREA_DAMAGE>() != null)
                                            {
                                                Efeito.GetComponent<AREA_DAMAGE>().Self = Col.gameObject;
                                            }
                                            Col.GetComponent<Player_Status>().Fire = Efeito;
                                        }
                                    }
                                }

                                // Pure poison runs once per player, until Poisoned is cleared.
                                if (Poison_Damage == true && Fire_Damage == false)
                                {
                                    if (Col.GetComponent<Player_Status>().Poisoned == false)
                                    {
                                        if (Col.GetComponent<Player_Status>().Damage == false)
                                        {
                                            Col.GetComponent<Player_Status>().Damage = true;
                                        }

                                        Col.GetComponent<Player_Status>().Poisoned = true;
                                        
                                        GameObject Efeito = Instantiate(Poison, Col.transform.position + (Vector3.up * 0.8f), Col.transform.rotation);
                                        // The rotation is zeroed before parenting, while the
                                        // effect has no parent, so the bubbles keep an upright
                                        // world rotation after attaching.
                                        Efeito.transform.localEulerAngles = Vector3.zero;
                                        Efeito.transform.parent = Col.transform;                                       
                                        Col.GetComponent<Player_Status>().Poison_Boubles = Efeito;                                                                                     
                                    }
                                }

                                // Plain damage applies only when the volume has no element and is
                                // not a Boom. A volume with both fire and poison but not
                                // Fire_Poison falls through every branch here, and Update removes
                                // it anyway.
                                if (Fire_Damage == false && Poison_Damage == false && Fire_Poison == false)
                                {
                                    if (Col.GetComponent<Player_Status>().Damage == false)
                                    {
                                        if (Boom == false)
                                        {                                           
                                            Col.GetComponent<Player_Status>().Damage = true;                                            
                                        }
                                    }                                    
                                }
                                else if (Fire_Poison == true)
                                {
                                    // Fire_Poison applies fire and poison together and ignores
                                    // Wet. Unlike plain fire, it adds 5 × deltaTime to FreezeTime
                                    // on every step while the player is frozen, e.g. 0.1 per step
                                    // at deltaTime 0.02.
                                    if (Col.GetComponent<Player_Status>().Frozen == true)
                                    {
                                        Col.GetComponent<Player_Status>().FreezeTime += 5 * Time.deltaTime;
                                    }

                                    if (Col.GetComponent<Player_Status>().OnFire == false)
                                    {
                                        Col.GetComponent<Player_Status>().OnFire = true;

                                        if (Fire != null)
                                        {
                                            GameObject Efeito = Instantiate(Fire, Col.transform.position + (Vector3.up * 0.5f), Col.transform.rotation);
                                            Efeito.transform.parent = Col.transform;
                                            if (Efeito.GetComponent<AREA_DAMAGE>() != null)
                                            {
                                                Efeito.GetComponent<AREA_DAMAGE>().Self = Col.gameObject;
                                            }
                                            Col.GetComponent<Player_Status>().Fire = Efeito;
                                        }
                                    }

                                    if (Col.GetComponent<Player_Status>().Poisoned == false)
                                    {
                                        Col.GetComponent<Player_Status>().Poisoned = true;

                                        GameObject Efeito = Instantiate(Poison, Col.transform.position + (Vector3.up * 0.8f), Col.transform.rotation);
                                        Efeito.transform.localEulerAngles = Vector3.zero;
                                        Efeito.transform.parent = Col.transform;                                        
                                        Col.GetComponent<Player_Status>().Poison_Boubles = Efeito;                                        
                                    }

                                    if (Col.GetComponent<Player_Status>().Damage == false)
                                    {
                                        Col.GetComponent<Player_Status>().Damage = true;                                        
                                    }
                                }
                           
                        }
                    }
                }
            }
        }        
    }

    private void OnTriggerExit(Collider Col)
    {
        if (Col.gameObject.tag == "Player")
        {
            if (Col.gameObject != Self)
            {
                // This mirrors the increment in OnTriggerEnter. Zone is recomputed rather than
                // cleared so players still inside keep being affected.
                Dentro--;
                Zone = Dentro > 0;
            }
        }
        else if (Col.gameObject.CompareTag("ITEM"))
        {
            if (Col.gameObject != Self)
            {
                // Leaving a fire volume stops the Barbecue that the entry branch started.
                if (Fire_Damage == true)
                {
                    if (Col.GetComponent<Meat_Behavior>() != null)
                    {                        
                        Col.GetComponent<Meat_Behavior>().Barbecue = false;                        
                    }
                }
            }
        }
    }
}
