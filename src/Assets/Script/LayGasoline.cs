/*
 * Drops Quantidade copies of the Gasoline prefab, one at a time, at this object's position until
 * the count runs out.
 */
using UnityEngine;
using UnityEngine.Networking;

public class LayGasoline : NetworkBehaviour {
    public GameObject Gasoline;
    public bool Vazio;

    public float Timer;
    public int Quantidade;
    RaycastHit Ray_HIT;
	// Use this for initialization
	void Start () {
        // The negative start delays the first drop by about 0.11 seconds.
        Timer = -0.1f;
        
	}
	
	// Update is called once per frame
	void Update () {
        if (Vazio == false)
        {

            Timer += 1.0f * Time.deltaTime;
        }
        if (Quantidade > 0)
        {
            // Runs on the server or when no client is active; at most one copy per frame.
            if (Timer > 0.01f && (isServer || !isClient))
            {
                GameObject Current_Gasoline = Instantiate(Gasoline, gameObject.transform.position, Gasoline.transform.rotation);
                NetworkServer.Spawn(Current_Gasoline);
                Quantidade -= 1;
                Timer = 0;
            }
        }
        else
        {
            // Once empty, the timer stops and is held at zero.
            Vazio = true;
            Timer = 0;
        }
	}
}
