/*
 * Builds the same kind of message as BE_FBStatus, then opens the tweet intent page in the browser
 * with the text and language passed as query parameters.
 */
using UnityEngine;

public class BE_Tweet : ButtonEvent
{
	const string TWITTER_ADDRESS = "http://twitter.com/intent/tweet";
	const string TWEET_LANGUAGE = "en";
	
	public string text;
	
	private string tempText;
	
	public PostType type;

	public DrawStatement drawStatement;
	public DrawResults drawResults;
	
	protected override void OnBtnPress()
	{
		SetText();

		ShareToTwitter(tempText);
	}
	
	private void SetText()
	{
		tempText = text;
		switch (type)
		{
			case PostType.NONE:
			break;
			
			case PostType.SCORE:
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
	
	private void ShareToTwitter(string textToDisplay)
    {
        // EscapeURL percent-encodes the message, so spaces, '#' and '&' in it cannot break the
        // query string.
        Application.OpenURL(TWITTER_ADDRESS 
                            + "?text=" + WWW.EscapeURL(textToDisplay)
                            + "&lang=" + WWW.EscapeURL(TWEET_LANGUAGE));
    }
}
