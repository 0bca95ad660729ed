using UnityEngine;

/// <summary>
/// Recomputes the camera's world-space bounds every frame, including in the editor; the camera is
/// assumed centred at the origin.
/// </summary>
[ExecuteInEditMode]
public class ScreenSize : MonoBehaviour {
	public static float Left;
	public static float Right;
	public static float Up;
	public static float Down;
	public static float Height;
	public static float Width;
	public static Vector2 Center;
	public static float HalfHeight;
	public static float HalfWidth;
	
	void Update () {
		//determine height, width, and placements
		if (Application.isPlaying) DontDestroyOnLoad(this);
		Height = Camera.main.orthographicSize * 2f;
		// Width follows the aspect ratio; size 5 on a 1920x1080 screen gives height 10 and width
		// about 17.8.
		Width = (Height / Screen.height) * Screen.width;
		HalfHeight = Camera.main.orthographicSize;
		HalfWidth = Width / 2f;
		
		Center = new Vector2(0,0);
		
		Left = Center.x - HalfWidth;
		Down = Center.y - HalfHeight;
		Right = Center.x + HalfWidth;
		Up = Center.y + HalfHeight;
		
	}
	
	/// <summary>
	/// Scales a sprite so its size is the fraction w by h of the parent, or of the screen when
	/// there is no parent.
	/// </summary>
	public static void ScaleSprite(ref SpriteRenderer sr, float w, float h, SpriteCollider parent = null){
		if (sr == null) return;
		if (parent != null){
			//determine the current scale of the sprite
			float width = sr.sprite.bounds.size.x;
			float height = sr.sprite.bounds.size.y;
			
			//determine the new scale based on parent size
			float localXScale = w * (parent.Width / width);
			float localYScale = h * (parent.Height / height);
			sr.transform.localScale = new Vector3(localXScale, localYScale, 1);
			
			return;
		}
		
		//determine the current scale of the sprite
		float screenwidth = sr.sprite.bounds.size.x;
		float screenheight = sr.sprite.bounds.size.y;
		
		//determine the new scale based on screen size
		float screenlocalXScale = w * (Width / screenwidth);
		float screenlocalYScale = h * (Height / screenheight);
		
		sr.transform.localScale = new Vector3(screenlocalXScale, screenlocalYScale, 1);
	}
	
	/// <summary>
	/// Places a sprite at fractions of the area, measured from its left and top edges; y grows
	/// upward, so negative y moves it down.
	/// </summary>
	public static void TranslateSprite(ref SpriteRenderer sr, float x, float y, SpriteCollider parent = null){
		if (sr == null) return;
		if (parent != null){
			//determine the new translate based on parent size
			sr.transform.position = new Vector3(parent.Left + (parent.Width * x), parent.Up + (parent.Height * y), sr.transform.position.z);
			
			return;
		}
		
		//determine the new translate based on screen size
		sr.transform.position = new Vector3(Left + (Width * x), Up + (Height * y), sr.transform.position.z);
	}
}
