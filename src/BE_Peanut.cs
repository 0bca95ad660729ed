/*
 * Counts presses and spawns a short-lived copy of the effect near its original position each time;
 * once maxTaps is reached, swaps toDisable for toEnable.
 */
using UnityEngine;

public class BE_Peanut : ButtonEvent
{
	public int maxTaps = 30;
	
	public float wiggleRoom = 3.0f;
	
	private int numTaps;
	
	public GameObject toEnable;
	public GameObject toDisable;
	
	public GameObject effect;
	
	
	protected override void OnBtnPress()
	{
		numTaps++;
		
		SpawnEffect();
		
		if (numTaps >= maxTaps)
		{
			toDisable.SetActive(false);
			toEnable.SetActive(true);
		}
	}
	
	private void SpawnEffect()
	{
		// Offsets span plus or minus half of wiggleRoom; with 3.0, each axis shifts between -1.5
		// and 1.5.
		float wiggle = wiggleRoom * 0.5f;
		float randomX = Random.Range(0.0f, wiggleRoom) - wiggle;
		float randomY = Random.Range(0.0f, wiggleRoom) - wiggle;
		
		GameObject obj = (GameObject)Instantiate(effect);
		obj.transform.position += new Vector3(randomX, randomY, 0.0f);
		obj.SetActive(true);
		Destroy(obj, 2.0f);
	}
	
}
