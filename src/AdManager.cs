/*
 * Keeps one Chartboost binding alive across scenes: it initialises with the Android ID and
 * signature on enable, forwards pause state, tears down on disable and may consume the Escape key.
 * Other scripts call ShowFullScreenAd through the static instance.
 */
using UnityEngine;
using Chartboost;

public class AdManager : MonoBehaviour 
{
	public static AdManager instance;
	public CBManager cbManager;

	public string CB_Android_ID = "YOUR_CHARTBOOST_ANDROID_APP_ID";
	public string CB_Android_Sig = "YOUR_CHARTBOOST_ANDROID_APP_SIGNATURE";
	public string CB_iPhone_ID = "YOUR_CHARTBOOST_IOS_APP_ID";
	public string CB_iPhone_Sig = "YOUR_CHARTBOOST_IOS_APP_SIGNATURE";
	
	void Awake()
	{
		instance = this;
		DontDestroyOnLoad(gameObject);
	}

	void Update() 
	{
        if (Input.GetKeyUp(KeyCode.Escape)) 
		{
			if(Chartboost.CBBinding.onBackPressed())
			{
				return;
			}
		}
    }
	
	void OnEnable() 
	{
        CBBinding.init(CB_Android_ID, CB_Android_Sig);
    }
	
	void OnApplicationPause(bool paused) 
	{
        CBBinding.pause(paused);
    }

	void OnDisable() 
	{
        CBBinding.destroy();
    }
	
    void OnGUI() 
	{
        // Button.Update checks GUI.enabled, so sprite buttons also ignore input while an ad
        // impression is visible.
        GUI.enabled = !Chartboost.CBBinding.isImpressionVisible();
    }

	public void ShowFullScreenAd()
	{
		Chartboost.CBBinding.showInterstitial(null);
	}
}
