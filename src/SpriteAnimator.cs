/*
 * Steps spriteRenderer through spriteAnimation's sprites while playing, looping back to frame 0.
 * timePerFrame is recomputed whenever the animation changes. When a loop wraps, NextFrame switches
 * to the next animation in animationQueue, if one is waiting.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SpriteAnimator : MonoBehaviour 
{
	//set in inspector
	public SpriteRenderer spriteRenderer;
	public SpriteAnimation spriteAnimation;
	
	/// <summary>
	/// Entries are dequeued only when the current animation wraps past its last frame.
	/// </summary>
	private Queue<SpriteAnimation> animationQueue = new Queue<SpriteAnimation>();
	
	public int framesPerSecond = 30;
	
	public float speedMultiplier = 1f;
	
	float timePerFrame;
	
	bool playing;
	
	public int curFrame;
	float curTime;
	
	/// <summary>
	/// Throws if spriteAnimation is null.
	/// </summary>
	public bool LastFrame{get{return curFrame == spriteAnimation.numFrames-1;}}

	// Use this for initialization
	void Start () 
	{
		if (spriteAnimation == null) return;
		
		// The multipliers scale seconds per frame, so larger values slow playback. At 30 fps with
		// both multipliers at 1, a frame lasts 1/30 s; with a multiplier of 2 it lasts 1/15 s.
		timePerFrame = speedMultiplier*spriteAnimation.speedMultiplier/framesPerSecond;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (spriteAnimation == null) return;
		if (spriteRenderer == null) return;
		
		if (playing) {
			curTime += Time.deltaTime;
			// Advances at most one frame per Update, even after a long delta. The leftover time
			// carries over.
			if (curTime >= timePerFrame) {
				curTime -= timePerFrame;
				NextFrame();
			}
		}
	}

	public void Play ()
	{
		// Resets curTime but not curFrame, so a stopped animation resumes from the frame it
		// stopped on.
		if (playing) return;
		if (spriteAnimation == null)
		{
			Debug.LogError(gameObject.name+" can't play, no sprite animation!");
			return;
		}
		if (spriteRenderer == null)
		{
			Debug.LogError(gameObject.name+" can't play, no sprite renderer!");
			return;
		}
		
		playing = true;
		curTime = 0;
	}
	
	public void Stop ()
	{
		playing = false;
	}
	
	public void EnqueueAnimation (SpriteAnimation _spriteAnimation)
	{
		ChangeAnimation(_spriteAnimation);
	}
	
	public void ChangeAnimation (SpriteAnimation _spriteAnimation)
	{
		spriteAnimation = _spriteAnimation;
		curFrame = 0;
		timePerFrame = speedMultiplier*spriteAnimation.speedMultiplier/framesPerSecond;
		// Shows frame 0 at once, with this animation's timing.
		spriteRenderer.sprite = spriteAnimation.sprites[curFrame];
	}
	
	void NextFrame () 
	{
		curFrame++;
		// A new animation from the queue starts at its own frame 0, set again by ChangeAnimation.
		if (curFrame >= spriteAnimation.numFrames) {
			curFrame = 0;
			if (animationQueue.Count > 0)
			{
				ChangeAnimation(animationQueue.Dequeue());
			}
		}
		spriteRenderer.sprite = spriteAnimation.sprites[curFrame];
	}
}
