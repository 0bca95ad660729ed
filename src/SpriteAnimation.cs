/*
 * Holds the frames and speed factor that SpriteAnimator reads. numFrames sets how many sprites are
 * stepped through.
 */
using UnityEngine;

public class SpriteAnimation : MonoBehaviour {
	
	//initialized at run-time
	public int numFrames;
	public Sprite[] sprites;
	
	public float speedMultiplier = 1f;
	
	
}
