using UnityEngine;
using UnityEngine.Networking;

public class UNET_SETLOCALIP : MonoBehaviour {
	//Só para ajudar a pessoa a achar o IP correto.
	public string IP;

	void Start ()
	{

	}

	void Update ()
	{
		// F5 reads the local address, F6 applies it to the NetworkManager, and F12 only logs.
		if (Input.GetKeyDown (KeyCode.F5))
		{
			//GET IP
			GET_IP();
		}
		if (Input.GetKeyDown (KeyCode.F6)) {
			//SET IP
			SET_IP();
		}
		if (Input.GetKeyDown (KeyCode.F12)) {
			Debug.LogError ("You may close this now >>");
		}
	}


	void OnServerInitialized()
	{
		//Apenas um lembrete na tela. mas esta em baixo do canvas.
		Debug.LogError ("Press F5");
	}


	void GET_IP()
	{
		//Pegar o IP atual para colocar na ferramenta de rede.
		IP = Network.player.ipAddress;

		//Debug para mostrar este IP.
		Debug.LogError( Network.player.ipAddress );
		Debug.LogError ("IP CHECK, PRESS F6");
	}

	/// <summary>
	/// Uses whatever IP holds, whether it came from F5 or from Start_Server_Hamachi.SetIP.
	/// </summary>
	void SET_IP()
	{

		//Armazenar IP na tag de Network, para dar join automaticamente.
		this.GetComponent<NetworkManager> ().networkAddress = IP;
		Debug.LogError ("IP SET, OTHER PLAYERS CAN CONNECT");
		Debug.LogError ("PRESS F12");
	}
}
