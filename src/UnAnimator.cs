/*
 * Animates the player's sprite with a finite state machine: UnAnimator builds the machine in
 * Awake, starting at Idle, and forwards every Update to it, while singleton state objects choose
 * the transitions. States poll playerMovement.curState and animator.LastFrame. On Enter they queue
 * a SpriteAnimation and switch on effect objects or sounds, and on Exit they undo those effects.
 * Running and Flying scan Victim.AllVictims, call TakeShot on victims in range and store the
 * target in lastVictim, which RunShoot and FlyShoot read to pick their animation. A death leads
 * through RunDeath, or through FlyDeath, FlyDeath2 and FlyDeath3, into Crying.
 */
using UnityEngine;

public sealed class Crying : FSMState<UnAnimator>
{
	/// <summary>
	/// One shared instance serves every UnAnimator, so the state classes keep no per-object data;
	/// everything they touch lives on the ua argument.
	/// </summary>
	private static readonly Crying instance = new Crying();
	
	private Crying()
	{
	}
	
	public static Crying Instance
	{
		get { return instance; }
	}
	
	/// <summary>
	/// Starts cryingSound, which Exit stops if the machine ever leaves this state.
	/// </summary>
	public override void Enter(UnAnimator ua)
	{
		ua.animator.EnqueueAnimation(ua.cryingAni);
		ua.cryingSound.Play();
	}
	
	/// <summary>
	/// Crying is where both death paths end and Execute has no transitions, so the machine stays
	/// here unless something else calls ChangeState.
	/// </summary>
	public override void Execute(UnAnimator ua)
	{
	}

	public override void OnGUI (UnAnimator ua)
	{
	}
	
	public override void Exit(UnAnimator ua)
	{
		ua.cryingSound.Stop();
	}
}

public sealed class FlyDeath : FSMState<UnAnimator>
{
	private static readonly FlyDeath instance = new FlyDeath();
	
	private FlyDeath()
	{
	}
	
	public static FlyDeath Instance
	{
		get { return instance; }
	}
	
	/// <summary>
	/// Plays the thud and switches straight to FlyDeath2 from inside Enter, so this state queues no
	/// animation of its own.
	/// </summary>
	public override void Enter(UnAnimator ua)
	{
		ua.thudSound.Play();
		ua.ChangeState(FlyDeath2.Instance);
	}
	
	public override void Execute(UnAnimator ua)
	{
	}

	public override void OnGUI (UnAnimator ua)
	{
	}
	
	public override void Exit(UnAnimator ua)
	{
	}
}
public sealed class FlyDeath2 : FSMState<UnAnimator>
{
	private static readonly FlyDeath2 instance = new FlyDeath2();
	
	private FlyDeath2()
	{
	}
	
	public static FlyDeath2 Instance
	{
		get { return instance; }
	}
	
	public override void Enter(UnAnimator ua)
	{
		ua.animator.EnqueueAnimation(ua.flyDeathAni2);
		ua.animator.Play();
	}
	
	public override void Execute(UnAnimator ua)
	{
		// Grounding is read from GameManager.Instance.playerMovement, not ua.playerMovement;
		// flyDeathAni2 stays queued until the player is grounded, then FlyDeath3 queues
		// flyDeathAni.
		if (GameManager.Instance.playerMovement.grounded) {
			ua.ChangeState(FlyDeath3.Instance);
		}
	}

	public override void OnGUI (UnAnimator ua)
	{
	}
	
	public override void Exit(UnAnimator ua)
	{
	}
}
public sealed class FlyDeath3 : FSMState<UnAnimator>
{
	private static readonly FlyDeath3 instance = new FlyDeath3();
	
	private FlyDeath3()
	{
	}
	
	public static FlyDeath3 Instance
	{
		get { return instance; }
	}
	
	public override void Enter(UnAnimator ua)
	{
		ua.animator.EnqueueAnimation(ua.flyDeathAni);
		ua.animator.Play();
	}
	
	public override void Execute(UnAnimator ua)
	{
		// When flyDeathAni reaches its last frame the air death ends in Crying, as RunDeath does
		// for a death on the ground.
		if (ua.animator.LastFrame) {
			ua.ChangeState(Crying.Instance);
		}
	}

	public override void OnGUI (UnAnimator ua)
	{
	}
	
	public override void Exit(UnAnimator ua)
	{
	}
}
public sealed class FlyShoot : FSMState<UnAnimator>
{
	private static readonly FlyShoot instance = new FlyShoot();
	
	private FlyShoot()
	{
	}
	
	public static FlyShoot Instance
	{
		get { return instance; }
	}
	
