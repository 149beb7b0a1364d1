/*
 * Keeps a player's item slots and the selected slot, drops items into the world as pickup objects,
 * and moves ammunition from ammo items into the held weapon. Update keeps Current_Item inside the
 * slot range and, once Player_Status reports death, empties every slot through DeadIventory.
 * Dropping builds a pickup prefab looked up by the item's ITEM_ID in Inventory_Icons on the main
 * camera, then copies ammo, poison and meat state onto it. Online clients send Commands so the
 * server repeats each drop and reload, and Aim_Behavior is kept in step by pointing
 * Current_Hold_Item at the slot being handled.
 */
using UnityEngine;
using UnityEngine.Networking;

public class Inventory : NetworkBehaviour
{
    /// <summary>
    /// Slot array; a null entry is an empty slot, and every loop below scans it by index.
    /// </summary>
    public GameObject[] Itens;
    /// <summary>
    /// Synced from server to clients, so for online players only the server's wrap-around in Update
    /// counts.
    /// </summary>
    [SyncVar]
    public int Current_Item;
    /// <summary>
    /// Set once the death drop has run so Update does not empty the inventory again on later
    /// frames.
    /// </summary>
    [SyncVar]
    public bool Drop_Dead;
    /// <summary>
    /// Its position and rotation are where dropped pickups appear.
    /// </summary>
    public GameObject Item_Drop_Location;


    void Start()
    {
        // Gives five empty slots, replacing any array assigned in the Inspector.
        Itens = new GameObject[5];
    }

    public void Starto()
    {
        // Removes every held item; Current_Item is moved to each slot first so Aim_Behavior's
        // command acts on that slot.
        for (int i = 0; i < Itens.Length; i++)
        {
            if (Itens[i] != null)
            {
                Current_Item = i;
                GetComponent<Aim_Behavior>().Cmd_Destroy_Item();
                // On the server the object is also removed from all clients, then destroyed
                // locally.
                if (isServer) { NetworkServer.Destroy(Itens[i]); }
                Destroy(Itens[i]);
            }
        }
    }

    // Update is called once per frame
    void Update()
    {

        if (GetComponent<Online_Player>() != null) {
            if (isServer)
            {
                // Wraps the selection: with five slots, 5 becomes 0 and -1 becomes 4. Only the
                // server does this for online players because the value is synced from it.
                if (Current_Item >= Itens.Length) { Current_Item = 0; }
                if (Current_Item < 0) { Current_Item = Itens.Length - 1; }
            }
        }else
        {
            // Offline objects have no server copy to defer to, so the wrap is done directly.
            if (Current_Item >= Itens.Length) { Current_Item = 0; }
            if (Current_Item < 0) { Current_Item = Itens.Length - 1; }
        }

        if (GetComponent<Player_Status>() != null)
        {
            if (GetComponent<Player_Status>().Dead)
            {
                // Drop_Dead stops this from running again on every frame the player stays dead.
                if (!Drop_Dead)
                {
                    DeadIventory();
                }
            }
        }
    }


    /// <summary>
    /// Drops every occupied slot in index order, selecting each one and handing it to Aim_Behavior
    /// before it is dropped.
    /// </summary>
    public void DeadIventory()
    {

        for (int i = 0; i < Itens.Length; i++)
        {
            if (Itens[i] != null)
            {
                Current_Item = i;
                GetComponent<Aim_Behavior>().Current_Hold_Item = Itens[i];

               
                    // An online server drops directly; an online client asks the server instead,
                    // while an offline object takes the final branch.
                    if (GetComponent<Online_Player>() != null)
                    {
                        if (isServer)
                        {
                            Item_Drop();
                            GetComponent<Aim_Behavior>().Destroy_Item();
                        }
                        else
                        {
                            // Sent before the drop command so the server has selected the same
                            // slot and hold item before it drops.
                            Cmd_Set_Current_Item(i);
                            Cmd_Item_Drop();
                            GetComponent<Aim_Behavior>().Cmd_Destroy_Item();
                        }


                        // Removes the held item object locally, and on the server for all clients
                        // too.
                        Destroy(Itens[Current_Item]);
                        if (isServer) { NetworkServer.Destroy(Itens[Current_Item]); }
                    }else
                    {
                        Item_Drop();
                        GetComponent<Aim_Behavior>().Destroy_Item();
                }
                
            }
        }
        // Set after the loop, so the whole inventory is emptied before the guard in Update takes
        // effect.
        Drop_Dead = true;
    }

