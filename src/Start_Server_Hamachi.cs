using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

/// <summary>
/// Menu helper that prefills the host's address and applies the typed address and port to the
/// NetworkManager.
/// </summary>
public class Start_Server_Hamachi : MonoBehaviour {
	public InputField IP_TEXT;
	public InputField PORT;

	void Start () {
		//Criando variavel IP para encapsular o IP do host
		string IP = Network.player.ipAddress;

		//Criando um IP text field editavel para colocar o IP do Host dentro dele.
		IP_TEXT.text = IP;

	}
		
	void Update () {


	}
		
	//Deve ser usado no botão do menu, para setar o IP e a Porta que sera usada.
	public void SetIP()
	{
		//Configurar o IP para estabelecer a coneção de rede.
		this.GetComponent<NetworkManager>().networkAddress = IP_TEXT.text;

		//Confirmar se esta certo
		Debug.LogError("IP: " + IP_TEXT.text);

		//Confirmar via GUI print se esta certo, print será no lugar do canvas em tempo de jogo.
		this.GetComponent<UNET_SETLOCALIP> ().IP = IP_TEXT.text;
		// F6 in UNET_SETLOCALIP copies the stored IP into networkAddress again.
		Debug.LogError ("IP CHECK, PRESS F6");
	}

	//Apenas se o servidor mudar a porta padrão.
	public void SetPort()
	{
		int P;
		// Non-numeric text is rejected and the previous port stays in place.
		if (!int.TryParse (PORT.text, out P)) {
			Debug.LogError ("PORT: " + PORT.text + " IS NOT A NUMBER");
			return;
		}
		//Esta é a porta para conexões.
		this.GetComponent<NetworkManager>().networkPort = P;
		Debug.LogError ("PORT: " + P);
	}
}
