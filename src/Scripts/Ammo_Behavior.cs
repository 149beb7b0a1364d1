using UnityEngine;

public class Ammo_Behavior : MonoBehaviour
{
    public int Ammo;
    public int AmmoType;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (Ammo <= 0)
        {
            // Only objects without Throw_Damage are destroyed once Ammo drops to zero or below.
            if (GetComponent<Throw_Damage>() != null)
            {

            }
            else
            {
                Destroy(this.gameObject);
            }

        }
    }
}
