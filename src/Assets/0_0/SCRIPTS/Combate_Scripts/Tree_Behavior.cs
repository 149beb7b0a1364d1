/*
 * Holds a tree trunk in place until Cut is set, then drops it. Start records the trunk's starting
 * position and local rotation, and Starto restores them and makes the trunk kinematic again. When
 * Cut is set, the next Update turns on gravity for each foliage piece, sets it to be removed
 * automatically with a limit of 3, and frees and pushes the trunk; Cut is then cleared so this
 * runs once per cut.
 */
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

public class Tree_Behavior : NetworkBehaviour
{
	public Vector3 InitialTrunkPosition;
	public Vector3 InitialTrunkRotation;
	public GameObject Tronco;
	public GameObject[] Folhagem;
	public bool Cut;

    // Use this for initialization
    void Start ()
    {
		InitialTrunkPosition 		= Tronco.transform.position;
		InitialTrunkRotation 		= Tronco.transform.localEulerAngles;
	}

	public void Starto()
	{
		Cut = false;
		Tronco.transform.position = InitialTrunkPosition;
		Tronco.transform.localEulerAngles = InitialTrunkRotation;

		Tronco.GetComponent<Rigidbody>().useGravity = false;
		Tronco.GetComponent<Rigidbody>().isKinematic = true;
	}

	/// <summary>
	/// As a UNet command this is sent from a client and run on the server. Unlike Starto, it
	/// restores only the pose and leaves the trunk's Rigidbody settings as they are.
	/// </summary>
	[Command] public void Cmd_Starto()
	{
		Cut = false;
		Tronco.transform.position = InitialTrunkPosition;
		Tronco.transform.localEulerAngles = InitialTrunkRotation;
	}

    // Update is called once per frame
    void Update ()
    {
		if (Cut)
		{
			Cut_Tree();	
		}
	}

	void Cut_Tree()
	{
		if (Folhagem.Length > 0)
		{
			for (int a = 0; a < Folhagem.Length; ++a)
			{
				Folhagem[a].GetComponent<Rigidbody>().useGravity = true;
				Folhagem[a].GetComponent<Rigidbody>().isKinematic = false;
				Folhagem[a].GetComponent<Destroy_Effect>().Auto = true;
				Folhagem[a].GetComponent<Destroy_Effect>().Time_Limit_Auto = 3;
			}
		}

		Tronco.GetComponent<Rigidbody>().useGravity = true;
		Tronco.GetComponent<Rigidbody>().isKinematic = false;


		// The integer Range excludes its upper bound, so each value is -1, 0 or 1. The push is
		// therefore ±250 or 0 per axis, and no push at all when both are 0.
		int Random_Way_X = Random.Range(-1,2);
		int Random_Way_Z = Random.Range(-1,2);

		Tronco.GetComponent<Rigidbody>().AddForce(new Vector3(Random_Way_X * 250,0 ,Random_Way_Z * 250));
		Cut = false;
	}
}
