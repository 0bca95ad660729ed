/*
 * Treats a sprite as an axis-aligned box centred on the transform position, sized from
 * spriteRenderer's world bounds. Colliding tests two boxes against each other. MouseOver and
 * CheckScreenPoint convert a screen position to world space through Camera.main and test it
 * against the box. All three use inclusive edges.
 */
using UnityEngine;

public class SpriteCollider : MonoBehaviour {

	//set in inspector
	public SpriteRenderer spriteRenderer;
	
	public float Left{get{return this.transform.position.x - HalfWidth;}}
	public float Right{get{return this.transform.position.x + HalfWidth;}}
	public float Up{get{return this.transform.position.y + HalfHeight;}}
	public float Down{get{return this.transform.position.y - HalfHeight;}}
	/// <summary>
	/// Bounds are in world space, so scale is already included.
	/// </summary>
	public float Width{ get{return spriteRenderer.bounds.size.x;} }
	public float HalfWidth{ get{return spriteRenderer.bounds.extents.x;} }
	public float Height{ get{return spriteRenderer.bounds.size.y;} }
	public float HalfHeight{ get{return spriteRenderer.bounds.extents.y;} }
	
	//would be deterimed using translate and scale, radius, etc.
	//but SLIN has some built in definitions so we'll use them

	void Awake(){
		//data checks
		if (spriteRenderer == null){
			// Falls back to a renderer on the same object. If none is found, every size property
			// will fail later.
			spriteRenderer = GetComponent<SpriteRenderer>();
			if (spriteRenderer == null){
				Debug.LogError("SpriteCollider: Error! No sprite renderer found!");
				return;
			}
		}
	}
	
	public bool Colliding(SpriteCollider sc){
		// Returns false as soon as one box lies wholly to one side of the other. When one box's
		// Right equals the other's Left, no check passes, so touching boxes count as colliding.
		if (Right < sc.Left) return false;
		if (Left > sc.Right) return false;
		if (Up < sc.Down) return false;
		if (Down > sc.Up) return false;
		return true;
	}
	
	//collisions with the player's mouse
	public bool MouseOver(){
		Vector3 mouse = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		if (Right < mouse.x) return false;
		if (Left > mouse.x) return false;
		if (Up < mouse.y) return false;
		if (Down > mouse.y) return false;
		return true;
	}
	
	//collisions with touches
	public bool CheckScreenPoint(Vector2 screenPoint){
		// The hit test uses the same inclusive edge checks as MouseOver, applied to a touch
		// position rather than the mouse.
		Vector3 screenPointWorld = Camera.main.ScreenToWorldPoint(new Vector3(screenPoint.x, screenPoint.y, 0));
		if (Right < screenPointWorld.x) return false;
		if (Left > screenPointWorld.x) return false;
		if (Up < screenPointWorld.y) return false;
		if (Down > screenPointWorld.y) return false;
		return true;
	}
}
