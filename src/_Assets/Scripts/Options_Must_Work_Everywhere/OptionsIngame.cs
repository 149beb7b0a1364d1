/*
 * Copies the movement and camera types into static fields each frame and lets F4 step both through
 * 1, 2, 3 and back to 1.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;

public class OptionsIngame : MonoBehaviour {
    public int Movement_Type_Local;
    public static int MOVEMENT_TYPE;
    public int Camera_Type_Local;
    public static int CAMERA_TYPE;
    // Use this for initialization

    void Start () {
        Unload();
    }
    public void Unload(){
        Resources.UnloadUnusedAssets();
    }
	// Update is called once per frame
	void Update () {
            // The statics are copied before the F4 change is applied, so other readers see the new
            // value one frame later.
            MOVEMENT_TYPE = Movement_Type_Local;
            CAMERA_TYPE = Camera_Type_Local;
            if (Input.GetKeyDown(KeyCode.F4)){
                Movement_Type_Local++;
                Camera_Type_Local++;
        }
            if(Movement_Type_Local > 3){
            Movement_Type_Local = 1;
            }
            if(Camera_Type_Local > 3){
            Camera_Type_Local = 1;
            }
	}
}
