using UnityEngine;

public class Temperature_Scene : MonoBehaviour {
    public float AMBIENT_TEMPERATURE;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
