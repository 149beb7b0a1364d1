/*
 * While the cursor is over this object's collider, shows the parent Item_PickUp's ITEM_NAME
 * through the main camera's Enable_Mouse_Text; on exit hides it and resets the text to a single
 * space.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;

public class Mouse_Pickup : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnMouseEnter(){
		Camera.main.GetComponent<Enable_Mouse_Text>().Text_Mouse = true;
		Camera.main.GetComponent<Enable_Mouse_Text>().Text = GetComponentInParent<Item_PickUp>().ITEM_NAME;
	}
	void OnMouseExit(){
		Camera.main.GetComponent<Enable_Mouse_Text>().Text_Mouse = false;
		Camera.main.GetComponent<Enable_Mouse_Text>().Text = " ";
	}
}
