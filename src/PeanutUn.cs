/*
 * Loads nextScene once timeToWait seconds have passed since the last enable. It then disables
 * itself.
 */
using UnityEngine;

public class PeanutUn : MonoBehaviour {
	
	public string nextScene;
	float curTime;
	public float timeToWait = 5f;

	void OnEnable(){
		curTime = 0f;
	}
	
	void Update () {
		curTime += Time.deltaTime;
		if (curTime >= timeToWait){
			Application.LoadLevel(nextScene);
			enabled = false;
		}
	}
}
