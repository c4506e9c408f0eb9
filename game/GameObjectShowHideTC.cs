/*
 * Shows a given object with its children while the step is active and hides it on exit, without
 * holding the step.
 */
using UnityEngine;

public class GameObjectShowHideTC : TutorialComponent
{
	private GameObject go;
	
	public GameObjectShowHideTC(TutorialStep step, GameObject go) : base(step)
	{
		this.go = go;
		isDone = true;
	}

	public override void EnterStep ()
	{
		go.SetActiveRecursively(true);
	}

	public override void LeaveStep ()
	{
		go.SetActiveRecursively(false);
	}
}
