/*
 * On each enable, writes either the current run's truncated score or the saved "highscore", after
 * prefix.
 */
using UnityEngine;

public class ScoreTxt : MonoBehaviour {
	
	public bool highscore;
	public string prefix = "Score: ";
	
	void OnEnable(){
		TextMesh text = GetComponent<TextMesh>();
		if (!highscore){
			int s = (int)GameManager.Instance.scoreDisplay.curScore;
			text.text = prefix+s.ToString();
		}
		else{
			text.text = prefix+PlayerPrefs.GetInt("highscore",0).ToString();
		}
	}
}
