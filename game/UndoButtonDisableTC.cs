/*
 * Hides and disables the undo button at construction. It records this in the tutorial's static
 * undoButtonDisabled flag and completes immediately.
 */
using UnityEngine;

public class UndoButtonDisableTC : TutorialComponent
{
	public UndoButtonDisableTC(TutorialStep step) : base(step)
	{
		isDone = true;
		GameObject.Find ("UndoButton").GetComponentInChildren<BoxCollider>().enabled = false;
		GameObject.Find ("UndoButton").GetComponentInChildren<UISprite>().enabled = false;
		Tutorial.undoButtonDisabled = true;
	}

	public override void EnterStep ()
	{
	}

	public override void UpdateStep ()
	{
	}
}
