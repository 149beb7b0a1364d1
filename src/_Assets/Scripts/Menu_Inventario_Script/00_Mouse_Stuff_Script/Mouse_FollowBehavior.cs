/*
 * Each frame moves this object to the cursor, offset a twentieth of the screen toward the screen's
 * centre.
 */
using UnityEngine;
using UnityEngine.UI;

public class Mouse_FollowBehavior : MonoBehaviour {
	public float X;
	public float Y;
	void Start () {
		
	}
	void Update () {
		
		if(Input.mousePosition.x > Screen.width/2){
			
			// Integer division: a 1920-pixel-wide screen gives an offset of -96 pixels.
			X = -1*Screen.width/20;
			
		}else{
			
			X = Screen.width/20;
			
		}
		
		if(Input.mousePosition.y > Screen.height/2){
			
			Y = -1*Screen.height/20;
			
		}else{
			
			Y = Screen.height/20;
			
		}
		
		transform.position = Input.mousePosition + new Vector3(X, Y, 0f);
	}
}
