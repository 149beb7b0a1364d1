using UnityEngine;
using UnityEngine.UI;

public class Mouse_Item : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
	}
	// Update is called once per frame
	void Update () {
		
	}
	/// <summary>
	/// Requires Enable_Mouse_Text on the main camera and Mouse_Number on this object.
	/// </summary>
	public void Mouse_Enter_UI(){
		Camera.main.GetComponent<Enable_Mouse_Text>().Text_Mouse = true;
		Camera.main.GetComponent<Enable_Mouse_Text>().Text = GetComponent<Mouse_Number>().Name_Item;
	}
	public void Mouse_Exit_UI(){
		// Leaves Text as it was; only the visibility flag is cleared.
		Camera.main.GetComponent<Enable_Mouse_Text>().Text_Mouse = false;
	}
}
