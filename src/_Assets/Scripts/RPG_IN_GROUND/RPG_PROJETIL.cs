/*
 * On its first collision, plays Boom, spawns the Explosao effect and destroys itself after the
 * clip's length.
 */
using UnityEngine;

public class RPG_PROJETIL : MonoBehaviour {
    public GameObject Explosao;
    public AudioSource Boom;
    public bool Explosido;
    // Use this for initialization
    void Start() {

    }

    // Update is called once per frame
    void Update() {

    }
    void OnCollisionEnter(Collision Col) {
        if (!Explosido) {
            if (Boom.isPlaying == false) {
                Boom.Play();
            }
            Instantiate(Explosao, transform.position, transform.rotation);
            // The delay keeps the AudioSource alive until the sound ends; Explosido blocks further
            // explosions meanwhile.
            Destroy(gameObject, Boom.clip.length);
            Explosido = true;
        }
    }
}
