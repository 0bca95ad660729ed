/*
 * Shows a full-screen ad through the persistent AdManager instance when pressed.
 */
using UnityEngine;



public class BE_ShowAd : ButtonEvent
{
	protected override void OnBtnPress()
	{
		AdManager.instance.ShowFullScreenAd();
	}
}
