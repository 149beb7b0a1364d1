/*
 * On the first hit that counts after Active is set, applies DAMAGE to a player once, or ends
 * without damage on CHAO ground.
 */
using UnityEngine;

public class Throw_Damage : MonoBehaviour {
    public bool Active;
    public int DAMAGE;
    public GameObject Blood;
	// Use this for initialization
	void Start () {
		
	}

    // Update is called once per frame
    void Update() {
    }
    void OnCollisionEnter(Collision Col)
    {
        if (Active == true)
        {
            if (Col.gameObject.CompareTag("Player"))
            {
                if (Col.gameObject.GetComponent<Player_Status>() != null)
                {
                    Player_Status Player = Col.gameObject.GetComponent<Player_Status>();
                    // No clamp is applied; for example, 25 damage on 10 hit points leaves -15.
                    Player.Hit_Point = Player.Hit_Point - DAMAGE;
                    // Blood appears at the first contact point using this object's rotation.
                    Instantiate(Blood, Col.contacts[0].point, gameObject.transform.rotation);
                    Debug.Log("DANO");
                    Active = false;
                }
            }
            // Hits on anything tagged neither Player nor CHAO keep Active, so a later player hit
            // still deals damage.
            if (Col.gameObject.CompareTag("CHAO"))
            {
                Debug.Log("SEM DANO");
                Active = false;
            }
            Debug.Log("COLISAO");
        }
    }
}