    /// <summary>
    /// Turns the selected slot's item into a pickup in the world and clears the slot; an empty slot
    /// does nothing.
    /// </summary>
    public void Item_Drop()
    {

        if (Itens[Current_Item] != null)
        {


            // ITEM_ID is used as an index into the pickup prefab array, so it must lie within
            // ITEM_PICKUP's bounds.
            int item_index = Itens[Current_Item].GetComponent<Item_PickUp>().ITEM_ID;
            GameObject item = Instantiate(Camera.main.GetComponent<Inventory_Icons>().ITEM_PICKUP[item_index], Item_Drop_Location.transform.position, Item_Drop_Location.transform.rotation);

            // Aiming throws the item mostly forward (forward 500, up 100) and makes it deal throw
            // damage; otherwise it is tossed mostly upward (forward 100, up 500).
            if (GetComponent<Player_Status>().Aiming)
            {
                if (item.GetComponent<Rigidbody>() != null)
                {
                    item.GetComponent<Rigidbody>().AddForce(transform.forward*500f+Vector3.up*100);
                }
                if (item.GetComponent<Throw_Damage>() != null)
                {
                    item.GetComponent<Throw_Damage>().Active = true;

                    if (!GetComponent<Player_Status>().StrongArms)
                    {
                        // Thrown items deal 1 damage, or 3 when the player has StrongArms.
                        item.GetComponent<Throw_Damage>().DAMAGE = 1;
                    }else
                    {
                        item.GetComponent<Throw_Damage>().DAMAGE = 3;
                    }

                }

            }
            else
            {
                if (item.GetComponent<Rigidbody>() != null)
                {
       
                    item.GetComponent<Rigidbody>().AddForce(transform.forward* 100f+Vector3.up*500);
                }
            }
            // Only online players' items are network-spawned, and only by the server; offline
            // drops exist locally only.
            if (isServer) {
                if (GetComponent<Online_Player>() != null)
                {
                    NetworkServer.Spawn(item);
                }
            }

      
                if (item.GetComponent<PickUpDelay>() != null)
                {
                    // Gives the new pickup a short delay before it can be collected again.
                    item.GetComponent<PickUpDelay>().Tempo = 0.1f;
                }


    

            // Carries the remaining ammo over so dropping and picking up keeps the count: a gun
            // passes its Gun_Behavior ammo, an ArmaTipo2 item its float ammo cut to an int (7.9
            // becomes 7), and other non-trap items their own Ammo_Behavior value.
            if (item.GetComponent<Ammo_Behavior>() != null)
            {
                if (item.GetComponent<Item_PickUp>().Arma)
                {

                    item.GetComponent<Ammo_Behavior>().Ammo = Itens[Current_Item].GetComponent<Gun_Behavior>().Ammo;
                }else

                if (item.GetComponent<Item_PickUp>().ArmaTipo2)
                {

                    item.GetComponent<Ammo_Behavior>().Ammo = (int)Itens[Current_Item].GetComponent<Extintor_Behavior>().Ammo;
                }else
                {
                    if (!item.GetComponent<Item_PickUp>().Trap)
                    {
                        item.GetComponent<Ammo_Behavior>().Ammo = Itens[Current_Item].GetComponent<Ammo_Behavior>().Ammo;
                    }
                }
            }

            if (Itens[Current_Item].GetComponent<Poison_Behavior>() != null)
            {
                if (item.GetComponent<Poison_Behavior>() != null)
                {
                    // Poison is copied only when the source is poisoned, so an unpoisoned item
                    // leaves the prefab's own value unchanged.
                    if (Itens[Current_Item].GetComponent<Poison_Behavior>().Poisoned)
                    {
                        item.GetComponent<Poison_Behavior>().Poisoned = Itens[Current_Item].GetComponent<Poison_Behavior>().Poisoned;
                    }

                }
            }

            if (Itens[Current_Item].GetComponent<Meat_Behavior>() != null)
            {
                if (item.GetComponent<Meat_Behavior>() != null)
                {

                  
                    // Keeps the meat's stage on the dropped copy.
                    item.GetComponent<Meat_Behavior>().Stage = Itens[Current_Item].GetComponent<Meat_Behavior>().Stage;
                }
            }



            // Clears the slot only after every value has been read from it.
            Itens[Current_Item] = null;
        }

    }

    /// <summary>
    /// Runs on the server so its Current_Item and Aim_Behavior hold item match the slot the client
    /// is about to drop.
    /// </summary>
    [Command]
    void Cmd_Set_Current_Item(int i)
    {
        Current_Item = i;
        GetComponent<Aim_Behavior>().Current_Hold_Item = Itens[i];
    }

