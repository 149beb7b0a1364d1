/*
 * Trigger on a thrown boomerang: touching an object other than Self that carries one of Tags sends
 * the parent Boomerang_Behavior back, and with Stay set also pauses it. Touching Self removes the
 * parent and drops Pickup. Update copies the parent's Self each frame, so this trigger and
 * AREA_DAMAGE both skip the same object.
 */
using UnityEngine;
using UnityEngine.Networking;

public class Boomerang_Hitbox : NetworkBehaviour {

	public GameObject Parent;
	public GameObject Self;
	public GameObject Pickup;
	public bool Des;
	public bool Stay;
	public string[] Tags;
	
	// Use this for initialization
	void Start () {
		Des = false;
	}
	
	// Update is called once per frame
	void Update () {

		if(Parent != null){
			if(Parent.GetComponent<Boomerang_Behavior>() != null){
				Self = Parent.GetComponent<Boomerang_Behavior>().Self;
				if(this.GetComponent<AREA_DAMAGE>() != null){
					this.GetComponent<AREA_DAMAGE>().Self = Self;
				}
			}
		}
	}

	void OnTriggerEnter (Collider Col)
	{
		if(Col.gameObject != Self){	
			// With empty Tags nothing turns the boomerang back; several matching tags only repeat
			// the same writes.
			for(int I = 0; I < Tags.Length; I++ ){
				if(Col.CompareTag(Tags[I])){
					if(Stay == false){
						Parent.GetComponent<Boomerang_Behavior>().Foward = false;
					}
					else{
						Parent.GetComponent<Boomerang_Behavior>().STAY = true;
						Parent.GetComponent<Boomerang_Behavior>().Foward = false;
					}
				}
			}
		}
		if(Col.gameObject == Self){
			Destroy(Parent, 0.1f);
			// Des stops a second contact in the 0.1 s before the parent is destroyed from dropping
			// another Pickup.
			if(Des == false){
				GameObject Drop = Instantiate(Pickup, this.transform.position, this.transform.rotation);
				if(GetComponentInParent<NetworkIdentity>() != null){
					if(GetComponentInParent<NetworkIdentity>().isServer == true){
						NetworkServer.Spawn(Drop);
					}
				}
				Drop.GetComponent<PickUpDelay>().Tempo = 0;
				Drop.GetComponent<Rigidbody>().AddForce(Vector3.up);
				Des = true;
			}
		}	
	}
}
