/*
 * Each time it is enabled, activates one random object from the array and deactivates the rest, or
 * deactivates all of them by chance.
 */
using UnityEngine;

public class ActiveRandomObject : MonoBehaviour
{
	public GameObject[] objects;
	public float chanceOfNone;

	// Use this for initialization
	void Awake()
	{
		chanceOfNone = Mathf.Clamp(chanceOfNone, 0.0f, 100);
	}

	void OnEnable()
	{
		RandomObject();
	}

	public void RandomObject()
	{
		if (objects.Length == 0)
		{
			Debug.LogError("ActiveRandomObject: Error! No objects in array!");
			return;
		}
		
		// Integer roll from 0 to 100 inclusive; with chanceOfNone 25, rolls 0–24 (25 of 101) leave
		// every object inactive.
		int num = Random.Range(0, 101);
		if (num >= chanceOfNone)
		{
			num = Random.Range(0, objects.Length);
		}
		else
		{
			num = -1;
		}
		
		for (int i = 0; i < objects.Length; i++)
		{
			objects[i].SetActive(i == num);
		}
	}
}
