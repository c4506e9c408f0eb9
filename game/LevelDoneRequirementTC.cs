/*
 * Holds the step open until a per-frame check sees the grid's static levelDone flag set.
 */
using UnityEngine;

public class LevelDoneRequirementTC : TutorialComponent
{
	public LevelDoneRequirementTC(TutorialStep step) : base(step)
	{
		isDone = false;
	}

	public override void EnterStep ()
	{
	}

	public override void UpdateStep ()
	{
		if (GridBehavior.levelDone)
		{
			isDone = true;
		}
	}
}
