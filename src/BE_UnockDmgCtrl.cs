/*
 * Unlocks Damage Control by clearing dcLock, but only when the current score reaches
 * GameSettings.ScoreToUnlockDamageControl.
 */
using UnityEngine;

public class BE_UnockDmgCtrl : ButtonEvent
{
	protected override void OnBtnPress()
	{
		if (GameManager.Instance.scoreDisplay.curScore >= GameSettings.ScoreToUnlockDamageControl)
		{
			PlayerPrefs.SetInt("dcLock", 0);
		}
	}
}
