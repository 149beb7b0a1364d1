/*
 * Tracks in ITEM the last object found inside this trigger volume, chosen by whether it carries
 * Mouse_Pickup or PlayerVision. Any exit clears it, and a coroutine started in Start also clears
 * it once after half a second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Collider_HUD : MonoBehaviour
{
    public GameObject ITEM;
    // Use this for initialization
    void Start()
    {
        StartCoroutine(FuckThisThing(0.5f));
    }

    // Update is called once per frame
    void Update()
    {

    }
    IEnumerator FuckThisThing(float Delay)
    {
        // WaitForSeconds uses scaled game time.
        yield return new WaitForSeconds(Delay);
        ITEM = null;
    }
    void OnTriggerEnter(Collider Col)
    {

        if (ITEM != Col)
        {
            // On enter, an object with Mouse_Pickup is always taken; any other object is taken
            // only if it has PlayerVision.
            if (Col.GetComponent<Mouse_Pickup>() == null)
            {
                if (Col.GetComponent<PlayerVision>() != null)
                {
                    ITEM = Col.gameObject;
                }
            }
            else
            {
                ITEM = Col.gameObject;
            }
        }

    }
    void OnTriggerStay(Collider Col)
    {
        if (ITEM != Col)
        {
            if (Col.GetComponent<Mouse_Pickup>() == null)
            {
                // While staying, only an object with neither component replaces ITEM.
                if (Col.GetComponent<PlayerVision>() == null)
                {
                    ITEM = Col.gameObject;
                }
            }
        }
    }
    void OnTriggerExit(Collider Col)
    {
        // ITEM is cleared whichever object leaves, not only the one stored.
        ITEM = null;
    }
}
