/*
 * When Active is set on the server or with no network running, replaces this thrown object with an
 * Explosao_Hitbox instance one unit above it. For food it copies the Meat_Behavior stage, zeroes
 * any PickUpDelay Tempo, then destroys itself.
 */
using UnityEngine;
using UnityEngine.Networking;

public class Throwable_Item_Respawn : NetworkBehaviour {
    public bool Active;
    public bool Boom;
    public bool Food;
    public GameObject Explosao_Hitbox;
    // Use this for initialization
    void Start() {

    }

    // Update is called once per frame
    void Update() {
        // isServer || !isClient is true on the host or offline, so pure clients never spawn the
        // replacement.
        if (Active && (isServer || !isClient)) {
            if (Boom == false) {
                if (Explosao_Hitbox != null) {
                    GameObject NewEx = Instantiate(Explosao_Hitbox, transform.position + Vector3.up * 1f, transform.rotation);
                    // Cmd_Spawn runs NetworkServer.Spawn so the new object also appears on
                    // clients.
                    Cmd_Spawn(NewEx);
                    if (Food) {
                        if (gameObject.GetComponent<Meat_Behavior>() != null) {
                            NewEx.GetComponent<Meat_Behavior>().Stage = gameObject.GetComponent<Meat_Behavior>().Stage;
                        }
                    }
                    if (NewEx.GetComponent<PickUpDelay>() != null) {
                        NewEx.GetComponent<PickUpDelay>().Tempo = 0f;
                    }
                    // Boom prevents a second spawn if destruction has not happened yet.
                    Boom = true;
                    NetworkServer.Destroy(gameObject);
                    Destroy(gameObject);
                }
            }
        }
    }
    [Command]
    void Cmd_Spawn(GameObject Explosao) {
        NetworkServer.Spawn(Explosao);
    }
}
