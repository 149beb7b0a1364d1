/*
 * Tags an inventory item: ITEM_ID indexes the Inventory_Icons pickup prefabs, and the flags choose
 * Inventory's drop and reload branches.
 */
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

public class Item_PickUp : MonoBehaviour
{
    public int ITEM_ID;
    public string ITEM_NAME;
    public bool Arma;
    public bool ArmaTipo2;
    public bool H_Pack;
    public bool Ammo;
    public bool Trap;
    public bool Book;

    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

    }
}
