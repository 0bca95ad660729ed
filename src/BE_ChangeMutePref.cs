/*
 * Stores the chosen mute setting as 0 or 1 and applies it at once as listener volume.
 */
using UnityEngine;

public class BE_ChangeMutePref : ButtonEvent
{
	public bool toBeMuted;

	protected override void OnBtnPress()
	{
		int mute = 0;
		if (toBeMuted)
		{
			mute = 1;
		}
		
		PlayerPrefs.SetInt("muted", mute);
		AudioListener.volume = 1 - mute;
	}
}
