/*
 * Highlights the given XPlay control buttons while the step is active, then resets and hides the
 * highlight on exit; completes immediately.
 */
using UnityEngine;

public class XperiaButtonHilightTC : TutorialComponent
{
	XPlayTutorialControlHilight.Button[] buttonsToHilight;
	
	/// <summary>
	/// The params array lets callers list buttons directly, and no arguments gives an empty array.
	/// </summary>
	public XperiaButtonHilightTC(TutorialStep step, params XPlayTutorialControlHilight.Button[] buttons) : base(step)
	{
		this.buttonsToHilight = buttons;
		isDone = true;
	}
	
	public override void EnterStep ()
	{
		step.tutorial.xPlayControlHilight.ActivateButtons(buttonsToHilight);
	}

	public override void UpdateStep ()
	{
	}

	public override void LeaveStep ()
	{
		step.tutorial.xPlayControlHilight.Reset();
		step.tutorial.xPlayControlHilight.Hide();
	}
}
