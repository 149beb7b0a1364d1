using UnityEngine;

public class LevelUp_Item : MonoBehaviour {

	public GameObject Self;
	public bool Shooting;

	// Update is called once per frame
	void Update () {
		if (Shooting) {
			Shooting = false;
			if (Self != null) {
				if (Self.GetComponent<Perks_Player> () != null) {
					// enche o XP; o LevelUpSystem do Perks_Player sobe o nivel uma vez
					if (Self.GetComponent<Perks_Player> ().XP_Points < Self.GetComponent<Perks_Player> ().Max_XP) {
						Self.GetComponent<Perks_Player> ().XP_Points = Self.GetComponent<Perks_Player> ().Max_XP;
					}
					Destroy (gameObject);
				}
			}
		}
	}
}
