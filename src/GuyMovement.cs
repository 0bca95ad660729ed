/*
 * Once the sprite's left edge reaches the screen's right edge, moves the object along x at a speed
 * picked once in Awake; it halts while the victim is dead.
 */
using UnityEngine;

public class GuyMovement : MonoBehaviour {

    [SerializeField] float xMinSpeed = 5;

    [SerializeField] float xMaxSpeed = 8;

    [SerializeField] SpriteCollider spriteCol;
    [SerializeField] Victim victim;
    float speed;

    bool started;

	void Awake()
    {
        speed = Random.Range(xMinSpeed, xMaxSpeed);
    }
	
	// Update is called once per frame
	void Update () 
    {
        if (!started || victim.Dead)
        {
            started = spriteCol.Left <= ScreenSize.Right;
            return;
        }

        Vector3 p = transform.position;

        p.x += speed * Time.deltaTime;

        transform.position = p;
	}
}
