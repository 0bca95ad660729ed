/*
 * On press, deactivates objectToDisable, then activates objectToEnable, so the same object in both
 * slots ends active.
 */
using UnityEngine;

public class BE_SwapActiveObjects : ButtonEvent
{
	public GameObject objectToDisable;
	public GameObject objectToEnable;
	
	protected override void OnBtnPress()
	{
		objectToDisable.SetActive(false);
		objectToEnable.SetActive(true);
	}
}
