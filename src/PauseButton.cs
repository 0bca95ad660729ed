/*
 * Draws an IMGUI button sized as fractions of the screen. Pausing saves Time.timeScale and sets it
 * to 0; unpausing restores the saved value.
 */
using UnityEngine;

public class PauseButton : MonoBehaviour {

	public float x, y, w, h;
	public bool paused;
	
	float lastTimeScale;
	
	void OnGUI(){
		Rect button = new Rect(Screen.width * x, Screen.height * y, Screen.width * w, Screen.height * h);
		string label = "||";
		if (paused){
			label = "O";
		}
		if (GUI.Button(button, label)){
			paused = !paused;
			if (paused){
				lastTimeScale = Time.timeScale;
				Time.timeScale = 0;
			}
			else{
				Time.timeScale = lastTimeScale;
			}
		}
	}
}
