using UnityEngine;

public class Seringa_Self : MonoBehaviour {
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // Each frame while the parent player aims, sets that player as the AREA_DAMAGE owner.
        if (GetComponentInParent<Player_Status>() != null) {
            if (GetComponentInParent<Player_Status>().Aiming) {
                if (GetComponent<AREA_DAMAGE>() != null) {
                    GetComponent<AREA_DAMAGE>().Self = GetComponentInParent<Player_Status>().gameObject;
                }
            }
        }
    }
}
