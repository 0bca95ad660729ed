/*
 * Once the sprite's left edge reaches the screen's right edge, grows the object from its starting
 * scale to endLocalScale over duration seconds while raising it upSpeed units per second; it stays
 * frozen while the victim is dead.
 */
using UnityEngine;

public class GirlMovement : MonoBehaviour {

    Vector3 startLocalScale = Vector3.zero;
    [SerializeField] Vector3 endLocalScale = Vector3.zero;
    public float upSpeed = 0.5f;
    public float duration = 5;
    float curTime = 0;
    [SerializeField] SpriteCollider spriteCol;
    [SerializeField] Victim victim;

    bool started;

    void Awake()
    {
        startLocalScale = transform.localScale;

        curTime = 0;
    }

	// Update is called once per frame
	void Update () 
    {
        if (!started || victim.Dead)
        {
            started = spriteCol.Left <= ScreenSize.Right;
            return;
        }

        // Clamping sets t to exactly 1 on this last frame, so the object lands on endLocalScale
        // before the component disables itself.
        if (curTime > duration)
        {
            curTime = duration;

            this.enabled = false;
        }

        float t = curTime / duration;

        transform.localScale = Vector3.Lerp(startLocalScale, endLocalScale, t);

        Vector3 p = transform.position;

        p.y += upSpeed * Time.deltaTime;

        transform.position = p;

        curTime += Time.deltaTime;
	}
}
