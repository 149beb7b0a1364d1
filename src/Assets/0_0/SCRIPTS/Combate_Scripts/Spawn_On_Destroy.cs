/*
 * On the first call to Destroy, this creates the first Quantidade prefabs from Spawn two units
 * above the object with its rotation. When NET is set it also spawns each one on the network.
 * Later calls do nothing, and Quantidade must not exceed Spawn's length.
 */
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

public class Spawn_On_Destroy : NetworkBehaviour 
{
	public GameObject[] Spawn;
	public int Quantidade;
	bool Spawned;
	public bool NET;

    // Use this for initialization
    void Start ()
    {
		Spawned = false;
	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}

	public void Destroy()
	{
		if (!Spawned)
		{
			for (int a = 0; a < Quantidade; ++a)
			{
				GameObject Objecto = Instantiate(Spawn[a], transform.position + Vector3.up * 2, transform.rotation);

				if (NET)
				{
					NetworkServer.Spawn(Objecto);
				}
			}

			Spawned = true;
		}
	}
}
