/*
 * Cycles obamaSprites at timePerObamaFrame. At each reaction's start time it swaps to that
 * reaction's sprite for its duration. The total time advances in both modes, but the frame clock
 * only advances in Obama mode. Once the clip length has passed, the next loop wrap sets finished,
 * and the following Update loads nextScene.
 */
using UnityEngine;

/// <summary>
/// Reactions are taken in array order, so their time values should rise.
/// </summary>
[System.Serializable]
public class UnReaction{
	public float time;
	public Sprite sprite;
	public float duration;
}

public class NewsCinematic : MonoBehaviour {
	
	Mode mode;
	SpriteRenderer spriteRenderer;
	
	public Sprite[] obamaSprites;
	
	public UnReaction[] reactions;
	
	public float timePerObamaFrame = 0.25f;
	float curObamaTime;
	
	float nextReactionTime;
	float reactionDuration;
	float curReactionTime;
	
	public float cinematicLength;
	public AudioSource obamaSound;
	
	int obamaIndex;
	int reactionIndex;
	
	public string nextScene;
	
	public float time;
	
	bool finished;
	
	void Awake(){
		spriteRenderer = GetComponent<SpriteRenderer>();
		cinematicLength = obamaSound.clip.length;
		if (reactions != null && reactions.Length > 0){
			nextReactionTime = reactions[0].time;
		}
		else{
			// With no reactions, the start check can never pass.
			nextReactionTime = float.MaxValue;
		}
	}
	
	void Update(){
		if (finished) {
			Application.LoadLevel(nextScene);
		} else {
			time += Time.deltaTime;
			//start a new reaction if possible
			if (mode == Mode.Obama && time >= nextReactionTime){
				mode = Mode.Reaction;
				reactionDuration = reactions[reactionIndex].duration;
				curReactionTime = 0;
				spriteRenderer.sprite = reactions[reactionIndex].sprite;
			}
			
			//kill the reaction in motion, if the duration has passed 
			if (mode == Mode.Reaction && curReactionTime >= reactionDuration){
				mode = Mode.Obama;
				reactionIndex ++;
				//determine the time for the next reaction, if we can.
				if (reactionIndex >= reactions.Length){
					nextReactionTime = float.MaxValue;
					// Returning here skips the animation step for this frame.
					return;
				}
				else{
					nextReactionTime = reactions[reactionIndex].time;
				}
			}
			
			//animation code
			if (mode == Mode.Obama){
				//increase our time
				curObamaTime += Time.deltaTime;
				if (curObamaTime >= timePerObamaFrame){
					// Subtracting keeps the overshoot, so the frame timing does not drift.
					curObamaTime -= timePerObamaFrame;
					obamaIndex ++;
					if (obamaIndex >= obamaSprites.Length){
						// Finishing is checked only at a wrap. With 4 sprites at 0.25 s each and a
						// 2.6 s clip, the cinematic ends at the wrap near 3 s.
						if (time >= cinematicLength){
							finished = true;
							// Steps obamaIndex back to a valid index. The return skips the sprite
							// assignment, so the last frame stays shown.
							obamaIndex -= 1;
							return;
						}
						else{
							obamaIndex = 0;
						}
					}
					spriteRenderer.sprite = obamaSprites[obamaIndex];
				}
			}
			else if (mode == Mode.Reaction){
				curReactionTime += Time.deltaTime;
			}
		}
	}
	
	enum Mode{
		Obama,
		Reaction
	}
}
