/*
 * Each victim adds itself to the static AllVictims list in Awake and removes itself in OnDestroy.
 * It moves left by each BackgroundScroller Translate delta and destroys itself once past
 * ScreenSize.Left. On its first TakeShot it is marked dead, disabling scripts, enabling effects
 * and adding 100 score.
 */
using UnityEngine;
using System.Collections.Generic;

public class Victim : MonoBehaviour {
	public SpriteCollider spriteCol;
	
	public static List<Victim> AllVictims;
	public GameObject[] effects;

	public VictimType type;
	
	[SerializeField] private bool dead;
	public bool Dead
	{
		get
		{
			return dead;
		}
	}
	
	[SerializeField] private MonoBehaviour[] disableOnDead; // these will all get disabled when the victim is shot. Useful for turning off scripts.


	void Awake() {
		if (AllVictims == null) {
			AllVictims = new List<Victim>();
		}
		AllVictims.Add(this);
		BackgroundScroller.instance.Translate += HandleTranslate;
	}
	
	void OnDestroy() {
		AllVictims.Remove(this);
		BackgroundScroller.instance.Translate -= HandleTranslate;
	}
	
	void Update() {
		if (spriteCol.Right < ScreenSize.Left) {
			Destroy(gameObject);
			// Destroy completes after the frame's updates, so disabling the component stops
			// further Update calls in the meantime.
			this.enabled = false;
		}
	}
	
	private void HandleTranslate(float xDelta) {
		Vector3 v = transform.position;
		v.x -= xDelta;
		transform.position = v;
	}
	
	public void TakeShot() {
		if (dead) {
			return;
		}
		foreach (MonoBehaviour mb in disableOnDead)
		{
			mb.enabled = false;
		}
		
		foreach (GameObject go in effects)
		{
			go.SetActive(true);
		}
		GameManager.Instance.scoreDisplay.curScore += 100;
		dead = true;
	}
}
