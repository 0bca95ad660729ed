using UnityEngine;

/// <summary>
/// Caches Input.touches once per frame so every reader sees the same touches within a frame.
/// </summary>
public class InputManager : MonoBehaviour
{
	private static InputManager instance;
			
	Touch[] touches;

	// Use this for initialization
	void Awake () {
		instance = this;
	}
	
	// Update is called once per frame
	void Update () {
		touches = Input.touches;
	}
	
	public static Touch[] GetTouches(){
		// Throws if no InputManager is in the scene, unlike Pressed, which checks for that.
		return instance.touches;
	}
	
	
	//Is the screen being touched at all
	public static bool CurrentlyTouched{
		get{
			if(instance.touches != null && instance.touches.Length > 0){
				return true;
			}
			return false;
		}
	}
	
	/// <summary>
	/// True only on the frame a touch begins inside the collider, so holding a finger down does not
	/// repeat the press.
	/// </summary>
	public static bool Pressed(SpriteCollider sc){
		if (instance == null || instance.touches == null) return false;
		foreach(Touch touch in instance.touches){
			//touched AND in bounds
			if (touch.phase == TouchPhase.Began && sc.CheckScreenPoint(touch.position)){
				return true;
			}
		}
		return false;
	}
}
