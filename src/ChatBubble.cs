/*
 * Shows one of two hint bubbles, Damage Control or Nutshell, over a shared backdrop, and hides all
 * of them after bubbleDuration seconds. The static show methods work through the instance and do
 * nothing when none exists; showing one bubble hides the other and restarts the timer.
 */
using UnityEngine;

public class ChatBubble : MonoBehaviour
{
	public static ChatBubble instance;
	
	public SpriteRenderer bubble;
	public int bubbleDuration = 5;
	private float curTime;
	
	public GameObject dmgCtrlBubble;
	public GameObject nutshellBubble;

	private bool showing;

	void Awake()
	{
		instance = this;
		bubble.enabled = false;
		dmgCtrlBubble.SetActive(false);
		nutshellBubble.SetActive(false);
	}

	void Update()
	{
		if (showing)
		{
			curTime += Time.deltaTime;
			// Accumulated seconds are compared with the integer duration; with 5, the bubble hides
			// on the first frame that reaches 5.0 seconds.
			if (curTime >= bubbleDuration)
			{
				showing = false;
				curTime = 0.0f;
				bubble.enabled = false;
				dmgCtrlBubble.SetActive(false);
				nutshellBubble.SetActive(false);
			}
		}
	}
	
	void OnDestroy()
	{
		instance = null;
	}
	
	public static void ShowDamageControlBubble ()
	{
		if (instance == null)
		{
			return;
		}
		instance.curTime = 0.0f;
		instance.bubble.enabled = true;
		instance.nutshellBubble.SetActive(false);
		instance.dmgCtrlBubble.SetActive(true);
		instance.showing = true;
	}
	
	public static void ShowNutshellBubble()
	{
		if (instance == null)
		{
			return;
		}
		instance.curTime = 0.0f;
		instance.bubble.enabled = true;
		instance.dmgCtrlBubble.SetActive(false);
		instance.nutshellBubble.SetActive(true);
		instance.showing = true;
	}
}
