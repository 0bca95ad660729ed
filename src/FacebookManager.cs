/*
 * Keeps one persistent instance that posts a status through FB.Feed. If FB.IsLoggedIn is false,
 * PostStatus stores the text and calls FB.Login. LoginCallback then runs OnLoggedIn and calls
 * PostStatus again with the stored text. OnHideUnity sets Time.timeScale and Button.disabled from
 * its isGameShown flag.
 */
using UnityEngine;

public class FacebookManager : MonoBehaviour {
	
	public static FacebookManager instance;
	public string linkToAppStore = "http://www.apple.com";
	public string linkToGooglePlayStore = "http://www.google.com";
	public string appName = "Oh Un!";
	public string pictureURL = "http://static.giantbomb.com/uploads/scale_medium/18/184479/2453843-05-09-14_kim-jong-un-cries_original.jpg";
	
	//a little jank to get around the log-in process
	string statusToBePosted;
	
	void Awake() {
		// The static field points at the last instance to run Awake; DontDestroyOnLoad keeps it
		// alive across scene loads.
		instance = this;
		DontDestroyOnLoad(this);
		FB.Init(FBInit, OnHideUnity);
	}
	
	void FBInit () { 
		Debug.Log("SetInit");
		enabled = true;
		if (FB.IsLoggedIn == true){
			Debug.Log("Already logged in");
			OnLoggedIn();
		}
	}
	
	void OnHideUnity (bool isGameShown) {
		Debug.Log("OnHideUnity");
		if (!isGameShown){
			Time.timeScale = 0;
			Button.disabled = true;
		}
		else{
			Time.timeScale = 1; 
			Button.disabled = false;
		}
	}
	
	void LoginCallback(FBResult result) {
		Debug.Log("LoginCallback");
		if (FB.IsLoggedIn) {
			OnLoggedIn();			
			PostStatus(statusToBePosted);
		}
	}
	
	void OnLoggedIn() {
		Debug.Log("Logged in. ID: " + FB.UserId);
	}
	
	public void PostStatus(string status){
		// Null or empty text returns before any FB call, so nothing is stored and no login is
		// started.
		if (status == null || status == string.Empty) return;
		
		if (FB.IsLoggedIn == false){
			// LoginCallback posts the stored text once the login succeeds.
			statusToBePosted = status;
			FB.Login("email,publish_actions", LoginCallback);
		}
		else{
			string caption = linkToGooglePlayStore;
			FB.Feed("", caption, appName, 
					"", status, pictureURL, 
					"", "", "", 
					"", null, 
					LogCallback);
		}
	}
	
	void LogCallback (FBResult response) {
		Debug.Log(response.Text);
	}
}
