/*
 * Shows a full-screen ad on start, skipping when no AdManager instance exists.
 */
using UnityEngine;

public class damagecontrolads : MonoBehaviour {

	// Use this for initialization
	void Start () {
        if(AdManager.instance == null)
        {
            return;
        }

        AdManager.instance.ShowFullScreenAd();
	}
	
}
