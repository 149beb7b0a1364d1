using UnityEngine;

public class Bebida_Explosivo : MonoBehaviour {

	public GameObject Explosive;
	public bool Active;
	public bool Boom;
	public float Timer;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// Timer only advances while Active. Once it passes 3 seconds, Boom lets Explosive spawn
		// once before this object is destroyed.
		if(Active == true){
			Timer += 1 * Time.deltaTime;
		}
		if(Timer > 3){
			if(Boom == false){
				Instantiate(Explosive, this.transform.position, this.transform.rotation);
				Boom = true;
			}
			Destroy(this.gameObject);
		}
	}

}
