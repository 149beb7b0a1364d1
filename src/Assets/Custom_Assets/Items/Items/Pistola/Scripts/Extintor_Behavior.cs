using UnityEngine;
using UnityEngine.Networking;

public class Extintor_Behavior : NetworkBehaviour {

	public AudioSource Shot_Sound;
	public AudioSource NoAmmo_Sound;

	[SyncVar]
	public bool Shooting;
	[SyncVar]
	public float Ammo;
	public float MaxAmmo;
	public int AmmoType;
	public ParticleSystem Fumaca;
	public ParticleSystem FumacaGrossa;

	public Collider Col;
	public Collider Trig;
	public Light Luz;
	// Use this for initialization
	void Start () {
		if(Fumaca != null){
			Fumaca.loop = false;
			if(Luz != null){
				Luz.enabled = false;
			}
		}
		FumacaGrossa.loop = false;
		Shot_Sound.Stop();

		
	}
	
	// Update is called once per frame
	void Update () {
		if(Shooting == true){
			Shot();
		}
		else{
			if(Fumaca != null){
				Fumaca.loop = false;
				if(Luz != null){
					Luz.enabled = false;
				}
			}
			FumacaGrossa.loop = false;
			Col.enabled = false;
			Trig.enabled = false;
			if(Shot_Sound.isPlaying){
				Shot_Sound.Stop();
			}
		}
	}

	void Fumaca_Online (){
		Fumaca.Play();
		FumacaGrossa.Play();

		Fumaca.loop = true;
		FumacaGrossa.loop = true;
	}

	void Shot (){

		if(Ammo > 0){				
			if(GetComponent<Online_Player>() != null){
				Fumaca_Online ();	
				
			}
			if(Fumaca != null){
				if(Fumaca.isPlaying == false){
					Fumaca.Play();
					if(Luz != null){
						Luz.enabled = true;
					}
				}
				Fumaca.loop = true;
			}
			if(FumacaGrossa.isPlaying == false){
				FumacaGrossa.Play();
			}
			FumacaGrossa.loop = true;
			Col.enabled = true;
			Trig.enabled = true;
			NetworkAmmo = Ammo - 10 * Time.deltaTime;
		
			if(Shot_Sound.isPlaying == false){
				Shot_Sound.Play();
			}
		}
		else{
			if(Fumaca != null){
				Fumaca.loop = false;
			}
			FumacaGrossa.loop = false;
			Col.enabled = false;
			Trig.enabled = false;
			if(Shot_Sound.isPlaying){
				Shot_Sound.Stop();
			}
			if(NoAmmo_Sound.isPlaying == false){
				NoAmmo_Sound.Play();
			}

		}
		NetworkShooting = false;
	}


	static private void UNetVersion ()
	{
	}
	
	public bool NetworkShooting 
	{
		get
		{
			return this.Shooting;
		}
		set
		{
			base.SetSyncVar<bool>(value, ref this.Shooting, 1);
		}
	}
	
	public float NetworkAmmo 
	{
		get
		{
			return this.Ammo;
		}
		set
		{
			base.SetSyncVar<float>(value, ref this.Ammo, 2);
		}
	}
	
	public override bool OnSerialize (NetworkWriter writer, bool forceAll)
	{
		if (forceAll)
		{
			writer.Write(this.Shooting);
			writer.Write(this.Ammo);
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
			writer.Write(this.Shooting);
		}
		if ((long)(base.syncVarDirtyBits & 2u) != 0L)
		{
			if (!flag)
			{
				writer.WritePackedUInt32(base.syncVarDirtyBits);
				flag = true;
			}
			writer.Write(this.Ammo);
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
			this.Shooting = reader.ReadBoolean();
			this.Ammo = reader.ReadSingle();
			return;
		}
		int num = (int)reader.ReadPackedUInt32();
		if ((num & 1) != 0)
		{
			this.Shooting = reader.ReadBoolean();
		}
		if ((num & 2) != 0)
		{
			this.Ammo = reader.ReadSingle();
		}
	}
}
