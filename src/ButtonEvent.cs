/*
 * Base class for button actions: subscribes its overridable handlers to the assigned Button's
 * events in Awake and unsubscribes them on destroy.
 */
using UnityEngine;

public class ButtonEvent : MonoBehaviour
{
	public Button button;

	void Awake()
	{
		button.ButtonPressed += OnBtnPress;
		button.LockPressed += OnLockPress;
	}
	
	void OnDestroy()
	{
		button.ButtonPressed -= OnBtnPress;
		button.LockPressed -= OnLockPress;
	}
	
	protected virtual void OnBtnPress()
	{}

	protected virtual void OnLockPress()
	{}
}
