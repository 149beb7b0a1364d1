/*
 * Grows this object uniformly each frame and tells the main camera to shake unless it is smoke,
 * then destroys it once its timer passes the limit.
 */
using UnityEngine;

public class Explosion : MonoBehaviour {
	public float Timer;
    public float Time_Limit_Auto;
    public float Int;
    public bool Smoke;
    float X;
    public bool Extra;
	// Use this for initialization
	void Start () {
        X = 0.1f;
    }
	
	// Update is called once per frame
	void Update () {
		if (Smoke == false) {
            // This is set every frame, not once.
            Camera.main.GetComponent<Camera_Behaviour>().SHAKEH = true;
        }
        if (Timer > Time_Limit_Auto)
        {
            // With Extra set, the object stays forever at its last scale.
            if (Extra == false)
            {
                Destroy(gameObject);
            }
        }
        else
        {
            // Scale starts at 0.1 and rises by Int per second; for example, Int 2 gives 1.1 after
            // half a second.
            X += Int * Time.deltaTime;
            transform.localScale = new Vector3(X, X, X);
            Timer += 1.0f * Time.deltaTime;
        }
	}
}
