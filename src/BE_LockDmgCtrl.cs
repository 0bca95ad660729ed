/*
 * Relocks Damage Control by storing dcLock as 1, which BB_DmgCtrlLock reads.
 */
using UnityEngine;

public class BE_LockDmgCtrl : ButtonEvent
{
	protected override void OnBtnPress()
	{
		PlayerPrefs.SetInt("dcLock", 1);
	}
}
