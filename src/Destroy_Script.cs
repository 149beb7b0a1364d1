using UnityEngine;
using UnityEngine.Networking;

public class Destroy_Script : NetworkBehaviour {
	
	public float Time ;
	void Start () {
	}
	void Update () {
		
		Destroy(gameObject , Time) ;
		
	}
	void UNetVersion(){
		

		
	}
	
	public override bool OnSerialize (NetworkWriter writer, bool forceAll)
    {

        bool result = default(bool);
        return result;

    }
    public override void OnDeserialize (NetworkReader reader, bool initialState)
    {

    }
	
	
}
