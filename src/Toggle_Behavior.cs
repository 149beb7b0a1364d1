/*
 * Activate acts on Target according to Type. Type 1 flips the Chuveiro's Active and copies it
 * here, 2 sets the elevator's Call[Num], 3 passes Num to ElevatorButtons, and 4 adds Num to the
 * lobby's GameType. Other types do nothing.
 */
using UnityEngine;

public class Toggle_Behavior : MonoBehaviour {

	public GameObject Target ;
	public int Type ;
	public int Num ;
	public bool Active ;
	
	void Start () {
		
		
	}
	

	void Update () {
		
	}
	
	public void Activate(){
		
		switch(Type){
			case 1:
				Target.GetComponent<Chuveiro>().Active = !Target.GetComponent<Chuveiro>().Active ;
				Active = Target.GetComponent<Chuveiro>().Active ;
				break;
			case 2:
				Target.GetComponent<Elevador_MainScript>().Call[Num] = true ;
				break;
			case 3:
				Target.GetComponent<Elevador_MainScript>().ElevatorButtons(Num) ;
				break;
			case 4:
				ONLINE_LOBBY OL = Target.GetComponent<ONLINE_LOBBY>() ;
				OL.GameType = OL.GameType + Num ;
			break ;
		}
		
	}
}
