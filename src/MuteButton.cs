using UnityEngine;

/// <summary>
/// Applies the saved mute setting when the scene loads and shows whichever button undoes it.
/// </summary>
public class MuteButton : MonoBehaviour {
	
	public GameObject muteBtn;
	public GameObject unmuteBtn;
	
	void Awake(){
		//get the mute setting from prefs
		int isMuted = PlayerPrefs.GetInt("muted", 0);
		// Only 1 counts as muted; any other stored value unmutes.
		if (isMuted == 1){
			//mute sound/music for the entire game
			AudioListener.volume = 0;
			
			//disable the mute button
			muteBtn.SetActive(false);
			unmuteBtn.SetActive(true);
		}
		else{
			//turn sound/music back on
			AudioListener.volume = 1f;
			
			//enable the mute button
			muteBtn.SetActive(true);
			unmuteBtn.SetActive(false);
		}
	}
}
