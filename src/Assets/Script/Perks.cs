/*
 * After a short delay, gathers every object tagged Player, numbers each by its position in that
 * array, and fills each player's Perks_Player slots with random perks, storing both the index and
 * its Perk_List name. Starto reruns the same pass, renumbering and rerolling every player found.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;
using System.Collections;
using System.Collections.Generic;

public class Perks : MonoBehaviour {

	public string[] Perk_List;

	public Sprite[] Perk_Images;



	public GameObject[] Players;





	// Use this for initialization
	void Start () {
		StartCoroutine (Set_Position(0.01f));


	}

	public void Starto(){
		StartCoroutine (Set_Position(0.01f));	
	}

	IEnumerator Set_Position(float Delay){


		yield return new WaitForSeconds (Delay);

		Players = GameObject.FindGameObjectsWithTag ("Player");

		GetComponent<Perks> ().Players = Players;


		for (int i = 0; i < Players.Length; i++) {
			Players [i].GetComponent<Player_Status> ().ID = i;
		}


		for (int i = 0; i < Players.Length; i++) {
		
			for (int j = 0; j < Players[i].GetComponent<Perks_Player>().Perk_List.Length; j++) {
			
			
				// The index is drawn from Perk_Images but also read from Perk_List, so both arrays
				// must align.
				int Random_Perk = Random.Range (0, Perk_Images.Length);

				if (Players [i].GetComponent<Perks_Player> () != null) {
					Players [i].GetComponent<Perks_Player> ().Perk_List_Name [j] = Perk_List [Random_Perk];
					Players [i].GetComponent<Perks_Player> ().Perk_List [j] = Random_Perk;
				
				}

			}
		
		
		}



	}


	// Update is called once per frame
	void Update () {

	}



}
