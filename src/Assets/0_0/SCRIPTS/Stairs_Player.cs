using UnityEngine;
using UnityEngine.UI;

public class Stairs_Player : MonoBehaviour
{
	public bool OnLadder;
	public GameObject Ladder_Object;
	public float Speed;

    // Use this for initialization
    void Start()
    {
		
	}

    // Update is called once per frame
    void Update()
    {
        // Recomputed each frame: 10 with LadderMan, 5 otherwise. Without Player_Status, Speed
        // keeps its last value.
        if (GetComponent<Player_Status>() != null)
        {
            if (GetComponent<Player_Status>().LadderMan)
            {
                Speed = 10;
            }
            else
            {
                Speed = 5;
            }
        }
	}
}
