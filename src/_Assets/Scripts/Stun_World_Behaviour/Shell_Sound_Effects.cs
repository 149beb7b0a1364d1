/*
 * Plays one randomly chosen sound at volume 0.8 the first time the object hits something tagged
 * CHAO; later hits stay silent.
 */
using UnityEngine;

public class Shell_Sound_Effects : MonoBehaviour {
    public AudioSource[] Som;
    public bool Sound;
    void Start() {

    }

    void Update() {

    }
    void OnCollisionEnter(Collision Col) {
        if (!Sound) {
            if (Col.collider.gameObject.CompareTag("CHAO")) {
                // The int Random.Range excludes Som.Length, so the index is valid for any
                // non-empty array.
                int Index = Random.Range(0, Som.Length);
                Som[Index].volume = 0.8f;
                Som[Index].Play();
                Sound = true;
            }
        }
    }
}
