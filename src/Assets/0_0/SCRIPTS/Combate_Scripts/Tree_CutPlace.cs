/*
 * Shrinks the cut point's X and Z scale as Life falls. When Life reaches 0, it sets Cut on the
 * linked Tree_Behavior and destroys itself.
 */
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

public class Tree_CutPlace : NetworkBehaviour
{
	[SyncVar] public float Life;
	[SyncVar] public bool Cut;
	private float Size;
	public GameObject Tree;

    // Use this for initialization
    void Start ()
    {
		Life = 100;
	}
	
	// Update is called once per frame
	void Update ()
    {
		// Example: Life 100 gives 1.55, and just above 50 gives about 0.78. At exactly 50 the
		// second factor applies and the size jumps to 1.0, then falls to 0 as Life does.
		if (Life > 50)
		{
			Size = Life / 100 * 1.55f;
		}
		else
		{
			Size = Life / 100 * 2;
		}

		transform.localScale = new Vector3(Size, transform.localScale.y, Size);

		if (Life <= 0)
		{
			if (!Cut)
			{
				if (Tree != null)
				{
					Tree.GetComponent<Tree_Behavior>().Cut = true;
					Cut = true;
					Destroy (gameObject); 
				}

			}
		}
	}
}
