using UnityEngine;

/// <summary>
/// ITEM_PICKUP is indexed by Item_PickUp.ITEM_ID when an item is dropped.
/// </summary>
public class Inventory_Icons : MonoBehaviour
{
    public Sprite[] Inventory_Images;
    public GameObject[] ITEM_Player;
    public GameObject[] ITEM_PICKUP;
    public string[] Inventory_ID_Name;

    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

    }
}
