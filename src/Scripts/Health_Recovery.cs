using UnityEngine;

public class Health_Recovery : MonoBehaviour {

	// valores do item de cura (kit, comida, bebida, doce); lidos por Player_Status.UsarHP
	public int Recovery_Value;
	public bool Absorvent;
	public bool Candy;
	public bool Hot;
	public bool Liquid;
	public bool Medicine;
	public bool Poisoned;
	public AudioSource Som;
}
