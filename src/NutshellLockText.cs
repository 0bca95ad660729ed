using UnityEngine;

/// <summary>
/// Shows how many more games are needed to unlock Un in a Nutshell.
/// </summary>
public class NutshellLockText : MonoBehaviour {

	public TextMesh text;
	
	void OnEnable(){
		//get the number of games played
		int gamesPlayed = PlayerPrefs.GetInt("gamesPlayed", 0);
		//determine how many more games they need to play
		int gamesLeft = GameSettings.gamesToUnlockNutshell - gamesPlayed;
		
		text.text = "Play "+gamesLeft.ToString()+" more\ngames to unlock\nUn in a Nutshell!";
	}
}
