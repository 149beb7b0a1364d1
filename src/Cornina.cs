/*
 * At start, collects the capsule collider of each object tagged Player and gives that one array to
 * both curtain cloths, so players push the cloth.
 */
using UnityEngine;

public class Cornina : MonoBehaviour {

	public Cloth ContinaEsquerda ;
	public Cloth ContinaDireita ;
	public CapsuleCollider[] Esquerda ;
	public GameObject[] Players ;
	
	// Use this for initialization
	void Start () {

		
		SetCol() ;
		
	}
	/// <summary>
	/// Each call replaces both cloths' collider lists with a fresh array.
	/// </summary>
	public void SetCol(){
		
		Players = GameObject.FindGameObjectsWithTag("Player") ;
		Esquerda = new CapsuleCollider[Players.Length] ;
		
		for(int a = 0 ; a < Players.Length ; a++){
			Esquerda[a] = Players[a].GetComponent<CapsuleCollider>() ;
		}
		ContinaEsquerda.capsuleColliders = Esquerda ;
		ContinaDireita.capsuleColliders = Esquerda ;
		
	}
	
	// Update is called once per frame
	void Update () {

		
		
	}
}
