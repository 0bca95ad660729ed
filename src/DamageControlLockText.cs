/*
 * Fills in the lock message with the current unlock score each time the object is enabled.
 */
using UnityEngine;

public class DamageControlLockText : MonoBehaviour
{
	public TextMesh text;

	// Use this for initialization
	void OnEnable ()
	{
		text.text = "You must score\n" + GameSettings.ScoreToUnlockDamageControl.ToString() + " to play\nDamage Control!";
	}
}
