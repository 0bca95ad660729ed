using UnityEngine;

/// <summary>
/// Shows the unlock hint bubble for whichever credit section this locked button covers.
/// </summary>
public class LE_ShowChatBubble : ButtonEvent {
	
	public bool dmgCtrl;
	public bool nutshell;

	protected override void OnLockPress ()
	{
		// Both flags can be set, and then both bubbles are shown.
		if (button.locked){
			if (dmgCtrl){
				//show the chat bubble for DAMAGE CONTROL
				ChatBubble.ShowDamageControlBubble();
			}
			if (nutshell){
				//show the chat bubble for UN IN A NUTSHELL!
				ChatBubble.ShowNutshellBubble();
			}
		}
	}

}
