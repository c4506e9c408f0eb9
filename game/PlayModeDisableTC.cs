/*
 * Hides and disables the play button once, at construction, and completes immediately; no flag is
 * set to keep it hidden.
 */
using UnityEngine;

public class PlayModeDisableTC : TutorialComponent
{
	public PlayModeDisableTC(TutorialStep step) : base(step)
	{
		isDone = true;
        GameObject.Find ("PlayButton").GetComponentInChildren<BoxCollider>().enabled = false;
        GameObject.Find ("PlayButton").GetComponentInChildren<UISprite>().enabled = false;
	}

	public override void EnterStep ()
	{
	}

	public override void UpdateStep ()
	{
	}
}
