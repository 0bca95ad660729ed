using UnityEngine;

[System.Serializable]
public class Section{
	public GameObject[] obstacles;
}

/// <summary>
/// Spawns random obstacles while the background scrolls, with the gap shrinking over duration
/// seconds.
/// </summary>
public class ObstacleSpawner : MonoBehaviour {
	
	[SerializeField]float time;
	[SerializeField]bool complete;

	float sectionHeight;
	float[] sectionYs;
	
	public Section[] allSections;
	
	float nextObstacleTime;
	[SerializeField]float timeToStart = 5f;
	[SerializeField]float minFreq = 1f;
	[SerializeField]float startFreq = 10f;
	[SerializeField]float endFreq = 1f;
	float freq = 5f;
	[SerializeField]float duration = 30f;
	[SerializeField]int screenDivisions = 5;
	


	// Use this for initialization
	void Start () {
		// Bands divide the screen height; with 5 divisions, 4 band starts are stored, from the
		// bottom edge up.
		sectionHeight = ScreenSize.Height / screenDivisions;
		sectionYs = new float[screenDivisions-1];
		for(int i = 0; i < screenDivisions-1; i++){
			sectionYs[i] = sectionHeight * (i) + ScreenSize.Down;
		}
		
		// The first spawn comes timeToStart seconds into scrolling.
		nextObstacleTime = timeToStart;
	}
	
	// Update is called once per frame
	void Update () {
		//dont run if the background is not scrolling
		if (!BackgroundScroller.instance.scrolling) return;
		
		//update time
		UpdateTime();
		
		//spawn if we have to
		if (time >= nextObstacleTime){
			SpawnObstacle();
		}
	}
	
	void UpdateTime(){
		time += Time.deltaTime;

		if (!complete){
			if (time > duration){
				// Clamping time ends the ramp exactly at endFreq, so it never goes below it.
				time = duration;
				complete = true;
			}
			// Linear ramp: with 10 to 1 over 30 s, freq is 5.5 at 15 s.
			freq = startFreq - (startFreq - endFreq) * (time / duration);
		}
		else{
			freq = endFreq;
		}
	}
	
	void SpawnObstacle(){
		
		//get a random section and obstacle in that section
		int randomSection = Random.Range(0, allSections.Length);
		int randomObstacle = Random.Range(0, allSections[randomSection].obstacles.Length);
		
		//spawn the obstacle
		GameObject obs = (GameObject) Instantiate(allSections[randomSection].obstacles[randomObstacle]);
		
		// Spawns 2 units past the right edge so it slides in from off screen; y comes from the
		// prefab.
		obs.transform.position = new Vector3(ScreenSize.Right + 2, obs.transform.position.y, obs.transform.position.z);
		obs.SetActive(true);
		
		// Gap is random between minFreq and the current freq, capped at startFreq; with freq 5.5,
		// a gap of 1 to 5.5 s.
		nextObstacleTime += Mathf.Clamp(Random.Range(minFreq, freq), minFreq, startFreq);
	}
}
