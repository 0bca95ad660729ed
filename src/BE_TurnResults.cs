/*
 * Pages the DrawResults viewer right or left on press, depending on turnRight.
 */
using UnityEngine;

public class BE_TurnResults : ButtonEvent 
{
	public DrawResults results;
	public bool turnRight = true;

	protected override void OnBtnPress()
	{
		if (turnRight)
		{
			results.PageRight();
		}
		else
		{
			results.PageLeft();
		}
	}
}
