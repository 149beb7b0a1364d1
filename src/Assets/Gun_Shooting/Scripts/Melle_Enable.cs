using UnityEngine;

public class Melle_Enable : MonoBehaviour {

	public bool Enable;
	public AudioSource SwingSound;

	// Update is called once per frame
	void Update () {
		// liga a hitbox de melee (AREA_DAMAGE nos filhos) so enquanto o golpe esta ativo
		AREA_DAMAGE Hitbox = GetComponentInChildren<AREA_DAMAGE> ();
		if (Hitbox != null) {
			if (Hitbox.GetComponent<Collider> () != null) {
				Hitbox.GetComponent<Collider> ().enabled = Enable;
			}
		}
	}
}
