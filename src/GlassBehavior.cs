using System.Runtime.InteropServices;
using UnityEngine;
using UnityEngine.Networking;

public class GlassBehavior : NetworkBehaviour {
	
	public int Life ;
	public GameObject Self ;
	public GameObject Particles ;
	public GameObject BrokenGlass ;
	[SyncVar] public bool Broken ;
	public AudioSource SomVidro ;
	
	void Start () {

		Self = gameObject ;
		
	}
	
	public void Starto () {
		
		Life = 8 ;
		NetworkBroken = false ;
		Self.GetComponent<MeshRenderer>().enabled = true ;
		Self.GetComponent<BoxCollider>().enabled = true ;
		Destroy(BrokenGlass) ;
		NetworkServer.Destroy(BrokenGlass) ;
	}
	
	void Update () {

		if(Life < 0){
			if(Broken == false){
				Self.GetComponent<MeshRenderer>().enabled = false ;
				Self.GetComponent<BoxCollider>().enabled = false ;
				BrokenGlass = Instantiate(Particles ,transform.position , transform.rotation) ;
				if(SomVidro.isPlaying == false){
					SomVidro.Play() ;
				}
				NetworkBroken = true ;
				
			}
		}
	}
	void UNetVersion(){
		
	}
	public bool NetworkBroken{
		get{return Broken;}
		[param: In]
		set{SetSyncVar(value, ref Broken, 1);}
	}
	
	public override bool OnSerialize (NetworkWriter writer, bool forceAll)
    {
        if (forceAll)
        {
            writer.Write(Broken);
            return true;
        }
        bool flag = false;
        if ((base.syncVarDirtyBits & 1u) != 0u)
        {
            if (!flag)
            {
                writer.WritePackedUInt32(base.syncVarDirtyBits);
                flag = true;
            }
            writer.Write(Broken);
        }
        if (!flag)
        {
            writer.WritePackedUInt32(base.syncVarDirtyBits);
        }
        return flag;
    }
    public override void OnDeserialize (NetworkReader reader, bool initialState)
    {
        if (initialState)
        {
            Broken = reader.ReadBoolean();
            return;
        }
        int num = (int)reader.ReadPackedUInt32();
        if ((num & 1) != 0)
        {
            Broken = reader.ReadBoolean();
        }
    }
}
