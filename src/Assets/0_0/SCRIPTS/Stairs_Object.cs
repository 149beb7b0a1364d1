using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds only the Y limits. It has no behaviour of its own.
/// </summary>
public class Stairs_Object : MonoBehaviour
{
	public float Max_Y;
	public float Min_Y;

    // Use this for initialization
    void Start ()
    {
	}
	
	// Update is called once per frame
	void Update ()
    {
	}
}
