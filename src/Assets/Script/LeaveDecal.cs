/*
 * Places Decal copies where short raycasts hit a surface: below and above once at start, and ahead
 * on the first frame a hit is found.
 */
using UnityEngine;

public class LeaveDecal : MonoBehaviour {
    public GameObject Decal;

    public bool Spawn;
    RaycastHit Ray_Hit;
	// Use this for initialization
	void Start () {
        
        if (Physics.Raycast(gameObject.transform.position, Vector3.down, out Ray_Hit, 5.0f))
        {
            // Each decal uses the prefab's own rotation, not the surface normal.
            Instantiate(Decal, Ray_Hit.point, Decal.transform.rotation);
            
        }
        if (Physics.Raycast(gameObject.transform.position, Vector3.up, out Ray_Hit, 2.5f))
        {
            Instantiate(Decal, Ray_Hit.point, Decal.transform.rotation);

        }
    }
	
	// Update is called once per frame
	void Update () {
		// If Spawn starts true, no forward decal is ever placed.
		if (Spawn  == false)
        {
            if (Physics.Raycast(gameObject.transform.position, gameObject.transform.forward, out Ray_Hit, 2.5f))
            {
                Instantiate(Decal, Ray_Hit.point, Decal.transform.rotation);
                // Setting Spawn stops the forward raycast after one decal.
                Spawn = true;
            }
        }
	}
}
