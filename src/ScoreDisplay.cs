/*
 * Adds scorePerSec times percentageOfFullSpeed each second while the background scrolls. For
 * example, 10 at half speed gives 5 per second. Otherwise the text is blank.
 */
using UnityEngine;

public class ScoreDisplay : MonoBehaviour {
	
	public BackgroundScroller bgScroller;
	
	public float curScore;
	
	public TextMesh text;
	
	public float scorePerSec = 10;
	
	public void ResetScore(){
		curScore = 0;
	}
	
	void Update(){
		if (bgScroller.scrolling){
			curScore += scorePerSec * bgScroller.percentageOfFullSpeed * Time.deltaTime;
			text.text = ((int)curScore).ToString();
		}
		else{
			text.text = string.Empty;
		}
	}
}
