/*
 * Holds the hover text and its on/off flag, written by the mouse scripts.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;

public class Enable_Mouse_Text : MonoBehaviour {
    public bool Text_Mouse;
    public string Text;
	void Start () {
		
	}
	void Update () {
		
	}
}
