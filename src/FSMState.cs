/*
 * Contract for one state of a finite-state machine that acts on an owner of type T.
 */
using UnityEngine;

public abstract class FSMState<T>
{
	public abstract void Enter(T entity);
	
	public abstract void Execute(T entity);
	
	public abstract void OnGUI(T entity);
	
	public abstract void Exit(T entity);
}
