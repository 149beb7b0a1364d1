using UnityEngine;

public class PickUpDelay : MonoBehaviour
{
    float Timer;
    public float Tempo;
    // Start is called before the first frame update
    void Start()
    {
        // The collider starts off, so nothing can touch the object until Tempo seconds pass. After
        // that the script disables itself.
        gameObject.GetComponent<Collider>().enabled = false;
    }

    // Update is called once per frame
    void Update()
    {
        Timer += 1f * Time.deltaTime;
        if(Timer > Tempo)
        {
            Timer = 0;
            gameObject.GetComponent<Collider>().enabled = true;
            GetComponent<PickUpDelay>().enabled = false;
        }
    }
}
