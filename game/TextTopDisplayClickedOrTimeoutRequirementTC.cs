/*
 * Holds the step open until the top text label is clicked or the timeout runs out. It also asks
 * the step to show a close button.
 */
using UnityEngine;

public class TextTopDisplayClickedOrTimeoutRequirementTC : TutorialComponent
{
	// in seconds
	private const float DEFAULT_TIMEOUT = 4;
	
	private float timer = 0;
	private float timeout = DEFAULT_TIMEOUT;
	
	public TextTopDisplayClickedOrTimeoutRequirementTC(TutorialStep step) : this(step, DEFAULT_TIMEOUT)
	{
	}
	
	public TextTopDisplayClickedOrTimeoutRequirementTC(TutorialStep step, float timeout) : base(step)
	{
		this.timeout = timeout;
		step.displayCloseButton = true;
	}

	public override void UpdateStep ()
	{
		// Time spent with the crash panel active does not count. With the default of 4 seconds,
		// the step ends after four seconds outside it.
		if(!CrashPanel.isActive)
			timer += Time.deltaTime;
		
		if(timer > timeout)
			isDone = true;
	}

	public override void TextTopDisplayLabelClicked ()
	{
		isDone = true;
	}
}
