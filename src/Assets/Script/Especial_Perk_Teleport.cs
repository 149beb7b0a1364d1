/*
 * Collects every object carrying the tag TAG as teleport targets and keeps one target index per
 * player in Set, sized to the player count that Perks holds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Especial_Perk_Teleport : MonoBehaviour {

	public GameObject[] Teleport_Position;
	public int[] Set;

	public string TAG;

	// Use this for initialization
	void Start () {
		Teleport_Position = GameObject.FindGameObjectsWithTag (TAG);
		StartCoroutine (SET_DELAY (1));


	}
	IEnumerator SET_DELAY(float Delay){
		yield return new WaitForSeconds (Delay);
		Set = new int[GetComponent<Perks> ().Players.Length];

	}
	// Update is called once per frame
	void Update () {
		if (Set == null || Set.Length != GetComponent<Perks> ().Players.Length) Set = new int[GetComponent<Perks> ().Players.Length];

		for (int i = 0; i < Set.Length; i++) {
			// Indices wrap around the target list: with three targets, 3 becomes 0 and -1 becomes
			// 2.
			if (Set [i] > Teleport_Position.Length - 1) {
				Set [i] = 0;
			} 
			if (Set [i] < 0) {
				Set [i] = Teleport_Position.Length - 1;
			} 
		}



	}
}