    /// <summary>
    /// Server-side form of Item_Drop, called from clients. Unlike Item_Drop it spawns the pickup
    /// whenever it runs on the server, with no Online_Player check.
    /// </summary>
    [Command]
    public void Cmd_Item_Drop()
    {
        if (Itens[Current_Item] != null)
        {


            int item_index = Itens[Current_Item].GetComponent<Item_PickUp>().ITEM_ID;
            GameObject item = Instantiate(Camera.main.GetComponent<Inventory_Icons>().ITEM_PICKUP[item_index], Item_Drop_Location.transform.position, Item_Drop_Location.transform.rotation);

            if (GetComponent<Player_Status>().Aiming)
            {
                if (item.GetComponent<Rigidbody>() != null)
                {
                    item.GetComponent<Rigidbody>().AddForce(transform.forward * 500f + Vector3.up * 100);
                }
                if (item.GetComponent<Throw_Damage>() != null)
                {
                    item.GetComponent<Throw_Damage>().Active = true;

                    if (!GetComponent<Player_Status>().StrongArms)
                    {
                        item.GetComponent<Throw_Damage>().DAMAGE = 1;
                    }
                    else
                    {
                        item.GetComponent<Throw_Damage>().DAMAGE = 3;
                    }

                }

            }
            else
            {
                if (item.GetComponent<Rigidbody>() != null)
                {

                    item.GetComponent<Rigidbody>().AddForce(transform.forward * 100f + Vector3.up * 500);
                }
            }
            // Makes the pickup appear on every client.
            if (isServer)
            {
                NetworkServer.Spawn(item);
            }


            if (item.GetComponent<PickUpDelay>() != null)
            {
                item.GetComponent<PickUpDelay>().Tempo = 0.1f;
            }




            if (item.GetComponent<Ammo_Behavior>() != null)
            {
                if (item.GetComponent<Item_PickUp>().Arma)
                {

                    item.GetComponent<Ammo_Behavior>().Ammo = Itens[Current_Item].GetComponent<Gun_Behavior>().Ammo;
                }
                else

                if (item.GetComponent<Item_PickUp>().ArmaTipo2)
                {

                    item.GetComponent<Ammo_Behavior>().Ammo = (int)Itens[Current_Item].GetComponent<Extintor_Behavior>().Ammo;
                }
                else
                {
                    if (!item.GetComponent<Item_PickUp>().Trap)
                    {
                        item.GetComponent<Ammo_Behavior>().Ammo = Itens[Current_Item].GetComponent<Ammo_Behavior>().Ammo;
                    }
                }
            }

            if (Itens[Current_Item].GetComponent<Poison_Behavior>() != null)
            {
                if (item.GetComponent<Poison_Behavior>() != null)
                {
                    if (Itens[Current_Item].GetComponent<Poison_Behavior>().Poisoned)
                    {
                        item.GetComponent<Poison_Behavior>().Poisoned = Itens[Current_Item].GetComponent<Poison_Behavior>().Poisoned;
                    }

                }
            }

            if (Itens[Current_Item].GetComponent<Meat_Behavior>() != null)
            {
                if (item.GetComponent<Meat_Behavior>() != null)
                {


                    item.GetComponent<Meat_Behavior>().Stage = Itens[Current_Item].GetComponent<Meat_Behavior>().Stage;
                }
            }



            Itens[Current_Item] = null;
        }

    }

