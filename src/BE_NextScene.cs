/*
 * Loads NextScene on the first press; fin makes any later press on this instance do nothing.
 */
using UnityEngine;

public class BE_NextScene : ButtonEvent
{
	public string NextScene;
	
	private bool fin;
	
	protected override void OnBtnPress()
	{
		if (fin)
		{
			return;
		}
		
		fin = true;
		
		Application.LoadLevel(NextScene);
	}
}
