using UnityEngine;

/// <summary>
/// Holds the display name that Mouse_Item copies into the hover text.
/// </summary>
public class Mouse_Number : MonoBehaviour {
	public string Name_Item;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
