/*
 * Grows the object's X and Z scale from 0.1 by Speed per second, keeping Y at 1, until each
 * reaches at least 0.5; the last frame's step can overshoot 0.5 slightly.
 */
using UnityEngine;

public class Blood_Expansion : MonoBehaviour 
{
	public GameObject Self;
    public float Size_X;
    public float Size_Y;
    public float Size_Z;
    public float Speed;

    // Use this for initialization
    void Start () 
	{
		Self = gameObject;
        Size_X = 0.1f;
        Size_Y = 1;
        Size_Z = 0.1f;
    }
	
	// Update is called once per frame
	void Update () 
	{
        if (Size_X < 0.5f)
        {
            Size_X += Speed * Time.deltaTime;
        }
        if (Size_Z < 0.5f)
        {
            Size_Z += Speed * Time.deltaTime;
        }

        Self.transform.localScale = new Vector3(Size_X, Size_Y, Size_Z);

    }
}
