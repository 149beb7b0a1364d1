using UnityEngine;

public class KunaiTeleport : MonoBehaviour {

	public GameObject Self;

	// leva quem jogou a kunai para onde ela caiu
	void OnCollisionEnter (Collision col) {
		if (Self != null) {
			if (col.gameObject != Self) {
				Self.transform.position = transform.position;
			}
		}
	}
}
