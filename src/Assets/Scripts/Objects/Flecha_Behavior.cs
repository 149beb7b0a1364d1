using UnityEngine;

public class Flecha_Behavior : MonoBehaviour {

	public bool Fire_Damage;
	public bool Poison_Damage;

	// Update is called once per frame
	void Update () {
		// passa fogo/veneno para a hitbox da flecha
		AREA_DAMAGE Hitbox = GetComponentInChildren<AREA_DAMAGE> ();
		if (Hitbox != null) {
			Hitbox.Fire_Damage = Fire_Damage;
			Hitbox.Poison_Damage = Poison_Damage;
		}
	}
}
