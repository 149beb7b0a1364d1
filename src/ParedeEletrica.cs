/*
 * Scrolls the material's main texture offset by SpeedX and SpeedY each frame, not each second,
 * wrapping each axis to its opposite bound.
 */
using UnityEngine;

public class ParedeEletrica : MonoBehaviour {

	public Material Material ;
	public Vector2 Vec ;
	public float SpeedX ;
	public float SpeedY ;
	public float MaxX ;
	public float MinX ;
	public float MaxY ;
	public float MinY ;
	
	void Start () {
		Material = GetComponent<Renderer>().material ;
	}
	
	void Update () {
		Vec.x = Vec.x + SpeedX ;
		Vec.y = Vec.y + SpeedY ;
		if(SpeedX > 0){
			if(Vec.x > MaxX){
				Vec.x = MinX ;
			}
		}else{
			if(Vec.x < MinX){
				Vec.x = MaxX ;
			}
		}
		if(SpeedY > 0){
			if(Vec.y > MaxY){
				Vec.y = MinY ;
			}
		}else{
			if(Vec.y < MinY){
				Vec.y = MaxY ;
			}
		}

		Material.SetTextureOffset("_MainTex" , Vec) ;
		
	}
}
