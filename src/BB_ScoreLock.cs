/*
 * On enable, locks the button unless the stored highscore is strictly greater than score.
 */
using UnityEngine;

public class BB_ScoreLock : MonoBehaviour
{
	public Button btn;
	public int score = 10;

	void OnEnable()
	{
		btn.locked = PlayerPrefs.GetInt("highscore", 0) <= score;
	}
}
