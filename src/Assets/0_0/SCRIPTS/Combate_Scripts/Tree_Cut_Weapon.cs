/*
 * Reduces the Life of a Tree_CutPlace on a collider tagged "TREE_CUT". Without Constant,
 * Damage_Tree is taken once on entry. With Constant, the hit is three times that on entry plus
 * Damage_Tree per second while contact lasts; for example, with 10 that is 30 at once, then 10 per
 * second.
 */
using UnityEngine;

public class Tree_Cut_Weapon : MonoBehaviour
{
	public int Damage_Tree;
	public bool Constant;

    // Use this for initialization
    void Start ()
    {
	}
	
	// Update is called once per frame
	void Update ()
    {
	}

	void OnTriggerEnter(Collider Col)
	{
			if (Col.gameObject.CompareTag("TREE_CUT"))
			{
						if (Constant)
						{
							Col.GetComponent<Tree_CutPlace>().Life = Col.GetComponent<Tree_CutPlace>().Life - Damage_Tree * 3;
						}
						else
						{
							Col.GetComponent<Tree_CutPlace>().Life = Col.GetComponent<Tree_CutPlace>().Life - Damage_Tree;
						}


			}
	}

	void OnTriggerStay(Collider Col)
	{
		if (Col.gameObject.CompareTag("TREE_CUT"))
		{
			if (Constant)
			{
			Col.GetComponent<Tree_CutPlace>().Life = Col.GetComponent<Tree_CutPlace>().Life - Damage_Tree * Time.deltaTime;
			}
		}
	}
}