	/// <summary>
	/// Enter reads lastVictim, so it must be set before this state is entered, here by Flying; a
	/// GUY target uses the F animation and any other type uses the L one.
	/// </summary>
	public override void Enter(UnAnimator ua)
	{
		if (ua.lastVictim.type == VictimType.GUY) {
			ua.animator.EnqueueAnimation(ua.flyShootFAni);
		} else {
			ua.animator.EnqueueAnimation(ua.flyShootLAni);
		}
	}
	
	public override void Execute(UnAnimator ua)
	{
		// On frame 1 the effect matching the target is switched on; SetActive(true) repeats while
		// that frame lasts, which changes nothing further, and Exit switches both effects off
		// whichever one was shown.
		if (ua.animator.curFrame == 1) {
			if (ua.lastVictim.type == VictimType.GIRL) {
				ua.shootLEffect.SetActive(true);
			} else {
				ua.shootFEffect.SetActive(true);
			}
		}
		// The checks run in sequence without returning, so if more than one holds in a frame,
		// ChangeState is called for each of them in this order.
		if (ua.playerMovement.curState == MovementState.RUNNING) {
			ua.ChangeState(Landing.Instance);
		}
		if (ua.playerMovement.curState == MovementState.DEAD) {
			ua.ChangeState(FlyDeath.Instance);
		}
		if (ua.animator.LastFrame) {
			ua.ChangeState(Flying.Instance);
		}
	}

	public override void OnGUI (UnAnimator ua)
	{
	}
	
	public override void Exit(UnAnimator ua)
	{
		ua.shootFEffect.SetActive(false);
		ua.shootLEffect.SetActive(false);
	}
}
public sealed class Flying : FSMState<UnAnimator>
{
	private static readonly Flying instance = new Flying();
	
	private Flying()
	{
	}
	
	public static Flying Instance
	{
		get { return instance; }
	}
	
	public override void Enter(UnAnimator ua)
	{
		ua.flyingEffect.SetActive(true);
		ua.animator.EnqueueAnimation(ua.flyingAni);
	}
	
	public override void Execute(UnAnimator ua)
	{
		if (ua.playerMovement.curState == MovementState.RUNNING) {
			ua.ChangeState(Landing.Instance);
		}
		if(Victim.AllVictims != null)
		{
		        // Iterating over a copy keeps the loop valid even if AllVictims changes while it
		        // runs.
		        Victim[] allVictims = Victim.AllVictims.ToArray();
			foreach(Victim v in allVictims)
			{
				// Dead victims are skipped, so each victim is shot at most once; the loop does not
				// stop after a hit, so every eligible victim in the same frame gets TakeShot and
				// its own ChangeState call.
				if (v.Dead) {
					continue;
				}
				if(v.type == VictimType.GIRL)
				{
					// For a GIRL both tests together mean ua.x - 0.5 < v.x < ua.x. With the player
					// at x = 3, a victim at 2.8 gives 3.3 > 3 and 3.3 < 3.5, so it is shot; one at
					// 3.2 gives 3.7, which fails the second test.
					if(v.transform.position.x + 0.5f > ua.transform.position.x)
					{
						if(v.transform.position.x + 0.5f < ua.transform.position.x + 0.5f)
						{
							ua.lastVictim = v;
							v.TakeShot();
							ua.ChangeState(FlyShoot.Instance);
						}
					}
				}
				else
				{
					// Any other type is shot once v.x > ua.x - 0.5 and its collider's right edge
					// is left of ScreenSize.Right. With the player at 3, a victim at 10 passes the
					// first test (10.5 > 3) as soon as its right edge comes inside the screen.
					if(v.transform.position.x + 0.5f > ua.transform.position.x && v.spriteCol.Right < ScreenSize.Right)
					{
						ua.lastVictim = v;
						v.TakeShot();
						ua.ChangeState(FlyShoot.Instance);
					}
				}
			}
		}
		// DEAD is checked after the scan, so in a frame where the player has died, its ChangeState
		// call is the last one made.
		if (ua.playerMovement.curState == MovementState.DEAD) {
			ua.ChangeState(FlyDeath.Instance);
		}
	}

	public override void OnGUI (UnAnimator ua)
	{
	}
	
	public override void Exit(UnAnimator ua)
	{
		ua.flyingEffect.SetActive(false);
	}
}

public sealed class Idle : FSMState<UnAnimator>
{
	private static readonly Idle instance = new Idle();
	
	private Idle()
	{
	}
	
	public static Idle Instance
	{
		get { return instance; }
	}
	
	public override void Enter(UnAnimator ua)
	{
		// Idle shows one static sprite by writing it straight to the renderer instead of queueing
		// an animation.
		ua.animator.spriteRenderer.sprite = ua.idle;
	}
	
