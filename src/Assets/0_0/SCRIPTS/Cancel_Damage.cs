/*
 * Removes AREA_DAMAGE and AREA_STUN from this object three seconds after a trigger contact: with
 * any collider when Anything is set, otherwise only with one tagged "CHAO". The timer and Active
 * then reset, so a later contact starts a new countdown.
 */
using UnityEngine;

public class Cancel_Damage : MonoBehaviour
{
	public bool Active;
	public float Timer;
	public bool Anything;

    // Use this for initialization
    void Start ()
    {
	}
	
	// Update is called once per frame
	void Update ()
    {
        if (Active)
        {
            Timer += 1 * Time.deltaTime;
        }
		if (Timer > 3)
        {
			if (GetComponent<AREA_DAMAGE>() != null)
			{
				Destroy(GetComponent<AREA_DAMAGE>());
			}
			if (GetComponent<AREA_STUN>() != null)
			{
				Destroy(GetComponent<AREA_STUN>());
			}
			Timer = 0;
			Active = false;
		}
	}

	void OnTriggerEnter(Collider Col)
	{
		if (!Anything)
		{
			if (Col.CompareTag("CHAO"))
			{
				Active = true;
			}
		}
		else
		{
			Active = true;
		}
	}
}
