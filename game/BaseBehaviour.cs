using UnityEngine;

/// <summary>
/// Base for mode-aware components: registers with Resetter for mode switch callbacks and routes
/// Update and LateUpdate to the variant for the current static state.
/// </summary>
public class BaseBehaviour : MonoBehaviour {

	public enum State {Puzzle, Gameplay};
	public static State state = State.Puzzle;
	
	// Use this for initialization
	protected virtual void Start()
	{
		// Subclasses overriding Start must call base.Start or they never receive OnSwitchTo
		// callbacks.
		Resetter.AddOnSwitchListener( this );
	}
	
	// Update is called once per frame
	protected virtual void Update()
	{
		// If we're in puzzle mode, call UpdatePuzzle. Otherwise call UpdateGameplay.
		switch(state) {
		case (State.Puzzle):
			UpdatePuzzle();
			break;
		case(State.Gameplay):
			UpdateGameplay();
			break;
		}
	}
	
	// Update is called once per frame, but after Update
	protected virtual void LateUpdate()
	{
		// If we're in puzzle mode, call LateUpdatePuzzle. Otherwise call LateUpdateGameplay.
		switch(state) {
		case(State.Puzzle):
			LateUpdatePuzzle();
			break;
		case(State.Gameplay):
			LateUpdateGameplay();
			break;
		}
	}
	
	protected virtual void UpdatePuzzle()
	{
	}
	
	protected virtual void UpdateGameplay()
	{
	}
	
	protected virtual void LateUpdatePuzzle()
	{		
	}
	
	protected virtual void LateUpdateGameplay()
	{		
	}
	
	// Called when we switch to Puzzle mode
	public virtual void OnSwitchToPuzzle() 
	{
	}
	
	// Called when we switch to Gameplay mode
	public virtual void OnSwitchToGameplay()
	{
	}
	
	/// <summary>
	/// Unregisters so Resetter does not call into a destroyed object.
	/// </summary>
	public virtual void OnDestroy()
	{
		Resetter.RemoveOnSwitchListener( this );
	}
}
