/*
 * Tracks whether the player last pressed a gamepad button. The flag is true when any joystick
 * button 0 to 19 is held on a key-down frame, and false otherwise.
 */
using UnityEngine;

public class Hud_Controler : MonoBehaviour {

	public bool Controler ;
	
	void Start () {
		
		
	}

	void Update () {

		// Checked only on key-down frames, so the flag holds between presses. A keyboard key or
		// mouse click with no button held sets it false.
		if(Input.anyKeyDown){
			Type() ;
		}
		
		
	}
	
	void Type(){
		if(Input.GetKey(KeyCode.JoystickButton0) || Input.GetKey(KeyCode.JoystickButton1) ||
		Input.GetKey(KeyCode.JoystickButton2) || Input.GetKey(KeyCode.JoystickButton3) ||
		Input.GetKey(KeyCode.JoystickButton4) || Input.GetKey(KeyCode.JoystickButton5) ||
		Input.GetKey(KeyCode.JoystickButton6) || Input.GetKey(KeyCode.JoystickButton7) ||
		Input.GetKey(KeyCode.JoystickButton8) || Input.GetKey(KeyCode.JoystickButton9) ||
		Input.GetKey(KeyCode.JoystickButton10) || Input.GetKey(KeyCode.JoystickButton11) ||
		Input.GetKey(KeyCode.JoystickButton12) || Input.GetKey(KeyCode.JoystickButton13) ||
		Input.GetKey(KeyCode.JoystickButton14) || Input.GetKey(KeyCode.JoystickButton15) ||
		Input.GetKey(KeyCode.JoystickButton16) || Input.GetKey(KeyCode.JoystickButton17) ||
		Input.GetKey(KeyCode.JoystickButton18) || Input.GetKey(KeyCode.JoystickButton19)){
			Controler = true ;
		}else{
			Controler = false ;
		}
	}
}
