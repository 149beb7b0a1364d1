using UnityEngine;

public class Chainsaw_Texture : MonoBehaviour {
	
	public Material Material;
	float X;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Scrolls the material offset by 50 units per second and wraps it back to 0 once it passes
		// 360.
		X += 50 * Time.deltaTime;
		if(X > 360){
			X = 0;
		}
		Material.mainTextureOffset = new Vector2(X, 0);  
	}
}
