using UnityEngine;

/// <summary>
/// Requests one full-screen ad each time the object is enabled, waiting until an AdManager exists.
/// </summary>
public class ShowAdOnEnable : MonoBehaviour {

	bool showAd;

	void OnEnable(){
		//show an ad if we can
		showAd = true;
	}
	
	void Update () {
		if (showAd && AdManager.instance != null){
			AdManager.instance.ShowFullScreenAd();
			showAd = false;
		}
	}
}
