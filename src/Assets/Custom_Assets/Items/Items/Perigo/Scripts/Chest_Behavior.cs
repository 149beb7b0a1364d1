/*
 * Sets a container's lid to its open or closed pose and, through ItemSpawn, throws out random
 * pickups. Open is a SyncVar, and Update applies the lid pose every frame, so each client shows
 * the server's state. Number_Item starts at MaxItem and ItemSpawn sets it to zero.
 */
using UnityEngine;
using UnityEngine.Networking;

public class Chest_Behavior : NetworkBehaviour {

	public GameObject Tampa;
	public GameObject SpawnPosition;
	public bool Net;
	public bool Chest;
	public AudioSource C_OPEN;
	public AudioSource C_CLOSE;

	[SyncVar]
	public bool Open;

	public int Number_Item;
	public int MaxItem;
	
	// Use this for initialization
	void Start () {	
		Number_Item = MaxItem;
	}
	
	// Update is called once per frame
	void Update () {
		Tampa_Position ();
	}

	void Tampa_Position (){

		// Chest lids lift and swing about z; other containers slide the lid 0.4 along local x.
		if(Chest == true){
			if(Open == false){
				Tampa.transform.localPosition = new Vector3(0.003145218f, 0.4080495f,0);
				Tampa.transform.localEulerAngles = new Vector3(-0.4169f, 0, 0);
			}
			else{
				Tampa.transform.localPosition = new Vector3(0.296f,0.771f,0);
				Tampa.transform.localEulerAngles = new Vector3(-0.2267f, 0.3498f, -57.0548f);
			}
		}
		else{
			if(Open == false){
				Tampa.transform.localPosition = new Vector3(-0.05f, 0.4f, 0);
			}
			else{
				Tampa.transform.localPosition = new Vector3(-0.45f, 0.4f, 0);
			}
		}
	}

	public void ItemSpawn (){
		for(int I = 0; I < Number_Item; I++){
			if(Net == false){
				// Integer Random.Range leaves out its upper bound, so any index of ITEM_PICKUP can
				// be chosen.
				int Random_Drop = Random.Range(0, Camera.main.GetComponent<Inventory_Icons>().ITEM_PICKUP.Length);
				GameObject Drop = Instantiate(Camera.main.GetComponent<Inventory_Icons>().ITEM_PICKUP[Random_Drop],SpawnPosition.transform.position,SpawnPosition.transform.rotation);
				Drop.GetComponent<Rigidbody>().AddForce(Vector3.up*500);
				Drop.GetComponent<PickUpDelay>().Tempo = 2;
				// X and Z are each -1, 0 or 1, which scatters drops sideways with a force of 100;
				// the networked branch also randomises Y.
				int X = Random.Range(-1, 2);
				int Z = Random.Range(-1, 2);
				Drop.GetComponent<Rigidbody>().AddForce(new Vector3(X, 0, Z) * 100);
			}
			else{
				// In networked mode only the server creates drops, and NetworkServer.Spawn then
				// creates them on clients.
				if(isServer == true){
					int Random_Drop = Random.Range(0, Camera.main.GetComponent<Inventory_Icons>().ITEM_PICKUP.Length);
					GameObject Drop = Instantiate(Camera.main.GetComponent<Inventory_Icons>().ITEM_PICKUP[Random_Drop],SpawnPosition.transform.position,SpawnPosition.transform.rotation);
					Drop.GetComponent<Rigidbody>().AddForce(Vector3.up*500);
					NetworkServer.Spawn(Drop);
					Drop.GetComponent<PickUpDelay>().Tempo = 1;
					int X = Random.Range(-1, 2);
					int Y = Random.Range(-1, 2);
					int Z = Random.Range(-1, 2);
					Drop.GetComponent<Rigidbody>().AddForce(new Vector3(X, Y, Z) * 100);
				}
			}
		}
		Number_Item = 0;
	}
}
