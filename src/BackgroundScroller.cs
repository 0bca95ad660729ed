/*
 * Scrolls an endless strip of background tiles leftward, accelerating from minSpeed to maxSpeed
 * over timeTilMaxSpeed seconds. Tiles sit in tileList from left to right. Each frame, the leftmost
 * tile is destroyed once it is fully off screen, and random prefabs are appended on the right
 * until the strip is at least three screens wide. Each frame's shift is broadcast through
 * Translate so other objects can move in step.
 */
using UnityEngine;
using System.Collections.Generic;

public class BackgroundScroller : MonoBehaviour
{
	public static BackgroundScroller instance;
	
	public GameObject[] backgroundPrefabs;
	public GameObject starterBackground;
	public int numStarter = 3;
	List<BackgroundTile> tileList = new List<BackgroundTile>();
	public float minSpeed;
	public float maxSpeed;
	private float curSpeed;
	private float distance;
	public float Distance { get { return distance; } }
	public float timeTilMaxSpeed;
	public float percentageOfFullSpeed;
	private float curTime;
	private float frameXChange;
	private float totalBackgroundWidth;
	private Vector3 startVec;
	
	public bool scrolling;
	
	public delegate void TranslateHandler(float xDelta);
	public event TranslateHandler Translate;
	
	void OnTranslate(float xDelta)
	{
		if (Translate != null)
		{
			Translate(xDelta);
		}
	}

	void Awake()
	{
		instance = this;
		
		startVec = new Vector3(-999.0f, -999.0f, -999.0f);
		
		for (int i = 0; i < numStarter; i++)
		{
			GameObject obj = (GameObject) Instantiate(starterBackground, startVec, Quaternion.identity);
			BackgroundTile tile = obj.GetComponent<BackgroundTile>();
			// Each starter tile is placed at the left edge plus the widths already placed, so
			// three tiles of width 10 go at Left, Left+10 and Left+20.
			obj.transform.position = new Vector3(ScreenSize.Left + totalBackgroundWidth, ScreenSize.Center.y, transform.position.z);
			totalBackgroundWidth += tile.spriteCollider.Width;
			tileList.Add(tile);
		}
		
		// FillQueue reads the last entry of tileList, so numStarter must be 1 or more.
		FillQueue();
	}
	
	public void RestartScrolling()
	{
		curSpeed = minSpeed;
		curTime = 0.0f;
		FillQueue();
		scrolling = true;
	}
	
	public void StartScrolling()
	{
		scrolling = true;
		FillQueue();
	}
	
	public void StopScrolling()
	{
		scrolling = false;
	}

	public GameObject GetLastTile()
	{
		return tileList[tileList.Count - 1].gameObject;
	}
	
	private void CheckForExpiredTile()
	{
		if (tileList.Count == 0)
		{
			return;
		}
		
		// At most one tile is removed per frame, once its right edge passes the screen's left
		// edge.
		if (tileList[0].spriteCollider.Right < ScreenSize.Left)
		{
			totalBackgroundWidth -= tileList[0].spriteCollider.Width;
			
			BackgroundTile tile = tileList[0];
			tileList.RemoveAt(0);
			
			Destroy(tile.gameObject);
		}
	}
	
	private void FillQueue()
	{
		while (totalBackgroundWidth < ScreenSize.Width * 3.0f)
		{
			int num = Random.Range(0, backgroundPrefabs.Length);
			GameObject obj = (GameObject) Instantiate(backgroundPrefabs[num], startVec, Quaternion.identity);
			BackgroundTile tile = obj.GetComponent<BackgroundTile>();
			// The new tile's centre goes half its width past the current last tile's right edge,
			// so the two tiles touch.
			obj.transform.position = new Vector3(tileList[tileList.Count - 1].spriteCollider.Right + tile.spriteCollider.HalfWidth, ScreenSize.Center.y, transform.position.z);
			totalBackgroundWidth += tile.spriteCollider.Width;
			tileList.Add(tile);
		}
	}

	void Update()
	{
		CheckForExpiredTile();
		
		FillQueue();
		
		if (scrolling)
		{
			curTime += Time.deltaTime;
			if (curTime > timeTilMaxSpeed)
			{
				curTime = timeTilMaxSpeed;
				percentageOfFullSpeed = 1.0f;
			}
			else
			{
				percentageOfFullSpeed = curTime / timeTilMaxSpeed;
			}
			// Linear ramp: with minSpeed 2, maxSpeed 6 and half the ramp time elapsed, speed is 2
			// + 0.5 × 4 = 4.
			curSpeed = minSpeed + percentageOfFullSpeed * (maxSpeed - minSpeed);
			frameXChange = curSpeed * Time.deltaTime;
			ApplyTransform();
		}
	}
	
	private void ApplyTransform()
	{
		foreach (BackgroundTile tile in tileList)
		{
			tile.transform.position = new Vector3(tile.transform.position.x - frameXChange, tile.transform.position.y, tile.transform.position.z);
		}
		OnTranslate(frameXChange);
	}
}
