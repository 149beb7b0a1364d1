/*
 * Moves a thrown object each frame: while Foward is set it flies straight along its facing,
 * otherwise it turns toward Self and flies back. STAY holds it in place for 3 seconds, after which
 * it moves again. With NET set, only the server moves it, and it does not move at all while Self
 * is null.
 */
using UnityEngine;
using UnityEngine.Networking;

public class Boomerang_Behavior : NetworkBehaviour {

	[SyncVar]
	public bool NET;
	public GameObject Self;
	public bool Foward;
	public bool STAY;
	public float Speed;
	float Timer;
	
	// Use this for initialization
	void Start () {
		STAY = false;
	}
	
	// Update is called once per frame
	void Update () {
	
		if(NET == true && isServer == false){
		}
		else{
			if(STAY == false){
				if(Self != null){
					if(Foward == false){
						Vector3 Dir = Self.transform.position - this.transform.position;
						// Slerp clamps its factor at 1, so at 60 fps (50 × 0.0167 ≈ 0.83) the turn
						// toward Self is close to instant.
						this.transform.rotation = Quaternion.Slerp(this.transform.rotation, Quaternion.LookRotation(Dir),50 * Time.deltaTime); 
						this.transform.position += this.transform.forward * Speed * Time.deltaTime;
					}
					else{
						this.transform.position += this.transform.forward * Speed * Time.deltaTime;
					}
				}
			}
			else{
				Timer += 1 * Time.deltaTime;
				if(Timer > 3){
					Timer = 0;
					STAY = false;
				}
			}
		}
	}
}
