/*
 * Appends the current filled-in statement to the results file through AllMyths.
 */
using UnityEngine;

public class BE_SaveMythResults : ButtonEvent 
{
	public AllMyths allMyths;
	public DrawStatement state;
	
	protected override void OnBtnPress()
	{
		allMyths.SaveResult(state.GetStatement());
	}
}
