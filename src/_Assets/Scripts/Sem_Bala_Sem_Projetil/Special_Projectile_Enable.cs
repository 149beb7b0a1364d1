/*
 * Shows the Projectile object only while ammo remains, reading Ammo_Behavior when Type is true and
 * Gun_Behavior otherwise.
 */
using UnityEngine;

public class Special_Projectile_Enable : MonoBehaviour {
    public GameObject Projectile;
    public bool Type;
    // Use this for initialization
    void Start() {

    }

    // Update is called once per frame
    void Update() {
        if (Type) {
            // Zero or negative ammo hides it.
            if (GetComponent<Ammo_Behavior>().Ammo > 0) {
                Projectile.SetActive(true);
            } else {
                Projectile.SetActive(false);
            }
        } else {
            if (GetComponent<Gun_Behavior>().Ammo > 0) {
                Projectile.SetActive(true);
            } else {
                Projectile.SetActive(false);
            }
        }
    }
}
