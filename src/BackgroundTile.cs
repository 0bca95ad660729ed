/*
 * Caches the sibling SpriteCollider that BackgroundScroller reads for tile widths and edges, and
 * logs an error if it is missing.
 */
using UnityEngine;

public class BackgroundTile : MonoBehaviour
{
	public SpriteCollider spriteCollider;

	// Use this for initialization
	void Awake()
	{
		spriteCollider = GetComponent<SpriteCollider>();
		if (spriteCollider == null)
		{
			Debug.LogError("BackgroundTile: Error! No sprite collider found!");
		}
	}
}
