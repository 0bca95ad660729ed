/*
 * Sprite button polled every frame: it detects the frame a press begins through InputManager and
 * raises ButtonPressed, or LockPressed when locked, for ButtonEvent subclasses to handle. Input is
 * ignored while the static disabled flag is set or GUI.enabled is false.
 */
using UnityEngine;

public class Button : MonoBehaviour
{
	public static bool disabled = false;
	
	public bool locked;
	
	private SpriteCollider spriteCollider;
	private bool pressed;
	
	public GameObject lockObject;
	
	public delegate void ButtonPressedHandler();
	public event ButtonPressedHandler ButtonPressed;
	public event ButtonPressedHandler LockPressed;

	// Called whenever the player presses an unlocked button.
	protected void OnButtonPressed()
	{
		if (ButtonPressed != null)
			ButtonPressed();
	}
	
	// Called whenever the player presses a locked button.
	protected void OnLockPressed()
	{
		if (LockPressed != null)
			LockPressed();
	}

	void Awake()
	{
		spriteCollider = GetComponent<SpriteCollider>();
	}
	
	void Update()
	{
		if (disabled || !GUI.enabled)
		{
			return;
		}
		
		lockObject.SetActive(locked);
		
		bool pressing = InputManager.Pressed(this.spriteCollider);
		// Fires only on the transition into pressing; holding does not repeat until the press is
		// released.
		if (!pressed && pressing)
		{
			pressed = true;
			if (locked)
			{
				OnLockPressed();
			}
			else
			{
				OnButtonPressed();
			}
			
		}
		else if (pressed && !pressing)
		{
			pressed = false;
		}
	}
}
