/*
 * Toggles pause by switching Time.timeScale between 0 and 1; any other nonzero scale becomes 0.
 */
using UnityEngine;

public class BE_PauseGame : ButtonEvent
{
	protected override void OnBtnPress()
	{
		if (Time.timeScale != 0.0f)
		{
			Time.timeScale = 0.0f;
		}
		else
		{
			Time.timeScale = 1.0f;
		}
	}
}
