/*
 * Keeps the button locked on enable until gamesPlayed reaches GameSettings.gamesToUnlockNutshell.
 */
using UnityEngine;

public class BB_GameCountLock : MonoBehaviour
{
	public Button btn;

	void OnEnable()
	{
		btn.locked = PlayerPrefs.GetInt("gamesPlayed", 0) < GameSettings.gamesToUnlockNutshell;
	}

}
