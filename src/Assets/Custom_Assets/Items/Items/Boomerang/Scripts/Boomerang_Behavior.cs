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

	static private void UNetVersion ()
	{
	}
	
	public bool NetworkNET 
	{
		get
		{
			return this.NET;
		}
		set
		{
			base.SetSyncVar<bool>(value, ref this.NET, 1);
		}
	}

	public override bool OnSerialize (NetworkWriter writer, bool forceAll)
	{
		if (forceAll)
		{
			writer.Write(this.NET);
			return true;
		}
		bool flag = false;
		if ((long)(base.syncVarDirtyBits & 1u) != 0L)
		{
			if (!flag)
			{
				writer.WritePackedUInt32(base.syncVarDirtyBits);
				flag = true;
			}
			writer.Write(this.NET);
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
			this.NET = reader.ReadBoolean();
			return;
		}
		int num = (int)reader.ReadPackedUInt32();
		if ((num & 1) != 0)
		{
			this.NET = reader.ReadBoolean();
		}
	}
}
