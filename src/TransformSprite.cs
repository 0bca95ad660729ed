using UnityEngine;
#if UNITY_EDITOR
using UnityEditor;
#endif

[ExecuteInEditMode]
public class TransformSprite : MonoBehaviour {

	void Update() {
		if (spriteRenderer == null) {
			spriteRenderer = GetComponent<SpriteRenderer>();
			if (spriteRenderer == null) {
				Debug.LogError("ScaleSprite: Error! " + gameObject.name + " has no sprite renderer!");
				return;
			}
		}
		ScreenSize.ScaleSprite(ref spriteRenderer, width, height, parentSC);
		if (fullscreen) {
			ScreenSize.TranslateSprite(ref spriteRenderer, 0, 0, parentSC);
		} else {
			ScreenSize.TranslateSprite(ref spriteRenderer, xPos, yPos, parentSC);
		}
	}

	public SpriteCollider parentSC;
	public SpriteRenderer spriteRenderer;
	public float xPos;
	public float yPos;
	public float width = 1;
	public float height = 1;
	public bool fullscreen;
}
