/*
 * Once Poisoned is set on an object that is not flagged PickUP, passes the poison on each frame to
 * Health_Recovery when TYPE is 1 or to Gun_Behavior when TYPE is 2.
 */
using UnityEngine;

public class Poison_Behavior : MonoBehaviour {
    public bool PickUP;
    public bool Poisoned;
    public GameObject Poison;
    public int TYPE;
    // Use this for initialization
    void Start() {

    }

    // Update is called once per frame
    void Update() {

        if (!PickUP) {
            if (Poisoned) {
                // Any other TYPE does nothing, and a missing target component is skipped.
                switch (TYPE) {
                    case 1:
                        if (GetComponent<Health_Recovery>() != null) {
                            GetComponent<Health_Recovery>().Poisoned = true;
                        }
                        break;
                    case 2:
                        if (GetComponent<Gun_Behavior>() != null) {
                            GetComponent<Gun_Behavior>().Poisoned = true;
                        }
                        break;
                }
            }
        }
    }
}
