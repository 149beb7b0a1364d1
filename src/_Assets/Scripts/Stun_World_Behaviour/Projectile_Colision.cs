/*
 * On its first collision, spawns Item_Spawn one unit above and Particle_Spawn at the impact point,
 * then removes the projectile. With NET set, both spawns and the removal go through NetworkServer
 * so clients get them; otherwise everything is local.
 */
using UnityEngine;
using UnityEngine.Networking;

public class Projectile_Colision : NetworkBehaviour {
    [SyncVar]
    public bool NET;
    public bool Spawned;
    public GameObject Item_Spawn;
    public GameObject Particle_Spawn;
    // Use this for initialization
    void Start() {

    }

    // Update is called once per frame
    void Update() {
    }
    void OnCollisionEnter(Collision Col) {
        if (!Spawned) {
            if (Item_Spawn != null) {
                GameObject ItemC_Spawn = Instantiate(Item_Spawn, transform.position + Vector3.up, Item_Spawn.transform.rotation);
                // The item is set upright, overriding the prefab rotation passed to Instantiate.
                ItemC_Spawn.transform.eulerAngles = Vector3.zero;
                if (NET) {
                    NetworkServer.Spawn(ItemC_Spawn);
                }
            }
            if (Particle_Spawn != null) {
                GameObject NewParticle = Instantiate(Particle_Spawn, transform.position, transform.rotation);
                if (NET) {
                    NetworkServer.Spawn(NewParticle);
                }
            }
            // Spawned stops a second collision from spawning again before destruction takes
            // effect.
            Spawned = true;
            if (!NET) {
                Destroy(gameObject);
            } else {
                NetworkServer.Destroy(gameObject);
            }
        }
    }
}
