/*
 * Holds one current state for an owner. ChangeState calls Exit on the old state and then Enter on
 * the new one. Update and OnGUI forward to GlobalState, when it is set, before CurrentState.
 */
using UnityEngine;

public class FiniteStateMachine<T> 
{
    private T Owner;
    private FSMState<T> CurrentState;
    private FSMState<T> PreviousState;
    private FSMState<T> GlobalState;

    public FiniteStateMachine() {

    }

    public void Configure(T owner, FSMState<T> InitialState)
    {
        Owner = owner;
        ChangeState(InitialState);
    }

    public void Update()
    {
        if (GlobalState != null) GlobalState.Execute(Owner);
        if (CurrentState != null) CurrentState.Execute(Owner);
    }
    
    public void OnGUI()
    {
        if (GlobalState != null) GlobalState.OnGUI(Owner);
        if (CurrentState != null) CurrentState.OnGUI(Owner);
    }
    
    public void ChangeState(FSMState<T> NewState) {
        // PreviousState is recorded even when NewState is null. Because ChangeState swaps the two
        // states, calling RevertToPreviousState twice in a row toggles between them.
        PreviousState = CurrentState;

        if (CurrentState != null)
            CurrentState.Exit(Owner);

        CurrentState = NewState;

        if (CurrentState != null)
            CurrentState.Enter(Owner);
    }

    public void RevertToPreviousState() {
        if (PreviousState != null)
            ChangeState(PreviousState);
    }
}
