using UnityEngine;

/// <summary>
/// Hold-to-fly movement with clamps at ground and ceiling; stops updating while time is paused.
/// </summary>
public class PlayerMovement : MonoBehaviour
{
	public float GroundHeight;
	public float CeilingHeight = 5;
	public float JumpStrength = 1;
	public float GravityStrength = -1;
	public float MaxVerticalVelocity = 5;
	public MovementState curState;
	private float VerticalVelocity;
	private bool playerLoses;
	public bool PlayerLoses{get{return playerLoses;}}
	
	bool jumping;
	public bool Jumping{get{return jumping;}}
	
	public SpriteCollider spriteCollider; 
	
	public bool grounded;
	
	// Use this for initialization
	void Awake(){
		//store the ground height so we don't have to hard code this
		GroundHeight = transform.position.y;	
		
		//make sure we've got a sprite collider to work with
		spriteCollider = GetComponent<SpriteCollider>();
		if (spriteCollider == null){
			Debug.LogError("PlayerMovement: Error! No sprite collider found!");
		}
	}
	
	void OnTriggerEnter2D(Collider2D other){
		//we've hit an obstacle
		if (other.tag == "o"){
			//destroy this obstacle
			Obstacle.DestroyObstacle(other.GetComponent<Obstacle>().obstacleID);
			//set a dying flag
			playerLoses = true;
			//set to dead
			curState = MovementState.DEAD;
			GameManager.Instance.PlayerLoses();
			return;
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (GameManager.Instance == null) return;
		//dont run if the game hasn't started yet
		if (!GameManager.Instance.started) return;
		//...or if the game is paused by the user
		if (Time.timeScale == 0) return;
		
		jumping = InputManager.CurrentlyTouched;
		
		// Gravity and jump are added every frame, not scaled by deltaTime, so acceleration changes
		// with frame rate.
		if (!Jumping || playerLoses){
			VerticalVelocity += GravityStrength;
		}
		else{
			VerticalVelocity += JumpStrength;
			grounded = false;
			curState = MovementState.FLYING;
		}
		
		// Only upward speed is capped; falling speed keeps growing until the ground stops it.
		if (VerticalVelocity > MaxVerticalVelocity){
			VerticalVelocity = MaxVerticalVelocity;
		}
		
		float nextY = transform.position.y + VerticalVelocity * Time.deltaTime;
		
		//dont let us fall past the ground
		if (nextY < GroundHeight){
			nextY = GroundHeight;
			// Speed is zeroed at either bound, so there is no bounce and no carried momentum.
			VerticalVelocity = 0;
			grounded = true;
			//switch to the running animation
			if (!playerLoses) curState = MovementState.RUNNING;
		}
		
		//dont let us fly past the ceiling
		if (nextY > CeilingHeight){
			nextY = CeilingHeight;
			VerticalVelocity = 0;
			grounded = false;
			//switch to the flying animation
			if (!playerLoses) curState = MovementState.FLYING;
		}
		
		transform.position = new Vector3(transform.position.x, nextY, transform.position.z);
	}
}