	public override void Execute(UnAnimator ua)
	{
		// Each test compares the same curState value against a different state, so at most one of
		// these transitions fires per frame.
		if (ua.playerMovement.curState == MovementState.RUNNING) {
			ua.ChangeState(Running.Instance);
		}
		if (ua.playerMovement.curState == MovementState.FLYING) {
			ua.ChangeState(LiftOff.Instance);
		}
		if (ua.playerMovement.curState == MovementState.SHOOTING) {
			ua.ChangeState(RunShoot.Instance);
		}
		if (ua.playerMovement.curState == MovementState.DEAD) {
			ua.ChangeState(RunDeath.Instance);
		}
	}

	public override void OnGUI (UnAnimator ua)
	{
	}
	
	public override void Exit(UnAnimator ua)
	{
	}
}
public sealed class Landing : FSMState<UnAnimator>
{
	private static readonly Landing instance = new Landing();
	
	private Landing()
	{
	}
	
	public static Landing Instance
	{
		get { return instance; }
	}
	
	public override void Enter(UnAnimator ua)
	{
		// When landingAni reaches its last frame the player returns to Running, unless movement
		// has switched to FLYING or DEAD first.
		ua.animator.EnqueueAnimation(ua.landingAni);
	}
	
	public override void Execute(UnAnimator ua)
	{
		if (ua.playerMovement.curState == MovementState.FLYING) {
			ua.ChangeState(LiftOff.Instance);
		}
		if (ua.playerMovement.curState == MovementState.DEAD) {
			ua.ChangeState(RunDeath.Instance);
		}
		if (ua.animator.LastFrame) {
			ua.ChangeState(Running.Instance);
		}
	}

	public override void OnGUI (UnAnimator ua)
	{
	}
	
	public override void Exit(UnAnimator ua)
	{
	}
}
public sealed class LiftOff : FSMState<UnAnimator>
{
	private static readonly LiftOff instance = new LiftOff();
	
	private LiftOff()
	{
	}
	
	public static LiftOff Instance
	{
		get { return instance; }
	}
	
	public override void Enter(UnAnimator ua)
	{
		ua.animator.EnqueueAnimation(ua.liftOffAni);
		ua.animator.Play();
	}
	
	public override void Execute(UnAnimator ua)
	{
		// A return to RUNNING before liftOffAni ends goes through Landing, and dying during
		// lift-off uses RunDeath rather than the FlyDeath path.
		if (ua.playerMovement.curState == MovementState.RUNNING) {
			ua.ChangeState(Landing.Instance);
		}
		if (ua.playerMovement.curState == MovementState.DEAD) {
			ua.ChangeState(RunDeath.Instance);
		}
		if (ua.animator.LastFrame) {
			ua.ChangeState(Flying.Instance);
		}
	}

	public override void OnGUI (UnAnimator ua)
	{
	}
	
	public override void Exit(UnAnimator ua)
	{
	}
}
public sealed class RunDeath : FSMState<UnAnimator>
{
	private static readonly RunDeath instance = new RunDeath();
	
	private RunDeath()
	{
	}
	
	public static RunDeath Instance
	{
		get { return instance; }
	}
	
	public override void Enter(UnAnimator ua)
	{
		ua.animator.EnqueueAnimation(ua.runDeathAni);
		ua.thudSound.Play();
	}
	
	public override void Execute(UnAnimator ua)
	{
		// Execute does not check movement here, so the only way on is runDeathAni reaching its
		// last frame, which leads to Crying.
		if (ua.animator.LastFrame) {
			ua.ChangeState(Crying.Instance);
		}
	}

	public override void OnGUI (UnAnimator ua)
	{
	}
	
	public override void Exit(UnAnimator ua)
	{
	}
}

public sealed class RunShoot : FSMState<UnAnimator>
{
	private static readonly RunShoot instance = new RunShoot();
	
	private RunShoot()
	{
	}
	
	public static RunShoot Instance
	{
		get { return instance; }
	}
	
	/// <summary>
	/// Uses the same target rule as FlyShoot: lastVictim must be set before entry, here by Running.
	/// </summary>
	public override void Enter(UnAnimator ua)
	{
		if (ua.lastVictim.type == VictimType.GUY) {
			ua.animator.EnqueueAnimation(ua.runShootFAni);
		} else {
			ua.animator.EnqueueAnimation(ua.runShootLAni);
		}
	}
	
	public override void Execute(UnAnimator ua)
	{
		// Uses the same frame-1 effect rule as FlyShoot, but finishing returns to Running rather
		// than Flying, and a switch to FLYING mid-shot goes to LiftOff.
		if (ua.animator.curFrame == 1) {
			if (ua.lastVictim.type == VictimType.GIRL) {
				ua.shootLEffect.SetActive(true);
			} else {
				ua.shootFEffect.SetActive(true);
			}
		}
		if (ua.playerMovement.curState == MovementState.FLYING) {
			ua.ChangeState(LiftOff.Instance);
		}
		if (ua.playerMovement.curState == MovementState.DEAD) {
			ua.ChangeState(RunDeath.Instance);
		}
		if (ua.animator.LastFrame) {
			ua.ChangeState(Running.Instance);
		}
	}

