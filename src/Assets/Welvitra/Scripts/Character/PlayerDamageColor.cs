/*
 * Tints this object's renderer red while its Player_Status reports Damage, and otherwise restores
 * the "_ColorTint" value captured in Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerDamageColor : MonoBehaviour {


    public Color Col;
    public Color Initial;
    // Use this for initialization
    void Start () {
        Initial = GetComponent<Renderer>().material.GetColor("_ColorTint");
        Col = Initial;
	}
	
	// Update is called once per frame
	void Update () {



        if (GetComponent<Player_Status>() != null)
        {
            if (GetComponent<Player_Status>().Damage){
                Col = Color.red;
            }else{
                Col = Initial;
            }

        }



        // This runs every frame, so without a Player_Status, Col keeps its last value.
        GetComponent<Renderer>().material.SetColor("_ColorTint", Col);
    }
}
