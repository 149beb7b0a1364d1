using UnityEngine;

public class Mine_Explosive : MonoBehaviour {

	public bool Active;

	// Update is called once per frame
	void Update () {
		// mina ativada: o Explosive_Item explode e remove a mina
		if (Active) {
			if (GetComponent<Explosive_Item> () != null) {
				GetComponent<Explosive_Item> ().Active = true;
				Active = false;
			}
		}
	}
}
