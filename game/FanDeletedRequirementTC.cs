/*
 * Holds the step open until the tutorial reports that a fan was deleted.
 */
using UnityEngine;

public class FanDeletedRequirementTC : TutorialComponent
{
	public FanDeletedRequirementTC (TutorialStep step) : base (step)
	{
		isDone = false;
	}

	public override void EnterStep ()
	{
	}
	
	public override void UpdateStep ()
	{
	}

	public override void FanDeleted ()
	{
		isDone = true;
	}
}
