/*
 * On start, launches Number copies of Spawn upward from this position, each with PickUpDelay Tempo
 * set to 1. On the server they are network-spawned; with no network running they are created
 * locally only.
 */
using UnityEngine;
using UnityEngine.Networking;

public class Wine_Spawn : NetworkBehaviour {
    public GameObject Spawn;
    public float Number;
    // Use this for initialization
    void Start() {
        if (isServer) {
            // Number is a float, so 2.5 yields three items, because 0, 1 and 2 are all below 2.5.
            for (int Item_Spawn = 0; Item_Spawn < Number; Item_Spawn++) {
                GameObject NewItem = Instantiate(Spawn, gameObject.transform.position, gameObject.transform.rotation);
                NewItem.GetComponent<PickUpDelay>().Tempo = 1f;
                NewItem.GetComponent<Rigidbody>().AddForce(Vector3.up * 1000f);
                NetworkServer.Spawn(NewItem);
            }
        } else if (!isClient) {
            for (int Item_Spawn = 0; Item_Spawn < Number; Item_Spawn++) {
                GameObject NewItem = Instantiate(Spawn, gameObject.transform.position, gameObject.transform.rotation);
                NewItem.GetComponent<PickUpDelay>().Tempo = 1f;
                NewItem.GetComponent<Rigidbody>().AddForce(Vector3.up * 1000f);
            }
        }
    }

    // Update is called once per frame
    void Update() {

    }
}
