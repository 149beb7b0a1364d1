/*
 * Acts as the player's use zone. When this trigger overlaps an object, the object's tag picks one
 * action: open or close a chest, get on or off a ladder, activate a toggle, take a mounted gun,
 * enter or leave a hiding spot, mark a throwable respawn active, pick an item into the inventory,
 * or flip a light plug. The class keeps no state of its own beyond two fields. Each action reads
 * and writes fields on components of the entered collider and of the Self player. Several branches
 * end the same way: they disable this object's BoxCollider and clear Player_Status.Zone_Use,
 * Use_Online_Code.Zone and Use_Online_Code.Timer. Item pickup runs locally when the player has no
 * Online_Player. Otherwise it runs only on the server, where it spawns the new object over the
 * network and asks every Online_Player to attach it by name.
 */
using UnityEngine;
using UnityEngine.Networking;

//CÓDIGO DA ZONA BEM SIMPLES DE COLISÃO ESSE CÓDIGO FAZ A LUZ GERADORA FUNCIONAR, ABRIR E FECHAR BAÚS, COLAR EM ESCADAS, USAR TOGGLE E USAR O EQUIPAMENTOS ONLINE ETC...

public class Use_Collider_Behavior : NetworkBehaviour {

	/// <summary>
	/// The player this zone acts for. Every branch reads its components, such as Player_Status,
	/// Inventory, Stairs_Player and Use_Online_Code, and several branches reparent or move its
	/// transform.
	/// </summary>
	public GameObject Self;
	public GameObject ITEM_SP;

	// Use this for initialization
	void Start () {
	

	}
	
	// Update is called once per frame
	void Update () {
	
	}


