/*
 * While OnFire is set, keeps one fire from Fire_Spawn in existence. Normally it is a child of this
 * object at Place. With SpecialFire it is an unparented copy one unit above Place, and this object
 * is then destroyed.
 */
using UnityEngine;

public class Fireable_Item : MonoBehaviour
{
	public GameObject Fire_Spawn;
	public GameObject Place;
	public GameObject Fire;
	public bool OnFire;
	public bool SpecialFire;

    // Use this for initialization
    void Start ()
    {

	}
	
	// Update is called once per frame
	void Update ()
    {
		if (OnFire == true)
		{
			StartFire();
		}
	}

	void StartFire()
	{

		if (!SpecialFire)
		{
			// The null check limits this to one copy. If that fire is later destroyed, a new one
			// is made on the next frame while OnFire stays true.
			if (Fire == null)
			{
				Fire = Instantiate(Fire_Spawn, Place.transform.position, Place.transform.rotation);
				Fire.transform.parent = gameObject.transform;
				Fire.SetActive(true);
			}
		}
		else
		{
			if (Fire == null)
			{
				Fire = Instantiate(Fire_Spawn, Place.transform.position + Vector3.up, Place.transform.rotation);
				Fire.SetActive(true);
				Destroy(gameObject);
			}
		}
	}
}
