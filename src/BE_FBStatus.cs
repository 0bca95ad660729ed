/*
 * Builds a message from text plus a suffix chosen by type, then posts it through FacebookManager
 * only when that singleton exists.
 */
using UnityEngine;

public class BE_FBStatus : ButtonEvent 
{
	public string text;
	
	private string tempText;
	
	public PostType type;

	public DrawStatement drawStatement;
	public DrawResults drawResults;
	
	protected override void OnBtnPress()
	{
		SetText();

		if (FacebookManager.instance != null)
		{
			FacebookManager.instance.PostStatus(tempText);
		}
	}
	
	private void SetText()
	{
		tempText = text;
		switch (type)
		{
			case PostType.NONE:
			break;
			
			case PostType.SCORE:
				// The score is cast to int before formatting, dropping any fraction.
				tempText += " " + ((int)GameManager.Instance.scoreDisplay.curScore).ToString() + " in #OhUn!";
			break;
			
			case PostType.STATEMENT:
				tempText += " " + drawStatement.GetStatement() + " #OhUn!";
			break;
			
			case PostType.RESULT: 
				tempText += " " + drawResults.CurResult() + " #OhUn!";
			break;
		}
	}
}
