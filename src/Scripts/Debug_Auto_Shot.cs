using UnityEngine;

public class Debug_Auto_Shot : MonoBehaviour
{
    public float TimerShoot;
    public float Delay;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        TimerShoot += 1 * Time.deltaTime;
        // Fires once every Delay seconds. The timer resets even when no Gun_Behavior is attached.
        if(TimerShoot > Delay)
        {
            if(GetComponent<Gun_Behavior>() != null)
            {
                GetComponent<Gun_Behavior>().Shooting = true;
                // Each forced shot also adds one round.
                GetComponent<Gun_Behavior>().Ammo += 1;
            }
            TimerShoot = 0;
        }
    }
}