	/// <summary>
	/// Unity calls this once per collider entering the trigger. Only the first matching tag runs,
	/// because the branches form one else-if chain. A tag not listed here does nothing. Disabling
	/// the BoxCollider at the end of a branch stops further trigger entries from this zone until
	/// something enables it again.
	/// </summary>
	void OnTriggerEnter(Collider Col){






		//zona para verificar se é um baú ou não

		if(Col.gameObject.CompareTag("CHEST"))
		{
			// The chest branch does nothing at all, not even resetting the zone flags, when the
			// tagged object has no Chest_Behavior.
			if(Col.gameObject.GetComponent<Chest_Behavior>()!=null)//verificações
			{
				// The sound is chosen from the state before the flip below, so a closed chest
				// plays C_OPEN and an open one plays C_CLOSE.
				if(Col.gameObject.GetComponent<Chest_Behavior>().Open==false)//se nao tiver aberto, toca o som de abrir o baú
				{

					Col.gameObject.GetComponent<Chest_Behavior>().C_OPEN.Play();


				}
				else
				{
					Col.gameObject.GetComponent<Chest_Behavior>().C_CLOSE.Play();
				}
				// Open is flipped on every entry. Entering the same chest twice opens it and then
				// closes it.
				Col.gameObject.GetComponent<Chest_Behavior>().Open = !Col.gameObject.GetComponent<Chest_Behavior>().Open;//fecha o se estiver aberto ou abri se estiver fechado
				if(Self!=null)
				{
					if(Self.GetComponent<Player_Status>()!=null)
					{
						if(Self.GetComponent<Player_Status>().Looter)
						{
							// With the Looter flag, Number_Item is added to itself before the
							// spawn check. For example, 3 becomes 6, and 0 stays 0. This step runs
							// on closing as well as on opening.
							Col.gameObject.GetComponent<Chest_Behavior>().Number_Item = Col.gameObject.GetComponent<Chest_Behavior>().Number_Item+Col.gameObject.GetComponent<Chest_Behavior>().Number_Item;
						}
					}
				}
				// ItemSpawn is called only for a positive count, so a chest at 0 or below toggles
				// and plays its sound without spawning anything.
				if(Col.gameObject.GetComponent<Chest_Behavior>().Number_Item>0)
				{
					Col.gameObject.GetComponent<Chest_Behavior>().ItemSpawn();//se encotrar que tem volume, chama a função que inicia a lista de randomização
				}
				// Unlike the check at the Self null test above, this line and the next use Self
				// without testing it first.
				GetComponent<BoxCollider>().enabled = false;
				Self.GetComponent<Player_Status>().Zone_Use = false;//atualiza no script de statos do player que ele nao esta entrando com o executavel dentro de baú
				if(Self.GetComponent<Use_Online_Code>()!=null)
				{
					Self.GetComponent<Use_Online_Code>().Zone = false;

					Self.GetComponent<Use_Online_Code>().Timer = 0;
				}
			}
		}
		else if(Col.gameObject.CompareTag("LADDER"))
		{
			// The ladder branch depends on Stairs_Player. Without that component nothing happens,
			// and the zone stays enabled.
			if(Self.GetComponent<Stairs_Player>()!=null)
			{
				// Entering a ladder trigger switches the player's ladder state. The first entry
				// attaches the player, and the next entry releases them.
				if(Self.GetComponent<Stairs_Player>().OnLadder == false)
				{
					Self.GetComponent<Stairs_Player>().OnLadder = true;
					Self.GetComponent<Stairs_Player>().Ladder_Object = Col.gameObject;

					// The player is parented to the ladder only long enough to set a pose in the
					// ladder's local space. Local x becomes 0, local z becomes -1, local y is
					// kept, and rotation lines up with the ladder. Unparenting afterwards keeps
					// that world pose while freeing the player from the ladder's transform.
					Self.transform.parent = Col.transform;
					Self.transform.localPosition = new Vector3(0,Self.transform.localPosition.y,-1);
						Self.transform.localEulerAngles = new Vector3(0,0,0);
					Self.transform.parent = null;
					// Only mounting disables the zone and resets the flags. The leaving path below
					// changes only the ladder fields and the parent.
					GetComponent<BoxCollider>().enabled = false;
					Self.GetComponent<Player_Status>().Zone_Use = false;//atualiza no script de statos do player que ele nao esta entrando com o executavel dentro de escada

					if(Self.GetComponent<Use_Online_Code>()!=null)
					{
						Self.GetComponent<Use_Online_Code>().Zone = false;
					
						Self.GetComponent<Use_Online_Code>().Timer = 0;
					}
				}
				else
				{
					// Leaving clears the ladder reference and detaches the player from any parent.
					Self.GetComponent<Stairs_Player>().OnLadder = false;
					Self.GetComponent<Stairs_Player>().Ladder_Object = null;
					Self.transform.parent = null;

				}
			}



		}
		else if(Col.gameObject.CompareTag("TOGGLE"))
		{
			// Activate is called only when a Toggle_Behavior is present. The zone is disabled and
			// the flags are reset in either case.
			if(Col.gameObject.GetComponent<Toggle_Behavior>()!=null)
			{
				Col.gameObject.GetComponent<Toggle_Behavior>().Activate();
			}

			GetComponent<BoxCollider>().enabled = false;
			Self.GetComponent<Player_Status>().Zone_Use = false;//atualiza no script de statos do player que ele nao esta entrando com o executavel dentro de toggle

			if(Self.GetComponent<Use_Online_Code>()!=null)
			{
				Self.GetComponent<Use_Online_Code>().Zone = false;

				Self.GetComponent<Use_Online_Code>().Timer = 0;
			}
		}
		else if(Col.gameObject.CompareTag("MOUNTED"))
		{
			// Taking the gun marks both sides: the player becomes Mounted, the gun becomes
			// Ocupied, and the gun's Person points back at the player.
			if(Col.gameObject.GetComponent<MountedGun>()!=null)
			{
				Self.GetComponent<Player_Status>().Mounted = true;
				Col.gameObject.GetComponent<MountedGun>().Ocupied = true;
				// GetComponent<NetworkBehaviour> returns the first NetworkBehaviour on Self. Its
				// isServer picks which of MountedGun's two hide calls is made: the Rpc_ one on the
				// server, the Cmd_ one on a client.
				if(Self.GetComponent<NetworkBehaviour>().isServer)
				{
					Col.gameObject.GetComponent<MountedGun>().Rpc_Hide(true);
				}
				else
				{
					Col.gameObject.GetComponent<MountedGun>().Cmd_Hide(true);
				}
				Col.gameObject.GetComponent<MountedGun>().ZedRotation = 0;
				Col.gameObject.GetComponent<MountedGun>().Person = Self;

				// The player stays parented to the gun, so the player's transform follows it, and
				// gravity is turned off in Movement_Script.
				Self.transform.parent = Col.transform;
				Self.GetComponent<Movement_Script>().NoGravity = true;
			}
			GetComponent<BoxCollider>().enabled = false;//desliga o trigger de linha
			Self.GetComponent<Player_Status>().Zone_Use = false;//atualiza no script de statos do player que ele nao esta entrando com o executavel dentro de arma montada
			if(Self.GetComponent<Use_Online_Code>()!=null)
			{
				Self.GetComponent<Use_Online_Code>().Zone = false;

				Self.GetComponent<Use_Online_Code>().Timer = 0;
			}
		}
		else if(Col.gameObject.CompareTag("HIDE"))
		{
			// Hiding spots follow one of three rules. Movable spots toggle on their own Ocupied
			// flag. Fixed spots that are not a Cama toggle on the player's Hidden flag. A Cama
			// toggles on Hidden in combat mode and on Dormindo outside it. A Damaged spot ignores
			// the player in every case.
			if(Col.gameObject.GetComponent<HidePosition>()!=null)
			{
				if(Col.gameObject.GetComponent<HidePosition>().Movable)
				{
					if(Col.gameObject.GetComponent<HidePosition>().Damaged==false)
					{
							// On a movable spot, the spot's own Ocupied flag decides the
							// direction. Any player entering an occupied spot empties it.
							if(!Col.gameObject.GetComponent<HidePosition>().Ocupied)
							{


								Col.gameObject.GetComponent<HidePosition>().HidenThing = Self.gameObject;
								Col.gameObject.GetComponent<HidePosition>().Ocupied = true;
								if(Self.GetComponent<NetworkBehaviour>().isServer)
								{
									Col.gameObject.GetComponent<HidePosition>().Rpc_Hide(true);
								}
								else
								{
									Col.gameObject.GetComponent<HidePosition>().Cmd_Hide(true);
								}
								Self.gameObject.GetComponent<Player_Status>().Hidden_Place = Col.gameObject;
								// A Coward player adds MaxLife to itself. Life is raised to the
								// new maximum only if it still equals StartLife. For example, with
								// MaxLife 100, StartLife 100 and Life 100, the result is 200 and
								// 200. With Life 80, Life stays at 80 and MaxLife becomes 200.
								// This runs each time the player hides there.
								if(Self.GetComponent<Player_Status>().Coward)
								{
									Col.gameObject.GetComponent<HidePosition>().MaxLife += Col.gameObject.GetComponent<HidePosition>().MaxLife;
									if(Col.gameObject.GetComponent<HidePosition>().Life == Col.gameObject.GetComponent<HidePosition>().StartLife)
									{
										Col.gameObject.GetComponent<HidePosition>().Life = Col.gameObject.GetComponent<HidePosition>().MaxLife;
									}
								}

							}
							else
							{
								// Leaving mirrors entering. Ocupied is cleared, the same server or
								// client hide call is made with false, Exit is called, and the
								// links between spot and player are removed on both sides.
								Col.gameObject.GetComponent<HidePosition>().Ocupied = false;
								if(Self.GetComponent<NetworkBehaviour>().isServer)
								{
									Col.gameObject.GetComponent<HidePosition>().Rpc_Hide(false);
								}
								else
								{
									Col.gameObject.GetComponent<HidePosition>().Cmd_Hide(false);
								}
								Col.gameObject.GetComponent<HidePosition>().Exit();

								Col.gameObject.GetComponent<HidePosition>().HidenThing = null;
								Self.gameObject.GetComponent<Player_Status>().Hidden_Place = null;
							}
					}

				}
				else
				{
						// Fixed spots make no Rpc_ or Cmd_ hide calls. They set the player's
						// Hidden flag directly instead.
						if(Col.gameObject.GetComponent<HidePosition>().Cama==false)
						{
							if(Col.gameObject.GetComponent<HidePosition>().Damaged==false)
							{
								// Here the player's Hidden flag decides the direction. A player
								// who is already hidden and enters any non-Cama fixed spot
								// triggers Exit on that spot.
								if(Self.gameObject.GetComponent<Player_Status>().Hidden==false)
								{

									Col.gameObject.GetComponent<HidePosition>().HidenThing = Self.gameObject;
									Col.gameObject.GetComponent<HidePosition>().Ocupied = true;
									Self.gameObject.GetComponent<Player_Status>().Hidden = true;
									Self.gameObject.GetComponent<Player_Status>().Hidden_Place = Col.gameObject;
									if(Self.GetComponent<Player_Status>().Coward)
									{
										Col.gameObject.GetComponent<HidePosition>().MaxLife += Col.gameObject.GetComponent<HidePosition>().MaxLife;
										if(Col.gameObject.GetComponent<HidePosition>().Life == Col.gameObject.GetComponent<HidePosition>().StartLife)
										{
											Col.gameObject.GetComponent<HidePosition>().Life = Col.gameObject.GetComponent<HidePosition>().MaxLife;
										}
									}
								}
								else
								{
									Col.gameObject.GetComponent<HidePosition>().Ocupied = false;

									Col.gameObject.GetComponent<HidePosition>().Exit();
									Col.gameObject.GetComponent<HidePosition>().HidenThing = null;
									Self.gameObject.GetComponent<Player_Status>().Hidden = false;
									Self.gameObject.GetComponent<Player_Status>().Hidden_Place = null;
								}
							}
						}
						else
						{
   						// A Cama in combat mode behaves like an ordinary fixed hiding spot.
   						// Outside combat mode it toggles Dormindo and leaves Hidden and
   						// Hidden_Place untouched.
   						if(Self.GetComponent<Player_Status>().Combate_Mode)
							{
								if(Col.gameObject.GetComponent<HidePosition>().Damaged==false)
								{
									if(Self.gameObject.GetComponent<Player_Status>().Hidden==false)
									{
										Col.gameObject.GetComponent<HidePosition>().HidenThing = Self.gameObject;
										Col.gameObject.GetComponent<HidePosition>().Ocupied = true;
										Self.gameObject.GetComponent<Player_Status>().Hidden = true;
										Self.gameObject.GetComponent<Player_Status>().Hidden_Place = Col.gameObject;
										if(Self.GetComponent<Player_Status>().Coward)
										{
											Col.gameObject.GetComponent<HidePosition>().MaxLife += Col.gameObject.GetComponent<HidePosition>().MaxLife;
											if(Col.gameObject.GetComponent<HidePosition>().Life == Col.gameObject.GetComponent<HidePosition>().StartLife)
											{
												Col.gameObject.GetComponent<HidePosition>().Life = Col.gameObject.GetComponent<HidePosition>().MaxLife;
											}
										}
									}
									else
									{
										Col.gameObject.GetComponent<HidePosition>().Ocupied = false;
										Col.gameObject.GetComponent<HidePosition>().Exit();
										Col.gameObject.GetComponent<HidePosition>().HidenThing = null;
										Self.gameObject.GetComponent<Player_Status>().Hidden = false;
										Self.gameObject.GetComponent<Player_Status>().Hidden_Place = null;
									}
								}
							}
						else
						{
							if(Col.gameObject.GetComponent<HidePosition>().Damaged==false)
							{
								// The sleeping branch makes no Coward adjustment.
								if(Self.gameObject.GetComponent<Player_Status>().Dormindo==false)
								{
										Col.gameObject.GetComponent<HidePosition>().HidenThing = Self.gameObject;
										Col.gameObject.GetComponent<HidePosition>().Ocupied = true;
										Self.gameObject.GetComponent<Player_Status>().Dormindo = true;
								}
								else
								{
										Col.gameObject.GetComponent<HidePosition>().Ocupied = false;
										Col.gameObject.GetComponent<HidePosition>().Exit();
										Col.gameObject.GetComponent<HidePosition>().HidenThing = null;
										Self.gameObject.GetComponent<Player_Status>().Dormindo = false;
								}
							}
						}
					}
				}
			}
			// The hide branch resets only the Use_Online_Code fields. It does not disable the
			// BoxCollider or clear Zone_Use, so the zone can fire again on the next entry.
			if(Self.GetComponent<Use_Online_Code>()!=null)
			{
				Self.GetComponent<Use_Online_Code>().Zone = false;

				Self.GetComponent<Use_Online_Code>().Timer = 0;
			}
		}
		else if(Col.gameObject.CompareTag("THROW"))
		{
			// Only Active is set here. The zone flags are reset only when the respawn component
			// exists.
			if(Col.GetComponent<Throwable_Item_Respawn>()!=null)
			{
				Col.GetComponent<Throwable_Item_Respawn>().Active = true;

				if(Self.GetComponent<Use_Online_Code>()!=null)
				{
					Self.GetComponent<Use_Online_Code>().Zone = false;

					Self.GetComponent<Use_Online_Code>().Timer = 0;
				}
			}
		}

		else if(Col.gameObject.CompareTag("ITEM"))
		{
			// A player without Online_Player takes the local pickup path. One with Online_Player
			// takes the networked path further down, which does anything only when this player is
			// the server.
			if(Self.GetComponent<Online_Player>() == null)
			{
				// The item goes into the first null slot of Inventory.Itens. If every slot is
				// filled, nothing happens: the pickup stays in the world and the zone flags are
				// unchanged.
				for(int i=0; i<Self.GetComponent<Inventory>().Itens.Length;i++)//vai procurar espaço no inventário para o item
				{
					if(Self.GetComponent<Inventory>().Itens[i] == null)//procura por espaços vazios caso não ache quebra a pesquisa
					{
					// ITEM_ID indexes the ITEM_Player prefab array held by Inventory_Icons on the
					// main camera. Both pickup paths use this same table. ITEM_ID is read before
					// the Item_PickUp null check on the next lines.
					int N = Col.GetComponent<Item_PickUp>().ITEM_ID;//acha o ID do prefab dentro de itens
					Camera Cam = Camera.main;
					if(Col.GetComponent<Item_PickUp>()!= null)
					{
						// Guns (Arma), the second weapon type (ArmaTipo2) and traps are built in
						// the hand. Every other item goes into the else branch below.
						if(Col.GetComponent<Item_PickUp>().Arma || Col.GetComponent<Item_PickUp>().ArmaTipo2 || Col.GetComponent<Item_PickUp>().Trap)//apenas se for armas sera colocado na mão
						{
								// The held copy is created at the player, parented to it, and then
								// moved to the Holster position. Its local rotation is set after
								// parenting, so (0,270,270) is relative to the player.
								GameObject Real_Life = Instantiate(Cam.GetComponent<Inventory_Icons>().ITEM_Player[N],Self.transform.position,Self.transform.rotation);//instacia um prefab do objeto bruto e coloca como filho do jogador
								Real_Life.transform.parent = Self.transform;
								Real_Life.transform.position = Self.GetComponent<Aim_Behavior>().Holster.transform.position;
								// NET is set to false for every held copy made on this local path.
								// The networked path sets it to true.
								if(Real_Life.GetComponent<Gun_Behavior>()!=null)
								{
									Real_Life.GetComponent<Gun_Behavior>().Self = Self;
									Real_Life.GetComponent<Gun_Behavior>().NET = false;

								}
								if(Col.GetComponent<Item_PickUp>().Trap)
								{
									Real_Life.GetComponent<Trap_Place>().NET = false;
								}
								// Meat Stage is carried over only when both the pickup and the new
								// copy have Meat_Behavior.
								if(Col.GetComponent<Meat_Behavior>()!=null)
								{
									if(Real_Life.GetComponent<Meat_Behavior>()!=null)
									{
										Real_Life.GetComponent<Meat_Behavior>().Stage = Col.GetComponent<Meat_Behavior>().Stage;
									}
								}

						//ajeitando o local da instancia do objeto que esta sendo pego
						Real_Life.transform.localEulerAngles = new Vector3(0,270,270);
							// Every damage area, stun area and repair tool in the copy's children
							// gets Self as its owner. GoBack_Behavior gets Self as its Player.
							if(Real_Life.GetComponentInChildren<AREA_DAMAGE>()!=null)
							{
								foreach(AREA_DAMAGE Damage_Area in Real_Life.GetComponentsInChildren<AREA_DAMAGE>())
								{
									Damage_Area.Self = Self;

								}
							}
							if(Real_Life.GetComponent<GoBack_Behavior>()!=null)
							{
								Real_Life.GetComponent<GoBack_Behavior>().Player = Self;
							}
							if(Real_Life.GetComponentInChildren<AREA_STUN>()!=null)
							{
								foreach(AREA_STUN Stun_Area in Real_Life.GetComponentsInChildren<AREA_STUN>())
								{
									Stun_Area.Self = Self;

								}
							}

							//repassar a munição dentro da instancia
							if(Col.GetComponent<Item_PickUp>().Arma)
							{
								Real_Life.GetComponent<Gun_Behavior>().Ammo = Col.GetComponent<Ammo_Behavior>().Ammo;
							}
							else if(Col.GetComponent<Item_PickUp>().ArmaTipo2)
							{
								Real_Life.GetComponent<Extintor_Behavior>().Ammo = Col.GetComponent<Ammo_Behavior>().Ammo;
								if(Real_Life.GetComponentInChildren<Repair_Tool_Colloder>()!=null)
								{
									foreach(Repair_Tool_Colloder Repair_Tool in Real_Life.GetComponentsInChildren<Repair_Tool_Colloder>())
									{
										Repair_Tool.Self = Self;

									}
								}

							}
							if(Col.GetComponent<Poison_Behavior>()!=null)
							{
								if(Real_Life.GetComponent<Poison_Behavior>()!=null)
								{
										// The Poisoned value is copied only when the pickup is
										// poisoned, so an unpoisoned pickup leaves the prefab's
										// value as it is.
										if(Col.GetComponent<Poison_Behavior>().Poisoned)
										{
												Real_Life.GetComponent<Poison_Behavior>().Poisoned = Col.GetComponent<Poison_Behavior>().Poisoned;
										}
								}
							}
							// Perk adjustments apply only to copies whose own Item_PickUp marks
							// them as Arma.
							if(Real_Life.GetComponent<Item_PickUp>()!=null)
							{

										if(Real_Life.GetComponent<Item_PickUp>().Arma)
										{
											if(Self.GetComponent<Player_Status>()!=null)
											{
												// GunNut doubles capacity only for a non-throwable
												// gun picked up full. For example, 30 of 30 becomes
												// 60 of 60, while 20 of 30 stays unchanged.
												if(Self.GetComponent<Player_Status>().GunNut)
												{
													if(!Real_Life.GetComponent<Gun_Behavior>().Throwable)
													{
														if(Real_Life.GetComponent<Gun_Behavior>().Ammo == Real_Life.GetComponent<Gun_Behavior>().MaxAmmo)
														{
															Real_Life.GetComponent<Gun_Behavior>().MaxAmmo = Real_Life.GetComponent<Gun_Behavior>().MaxAmmo+Real_Life.GetComponent<Gun_Behavior>().MaxAmmo;
															Real_Life.GetComponent<Gun_Behavior>().Ammo = Real_Life.GetComponent<Gun_Behavior>().MaxAmmo;
														}
													}
												}
												// Gunslinger sets Tempo to 0.35 for a non-spread
												// semi-automatic gun and to 0.8 for a spread gun. A
												// non-spread automatic gun keeps its own Tempo.
												if(Self.GetComponent<Player_Status>().Gunslinger)
												{
													if(!Real_Life.GetComponent<Gun_Behavior>().Spread)
													{
														if(Real_Life.GetComponent<Gun_Behavior>().Automatic==false)
														{
															Real_Life.GetComponent<Gun_Behavior>().Tempo = 0.35f;
														}

													}
													else
													{
														Real_Life.GetComponent<Gun_Behavior>().Tempo = 0.8f;
													}
												}
												if(Self.GetComponent<Player_Status>().Coward_Hater)
												{
															Real_Life.GetComponent<Gun_Behavior>().CH = true;
												}
										}
									}


						}
							// The slot holds the created copy, not the pickup. The pickup itself
							// is destroyed below.
							Self.GetComponent<Inventory>().Itens[i] = Real_Life.gameObject;//bota o item dentro no inventario do jogador no lugar correspondente
							Self.GetComponent<Player_Status>().Zone_Use = false;//atualiza no script de statos do player que ele nao esta entrando com o executavel dentro de item
							if(Self.GetComponent<Use_Online_Code>()!=null)
							{
								Self.GetComponent<Use_Online_Code>().Zone = false;

								Self.GetComponent<Use_Online_Code>().Timer = 0;
							}
						}
						else
						{
							// A non-weapon copy is created at (-100,-100,-100) and is not parented
							// to the player. Only ammo and poison state are carried over to it.
							GameObject Item_Function = Instantiate(Cam.GetComponent<Inventory_Icons>().ITEM_Player[N],new Vector3(-100,-100,-100),Self.transform.rotation);//instacia um prefab do objeto bruto
								if(Item_Function.GetComponent<Ammo_Behavior>()!=null)
								{
									Item_Function.GetComponent<Ammo_Behavior>().Ammo = Col.GetComponent<Ammo_Behavior>().Ammo;
								}
								if(Col.GetComponent<Poison_Behavior>()!=null)
								{
									if(Item_Function.GetComponent<Poison_Behavior>()!=null)
									{
										if(Col.GetComponent<Poison_Behavior>().Poisoned)
										{
												Item_Function.GetComponent<Poison_Behavior>().Poisoned = Col.GetComponent<Poison_Behavior>().Poisoned;
										}
									}
								}
							Self.GetComponent<Inventory>().Itens[i] = Item_Function.gameObject;//bota o item dentro no inventario do jogador no lugar correspondente

							Self.GetComponent<Player_Status>().Zone_Use = false;//atualiza no script de statos do player que ele nao esta entrando com o executavel dentro de item
							if(Self.GetComponent<Use_Online_Code>()!=null)
							{
								Self.GetComponent<Use_Online_Code>().Zone = false;

								Self.GetComponent<Use_Online_Code>().Timer = 0;
							}
						}
				}

				// If the HUD child still references the pickup, that reference is cleared before
				// the pickup is destroyed, so the HUD does not keep a destroyed object.
				if(GetComponentInChildren<Collider_HUD>()!=null)
				{
					if(GetComponentInChildren<Collider_HUD>().ITEM == Col.gameObject)
					{
						GetComponentInChildren<Collider_HUD>().ITEM = null;
					}
				}

						if(Camera.main.GetComponent<Enable_Mouse_Text>().Text_Mouse == true)
						{
						Camera.main.GetComponent<Enable_Mouse_Text>().Text_Mouse = false;
						}

					// Destroy takes effect at the end of the frame.
					Destroy(Col.gameObject);//item pego exclui da lista de objetos
									// Adding 50, plus the loop's own increment, moves i past the
									// bound of a small inventory. For example, with 6 slots and a
									// free slot at index 2, i jumps to 53, so only one slot is
									// filled.
									i+=50;//acaba com o loop

				}

			}
			}
			else
			{
				// The networked pickup runs entirely on the server. On a client, entering an ITEM
				// trigger does nothing here.
				if(Self.GetComponent<NetworkBehaviour>()!=null)
				{
					if(Self.GetComponent<NetworkBehaviour>().isServer)
					{
							for(int i=0; i<Self.GetComponent<Inventory>().Itens.Length;i++)//vai procurar espaço no inventário para o item
							{

					
					if(Self.GetComponent<Inventory>().Itens[i] == null)//procura por espaços vazios caso não ache quebra a pesquisa
					{
					int N = Col.GetComponent<Item_PickUp>().ITEM_ID;//acha o ID do prefab dentro de itens

					Camera Cam = Camera.main;
						if(Self.GetComponent<NetworkBehaviour>().isServer)
						{
							if(Col.GetComponent<Item_PickUp>()!= null)
							{
								if(Col.GetComponent<Item_PickUp>().Arma || Col.GetComponent<Item_PickUp>().ArmaTipo2 || Col.GetComponent<Item_PickUp>().Trap)//apenas se for armas sera colocado na mão
								{
									GameObject Real_Life = Instantiate(Cam.GetComponent<Inventory_Icons>().ITEM_Player[N],Self.transform.position,Self.transform.rotation);//instacia um prefab do objeto bruto e coloca como filho do jogador
									Real_Life.transform.position = Self.GetComponent<Aim_Behavior>().Holster.transform.position;
									// NetworkServer.Spawn runs before parenting, so that clients
									// have the object when the SetParent calls name it.
									NetworkServer.Spawn(Real_Life);
									// Instantiate names the copy after its prefab with "(Clone)"
									// appended, and that name is what every Online_Player.Find
									// receives.
									Cmd_SetParent(Real_Life.gameObject.name);
									Rpc_SetParent(Real_Life.gameObject.name);
									Real_Life.transform.parent = Self.transform;
									// OnlineShooting is enabled only on copies that carry it. The
									// non-weapon path below does the same.
									if(Real_Life.GetComponent<OnlineShooting>() != null)
									{
										Real_Life.GetComponent<OnlineShooting>().Enable = true;
									}
									if(Real_Life.GetComponent<Gun_Behavior>()!=null)
									{
										Real_Life.GetComponent<Gun_Behavior>().Self = Self;
										Real_Life.GetComponent<Gun_Behavior>().NET = true;
									}
									if(Col.GetComponent<Item_PickUp>().Trap)
									{
										Real_Life.GetComponent<Trap_Place>().NET = true;
									}
									if(Col.GetComponent<Meat_Behavior>()!=null)
									{
										if(Real_Life.GetComponent<Meat_Behavior>()!=null)
										{
											Real_Life.GetComponent<Meat_Behavior>().Stage = Col.GetComponent<Meat_Behavior>().Stage;
										}
									}
									//ajeitando o local da instancia do objeto que esta sendo pego
									Real_Life.transform.localEulerAngles = new Vector3(0,270,270);
									if(Real_Life.GetComponentInChildren<AREA_DAMAGE>()!=null)
									{
										foreach(AREA_DAMAGE Damage_Area in Real_Life.GetComponentsInChildren<AREA_DAMAGE>())
										{
											Damage_Area.Self = Self;

										}
									}
									if(Real_Life.GetComponent<GoBack_Behavior>()!=null)
									{
										Real_Life.GetComponent<GoBack_Behavior>().Player = Self;
									}
									if(Real_Life.GetComponentInChildren<AREA_STUN>()!=null)
									{
										foreach(AREA_STUN Stun_Area in Real_Life.GetComponentsInChildren<AREA_STUN>())
										{
											Stun_Area.Self = Self;

										}
									}
									//repassar a munição dentro da instancia
									if(Col.GetComponent<Item_PickUp>().Arma)
									{
										Real_Life.GetComponent<Gun_Behavior>().Ammo = Col.GetComponent<Ammo_Behavior>().Ammo;
									}
									else if(Col.GetComponent<Item_PickUp>().ArmaTipo2)
									{
										Real_Life.GetComponent<Extintor_Behavior>().Ammo = Col.GetComponent<Ammo_Behavior>().Ammo;
										if(Real_Life.GetComponentInChildren<Repair_Tool_Colloder>()!=null)
										{
											foreach(Repair_Tool_Colloder Repair_Tool in Real_Life.GetComponentsInChildren<Repair_Tool_Colloder>())
											{
												Repair_Tool.Self = Self;

											}
										}

									}
									if(Col.GetComponent<Poison_Behavior>()!=null)
									{
										if(Real_Life.GetComponent<Poison_Behavior>()!=null)
										{
											if(Col.GetComponent<Poison_Behavior>().Poisoned)
											{
												Real_Life.GetComponent<Poison_Behavior>().Poisoned = Col.GetComponent<Poison_Behavior>().Poisoned;
											}
										}
									}
									if(Real_Life.GetComponent<Item_PickUp>()!=null)
									{

										if(Real_Life.GetComponent<Item_PickUp>().Arma)
										{
											if(Self.GetComponent<Player_Status>()!=null)
											{
												if(Self.GetComponent<Player_Status>().GunNut)
												{
													if(!Real_Life.GetComponent<Gun_Behavior>().Throwable)
													{
														if(Real_Life.GetComponent<Gun_Behavior>().Ammo == Real_Life.GetComponent<Gun_Behavior>().MaxAmmo)
														{
															Real_Life.GetComponent<Gun_Behavior>().MaxAmmo = Real_Life.GetComponent<Gun_Behavior>().MaxAmmo+Real_Life.GetComponent<Gun_Behavior>().MaxAmmo;
															Real_Life.GetComponent<Gun_Behavior>().Ammo = Real_Life.GetComponent<Gun_Behavior>().MaxAmmo;
														}
													}
												}
												if(Self.GetComponent<Player_Status>().Gunslinger)
												{
													if(!Real_Life.GetComponent<Gun_Behavior>().Spread)
													{
														if(Real_Life.GetComponent<Gun_Behavior>().Automatic==false)
														{
															Real_Life.GetComponent<Gun_Behavior>().Tempo = 0.35f;
														}

													}
													else
													{
														Real_Life.GetComponent<Gun_Behavior>().Tempo = 0.8f;
													}
												}
												if(Self.GetComponent<Player_Status>().Coward_Hater)
												{
													Real_Life.GetComponent<Gun_Behavior>().CH = true;

												}
											}
										}


									}
									// As in the local path, the slot holds the spawned copy, and
									// the zone flags are reset after storing it.
									Self.GetComponent<Inventory>().Itens[i] = Real_Life.gameObject;//bota o item dentro no inventario do jogador no lugar correspondente
									Self.GetComponent<Player_Status>().Zone_Use = false;//atualiza no script de statos do player que ele nao esta entrando com o executavel dentro de item
									if(Self.GetComponent<Use_Online_Code>()!=null)
									{
										Self.GetComponent<Use_Online_Code>().Zone = false;

										Self.GetComponent<Use_Online_Code>().Timer = 0;
									}
								}
								else
								{
									// A non-weapon copy is still spawned over the network and
									// passed by name to the SetParent calls, even though it is
									// placed at (-100,-100,-100).
									GameObject Item_Function = Instantiate(Cam.GetComponent<Inventory_Icons>().ITEM_Player[N],new Vector3(-100,-100,-100),Self.transform.rotation);//instacia um prefab do objeto bruto
									NetworkServer.Spawn(Item_Function);
									if(Self.GetComponent<NetworkBehaviour>().isServer)
									{

										Debug.Log(Item_Function.gameObject.name);
										Cmd_SetParent(Item_Function.gameObject.name);
										Rpc_SetParent(Item_Function.gameObject.name);
									}

									if(Item_Function.GetComponent<OnlineShooting>() != null)
									{
										Item_Function.GetComponent<OnlineShooting>().Enable = true;
									}

									if(Item_Function.GetComponent<Ammo_Behavior>()!=null)
									{

										Item_Function.GetComponent<Ammo_Behavior>().Ammo = Col.GetComponent<Ammo_Behavior>().Ammo;
									}
									if(Col.GetComponent<Poison_Behavior>()!=null)
									{
										if(Item_Function.GetComponent<Poison_Behavior>()!=null)
										{
											if(Col.GetComponent<Poison_Behavior>().Poisoned)
											{
												Item_Function.GetComponent<Poison_Behavior>().Poisoned = Col.GetComponent<Poison_Behavior>().Poisoned;
											}
										}
									}
									Self.GetComponent<Inventory>().Itens[i] = Item_Function.gameObject;//bota o item dentro no inventario do jogador no lugar correspondente




									Self.GetComponent<Player_Status>().Zone_Use = false;//atualiza no script de statos do player que ele nao esta entrando com o executavel dentro de item
									if(Self.GetComponent<Use_Online_Code>()!=null)
									{
										Self.GetComponent<Use_Online_Code>().Zone = false;

										Self.GetComponent<Use_Online_Code>().Timer = 0;
									}
								}
							}

							if(GetComponentInChildren<Collider_HUD>()!=null)
							{
								if(GetComponentInChildren<Collider_HUD>().ITEM == Col.gameObject)
								{
									GetComponentInChildren<Collider_HUD>().ITEM = null;
								}
							}

							if(Camera.main.GetComponent<Enable_Mouse_Text>().Text_Mouse == true)
							{
								Camera.main.GetComponent<Enable_Mouse_Text>().Text_Mouse = false;
							}

							// The 0.1 second delay keeps the pickup alive briefly after the spawn
							// and the SetParent calls.
							Destroy(Col.gameObject,0.1f);//item pego exclui da lista de objetos
							// Like the local path, this jump leaves the loop after the first free
							// slot is filled.
							i+=80;//acaba com o loop

						}
					}
				}
						}
					}
				}
			}
		else if(Col.gameObject.CompareTag("LIGHT_PLUG"))
		{
			// Sound is played before Toggle is flipped. This branch leaves the BoxCollider and the
			// zone flags untouched, so the zone stays enabled.
			if(Col.GetComponent<Light_Plug_Behavior>()!=null)
			{
				Col.GetComponent<Light_Plug_Behavior>().Sound();
				Col.GetComponent<Light_Plug_Behavior>().Toggle = !Col.GetComponent<Light_Plug_Behavior>().Toggle;
			}
		}

	}

	/// <summary>
	/// A UNet Command runs on the server when a client that owns this object invokes it. It looks
	/// up every object tagged Player and calls Find with the name on each one that has
	/// Online_Player. Objects without one are skipped.
	/// </summary>
	[Command]
	void Cmd_SetParent(string Naming){
		GameObject[] Players = GameObject.FindGameObjectsWithTag("Player");
		for(int i=0;i<Players.Length; i++)
		{
			if(Players[i].GetComponent<Online_Player>()!=null)
			{
				Players[i].GetComponent<Online_Player>().Find(Naming);
			}
		}

	}

	/// <summary>
	/// A UNet ClientRpc runs on every client. It repeats the same search, so each client's
	/// Online_Player instances get the chance to find the named object locally.
	/// </summary>
	[ClientRpc]
	void Rpc_SetParent(string Naming){
		GameObject[] Players = GameObject.FindGameObjectsWithTag("Player");
		for(int i=0;i<Players.Length; i++)
		{
			if(Players[i].GetComponent<Online_Player>()!=null)
			{
				Players[i].GetComponent<Online_Player>().Find(Naming);
			}
		}

	}

}
