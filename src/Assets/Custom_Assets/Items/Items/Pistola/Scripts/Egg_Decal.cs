/*
 * When it touches any trigger, it casts a ray along its facing and places one BulletHole where the
 * ray hits. The hole is turned to the surface normal and parented to the hit object so it moves
 * with it. The object then removes itself after 0.5 s.
 */
using UnityEngine;

public class Egg_Decal : MonoBehaviour {

	public GameObject BulletHole;
	RaycastHit Ray_Hit;
	public bool Spawn;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter (Collider Col)
	{	
		if(Physics.Raycast (transform.position, transform.forward, out Ray_Hit, Mathf.Infinity)){
			if(Spawn == false){
				GameObject Decal = Instantiate(BulletHole, Ray_Hit.point,Quaternion.FromToRotation(Ray_Hit.collider.transform.up, Ray_Hit.normal));
				Decal.transform.parent = Ray_Hit.collider.transform;
				Spawn = true;
			}
		}
		Destroy(this.gameObject, 0.5f);
	}
}
