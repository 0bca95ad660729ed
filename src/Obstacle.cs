/*
 * Each obstacle adds itself to the static list with an ID from obstacleCount and subscribes to
 * BackgroundScroller.instance.Translate. Each Translate event shifts it left by xDelta. Past x =
 * -15 it destroys its root object. OnDestroy removes it from the list and unsubscribes.
 */
using UnityEngine;
using System.Collections.Generic;

public class Obstacle : MonoBehaviour {

	public static List<Obstacle> allObstactles = null;
	
	public static int obstacleCount = 0;
	public static void DestroyObstacle(int obstacleID)
	{
		// Removes every entry with a matching ID. Since IDs come from a counter that only grows
		// here, that is at most one entry.
		for(int i = 0; i < allObstactles.Count; i++)
		{
			if(allObstactles[i].obstacleID == obstacleID)
			{
				allObstactles.RemoveAt(i);
			}
		}
	}
	
	public SpriteCollider spriteCollider;
	public int obstacleID;
	
	void Awake(){
		BackgroundScroller.instance.Translate += HandleTranslate;
		
		if (allObstactles == null) {
			allObstactles = new List<Obstacle>();
		}
		allObstactles.Add(this);
		obstacleID = obstacleCount;
		obstacleCount ++;
	}
	
	// Update is called once per frame
	void Update () {
		//delete ourselves if we're we are off left
		if (transform.position.x < -15){
			Destroy(transform.root.gameObject);
		}
	}
	
	void OnDestroy(){
		DestroyObstacle(obstacleID);
		BackgroundScroller.instance.Translate -= HandleTranslate;
	}
	
	/**** Messages ***/
	void HandleTranslate (float xDelta)
	{
		Vector3 pos = transform.position;
		pos.x -= xDelta;
		transform.position = pos;
	}
}