    /// <summary>
    /// Fills the held weapon from ammo items of the same AmmoType, one unit at a time. An ammo item
    /// is drained until it is empty or the weapon is full, then the scan moves on to later slots.
    /// For example, a gun at 3 of 6 with a box of 5 ends at 6 with 2 left in the box.
    /// </summary>
    public void Try_Reload()
    {
        if (Itens[Current_Item] != null)
        {
            if (Itens[Current_Item].GetComponent<Item_PickUp>().Arma)
            {
                for (int i = 0; i < Itens.Length; i++)
                {
                    if (Itens[i] != null)
                    {
                        if (Itens[i].GetComponent<Item_PickUp>() != null)
                        {
                            if (Itens[i].GetComponent<Item_PickUp>().Ammo)
                            {
                                if (Itens[i].GetComponent<Ammo_Behavior>().AmmoType == Itens[Current_Item].GetComponent<Gun_Behavior>().AmmoType)
                                {
                                    bool reload = true;

                                    while (reload)
                                    {
                                        if (Itens[i].GetComponent<Ammo_Behavior>().Ammo > 0)
                                        {
                                            if (Itens[Current_Item].GetComponent<Gun_Behavior>().Ammo < Itens[Current_Item].GetComponent<Gun_Behavior>().MaxAmmo)
                                            {

                                                if (Itens[i].GetComponent<Ammo_Behavior>() != null)
                                                {

                                                    // Online objects send one Cmd_Reload per unit so the
                                                    // server moves the same unit.
                                                    if (GetComponent<Online_Player>() != null)
                                                    {
                                                        Cmd_Reload(i);
                                                    }
                                                    // On the server the Command does the transfer, so
                                                    // only clients and offline objects change the counts
                                                    // here, which also advances the loop.
                                                    if (GetComponent<Online_Player>() == null || !isServer)
                                                    {
                                                        Itens[Current_Item].GetComponent<Gun_Behavior>().Ammo = Itens[Current_Item].GetComponent<Gun_Behavior>().Ammo + 1;
                                                        Itens[i].GetComponent<Ammo_Behavior>().Ammo--;
                                                    }




                                                    // Starts the reload sound once rather than
                                                    // restarting it for each unit.
                                                    if (!Itens[Current_Item].GetComponent<Gun_Behavior>().Reload_Sound.isPlaying)
                                                    {
                                                        Itens[Current_Item].GetComponent<Gun_Behavior>().Reload_Sound.Play();
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                reload = false;
                                            }
                                        }
                                        else
                                        {
                                            reload = false;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }else
            if (Itens[Current_Item].GetComponent<Item_PickUp>().ArmaTipo2)
            {
                // Same transfer for ArmaTipo2 weapons, which hold ammo in Extintor_Behavior as a
                // float, adding 1.0 per unit and playing no sound.
                for (int i = 0; i < Itens.Length; i++)
                {
                    if (Itens[i] != null)
                    {
                        if (Itens[i].GetComponent<Item_PickUp>() != null)
                        {
                            if (Itens[i].GetComponent<Item_PickUp>().Ammo)
                            {
                                if (Itens[i].GetComponent<Ammo_Behavior>().AmmoType == Itens[Current_Item].GetComponent<Extintor_Behavior>().AmmoType)
                                {
                                    bool reload = true;

                                    while (reload)
                                    {
                                        if (Itens[i].GetComponent<Ammo_Behavior>().Ammo > 0)
                                        {
                                            if (Itens[Current_Item].GetComponent<Extintor_Behavior>().Ammo < Itens[Current_Item].GetComponent<Extintor_Behavior>().MaxAmmo)
                                            {

                                                if (Itens[i].GetComponent<Ammo_Behavior>() != null)
                                                {

                                                    if (GetComponent<Online_Player>() != null)
                                                    {
                                                        Cmd_Reload2(i);
                                                    }
                                                    if (GetComponent<Online_Player>() == null || !isServer)
                                                    {
                                                        Itens[Current_Item].GetComponent<Extintor_Behavior>().Ammo = Itens[Current_Item].GetComponent<Extintor_Behavior>().Ammo + 1.0f;
                                                        Itens[i].GetComponent<Ammo_Behavior>().Ammo--;
                                                    }


                                                    

                                                }
                                            }
                                            else
                                            {
                                                reload = false;
                                            }
                                        }
                                        else
                                        {
                                            reload = false;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Moves one unit into the gun on the server after checking the client's slot index again.
    /// </summary>
    [Command]
    void Cmd_Reload(int i)
    {
        Ammo_Behavior ammo = Get_Ammo_Source(i);
        if (ammo == null) { return; }
        Gun_Behavior gun = Itens[Current_Item].GetComponent<Gun_Behavior>();
        // Rejects a missing gun, a mismatched ammo type or a full gun, so a stale or repeated
        // command cannot overfill the gun or drain the box.
        if (gun == null || ammo.AmmoType != gun.AmmoType || gun.Ammo >= gun.MaxAmmo) { return; }

        gun.Ammo = gun.Ammo + 1;
        ammo.Ammo--;
    }
    /// <summary>
    /// Extintor_Behavior form of Cmd_Reload, adding 1.0 per unit under the same checks.
    /// </summary>
    [Command]
    void Cmd_Reload2(int i)
    {
        Ammo_Behavior ammo = Get_Ammo_Source(i);
        if (ammo == null) { return; }
        Extintor_Behavior extintor = Itens[Current_Item].GetComponent<Extintor_Behavior>();
        if (extintor == null || ammo.AmmoType != extintor.AmmoType || extintor.Ammo >= extintor.MaxAmmo) { return; }

        extintor.Ammo = extintor.Ammo + 1.0f;
        ammo.Ammo--;
    }

    /// <summary>
    /// Returns slot i's Ammo_Behavior only if slot i is in range, is not the selected slot, holds
    /// an ammo item with ammo left, and the selected slot is in range and filled; in every other
    /// case it returns null.
    /// </summary>
    private Ammo_Behavior Get_Ammo_Source(int i)
    {
        if (i < 0 || i >= Itens.Length || i == Current_Item) { return null; }
        if (Current_Item < 0 || Current_Item >= Itens.Length) { return null; }
        if (Itens[i] == null || Itens[Current_Item] == null) { return null; }
        Item_PickUp pickUp = Itens[i].GetComponent<Item_PickUp>();
        if (pickUp == null || !pickUp.Ammo) { return null; }
        Ammo_Behavior ammo = Itens[i].GetComponent<Ammo_Behavior>();
        if (ammo == null || ammo.Ammo <= 0) { return null; }
        return ammo;
    }




}
