/*
 * Base class for the pieces a tutorial step is built from. It offers lifecycle hooks for entering,
 * updating and leaving the step, plus one hook per game event. All hooks are empty, so a subclass
 * overrides only what it needs. HasCompleted reports the protected isDone flag, which starts
 * false.
 */
using UnityEngine;

public class TutorialComponent
{
	/// <summary>
	/// Display-only subclasses set this true in their constructor so they never hold a step open;
	/// requirements set it when their event occurs.
	/// </summary>
	protected bool isDone = false;
	protected TutorialStep step;
	
	public TutorialComponent(TutorialStep step)
	{
		this.step = step;
	}
	
	public virtual void EnterStep(){}
	public virtual void UpdateStep(){}
	public virtual void LeaveStep(){}
	public virtual bool HasCompleted(){ return isDone; }
	public virtual void OnSwitchToPuzzle(){}
	public virtual void OnSwitchToGameplay(){}
	public virtual void ActionDone(Tutorial.Action action){}
	public virtual void ElementSelected(PlacerBehaviour.Element element, int direction){}
	public virtual void FanPlaced(GameObject tile){}
	public virtual void TextTopDisplayLabelClicked(){}
	public virtual void CameraOneFingerMoved(){}
	public virtual void CameraTwoFingersMoved(){}
	public virtual void ShipCrashed(){}
	public virtual void PlacedFanSelected(GameObject tile){}
	public virtual void FanDeleted(){}
	public virtual void OnDrawGizmos(){}
}
