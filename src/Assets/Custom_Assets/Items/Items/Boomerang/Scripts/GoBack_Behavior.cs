using UnityEngine;

/// <summary>
/// Holds only a Player reference and does nothing per frame.
/// </summary>
public class GoBack_Behavior : MonoBehaviour {

	public GameObject Player;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
