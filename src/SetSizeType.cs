/*
 * Applies X, Y and Z as the local scale once, at start.
 */
using UnityEngine;

public class SetSizeType : MonoBehaviour {

	public float X ;
	public float Y ;
	public float Z ;
	void Start () {
		
		gameObject.transform.localScale = new Vector3(X , Y , Z) ;
		
	}

	void Update () {
		
		
	}
}
