/*
 * Hides and disables the hint button at construction, not on entry. It sets a static flag so the
 * camera controller keeps it disabled, and it completes immediately.
 */
using UnityEngine;

public class HintsButtonDisableTC : TutorialComponent
{
	public HintsButtonDisableTC(TutorialStep step) : base(step)
	{
		isDone = true;
        GameObject.Find ("HintButton").GetComponentInChildren<BoxCollider>().enabled = false;
        GameObject.Find ("HintButton").GetComponentInChildren<UISprite>().enabled = false;
		CameraController.keepHintsButtonDisabled = true;
	}

	public override void EnterStep ()
	{
	}

	public override void UpdateStep ()
	{
	}
}
