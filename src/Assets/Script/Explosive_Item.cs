/*
 * Counts down a fuse while Active, showing the Particula effect meanwhile, then spawns an
 * explosion hitbox one unit below and removes itself.
 */
using UnityEngine;
using UnityEngine.Networking;

public class Explosive_Item : NetworkBehaviour {
    public float Timer_Explosion;
    public float Delay;

    [SyncVar]
    public bool NET;
    [SyncVar]
    public bool Active;
	public GameObject Particula;
	public GameObject Explosao_Hitbox;
    // Use this for initialization
    void Start() {

    }

    // Update is called once per frame
    void Update() {
		if (Active) {
			if (Particula != null) {
				Particula.SetActive (true);
			}
			// The timer only advances while Active, so clearing Active pauses the fuse without
			// resetting it.
			Timer_Explosion += 1.0f * Time.deltaTime;
		} else {
			if (Particula != null) {
				Particula.SetActive (false);
			}
		}
        // A networked item only detonates on the server, so a single hitbox is spawned.
        if (Timer_Explosion > Delay && (NET == false || isServer))
        {
            Timer_Explosion = 0;
            Active = false;
			GameObject Explosao = Instantiate (Explosao_Hitbox, transform.position + (Vector3.up * -1.0f), transform.rotation);
            if (NET == true) {
				// Spawn and Destroy go through NetworkServer so clients see both.
				NetworkServer.Spawn (Explosao);
                NetworkServer.Destroy (this.gameObject);
            }
            else
            {
                // Non-networked items linger one second, but with Active cleared the fuse does not
                // advance again.
                Destroy(this.gameObject, 1);
            }
        }
    }
}
