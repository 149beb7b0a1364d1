using UnityEngine;

public class Explosive_Light : MonoBehaviour {
    public GameObject Self;
    public Light Self_Light;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // Range follows the x scale times 50, so scale 0.5 gives range 25.
        Self_Light.range = Self.gameObject.transform.localScale.x * 50;
	}
}
