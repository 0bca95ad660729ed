/*
 * Sets AudioListener.pause to mute on press, pausing or resuming all audio.
 */
using UnityEngine;

public class BE_ToggleMute : ButtonEvent
{
	public bool mute;

	protected override void OnBtnPress()
	{
		AudioListener.pause = mute;
	}
}
