/*
 * Animates a victim with a two-state machine: VictimAnimator starts it in Fleeing and steps it on
 * each Update. Fleeing polls victim.Dead, which Victim.TakeShot sets, and switches to Dying, which
 * plays dyingAni and stops the animator on its last frame.
 */
using UnityEngine;

public sealed class Dying : FSMState<VictimAnimator>
{
	/// <summary>
	/// This is a shared singleton like the player states, so per-victim data lives on
	/// VictimAnimator.
	/// </summary>
	private static readonly Dying instance = new Dying();
	
	private Dying()
	{
	}
	
	public static Dying Instance
	{
		get { return instance; }
	}
	
	public override void Enter(VictimAnimator ua)
	{
		ua.animator.EnqueueAnimation(ua.dyingAni);
		ua.animator.Play();
	}
	
	public override void Execute(VictimAnimator ua)
	{
		// Dying has no way out, so the animator stays stopped; Stop is called again on each later
		// frame while LastFrame holds.
		if (ua.animator.LastFrame) {
			ua.animator.Stop();
		}
	}

	public override void OnGUI (VictimAnimator ua)
	{
	}
	
	public override void Exit(VictimAnimator ua)
	{
	}
}
public sealed class Fleeing : FSMState<VictimAnimator>
{
	private static readonly Fleeing instance = new Fleeing();
	
	private Fleeing()
	{
	}
	
	public static Fleeing Instance
	{
		get { return instance; }
	}
	
	public override void Enter(VictimAnimator ua)
	{
		ua.animator.EnqueueAnimation(ua.fleeingAni);
		ua.animator.Play();
	}
	
	public override void Execute(VictimAnimator ua)
	{
		if(ua.victim.Dead)
		{
			ua.ChangeState(Dying.Instance);
		}
	}

	public override void OnGUI (VictimAnimator ua)
	{
	}
	
	public override void Exit(VictimAnimator ua)
	{
	}
}

public class VictimAnimator : MonoBehaviour
{
	public SpriteAnimator animator;
	public SpriteAnimation fleeingAni;
	public SpriteAnimation dyingAni;
	public Victim victim;
	
	FiniteStateMachine<VictimAnimator> FSM;
	public void ChangeState(FSMState<VictimAnimator> e)
	{
		FSM.ChangeState(e);
	}
	public void Awake ()
	{
		FSM = new FiniteStateMachine<VictimAnimator>();
		FSM.Configure(this, Fleeing.Instance);
	}

	public void Update ()
	{
		FSM.Update();
	}
}