	public override void OnGUI (UnAnimator ua)
	{
	}
	
	public override void Exit(UnAnimator ua)
	{
		ua.shootFEffect.SetActive(false);
		ua.shootLEffect.SetActive(false);
	}
}
public sealed class Running : FSMState<UnAnimator>
{
	private static readonly Running instance = new Running();
	
	private Running()
	{
	}
	
	public static Running Instance
	{
		get { return instance; }
	}
	
	/// <summary>
	/// Play is called here and in LiftOff, the ways out of Idle, but not in Flying or Landing.
	/// Those rely on the animator already running.
	/// </summary>
	public override void Enter(UnAnimator ua)
	{
		ua.runningEffect.SetActive(true);
		ua.animator.EnqueueAnimation(ua.runningAni);
		ua.animator.Play();
	}
	
	public override void Execute(UnAnimator ua)
	{
		if (ua.playerMovement.curState == MovementState.FLYING) {
			ua.ChangeState(LiftOff.Instance);
		}
		if(Victim.AllVictims != null)
		{
		        Victim[] allVictims = Victim.AllVictims.ToArray();
			foreach(Victim v in allVictims)
			{
				if (v.Dead) {
					continue;
				}
				// Uses the same range tests as Flying: a GIRL is shot within half a unit behind
				// the player, and any other type ahead of the player once on screen. Here a hit
				// goes to RunShoot.
				if(v.type == VictimType.GIRL)
				{
					if(v.transform.position.x + 0.5f > ua.transform.position.x)
					{
						if(v.transform.position.x + 0.5f < ua.transform.position.x + 0.5f)
						{
							ua.lastVictim = v;
							v.TakeShot();
							ua.ChangeState(RunShoot.Instance);
						}
					}
				}
				else
				{
					if(v.transform.position.x + 0.5f > ua.transform.position.x && v.spriteCol.Right < ScreenSize.Right)
					{
						ua.lastVictim = v;
						v.TakeShot();
						ua.ChangeState(RunShoot.Instance);
					}
				}
			}
		}
		if (ua.playerMovement.curState == MovementState.DEAD) {
			ua.ChangeState(RunDeath.Instance);
		}
	}

	public override void OnGUI (UnAnimator ua)
	{
	}
	
	public override void Exit(UnAnimator ua)
	{
		ua.runningEffect.SetActive(false);
	}
}

public class UnAnimator : MonoBehaviour
{
	public SpriteAnimator animator;
	public PlayerMovement playerMovement;
	public Sprite idle;
	public SpriteAnimation runningAni;
	public SpriteAnimation flyingAni;
	public SpriteAnimation runShootFAni;
	public SpriteAnimation runShootLAni;
	public SpriteAnimation flyShootFAni;
	public SpriteAnimation flyShootLAni;
	public SpriteAnimation runDeathAni;
	public SpriteAnimation flyDeathAni;
	public SpriteAnimation flyDeathAni2;
	public SpriteAnimation flyDeathAni3;
	public SpriteAnimation landingAni;
	public SpriteAnimation liftOffAni;
	public SpriteAnimation cryingAni;
	/// <summary>
	/// The shoot states switch one of these on at frame 1 and switch both off in Exit.
	/// </summary>
	public GameObject shootFEffect;
	public GameObject shootLEffect;
	/// <summary>
	/// These are switched on in the Enter of Running and Flying respectively and off again in their
	/// Exit.
	/// </summary>
	public GameObject runningEffect;
	public GameObject flyingEffect;
	public AudioSource cryingSound;
	public AudioSource thudSound;
	
	/// <summary>
	/// Set by Running or Flying when a victim is shot; RunShoot and FlyShoot read it to choose the
	/// GUY or other animation and effect.
	/// </summary>
	[HideInInspector]
	public Victim lastVictim;
	
	FiniteStateMachine<UnAnimator> FSM;
	/// <summary>
	/// Logs the new state's ToString, which for the state classes shown is the default type name.
	/// </summary>
	public void ChangeState(FSMState<UnAnimator> e)
	{
		FSM.ChangeState(e);
		Debug.Log("UnAnimator: Changing state to " + e.ToString());
	}
	public void Awake ()
	{
		// The machine must exist before the first Update. Configure sets Idle without going
		// through ChangeState, so the log below stands in for the one ChangeState would write.
		FSM = new FiniteStateMachine<UnAnimator>();
		FSM.Configure(this, Idle.Instance);
		Debug.Log("UnAnimator: Changing state to Idle");
	}

	public void Update ()
	{
		FSM.Update();
	}
}
